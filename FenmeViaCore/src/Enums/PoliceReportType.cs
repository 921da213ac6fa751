/*
 * Tells apart the two police-report routes, Police and HateSupport.
 */
namespace FenmeVia.Core.Enums
{
    public enum PoliceReportType
    {
        Police,
        HateSupport
    }
}
