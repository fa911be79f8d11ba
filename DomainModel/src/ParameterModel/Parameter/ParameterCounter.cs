/*
 * Count parameter whose value starts at 0 and can be set to any int. Levels 0 and 1 are unbounded,
 * and level 2 holds the start and limit that are reported as the absolute range. It cannot be
 * stepped and its bounds cannot be set, and those calls throw. Formatting comes from the parent
 * lookup by tag.
 */
using System;
using ExchangeData.Objects;
using ExchangeData.TLV;
using static DomainModel.ParameterModel.Definitions.Display;

namespace DomainModel.ParameterModel.Parameter
{
    internal class ParameterCounter : BaseParameter
    {
        internal ParameterCounter(Definitions.BaseLookup parent, TlvTag tag, ValuesSetName group, int start, int limit)
            : base(parent, tag, group)
        {
            // Example: start 0 and limit 999 give default bounds 0..999, while the working and
            // applied bounds are int.MinValue..int.MaxValue. DefaultReset copies the level-2
            // bounds down, after which levels 0 and 1 are also 0..999.
            Values[2] = Values[1] = Values[0] = 0;
            Maxima[2] = limit;
            Maxima[1] = Maxima[0] = int.MaxValue;
            Minima[2] = start;
            Minima[1] = Minima[0] = int.MinValue;
        }

        /// <summary>
        /// Returns true whatever the value and bounds are.
        /// </summary>
        internal override bool Validate()
        {
            return true;
        }

        internal override Data GetExchangeData(int level)
        {
            // Absolute range, formatting and step come from level 2, and the value and current
            // range from the requested level. The three trailing false arguments are the switch
            // fields.
            return new ExchangeData.Objects.ExtendedIntDataParameter
            (
                GetValue(level),
                GetMin(2),
                GetMax(2),
                GetMin(level),
                GetMax(level),
                GetDecimalPlaces(2),
                GetDivisor(2),
                GetStep(2),
                Conversions.GetUnit(GetUnit(2)),
                Parent.GetDisplayFlags(Tag).HasFlag(Alarm),
                false,
                false,
                false
            );
        }

        internal override int GetDivisor(int level)
        {
            return Parent.GetDivisor(Tag);
        }

        internal override int GetDecimalPlaces(int level)
        {
            return Parent.GetDecimalPlaces(Tag);
        }

        internal override ValuesParameterUnit GetUnit(int level)
        {
            return Parent.GetUnit(Tag);
        }

        internal override void SetValue(Data newValue)
        {
            if (ReadOnly)
            {
                return;
            }

            if (!(newValue is IntData))
            {
                throw new InvalidOperationException();
            }

            Values[0] = ((IntData)newValue).Value;
        }

        internal override void SetValue(int newValue)
        {
            if (ReadOnly)
            {
                return;
            }

            Values[0] = newValue;
        }

        internal override void StepUp()
        {
            throw new InvalidOperationException();
        }

        internal override void StepDown()
        {
            throw new InvalidOperationException();
        }

        internal override void SetMax(int newMax)
        {
            throw new InvalidOperationException();
        }

        internal override void SetMin(int newMin)
        {
            throw new InvalidOperationException();
        }
    }
}
