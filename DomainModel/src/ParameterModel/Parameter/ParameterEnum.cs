/*
 * Parameter whose value must be one of a list of allowed ints. The Values, Maxima and Minima
 * arrays hold indices into that list, and GetValue, GetMax and GetMin translate them back.
 * Stepping moves one index at a time within the working index bounds. Exchange data converts
 * between the ints and the names of an enum type that the parent resolves from tag and group.
 * SetAllowedValues swaps the list at run time and re-maps the stored indices.
 */
using System;
using System.Linq;
using ExchangeData.Objects;
using ExchangeData.TLV;

namespace DomainModel.ParameterModel.Parameter
{
    internal class ParameterEnum : BaseParameter
    {
        /// <summary>
        /// Array order defines the stepping direction and what the bounds mean, since bounds are
        /// positions in this array.
        /// </summary>
        private int[] _allowedValues;

        internal ParameterEnum(Definitions.BaseLookup parent, TlvTag tag, ValuesSetName group, int defaultValue, int[] allowedValues)
            : base(parent, tag, group)
        {
            if (allowedValues == null)
            {
                throw new NullReferenceException();
            }

            _allowedValues = allowedValues;

            // The default must appear in the list. For example, allowed {10, 20, 30} with default
            // 20 stores index 1 at every level, with index bounds 0..2.
            var index = GetIndex(defaultValue);

            if (index == -1)
            {
                throw new InvalidOperationException();
            }

            for (var i = 0; i < 3; i++)
            {
                Values[i] = index;
                Maxima[i] = _allowedValues.Length - 1;
                Minima[i] = 0;
            }

            if (!Validate())
            {
                throw new InvalidOperationException();
            }
        }

        internal override void SetValue(int newValue)
        {
            if (ReadOnly)
            {
                return;
            }

            // Values not in the list are ignored without error.
            var index = GetIndex(newValue);

            if (index != -1)
            {
                Values[0] = index;
            }
        }

        internal override void StepUp()
        {
            if (ReadOnly)
            {
                return;
            }

            var index = Values[0] + 1;

            // Stops at the end of the list or at the working max index. For example, index 1 with
            // max index 1 stays put.
            if (index < _allowedValues.Length && index <= Maxima[0])
            {
                Values[0] = index;
            }
        }

        internal override void StepDown()
        {
            if (ReadOnly)
            {
                return;
            }

            var index = Values[0] - 1;

            if (index >= 0 && index >= Minima[0])
            {
                Values[0] = index;
            }
        }

        internal override int GetValue(int level)
        {
            if (level >= 3)
            {
                throw new InvalidOperationException();
            }

            // Example: allowed {10, 20, 30} and stored index 2 returns 30.
            return _allowedValues[Values[level]];
        }

        internal override int GetMax(int level)
        {
            if (level >= 3)
            {
                throw new InvalidOperationException();
            }

            return _allowedValues[Maxima[level]];
        }

        internal override int GetMin(int level)
        {
            if (level >= 3)
            {
                throw new InvalidOperationException();
            }

            return _allowedValues[Minima[level]];
        }

        internal override int[] GetAllowedValues()
        {
            return _allowedValues;
        }

        internal override Data GetExchangeData(int level)
        {
            var type = Parent.GetEnumType(Conversions.GetDataName(Tag, Group));

            if (type == null)
            {
                throw new InvalidOperationException();
            }

            // Sends the current name and the names of all allowed values, in list order.
            return new ExchangeData.Objects.EnumerationData
            (
                Enum.GetName(type, _allowedValues[Values[level]]),
                _allowedValues.Select((allowedValue) => Enum.GetName(type, allowedValue)).ToArray()
            );
        }

        internal override void SetValue(Data newValue)
        {
            if (ReadOnly)
            {
                return;
            }

            if (!(newValue is StringData))
            {
                throw new InvalidOperationException();
            }

            var type = Parent.GetEnumType(Conversions.GetDataName(Tag, Group));

            if (type == null)
            {
                throw new InvalidOperationException();
            }

            var enumString = ((StringData)newValue).Value;
            // Enum.Parse throws for a name not in the enum type. A name that parses to a value
            // outside the allowed list is ignored by SetValue(int).
            SetValue((int)Enum.Parse(type, enumString));
        }

        internal override void SetMax(int newMax)
        {
            // Bounds are given as allowed values and stored as their first index. An unknown value
            // leaves the bound unchanged.
            var index = GetIndex(newMax);

            if (index != -1)
            {
                Maxima[0] = index;
            }
        }

        internal override void SetMin(int newMin)
        {
            var index = GetIndex(newMin);

            if (index != -1)
            {
                Minima[0] = index;
            }
        }

        internal override void SetAllowedValues(int[] allowedValues)
        {
            // The default and applied values are read as actual ints before the list changes, so
            // they can be looked up in the new list.
            var defVal = GetValue(2);
            var prevVal = GetValue(1);
            var defValIndex = -1;
            var prevValIndex = -1;

            if (allowedValues == null)
            {
                throw new ArgumentException();
            }

            // The loop has no early exit, so with duplicates the last matching index wins, while
            // GetIndex returns the first.
            for (var i = 0; i < allowedValues.Length; i++)
            {
                if (allowedValues[i] == defVal)
                {
                    defValIndex = i;
                }

                if (allowedValues[i] == prevVal)
                {
                    prevValIndex = i;
                }
            }

            if (defValIndex == -1)
            {
                throw new InvalidOperationException();
            }

            Values[2] = defValIndex;

            // Level 0 is set from the applied value, not the working one, so an unapplied edit is
            // dropped. When the applied value is missing from the new list, both levels fall back
            // to the default. Bounds at every level are reset to the whole new list.
            if (prevValIndex == -1)
            {
                Values[1] = Values[0] = defValIndex;
            }
            else
            {
                Values[1] = Values[0] = prevValIndex;
            }

            Maxima[0] = Maxima[1] = Maxima[2] = allowedValues.Length - 1;
            Minima[0] = Minima[1] = Minima[2] = 0;
            _allowedValues = allowedValues;
        }

        private int GetIndex(int value)
        {
            for (var i = 0; i < _allowedValues.Length; i++)
            {
                if (_allowedValues[i] == value)
                {
                    return i;
                }
            }

            return -1;
        }
    }
}
