/*
 * Witness is fixed at 0 and Victim at 1.
 */
using System.ComponentModel;

namespace FenmeVia.Core.Server.Enums
{
    public enum VictimOrWitnessEnum
    {
        [Description("Witness")]
        Witness = 0,

        [Description("Victim")]
        Victim = 1
    }
}
