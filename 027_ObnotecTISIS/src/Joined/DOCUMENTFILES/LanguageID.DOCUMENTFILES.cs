// The language the PTO document's messages are translated from
// (LanguageDictionary.Current.Translate<T>(key, LanguageID.Base, ...)): the base language.
namespace Obnotec.TISIS.Document
{
    internal enum LanguageID
    {
        Base = 0,
    }
}
