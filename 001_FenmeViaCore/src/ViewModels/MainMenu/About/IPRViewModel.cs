using Cirrious.MvvmCross.ViewModels;
using Cirrious.MvvmCross.Commands;

namespace FenmeVia.Core.ViewModels.MainMenu.About
{
    /// <summary>
    /// Static IPR information page.
    /// </summary>
    public class IPRViewModel
        : BaseAboutViewModel
    {
	    
    }
}
