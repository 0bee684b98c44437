/*
 * Collects additions and removals from any thread in two concurrent queues and applies them to the
 * inner list only when ToList is called. ToList then returns a copy of that list. Adds are applied
 * before removes, and duplicates are skipped. So if an item is added and then removed before the
 * next ToList, it ends up absent.
 */
using System.Collections.Concurrent;
using System.Collections.Generic;

namespace Cat.Lib
{
    public class SafeList<T>
    {
        public SafeList()
        {
            _events = new List<T>();
            _eventsNeedAdd = new ConcurrentQueue<T>();
            _eventsNeedDel = new ConcurrentQueue<T>();
        }

        public void Clear()
        {
            // The queues are replaced rather than drained, so every pending Add or Remove is
            // dropped along with the list contents.
            _eventsNeedAdd = new ConcurrentQueue<T>();
            _eventsNeedDel = new ConcurrentQueue<T>();
            lock (this)
            {
                _events.Clear();
            }
        }

        public void Add(T t)
        {
            _eventsNeedAdd.Enqueue(t);
        }

        public void Remove(T t)
        {
            _eventsNeedDel.Enqueue(t);
        }

        private readonly List<T> _events;
        private ConcurrentQueue<T> _eventsNeedAdd;
        private ConcurrentQueue<T> _eventsNeedDel;

        public List<T> ToList()
        {
            // Each pending add is applied under the lock, and the Contains check keeps the list
            // free of duplicates.
            while (_eventsNeedAdd.TryDequeue(out var t))
            {
                lock (this)
                {
                    if (!_events.Contains(t))
                        _events.Add(t);
                }
            }

            // Removes run after all adds, so a Remove can cancel an Add queued earlier in the same
            // batch.
            while (_eventsNeedDel.TryDequeue(out var t))
            {
                lock (this)
                {
                    if (_events.Contains(t))
                        _events.Remove(t);
                }
            }

            // The copy is taken under the lock, so callers can iterate the result while other
            // threads keep calling Add or Remove.
            var result = new List<T>();
            lock (this)
            {
                foreach (var t in _events)
                {
                    result.Add(t);
                }
            }

            return result;
        }
    }
}
