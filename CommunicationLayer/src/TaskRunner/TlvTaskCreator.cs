/*
 * Creates the task objects for the TLV protocol, one per operation the base creator defines. Each
 * getter casts the runner kept by the base class to TlvTaskRunner and passes it, along with any
 * arguments, to a new task. Reading RTM and updating the device throw NotImplementedException
 * instead of returning a task.
 */
using System;
using System.Collections.Generic;
using CommunicationLayer.CommunicationInterface;
using CommunicationLayer.TaskRunner.TlvTasks;
using ExchangeData.Enums;
using ExchangeData.Logs;
using ExchangeData.Objects;
using ExchangeData.TLV;

namespace CommunicationLayer.TaskRunner
{
    internal sealed class TlvTaskCreator : BaseTaskCreator
    {
        /// <summary>
        /// The runner given here must be a TlvTaskRunner, because every getter casts it; any other
        /// runner type fails with InvalidCastException when a task is requested, not at
        /// construction.
        /// </summary>
        internal TlvTaskCreator(BaseTaskRunner baseTaskRunner, CommunicationEvents communicationEvents) :
            base(baseTaskRunner, communicationEvents)
        {
        }

        internal override BaseAsyncTask GetReadDeviceIdentityTask()
        {
            return new TlvDeviceIdentityReadTask((TlvTaskRunner) CreatorBaseTaskRunner);
        }

        internal override BaseAsyncTask GetReadParameterTask(List<DataName> list)
        {
            return new TlvParameterReadTask((TlvTaskRunner) CreatorBaseTaskRunner, list);
        }

        /// <summary>
        /// A null commandTag, the default, is passed through to the send task unchanged.
        /// </summary>
        internal override BaseAsyncTask GetSendParameterTask(Dictionary<DataName, Data> dictionary,
            TlvTag? commandTag = null)
        {
            return new TlvParameterSendTask((TlvTaskRunner) CreatorBaseTaskRunner, dictionary, commandTag);
        }

        internal override BaseAsyncTask GetReadLogTask(BaseLog log)
        {
            // The log task is the only one that also gets the communication events.
            return new TlvLogReadTask((TlvTaskRunner) CreatorBaseTaskRunner, log, CreatorCommunicationEvents);
        }

        /// <summary>
        /// Callers must not request an RTM read from this creator, since it throws instead of
        /// returning a task.
        /// </summary>
        internal override BaseAsyncTask GetReadRtmTask()
        {
            throw new NotImplementedException("AddReadRtmTask");
        }

        internal override BaseAsyncTask GetStartRtmTask()
        {
            return new TlvStartRtmTask((TlvTaskRunner) CreatorBaseTaskRunner);
        }

        internal override BaseAsyncTask GetStopRtmTask()
        {
            return new TlvStopRtmTask((TlvTaskRunner) CreatorBaseTaskRunner);
        }

        /// <summary>
        /// Requesting a device update also throws, so callers must avoid it with this creator.
        /// </summary>
        internal override BaseAsyncTask GetUpdateDeviceTask(ExchangeData.DeviceUpdate.DeviceUpdatePack deviceUpdatePack)
        {
            throw new NotImplementedException("AddReadRtmTask");
        }

        internal override BaseAsyncTask GetDebugTask(byte[] debugData)
        {
            return new TlvDebugTask((TlvTaskRunner) CreatorBaseTaskRunner, debugData);
        }

        internal override BaseAsyncTask GetStartVentilationTask()
        {
            return new TlvVentilationStartTask((TlvTaskRunner) CreatorBaseTaskRunner);
        }

        internal override BaseAsyncTask GetStopVentilationTask()
        {
            return new TlvVentilationStopTask((TlvTaskRunner) CreatorBaseTaskRunner);
        }

        internal override BaseAsyncTask GetDeleteDeviceMemoryTask()
        {
            return new TlvDeleteDevMemoryTask((TlvTaskRunner) CreatorBaseTaskRunner);
        }

        internal override BaseAsyncTask GetSetFactorySettingsTask()
        {
            return new TlvSetFactorySettingsTask((TlvTaskRunner) CreatorBaseTaskRunner);
        }
    }
}
