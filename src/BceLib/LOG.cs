/*
 * Writes a message to the console behind a day.month hour:minute:second.millisecond time stamp.
 */
using System;

namespace BceLib
{
    public static class LOG
    {
        public static void Log(string msg, int lvl = 0)
        {
            Console.WriteLine("[" + DateTime.Now.ToString("dd.MM HH:mm:ss.fff") + "] " + msg);
        }
    }
}
