namespace FenmeVia.Core.ViewModels.Help
{
    /// <summary>
    /// No members of its own; all behaviour comes from BaseFenmeViaViewModel.
    /// </summary>
    public class SpecialisedHelpViewModel : BaseFenmeViaViewModel
    {
    }
}
