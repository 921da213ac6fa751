/*
 * A police report with crime, hate, area and vulnerability details. Only VictimOrWitness and
 * CrimeType are exposed as their underlying integer values, through the Report_ properties.
 */
using FenmeVia.Core.Server.Enums;
using FenmeVia.Core.Enums;


namespace FenmeVia.Core.Models.Reporting
{
    public class ReportPolice : BaseReport
    {
        public VictimOrWitnessEnum VictimOrWitness { get; set; }

        public CrimeTypeEnum CrimeType { get; set; }

        public HateTypeEnum HateType { get; set; }

        public PoliceAreaEnum PoliceArea { get; set; }

        public PoliceReportType PoliceReportType { get; set; }

        public bool RepeatVictim { get; set; }

        public bool HaveDisability { get; set; }

        public bool Under18 { get; set; }

        public int Report_Victim {
            get{
                // A member with value 1 gives 1; the cast does not check that the value is a
                // defined member.
                return (int)VictimOrWitness;
            }
        }

        public int Report_CrimeType {
            get{
                return  (int)CrimeType;
            }
        }
    }
}
