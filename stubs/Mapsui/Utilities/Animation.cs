// Stands in for Mapsui: timed animations whose entries tick with progress 0..1 and end with a final call.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Threading;

namespace Mapsui.Utilities
{
    /// <summary>
    /// Start runs the entries on a timer (about every 16 ms, on a pool thread) for Duration ms. An entry
    /// spans AnimationStart..AnimationEnd as fractions of Duration: within it Tick gets the progress through
    /// the entry (0..1, not eased), and once past it Final runs once. A Duration of 0 or less runs every
    /// Final at once on the calling thread.
    /// </summary>
    public class Animation
    {
        private const int FrameMilliseconds = 16;
        private readonly object gate = new object();
        private Timer timer;

        public Animation(long duration)
        {
            Duration = duration;
        }

        public long Duration { get; }
        public List<AnimationEntry> Entries { get; } = new List<AnimationEntry>();
        public bool IsRunning { get; private set; }

        public void Start()
        {
            Stop();
            var entries = Entries.ToList();
            var done = new HashSet<AnimationEntry>();
            if (Duration <= 0)
            {
                foreach (var entry in entries) entry.Final?.Invoke(entry);
                return;
            }

            var clock = Stopwatch.StartNew();
            lock (gate)
            {
                IsRunning = true;
                timer = new Timer(_ =>
                {
                    lock (gate)
                    {
                        if (!IsRunning) return;
                        var progress = Math.Min(1.0, clock.ElapsedMilliseconds / (double)Duration);
                        foreach (var entry in entries.Where(e => !done.Contains(e) && progress >= e.AnimationStart))
                        {
                            if (progress >= entry.AnimationEnd)
                            {
                                done.Add(entry);
                                entry.Final?.Invoke(entry);
                            }
                            else
                            {
                                var span = entry.AnimationEnd - entry.AnimationStart;
                                entry.Tick?.Invoke(entry, span <= 0 ? 1 : (progress - entry.AnimationStart) / span);
                            }
                        }

                        if (progress >= 1.0) StopLocked();
                    }
                }, null, 0, FrameMilliseconds);
            }
        }

        /// <summary>Stops without running the remaining Final calls.</summary>
        public void Stop()
        {
            lock (gate) StopLocked();
        }

        private void StopLocked()
        {
            IsRunning = false;
            timer?.Dispose();
            timer = null;
        }
    }

    public class AnimationEntry
    {
        public AnimationEntry(object start, object end, double animationStart = 0, double animationEnd = 1,
            Easing easing = null, Action<AnimationEntry, double> tick = null, Action<AnimationEntry> final = null)
        {
            Start = start;
            End = end;
            AnimationStart = animationStart;
            AnimationEnd = animationEnd;
            Easing = easing ?? Easing.Linear;
            Tick = tick;
            Final = final;
        }

        public object Start { get; }
        public object End { get; }
        public double AnimationStart { get; }
        public double AnimationEnd { get; }
        public Easing Easing { get; }
        public Action<AnimationEntry, double> Tick { get; }
        public Action<AnimationEntry> Final { get; }
    }

    /// <summary>Maps progress 0..1 to eased progress 0..1.</summary>
    public class Easing
    {
        private readonly Func<double, double> ease;

        public Easing(Func<double, double> ease)
        {
            this.ease = ease;
        }

        public static Easing Linear { get; } = new Easing(x => x);

        /// <summary>Slow at both ends: (1 - cos(pi x)) / 2.</summary>
        public static Easing SinInOut { get; } = new Easing(x => (1 - Math.Cos(Math.PI * x)) / 2);

        public double Ease(double value) => ease(value);
    }
}
