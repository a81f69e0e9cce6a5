using UnityEngine;
using System.Collections;

/// <summary>
/// What NotificationCenter hands to each observer.
/// </summary>
public class Notification {

    public Component sender;
    public string name;
    public Hashtable data;

    public Notification(Component sender, string name, Hashtable data)
    {
        this.sender = sender;
        this.name = name;
        this.data = data;
    }
}
