/*
 * Turns XML replies from the server into response model objects, with one public static method per
 * reply type. Each method passes the text through ParseText and then reads named child elements of
 * a root element called "return", taking each child's "value" attribute as a string. Every field
 * is read in its own try block whose catch is empty. A missing root, element or attribute
 * therefore leaves just that field as an empty string, and the other fields are still filled.
 * Malformed XML is not caught: the exception from XDocument.Parse reaches the caller.
 */
using FenmeVia.Core.Server.ResponseModels;
using System;
using System.Linq;
using System.Xml.Linq;

namespace FenmeVia.Core.Server
{
	/// <summary>
	/// Helper for deserialising an XML document
	/// </summary>
	public class XmlDeserialiserHelper
	{
		/// <summary>
		/// Create an XDocument object by parsing the xml text passed in
		/// </summary>
		/// <param name="xmlText">String that represent the xml text to be parsed</param>
		private static XDocument ParseText(string xmlText)
		{
			// An empty XDocument has no root, so a null or empty reply yields a response whose
			// fields all stay empty instead of throwing.
			XDocument document = new XDocument();
			if(!string.IsNullOrEmpty(xmlText))
			{
				// Malformed text makes XDocument.Parse throw an XmlException; none of the public
				// methods call ParseText inside a try, so it propagates to their caller.
				document = XDocument.Parse (xmlText);
			}
			return document;
		}

		#region UserInformationResponse

		public static UserInformationResponse UserInformationResponseDeserialise(string xmlText)
		{
			XDocument document = ParseText (xmlText);

			// Each field starts as string.Empty and is replaced only when its attribute is found,
			// so callers cannot tell a missing value from an empty attribute.
			string userName = string.Empty;
			string userNew = string.Empty;
			string userId = string.Empty;
			string uniqueId = string.Empty;
			string error = string.Empty;
			string phoneOk = string.Empty;

			try
			{
				// With no root named "return", FirstOrDefault gives null and the chained call
				// throws NullReferenceException; a missing child or attribute throws the same way.
				// The empty catch then leaves the default. Example: <return><name
				// value="abc"/></return> sets userName to "abc".
				userName = document.Elements ("return").FirstOrDefault ().Element ("name").Attribute ("value").Value;
			}
			catch (Exception)
			{
			}

			try
			{
				// Each lookup has its own try, so a missing earlier element does not stop later
				// fields from being read.
				userId = document.Elements ("return").FirstOrDefault ().Element ("user_id").Attribute ("value").Value;
			}
			catch (Exception)
			{
			}

			try
			{
				userNew = document.Elements ("return").FirstOrDefault ().Element ("user_new").Attribute ("value").Value;
			}
			catch (Exception)
			{
			}

			try
			{
				uniqueId = document.Elements ("return").FirstOrDefault ().Element ("unique_id").Attribute ("value").Value;
			}
			catch (Exception)
			{
			}

			try
			{
				error = document.Elements ("return").FirstOrDefault ().Element ("error").Attribute ("value").Value;
			}
			catch (Exception)
			{
			}

			try
			{
				phoneOk = document.Elements ("return").FirstOrDefault ().Element ("phone_ok").Attribute ("value").Value;
			}
			catch (Exception)
			{
			}

			// All six values are copied as raw strings; no conversion to numbers or booleans is
			// done here.
			UserInformationResponse response = new UserInformationResponse
			{
				User_Name = userName,
				User_New = userNew,
				User_Id = userId,
				Unique_Id = uniqueId,
				Error = error,
				Phone_Ok = phoneOk
			};

			return response;
		}

		#endregion

		#region GetUserInformationResponse

		/// <summary>
		/// Reads contact and report details from the same "return" root; this reply type has no
		/// error field, so a failed reply shows up only as empty values.
		/// </summary>
		public static GetUserInformationResponse GetUserInformationResponseDeserialise(string xmlText)
		{
			XDocument document = ParseText (xmlText);

			string userName = string.Empty;
			string userEmail = string.Empty;
			string userPhone = string.Empty;
			string userReportName = string.Empty;
			string userReportEmail = string.Empty;

			try
			{
				userName = document.Elements ("return").FirstOrDefault ().Element ("name").Attribute ("value").Value;
			}
			catch (Exception)
			{
			}

			try
			{
				userEmail = document.Elements ("return").FirstOrDefault ().Element ("email").Attribute ("value").Value;
			}
			catch (Exception)
			{
			}

			try
			{
				userPhone = document.Elements ("return").FirstOrDefault ().Element ("phone").Attribute ("value").Value;
			}
			catch (Exception)
			{
			}

			try
			{
				userReportName = document.Elements ("return").FirstOrDefault ().Element ("report_name").Attribute ("value").Value;
			}
			catch (Exception)
			{
			}

			try
			{
				userReportEmail = document.Elements ("return").FirstOrDefault ().Element ("report_email").Attribute ("value").Value;
			}
			catch (Exception)
			{
			}

			GetUserInformationResponse response = new GetUserInformationResponse
			{
				User_Name = userName,
				Email = userEmail,
				Phone = userPhone,
				ReportName = userReportName,
				ReportEmail = userReportEmail
			};

			return response;
		}

		#endregion

		#region MediaInformationUploadResponse

		/// <summary>
		/// Reads success, error and upload_id; the order of the three lookups does not matter
		/// because each is independent.
		/// </summary>
		public static MediaMetaInformationUploadResponse MediaInformationUploadResponseDeserialise(string xmlText)
		{
			XDocument document = ParseText (xmlText);

			string success = string.Empty;
			string uploadId = string.Empty;
			string error = string.Empty;

			try
			{
				// success stays as text, for example "1" or "true" as sent, and callers must
				// interpret it.
				success = document.Elements ("return").FirstOrDefault ().Element ("success").Attribute ("value").Value;
			}
			catch (Exception)
			{
			}

			try
			{
				error = document.Elements ("return").FirstOrDefault ().Element ("error").Attribute ("value").Value;
			}
			catch (Exception)
			{
			}

			try
			{
				uploadId = document.Elements ("return").FirstOrDefault ().Element ("upload_id").Attribute ("value").Value;
			}
			catch (Exception)
			{
			}

			MediaMetaInformationUploadResponse response = new MediaMetaInformationUploadResponse
			{
				Success = success,
				Error = error,
				Upload_Id = uploadId
			};

			return response;
		}

		#endregion

		#region MediaDataUploadResponse

		/// <summary>
		/// Same pattern with only success and error.
		/// </summary>
		public static MediaDataUploadResponse MediaDataUploadResponseDeserialise(string xmlText)
		{
			XDocument document = ParseText (xmlText);

			string success = string.Empty;
			string error = string.Empty;

			try
			{
				success = document.Elements ("return").FirstOrDefault ().Element ("success").Attribute ("value").Value;
			}
			catch (Exception)
			{
			}

			try
			{
				error = document.Elements ("return").FirstOrDefault ().Element ("error").Attribute ("value").Value;
			}
			catch (Exception)
			{
			}

			MediaDataUploadResponse response = new MediaDataUploadResponse
			{
				Success = success,
				Error = error
			};

			return response;
		}

		#endregion

		#region ReportToPoliceResponse

		/// <summary>
		/// Reads success, report_id and error into a ReportToPoliceResponse.
		/// </summary>
		public static ReportToPoliceResponse ReportToPoliceResponseDeserialise(string xmlText)
		{
			XDocument document = ParseText (xmlText);

			string success = string.Empty;
			string error = string.Empty;
			string reportId = string.Empty;

			try
			{
				success = document.Elements ("return").FirstOrDefault ().Element ("success").Attribute ("value").Value;
			}
			catch (Exception)
			{
			}

			try
			{
				reportId = document.Elements ("return").FirstOrDefault ().Element ("report_id").Attribute ("value").Value;
			}
			catch (Exception)
			{
			}

			try
			{
				error = document.Elements ("return").FirstOrDefault ().Element ("error").Attribute ("value").Value;
			}
			catch (Exception)
			{
			}

			ReportToPoliceResponse response = new ReportToPoliceResponse
			{
				Success = success,
				Error = error,
				ReportId = reportId
			};

			return response;
		}

		#endregion

		#region ReportToOtherResponse

		/// <summary>
		/// Same element names as the police report reply, mapped onto ReportToOtherResponse.
		/// </summary>
		public static ReportToOtherResponse ReportToOtherResponseDeserialise(string xmlText)
		{
			XDocument document = ParseText (xmlText);

			string success = string.Empty;
			string error = string.Empty;
			string reportId = string.Empty;

			try
			{
				success = document.Elements ("return").FirstOrDefault ().Element ("success").Attribute ("value").Value;
			}
			catch (Exception)
			{
			}

			try
			{
				reportId = document.Elements ("return").FirstOrDefault ().Element ("report_id").Attribute ("value").Value;
			}
			catch (Exception)
			{
			}

			try
			{
				error = document.Elements ("return").FirstOrDefault ().Element ("error").Attribute ("value").Value;
			}
			catch (Exception)
			{
			}

			ReportToOtherResponse response = new ReportToOtherResponse
			{
				Success = success,
				Error = error,
				ReportId = reportId
			};

			return response;
		}

		#endregion
	}
}
