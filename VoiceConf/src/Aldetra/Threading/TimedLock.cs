/*
 * Lets a using block hold a Monitor lock with a timeout. Lock waits ten seconds by default and
 * throws LockTimeoutException if the object isn't acquired; Dispose on the returned struct
 * releases the lock.
 */
using System;
using System.Threading;

namespace Aldetra.Threading
{
  public struct TimedLock : IDisposable
  {
    public static TimedLock Lock(object o)
    {
      return Lock(o, TimeSpan.FromSeconds(10));
    }

    public static TimedLock Lock(object o, TimeSpan timeout)
    {
      // The struct is built before TryEnter, but on timeout it is never returned, so no Dispose
      // and no Monitor.Exit run for a lock that wasn't taken.
      TimedLock tl = new TimedLock(o);
      if(!Monitor.TryEnter(o, timeout))
        throw new LockTimeoutException();
      return tl;
    }

    object _target;

    TimedLock(object o)
    {
      this._target = o;
    }

    public void Dispose()
    {
      Monitor.Exit(_target);
    }
  }

  [Serializable]
  public class LockTimeoutException : ApplicationException
  {
    public LockTimeoutException() : base("Timeout waiting for lock") { }
    public LockTimeoutException(string message) : base(message) { }
    public LockTimeoutException(string message, Exception innerException) : base(message, innerException) { }
    protected LockTimeoutException(
      System.Runtime.Serialization.SerializationInfo info,
      System.Runtime.Serialization.StreamingContext context)
      : base(info, context) { }

    public override string ToString()
    {
      string s = base.ToString();
      return s;
    }
  }
}
