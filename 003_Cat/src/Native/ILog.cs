/*
 * Logging hook accepting either a text message or an exception.
 */
using System;

namespace Cat.Native
{
    /// <summary>
    /// 日志
    /// </summary>
    public interface ILog
    {
        void Log(string msg);

        void Log(Exception e);
    }
}
