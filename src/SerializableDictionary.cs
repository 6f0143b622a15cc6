using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// One key and value pair stored in the entries list.
/// </summary>
[System.Serializable]
public class SerializableDictionaryEntry<TKey, TValue>
{
    public TKey Key;
    public TValue Value;
}

/// <summary>
/// A Dictionary the inspector can edit: the entries list is what gets serialized, and the
/// dictionary is rebuilt from it after loading.
/// </summary>
[System.Serializable]
public class SerializableDictionary<TKey, TValue> : ISerializationCallbackReceiver
{
    [SerializeField]
    private List<SerializableDictionaryEntry<TKey, TValue>> entries = new List<SerializableDictionaryEntry<TKey, TValue>>();
    private Dictionary<TKey, TValue> dictionary = new Dictionary<TKey, TValue>();

    // Unity llama a este método antes de serializar
    public void OnBeforeSerialize()
    {
        
    }

    // Este método llama Unity después de deserializar
    public void OnAfterDeserialize()
    {
        dictionary.Clear();

        // A duplicate key keeps the later entry's value instead of throwing.
        foreach (var entry in entries)
        {
            dictionary[entry.Key] = entry.Value;
        }
    }

    // Métodos de acceso
    public TValue this[TKey key]
    {
        // Throws KeyNotFoundException for a missing key.
        get { return dictionary[key]; }
        set
        {
            // Updating an existing key also changes its last entry, the one a deserialize keeps.
            if (dictionary.ContainsKey(key))
            {
                dictionary[key] = value;
                entries.FindLast(entry => EqualityComparer<TKey>.Default.Equals(entry.Key, key)).Value = value;
            }
            else
            {
                dictionary.Add(key, value);
                entries.Add(new SerializableDictionaryEntry<TKey, TValue> { Key = key, Value = value });
            }
        }
    }

    // Para obtener el diccionario real
    public Dictionary<TKey, TValue> ToDictionary()
    {
        // Returns a copy, so changes to it do not affect this object.
        return new Dictionary<TKey, TValue>(dictionary);
    }
}
