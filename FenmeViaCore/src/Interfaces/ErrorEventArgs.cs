using System;

namespace FenmeVia.Core.Interfaces
{
    /// <summary>
    /// Carries the text of one reported error to the listeners of IErrorSource.
    /// </summary>
    public class ErrorEventArgs : EventArgs
    {
        public ErrorEventArgs(string message)
        {
            Message = message;
        }

        public string Message { get; private set; }
    }
}
