/*
 * Routes named messages between objects through one shared center made on first use. Each name
 * keeps a list of observer and handler entries; posting wraps the name and an optional object in a
 * Notification and runs the handlers. Components drop their entries by observer reference when
 * they are disposed.
 */
using System.Collections.Generic;

public class Notification
{
    public string name;
    public object Object;

    public Notification(string name, object obj)
    {
        this.name = name;
        Object = obj;
    }
}

/// <summary>
/// Observers register a handler under a name; PostNotification calls every handler of that name,
/// in the order they were added.
/// </summary>
public class NotificationCenter
{
    public delegate void NotificationHandler(Notification notif);

    class Entry
    {
        public object observer;
        public NotificationHandler handler;
    }

    static NotificationCenter _default;
    readonly Dictionary<string, List<Entry>> _observers = new Dictionary<string, List<Entry>>();

    public static NotificationCenter DefaultCenter()
    {
        if (_default == null)
        {
            _default = new NotificationCenter();
        }
        return _default;
    }

    public void AddObserver(object observer, NotificationHandler handler, string name)
    {
        if (!_observers.TryGetValue(name, out List<Entry> list))
        {
            list = new List<Entry>();
            _observers.Add(name, list);
        }
        // Duplicates are kept: adding the same handler twice under one name makes it run twice per
        // post.
        list.Add(new Entry { observer = observer, handler = handler });
    }

    public void RemoveObserver(object observer)
    {
        foreach (List<Entry> list in _observers.Values)
        {
            // Matches observers by reference; lists left empty stay in the dictionary.
            list.RemoveAll(e => e.observer == observer);
        }
    }

    public void RemoveObserver(object observer, string name)
    {
        if (_observers.TryGetValue(name, out List<Entry> list))
        {
            list.RemoveAll(e => e.observer == observer);
        }
    }

    public void PostNotification(string name)
    {
        PostNotification(name, null);
    }

    public void PostNotification(string name, object obj)
    {
        if (!_observers.TryGetValue(name, out List<Entry> list))
        {
            return;
        }
        Notification notif = new Notification(name, obj);
        // Runs over a snapshot so handlers may add or remove observers mid-dispatch; the Contains
        // check skips entries an earlier handler removed, and entries added now wait for the next
        // post.
        foreach (Entry e in list.ToArray())
        {
            if (list.Contains(e))
            {
                e.handler(notif);
            }
        }
    }
}
