// Stand-in for the NotificationCenter script the touch buttons post to: the one center delivers
// each notification, by SendMessage, to the components registered for its name.
using System.Collections.Generic;
using UnityEngine;

public class NotificationCenter
{
    static readonly NotificationCenter defaultCenter = new NotificationCenter();

    readonly Dictionary<string, List<Component>> observers = new Dictionary<string, List<Component>>();

    public static NotificationCenter DefaultCenter()
    {
        return defaultCenter;
    }

    public void AddObserver(Component observer, string name)
    {
        if (!observers.ContainsKey(name))
            observers[name] = new List<Component>();
        observers[name].Add(observer);
    }

    public void PostNotification(Component sender, string name)
    {
        if (observers.ContainsKey(name))
            foreach (var observer in observers[name])
                observer.SendMessage(name, sender);
    }
}
