// Replacement for FairyGUI's events (EventListener, EventContext, EventCallback0/1): Call is where the host or a test clicks.
using System;
using System.Collections.Generic;

namespace FairyGUI
{
    public delegate void EventCallback0();
    public delegate void EventCallback1(EventContext context);

    public class EventContext
    {
        public object sender;
        public string type;
        public object data;
    }

    public class EventListener
    {
        readonly object _owner;
        readonly string _type;
        readonly List<Delegate> _callbacks = new List<Delegate>();

        public EventListener(object owner, string type)
        {
            _owner = owner;
            _type = type;
        }

        // The unused optional parameter lets `Add(delegate { ... })` pick the EventCallback1 overload instead of being ambiguous.
        public void Add(EventCallback0 callback, bool unused = false) { _callbacks.Remove(callback); _callbacks.Add(callback); }
        public void Add(EventCallback1 callback) { _callbacks.Remove(callback); _callbacks.Add(callback); }
        public void Remove(EventCallback0 callback) { _callbacks.Remove(callback); }
        public void Remove(EventCallback1 callback) { _callbacks.Remove(callback); }
        public void Set(EventCallback0 callback, bool unused = false) { _callbacks.Clear(); if (callback != null) _callbacks.Add(callback); }
        public void Set(EventCallback1 callback) { _callbacks.Clear(); if (callback != null) _callbacks.Add(callback); }
        public void Clear() { _callbacks.Clear(); }

        /// <summary>Fires the event: every callback in the order added; a click on a list's item then reaches the list.</summary>
        public void Call(object data = null)
        {
            EventContext context = new EventContext { sender = _owner, type = _type, data = data };
            foreach (Delegate d in _callbacks.ToArray())
            {
                if (d is EventCallback0 c0)
                    c0();
                else
                    ((EventCallback1)d)(context);
            }
            GObject obj = _owner as GObject;
            if (obj != null && _type == "onClick")
                obj.OnClicked();
        }
    }
}
