namespace CommunicationLayer.TaskRunner
{
    /// <summary>
    /// Saves information about current realtime monitoring mode.
    /// </summary>
    internal enum RealTimeMonitoringMode
    {
        /// <summary>Realtime monitoring via RCI not activated.</summary>
        None,
        /// <summary>Realtime monitoring via RCI started via polling mode.</summary>
        Active,
        /// <summary>Realtime monitoring via RCI started via command from BCB.</summary>
        Passive,
        /// <summary>Realtime monitoring via RCI started from BCB, but continuation of rtm triangulation ignored.</summary>
        PassiveIgnored,
    }
}
