using System;

namespace ExchangeData.Objects
{
    /// <summary>
    ///     Die Klasse <see cref="StringData"/> liefert für den Austausch mit einem Gerät benötigte
    ///     Informationen zurück (Klartext).
    /// </summary>
    public class StringData : Data
    {
        /// <summary>
        ///     Konstruktor
        /// </summary>
        public StringData(string value)
            : base(value)
        {
        }

        /// <summary>
        ///     Der Wert von <see cref="Data.Value"/> wird auf den Typ <see cref="string"/> gecastet. Ist
        ///     der Value ungültig wird eine <see cref="InvalidCastException"/> geworfen.
        /// </summary>
        public string Value => (string)_value;

        /// <summary>
        ///     Gibt den <see cref="StringData.Value"/> zurück.
        /// </summary>
        public override string ToString()
        {
            // Returns null rather than an empty string when the stored value is null, because the
            // cast passes null through.
            return Value;
        }

        /// <summary>
        ///     Vergleicht die Werte auf Equilibrium.
        /// </summary>
        /// <param name="obj">Vergleichsobjekt</param>
        /// <returns>True, wenn die Werte übereinstimmen</returns>
        public sealed override bool HasSameValue(Data obj)
        {
            // Only a StringData or a subclass matches, so a StringDataParameter with the same
            // Value compares equal here.
            StringData data = obj as StringData;
            if (data != null)
                return Value == data.Value;

            return false;
        }

        /// <summary>
        ///     Stellt fest, ob die Datenobjekte den gleichen Datentyp besitzen, aber nicht auf
        ///     Equilibrium überprüft (<see cref="HasSameValue"/>)
        /// </summary>
        /// <param name="obj">Vergleichsobjekt</param>
        /// <returns>True, wenn die Objekte den selben Datentyp besitzen</returns>
        public sealed override bool HasSameExchangeDataType(Data obj)
        {
            // An exact type check: a StringDataParameter is not counted as the same exchange type
            // even though it derives from StringData.
            return obj.GetType() == typeof (StringData);
        }

        /// <summary>
        ///     Vergleicht den Wert von <see cref="Data"/> mit den übergebenen <paramref name="value"/>.
        ///     Wenn es keinen Wert gibt oder Value ungültig ist kommt es zu einer Exception.
        /// </summary>
        /// <param name="value">Vergleichswert</param>
        /// <returns>True, wenn die Werte übereinstimmen</returns>
        public override bool ValueIsTheSameAs(object value)
        {
            // Only a string argument can match; null or any other type gives false instead of
            // throwing.
            string str = value as string;
            if (str != null)
                return Value == str;

            return false;
        }

        /// <summary>
        ///     Erzeugt ein neues <see cref="StringData"/>
        /// </summary>
        /// <returns></returns>
        public override Data DeepCopy()
        {
            return new StringData(Value);
        }
    }

    /// <summary>
    /// Holds the stored value plus an optional pending user value and an optional value reported by
    /// the device; null means "no change from that side".
    /// </summary>
    public class StringDataParameter : StringData, IParameterExchangeData
    {
        public string UserValue { get; }
        public string DeviceValue { get; }

        /// <summary>
        /// A user value equal to Value is not a change, so setting the user value back to Value
        /// clears the change flag.
        /// </summary>
        public bool UserChange => UserValue != null && UserValue != Value;
        public bool DeviceChange => DeviceValue != null && DeviceValue != Value;

        /// <summary>
        /// Falls back to the stored value, so this is null only when both UserValue and Value are
        /// null.
        /// </summary>
        public string CurrentUserValue => UserValue ?? Value;
        public string CurrentDeviceValue => DeviceValue ?? Value;

        public Data CurrentUserValueAsExchangeData 
        {
            get
            {
                // Without this check, a null value would be wrapped in a StringData holding null.
                if (CurrentUserValue == null)
                    return null;

                return new StringData(CurrentUserValue);
            }
        }

        /// <summary>
        /// True if either side differs; the two changes are not reconciled here.
        /// </summary>
        public bool ValueChange => UserChange || DeviceChange;

        /// <summary>
        ///     Konstruktor
        /// </summary>
        public StringDataParameter(string value, string userValue = null, string deviceValue = null)
            : base(value)
        {
            UserValue = userValue;
            DeviceValue = deviceValue;
        }

        /// <summary>
        ///     Erzeugt ein neues <see cref="StringDataParameter"/>
        /// </summary>
        /// <returns></returns>
        public override Data DeepCopy()
        {
            return new StringDataParameter(Value, UserValue, DeviceValue);
        }

        /// <summary>
        ///     Generiert einen neuen <see cref="StringDataParameter"/> mit dem alten <see cref="UserValue"/>
        ///     als <see cref="Data.Value"/>.
        /// </summary>
        /// <returns></returns>
        public Data GetSynchUserValue()
        {
            // Promotes the user value to Value, so UserChange becomes false afterwards; if
            // UserValue is null, Value is kept.
            return new StringDataParameter(CurrentUserValue, UserValue, DeviceValue);
        }

        /// <summary>
        ///     Generiert einen neuen <see cref="StringDataParameter"/> mit dem als neuen
        ///     <see cref="UserValue"/>.
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public Data SetUserValue(object value)
        {
            // The cast throws InvalidCastException for a non-string argument; null is accepted and
            // clears the user value.
            return new StringDataParameter(Value, (string)value, DeviceValue);
        }
    }
}
