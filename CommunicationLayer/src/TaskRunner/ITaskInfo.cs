namespace CommunicationLayer.TaskRunner
{
    /// <summary>
    /// Contains and provides information about a particular task.
    /// </summary>
    internal interface ITaskInfo
    {
        /// <summary>
        /// A task's name lets the runner find it, for example to stop a continuous task.
        /// </summary>
        TaskName TaskName { get; }
        TaskKind TaskKind { get; }
    }
}
