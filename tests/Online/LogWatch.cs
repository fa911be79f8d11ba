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
    /// Watches the program's log for messages whose task reports nothing else (e.g. the realtime
    /// monitoring start, which only logs the device's answer).
    /// </summary>
    internal sealed class LogWatch : AppenderSkeleton
    {
        private readonly string[] _messages;
        private readonly ManualResetEvent[] _seen;

        internal LogWatch(params string[] messages)
        {
            _messages = messages;
            _seen = messages.Select(m => new ManualResetEvent(false)).ToArray();
            var hierarchy = (Hierarchy)LogManager.GetRepository();
            hierarchy.Root.AddAppender(this);
            hierarchy.Root.Level = Level.All;
            hierarchy.Configured = true;
        }

        internal bool Seen(int index, int timeoutMs)
        {
            return _seen[index].WaitOne(timeoutMs);
        }

        protected override void Append(LoggingEvent loggingEvent)
        {
            var message = loggingEvent.RenderedMessage;
            for (var i = 0; i < _messages.Length; i++)
            {
                if (message == _messages[i])
                {
                    _seen[i].Set();
                }
            }
        }
    }
}
