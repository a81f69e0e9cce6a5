/*
 * Keeps a list of components for each notification name. Each post calls SendMessage with that
 * name on every listed component's object, passing a Notification that bundles sender, name and
 * data. DefaultCenter creates one shared instance on first use. AddObserver ignores a component
 * already listed under that name, and posting a name nobody observes does nothing. Two registered
 * components on one object make that object receive the message twice, and the list is copied
 * before delivery so handlers may add observers meanwhile.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// Sends a named notification to each observer of that name, by SendMessage.
/// </summary>
public class NotificationCenter {

    static NotificationCenter defaultCenter;

    public static NotificationCenter DefaultCenter
    {
        get
        {
            if (defaultCenter == null)
            {
                defaultCenter = new NotificationCenter();
            }
            return defaultCenter;
        }
    }

    Dictionary<string, List<Component>> observers = new Dictionary<string, List<Component>>();

    public void AddObserver(Component observer, string name)
    {
        if (!observers.ContainsKey(name))
        {
            observers[name] = new List<Component>();
        }
        if (!observers[name].Contains(observer))
        {
            observers[name].Add(observer);
        }
    }

    public void PostNotification(Component sender, string name)
    {
        PostNotification(sender, name, null);
    }

    public void PostNotification(Component sender, string name, Hashtable data)
    {
        List<Component> list;
        if (!observers.TryGetValue(name, out list))
        {
            return;
        }
        // Destroyed observers are dropped; a method without parameters is called without the notification.
        list.RemoveAll(observer => observer == null);
        Notification notification = new Notification(sender, name, data);
        foreach (Component observer in list.ToArray())
        {
            observer.gameObject.SendMessage(name, notification);
        }
    }
}
