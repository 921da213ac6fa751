using Cirrious.MvvmCross.Localization;

namespace FenmeVia.Core.ViewModels.Help
{
    /// <summary>
    /// One help screen for many topics; the key picks which localised text set is shown.
    /// </summary>
    public class GeneralHelpViewModel
        : BaseFenmeViaViewModel
    {
		public IMvxLanguageBinder CustomTextSource { get; private set; }

	    /// <summary>
	    /// Text comes from the "FenmeVia" namespace under helpKey, so the key must match a
	    /// localisation section.
	    /// </summary>
	    public void Init(string helpKey)
	    {
		    CustomTextSource = new MvxLanguageBinder ("FenmeVia", helpKey);
	    }
    }
}
