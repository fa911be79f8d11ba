/*
 * Integer parameter with a fixed step. Values and bounds are plain ints at all three levels,
 * stepping moves by Step within the working bounds, and exchange data reports the value with
 * formatting looked up from the parent by tag. Validate requires the value and working bounds to
 * be multiples of Step, and the working bounds to stay inside the level-2 bounds.
 */
using System;
using ExchangeData.TLV;

namespace DomainModel.ParameterModel.Parameter
{
    internal class ParameterNumber : BaseParameter
    {
        protected readonly int Step;

        internal ParameterNumber(Definitions.BaseLookup parent, TlvTag tag, ValuesSetName group, int defaultValue, int absMax, int absMin, int step)
            : base(parent, tag, group)
        {
            if (step < 0)
            {
                throw new ArgumentException();
            }

            Step = step;
            for (var i = 0; i < 3; i++)
            {
                Values[i] = defaultValue;
                Maxima[i] = absMax;
                Minima[i] = absMin;
            }

            // base.Validate is the BaseParameter check, so only ordering and range are tested
            // here; the step-multiple rule of this class's Validate is not.
            if (!base.Validate())
            {
                throw new InvalidOperationException();
            }
        }

        /// <summary>
        /// There is no range or step check here: storing 7 with Step 5 succeeds, and only Validate
        /// reports it.
        /// </summary>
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
            if (ReadOnly)
            {
                return;
            }

            // Steps only if the whole step fits. For example, value 10, step 5 and max 12 stays at
            // 10 rather than clamping to 12.
            if (Values[0] + Step <= Maxima[0])
            {
                Values[0] += Step;
            }
        }

        internal override void StepDown()
        {
            if (ReadOnly)
            {
                return;
            }

            if (Values[0] - Step >= Minima[0])
            {
                Values[0] -= Step;
            }
        }

        internal override int GetStep(int level)
        {
            return Step;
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

        internal override ExchangeData.Objects.Data GetExchangeData(int level)
        {
            // Absolute range comes from level 2, and the value and current range from the
            // requested level. The three false arguments are the switch fields, left off for a
            // plain number.
            return new ExchangeData.Objects.ExtendedIntDataParameter
            (
                Values[level],
                Minima[2],
                Maxima[2],
                Minima[level],
                Maxima[level],
                GetDecimalPlaces(2),
                GetDivisor(2),
                Step,
                Conversions.GetUnit(GetUnit(2)),
                Parent.GetDisplayFlags(Tag).HasFlag(Definitions.Display.Alarm),
                false,
                false,
                false
            );
        }

        internal override void SetValue(ExchangeData.Objects.Data newValue)
        {
            if (ReadOnly)
            {
                return;
            }

            if (newValue is ExchangeData.Objects.IntData)
            {
                SetValue(((ExchangeData.Objects.IntData)newValue).Value);
            }
            else
            {
                throw new InvalidOperationException();
            }
        }

        /// <summary>
        /// Example: step 5, default bounds 0..100, working bounds 10..50 and value 25 passes. Value
        /// 27 or a working max of 105 fails.
        /// </summary>
        internal override bool Validate()
        {
            return Values[0] % Step == 0 && 
                   Minima[0] % Step == 0 && 
                   Maxima[0] % Step == 0 && 
                   Minima[0] <= Maxima[0] && 
                   Values[0] >= Minima[0] && 
                   Values[0] <= Maxima[0] && 
                   Minima[0] >= Minima[2] && 
                   Maxima[0] <= Maxima[2];
        }
    }
}
