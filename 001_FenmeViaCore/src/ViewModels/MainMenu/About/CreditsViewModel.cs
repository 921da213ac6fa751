using Cirrious.MvvmCross.ViewModels;
using Cirrious.MvvmCross.Commands;

namespace FenmeVia.Core.ViewModels.MainMenu.About
{
	/// <summary>
	/// Static credits page.
	/// </summary>
	public class CreditsViewModel
		: BaseAboutViewModel
	{
	}
}
