// Host-only, not Unity's API: stands in for Unity's player loop. It advances simulated time frame
// by frame over the active objects, in Unity's order: Start, Update, LateUpdate, then due Invokes.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public static class Host
    {
        public const float frameTime = 0.02f;
        static long frames;

        internal class Scheduled
        {
            public MonoBehaviour target;
            public string method;
            public double due;
            public float rate;
        }

        internal static readonly List<Scheduled> invokes = new List<Scheduled>();

        /// <summary>Seconds of simulated time since the last Reset.</summary>
        public static double time { get { return frames * (double)frameTime; } }

        internal static void Schedule(MonoBehaviour target, string method, float delay, float rate)
        {
            invokes.Add(new Scheduled { target = target, method = method, due = time + delay, rate = rate });
        }

        public static void Frame()
        {
            frames++;
            var scripts = GameObject.all.Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<Behaviour>()).ToList();
            foreach (var b in scripts.Where(b => b.running && !b.started))
            {
                b.started = true;
                b.Call("Start");
            }
            foreach (var b in scripts) if (b.running && b.started) b.Call("Update");
            foreach (var b in scripts) if (b.running && b.started) b.Call("LateUpdate");
            // An Invoke fires even when its object has been deactivated since, but not once it is destroyed.
            Scheduled next;
            while ((next = invokes.Where(i => i.due <= time + 1e-6).OrderBy(i => i.due).FirstOrDefault()) != null)
            {
                if (next.rate > 0 && !next.target.destroyed) next.due += next.rate;
                else invokes.Remove(next);
                if (!next.target.destroyed) next.target.Call(next.method);
            }
        }

        public static void Run(double seconds)
        {
            for (long end = frames + (long)System.Math.Round(seconds / frameTime); frames < end;) Frame();
        }

        /// <summary>Destroys every object and starts time again, for a fresh start of the game.</summary>
        public static void Reset()
        {
            foreach (var g in GameObject.all.ToList()) Object.Destroy(g);
            invokes.Clear();
            frames = 0;
            AudioListener.volume = 1f;
        }
    }
}
