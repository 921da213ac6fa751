/*
 * Specialises the confirm-account flow for login: a response counts as successful only when
 * Success is true and Data.User_Id is not "-1".
 */
using FenmeVia.Core.Server.ResponseModels;

namespace FenmeVia.Core.ViewModels.Register
{
	public class LoginConfirmAccountViewModel : BaseConfirmAccountViewModel
	{
		protected override bool WasSuccessful(FenmeVia.Core.Server.ServerApiResponseResult<UserInformationResponse> responseResult)
		{
            return responseResult.Success
                && responseResult.Data.User_Id != "-1";
		}

		public LoginConfirmAccountViewModel ()
		{
		}
	}
}
