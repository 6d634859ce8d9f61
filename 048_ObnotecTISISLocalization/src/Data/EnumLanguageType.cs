/*
 * Names the supported languages, each pinned to an explicit, non-sequential integer value.
 */
namespace Obnotec.TISIS.Localization.Data
{
    public enum EnumLanguageType
    {
        German = 7,
        English = 9,
        Spanish = 10,
        French = 12,
        Italian = 16,
        Chinese = 30724
    }
}
