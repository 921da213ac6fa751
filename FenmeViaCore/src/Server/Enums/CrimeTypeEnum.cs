/*
 * Crime categories offered for a report; each member's Description is its display text.
 */
using System.ComponentModel;

namespace FenmeVia.Core.Server.Enums
{
    public enum CrimeTypeEnum
    {
        [Description("Burglary")]
        Burglary,

        [Description("Criminal Damage")]
        CriminalDamage,

        [Description("Domestic Violence")]
        DomesticViolence,

        [Description("Fraud or Forgery")]
        FraudAndForgery,

        [Description("Harassment or Stalking")]
        HarassmentOrStalking,

        /// <summary>
        /// The explicit 6 leaves value 5 unused, so the members from Motoring to Terrorism take the
        /// values 6 to 13.
        /// </summary>
        [Description("Motoring")]
        Motoring = 6,

        [Description("Mugging or Robbery")]
        MuggingOrRobbery,

        /// <summary>
        /// The display text differs from the name: SexualViolence shows as "Sexual Offence".
        /// </summary>
        [Description("Sexual Offence")]
        SexualViolence,

        [Description("Street Violence")]
        StreetViolence,

        [Description("Theft or Handling")]
        TheftOrHandling,

        [Description("Other")]
        Other,

        [Description("Anti-social Behaviour")]
        AntiSocialBehaviour,

        [Description("Terrorism")]
        Terrorism
    }
}
