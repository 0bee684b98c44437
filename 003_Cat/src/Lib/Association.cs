/*
 * Runs iterator-based coroutines on one background thread. Start queues an IEnumerator into a
 * shared list and wakes the thread. Init creates that thread, which snapshots the list and steps
 * every coroutine once per pass. A coroutine that yields another IEnumerator has that inner one
 * driven first, and a coroutine leaves the list once it is exhausted. Nothing queued runs until
 * Init is called; passes are 10 ms apart while work exists.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Threading;
using Cat.Native;

namespace Cat.Lib
{
    /// <summary>
    /// 协程管理器
    /// </summary>
    internal class Association
    {
        private static readonly Association StaticCurrent = new Association();
        
        private LinkedList<IEnumerator> _associationList = new LinkedList<IEnumerator>();

        private readonly SafeList<IEnumerator> _needDeals = new SafeList<IEnumerator>();

        private readonly AutoResetEvent _autoResetEvent = new AutoResetEvent(false);
        
        private Thread _thread;

        private Association()
        {
        }

        public static void Start(IEnumerator enumerator)
        {
            StaticCurrent.StartAssociation(enumerator);
        }

        protected void StopAll()
        {
            _work = false;
        }

        protected void StartAssociation(IEnumerator enumerator)
        {
            _needDeals.Add(enumerator);
            _autoResetEvent.Set();
        }
        
        public static void Stop(IEnumerator enumerator)
        {
            StaticCurrent.StopAssociation(enumerator);
        }
        
        protected void StopAssociation(IEnumerator enumerator)
        {
            _needDeals.Remove(enumerator);
        }

        private bool _work = false;
        /// <summary>
        /// Steps a coroutine once, depth first: while its Current is an IEnumerator that can still
        /// advance, only that inner one moves and the outer waits. The outer MoveNext runs when
        /// there is no inner one or the inner one is finished. E.g. outer yields A; later passes
        /// advance A until A.MoveNext is false, and on that same pass the outer moves on.
        /// </summary>
        private bool HaveNext(IEnumerator enumerator)
        {
            bool next = false;
            if (enumerator.Current is IEnumerator)
            {
                next = HaveNext(enumerator.Current as IEnumerator);
            }

            if (!next)
            {
                next = enumerator.MoveNext();
            }

            return next;
        }

        public static void Init()
        {
            StaticCurrent._work = true;
            StaticCurrent._thread = new Thread(() =>
            {
                while (StaticCurrent._work)
                {
                    // The loop walks a copy, so Start, Stop and removals during the pass don't
                    // disturb the iteration.
                    List<IEnumerator> temp = StaticCurrent._needDeals.ToList();

                    if (temp.Count > 0)
                    {
                        foreach (IEnumerator enumerator in temp)
                        {
                            try
                            {
                                if (!StaticCurrent.HaveNext(enumerator))
                                {
                                    StaticCurrent._needDeals.Remove(enumerator);
                                }
                            }
                            catch (Exception e)
                            {
                                // A coroutine that throws is logged but stays in the list, so it
                                // is stepped again on the next pass.
                                Debug.AsLog.Log("协程异常:\n" + e);
                            }
                        }

                        Thread.Sleep(10);
                    }
                    else
                    {
                        // Blocks until StartAssociation sets the event; _work is only rechecked
                        // after waking.
                        StaticCurrent._autoResetEvent.WaitOne();
                    }
                }
            });
            
            StaticCurrent._thread.Start();
        }
        
        public static void StopAssociation()
        {
            StaticCurrent.StopAll();
        }
    }
}
