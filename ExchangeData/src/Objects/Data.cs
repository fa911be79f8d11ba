/*
 * Abstract base that stores one boxed value and gives subclasses overridable hooks for copying,
 * printing and comparison.
 */
namespace ExchangeData.Objects
{
    public abstract class Data
    {
        protected object _value;

        protected Data(object value)
        {
            _value = value;
        }

        public abstract Data DeepCopy();

        public abstract override string ToString();

        public virtual object Value => _value;

        /// <summary>
        /// Object == compares references, so separately boxed equal numbers differ here; typed
        /// subclasses override it.
        /// </summary>
        public virtual bool HasSameValue(Data obj) => obj._value == _value;

        public virtual bool ValueIsTheSameAs(object value) => value == _value;

        public virtual bool HasSameExchangeDataType(Data obj) => true;
    }
}
