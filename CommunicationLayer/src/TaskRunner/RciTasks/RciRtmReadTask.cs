/*
 * Reads one real-time monitoring frame from an RCI device and turns it into named data values.
 * ExecuteTask chooses the path by device group: the facelift path listens using the RtmRead
 * command, while the CPAP path sends a read command for the device's RTM parameter group. Each
 * path decodes parameters one at a time and keeps successful values and per-parameter exceptions
 * in separate dictionaries. Both results reach OnTaskFinished as ReadRtmEventArgs.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using ExchangeData.DeviceIdentity;
using ExchangeData.Objects;
using CommunicationLayer.DeviceIdentity;
using CommunicationLayer.ProtocolHeader;
using CommunicationLayer.RciProtocolMapper;
using log4net;
using CommunicationLayer.CommunicationInterface;
using ExchangeData.Enums;
using CommunicationLayer.Exceptions;
using CommunicationLayer.Properties;

namespace CommunicationLayer.TaskRunner.RciTasks
{
    internal sealed class RciRtmReadTask : BaseAsyncTask
    {
        private static readonly ILog Log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        private readonly IDeviceIdentityOnline _rciDeviceIdentity;

	    #region Constructor

	    internal RciRtmReadTask(BaseTaskRunner baseTaskRunner) : base(baseTaskRunner)
		{
			_taskName = TaskName.ReadRtm;
			// Runs repeatedly. This 500 is only the starting pause, because ExecuteTask overwrites
			// it for both supported groups on every run.
			_taskKind = TaskKind.Continuous;
			_pause = 500;
            _rciDeviceIdentity = baseTaskRunner.DeviceIdentity;
		}

	    #endregion

		#region Implementation

	    /// <summary>
	    /// The facelift path raises OnTaskFinished itself, while CPAP returns its result here. Any
	    /// other group throws, and no event is raised.
	    /// </summary>
	    internal override void ExecuteTask()
	    {
	        if (_baseTaskRunner.DeviceIdentity.GroupName == DeviceGroupName.CARATFACELIFT)
	        {
	            _pause = 200;
	            ReadCaratRtm();
	        }
            else if (_baseTaskRunner.DeviceIdentity.GroupName == DeviceGroupName.CPAP)
	        {
	            _pause = 400;
	            OnTaskFinished(ReadCpapRtm());
	        }
	        else
	        {
	            throw new RealTimeMonitoringException(Resources.NotSupportedDeviceGroup);
	        }
	    }


        private void ReadCaratRtm()
	    {
            // The listen timeout is twice the pause set just before this call, so 2 × 200 = 400
            // ms.
            var rawData = ((RciTaskRunner)_baseTaskRunner).ProtocolHeader.Listen(RciCommandFactory.GetRciCommand(CommandName.RtmRead, DeviceGroupName.CARATFACELIFT), (uint)(2 * _pause), 0).ToByteArray();

            #region read data

            var baseData = new Dictionary<DataName, Data>();
            var exceptions = new Dictionary<DataName, Exception>();

            // If one parameter fails, it is logged and recorded, and the loop goes on so the other
            // parameters are still delivered.
            foreach (var dataName in RciCaratFaceliftDataNameMapper.RtmDataNames)
            {
                try
                {
                    var parameterInfo = RciCaratFaceliftDataNameMapper.GetRciRtmParameterInfo(dataName);
                    if (parameterInfo != null)
                    {
                        var dataObject = RciParameterDeserializer.GetDataObject(parameterInfo, rawData);
                        if(dataName == DataName.BloodPressureFrequency)
                        {
                            var intData = dataObject as IntData;
                            if(intData != null)
                            {
                                // The decoded value is shifted down by 200. For example, a raw 260
                                // is reported as 60, with the same unit.
                                dataObject = new IntData(intData.Value - 200, intData.Unit);
                            }
                        }
                        baseData[dataName] = dataObject;
                    }
                    else
                    {
                        // A data name that has no parameter info is reported as a failure instead
                        // of being left out silently.
                        exceptions[dataName] = new RealTimeMonitoringException(Resources.RciParameterInfoNull);
                    }
                }
                catch (Exception e)
                {
                    Log.Error($"Fehler beim lesen des Parameters \"{dataName}\". {e.Message}");
                    exceptions[dataName] = e;
                }
            }
            #endregion

            OnTaskFinished(new ReadRtmEventArgs(baseData, exceptions));
		}

        private ReadRtmEventArgs ReadCpapRtm()
        {
            var rciGroup = LoadRciGroups.GetRciParaGroupByGroupName(_rciDeviceIdentity, "RTM");
            var rawData = ((RciTaskRunner) _baseTaskRunner).ProtocolHeader.Interact(null, new RciCommand(CommandName.RtmRead, new[] {(byte) rciGroup.ReadCommand.Value},
                _baseTaskRunner.DeviceIdentity.ProtocolType, 1), 0, null, 500);

            var baseData = new Dictionary<DataName, Data>();
            var exceptions = new Dictionary<DataName, Exception>();

            foreach (var parameterName in LoadRciGroups.GetRciParameters(_rciDeviceIdentity, rciGroup))
            {
                try
                {
                    // If the mapper gives no data name, Value throws. That exception and a
                    // duplicate key from Add are both caught below.
                    var dataName = RciDataNameMapper.GetDataName(_baseTaskRunner.DeviceIdentity, parameterName).Value;
                    var dataObject = RciParameterDeserializer.GetDataObject(_rciDeviceIdentity, parameterName, rawData.ToByteArray());
                    baseData.Add(dataName, dataObject);
                }
                catch (Exception e)
                {
                    Log.Error($"Fehler beim lesen des Rtm-Parameters \"{parameterName}\". {e.Message}");
                    // All failures share the Unknown key, so only the last failing parameter's
                    // exception is kept.
                    exceptions[DataName.Unknown] = e;
                }
            }
            return new ReadRtmEventArgs(baseData, exceptions);
        }

		#endregion
    }
}
