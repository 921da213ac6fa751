using Cirrious.MvvmCross.Localization;

namespace FenmeVia.Core.ViewModels.Help
{
    public class SimpleHelpViewModel : BaseFenmeViaViewModel
    {
        /// <summary>
        /// helpKey picks the text section within the "FenmeVia" namespace; the view reads
        /// all help text through CustomTextSource.
        /// </summary>
        public void Init(string helpKey)
        {
            CustomTextSource = new MvxLanguageBinder("FenmeVia",
                                       helpKey);
        }

        public IMvxLanguageBinder CustomTextSource
        {
            get; private set;
        }
    }
}
