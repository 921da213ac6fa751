/*
 * An empty base type shared by the police and other-destination report requests.
 */
using FenmeVia.Core.Server.Enums;

namespace FenmeVia.Core.Server.RequestModels
{
    public class  BaseReportRequest
    {
      
    }
}
