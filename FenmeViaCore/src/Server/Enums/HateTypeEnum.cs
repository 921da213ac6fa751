/*
 * Hate-crime categories, each shown through its Description.
 */
using System.ComponentModel;

namespace FenmeVia.Core.Server.Enums
{
    public enum HateTypeEnum
    {
        [Description("No")]
        None = 0,

        [Description("Disability")]
        Disability,

        [Description("Race or Ethnicity")]
        Race,

        [Description("Religion or Belief")]
        Religion,

        [Description("Sexual orientation")]
        SexualOrientation,

        [Description("Transgender identity")]
        Transgender,

        [Description("Other")]
        Other,

        [Description("Anti-muslim")]
        AntiMuslim,

        [Description("Anti-semitic")]
        AntiSemitic
    }
}
