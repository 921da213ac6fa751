/*
 * Its implicit values are Victim 0 and Witness 1, the opposite of VictimOrWitnessEnum.
 */
namespace FenmeVia.Core.ViewModels.Report.PoliceWorkFlow
{
    public enum WitnessType
    {
        Victim,
        Witness
    }
}
