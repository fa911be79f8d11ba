using System;

using CommunicationLayer.DeviceIdentity;
using CommunicationLayer.TaskRunner;
using CommunicationLayer.TaskRunner.RciTasks;
using CommunicationLayer.TaskRunner.TlvTasks;

using log4net;

namespace CommunicationLayer.CommunicationInterface
{
    /// <summary>
    /// Provides a mechanism for checking the status of a communication. 
    /// </summary>
    internal class ConnectionChecker
    {
        #region constant members

        /// <summary>
        /// Trials before shutdown.
        /// </summary>
        protected const int Trials = 2;

        #endregion constant members

        #region static variables

        /// <summary>
        /// Logging framework for this class
        /// </summary>
        protected static readonly ILog Log = LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        #endregion static variables

        #region private attributes

        /// <summary>
        /// Each non-identity answer uses up one retry. With Trials at 2, the loss is reported on
        /// the third consecutive failure.
        /// </summary>
        private ushort _trials = Trials;

        #endregion

        #region public operators
        #endregion

        #region public attributes

        /// <summary>
        /// Returns a boolean value indicating whether ConnectionChecker is Running or not.
        /// </summary>
        public bool Running { get; private set; }

        /// <summary>
        /// Provides the information if device is currently connected to the communication.
        /// </summary>
        protected bool Connected { get; set; }

        /// <summary>
        /// Provides access to communication layer interface.
        /// </summary>
        protected BaseTaskRunner TaskRunner { get; }

        /// <summary>
        /// Provides access to communication layer interface.
        /// </summary>
        protected CommunicationEvents CommunicationEvents { get; }

        /// <summary>
        /// Returns information attached to this <see cref="ConnectionChecker"/>
        /// </summary>
        protected Communication ConCheckerCommunication { get; }
        #endregion

        #region public operations
        #endregion

        #region comparison members
        #endregion

        #region internal operations

        /// <summary>
        /// Reserved for internal use only.
        /// </summary>
        /// <param name="taskRunner">The task runner.</param>
        /// <param name="communicationEvents">The communication events which is used to generate events.</param>
        /// <param name="communication">The communication which is connected to device.</param>
        public ConnectionChecker(BaseTaskRunner taskRunner, CommunicationEvents communicationEvents, Communication communication)
        {
            TaskRunner = taskRunner;
            CommunicationEvents = communicationEvents;
            ConCheckerCommunication = communication;
            Connected = true;
        }

        /// <summary>
        /// Starts the connection Chacker.
        /// </summary>
        internal void Start()
        {
            // If device is RCI add task method call.
            if(TaskRunner is RciTaskRunner)
            {
                // The RCI checker task gets no Finished or Failed handlers, so for RCI runners
                // this class never reports a lost or changed device.
                TaskRunner.AddTask(new RciConnectionCheckerTask(TaskRunner));
            }
            // If device is TLV add task and add callback methods.
            else if(TaskRunner is TlvTaskRunner taskRunner)
            {
                var tlvConnectionCheckerTask = new TlvConnectionCheckerTask(taskRunner);
                // Every TLV check that finishes passes its identity result into
                // ReceiveDeviceIdentity. One that fails reports the loss at once, with no retries.
                tlvConnectionCheckerTask.Finished += (sender, args) => ReceiveDeviceIdentity(args as DeviceIdentityEventArgs);
                tlvConnectionCheckerTask.Failed += (sender, args) => OnConnectionCheckFailed(args);
                // Marking the task Continuous puts it back in the queue after each run, which is
                // what makes the check cyclic.
                tlvConnectionCheckerTask.TaskKind = TaskKind.Continuous;
                TaskRunner.AddTask(tlvConnectionCheckerTask);
            }
            Running = true;
        }

        /// <summary>
        /// Stops the connection Checker task from running.
        /// </summary>
        internal void Stop()
        {
            // The check task is removed by name, so it has to match the task name the checker
            // tasks run under.
            TaskRunner.StopContinuousTask(TaskName.ConnectionCheck);
            Running = false;
            Log.Warn("ConnectionChecker wurde angehalten.");
        }

        /// <summary>
        /// Receives DeviceIdentity which hase been raised by ConnectionChecker.
        /// If DeviceIdentity is wrong or not present connection lost will be reported.
        /// </summary>
        /// <param name="args">The device identity read from the device.</param>
        internal void ReceiveDeviceIdentity(DeviceIdentityEventArgs args)
        {
            // Is new device identity valid?
            if(args.DeviceIdentity is IDeviceIdentityOnline identity)
            {
                // Is it the right device?
                if(TaskRunner.DeviceIdentity.Equals(args.DeviceIdentity))
                {
                    // Only if connected info is different than before show recognized message.
                    if(!Connected)
                    {
                        // This is only logged when the device comes back after having been marked
                        // disconnected.
                        Log.Info("Gerät wurde wiedererkannt. Das Gerät ist wieder verbunden.");
                    }

                    // If status of ventilation has changed show debug message. 
                    if(TaskRunner.DeviceIdentity.VentilationStatus != ((IDeviceIdentityOnline)args.DeviceIdentity).VentilationStatus)
                    {
                        Log.Info("Ventilationsstatus des Gerätes hat sich verändert.");
                        // The stored identity is compared but not updated here, so the change is
                        // reported on every check until something else updates VentilationStatus.
                        CommunicationEvents.OnConnectionCheckerNotified(new ConnectionCheckerEventArgs(identity, ConnectionCheckerMessage.VentilationStatusChanged));
                    }
                    // A matching answer resets the retry budget in full.
                    Connected = true;
                    _trials = Trials;
                    return;
                }

                // If wrong device then error.
                Log.Error("Fehler: Auf der bestehenden Kommunikationsverbindung wurde ein anderes Gerät erkannt. Schließe jetzt diese Verbindung.");
                // The checker only reports a different device here. It neither closes the link nor
                // changes Connected and the retry count.
                CommunicationEvents.OnConnectionCheckerNotified(new ConnectionCheckerEventArgs(identity, ConnectionCheckerMessage.DeviceChanged));
            }
            else
            {
                // If DeviceIdentity is null or wrong the Device has been disconnected.
                // Allow a certain amount of trials before sharing info with user.
                if(_trials > 0)
                {
                    _trials--;
                }
                else
                {
                    // If device currently listed as connected than let user know it has been disconnected.
                    if(Connected)
                    {
                        // The loss is reported once, on the change from connected to disconnected.
                        // Later failures stay silent until the device is seen again.
                        Log.Error("Fehler: Gerät wurde trotz 3maliger ergebnisloser Anfrage verloren. Die Suche danach geht aber weiter. ");
                        Connected = false;
                        // The identity comes from the Communication, which is null after Close.
                        // OnConnectionLost then dereferences it.
                        CommunicationEvents.OnConnectionLost(this, ConCheckerCommunication.DeviceIdentity);
                    }
                }
            }
        }

        internal void OnConnectionCheckFailed(EventArgs args)
        {
            // A task failure skips the retry budget and reports a loss every time it happens, even
            // when the device is already marked disconnected.
            Connected = false;
            Log.Error("Es ist ein Fehler beim ConnectionChecker aufgetreten, Verbindungsverlust melden.");
            CommunicationEvents.OnConnectionLost(this, ConCheckerCommunication.DeviceIdentity);
        }
        #endregion
    }
}
