/*
 * Number that can reserve one extra position, one Step below its real minimum, as an off or auto
 * switch; a value on that lowest position means the switch is active. Whether the slot exists is
 * tracked per level in _switchEnabled, which is copied between levels through the Child hooks in
 * the same way as the value arrays. EnableSwitch, DisableSwitch and SetMin move Minima[0] by one
 * Step to add or remove the slot.
 */
using System;
using ExchangeData.TLV;

namespace DomainModel.ParameterModel.Parameter
{
    internal class ParameterNumberSwitchable : ParameterNumber
    {
        private readonly SwitchType _switchType;
        private readonly bool[] _switchEnabled = new bool[3];

        /// <summary>
        /// The base receives absMin - step so its range check allows the switch slot. With NoSwitch
        /// the step is added back. For example, absMin 10 and step 5 give minimum 5 with a switch
        /// and 10 without.
        /// </summary>
        internal ParameterNumberSwitchable(Definitions.BaseLookup parent, TlvTag tag, ValuesSetName group, int defaultValue, int absMax, int absMin, int step, SwitchType switchType)
            : base(parent, tag, group, defaultValue, absMax, absMin - step, step)
        {
            _switchType = switchType;

            for (var i = 0; i < 3; i++)
            {
                if (switchType == SwitchType.NoSwitch)
                {
                    _switchEnabled[i] = false;
                    Minima[i] += Step;
                }
                else
                {
                    _switchEnabled[i] = true;
                }
            }

            // base.Validate runs ParameterNumber's full check, including step multiples.
            if (!base.Validate())
            {
                throw new InvalidOperationException();
            }
        }

        internal override SwitchType GetSwitchType(int level)
        {
            if (!_switchEnabled[level])
            {
                return SwitchType.NoSwitch;
            }

            return _switchType;
        }

        internal override bool IsSwitchActive(int level)
        {
            if (!_switchEnabled[level])
            {
                return false;
            }

            return Values[level] == Minima[level];
        }

        internal override ExchangeData.Objects.Data GetExchangeData(int level)
        {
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
                GetSwitchType(level) == SwitchType.OffSwitch,
                GetSwitchType(level) == SwitchType.AutoSwitch,
                IsSwitchActive(level)
            );
        }

        internal override void SetMin(int newMin)
        {
            var isAtMin = IsSwitchActive(0);

            // Keeps the switch slot one step below the requested minimum when that stays within
            // the default minimum. For example, default minimum 5, step 5 and SetMin(20) stores
            // 15.
            if (_switchEnabled[0] && newMin - Step >= Minima[2])
            {
                newMin -= Step;
            }

            base.SetMin(newMin);

            // A value left on the switch position and not set by the user follows the slot to its
            // new place.
            if (isAtMin && !UserChange)
            {
                Values[0] = Minima[0];
            }
        }

        internal override void EnableSwitch()
        {
            if (_switchType == SwitchType.NoSwitch || _switchEnabled[0])
            {
                return;
            }

            _switchEnabled[0] = true;
            Minima[0] -= Step;
        }

        internal override bool DisableSwitch()
        {
            var valueChanged = false;

            if(_switchType != SwitchType.NoSwitch && _switchEnabled[0])
            {
                // Moves a value off the switch slot onto the real minimum before the slot is
                // removed, and reports that move through the return value.
                if (IsSwitchActive(0) && !UserChange)
                {
                    StepUp();
                    valueChanged = true;
                }

                _switchEnabled[0] = false;
                Minima[0] += Step;
            }

            return valueChanged;
        }

        protected override void ChildDefault()
        {
            _switchEnabled[0] = _switchEnabled[1] = _switchEnabled[2];
        }

        protected override void ChildApply()
        {
            _switchEnabled[1] = _switchEnabled[0];
        }

        protected override void ChildDiscard()
        {
            _switchEnabled[0] = _switchEnabled[1];
        }
    }
}
