/*
 * Confirmation screen that takes all of its behaviour unchanged from BaseConfirmAccountViewModel.
 */
namespace FenmeVia.Core.ViewModels.Register
{
    public class ConfirmAccountViewModel : BaseConfirmAccountViewModel
    {
    }
}
