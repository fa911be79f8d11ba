/*
 * Registers itself as a log4net appender on the root logger and sets one wait handle for each
 * expected message text once a logged event renders to exactly that text. The constructor raises
 * the root level to Debug and attaches the appender. Seen blocks until the message at that index
 * has appeared or the timeout passes. Dispose detaches the appender and restores the earlier
 * level. Only events logged after construction are seen, so the watch must be created before the
 * task that logs.
 */
using System;
using System.Linq;
using System.Threading;
using log4net;
using log4net.Appender;
using log4net.Core;
using log4net.Repository.Hierarchy;

namespace Tests.Online
{
    /// <summary>
    /// Watches the program's log for messages of a task that reports nothing else (e.g. the
    /// realtime monitoring start, which only logs the device's answer).
    /// </summary>
    internal sealed class LogWatch : AppenderSkeleton, IDisposable
    {
        private readonly string[] _messages;
        private readonly ManualResetEvent[] _seen;
        private readonly Hierarchy _hierarchy = (Hierarchy)LogManager.GetRepository();
        private readonly Level _level;

        internal LogWatch(params string[] messages)
        {
            _messages = messages;
            // One unset handle per message, at the same index as in _messages.
            _seen = messages.Select(m => new ManualResetEvent(false)).ToArray();
            _level = _hierarchy.Root.Level;
            // At Debug, messages below the configured level still reach Append.
            _hierarchy.Root.Level = Level.Debug;
            _hierarchy.Root.AddAppender(this);
            _hierarchy.Configured = true;
        }

        internal bool Seen(int index, int timeoutMs)
        {
            return _seen[index].WaitOne(timeoutMs);
        }

        public void Dispose()
        {
            _hierarchy.Root.RemoveAppender(this);
            _hierarchy.Root.Level = _level;
        }

        protected override void Append(LoggingEvent loggingEvent)
        {
            // Only an exact match counts, and a text listed twice sets only its first index; a set
            // handle stays set, so a later Seen returns true at once.
            var index = Array.IndexOf(_messages, loggingEvent.RenderedMessage);
            if (index >= 0)
            {
                _seen[index].Set();
            }
        }
    }
}
