using System;
using System.Diagnostics;

namespace com.aldalin.brasalor.Commons.DataCache
{
    /// <summary>
    /// A value produced by a loader on first read. Without an interval the value is kept for good;
    /// with one, a read after more than that many milliseconds since the last load loads it again.
    /// Whatever the loader returns, null included, is kept; an exception from the loader reaches
    /// the reader and nothing is kept.
    /// </summary>
    public class DataCache<T>
    {
        private readonly object sync = new object();
        private readonly Func<T> loader;
        private readonly double intervalMs;
        private readonly Stopwatch age = new Stopwatch();
        private bool loaded;
        private T value;

        public DataCache(Func<T> loader) : this(double.PositiveInfinity, loader) { }

        public DataCache(double intervalMs, Func<T> loader)
        {
            this.intervalMs = intervalMs;
            this.loader = loader;
        }

        public T Value
        {
            get
            {
                lock (sync)
                {
                    if (!loaded || age.Elapsed.TotalMilliseconds > intervalMs)
                    {
                        value = loader();
                        loaded = true;
                        age.Restart();
                    }
                    return value;
                }
            }
        }
    }
}
