using System;
using System.Threading;

namespace CommunicationLayer.TaskRunner
{
    /// <summary>
    /// Base for queued device jobs. A job reports an outcome once, and a repeating job queues
    /// itself again after _pause.
    /// </summary>
    internal abstract class BaseAsyncTask : ITaskInfo
    {
        public event EventHandler<EventArgs> Finished;

        public event EventHandler<EventArgs> Failed;

        #region attributes

        protected BaseTaskRunner _baseTaskRunner;

        /// <summary>
        /// Defines the type of job, e.g. reading or sending data to the device
        /// </summary>
        protected TaskName _taskName;

        /// <summary>
        /// Defines whether or not a job is repeated indefinitely, i.E. reading a logger
        /// </summary>
        protected TaskKind _taskKind;

        /// <summary>
        /// Internal. Can be used by the derived classes to remember that this job has been completed so that you can stop this job when it is repeated
        /// </summary>
        protected Boolean _isFinished;

        /// <summary>
        /// Time in milliseconds a repeated job waits before it is queued again
        /// </summary>
        protected Int32 _pause = 2000;

        #endregion

        internal abstract void ExecuteTask();

        #region c'tors

        protected BaseAsyncTask(BaseTaskRunner baseTaskRunner)
        {
            _baseTaskRunner = baseTaskRunner;
        }

        #endregion

        #region properties

        public TaskName TaskName => _taskName;

        public TaskKind TaskKind { get => _taskKind; set => _taskKind = value; }

        public Boolean IsFinished
        {
            get => _isFinished;
            set => _isFinished = value;
        }

        #endregion

        #region methods

        /// <summary>
        /// Marks the job done and tells the runner before the Finished listeners run. Only then is
        /// a repeat considered.
        /// </summary>
        protected virtual void OnTaskFinished<TEventArgs>(TEventArgs e)
            where TEventArgs : EventArgs
        {
            _isFinished = true;
            _baseTaskRunner.On_TaskFinished(this);

            Finished?.Invoke(this, e);

            // Repeats only for Continuous jobs the runner still wants. The sleep blocks the
            // calling thread for _pause ms, 2000 by default.
            if (this.TaskKind == TaskKind.Continuous &&
                _baseTaskRunner.CheckWhetherTaskShouldContinue(this))
            {
                // A pause of zero or less queues the job again at once.
                if (_pause > 0)
                {
                    Thread.Sleep(_pause);
                }
                _baseTaskRunner.AddTask(this);
            }
        }

        /// <summary>
        /// A failure leads to a repeat the same way a success does, so a repeating job keeps
        /// retrying after errors.
        /// </summary>
        protected virtual void OnTaskFailed<TEventArgs>(TEventArgs e)
         where TEventArgs : EventArgs
        {
            _isFinished = true;
            _baseTaskRunner.On_TaskFailed(this);

            Failed?.Invoke(this, e);

            if (this.TaskKind == TaskKind.Continuous &&
              _baseTaskRunner.CheckWhetherTaskShouldContinue(this))
            {
                if (_pause > 0)
                {
                    Thread.Sleep(_pause);
                }
                _baseTaskRunner.AddTask(this);
            }
        }

        #endregion
    }
}
