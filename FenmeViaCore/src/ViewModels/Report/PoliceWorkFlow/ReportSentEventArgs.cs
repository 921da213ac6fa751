/*
 * Carries the outcome of a report send as a success flag and a description; both can still be set
 * after construction.
 */
namespace FenmeVia.Core.ViewModels.Report.PoliceWorkFlow
{
    using System;

    public class ReportSentEventArgs : EventArgs
    {
        #region Constructor

        public ReportSentEventArgs(bool success, string description)
        {
            this.Success = success;
            this.Description = description;
        }

        #endregion

        public bool Success
        {
            get; set;
        }

        public string Description
        {
            get; set;
        }
    }
}
