/*
 * IPR page view model with only the about base's behaviour.
 */
using Cirrious.MvvmCross.ViewModels;

namespace FenmeVia.Core.ViewModels.MainMenu.About
{
    public class IPRViewModel
        : BaseAboutViewModel
    {
	    
    }
}
