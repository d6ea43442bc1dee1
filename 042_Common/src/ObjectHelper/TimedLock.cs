/*
 * Wraps Monitor.TryEnter in a disposable struct meant for a using statement. Lock waits up to the
 * timeout, ten seconds by default, and throws LockTimeoutException if the monitor is not acquired.
 * Dispose calls Monitor.Exit, so it must run on the thread that acquired the lock. A Sentinel
 * object's finalizer calls Debug.Fail if a lock is never disposed, and both exit paths suppress
 * that finalizer.
 */
using System;
using System.Diagnostics;
using System.Threading;
using Common.StringHelper;

namespace Common.ObjectHelper
{
    public struct TimedLock : IDisposable
    {
        object target;
        Sentinel leakDetector;

        TimedLock(object o)
        {
            target = o;
            leakDetector = new Sentinel();
        }

        public static TimedLock Lock(object o)
        {
            return Lock(o, TimeSpan.FromSeconds(10));
        }

        public static TimedLock Lock(object o, TimeSpan timeout)
        {
            TimedLock tl = new TimedLock(o);
            if (!Monitor.TryEnter(o, timeout))
            {
                GC.SuppressFinalize(tl.leakDetector);
                throw new LockTimeoutException();
            }
            return tl;
        }

        public void Dispose()
        {
            Monitor.Exit(target);

            GC.SuppressFinalize(leakDetector);
        }

        // Used to detect leaks - if Finalize runs, there's a leak
        class Sentinel
        {
            ~Sentinel()
            {
                Debug.Fail("Undisposed lock");
            }
        }
    }


    public class LockTimeoutException : ApplicationException
    {
        public LockTimeoutException() : base("Timeout waiting for lock") { }
    }
}
