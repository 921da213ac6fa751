/*
 * Police areas with fixed values: None 0, London 1, Sussex 2.
 */
using System.ComponentModel;

namespace FenmeVia.Core.Server.Enums
{
    public enum PoliceAreaEnum
    {
        [Description("None")]
        None = 0,

        [Description("London")]
        London = 1,

        [Description("Sussex")]
        Sussex = 2
    }
}
