using Cirrious.MvvmCross.ViewModels;
using Cirrious.MvvmCross.Commands;

namespace FenmeVia.Core.ViewModels.MainMenu.About
{
    /// <summary>
    /// Static privacy page.
    /// </summary>
    public class PrivacyViewModel
        : BaseAboutViewModel
    {
	    
    }
}
