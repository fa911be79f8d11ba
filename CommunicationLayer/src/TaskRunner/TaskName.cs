namespace CommunicationLayer.TaskRunner
{
    /// <summary>
    /// Specifies the current task name used by class BaseTaskRunner and class BaseTask.
    /// </summary>
    internal enum TaskName
    {
        /// <summary>
        /// ReadParameter task name. Tasks are added by TaskCreator in <see cref="TaskCreator.GetReadParameterTask"/>.<br/>
        /// </summary>
        ReadParameter,

        /// <summary>
        /// WriteParameter task name. Can also be used to start ventilation and stop ventilation.
        /// Tasks are added by TaskCreator in <see cref="TaskCreator.GetSendParameterTask"/>.<br/>
        /// </summary>
        WriteParameter,

        /// <summary>
        /// ReadDeviceIdentity task name. Tasks are added by TaskCreator in <see cref="TaskCreator.GetReadDeviceIdentityTask"/>.<br/>
        /// </summary>
        ReadDeviceIdentity,

        /// <summary>
        /// ReadLog task name. Tasks are added by TaskCreator in <see cref="TaskCreator.GetReadLogTask"/>.<br/>
        /// </summary>
        ReadLog,

        /// <summary>
        /// ReadRtm task name. Tasks are added by TaskCreator in <see cref="TaskCreator.GetReadRtmTask"/>.<br/>
        /// </summary>
        ReadRtm,

        /// <summary>
        /// DeviceUpdate task name. Tasks are added by TaskCreator in <see cref="TaskCreator.GetUpdateDeviceTask"/>.<br/>
        /// </summary>
        DeviceUpdate,

        /// <summary>
        /// StartRtm task name. Tasks are added by TaskCreator in <see cref="TaskCreator.GetStartRtmTask"/>.<br/>
        /// </summary>
        StartRtm,

        /// <summary>
        /// StopRtm task name. Tasks are added by TaskCreator in <see cref="TaskCreator.GetStopRtmTask"/>.<br/>
        /// </summary>
        StopRtm,

        /// <summary>
        /// Debug task name. Tasks are added by TaskCreator in <see cref="TaskCreator.GetDebugTask"/>.<br/>
        /// </summary>
        Debug,

        /// <summary>
        /// ConnectionCheck task name. Tasks are added by TaskCreator in <see cref="TaskCreator.GetConnectionCheckerTask"/>.<br/>
        /// </summary>
        ConnectionCheck,

        /// <summary>
        /// Not implemented, but it should be possible to update paramters by this task.
        /// Tasks are added by TaskCreator in <see cref="TaskCreator.GetReadRtmTask"/>.<br/>
        /// </summary>
        DeviceParameterChange,

        /// <summary>
        /// Start ventilation for TREND.vent. Tasks are added by TaskCreator in . <c>TaskCreator.GetStartVentilationTask().</c>
        /// </summary>
        StartVentilation,

        /// <summary>
        /// Stop ventilation for TREND.vent. Tasks are added by TaskCreator in . <c>TaskCreator.GetStopVentilationTask().</c>
        /// </summary>
        StopVentilation,

        /// <summary>
        /// Delete device memory.
        /// </summary>
        DeleteDeviceMemory,

        /// <summary>
        /// Reset device to factory settings.
        /// </summary>
        ResetToFactorySettings,
    }
}
