using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using CommunicationLayer.CommunicationInterface;
using CommunicationLayer.DeviceIdentity;
using log4net;

namespace CommunicationLayer.TaskRunner
{
    /// <summary>
    /// Runs the queued device jobs one after another on its own thread. Continuous jobs queue
    /// themselves again as long as the runner wants them (see <see cref="CheckWhetherTaskShouldContinue"/>).
    /// </summary>
    internal abstract class BaseTaskRunner
    {
        private static readonly ILog Log = LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        #region attributes

        private readonly object _lockTasks = new object();
        private readonly Queue<BaseAsyncTask> _tasks = new Queue<BaseAsyncTask>();
        /// <summary>
        /// Continuous jobs that are running; a job not listed here is not queued again.
        /// </summary>
        private readonly List<BaseAsyncTask> _continuousTasks = new List<BaseAsyncTask>();
        /// <summary>
        /// Continuous jobs stopped by <see cref="StopAllContinuousTasks"/>, for <see cref="RestartContinuousTasks"/>.
        /// </summary>
        private readonly List<BaseAsyncTask> _stoppedContinuousTasks = new List<BaseAsyncTask>();
        private readonly AutoResetEvent _taskAdded = new AutoResetEvent(false);
        private bool _closed;

        #endregion

        #region c'tors

        protected BaseTaskRunner(CommunicationEvents communicationEvents, IDeviceIdentityOnline deviceIdentity)
        {
            CommunicationEvents = communicationEvents;
            DeviceIdentity = deviceIdentity;
            TaskCreator = this is RciTaskRunner
                ? (BaseTaskCreator)new RciTaskCreator(this, communicationEvents)
                : new TlvTaskCreator(this, communicationEvents);

            var workerThread = new Thread(RunTasks) { IsBackground = true, Name = GetType().Name };
            workerThread.Start();
        }

        #endregion

        #region properties

        internal IDeviceIdentityOnline DeviceIdentity { get; }

        internal BaseTaskCreator TaskCreator { get; private set; }

        protected CommunicationEvents CommunicationEvents { get; }

        #endregion

        #region methods

        /// <summary>
        /// Queues a job. Continuous jobs are remembered so that they are queued again after each run.
        /// </summary>
        internal void AddTask(BaseAsyncTask task)
        {
            if (task == null)
            {
                return;
            }

            lock (_lockTasks)
            {
                if (_closed)
                {
                    return;
                }
                if (task.TaskKind == TaskKind.Continuous && !_continuousTasks.Contains(task))
                {
                    _continuousTasks.Add(task);
                }
                _tasks.Enqueue(task);
            }
            _taskAdded.Set();
        }

        internal void On_TaskFinished(BaseAsyncTask task)
        {
            Log.Debug("Task " + task.TaskName + " beendet.");
        }

        internal void On_TaskFailed(BaseAsyncTask task)
        {
            Log.Warn("Task " + task.TaskName + " fehlgeschlagen.");
        }

        /// <summary>
        /// A continuous job continues until it is stopped or the runner is closed.
        /// </summary>
        internal bool CheckWhetherTaskShouldContinue(BaseAsyncTask task)
        {
            lock (_lockTasks)
            {
                return !_closed && _continuousTasks.Contains(task);
            }
        }

        /// <summary>
        /// Stops the continuous jobs with the given name.
        /// </summary>
        internal void StopContinuousTask(TaskName taskName)
        {
            lock (_lockTasks)
            {
                _continuousTasks.RemoveAll(t => t.TaskName == taskName);
                RemoveQueued(t => t.TaskKind == TaskKind.Continuous && t.TaskName == taskName);
            }
        }

        internal void StopAllContinuousTasks()
        {
            lock (_lockTasks)
            {
                _stoppedContinuousTasks.AddRange(_continuousTasks);
                _continuousTasks.Clear();
                RemoveQueued(t => t.TaskKind == TaskKind.Continuous);
            }
        }

        internal void RestartContinuousTasks()
        {
            List<BaseAsyncTask> stoppedTasks;
            lock (_lockTasks)
            {
                stoppedTasks = _stoppedContinuousTasks.ToList();
                _stoppedContinuousTasks.Clear();
            }
            foreach (var task in stoppedTasks)
            {
                AddTask(task);
            }
        }

        internal void StartVentilation()
        {
            AddTask(TaskCreator.GetStartVentilationTask());
        }

        internal void StopVentilation()
        {
            AddTask(TaskCreator.GetStopVentilationTask());
        }

        /// <summary>
        /// Starts the monitoring on the device (where the device needs a start command) and reads
        /// it cyclically.
        /// </summary>
        internal virtual void StartRealtimeMonitoring()
        {
            AddTask(TaskCreator.GetStartRtmTask());
            var readRtmTask = TaskCreator.GetReadRtmTask();
            readRtmTask.Finished += (sender, args) => CommunicationEvents?.OnRtmRead(args as ReadRtmEventArgs);
            AddTask(readRtmTask);
        }

        internal virtual void StopRealtimeMonitoring()
        {
            StopContinuousTask(TaskName.ReadRtm);
            AddTask(TaskCreator.GetStopRtmTask());
        }

        /// <summary>
        /// Restarts the connection below the runner. A runner without a restartable connection
        /// returns false; the device must then be searched again.
        /// </summary>
        internal virtual bool Restart()
        {
            return false;
        }

        /// <summary>
        /// Ends the runner: queued jobs are dropped and continuous jobs are no longer repeated.
        /// </summary>
        internal virtual void Close()
        {
            lock (_lockTasks)
            {
                _closed = true;
                _tasks.Clear();
                _continuousTasks.Clear();
                _stoppedContinuousTasks.Clear();
            }
            _taskAdded.Set();
        }

        private void RemoveQueued(Predicate<BaseAsyncTask> match)
        {
            var remaining = _tasks.Where(t => !match(t)).ToList();
            _tasks.Clear();
            remaining.ForEach(_tasks.Enqueue);
        }

        private void RunTasks()
        {
            while (true)
            {
                BaseAsyncTask task = null;
                lock (_lockTasks)
                {
                    if (_closed)
                    {
                        return;
                    }
                    if (_tasks.Count > 0)
                    {
                        task = _tasks.Dequeue();
                    }
                }

                if (task == null)
                {
                    _taskAdded.WaitOne();
                    continue;
                }

                try
                {
                    task.ExecuteTask();
                }
                catch (Exception ex)
                {
                    Log.Error("Fehler im Task " + task.TaskName + ": " + ex.Message, ex);
                    CommunicationEvents?.OnExceptionOccurred(new ExceptionEventArgs(ex));
                }
            }
        }

        #endregion
    }
}
