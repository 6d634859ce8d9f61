using System.Collections.Generic;

namespace Obnotec.TISIS.Document.DocumentFeatures
{
    /// <summary>
    /// Dictionary helpers the document analyzer uses: Set replaces or adds the entry of a key,
    /// TryGet gives the value of a key or the default value when the key is missing.
    /// </summary>
    internal static class DictionaryExtensions
    {
        public static void Set<TKey, TValue>(this IDictionary<TKey, TValue> _Dictionary, TKey _Key, TValue _Value)
        {
            _Dictionary[_Key] = _Value;
        }

        public static TValue TryGet<TKey, TValue>(this IDictionary<TKey, TValue> _Dictionary, TKey _Key)
        {
            TValue value;
            return _Dictionary.TryGetValue(_Key, out value) ? value : default(TValue);
        }
    }
}
