namespace CommunicationLayer.TaskRunner
{
    /// <summary>
    /// Signifies if task is continuous or one time execution.<br/>
    /// Set by:<br/>
    /// 1) <see cref="BaseAsyncTask"/> in base constructor. Default is one time.<br/>
    /// 2) <see cref="TaskCreator"/> in specific task constructors call base with proper argument.<br/>
    /// 3) <see cref="BaseTaskRunner.AddTask"/>><br/>
    /// Remaining task list via for RCI via class BaseTaskRunner.<br/>
    /// </summary>
    internal enum TaskKind
    {
        /// <summary>
        /// One time task is removed after finish execution.
        /// </summary>
        OneTime = 1,
        /// <summary>
        /// Continous task is reintroduced after finish execution.
        /// To switch task off use FinishTask with true, or in base runner
        /// StopContinuousTask. FinishTask works also for false,
        ///  but FinishTask() signature is private.
        /// </summary>
        Continuous = 0
    }
}
