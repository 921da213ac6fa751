/*
 * An empty view model with no state or behaviour beyond its base class.
 */
using FenmeVia.Core.Interfaces;
using FenmeVia.Core.Models.Reporting;
using Cirrious.CrossCore;
using Cirrious.MvvmCross.ViewModels;


namespace FenmeVia.Core.ViewModels.Test
{
    public class TestViewModel : BaseFenmeViaViewModel
    {
        public TestViewModel()
        {

        }
    }
}
