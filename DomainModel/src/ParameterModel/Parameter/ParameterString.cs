/*
 * Text parameter whose content lives in _string. The int arrays serve only as a change flag, so
 * the base HasChange, apply and discard logic can track edits. Only StringData is accepted, and
 * SetValue(int) and stepping throw.
 */
using System;
using ExchangeData.Objects;
using ExchangeData.TLV;

namespace DomainModel.ParameterModel.Parameter
{
    internal class ParameterString : BaseParameter
    {
        private string _string;

        internal ParameterString(Definitions.BaseLookup parent, TlvTag tag, ValuesSetName group, string defaultValue)
            : base(parent, tag, group)
        {
            if (defaultValue == null)
            {
                throw new InvalidOperationException();
            }

            _string = defaultValue;

            // All levels start at 0, so a new instance reports no change.
            for (var i = 0; i < 3; i++)
            {
                Values[i] = 0;
                Maxima[i] = 1;
                Minima[i] = 0;
            }
        }

        internal override Data GetExchangeData(int level)
        {
            return new ExchangeData.Objects.StringDataParameter(_string);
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

            var data = (StringData)newValue;
            var tmp = data.Value;

            // Null or identical text is ignored and leaves the flag alone.
            if (tmp == null || tmp == _string)
            {
                return;
            }

            // Sets the working flag opposite to the applied one, so HasChange reports true. For
            // example, applied 0 gives working 1.
            Values[0] = (Values[1] == 1) ? 0 : 1;
            _string = tmp;
        }

        internal override void SetValue(int newValue)
        {
            throw new InvalidOperationException();
        }

        internal override void StepUp()
        {
            throw new InvalidOperationException();
        }

        internal override void StepDown()
        {
            throw new InvalidOperationException();
        }
    }
}
