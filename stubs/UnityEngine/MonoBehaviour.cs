// Stand-in for the Unity engine (a host that is not rebuilt here): MonoBehaviour, the base of the game's
// scripts, with its message state, coroutines and delayed calls (run by UnityHost's loop).
using System.Collections;

namespace UnityEngine
{
    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, isOn, started;

        // Awake on the first time the object is live; OnEnable/OnDisable when live-and-enabled changes.
        internal void Sync()
        {
            if (destroyed) return;
            if (go.Live && !awoken)
            {
                awoken = true;
                UnityHost.Call(this, "Awake", false, null);
            }
            bool live = go.Live;
            if (!live) UnityHost.StopCoroutines(this, null);
            bool on = live && en && awoken;
            if (on == isOn) return;
            isOn = on;
            UnityHost.Call(this, on ? "OnEnable" : "OnDisable", false, null);
        }

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            if (destroyed) throw new System.NullReferenceException("The object of type '" + GetType().Name + "' has been destroyed.");
            if (!go.Live)
            {
                Debug.LogError("Coroutine couldn't be started because the game object '" + name + "' is inactive!");
                return null;
            }
            return UnityHost.StartCoroutine(this, routine);
        }

        // Stops the coroutines made by the iterator method of that name.
        public void StopCoroutine(string methodName) { UnityHost.StopCoroutines(this, methodName); }

        public void Invoke(string methodName, float time) { UnityHost.invokes.Add(new UnityHost.Invocation(this, methodName, time, 0)); }

        public void InvokeRepeating(string methodName, float time, float repeatRate) { UnityHost.invokes.Add(new UnityHost.Invocation(this, methodName, time, repeatRate)); }

        public void CancelInvoke() { UnityHost.invokes.RemoveAll(i => i.owner == this); }

        public void CancelInvoke(string methodName) { UnityHost.invokes.RemoveAll(i => i.owner == this && i.method == methodName); }
    }

    public sealed class Coroutine
    {
        internal MonoBehaviour owner;
        internal IEnumerator routine;
        internal object wait;
        internal double until;
        internal int frame;
        internal bool done;
    }

    public sealed class WaitForSeconds
    {
        internal float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public sealed class WaitForEndOfFrame { }
}
