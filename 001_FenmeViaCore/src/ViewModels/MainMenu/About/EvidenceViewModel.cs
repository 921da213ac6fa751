using Cirrious.MvvmCross.ViewModels;
using Cirrious.MvvmCross.Commands;

namespace FenmeVia.Core.ViewModels.MainMenu.About
{
	/// <summary>
	/// Static evidence information page.
	/// </summary>
	public class EvidenceViewModel
        : BaseAboutViewModel
    {
    }
}
