using System;
using ExchangeData.Enums;

namespace ExchangeData.Objects
{
    /// <summary>
    ///     Die Klasse <see cref="IntData" /> liefert für den Austausch mit einem Gerät
    ///     benötigte Informationen zurück.
    /// </summary>
    public class IntData : Data, IUnit
    {
        /// <summary>
        ///     Konstruktor
        /// </summary>
        public IntData(int value, Unit? unit)
            : base(value)
        {
            // Unit may be null; ToString then prints only the number.
            Unit = unit;
        }

        /// <summary>
        ///     Gibt den Wert <see cref="Data.Value" /> zurück. Der Tryp wird von <see cref="object" />
        ///     auf den Typ <see cref="int" /> gecastet. Ist der Value ungültig wird eine
        ///     <see cref="InvalidCastException" /> geworfen.
        /// </summary>
        public IntData(int value)
            : this(value, null)
        {
        }

        public int Value => (int)_value;

        /// <summary>
        ///     Das Feld <see cref="IUnit.Unit" /> enhält bei Umweltsensoren die Maßeinheit.
        /// </summary>
        public Unit? Unit { get; protected set; }

        /// <summary>
        ///     Liefert eine Textbeschreibung von <see cref="Value" />
        /// </summary>
        public override string ToString()
        {
            // Example: Value 21 with a unit prints "21 " followed by the unit name; without a unit
            // it prints "21".
            string tmp = Unit.HasValue ? " " + Unit : string.Empty;
            return Value + tmp;
        }

        /// <summary>
        ///     Vergleicht die Werte auf Equilibrium.
        /// </summary>
        /// <param name="obj">Vergleichsobjekt</param>
        /// <returns>True, wenn die Werte übereinstimmen</returns>
        public sealed override bool HasSameValue(Data obj)
        {
            // The unit is ignored, so 5 in one unit equals 5 in another unit.
            if (!(obj is IntData))
                return false;

            return (Value == ((IntData)obj).Value);
        }

        /// <summary>
        ///     Stellt fest, ob die Datenobjekte den gleichen Datentyp besitzen, aber nicht auf
        ///     Equilibrium überprüft (<see cref="HasSameValue" />)
        /// </summary>
        /// <param name="obj">Vergleichsobjekt</param>
        /// <returns>True, wenn die Objekte den selben Datentyp besitzen</returns>
        public sealed override bool HasSameExchangeDataType(Data obj)
        {
            // An exact type check, so a derived type never counts as IntData here.
            return obj.GetType() == typeof (IntData);
        }

        /// <summary>
        ///     Vergleicht den Wert von <see cref="Data" /> mit den übergebenen
        ///     <paramref name="value" />. Wenn es keinen Wert gibt oder Value ungültig ist kommt es
        ///     zu einer Exception.
        /// </summary>
        /// <param name="value">Vergleichswert</param>
        /// <returns>True, wenn die Werte übereinstimmen</returns>
        public sealed override bool ValueIsTheSameAs(object value)
        {
            // The argument must be a boxed int exactly; a long or short with the same number gives
            // false.
            return value != null && value.GetType() == typeof (int) && Value == (int)value;
        }

        /// <summary>
        ///     Erzeugt ein neues <see cref="IntData" />
        /// </summary>
        /// <returns></returns>
        public override Data DeepCopy()
        {
            return new IntData(Value, Unit);
        }
    }
}
