using System;
using App.Game;
using App.Session2;
using log4net;

namespace Diagnostics2
{
    /// <summary>
    /// The decoders' trace goes to log4net; an account's log goes to its GameState.History and
    /// to whoever listens to LineWritten (the main window's log pane).
    /// </summary>
    internal static class Logger
    {
        private static readonly ILog log = LogManager.GetLogger(typeof(Logger));

        /// <summary>Raised with the account and the line, on the thread that wrote it.</summary>
        public static event Action<string, string> LineWritten;

        public static void ForwardIfEnabled(string text)
        {
            if (log.IsDebugEnabled)
            {
                log.Debug(text);
            }
        }

        public static void WriteLog(string qq, string text)
        {
            string line = DateTime.Now.ToString("HH:mm:ss") + " " + text;
            GameState state = SessionState.GetState(qq);
            lock (state.History)
            {
                state.History.Add(line);
            }
            Action<string, string> handler = LineWritten;
            if (handler != null)
            {
                handler(qq, line);
            }
        }
    }
}
