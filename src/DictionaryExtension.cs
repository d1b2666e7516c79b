using System.Collections.Generic;

public static class DictionaryExtension
{
    /// <summary>
    /// The value, or the default when the key is missing.
    /// </summary>
    public static TValue GetValue<TKey, TValue>(this Dictionary<TKey, TValue> dict, TKey key)
    {
        TValue value;
        dict.TryGetValue(key, out value);
        return value;
    }
}
