/*
 * Runs work items as Tasks and then calls a callback with any exception and the result. Each
 * wrapper catches the work's exception itself and passes it to the callback. The instance methods
 * enqueue an item and call NoticeNewTask. NoticeNewTask starts a dequeued item only when none is
 * current, awaits it, runs its callback, clears the current item and calls itself again to drain
 * the queue. The static ExecuteTask methods skip the queue: they start work at once through a
 * shared instance's DoTask, so those may overlap.
 */
using System;
using System.Collections.Concurrent;
using System.Threading.Tasks;
using Cat.Native;

namespace Cat.Lib.task
{
    internal class TaskQueue:ITaskQueue
    {
        /// <summary>
        /// Pairs a work Task with its callback, so the queue and DoTask can treat both kinds alike.
        /// </summary>
        private interface ITaskAndAction
        {
            void DoCallBack();
            Task DoTask();
        }
        
        private class TaskHasReturn<T> : ITaskAndAction
        {
            private readonly Task<T> _task;
            private readonly Action<Exception, T> _callBack;
            private Exception _doTaskException;
            public TaskHasReturn(Func<T> task, Action<Exception, T> callBack)
            {
                // The Task is created unstarted; DoTask starts it. When the work throws, the Task
                // returns default(T) and the exception is stored, so Result does not throw later.
                _task = new Task<T>(() =>
                {
                    var result = default(T);
                    try
                    {
                        result = task.Invoke();
                    }
                    catch (Exception e)
                    {
                        _doTaskException = e;
                    }

                    return result;
                });
                _callBack = callBack;
            }

            public void DoCallBack()
            {
                // Result is read only after the Task has been awaited, so it does not block.
                _callBack?.Invoke(_doTaskException, _task.Result);
            }

            public Task DoTask()
            {
                _task.Start();
                return _task;
            }
        }
        
        private class TaskNoReturn : ITaskAndAction
        {
            private readonly Task _task;
            private readonly Action<Exception> _callBack;
            private Exception _doTaskException;
            public TaskNoReturn(Action task, Action<Exception> callBack)
            {
                // Catching here means the await in NoticeNewTask does not rethrow. If it did, the
                // current item would never be cleared and the queue would stop.
                _task = new Task(() =>
                {
                    try
                    {
                        task.Invoke();
                    }
                    catch (Exception e)
                    {
                        _doTaskException = e;
                    }
            });
                _callBack = callBack;
            }

            public void DoCallBack()
            {
                _callBack?.Invoke(_doTaskException);
            }

            public Task DoTask()
            {
                _task.Start();
                return _task;
            }
        }

        private readonly ConcurrentQueue<ITaskAndAction> _taskList = new ConcurrentQueue<ITaskAndAction>();

        /// <summary>
        /// A non-null value means an item is running, and new calls to NoticeNewTask return without
        /// starting another.
        /// </summary>
        private ITaskAndAction _currentTaskAndAction;

        private async void NoticeNewTask()
        {
            // Returns early when an item is running or the queue is empty; otherwise it dequeues
            // straight into _currentTaskAndAction.
            if (_currentTaskAndAction != null || !_taskList.TryDequeue(out _currentTaskAndAction))
            {
                return;
            }
            await _currentTaskAndAction.DoTask();
            // Callback exceptions are logged so that the current item is still cleared and the
            // chain continues.
            try
            {
                _currentTaskAndAction.DoCallBack();
            }
            catch (Exception e)
            {
                // ReSharper disable once LocalizableElement
                Log?.Log("执行任务发生异常:" + e);
            }
            _currentTaskAndAction = null;
            // Each finished item starts the next one, and the chain ends when TryDequeue finds
            // nothing.
            NoticeNewTask();
        }

        public void ExecuteTaskLater<T>(Func<T> task, Action<Exception, T> callBack)
        {
            _taskList.Enqueue(new TaskHasReturn<T>(task, callBack));
            NoticeNewTask();
        }

        public void ExecuteTaskLater(Action task, Action<Exception> callBack)
        {
            _taskList.Enqueue(new TaskNoReturn(task, callBack));
            NoticeNewTask();
        }

        /// <summary>
        /// The callback is still invoked after a failure, then receiving default(T), for example 0
        /// for int.
        /// </summary>
        public void ExecuteTaskLater<T>(Func<T> task, Action<T> callBack)
        {
            _taskList.Enqueue(new TaskHasReturn<T>(task, (exception, t) =>
            {
                if (exception != null)
                {
                    // ReSharper disable once LocalizableElement
                    Log?.Log("执行任务发生异常:" + exception);
                }
                callBack?.Invoke(t);
            }));
            NoticeNewTask();
        }

        /// <summary>
        /// With no callback, a failure is only logged.
        /// </summary>
        public void ExecuteTaskLater(Action task)
        {
            _taskList.Enqueue(new TaskNoReturn(task, (exception => {
                if (exception != null)
                {
                    // ReSharper disable once LocalizableElement
                    Log?.Log("执行任务发生异常:" + exception);
                }
            })));
            NoticeNewTask();
        }

        /// <summary>
        /// Setting Log to null turns off logging, because every use goes through ?.
        /// </summary>
        public ILog Log { get; set; } = Debug.AsLog;

        private static TaskQueue _simpleCache;

        public static void ExecuteTask<T>(Func<T> task, Action<Exception, T> callBack)
        {
            Simple.DoTask(new TaskHasReturn<T>(task, callBack));
        }

        public static void ExecuteTask(Action task, Action<Exception> callBack)
        {
            Simple.DoTask(new TaskNoReturn(task, callBack));
        }

        public static void ExecuteTask<T>(Func<T> task, Action<T> callBack)
        {
            // Unlike the instance methods, the static variants log through Debug.Log instead of
            // the Log property.
            Simple.DoTask(new TaskHasReturn<T>(task, (exception, t) =>
            {
                if (exception != null)
                {
                    // ReSharper disable once LocalizableElement
                    Debug.Log("执行任务发生异常:" + exception);
                }
                callBack?.Invoke(t);
            }));
        }

        public static void ExecuteTask(Action task)
        {
            Simple.DoTask(new TaskNoReturn(task, (exception => {
                if (exception != null)
                {
                    // ReSharper disable once LocalizableElement
                    Debug.Log("执行任务发生异常:" + exception);
                }
            })));
        }

        /// <summary>
        /// The shared instance is created on first use; its queue is never used, only its DoTask.
        /// </summary>
        private static TaskQueue Simple => _simpleCache ?? (_simpleCache = new TaskQueue());

        /// <summary>
        /// Awaits the work and then runs the callback, without touching _currentTaskAndAction or
        /// the queue.
        /// </summary>
        private async void DoTask(ITaskAndAction taskAndAction)
        {
            await taskAndAction.DoTask();
            taskAndAction.DoCallBack();
        }
    }
}
