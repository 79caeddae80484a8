// Replacement for FairyGUI's Controller and Transition: pages with onChanged; a transition plays out on the next frame, then calls its callback.
using System.Collections.Generic;
using UnityEngine;

namespace FairyGUI
{
    public delegate void PlayCompleteCallback();

    public class Controller
    {
        public string name;
        readonly List<string> _pages = new List<string>();
        int _selectedIndex = -1;

        EventListener _onChanged;
        public EventListener onChanged { get { return _onChanged ?? (_onChanged = new EventListener(this, "onChanged")); } }

        public Controller(string name, string pages)
        {
            this.name = name;
            foreach (string p in pages.Split(','))
                if (p != "")
                    _pages.Add(p);
            if (_pages.Count > 0)
                _selectedIndex = 0;
        }

        public int selectedIndex
        {
            get { return _selectedIndex; }
            set
            {
                if (value < -1 || value >= _pages.Count)
                    throw new System.IndexOutOfRangeException("Controller " + name + " has no page " + value);
                if (_selectedIndex == value)
                    return;
                _selectedIndex = value;
                onChanged.Call();
            }
        }

        public string selectedPage
        {
            get { return _selectedIndex < 0 ? null : _pages[_selectedIndex]; }
            set { int i = _pages.IndexOf(value); selectedIndex = i < 0 ? 0 : i; }
        }

        /// <summary>Sets the page without firing onChanged.</summary>
        public void SetSelectedIndex(int value)
        {
            if (value < -1 || value >= _pages.Count)
                throw new System.IndexOutOfRangeException("Controller " + name + " has no page " + value);
            _selectedIndex = value;
        }

        internal bool HasPage(string aName) { return _pages.Contains(aName); }
    }

    public class Transition
    {
        public string name;
        public GComponent owner;
        int _times;
        float _startAt;
        PlayCompleteCallback _onComplete;

        public Transition(GComponent owner, string name)
        {
            this.owner = owner;
            this.name = name;
        }

        public bool playing { get; private set; }

        public void Play() { Play(1, 0, null); }
        public void Play(PlayCompleteCallback onComplete) { Play(1, 0, onComplete); }
        public void Play(int times, float delay, PlayCompleteCallback onComplete = null) { Start(times, delay, onComplete, false); }
        public void PlayReverse() { PlayReverse(1, 0, null); }
        public void PlayReverse(PlayCompleteCallback onComplete) { PlayReverse(1, 0, onComplete); }
        public void PlayReverse(int times, float delay, PlayCompleteCallback onComplete = null) { Start(times, delay, onComplete, true); }

        /// <summary>Art is left out, so forwards and reverse play the same: they end on the next frame.</summary>
        void Start(int times, float delay, PlayCompleteCallback onComplete, bool reversed)
        {
            Stop(true, true);
            _times = times;
            _startAt = Time.time + delay;
            _onComplete = onComplete;
            playing = true;
            Updater.Add(this);
        }

        /// <summary>Stops a playing transition; with processCallback its callback still runs.</summary>
        public void Stop() { Stop(true, false); }

        public void Stop(bool setToComplete, bool processCallback)
        {
            if (!playing)
                return;
            playing = false;
            Updater.Remove(this);
            PlayCompleteCallback cb = _onComplete;
            _onComplete = null;
            if (processCallback && cb != null)
                cb();
        }

        /// <summary>On the engine's next frame after Play: a transition whose delay has passed ends (a looping one, times &lt; 0, plays on until stopped).</summary>
        internal void Tick()
        {
            if (!playing || Time.time < _startAt || _times < 0)
                return;
            Stop(true, true);
        }
    }

    /// <summary>The hidden object whose Update drives transitions and tweens from the engine's player loop.</summary>
    internal class Updater : MonoBehaviour
    {
        static Updater _inst;
        static readonly List<Transition> _transitions = new List<Transition>();

        /// <summary>Makes the updater if there is none (at first use, or after PlayerLoop.Reset destroyed it); true when it made one.</summary>
        internal static bool Ensure()
        {
            if (_inst != null)
                return false;
            foreach (Transition t in _transitions.ToArray())
                t.Stop(false, false);
            GTween.Clear();
            GameObject go = new GameObject("[FairyGUI.Updater]");
            DontDestroyOnLoad(go);
            _inst = go.AddComponent<Updater>();
            return true;
        }

        internal static void Add(Transition t) { Ensure(); _transitions.Add(t); }
        internal static void Remove(Transition t) { _transitions.Remove(t); }

        void Update()
        {
            foreach (Transition t in _transitions.ToArray())
                t.Tick();
            GTween.Tick();
        }
    }
}
