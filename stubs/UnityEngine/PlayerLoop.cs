// Stands in for the Unity engine's player loop. Not Unity's API: the host (example/, tests/)
// steps game time with PlayerLoop.Run, in frames of a fixed 0.02 s, so nothing waits for real.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public static class PlayerLoop
    {
        internal const float step = 0.02f;
        private static long frameCount;
        private static HashSet<(Collider2D, Collider2D)> touching = new HashSet<(Collider2D, Collider2D)>();

        /// <summary>Game time of the last frame, in seconds.</summary>
        public static double time => frameCount * (double)step;

        public static void Run(float seconds)
        {
            for (var frames = (int)Math.Round(seconds / step); frames > 0; frames--) Frame();
        }

        private static void Frame()
        {
            frameCount++;
            var objects = GameObject.all.ToList();
            var behaviours = objects.SelectMany(g => g.components.OfType<MonoBehaviour>()).ToList();
            foreach (var behaviour in behaviours.Where(b => b.isLive))
            {
                behaviour.Refresh();
                if (behaviour.started) continue;
                behaviour.started = true;
                behaviour.Send("Start");
            }
            // FixedUpdate is sent exactly once per stepped frame here, whereas Unity runs it zero
            // or more times per rendered frame to keep its fixed timestep.
            foreach (var behaviour in behaviours.Where(b => b.isLive && b.started)) behaviour.Send("FixedUpdate");
            Triggers();
            foreach (var behaviour in behaviours.Where(b => b.isLive && b.started)) behaviour.Send("Update");
            foreach (var behaviour in behaviours)
            {
                foreach (var coroutine in behaviour.coroutines.ToList())
                {
                    if (!behaviour.coroutines.Contains(coroutine) || time < coroutine.resumeAt - 1e-4) continue;
                    coroutine.Step();
                    if (coroutine.done) behaviour.coroutines.Remove(coroutine);
                }
            }
            foreach (var gameObject in objects.Where(g => g.activeInHierarchy))
            {
                foreach (var source in gameObject.components.OfType<AudioSource>()) source.Tick(step);
                foreach (var animator in gameObject.components.OfType<Animator>()) animator.Tick(step);
            }
        }

        /// <summary>Sends OnTriggerEnter2D / OnTriggerExit2D to both objects when two enabled
        /// colliders, one a trigger, start or stop overlapping.</summary>
        private static void Triggers()
        {
            var colliders = Object.FindObjectsOfType<Collider2D>().Where(c => c.enabled).ToList();
            var now = new HashSet<(Collider2D, Collider2D)>();
            // A pair counts here without any Rigidbody2D, unlike Unity, which sends 2D trigger
            // messages only when one of the two colliders has a Rigidbody2D attached.
            for (var i = 0; i < colliders.Count; i++)
                for (var j = i + 1; j < colliders.Count; j++)
                    if ((colliders[i].isTrigger || colliders[j].isTrigger) && colliders[i].Overlaps(colliders[j]))
                        now.Add((colliders[i], colliders[j]));
            foreach (var pair in now.Where(p => !touching.Contains(p))) Message(pair, "OnTriggerEnter2D");
            foreach (var pair in touching.Where(p => !now.Contains(p))) Message(pair, "OnTriggerExit2D");
            touching = now;
        }

        private static void Message((Collider2D, Collider2D) pair, string message)
        {
            foreach (var (self, other) in new[] { pair, (pair.Item2, pair.Item1) })
                foreach (var behaviour in self.gameObject.components.OfType<MonoBehaviour>().Where(b => b.isLive))
                    behaviour.Send(message, other);
        }
    }
}
