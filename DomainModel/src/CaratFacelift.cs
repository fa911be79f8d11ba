using System;
using System.Collections.Generic;
using ExchangeData;
using ExchangeData.Enums;
using ExchangeData.DeviceIdentity;
using ExchangeData.Objects;
using DomainModel.Parameter;

namespace DomainModel
{
    /// <summary>
    /// This class is the interface for the upper layer to any devices of the protocol
    /// </summary>
    internal class CaratFacelift : BaseDeviceModel
    {
        public CaratFacelift(Dictionary<DataName, BaseParameter> allDeviceData, IDeviceIdentity deviceIdentity)
            : base(allDeviceData, deviceIdentity)
        {
        }


        /// <summary>
        /// Check dependency of the named parameter and set new parameter values, if needed and possible
        /// </summary>
        /// <param name="shadowCopy">A shadow copy of this parameter values</param>
        /// <param name="parameterToCheck">The parameter to check</param>
        /// <returns></returns>
        internal override ResultOfParameterCheck CheckDependencyOfParameter(Dictionary<DataName, BaseParameter> shadowCopy, DataName parameterToCheck)
        {
            // Parameters not listed fall to the default case and keep NoChange. Each case reads
            // the related values from the shadow copy, so the limits follow pending edits that are
            // not yet sent. A cast throws InvalidCastException if an entry is not a NumberRegular.
            // The dictionary indexer throws KeyNotFoundException if a key is missing from the
            // copy.
            ResultOfParameterCheck result = ResultOfParameterCheck.NoChange;

            switch (parameterToCheck)
            {
                #region BreathingSystem

                //The following parameters are alarm limits for RespirationFrequency
                //--> recheck this limit, if it is changed
                case DataName.AlarmRespirationFrequencyMaxDa:
                    {
                        NumberRegular respirationFrequency = (NumberRegular)shadowCopy[DataName.RespirationFrequency];
                        NumberRegular alarmRespirationFrequencyMaxDa = (NumberRegular)shadowCopy[DataName.AlarmRespirationFrequencyMaxDa];

                        result = AlarmRespirationFrequencyMaxCheck(respirationFrequency, alarmRespirationFrequencyMaxDa);
                    }
                    break;
                case DataName.AlarmRespirationFrequencyMaxVC:
                    {
                        NumberRegular respirationFrequencyVC = (NumberRegular)shadowCopy[DataName.RespirationFrequencyVC];
                        NumberRegular alarmRespirationFrequencyMaxVC = (NumberRegular)shadowCopy[DataName.AlarmRespirationFrequencyMaxVC];

                        result = AlarmRespirationFrequencyMaxCheck(respirationFrequencyVC, alarmRespirationFrequencyMaxVC);
                    }
                    break;
                case DataName.AlarmRespirationFrequencyMaxPC:
                    {
                        NumberRegular respirationFrequencyPC = (NumberRegular)shadowCopy[DataName.RespirationFrequencyPC];
                        NumberRegular alarmRespirationFrequencyMaxPC = (NumberRegular)shadowCopy[DataName.AlarmRespirationFrequencyMaxPC];

                        result = AlarmRespirationFrequencyMaxCheck(respirationFrequencyPC, alarmRespirationFrequencyMaxPC);
                    }
                    break;
                case DataName.AlarmRespirationFrequencyMaxAC:
                    {
                        NumberRegular respirationFrequencyAC = (NumberRegular)shadowCopy[DataName.RespirationFrequencyAC];
                        NumberRegular alarmRespirationFrequencyMaxAC = (NumberRegular)shadowCopy[DataName.AlarmRespirationFrequencyMaxAC];

                        result = AlarmRespirationFrequencyMaxCheck(respirationFrequencyAC, alarmRespirationFrequencyMaxAC);
                    }
                    break;

                //The following parameters are alarm limits for TidalVolume
                //--> recheck this limit, if it is changed
                case DataName.AlarmTidalVolumeMax:
                    {
                        NumberRegular tidalVolume = (NumberRegular)shadowCopy[DataName.TidalVolume];
                        NumberRegular alarmTidalVolumeMax = (NumberRegular)shadowCopy[DataName.AlarmTidalVolumeMax];

                        result = AlarmTidalVolumeMaxCheck(tidalVolume, alarmTidalVolumeMax);
                    }
                    break;
                case DataName.AlarmTidalVolumeMaxVC:
                    {
                        NumberRegular tidalVolumeVC = (NumberRegular)shadowCopy[DataName.TidalVolumeVC];
                        NumberRegular alarmTidalVolumeMaxVC = (NumberRegular)shadowCopy[DataName.AlarmTidalVolumeMaxVC];

                        result = AlarmTidalVolumeMaxCheck(tidalVolumeVC, alarmTidalVolumeMaxVC);
                    }
                    break;

                //The following parameters are alarm limits for TidalVolume
                //--> recheck this limit, if it is changed
                case DataName.AlarmTidalVolumeMin:
                    {
                        // The plain case pairs TidalVolume with AlarmTidalVolumeMax. The VC case
                        // below uses only the VC entries.
                        NumberRegular tidalVolume = (NumberRegular)shadowCopy[DataName.TidalVolume];
                        NumberRegular alarmTidalVolumeMax = (NumberRegular)shadowCopy[DataName.AlarmTidalVolumeMax];
                        NumberRegular alarmTidalVolumeMin = (NumberRegular)shadowCopy[DataName.AlarmTidalVolumeMin];

                        result = AlarmTidalVolumeMinCheck(tidalVolume, alarmTidalVolumeMax, alarmTidalVolumeMin);
                    }
                    break;
                case DataName.AlarmTidalVolumeMinVC:
                    {
                        NumberRegular tidalVolumeVC = (NumberRegular)shadowCopy[DataName.TidalVolumeVC];
                        NumberRegular alarmTidalVolumeMaxVC = (NumberRegular)shadowCopy[DataName.AlarmTidalVolumeMaxVC];
                        NumberRegular alarmTidalVolumeMinVC = (NumberRegular)shadowCopy[DataName.AlarmTidalVolumeMinVC];

                        result = AlarmTidalVolumeMinCheck(tidalVolumeVC, alarmTidalVolumeMaxVC, alarmTidalVolumeMinVC);
                    }
                    break;

                //The following parameter depends on the respiration frequency
                //--> recheck it, if it is changed
                case DataName.AlarmApnoeWaitTime:
                    {
                        // The apnoea and rate coupling applies only for firmware versions from
                        // 1501 up to but not including 2300. On other versions this case returns
                        // NoChange. The RespirationFrequencyVC case below uses the same range, so
                        // the two must change together.
                        if (DeviceIdentity.FirmwareVersion >= 1501 && DeviceIdentity.FirmwareVersion < 2300)
                        {
                            NumberRegular respirationFrequency = (NumberRegular)shadowCopy[DataName.RespirationFrequencyVC];
                            // The check needs both the committed values and the pending ones to
                            // tell a fresh switch-on from a value that was already on.
                            NumberRegular oldRespirationFrequency = (NumberRegular)this.Parameter[DataName.RespirationFrequencyVC];
                            NumberRegular oldApnoeWaitTime = (NumberRegular)this.Parameter[DataName.AlarmApnoeWaitTime];
                            NumberRegular apnoeWaitTime = (NumberRegular)shadowCopy[DataName.AlarmApnoeWaitTime];

                            result = ApnoeWaitTimeCheck(respirationFrequency, oldRespirationFrequency, oldApnoeWaitTime, apnoeWaitTime);
                        }
                    }
                    break;

                //The following parameters are read only parameters
                case DataName.SafetyVolume:
                    // SafetyVolume cannot be set by the user. Any user change is reverted.
                    result = ReadOnlyParameterCheck(shadowCopy[DataName.SafetyVolume]);
                    break;

                #endregion


                #region Module Settings

                //The following parameters is an alarm limit for Day parameter
                case DataName.RTClockDay:
                    {
                        NumberRegular month = (NumberRegular)shadowCopy[DataName.RTClockMonth];
                        NumberRegular year = (NumberRegular)shadowCopy[DataName.RTClockYear];
                        NumberRegular day = (NumberRegular)shadowCopy[DataName.RTClockDay];

                        result = DayCheck(month, year, day);
                    }
                    break;
                #endregion


                #region PEEP-Pressure

                //The following parameters is an alarm limit for ExpirationPressure
                case DataName.AlarmBmePeepMin:
                    {
                        // The minimum PEEP alarm is held 300 below BmePeepMax. Passing null as the
                        // second pressure leaves only that one bound.
                        NumberRegular inspirationPressure = (NumberRegular)shadowCopy[DataName.BmePeepMax];
                        NumberRegular expirationPressure = (NumberRegular)shadowCopy[DataName.AlarmBmePeepMin];

                        result = ExpirationPressureCheck(inspirationPressure, null, expirationPressure);
                    }
                    break;
                case DataName.ExpirationPressureVC:
                    {
                        NumberRegular inspirationPressureVC = (NumberRegular)shadowCopy[DataName.InspirationPressureVC];
                        NumberRegular expirationPressureVC = (NumberRegular)shadowCopy[DataName.ExpirationPressureVC];

                        result = ExpirationPressureCheck(inspirationPressureVC, null, expirationPressureVC);

                    }
                    break;
                case DataName.PressureBiLevelMin:
                    {
                        // The bi-level minimum must stay 300 below both the up pressure and the
                        // down pressure.
                        NumberRegular pressureBiLevelUp = (NumberRegular)shadowCopy[DataName.PressureBiLevelUp];
                        NumberRegular pressureBiLevelDown = (NumberRegular)shadowCopy[DataName.PressureBiLevelDown];
                        NumberRegular pressureBiLevelMin = (NumberRegular)shadowCopy[DataName.PressureBiLevelMin];

                        result = ExpirationPressureCheck(pressureBiLevelUp, pressureBiLevelDown, pressureBiLevelMin);
                    }
                    break;

                //AFI
                case DataName.MaxPressureVolume:
                    {
                        // The max pressure volume is kept above the AC expiration pressure.
                        NumberRegular expirationPressureAC = (NumberRegular)shadowCopy[DataName.ExpirationPressureAC];
                        NumberRegular maxPressureVolume = (NumberRegular)shadowCopy[DataName.MaxPressureVolume];

                        result = MaxPressureVolumeCheck(expirationPressureAC, maxPressureVolume);
                    }
                    break;

                //AFI
                case DataName.MinPressureVolume:
                    {
                        // The min pressure volume is kept below the current max pressure volume.
                        NumberRegular minPressureVolume = (NumberRegular)shadowCopy[DataName.MinPressureVolume];
                        NumberRegular maxPressureVolume = (NumberRegular)shadowCopy[DataName.MaxPressureVolume];

                        result = MinPressureVolumeCheck(maxPressureVolume, minPressureVolume);
                    }
                    break;

                //The apnoe wait time depends on the following parameter
                case DataName.RespirationFrequencyVC:
                    {
                        // Same firmware range as the AlarmApnoeWaitTime case. Here a change of the
                        // rate drives the apnoea time instead.
                        if (DeviceIdentity.FirmwareVersion >= 1501 && DeviceIdentity.FirmwareVersion < 2300)
                        {
                            NumberRegular respirationFrequency = (NumberRegular)shadowCopy[DataName.RespirationFrequencyVC];
                            NumberRegular oldRespirationFrequency = (NumberRegular)this.Parameter[DataName.RespirationFrequencyVC];
                            NumberRegular oldApnoeWaitTime = (NumberRegular)this.Parameter[DataName.AlarmApnoeWaitTime];
                            NumberRegular apnoeWaitTime = (NumberRegular)shadowCopy[DataName.AlarmApnoeWaitTime];

                            result = RespirationFrequencyCheck(apnoeWaitTime, oldApnoeWaitTime, oldRespirationFrequency, respirationFrequency);
                        }

                    }
                    break;

                #endregion


                #region Taschenlunge
                
                //The following parameters is an alarm limit for SafetyVolumeAddPressure
                case DataName.SafetyVolumeAddPressure:
                    {
                        // The plain case uses BmePeepMax as its inspiration pressure. The VC case
                        // uses InspirationPressureVC and TidalVolumeVC.
                        NumberRegular inspirationPressure = (NumberRegular)shadowCopy[DataName.BmePeepMax];
                        NumberRegular tidalVolume = (NumberRegular)shadowCopy[DataName.TidalVolume];
                        NumberRegular safetyVolumeAddPressure = (NumberRegular)shadowCopy[DataName.SafetyVolumeAddPressure];

                        result = SafetyVolumeAddPressureCheck(tidalVolume, inspirationPressure, safetyVolumeAddPressure);
                    }
                    break;
                case DataName.SafetyVolumeAddPressureVC:
                    {
                        NumberRegular inspirationPressureVC = (NumberRegular)shadowCopy[DataName.InspirationPressureVC];
                        NumberRegular tidalVolumeVC = (NumberRegular)shadowCopy[DataName.TidalVolumeVC];
                        NumberRegular safetyVolumeAddPressure = (NumberRegular)shadowCopy[DataName.SafetyVolumeAddPressureVC];

                        result = SafetyVolumeAddPressureCheck(tidalVolumeVC, inspirationPressureVC, safetyVolumeAddPressure);
                    }
                    break;

                //The following parameters must be NULL, if the inspiration pressure is above 470 mbar
                case DataName.TidalVolume:
                    {
                        // The plain tidal volume is limited by BmePeepMax. The VC one is limited
                        // by InspirationPressureVC.
                        NumberRegular inspirationPressure = (NumberRegular)shadowCopy[DataName.BmePeepMax];
                        NumberRegular tidalVolume = (NumberRegular)shadowCopy[DataName.TidalVolume];

                        result = TidalVolumeCheck(inspirationPressure, tidalVolume);
                    }
                    break;
                case DataName.TidalVolumeVC:
                    {
                        NumberRegular inspirationPressure = (NumberRegular)shadowCopy[DataName.InspirationPressureVC];
                        NumberRegular tidalVolume = (NumberRegular)shadowCopy[DataName.TidalVolumeVC];

                        result = TidalVolumeCheck(inspirationPressure, tidalVolume);
                    }
                    break;

                #endregion

                //The following parameters are read only parameters
                case DataName.RespirationFrequencyDependend:
                    // RespirationFrequencyDependend cannot be set by the user. Any user change is
                    // reverted.
                    result = ReadOnlyParameterCheck(shadowCopy[DataName.RespirationFrequencyDependend]);
                    break;

                default:
                    break;
            }

            return result;
        }


        /// <summary>
        /// Convert all given parameters if this needed and possible for this special device
        /// </summary>
        /// <param name="outgoingParameters">The parameters which shall be converted</param>
        /// <param name="modelParameters">The model view of the parameters which shall be converted</param>
        /// <returns>Has this methode convert one or more parameter</returns>
        internal override ResultOfParameterCheck ConvertAllPressureParameters(Dictionary<DataName, Data> outgoingParameters, Dictionary<DataName, BaseParameter> modelParameters, bool isOutgoingData)
        {
            // This device needs no pressure conversion, so the parameters pass unchanged.
            return ResultOfParameterCheck.NoChange;
        }


        /// <summary>
        /// Convert all given parameters if this needed and possible for this special device
        /// </summary>
        /// <param name="sentOrReceivedParameters">The parameters which shall be converted</param>
        /// <param name="modelParameters">The model view of the parameters which shall be converted</param>
        /// <returns>Has this methode convert one or more parameter</returns>
        internal override ResultOfParameterCheck ConvertReceivingTimeParameters(Dictionary<DataName, Data> sentOrReceivedParameters, Dictionary<DataName, BaseParameter> modelParameters)
        {
            // This device needs no time conversion on receipt.
            return ResultOfParameterCheck.NoChange;
        }


        /// <summary>
        /// Convert necessary time parameters
        /// </summary>
        /// <param name="sentOrReceivedParameters">The parameters, which shall be convert</param>
        /// <returns>Has this methode convert one or more parameter</returns>
        internal override ResultOfParameterCheck ConvertSendingTimeParameters(Dictionary<DataName, Data> sentOrReceivedParameters)
        {
            // This device needs no time conversion on sending.
            return ResultOfParameterCheck.NoChange;
        }


        /// <summary>
        /// Convert all parameter names to parameter names for transport
        /// </summary>
        /// <param name="modelParaNames">The transport names</param>
        /// <returns>The model names</returns>
        internal override List<DataName> ConvertModelParaNamesForCommunication(List<DataName> modelParaNames)
        {
            // The same list instance is returned with the names unchanged.
            return modelParaNames;
        }


        /// <summary>
        /// Convert all counter NOT NEEDED FOR THIS DEVICE
        /// </summary>
        /// <param name="outgoingParameters">The pressure and unit parameters which shall be converted</param>
        /// <param name="isOutgoingData">Are this parameters ougoing parameters or incomming parameters</param>
        /// <returns>Has this methode convert one or more parameter</returns>
        internal override ResultOfParameterCheck ConvertAllCounterParameters(Dictionary<DataName, Data> outgoingParameters, bool isOutgoingData)
        {
            // This device has no counter conversion.
            return ResultOfParameterCheck.NoChange;
        }


        /// <summary>
        /// Check all parameters which are to send and should have dependencies
        /// </summary>
        /// <param name="sentParameters">All the parameters, which are sent</param>
        /// <returns>The result, if this methode has any changed the given sent parameters</returns>
        internal override ResultOfParameterCheck CheckSendDependencies(Dictionary<DataName, Data> sentParameters)
        {
            // Dependencies are handled per parameter in CheckDependencyOfParameter, so nothing is
            // changed at send time.
            return ResultOfParameterCheck.NoChange;
        }

        #region Dependency Checks

        #region BreathingSystem
        /// <summary>
        /// Calculate the alarm respiration frequency
        /// </summary>
        /// <param name="respirationFrequency">The respiration frequency paraamter</param>
        /// <param name="alarmRespirationFrequencyMax">The alarm respiration frequency paraamter</param>
        /// <returns></returns>
        private ResultOfParameterCheck AlarmRespirationFrequencyMaxCheck(NumberRegular respirationFrequency, NumberRegular alarmRespirationFrequencyMax)
        {
            // A switched-off alarm stays off. Only an active limit is pushed up.
            if (alarmRespirationFrequencyMax.OffValue == alarmRespirationFrequencyMax.CurrentValue)
            {
                return ResultOfParameterCheck.NoChange;
            }

            int min = alarmRespirationFrequencyMax.AbsolutMin;
            int actual = alarmRespirationFrequencyMax.CurrentValue;
            int softMin = min;
            // The max alarm must stay at least 5 above the set rate. Example: rate 20 and
            // AbsolutMin 10 give a lower bound of 25, with AbsolutMax as the upper bound.
            int adder = (respirationFrequency.CurrentValue + 5);

            softMin = (min < adder) ? adder : min;

            // If the alarm max respiration frequency is out of range
            return CheckAndSetParameterWithLimits(alarmRespirationFrequencyMax, actual, softMin, alarmRespirationFrequencyMax.AbsolutMax);
        }


        /// <summary>
        /// Calculate the alarm tidal volume
        /// </summary>
        /// <param name="tidalVolume">The tidal volume paraamter</param>
        /// <param name="alarmTidalVolumeMax">The alarm tidal volume paraamter</param>
        /// <returns></returns>
        private ResultOfParameterCheck AlarmTidalVolumeMaxCheck(NumberRegular tidalVolume, NumberRegular alarmTidalVolumeMax)
        {
            // A switched-off alarm stays off. Only an active limit is pushed up.
            if (alarmTidalVolumeMax.OffValue == alarmTidalVolumeMax.CurrentValue)
            {
                return ResultOfParameterCheck.NoChange;
            }

            int min = alarmTidalVolumeMax.AbsolutMin;
            int actual = alarmTidalVolumeMax.CurrentValue;
            int softMin = min;
            // The max alarm must stay at least one internal step above the tidal volume. Example:
            // tidal volume 500 and step 10 give a lower bound of 510, unless AbsolutMin is higher.
            int adder = (tidalVolume.CurrentValue + tidalVolume.InternStepWidth);

            softMin = (min < adder) ? adder : min;

            // If the alarm max tidal volume is out of range
            return CheckAndSetParameterWithLimits(alarmTidalVolumeMax, actual, softMin, alarmTidalVolumeMax.AbsolutMax);
        }


        /// <summary>
        /// Calculate the alarm tidal volume
        /// </summary>
        /// <param name="tidalVolume">The tidal volume paraamter</param>
        /// <param name="alarmTidalVolumeMax">The alarm tidal volume paraamter</param>
        /// <param name="alarmTidalVolumeMin">The alarm tidal volume paraamter</param>
        /// <returns></returns>
        private ResultOfParameterCheck AlarmTidalVolumeMinCheck(NumberRegular tidalVolume, NumberRegular alarmTidalVolumeMax, NumberRegular alarmTidalVolumeMin)
        {
            int max = alarmTidalVolumeMin.AbsolutMax;
            int actual = alarmTidalVolumeMin.CurrentValue;
            int softMax = max;

            // The upper bound is the smallest of three values: AbsolutMax; the max alarm less 100,
            // only while that alarm is on; and the tidal volume less one step, only while the
            // tidal volume is on. Example: AbsolutMax 2000, max alarm 800, tidal volume 500 and
            // step 10 give 490.
            if (alarmTidalVolumeMax.OffValue != alarmTidalVolumeMax.CurrentValue)
            {
                int adder = (alarmTidalVolumeMax.CurrentValue - 100);
                softMax = (max < adder) ? max : adder;
            }
            if (tidalVolume.OffValue != tidalVolume.CurrentValue)
            {
                int adder = (tidalVolume.CurrentValue - tidalVolume.InternStepWidth);
                // The comparison is against softMax, not max, so the tighter of the two gaps wins
                // whichever is applied.
                softMax = (softMax < adder) ? softMax : adder;
            }

            // If the alarm min tidal volume is out of range
            return CheckAndSetParameterWithLimits(alarmTidalVolumeMin, actual, alarmTidalVolumeMin.AbsolutMin, softMax);
        }
        #endregion


        #region Pressure-Pressures
        /// <summary>
        /// Check the pressure ranges, and limit them
        /// </summary>
        /// <param name="inspirationPressure1">The actual inspiration pressure,</param>
        /// <param name="inspirationPressure2">A second inspiration pressure, or null</param>
        /// <param name="expirationPressure">The actual expiration pressure</param>
        private ResultOfParameterCheck ExpirationPressureCheck(NumberRegular inspirationPressure1, NumberRegular inspirationPressure2, NumberRegular expirationPressure)
        {
            int max = expirationPressure.AbsolutMax;
            int actual = expirationPressure.CurrentValue;
            int softMax = max;

            // Each given inspiration pressure pulls the upper bound down to 300 below it. A null
            // argument is skipped, so with no pressures the bound stays at AbsolutMax. Example:
            // AbsolutMax 2000 with pressures 1500 and 1200 gives 900.
            if (inspirationPressure1 != null)
            {
                int adder = (inspirationPressure1.CurrentValue - 300);
                softMax = (max < adder) ? max : adder;
            }
            // The comparison is against softMax, so the lower of the two pressures sets the bound,
            // whichever of them is given.
            if (inspirationPressure2 != null)
            {
                int adder = (inspirationPressure2.CurrentValue - 300);
                softMax = (softMax < adder) ? softMax : adder;
            }

            // If the BME PEEP is out of range
            return CheckAndSetParameterWithLimits(expirationPressure, actual, expirationPressure.AbsolutMin, softMax);
        }


        /// <summary>
        /// Check the pressure ranges, and limit them
        /// </summary>
        /// <param name="tidalVolume">The actual tidal volume</param>
        /// <param name="inspirationPressure">The actual inspiration pressure,</param>
        /// <param name="safetyVolumeAddPressure">The actual safety volume add pressure</param>
        private ResultOfParameterCheck SafetyVolumeAddPressureCheck(NumberRegular tidalVolume, NumberRegular inspirationPressure, NumberRegular safetyVolumeAddPressure)
        {
            // With the tidal volume switched off, the add pressure is left as it is.
            if (tidalVolume.OffValue == tidalVolume.CurrentValue)
            {
                return ResultOfParameterCheck.NoChange;
            }

            int max = safetyVolumeAddPressure.AbsolutMax;
            int actual = safetyVolumeAddPressure.CurrentValue;
            int softMax = max;

            // The add pressure may not exceed the headroom left between the inspiration pressure
            // and that pressure's own AbsolutMax. Example: inspiration AbsolutMax 4000,
            // inspiration current 3000 and add-pressure AbsolutMax 1500 give 1000.
            int adder = (inspirationPressure.AbsolutMax - inspirationPressure.CurrentValue);
            softMax = (max < adder) ? max : adder;
            
            // If the safety volume add pressure is out of range
            return CheckAndSetParameterWithLimits(safetyVolumeAddPressure, actual, safetyVolumeAddPressure.AbsolutMin, softMax);
        }


        /// <summary>
        /// Check the pressure ranges, and limit them
        /// </summary>
        /// <param name="inspirationPressure">The actual inspiration pressure,</param>
        /// <param name="tidalVolume">The actual tidal volume</param>
        private ResultOfParameterCheck TidalVolumeCheck(NumberRegular inspirationPressure, NumberRegular tidalVolume)
        {
            // Above 4700 the tidal volume is switched to its off value. If the tidal volume has no
            // off value, or SetUserValue reports no change, the result stays NoChange even though
            // the pressure is high.
            if (inspirationPressure.CurrentValue > (4700))
            {
                if ((tidalVolume.OffValue.HasValue))
                {
                    if (tidalVolume.SetUserValue(tidalVolume.OffValue.Value, false) != SetValuesResult.NoChange)
                    {
                        return ResultOfParameterCheck.ParameterChanged;
                    }
                }
            }

            return ResultOfParameterCheck.NoChange;
        }
        #endregion


        #region P-Pressures
        /// <summary>
        /// Check the two pressure ranges, and limit them
        /// </summary>
        /// <param name="expirationPressure">The actual expiration pressure</param>
        /// <param name="maxPressureVolume">The max PEEP pressure</param>
        private ResultOfParameterCheck MaxPressureVolumeCheck(NumberRegular expirationPressure, NumberRegular maxPressureVolume)
        {
            // If the Max PEEP pressure is out of range
            int min = maxPressureVolume.AbsolutMin;
            int actual = maxPressureVolume.CurrentValue;
            int softMin = min;

            // The max pressure must stay at least 300 above the AC expiration pressure. Example:
            // AbsolutMin 1000 and expiration pressure 800 give 1100.
            int adder = (expirationPressure.CurrentValue + 300);
            softMin = (min > adder) ? min : adder;

            return CheckAndSetParameterWithLimits(maxPressureVolume, actual, softMin, maxPressureVolume.AbsolutMax);
        }


        /// <summary>
        /// Check the two pressure ranges, and limit them
        /// </summary>
        /// <param name="maxPressureVolume">The max PEEP pressure</param>
        /// <param name="minPressureVolume">The min PEEP pressure</param>
        private ResultOfParameterCheck MinPressureVolumeCheck(NumberRegular maxPressureVolume, NumberRegular minPressureVolume)
        {
            // If the Min PEEP pressure is out of range
            int max = minPressureVolume.AbsolutMax;
            int actual = minPressureVolume.CurrentValue;
            int softMax = max;

            // The min pressure must stay at least 1000 below the max pressure. Example: AbsolutMax
            // 2500 and max pressure 3000 give 2000.
            int adder = (maxPressureVolume.CurrentValue - 1000);
            softMax = (max < adder) ? max : adder;

            return CheckAndSetParameterWithLimits(minPressureVolume, actual, minPressureVolume.AbsolutMin, softMax);
        }
        #endregion


        #region Apnoe-Time
        /// <summary>
        /// Check the apnoe wait time depending on the respiration frequency
        /// </summary>
        /// <param name="respirationFrequency">The respiration frequency parameter</param>
        /// <param name="oldRespirationFrequency">The old respiration frequency parameter</param>
        /// <param name="oldApnoeWaitTime">The old apnoe wait time parameter</param>
        /// <param name="apnoeWaitTime">The apnoe wait time parameter</param>
        private ResultOfParameterCheck ApnoeWaitTimeCheck(NumberRegular respirationFrequency, NumberRegular oldRespirationFrequency, NumberRegular oldApnoeWaitTime, NumberRegular apnoeWaitTime)
        {
            // Old values come from the committed model (this.Parameter) and new ones from the
            // shadow copy. If the backup rate and the apnoea time were both off before, switching
            // the rate on while the apnoea time is still off sets the apnoea time to its default.
            // In every other case, switching the rate off also switches the apnoea time off.
            // Comparing an int with a null OffValue is never equal, so a parameter without an off
            // value always counts as on.
            if (oldRespirationFrequency.CurrentValue == oldRespirationFrequency.OffValue && oldApnoeWaitTime.CurrentValue == oldApnoeWaitTime.OffValue)
            {
                if (respirationFrequency.CurrentValue != respirationFrequency.OffValue)
                {
                    if (apnoeWaitTime.CurrentValue == apnoeWaitTime.OffValue)
                    {
                        if (apnoeWaitTime.SetUserValue(apnoeWaitTime.DefaultValue, false) != SetValuesResult.NoChange)
                        {
                            return ResultOfParameterCheck.ParameterChanged;
                        }
                    }
                }
            }
            else
            {
                if (respirationFrequency.OffValue == respirationFrequency.CurrentValue)
                {
                    if (apnoeWaitTime.OffValue.HasValue)
                    {
                        if (apnoeWaitTime.SetUserValue(apnoeWaitTime.OffValue.Value, false) != SetValuesResult.NoChange)
                        {
                            return ResultOfParameterCheck.ParameterChanged;
                        }
                    }
                }
            }

            return ResultOfParameterCheck.NoChange;
        }


        /// <summary>
        /// Check the respiration frequency depending on the apnoe wait time
        /// </summary>
        /// <param name="apnoeWaitTime">The apnoe wait time parameter</param>
        /// <param name="oldApnoeWaitTime">The old apnoe wait time parameter</param>
        /// <param name="oldRespirationFrequency">The old respiration frequency parameter</param>
        /// <param name="respirationFrequency">The respiration frequency parameter</param>
        private ResultOfParameterCheck RespirationFrequencyCheck(NumberRegular apnoeWaitTime, NumberRegular oldApnoeWaitTime, NumberRegular oldRespirationFrequency, NumberRegular respirationFrequency)
        {
            // This mirrors ApnoeWaitTimeCheck with the roles swapped. Switching the apnoea time on
            // from an all-off state gives the rate its default. Switching the apnoea time off also
            // switches the rate off, if the rate has an off value.
            if (oldApnoeWaitTime.CurrentValue == oldApnoeWaitTime.OffValue && oldRespirationFrequency.CurrentValue == oldRespirationFrequency.OffValue)
            {
                if (apnoeWaitTime.CurrentValue != apnoeWaitTime.OffValue)
                {
                    if (respirationFrequency.CurrentValue == respirationFrequency.OffValue)
                    {
                        if (respirationFrequency.SetUserValue(respirationFrequency.DefaultValue, false) != SetValuesResult.NoChange)
                        {
                            return ResultOfParameterCheck.ParameterChanged;
                        }
                    }
                }
            }
            else
            {
                if (apnoeWaitTime.OffValue == apnoeWaitTime.CurrentValue)
                {
                    if (respirationFrequency.OffValue.HasValue)
                    {
                        if (respirationFrequency.SetUserValue(respirationFrequency.OffValue.Value, false) != SetValuesResult.NoChange)
                        {
                            return ResultOfParameterCheck.ParameterChanged;
                        }
                    }
                }
            }

            return ResultOfParameterCheck.NoChange;
        }
        #endregion


        #region ReadOnlyParameter
        /// <summary>
        /// Check a readonly parameter
        /// </summary>
        /// <param name="readOnlyParameter">The readonly parameter to check</param>
        private ResultOfParameterCheck ReadOnlyParameterCheck(BaseParameter readOnlyParameter)
        {
            // For numbers, the user change is undone and the reverted CurrentValue is then passed
            // back through SetUserValues. Other parameter types are only undone. Any pending user
            // change gives ParameterChanged.
            if (readOnlyParameter is BaseNumber)
            {
                if (readOnlyParameter.HasUserValueChange())
                {
                    readOnlyParameter.UndoUserChange();
                    int newValue = (readOnlyParameter as BaseNumber).CurrentValue;
                    readOnlyParameter.SetUserValues(new NrUser(null, newValue, newValue));
                    return ResultOfParameterCheck.ParameterChanged;
                }
            }
            else
            {
                if (readOnlyParameter.HasUserValueChange())
                {
                    readOnlyParameter.UndoUserChange();
                    return ResultOfParameterCheck.ParameterChanged;
                }
            }

            return ResultOfParameterCheck.NoChange;
        }
        #endregion


        #region ModuleSettings
        /// <summary>
        /// Check the current language parameter
        /// </summary>
        /// <param name="availableLanguages">The available languages parameter to check</param>
        /// <param name="currentLanguage">The current language parameter to check</param>
        private ResultOfParameterCheck CurrentLanguageCheck(NumberRegular availableLanguages, NumberRegular currentLanguage)
        {
            int actualNr = currentLanguage.CurrentValue;
            int allNrs = availableLanguages.CurrentValue;
            int mask = 1;

            mask <<= (actualNr - 1);

            if (((allNrs & mask) != 0))
            {
                return ResultOfParameterCheck.NoChange;
            }

            currentLanguage.UndoUserChange();

            actualNr = currentLanguage.CurrentValue;
            mask = 1;
            mask <<= (actualNr - 1);

            if (((allNrs & mask) != 0))
            {
                return ResultOfParameterCheck.ParameterChanged;
            }

            return ResultOfParameterCheck.DependencyFailed;
        }


        /// <summary>
        /// Check the day parameter
        /// </summary>
        private ResultOfParameterCheck DayCheck(NumberRegular month, NumberRegular year, NumberRegular day)
        {
            // The count starts at 31, so a month value outside 1 to 12 caps the day at 31.
            int daysOfTheMonth = 31;
            int actual = day.CurrentValue;

            switch (month.CurrentValue)
            {
                case 1:
                case 3:
                case 5:
                case 7:
                case 8:
                case 10:
                case 12:
                    daysOfTheMonth = 31;
                    break;
                case 2:
                    // Any year value divisible by 4 gives 29 days for month 2.
                    if ((year.CurrentValue % 4) == 0)
                    {
                        daysOfTheMonth = 29;
                    }
                    else
                    {
                        daysOfTheMonth = 28;
                    }
                    break;
                case 4:
                case 6:
                case 9:
                case 11:
                    daysOfTheMonth = 30;
                    break;
                default:
                    break;
            }

            // Example: month 4 with day 31 is first cut to 30. The same 30 is also passed on as
            // the upper limit.
            if (actual > daysOfTheMonth)
            {
                actual = daysOfTheMonth;
            }

            // If the Day-setting is out of range
            return CheckAndSetParameterWithLimits(day, actual, day.AbsolutMin, daysOfTheMonth);
        }
        #endregion

        #endregion
    }
}
