// return true if it is ok for the application to continue, false if we need to stop
namespace FenmeVia.Core
{
    /// <summary>
    /// Receives the user's answer: true to continue, false to stop.
    /// </summary>
    public delegate void ConfirmationResult(bool res);

    public interface IMessageDisplay
    {
        /// <summary>
        /// The answer is delivered through the callback, not as a return value.
        /// </summary>
        void GetConfirmation(string text, ConfirmationResult result); 
    }
}
