/*
 * Request body holding only an email; ForgottenPasswordViewModel fills it from UserEmail.
 */
namespace FenmeVia.Core.Server.RequestModels
{
	public class ForgottenPasswordRequest
    {
        public string Email { get; set; }
    }
}
