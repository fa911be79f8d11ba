/*
 * Two-state parameter stored as 0 or 1 at every level, with bounds fixed to 0..1. It accepts
 * BoolData or IntData, steps by setting 1 or 0 directly, and reports the requested level as
 * BoolDataParameter.
 */
using System;
using ExchangeData.Objects;
using ExchangeData.TLV;

namespace DomainModel.ParameterModel.Parameter
{
    internal class ParameterBool : BaseParameter
    {
        internal ParameterBool(Definitions.BaseLookup parent, TlvTag tag, ValuesSetName group, int defaultValue)
            : base(parent, tag, group)
        {
            for (var i = 0; i < 3; i++)
            {
                Values[i] = defaultValue;
                Maxima[i] = 1;
                Minima[i] = 0;
            }

            // Construction fails when defaultValue is outside 0..1.
            if (!Validate())
            {
                throw new InvalidOperationException();
            }
        }

        internal override Data GetExchangeData(int level)
        {
            // Any nonzero stored value at the requested level reads as true.
            var isTrue = Values[level] != 0;

            return new ExchangeData.Objects.BoolDataParameter(isTrue);
        }

        internal override void SetValue(Data newValue)
        {
            if (ReadOnly)
            {
                return;
            }

            if (newValue is BoolData)
            {
                var data = (BoolData)newValue;
                SetValue(data.Value ? 1 : 0);
            }
            else if (newValue is IntData)
            {
                var data = (IntData)newValue;
                var val = data.Value;

                // IntData must be 0 or 1 or it throws, whereas SetValue(int) stores any number.
                if (val < 0 || val > 1)
                {
                    throw new InvalidOperationException();
                }

                SetValue(val);
            }
            else
            {
                throw new InvalidOperationException();
            }
        }

        internal override void SetValue(int newValue)
        {
            if (ReadOnly)
            {
                return;
            }

            Values[0] = newValue;
        }

        /// <summary>
        /// Stepping up at 1 leaves 1, and StepDown at 0 leaves 0.
        /// </summary>
        internal override void StepUp()
        {
            SetValue(1);
        }

        internal override void StepDown()
        {
            SetValue(0);
        }
    }
}
