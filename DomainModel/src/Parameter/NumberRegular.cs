/*
 * Holds an integer parameter whose values must lie on a grid. The grid starts at the domain
 * minimum and is spaced by the internal step width. The constructor checks the value and the
 * absolute and current bounds, then builds the domain, device and user parts that the base class
 * works with. Each setter override adds the grid check for int input and then hands over to the
 * base implementation, which does the storing. GetShadowCopy and GetParameterAsExchangeData carry
 * the step widths, the second step settings, the alarm flag and the value layers along.
 */
using DomainModel.Exceptions;
using DomainModel.Properties;
using ExchangeData.Objects;

namespace DomainModel.Parameter
{
    internal class NumberRegular : BaseNumber
    {
        /// <summary>
        /// Grid spacing used by every step check in the setters. It comes from the internal step
        /// width when one is given, and from the external one otherwise.
        /// </summary>
        public int InternStepWidth { get; protected set; }

        /// <summary>
        /// Step width as the caller passed it. It is kept unchanged for exchange data and copies,
        /// even when an internal width replaces it for the checks.
        /// </summary>
        public int ExternStepWidth { get; protected set; }

        public int? SecondStepWidth { get; protected set; }

        public int? LevelOfSecondStepWidth { get; protected set; }

        public bool AlarmParameter { get; protected set; }

        internal NumberRegular(int value, int min, int max, int currentMin, int currentMax, ExchangeData.Enums.Unit? unit,
            int? internStepWidth, int stepWidth, int? secondStepWidth, int? levelOfSecStepWidth, int? defaultValue = null, int? offValue = null, int? autoValue = null, bool isAlarm = false)
        {
            // ExternStepWidth must be saved before stepWidth is overwritten below, because from
            // here on stepWidth holds the width used for checks. Example: stepWidth 5 with
            // internStepWidth 1 gives ExternStepWidth 5, and values are checked against 1.
            ExternStepWidth = stepWidth;
            if (internStepWidth.HasValue)
                stepWidth = internStepWidth.Value;
            if (value < min || value > max)
                throw new ParameterValueNotAllowedException(Resources.AbsoluteParameterConstrainsFailed,
                    value, min, max);
            // The grid is anchored at min, not at zero. With min 3 and step 5, the values 3, 8 and
            // 13 pass while 10 throws. A step width of 0 makes this modulo throw
            // DivideByZeroException.
            if ((value - min)%stepWidth != 0)
                throw new ParameterValueNotAllowedException(Resources.StepWidthConstrainsFailed,
                    value, min, max, stepWidth);
            // The current bounds are checked only against the absolute bounds and against each
            // other, not against the grid.
            if (currentMin < min)
                throw new ParameterValueNotAllowedException(Resources.AbsoluteParameterConstrainsFailed + " Parameter: currentMin",
                    currentMin, min, max);
            if (currentMax > max)
                throw new ParameterValueNotAllowedException(Resources.AbsoluteParameterConstrainsFailed + " Parameter: currentMax",
                    currentMax, min, max);
            if (min > max)
                throw new ParameterValueNotAllowedException(Resources.ParameterConstrainsUnplausible,
                    min, min, max);
            if (currentMin > currentMax)
                throw new ParameterValueNotAllowedException(Resources.ParameterConstrainsUnplausible,
                    currentMin, currentMin, currentMax);

            // The device and user parts start empty, so a new parameter has no pending changes.
            _domain = new NrDomain(value, min, max, currentMin, currentMax, unit, defaultValue);
            _device = new NrDevice(null);
            _user = new NrUser(null, null, null);
            OffValue = offValue;
            AutoValue = autoValue;
            InternStepWidth = stepWidth;
            SecondStepWidth = secondStepWidth;
            LevelOfSecondStepWidth = levelOfSecStepWidth;
            AlarmParameter = isAlarm;
        }

        internal override Data GetParameterAsExchangeData()
        {
            return new RegularData(_domain.Value, _domain.Min, _domain.Max, _domain.CurrentMin, _domain.CurrentMax,
                _domain.Unit, InternStepWidth, ExternStepWidth, SecondStepWidth, LevelOfSecondStepWidth, _user.Value, _user.CurrentMin,
                _user.CurrentMax, _device.Value, AlarmParameter);
        }

        /// <summary>
        /// Builds the copy through the constructor, so the copy passes the same checks. It then
        /// fills the copy's device and user parts with this instance's pending values; the
        /// right-hand sides in the initializer read from this instance.
        /// </summary>
        internal override BaseParameter GetShadowCopy()
        {
            var temp = new NumberRegular(_domain.Value, _domain.Min, _domain.Max, _domain.CurrentMin, _domain.CurrentMax, _domain.Unit,
                InternStepWidth, ExternStepWidth, SecondStepWidth, LevelOfSecondStepWidth, _domain.DefaultValue, OffValue, AutoValue, AlarmParameter)
            {
                _device = { Value = _device.Value },
                _user = {Value = _user.Value, CurrentMax = _user.CurrentMax, CurrentMin = _user.CurrentMin}
            };
            return temp;
        }

        /// <summary>
        /// Equal only if the base part matches and both step widths, the second step settings and
        /// the alarm flag agree.
        /// </summary>
        internal override bool Equals(BaseParameter compare)
        {
            if (compare != null && compare is NumberRegular)
            {
                return base.Equals(compare) && ExternStepWidth == (compare as NumberRegular).ExternStepWidth && InternStepWidth == (compare as NumberRegular).InternStepWidth && SecondStepWidth == (compare as NumberRegular).SecondStepWidth && LevelOfSecondStepWidth == (compare as NumberRegular).LevelOfSecondStepWidth && AlarmParameter == (compare as NumberRegular).AlarmParameter;
            }
            return false;
        }
        internal override SetValuesResult SetDeviceValue(object newValue)
        {
            // Only int input gets the grid check; null and other types go straight to the base.
            // Example: with Min 10 and InternStepWidth 5, 25 passes, while 27 leaves remainder 2
            // and throws.
            if (newValue != null && newValue is int)
                return (((int)newValue - _domain.Min) % InternStepWidth) == 0 ? base.SetDeviceValue(newValue) :
                    throw new ParameterValueNotAllowedException(Resources.StepWidthConstrainsFailed, (int)newValue,
                        _domain.Min, _domain.Max, InternStepWidth);
            return base.SetDeviceValue(newValue);
        }
        internal override SetDomainResult SetDomainValue(object newValue)
        {
            if (newValue != null && newValue is int)
                return (((int)newValue - _domain.Min) % InternStepWidth) == 0 ? base.SetDomainValue(newValue) :
                    throw new ParameterValueNotAllowedException(Resources.StepWidthConstrainsFailed, (int)newValue,
                        _domain.Min, _domain.Max, InternStepWidth);
            return base.SetDomainValue(newValue);
        }
        internal override SetDomainResult SetDomainValuesFromOtherDomainValues(BaseParameter copyObject)
        {
            // Null is not rejected here but passed to the base; only a non-null parameter of
            // another type throws.
            if (copyObject != null && !(copyObject is NumberRegular))
                throw new System.InvalidCastException(Resources.ParameterCastFailed + typeof (NumberRegular) + ", " + copyObject.GetType());
            return base.SetDomainValuesFromOtherDomainValues(copyObject);
        }
        internal override SetValuesResult SetUserValue(object newValue, bool ignoreConstraints = false)
        {
            // When ignoreConstraints is set, the grid check is skipped and the flag is passed on
            // to the base.
            if (newValue != null && newValue is int && !ignoreConstraints)
                return (((int)newValue - _domain.Min) % InternStepWidth) == 0 ? base.SetUserValue(newValue) :
                    throw new ParameterValueNotAllowedException(Resources.StepWidthConstrainsFailed, (int)newValue,
                        _domain.Min, _domain.Max, InternStepWidth);
            return base.SetUserValue(newValue, ignoreConstraints);
        }
        internal override SetValuesResult SetUserValues(NrUser structWithUserValues)
        {
            // Each of the three user values is checked on its own against the grid anchored at the
            // domain minimum. Null entries are skipped, and the first value that fails throws
            // before the base stores anything.
            if (structWithUserValues.Value != null && (structWithUserValues.Value.Value - _domain.Min)%InternStepWidth != 0)
                throw new ParameterValueNotAllowedException(Resources.StepWidthConstrainsFailed, structWithUserValues.Value.Value,
                    _domain.Min, _domain.Max, InternStepWidth);
            if (structWithUserValues.CurrentMin != null && (structWithUserValues.CurrentMin.Value - _domain.Min)%InternStepWidth != 0)
                throw new ParameterValueNotAllowedException(Resources.StepWidthConstrainsFailed + " Parameter: CurrentMin",
                    structWithUserValues.CurrentMin.Value, _domain.Min, _domain.Max, InternStepWidth);
            if (structWithUserValues.CurrentMax != null && (structWithUserValues.CurrentMax.Value - _domain.Min)%InternStepWidth != 0)
                throw new ParameterValueNotAllowedException(Resources.StepWidthConstrainsFailed + "Parameter: CurrentMax",
                    structWithUserValues.CurrentMax.Value, _domain.Min, _domain.Max, InternStepWidth);
            return base.SetUserValues(structWithUserValues);
        }
    }
}
