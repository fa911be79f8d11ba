using System;
using ExchangeData.Enums;
using ExchangeData.Objects;

namespace DomainModel.Parameter
{

    /// <summary>
    /// Dieser Parameter ist immer gültig in seinen Grenzen, Werte werde beim Setzen auf das nächste gültige Inkrement gerundet
    /// </summary>
    internal class NumberFixPoint : NumberRegular
    {
        /// <summary>
        /// Exported alongside the raw integer values, which are not rescaled here.
        /// </summary>
        protected int PositionOfDecimal;
        
        /// <param name="value"> Aktueller Wert des Parameters</param>
        /// <param name="min"> Absulutes Minimum des Parameters</param>
        /// <param name="max"> Absolutes Maximum des Parameters </param>
        /// <param name="currentMin"> Aktuelles Minimum des Parameters</param>
        /// <param name="currentMax"> Aktuelles Maximum des Parameters</param>
        /// <param name="unit"> Einheit des Parameters </param>
        /// <param name="internStepWidth"> Schrittweite für das Gerät bzw. intern</param>
        /// <param name="stepWidth"> Schrittweite für die Anzeige</param>
        /// <param name="positionOfDecimal"> Stelle des Kommazeichens</param>
        /// <param name="defaultValue"> Standardwert/Startwert des Parameters </param>
        /// <param name="offValue"> Wert welchen der Parameter auf einen Fehlerwert bei einer Anfrage des Gerätwertes bekommt </param>
        /// <param name="autoValue"> Wert welchen der Parameter auf einen Autowert bei einer Anfrage des Gerätwertes bekommt </param>
        internal NumberFixPoint(int value, int min, int max, int currentMin, int currentMax, Unit? unit, int? internStepWidth,
                              int stepWidth, int positionOfDecimal, int? defaultValue = null, int? offValue = null, int? autoValue = null) :
            base(value, min, max, currentMin, currentMax, unit, internStepWidth, stepWidth, null, null, defaultValue, offValue, autoValue)
        {
            this.PositionOfDecimal = positionOfDecimal;
        }

        #region BaseParameter

        internal override BaseParameter GetShadowCopy()
        {
            // The copy takes only domain values and settings; user edits and device values are not
            // carried over.
            return new NumberFixPoint(this._domain.Value, this._domain.Min, this._domain.Max, this._domain.CurrentMin,
                this._domain.CurrentMax, this._domain.Unit, this.InternStepWidth, this.ExternStepWidth, this.PositionOfDecimal, this._domain.DefaultValue, this.OffValue, this.AutoValue);
        }

        internal override bool Equals(BaseParameter compare)
        {
            if (compare == null || !(compare is NumberFixPoint))
            {
                return false;
            }
            return base.Equals(compare) && (this.PositionOfDecimal == (compare as NumberFixPoint).PositionOfDecimal);
        }

        internal override Data GetParameterAsExchangeData()
        {
            return new FixPointDataParameter(this._domain.Value, this.PositionOfDecimal, this._domain.Min, this._domain.Max, this._domain.CurrentMin, this._domain.CurrentMax,
                            this._domain.Unit, this._user.Value, this._user.CurrentMin, this._user.CurrentMax, this._device.Value);
        }

        #endregion  //BaseParameter

    }
}
