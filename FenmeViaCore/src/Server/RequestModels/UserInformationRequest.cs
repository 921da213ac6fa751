/*
 * Request body for user details. All fields are strings except Twitter_Linked, an int, and
 * Logging_In, a bool.
 */
namespace FenmeVia.Core.Server.RequestModels
{
    public class UserInformationRequest
    {
        public string Email { get; set; }
        public string Phone { get; set; }
        public string Name { get; set; }
        public string Report_Name { get; set; }
        public string Report_Email { get; set; }
        public int Twitter_Linked { get; set; }
        public string SMS_Code { get; set; }
        public string Unique_Id { get; set; }
        public string User_Id { get; set; }
        public string Password { get; set; }   
        public bool Logging_In { get; set; }  
    }
}
