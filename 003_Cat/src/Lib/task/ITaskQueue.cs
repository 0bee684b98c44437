/*
 * Task queue contract for deferred work; the overloads vary by whether the task returns a value
 * and whether its callback gets the exception.
 */
using Cat.Native;
using System;

namespace Cat.Lib.task
{
    ///可定时执行的任务队列，并发但是执行方法全部在主线程中运行
    public interface ITaskQueue
    {
        ILog Log
        {
            set;
            get;
        }

        ///执行一个任务
        ///taskBody:执行的任务
        ///callBack:完成之后的回调
        void ExecuteTaskLater<T>(Func<T> task, Action<Exception, T> callBack);

        void ExecuteTaskLater(Action task, Action<Exception> callBack);

        void ExecuteTaskLater<T>(Func<T> task, Action<T> callBack);

        /// <summary>
        /// This form takes no callback at all.
        /// </summary>
        void ExecuteTaskLater(Action task);
    }
}
