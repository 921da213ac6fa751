/*
 * Records which report flow opened the map: file, police, or unknown.
 */
namespace FenmeVia.Core.Server.Enums
{
    public enum MapsCoordinatorLoadedFromType
    {
        Unknown,
        ReportFile,
        ReportPolice    
    }
}
