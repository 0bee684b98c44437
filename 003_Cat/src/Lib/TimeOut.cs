/*
 * Runs a callback once after a delay. Start builds an enumerator and hands it to
 * Association.Start. The enumerator waits on CatSystem.WaitForMillisSecond and then invokes the
 * callback. Time is in seconds unless the millisSecond flag is set. Cancel stops that same
 * enumerator.
 */
using System;
using System.Collections;

namespace Cat.Lib
{
    internal class TimeOut
    {
        private readonly bool _millisSecond;

        public long Time { get; }
        public Action Callback { get; }

        public TimeOut(long time, Action callback) : this(time, callback, false)
        {
        }

        public TimeOut(long time, Action callback, bool millisSecond)
        {
            _millisSecond = millisSecond;
            Time = time;
            Callback = callback;
        }

        private IEnumerator _timeOutIEnumerator;

        public void Start()
        {
            _timeOutIEnumerator = TimeOutIEnumerator();
            Association.Start(_timeOutIEnumerator);
        }

        public void Cancel()
        {
            // Calling Cancel before Start does nothing, because no enumerator exists yet.
            if (_timeOutIEnumerator != null)
            {
                Association.Stop(_timeOutIEnumerator);
            }
        }

        protected IEnumerator TimeOutIEnumerator()
        {
            if (_millisSecond)
            {
                yield return CatSystem.WaitForMillisSecond(Time);
            }
            else
            {
                // Seconds are converted to milliseconds, so a Time of 3 waits 3000 ms.
                yield return CatSystem.WaitForMillisSecond(Time * 1000);
            }

            // This line runs only if the wait finished without the enumerator being stopped by
            // Cancel.
            Callback.Invoke();
        }
    }
}
