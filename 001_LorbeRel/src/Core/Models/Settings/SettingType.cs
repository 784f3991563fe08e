/*
 * Named settings sections, plus the two multi-factor values Mfa and MultiFactor.
 */
namespace LorbeRel.Core.Models.Settings;

public enum SettingType
{
    SECTION_GENERAL,
    SECTION_KILLSWITCH,
    SECTION_SPLIT_TUNNELING,
    SECTION_ACCOUNT,
    SECTION_REFERRALS,
    SECTION_FUNCTIONALITY,
    Mfa,
    MultiFactor
}
