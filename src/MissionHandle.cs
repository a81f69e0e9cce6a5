/*
 * Saves the names and world positions of this object's children to PlayerPrefs under the object's
 * name, and later rebuilds them as new empty children. Floats are written in invariant round-trip
 * form and parsed the same way, so values come back exactly in any culture. LoadNode adds to the
 * existing children without removing any, and does nothing when no string is saved.
 */
using UnityEngine;
using System.Globalization;

public class MissionHandle : MonoBehaviour {

    /// <summary>
    /// Keeps each child's name and position in PlayerPrefs under this object's name.
    /// </summary>
    public void SaveNodes()
    {
        string[] nodes = new string[transform.childCount];
        for (int i = 0; i < nodes.Length; i++)
        {
            Transform node = transform.GetChild(i);
            // A child named Gate at (1.5, 0, -2) is stored as Gate;1.5;0;-2, and records are
            // joined with '|'.
            nodes[i] = string.Join(";", node.name, Format(node.position.x), Format(node.position.y), Format(node.position.z));
        }
        PlayerPrefs.SetString(gameObject.name, string.Join("|", nodes));
    }

    /// <summary>
    /// Creates the saved children again under this object.
    /// </summary>
    public void LoadNode()
    {
        string saved = PlayerPrefs.GetString(gameObject.name);
        if (string.IsNullOrEmpty(saved))
        {
            return;
        }
        foreach (string node in saved.Split('|'))
        {
            string[] parts = node.Split(';');
            GameObject go = new GameObject(parts[0]);
            go.transform.SetParent(transform);
            go.transform.position = new Vector3(Parse(parts[1]), Parse(parts[2]), Parse(parts[3]));
        }
    }

    static string Format(float value)
    {
        return value.ToString("R", CultureInfo.InvariantCulture);
    }

    static float Parse(string value)
    {
        return float.Parse(value, CultureInfo.InvariantCulture);
    }
}
