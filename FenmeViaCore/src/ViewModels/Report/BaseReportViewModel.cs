/*
 * Base for report entry screens. On construction it reloads the selected-media repository and sets
 * the evidence button caption from the item count. It gives subclasses container-resolved access
 * to the selected-items and media-item repositories, and a Validate hook that accepts by default.
 */
namespace FenmeVia.Core.ViewModels.Report
{
    using Cirrious.CrossCore;
    using Cirrious.MvvmCross.ViewModels;

    using FenmeVia.Core.Interfaces;

    public abstract class BaseReportViewModel : BaseFenmeViaViewModel
    {
        #region Private data members

        private string _mediaFileName;
        private string _evidenceButtonText;

        #endregion

        #region Public properties

        public string MediaFileName
        {
            get
            {
                return this._mediaFileName;
            }
            set
            {
                this._mediaFileName = value;
                this.RaisePropertyChanged(() => MediaFileName);
            }
        }

        #endregion

        #region Constructor

        public BaseReportViewModel()
        {
            // Runs in the constructor, so the caption reflects the selection at the time the
            // screen is created; calling CheckForSelectedMediaItems again refreshes it after the
            // selection changes.
            this.CheckForSelectedMediaItems();
        }

        #endregion
        #region Public properties
        
        public void CheckForSelectedMediaItems()
        {
            this.MediaSelectedItemsRepository.Load();
            var numItems = this.MediaSelectedItemsRepository.GetNumItems();

            // Counts map as follows: 0 or less gives "Select evidence", 1 gives "1 item selected",
            // and 3 gives "3 items selected".
            EvidenceButtonText = numItems > 0
                                     ? string.Format("{0} item{1} selected", numItems, (numItems > 1 ? "s" : ""))
                                     : "Select evidence";
        }

        public string EvidenceButtonText
        {
            get
            {
                return this._evidenceButtonText;
            }
            set
            {
                this._evidenceButtonText = value;
                this.RaisePropertyChanged(() => EvidenceButtonText);
            }
        }

        #endregion

        #region Protected properties

        /// <summary>
        /// Resolved from the IoC container on every access.
        /// </summary>
        protected IMediaSelectedItemsRepository MediaSelectedItemsRepository
        {
            get { return Mvx.Resolve<IMediaSelectedItemsRepository>(); }

        }

        protected IMediaItemRepository MediaItemRepository
        {
            get { return Mvx.Resolve<IMediaItemRepository>(); }
        }

        #endregion

        #region Public functions

        /// <summary>
        /// Accepts by default; subclasses override it to report an error and return false.
        /// </summary>
        public virtual bool Validate()
        {
            return true;
        }

        #endregion
    }
}
