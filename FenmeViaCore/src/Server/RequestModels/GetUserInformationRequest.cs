/*
 * Plain request model holding two identifier strings, Unique_Id and User_Id.
 */
namespace FenmeVia.Core.Server.RequestModels
{
    public class GetUserInformationRequest
    {
        public string Unique_Id { get; set; }
        public string User_Id { get; set; }
    }
}
