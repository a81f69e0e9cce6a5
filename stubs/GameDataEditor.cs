// Stand-in for the Game Data Editor asset package (GameDataEditor): loads the game's data file,
// each key to an entry that names its schema, and fills the game's data classes from it.
using System.Collections.Generic;
using System.Reflection;
using System.Text.Json;
using UnityEngine;

namespace GameDataEditor
{
    public static class GDEDataManager
    {
        const string SchemaField = "_gdeSchema";

        public static Dictionary<string, object> DataDictionary { get; private set; } = new Dictionary<string, object>();

        public static bool Init(string dataFile)
        {
            TextAsset asset = Resources.Load(dataFile) as TextAsset;
            if (asset == null) return false;
            DataDictionary = new Dictionary<string, object>();
            foreach (KeyValuePair<string, Dictionary<string, JsonElement>> entry in JsonSerializer.Deserialize<Dictionary<string, Dictionary<string, JsonElement>>>(asset.text))
            {
                DataDictionary[entry.Key] = entry.Value;
            }
            return true;
        }

        public static bool GetAllDataKeysBySchema(string schema, out List<string> keys)
        {
            keys = new List<string>();
            foreach (KeyValuePair<string, object> entry in DataDictionary)
            {
                if (((Dictionary<string, JsonElement>)entry.Value).TryGetValue(SchemaField, out JsonElement s) && s.GetString() == schema) keys.Add(entry.Key);
            }
            return keys.Count > 0;
        }
    }

    public static class GDEExtensionMethods
    {
        /// <summary>A new T with its Key and the public fields named in the entry; false and null for an unknown key.</summary>
        public static bool TryGetCustom<T>(this Dictionary<string, object> data, string key, out T value) where T : class, new()
        {
            value = null;
            if (!data.TryGetValue(key, out object entry)) return false;
            value = new T();
            foreach (FieldInfo field in typeof(T).GetFields(BindingFlags.Public | BindingFlags.Instance))
            {
                if (field.Name == "Key") field.SetValue(value, key);
                else if (((Dictionary<string, JsonElement>)entry).TryGetValue(field.Name, out JsonElement v)) field.SetValue(value, v.Deserialize(field.FieldType));
            }
            return true;
        }
    }
}
