/*
 * Creates the task objects that a task runner executes over RCI for each kind of device request.
 * Most methods check the runner's DeviceIdentity group name when they are called, and return a
 * Carat-specific task for CARATFACELIFT devices and a general RCI task for all others. Those
 * checks dereference DeviceIdentity, so it must be set on the runner before those methods are
 * called. Every task gets the shared runner, and the log and update tasks also get the
 * communication events object.
 */
using System;
using System.Collections.Generic;

using ExchangeData.DeviceUpdate;
using ExchangeData.Enums;
using ExchangeData.Logs;
using ExchangeData.Objects;
using ExchangeData.TLV;

using CommunicationLayer.CommunicationInterface;
using CommunicationLayer.TaskRunner.RciTasks;

namespace CommunicationLayer.TaskRunner
{
  /// <summary>
  /// Inherits CreatorBaseTaskRunner and CreatorCommunicationEvents from the base creator, which are
  /// filled from the constructor arguments.
  /// </summary>
  internal sealed class RciTaskCreator : BaseTaskCreator
  {
    internal RciTaskCreator(BaseTaskRunner baseTaskRunner, CommunicationEvents communicationEvents) : base(baseTaskRunner, communicationEvents) { }

    /// <summary>
    /// Does not look at DeviceIdentity, so it can be called before the identity is known.
    /// </summary>
    internal override BaseAsyncTask GetReadDeviceIdentityTask() { return new RciDeviceIdentityReadTask(CreatorBaseTaskRunner); }

    internal override BaseAsyncTask GetReadParameterTask(List<DataName> list)
    {
      // The group is read on each call, so a change of identity on the runner changes which task
      // is built next time.
      if (CreatorBaseTaskRunner.DeviceIdentity.GroupName == ExchangeData.DeviceIdentity.DeviceGroupName.CARATFACELIFT) return new RciCaratParameterReadTask(CreatorBaseTaskRunner, list);
      else return new RciParameterReadTask(CreatorBaseTaskRunner, list);
    }

    /// <summary>
    /// The commandTag argument does not change which task is built.
    /// </summary>
    internal override BaseAsyncTask GetSendParameterTask(Dictionary<DataName, Data> dictionary, TlvTag? commandTag = null)
    {
      if (CreatorBaseTaskRunner.DeviceIdentity.GroupName == ExchangeData.DeviceIdentity.DeviceGroupName.CARATFACELIFT) return new RciCaratParameterWriteTask(CreatorBaseTaskRunner, dictionary);
      else return new RciParameterWriteTask(CreatorBaseTaskRunner, dictionary);
    }

    internal override BaseAsyncTask GetReadLogTask(BaseLog log)
    {
      if(CreatorBaseTaskRunner.DeviceIdentity.GroupName == ExchangeData.DeviceIdentity.DeviceGroupName.CARATFACELIFT) return new RciCaratLogReadTask(CreatorBaseTaskRunner, log, CreatorCommunicationEvents);
      else return new RciLogReadTask(CreatorBaseTaskRunner, log, CreatorCommunicationEvents);
    }

    /// <summary>
    /// The same read task is used for every device group.
    /// </summary>
    internal override BaseAsyncTask GetReadRtmTask() { return new RciRtmReadTask(CreatorBaseTaskRunner); }

    internal override BaseAsyncTask GetStartRtmTask()
    {
      // Only Carat devices have an explicit start step. Other groups get null, so the caller must
      // handle a missing task.
      if (CreatorBaseTaskRunner.DeviceIdentity.GroupName == ExchangeData.DeviceIdentity.DeviceGroupName.CARATFACELIFT) return new RciCaratRtmStartTask(CreatorBaseTaskRunner);
      else return null;
    }

    internal override BaseAsyncTask GetStopRtmTask()
    {
      // Like the start case, other groups get null here.
      if (CreatorBaseTaskRunner.DeviceIdentity.GroupName == ExchangeData.DeviceIdentity.DeviceGroupName.CARATFACELIFT) return new RciCaratRtmStopTask(CreatorBaseTaskRunner);
      else return null;
    }

    internal override BaseAsyncTask GetUpdateDeviceTask(DeviceUpdatePack deviceUpdatePack)
    {
      // Also checks ProtocolType, and returns null when it is not RCI, before choosing between the
      // Carat and therapy update tasks.
      if (CreatorBaseTaskRunner.DeviceIdentity.ProtocolType == ExchangeData.DeviceIdentity.ProtocolType.RCI)
      {
        if (CreatorBaseTaskRunner.DeviceIdentity.GroupName == ExchangeData.DeviceIdentity.DeviceGroupName.CARATFACELIFT) return new RciCaratDeviceUpdateTask(CreatorBaseTaskRunner, deviceUpdatePack, CreatorCommunicationEvents);
        else return new RciTherapyDeviceUpdateTask(CreatorBaseTaskRunner, deviceUpdatePack, CreatorCommunicationEvents);
      }
      else return null;
    }

    internal override BaseAsyncTask GetDebugTask(byte[] debugData) { throw new NotImplementedException(nameof(GetDebugTask)); }
    internal override BaseAsyncTask GetStartVentilationTask() { throw new NotImplementedException(nameof(GetStartVentilationTask)); }
    internal override BaseAsyncTask GetStopVentilationTask() { throw new NotImplementedException(nameof(GetStopVentilationTask)); }
    internal override BaseAsyncTask GetDeleteDeviceMemoryTask() { throw new NotImplementedException(nameof(GetDeleteDeviceMemoryTask)); }
    internal override BaseAsyncTask GetSetFactorySettingsTask() { throw new NotImplementedException(nameof(GetSetFactorySettingsTask)); }
  }
}
