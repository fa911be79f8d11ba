/*
 * Switchable number whose step, divisor, decimal places and unit change once the value reaches a
 * threshold. Below it, the primary step and the parent's formatting apply; at or above it, the
 * secondary set does. Stepping, validation and the per-level getters each pick a set by comparing
 * the stored value with the threshold. Exchange data sends the primary set plus the secondary
 * step, threshold, divisor and unit.
 */
using System;
using ExchangeData.TLV;

namespace DomainModel.ParameterModel.Parameter
{
    internal class ParameterNumberDualStep : ParameterNumberSwitchable
    {
        private readonly int _threshold;

        private readonly int _secStep;
        private readonly int _secDivisor;
        private readonly int _secDecimalPlace;
        private readonly ValuesParameterUnit _secUnit;

        internal ParameterNumberDualStep(Definitions.BaseLookup parent, TlvTag tag, ValuesSetName group, int defaultValue, int absMax, int absMin, 
                                         int step, int threshold, int secStep, int secDecimalPlaces, int secDivisor, ValuesParameterUnit secUnit, SwitchType switchType)
            : base(parent, tag, group, defaultValue, absMax, absMin, step, switchType)
        {
            // These checks run after the base constructors. The threshold must lie within
            // absMin..absMax and the secondary divisor must be at least 1.
            if (secStep < 0 || secDivisor < 1 || secDecimalPlaces < 0 || threshold < absMin || threshold > absMax)
            {
                throw new ArgumentException();
            }

            _threshold = threshold;
            _secStep = secStep;
            _secDecimalPlace = secDecimalPlaces;
            _secDivisor = secDivisor;
            _secUnit = secUnit;

            if (!base.Validate())
            {
                throw new InvalidOperationException();
            }
        }

        internal override int GetStep(int level)
        {
            // Level 2 always reports the primary step, whatever the default value is. The divisor,
            // decimal place and unit getters below make no such exception.
            if (level == 2 || Values[level] < _threshold)
            {
                return Step;
            }

            return _secStep;
        }

        internal override int GetDivisor(int level)
        {
            if (Values[level] >= _threshold)
            {
                return _secDivisor;
            }

            return base.GetDivisor(level);
        }

        internal override int GetDecimalPlaces(int level)
        {
            if (Values[level] >= _threshold)
            {
                return _secDecimalPlace;
            }

            return base.GetDecimalPlaces(level);
        }

        internal override ValuesParameterUnit GetUnit(int level)
        {
            if (Values[level] >= _threshold)
            {
                return _secUnit;
            }

            return base.GetUnit(level);
        }

        internal override ExchangeData.Objects.Data GetExchangeData(int level)
        {
            // The base calls resolve to ParameterNumber's getters, so the primary formatting from
            // the parent is sent, not the threshold-dependent values of this class's overrides.
            return new ExchangeData.Objects.ExtendedIntDataParameter
            (
                Values[level],
                Minima[2],
                Maxima[2],
                Minima[level],
                Maxima[level],
                base.GetDecimalPlaces(2),
                base.GetDivisor(level),
                Step,
                Conversions.GetUnit(base.GetUnit(level)),
                Parent.GetDisplayFlags(Tag).HasFlag(Definitions.Display.Alarm),
                GetSwitchType(level) == SwitchType.OffSwitch,
                GetSwitchType(level) == SwitchType.AutoSwitch,
                IsSwitchActive(level),
                _secStep, 
                _threshold, 
                _secDivisor, 
                Conversions.GetUnit(_secUnit)
            );
        }

        internal override bool Validate()
        {
            // Below the threshold, the ParameterNumber rules apply. At or above it, the value must
            // be a multiple of the secondary step, and each working bound must be too when it is
            // itself at or above the threshold.
            if (Values[0] < _threshold)
            {
                return base.Validate();
            }

            return Values[0] % _secStep == 0 &&
                   (Minima[0] < _threshold || Minima[0] % _secStep == 0) &&
                   (Maxima[0] < _threshold || Maxima[0] % _secStep == 0) &&
                   Minima[0] <= Maxima[0] &&
                   Values[0] >= Minima[0] &&
                   Values[0] <= Maxima[0] &&
                   Minima[0] >= Minima[2] &&
                   Maxima[0] <= Maxima[2];
        }

        internal override void StepUp()
        {
            if (ReadOnly)
            {
                return;
            }

            // Example: step 1, threshold 100 and secondary step 10 give 99 up to 100, then 110,
            // 120 and so on.
            if (Values[0] < _threshold)
            {
                base.StepUp();
            }
            else if (Values[0] + _secStep <= Maxima[0])
            {
                Values[0] += _secStep;
            }
        }

        internal override void StepDown()
        {
            if (ReadOnly)
            {
                return;
            }

            // Uses <=, so a value exactly at the threshold steps down by the primary step: 110
            // down gives 100, then 99.
            if (Values[0] <= _threshold)
            {
                base.StepDown();
            }
            else if (Values[0] - _secStep >= Minima[0])
            {
                Values[0] -= _secStep;
            }
        }
    }
}
