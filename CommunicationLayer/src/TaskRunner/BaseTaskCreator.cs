/*
 * Declares the factory contract for device jobs. A derived creator returns one BaseAsyncTask per
 * operation: reading identity, parameters, logs and real-time data, writing parameters, device
 * updates, debug data, ventilation start and stop, memory deletion and factory settings. Callers
 * get a task object back and hand it to a runner; the creator itself runs nothing. The constructor
 * stores the runner and the communication events, so derived creators can pass them to every task
 * they build.
 */
using CommunicationLayer.CommunicationInterface;
using ExchangeData.DeviceIdentity;
using ExchangeData.Enums;
using ExchangeData.Logs;
using ExchangeData.Objects;
using ExchangeData.TLV;
using ExchangeData.DeviceUpdate;
using System.Collections.Generic;

namespace CommunicationLayer.TaskRunner
{
    internal abstract class BaseTaskCreator
    {
        #region properties

        /// <summary>
        /// Runner handed to created tasks; BaseAsyncTask needs one to report completion, failure
        /// and requeueing.
        /// </summary>
        internal BaseTaskRunner CreatorBaseTaskRunner { get; }

        internal CommunicationEvents CreatorCommunicationEvents { get; }

        #endregion

        #region methods

        internal abstract BaseAsyncTask GetReadDeviceIdentityTask();

        internal abstract BaseAsyncTask GetReadParameterTask(List<DataName> parameterToRead);

        /// <summary>
        /// commandTag is optional; callers that omit it give derived creators null.
        /// </summary>
        internal abstract BaseAsyncTask GetSendParameterTask(Dictionary<DataName, Data> parameterToWrite, TlvTag? commandTag = null);

        internal abstract BaseAsyncTask GetReadLogTask(BaseLog log);

        internal abstract BaseAsyncTask GetReadRtmTask();

        internal abstract BaseAsyncTask GetStartRtmTask();

        internal abstract BaseAsyncTask GetStopRtmTask();

        internal abstract BaseAsyncTask GetUpdateDeviceTask(DeviceUpdatePack deviceUpdatePack);

        internal abstract BaseAsyncTask GetDebugTask(byte[] debugData);

        internal abstract BaseAsyncTask GetStartVentilationTask();

        internal abstract BaseAsyncTask GetStopVentilationTask();

        internal abstract BaseAsyncTask GetDeleteDeviceMemoryTask();

        internal abstract BaseAsyncTask GetSetFactorySettingsTask();



        #endregion

        #region c'tors

        internal BaseTaskCreator(
            BaseTaskRunner baseTaskRunner,
            CommunicationEvents communicationEvents)
        {
            CreatorBaseTaskRunner = baseTaskRunner;

            CreatorCommunicationEvents = communicationEvents;
        }

        #endregion
    }
}
