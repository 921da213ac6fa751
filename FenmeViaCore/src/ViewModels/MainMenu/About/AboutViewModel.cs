/*
 * About menu with one command per information page, each opening that page's view model. The pages
 * share an empty BaseAboutViewModel base, which is declared here too.
 */
using Cirrious.CrossCore;
using Cirrious.MvvmCross.ViewModels;

namespace FenmeVia.Core.ViewModels.MainMenu.About
{
    public class AboutViewModel
	    : BaseFenmeViaViewModel
    {
	    public IMvxCommand EvidenceCommand
	    {
		    get
		    {
			    // Each command property returns a new command on every read.
			    return new MvxCommand(
						() => ShowViewModel<EvidenceViewModel>());
		    }
	    }

	    public IMvxCommand HowItWorksCommand
	    {
		    get
		    {
			    return new MvxCommand(
						() => ShowViewModel<HowItWorksViewModel>());
		    }
	    }

	    public IMvxCommand TermsCommand
	    {
		    get
		    {
			    return new MvxCommand(
						() => ShowViewModel<TermsViewModel>());
		    }
	    }

	    public IMvxCommand PrivacyCommand
	    {
		    get
		    {
			    return new MvxCommand(
						() => ShowViewModel<PrivacyViewModel>());
		    }
	    }

	    public IMvxCommand CreditsCommand
	    {
		    get
		    {
			    return new MvxCommand(
						() => ShowViewModel<CreditsViewModel>());
		    }
	    }

	    public IMvxCommand IPRCommand
	    {
		    get
		    {
			    return new MvxCommand(
						() => ShowViewModel<IPRViewModel>());
		    }
	    }
    }

	/// <summary>
	/// Empty common base shared by the about pages.
	/// </summary>
	public class BaseAboutViewModel
		: BaseFenmeViaViewModel
	{
	}
}
