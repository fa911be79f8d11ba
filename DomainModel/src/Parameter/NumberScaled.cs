using System;
using ExchangeData.Enums;
using ExchangeData.Objects;
using DomainModel.Exceptions;

namespace DomainModel.Parameter
{
    /// <summary> Wert für diesen Parameter wird über SkalierungsventilFaktor auf Device Wert berechnet, Parameter arbeitet mit ganzen Integer Zahlen </summary>
    internal class NumberScaled : NumberRegular
    {
        /// <summary>
        /// Nonzero, enforced by the constructor. Internal values equal display values multiplied by
        /// this factor.
        /// </summary>
        private readonly int _scalingDivisor;
        private readonly int _decimalPlace;

        private Unit? _displayUnit;

        /// <summary>
        /// Zum Skalieren der Ein-/Ausgabewerte auf != 0 setzen (Eingabewert * ScalingDivisor, Ausgabewert / ScalingDivisor ), wenn !=0 arbeiten die Standard Properties auf den skalierten Werten!
        /// </summary>
        public int ScalingDivisor
        {
            get { return _scalingDivisor; }
        }

        /// <summary>
        /// Zum Anpassen der Darstellung des Anzeigewerte nach Komma
        /// </summary>
        public int DecimalPlace
        {
            get { return _decimalPlace; }
        }

        /// <summary>
        /// Zum Anpassen der Darstellung des Anzeigewerte, null heisst es wird die reguläre Einheit angezeigt
        /// </summary>
        public Unit? DisplayUnit
        {
            get
            {
                // Falls back to the unit of the stored domain value when no display unit has been
                // set.
                return _displayUnit ?? _domain.Unit;
            }
            set { this._displayUnit = value; }
        }

        /// <summary> True, wenn der Parameter zu deaktivieren ist, wenn der Sollwert vom Gerät 0 ist. </summary>
        public bool SwitchOnDisabled { get; set; }

        public bool FetchInternalValues { get; set; }

        /// <param name="value"> Aktueller Wert des Parameters</param>
        /// <param name="min"> Absulutes Minimum des Parameters</param>
        /// <param name="max"> Absolutes Maximum des Parameters </param>
        /// <param name="currentMin"> Aktuelles Minimum des Parameters</param>
        /// <param name="currentMax"> Aktuelles Maximum des Parameters</param>
        /// <param name="unit"> Einheit des Parameters </param>
        /// <param name="deviceStepWidth"> Schrittweite für das Gerät, bzw. interne Schrittweite</param>
        /// <param name="displayStepWidth"> Schrittweite für den Wert, welcher für den User auf dem PC sichtbar ist bzw. Schrittweite die auf dem Gerät angezeigt wird</param>
        /// <param name="secondStepWidth"> Alternative Schrittweite </param>
        /// <param name="levelOfSecondStepWidth">Zahlenpräfix ab welcher die alternative Schrittweite</param>
        /// <param name="defaultValue"> Standardwert/Startwert des Parameters </param>
        /// <param name="scalingDivisor"> Skalierungswert, durch den der intern gesetzte Wert geteilt bzw. mit dem der externe Wert multipliziert wird, darf nicht 0 sein</param>
        /// <param name="displayUnit"> manuelle Einheit welche dem Parameter gegeben wird, null heissst es wird die normale Einheit angezeigt </param>
        /// <param name="decimalPlace"> Kommastellen </param>
        /// <param name="switchOnDisabled"> True, wenn der Parameter zu deaktivieren ist, wenn der Sollwert vom Gerät 0 ist. </param>
        /// <param name="isAlarm"> True, wenn es sich um Alarmschwellenparmeter handelt </param>
        internal NumberScaled(int value, int min, int max, int currentMin, int currentMax, Unit? unit, int deviceStepWidth, int displayStepWidth, int? secondStepWidth, int? levelOfSecondStepWidth, int defaultValue, int scalingDivisor, Unit? displayUnit, int decimalPlace=0, bool switchOnDisabled = false, bool isAlarm = false) :
            base(value, min, max, currentMin, currentMax, unit, deviceStepWidth, displayStepWidth, secondStepWidth, levelOfSecondStepWidth, defaultValue, isAlarm: isAlarm)
        {
            if (scalingDivisor == 0)
            {
                throw new ParameterValueNotAllowedException("Der Wert zur Skalierung von Anzeigewerten darf nicht 0 sein.");
            }

            this._scalingDivisor = scalingDivisor;
            this._displayUnit = displayUnit;
            this._decimalPlace = decimalPlace;
            this.SwitchOnDisabled = switchOnDisabled;
        }
        
        #region BaseParameter

        internal override Data GetParameterAsExchangeData()
        {
            // Every exported value is divided down to display scale and snapped to the display
            // step width.
            var value = this.AdujustToDisplayStepWidth(this._domain.Value);
            var min = this.AdujustToDisplayStepWidth(this._domain.Min);
            var max = this.AdujustToDisplayStepWidth(this._domain.Max);

            var currentMin = this.AdujustToDisplayStepWidth(this._domain.CurrentMin);
            var currentMax = this.AdujustToDisplayStepWidth(this._domain.CurrentMax);

            var displayUnit = this.DisplayUnit;
            var internalStepWidth = this.InternStepWidth;
            var externalStepWidth = this.ExternStepWidth;

            var secondStepWidth = this.SecondStepWidth;
            var levelOfSecondStepWidth = this.LevelOfSecondStepWidth;

            // Null edits and null device values stay null instead of being scaled.
            var userChangedValue = this._user.Value == null ? null : (int?)this.AdujustToDisplayStepWidth(this._user.Value.Value);
            var userChangedCurrentMin = this._user.CurrentMin == null ? null : (int?)this.AdujustToDisplayStepWidth(this._user.CurrentMin.Value);
            var userChangedCurrentMax = this._user.CurrentMax == null ? null : (int?)this.AdujustToDisplayStepWidth(this._user.CurrentMax.Value);

            var deviceValue = this._device.Value == null ? null : (int?)this.AdujustToDisplayStepWidth(this._device.Value.Value);
 
            var data = new RegularDataFixPoint(value, min, max, currentMin, currentMax, displayUnit, internalStepWidth, externalStepWidth,
                                   secondStepWidth, levelOfSecondStepWidth,
                                   userChangedValue, userChangedCurrentMin, userChangedCurrentMax, deviceValue,
                                   this.DecimalPlace, this.AlarmParameter, this.SwitchOnDisabled);
            return data;
        }

        #endregion //BaseParameter

        internal override Data GetCurrentValueAsExchangeData()
        {
            // The flag is one-shot: it returns the unscaled base value once and then resets, so
            // the next call is scaled again.
            if (this.FetchInternalValues)
            {
                this.FetchInternalValues = false;
                return base.GetCurrentValueAsExchangeData();
            }
            // Integer division truncates toward zero, e.g. 1234 / 100 gives 12.
            return new IntData(this.CurrentValue/this.ScalingDivisor, this.DisplayUnit);
        }

        internal override Data GetDefaultValueAsExchangeData()
        {
            if (this.FetchInternalValues)
            {
                this.FetchInternalValues = false;
                return base.GetDefaultValueAsExchangeData();
            }
            return new IntData(this.DefaultValue / this.ScalingDivisor, this.DisplayUnit);
        }

        internal override BaseParameter GetShadowCopy()
        {
            // The original current limits are saved here and restored on the clone below.
            var currentMin = this._domain.CurrentMin;
            var currentMax = this._domain.CurrentMax;

            // Widens a limit the stored value lies outside of, so the clone's constructor receives
            // a value within its limits. This also changes this instance's own limits.
            if (this._domain.Value < currentMin)
            {
                this._domain.CurrentMin = this._domain.Min;
            }
            if (this._domain.Value > currentMax)
            {
                this._domain.CurrentMax = this._domain.Max;
            }
            var clone = new NumberScaled(this._domain.Value, this._domain.Min, this._domain.Max, this._domain.CurrentMin, this._domain.CurrentMax, this._domain.Unit, this.InternStepWidth, ExternStepWidth, SecondStepWidth, LevelOfSecondStepWidth, this._domain.DefaultValue, this._scalingDivisor, this._displayUnit, this._decimalPlace, this.SwitchOnDisabled, this.AlarmParameter)
            {
                _domain = { CurrentMin = currentMin, CurrentMax = currentMax },
                _device = { Value = this._device.Value },
                _user = { Value = this._user.Value, CurrentMax = this._user.CurrentMax, CurrentMin = this._user.CurrentMin }
            };

            return clone;
        }

        internal override SetValuesResult SetUserValue(object newValue, bool ignoreConstraints = false)
        {
            if (newValue != null && newValue is int)
            {
                // With ignoreConstraints the value is taken as already internal and is passed
                // through unscaled; otherwise it is multiplied to internal scale.
                newValue = ignoreConstraints ? (int) newValue : (int) newValue*this.ScalingDivisor;
            }
            return base.SetUserValue(newValue, ignoreConstraints);
        }

        /// <summary>
        /// Rounds to the nearest display step after scaling. Example with divisor 10 and step 5:
        /// 1370 gives 137, remainder 2 rounds down to 135, while 1380 gives 138, remainder 3 rounds
        /// up to 140.
        /// </summary>
        private int AdujustToDisplayStepWidth(int baseValue)
        {
            var value = baseValue / this.ScalingDivisor;
            // For negative values the remainder is negative, so it always falls below half the
            // step and the value moves up toward zero.
            var remainder = value % this.ExternStepWidth;
            if (remainder == 0)
            {
                return value;
            }

            if (remainder * 2 < this.ExternStepWidth)
            {
                value -= remainder;
            }
            else
            {
                value += (this.ExternStepWidth - remainder);
            }
            return value;
        }

        internal override bool Equals(BaseParameter compare)
        {
            if (compare == null || !(compare is NumberScaled))
            {
                return false;
            }
            else
            {
                return (base.Equals(compare) && this.SwitchOnDisabled == (compare as NumberScaled).SwitchOnDisabled
                    //Scaled
                    && this.ScalingDivisor == (compare as NumberScaled).ScalingDivisor
                    && this.DecimalPlace == (compare as NumberScaled).DecimalPlace
                    && this.DisplayUnit == (compare as NumberScaled).DisplayUnit
                    );
            }

        }
    }
}
