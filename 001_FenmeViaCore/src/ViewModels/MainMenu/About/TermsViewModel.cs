using Cirrious.MvvmCross.ViewModels;
using Cirrious.MvvmCross.Commands;

namespace FenmeVia.Core.ViewModels.MainMenu.About
{
    /// <summary>
    /// Static terms page.
    /// </summary>
    public class TermsViewModel
        : BaseAboutViewModel
    {
	    
    }
}
