/*
 * Date-time parameter bounded by a fixed minimum and maximum time. The real value is kept in a
 * field, and the int arrays serve only as a change flag that flips when a new time is accepted.
 * Only DateTimeData is accepted, and the int setter and stepping throw.
 */
using System;
using ExchangeData.Objects;
using ExchangeData.TLV;

namespace DomainModel.ParameterModel.Parameter
{
    internal class ParameterTimeStamp : BaseParameter
    {
        private DateTime _dateTime;
        private readonly DateTime _minDateTime;
        private readonly DateTime _maxDateTime;
        private readonly bool _ticks;

        internal ParameterTimeStamp(Definitions.BaseLookup parent, TlvTag tag, ValuesSetName group, DateTime value, DateTime max, DateTime min, bool ticks)
            : base(parent, tag, group)
        {
            // The initial time must lie within min..max, and min must not exceed max.
            if (min > max || value < min || value > max)
            {
                throw new InvalidOperationException();
            }

            for (var i = 0; i < 3; i++)
            {
                Values[i] = 0;
                Maxima[i] = 1;
                Minima[i] = 0;
            }

            _dateTime = value;
            _minDateTime = min;
            _maxDateTime = max;
            _ticks = ticks;
        }

        internal override Data GetExchangeData(int level)
        {
            // The requested level has no effect: the current time and the fixed bounds are always
            // sent.
            return new DateTimeDataParameter(_dateTime, null, null, _minDateTime, _maxDateTime, _ticks);
        }

        internal override void SetValue(Data newValue)
        {
            if (ReadOnly)
            {
                return;
            }

            if (!(newValue is DateTimeData))
            {
                throw new InvalidOperationException();
            }

            var data = (DateTimeData)newValue;

            // A missing, unchanged or out-of-range time is ignored without error.
            if (!data.Value.HasValue)
            {
                return;
            }

            var tmp = data.Value.Value;
            if (tmp == _dateTime || tmp > _maxDateTime || tmp < _minDateTime)
            {
                return;
            }

            // The working flag is set opposite to the applied one so that HasChange sees the edit.
            Values[0] = (Values[1] == 1) ? 0 : 1;
            _dateTime = tmp;
        }

        internal override void SetValue(int newValue)
        {
            throw new InvalidOperationException();
        }

        internal override void StepUp()
        {
            throw new InvalidOperationException();
        }

        internal override void StepDown()
        {
            throw new InvalidOperationException();
        }
    }
}
