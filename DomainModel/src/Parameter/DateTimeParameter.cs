/*
 * Holds a date-time parameter made of a domain value, a default, and optional user and device
 * overrides, all of which keep moving forward in real time while ticking is on. A 250 ms timer
 * recomputes each value as its anchor time plus the wall-clock time passed since that anchor was
 * taken. Each Reset*TimeStamps method re-anchors one value, so every assignment of a new value is
 * followed by the matching reset. Setters compare values to the minute, enforce the optional
 * min/max bounds, and drop an override once it matches the domain value, reporting which one was
 * dropped. The Take*ChangeToDomain methods promote an override into the domain value.
 */
using ExchangeData.Objects;
using System;
using System.Timers;
using DomainModel.Exceptions;
using DomainModel.Properties;

namespace DomainModel.Parameter
{
    internal class DateTimeParameter : BaseParameter
    {
        /// <summary>
        /// Fires every 250 ms and is subscribed and started only when tick is true; every editing
        /// method toggles it only in that case, re-enabling it on each exit path, including before
        /// each throw.
        /// </summary>
        private Timer _timer;

        /// <summary>
        /// Optional inclusive bounds where null means no limit on that side; they are checked
        /// against the full DateTime, not at the minute resolution the equality checks use.
        /// </summary>
        private DateTime? _min;
        private DateTime? _max;

        private bool _tick;

        /// <summary>
        /// Anchor pair for _value: the parameter value at the last reset and DateTime.Now at that
        /// moment. The timer derives _value from this pair, so while ticking, a write to _value
        /// without re-anchoring is replaced on the next tick by the old anchor plus elapsed time.
        /// </summary>
        private DateTime _valueTimeStamp;
        private DateTime _valueSystemTimeStamp;

        private DateTime _defaultTimeStamp;
        private DateTime _defaultSystemTimeStamp;

        private DateTime _userValueTimeStamp;
        private DateTime _userValueSystemTimeStamp;

        private DateTime _deviceValueTimeStamp;
        private DateTime _deviceValueSystemTimeStamp;

        protected DateTime _value;
        protected DateTime _default;
        /// <summary>
        /// Null means there is no pending override of that kind.
        /// </summary>
        protected DateTime? _userValue;
        protected DateTime? _deviceValue;

        /// <summary>
        /// A user override takes precedence over the domain value; the device value never appears
        /// here.
        /// </summary>
        public DateTime CurrentValue => _userValue.HasValue ? _userValue.Value : _value;

        internal DateTimeParameter(DateTime value, DateTime? defaultValue = null, bool tick = true, DateTime? min = null, DateTime? max = null)
        {
            _value = value;
            _tick = tick;

            _min = min;
            _max = max;

            // Anchors the value before the timer is started, so the first tick continues from the
            // given value.
            ResetValueTimeStamps();

            // The default falls back to the given value when defaultValue is null.
            _default = value;

            if (defaultValue.HasValue)
            {
                _default = defaultValue.Value;
            }

            ResetDefaultTimeStamps();

            // Overrides start empty, so their anchors are not set here; they are set when an
            // override is first stored.
            _userValue = _deviceValue = null;

            // The timer is created in both cases, but when tick is false no handler is attached
            // and it stays disabled.
            _timer = new Timer(250);

            if (_tick)
            {
                _timer.Elapsed += OnTimer_Elapsed;
                _timer.Start();
            }
            else
            {
                _timer.Enabled = false;
            }
        }

        private void OnTimer_Elapsed(object sender, ElapsedEventArgs e)
        {
            // Example: anchored at 10:00:00 when the system clock read 08:00:00, a tick at
            // 08:00:30 yields a difference of 30 s and sets _value to 10:00:30. Each value uses
            // its own anchor pair, so all of them advance at wall-clock rate whatever their
            // offsets.
            var now = DateTime.Now;

            var difference = now.Subtract(_valueSystemTimeStamp);
            _value = _valueTimeStamp.Add(difference);

            difference = now.Subtract(_defaultSystemTimeStamp);
            _default = _defaultTimeStamp.Add(difference);

            // Overrides only advance while present; their anchors are valid only after their Reset
            // method ran.
            if (_userValue.HasValue)
            {
                difference = now.Subtract(_userValueSystemTimeStamp);
                _userValue = _userValueTimeStamp.Add(difference);
            }
            if (_deviceValue.HasValue)
            {
                difference = now.Subtract(_deviceValueSystemTimeStamp);
                _deviceValue = _deviceValueTimeStamp.Add(difference);
            }
        }

        private void ResetValueTimeStamps()
        {
            _valueTimeStamp = _value;
            _valueSystemTimeStamp = DateTime.Now;
        }

        private void ResetDefaultTimeStamps()
        {
            _defaultTimeStamp = _default;
            _defaultSystemTimeStamp = DateTime.Now;
        }

        private void ResetUserValueTimeStamps()
        {
            // Does nothing when there is no override, so GetShadowCopy can call it
            // unconditionally.
            if (_userValue.HasValue)
            {
                _userValueTimeStamp = _userValue.Value;
                _userValueSystemTimeStamp = DateTime.Now;
            }
        }

        private void ResetDeviceValueTimeStamps()
        {
            if (_deviceValue.HasValue)
            {
                _deviceValueTimeStamp = _deviceValue.Value;
                _deviceValueSystemTimeStamp = DateTime.Now;
            }
        }

        /// <summary>
        /// Minute-resolution equality in which date, hour and minute must match and seconds and
        /// finer parts are ignored. Example: 12:30:05 and 12:30:59 are equal, 12:30:59 and 12:31:00
        /// are not. Two nulls are equal; one null against a value is not.
        /// </summary>
        private static bool IsTimeParaEqual(DateTime? dateTime1, DateTime? dateTime2)
        {
            var isEqual = false;

            if (!dateTime1.HasValue && !dateTime2.HasValue)
            {
                isEqual = true;
            }
            else if (dateTime1.HasValue && dateTime2.HasValue)
            {
                var firstParameter = dateTime1.Value;
                var secondParameter = dateTime2.Value;

                isEqual = firstParameter.Date.Equals(secondParameter.Date) && firstParameter.Hour == secondParameter.Hour &&
                          firstParameter.Minute == secondParameter.Minute;
            }
            return isEqual;
        }

        #region BaseParameter

        /// <summary>
        /// A value equal to the current one at minute resolution returns NoChange even if its
        /// seconds differ. Otherwise the bounds are checked, the value is stored and re-anchored,
        /// and any override now minute-equal to it is dropped. The result reports which overrides
        /// were dropped.
        /// </summary>
        internal override SetDomainResult SetDomainValue(object newValue)
        {
            if ((newValue != null) && (newValue is DateTime))
            {
                if (_tick)
                {
                    _timer.Enabled = false;
                }
                var newTimeValue = (DateTime)newValue;

                var timeValueChanged = false;
                var isDeviceValueUndone = false;
                var isUserValueUndone = false;

                if (!IsTimeParaEqual(_value, newTimeValue))
                {
                    // On a bounds failure _value is left untouched and the timer is restored
                    // before throwing.
                    if ((_min.HasValue && newTimeValue < _min.GetValueOrDefault()) || (_max.HasValue && newTimeValue > _max.GetValueOrDefault()))
                    {
                        if (_tick)
                        {
                            _timer.Enabled = true;
                        }
                        throw new ParameterValueNotAllowedException(Resources.AbsoluteParameterConstrainsFailed, newTimeValue.ToString(), new[]{ _min.ToString(), _max.ToString() } );
                    }
                    _value = newTimeValue;
                    timeValueChanged = true;
                        
                    ResetValueTimeStamps();
                    // Example: setting 10:05:00 while the user override reads 10:05:40 clears the
                    // override and yields ValueChangedUserUndone.
                    if (_userValue.HasValue && IsTimeParaEqual(_userValue, _value))
                    {
                        _userValue = null;
                        isUserValueUndone = true;
                    }

                    if (_deviceValue.HasValue && IsTimeParaEqual(_deviceValue, _value))
                    {
                        _deviceValue = null;
                        isDeviceValueUndone = true;
                    }
                   
                }

                if (_tick)
                {
                    _timer.Enabled = true;
                }

                if (timeValueChanged)
                {
                    // Both overrides being cleared takes precedence over the single-undone
                    // results.
                    if (isDeviceValueUndone && isUserValueUndone)
                    {
                        return SetDomainResult.ValueChangedOtherUndone;
                    }

                    if (isDeviceValueUndone)
                    {
                        return SetDomainResult.ValueChangedDeviceUndone;
                    }

                    if (isUserValueUndone)
                    {
                        return SetDomainResult.ValueChangedUserUndone;
                    }
                    return SetDomainResult.ValueChanged;
                }
                return SetDomainResult.NoChange;                
            }
            // Reached only for null or a non-DateTime argument.
            if (newValue == null)
            {
                throw new ArgumentNullException();
            }
            throw new InvalidCastException(Resources.ParameterCastFailed + typeof(DateTime) + ", " + newValue.GetType());
        }

        /// <summary>
        /// Copies only the other parameter's domain value, and does so through SetDomainValue, so
        /// the minute comparison, bounds check and override clearing all apply; its default and
        /// overrides are not copied.
        /// </summary>
        internal override SetDomainResult SetDomainValuesFromOtherDomainValues(BaseParameter copyObject)
        {
            if ((copyObject != null) && (copyObject is DateTimeParameter))
            {
                return SetDomainValue((copyObject as DateTimeParameter)._value);
            }
            if (copyObject == null)
            {
                throw new ArgumentNullException();
            }
            throw new InvalidCastException(Resources.ParameterCastFailed + typeof(DateTimeParameter) + ", " + copyObject.GetType());
        }

        /// <summary>
        /// A value minute-equal to the domain value removes any user override instead of storing
        /// one (ValuesChangeUndone). A value minute-equal to the existing override gives NoChange.
        /// Any other value is bounds-checked, stored and re-anchored. Null clears the override.
        /// </summary>
        internal override SetValuesResult SetUserValue(object newValue, bool ignoreConstraints = false)
        {
            if (_tick)
            {
                _timer.Enabled = false;
            }
            
            var timeValueUserChanged = false;
            var timeValueUserChangeUndone = false;

            if (newValue != null)
            {
                if (newValue is DateTime)
                {
                    var newTimeValue = (DateTime)newValue;

                    if (!IsTimeParaEqual(_value, newTimeValue))
                    {
                        // With no override present, IsTimeParaEqual(null, value) is false, so the
                        // first override always reaches the bounds check.
                        if (!IsTimeParaEqual(_userValue, newTimeValue))
                        {
                            if ((_min.HasValue && newTimeValue < _min.GetValueOrDefault()) || (_max.HasValue && newTimeValue > _max.GetValueOrDefault()))
                            {
                                if (_tick)
                                {
                                    _timer.Enabled = true;
                                }
                                throw new ParameterValueNotAllowedException(Resources.AbsoluteParameterConstrainsFailed, newTimeValue.ToString(), new[]{ _min.ToString(), _max.ToString() } );
                            }
                            _userValue = newTimeValue;
                            timeValueUserChanged = true;
                            
                            ResetUserValueTimeStamps();
                        }
                    }
                    else
                    {
                        if (_userValue.HasValue)
                        {
                            _userValue = null;
                            timeValueUserChangeUndone = true;
                        }
                    }
                }
                else
                {
                    if (_tick)
                    {
                        _timer.Enabled = true;
                    }
                    throw new InvalidCastException(Resources.ParameterCastFailed + typeof(DateTime) + ", " + newValue.GetType());
                }
            }
            else if (_userValue.HasValue)
            {
                _userValue = null;
                timeValueUserChangeUndone = true;
            }

            if (_tick)
            {
                _timer.Enabled = true;
            }

            if (timeValueUserChanged)
            {
                return SetValuesResult.ValuesChanged;
            }
            if (timeValueUserChangeUndone)
            {
                return SetValuesResult.ValuesChangeUndone;
            }
            return SetValuesResult.NoChange;
        }

        /// <summary>
        /// Same rules as SetUserValue, applied to the device override and its anchors.
        /// </summary>
        internal override SetValuesResult SetDeviceValue(object newValue)
        {
            if (_tick)
            {
                _timer.Enabled = false;
            }
            
            var timeValueDeviceChanged = false;
            var timeValueDeviceChangeUndone = false;

            if (newValue != null)
            {
                if (newValue is DateTime)
                {
                    var newTimeValue = (DateTime)newValue;

                    if (!IsTimeParaEqual(_value, newTimeValue))
                    {
                        if (!IsTimeParaEqual(_deviceValue, newTimeValue))
                        {
                            if ((_min.HasValue && newTimeValue < _min.GetValueOrDefault()) || (_max.HasValue && newTimeValue > _max.GetValueOrDefault()))
                            {
                                if (_tick)
                                {
                                    _timer.Enabled = true;
                                }
                                throw new ParameterValueNotAllowedException(Resources.AbsoluteParameterConstrainsFailed, newTimeValue.ToString(), new[]{ _min.ToString(), _max.ToString() } );
                            }
                            _deviceValue = newTimeValue;
                            timeValueDeviceChanged = true;
                            
                            ResetDeviceValueTimeStamps();
                        }
                    }
                    else 
                    {
                        if (_deviceValue.HasValue)
                        {
                            _deviceValue = null;
                            timeValueDeviceChangeUndone = true;
                        }
                    }
                }
                else
                {
                    if (_tick)
                    {
                        _timer.Enabled = true;
                    }
                    throw new InvalidCastException(Resources.ParameterCastFailed + typeof(DateTime) + ", " + newValue.GetType());
                }
            }
            else if (_deviceValue.HasValue)
            {
                _deviceValue = null;
                timeValueDeviceChangeUndone = true;
            }

            if (_tick)
            {
                _timer.Enabled = true;
            }

            if (timeValueDeviceChanged)
            {
                return SetValuesResult.ValuesChanged;
            }
            if (timeValueDeviceChangeUndone)
            {
                return SetValuesResult.ValuesChangeUndone;
            }
            return SetValuesResult.NoChange;
        }

        /// <summary>
        /// Compares all four values exactly, at tick precision, unlike the minute-level checks
        /// elsewhere; bounds and the tick flag are not compared.
        /// </summary>
        internal override bool Equals(BaseParameter compare)
        {
            if (compare == null || !(compare is DateTimeParameter))
            {
                return false;
            }
            return (_deviceValue == (compare as DateTimeParameter)._deviceValue) && 
                (_default == (compare as DateTimeParameter)._default) && 
                (_userValue == (compare as DateTimeParameter)._userValue) && 
                (_value == (compare as DateTimeParameter)._value);
        }

        /// <summary>
        /// Compares against what CurrentValue would return, at minute resolution; a non-DateTime
        /// argument returns false rather than throwing.
        /// </summary>
        internal override bool EqualsCurrentValue(object compare)
        {
            if (compare == null || !(compare is DateTime))
            {
                return false;
            }

            if (_userValue.HasValue)
            {
                return IsTimeParaEqual((DateTime)compare, _userValue);
            }
            return IsTimeParaEqual((DateTime)compare, _value);
        }

        /// <summary>
        /// Moves the user override into the domain value, re-anchors it and clears the override. A
        /// device override minute-equal to the new value is cleared as well, changing the result to
        /// UserValueToDomainDeviceUndone.
        /// </summary>
        internal override TakeUserChangeToDomainResult TakeUserChangeToDomain()
        {
            var returnResult = TakeUserChangeToDomainResult.NoChange;
            if (_tick)
            {
                _timer.Enabled = false;
            }
            if (_userValue.HasValue)
            {
                _value = _userValue.Value;
                ResetValueTimeStamps();
                _userValue = null;
                returnResult = TakeUserChangeToDomainResult.UserValueToDomain;

                // With no device override, IsTimeParaEqual(null, value) is false, so the result
                // stays UserValueToDomain.
                if (IsTimeParaEqual(_deviceValue, _value))
                {
                    _deviceValue = null;
                    returnResult = TakeUserChangeToDomainResult.UserValueToDomainDeviceUndone;
                }
            }
            if (_tick)
            {
                _timer.Enabled = true;
            }
            return returnResult;
        }

        /// <summary>
        /// Mirror of TakeUserChangeToDomain, with the device override promoted and a matching user
        /// override cleared.
        /// </summary>
        internal override TakeDeviceChangeToDomainResult TakeDeviceChangeToDomain()
        {
            var returnResult = TakeDeviceChangeToDomainResult.NoChange;
            if (_tick)
            {
                _timer.Enabled = false;
            }
            if (_deviceValue.HasValue)
            {
                _value = _deviceValue.Value;
                ResetValueTimeStamps();

                _deviceValue = null;
                returnResult = TakeDeviceChangeToDomainResult.DeviceValueToDomain;

                if (IsTimeParaEqual(_userValue, _value))
                {
                    _userValue = null;
                    returnResult = TakeDeviceChangeToDomainResult.DeviceValueToDomainUserUndone;
                }
            }
            if (_tick)
            {
                _timer.Enabled = true;
            }
            return returnResult;
        }

        /// <summary>
        /// The clone is built through the constructor, so it gets its own timer, started when tick
        /// is true, and anchors its value and default at clone time. The overrides are assigned in
        /// the initializer after the constructor has run, so their anchors are reset afterwards.
        /// Without those two calls, the clone's overrides would be recomputed from zero-initialized
        /// anchors on the first tick.
        /// </summary>
        internal override BaseParameter GetShadowCopy()
        {
            if (_tick)
            {
                _timer.Enabled = false;
            }
            var clone = new DateTimeParameter(_value, _default, _tick, _min, _max)
            {
                _deviceValue = _deviceValue,
                _userValue = _userValue
            };
            clone.ResetUserValueTimeStamps();
            clone.ResetDeviceValueTimeStamps();
            if (_tick)
            {
                _timer.Enabled = true;
            }
            return clone;
        }

        /// <summary>
        /// Exports the raw domain value and both overrides, as they stand at the moment of the
        /// call.
        /// </summary>
        internal override Data GetParameterAsExchangeData()
        {
            return new DateTimeDataParameter(_value, _userValue, _deviceValue);
        }

        /// <summary>
        /// Exports whichever value CurrentValue returns at the moment of the call.
        /// </summary>
        internal override Data GetCurrentValueAsExchangeData()
        {
            return new DateTimeData(CurrentValue);
        }

        internal override Data GetDefaultValueAsExchangeData()
        {
            return new DateTimeData(_default);
        }

        internal override bool HasUserValueChange()
        {
            return _userValue.HasValue;
        }

        internal override bool HasDeviceValueChange()
        {
            return _deviceValue.HasValue;
        }

        /// <summary>
        /// Uses the minute comparison. While ticking, value and default advance at the same rate,
        /// so the result changes only when the domain value is set.
        /// </summary>
        internal override bool HasDomainDiffersDefault()
        {
            return !IsTimeParaEqual(_value, _default);
        }

        /// <summary>
        /// Unlike the setters, this does not pause the timer or touch the anchors; a later
        /// SetUserValue re-anchors when it stores a new override.
        /// </summary>
        internal override void UndoUserChange()
        {
            _userValue = null;
        }

        internal override void UndoDeviceChange()
        {
            _deviceValue = null;
        }

        /// <summary>
        /// Copies the default as currently advanced and re-anchors; existing overrides are kept
        /// even if they now match the domain value.
        /// </summary>
        internal override void ResetDomainValueToDefault()
        {
            if (_tick)
            {
                _timer.Enabled = false;
            }
            _value = _default;

            ResetValueTimeStamps();

            if (_tick)
            {
                _timer.Enabled = true;
            }
        }

        #endregion BaseParameter
    }
}
