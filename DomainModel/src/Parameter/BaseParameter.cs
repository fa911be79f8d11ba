/*
 * Defines the contract for a parameter with a committed domain value plus optional pending user
 * and device values. Derived types implement setting each layer, comparing, committing pending
 * values into the domain, undoing them, and exporting them as exchange data.
 */
using DomainModel.Properties;
using ExchangeData.Objects;
using System;

namespace DomainModel.Parameter
{
    public abstract class BaseParameter
    {
        internal abstract SetDomainResult SetDomainValue(object newValue);

        internal abstract SetDomainResult SetDomainValuesFromOtherDomainValues(BaseParameter copyObject);

        internal abstract SetValuesResult SetUserValue(object newValue, bool ignoreConstraints = false);

        /// <summary>
        /// Not every parameter kind supports setting a whole user record; unless overridden, this
        /// throws InvalidProgramException.
        /// </summary>
        internal virtual SetValuesResult SetUserValues(NrUser structWithUserValues)
        {
            throw new System.InvalidProgramException(Resources.ParameterInvalidOperation);
        }

        internal abstract SetValuesResult SetDeviceValue(object newValue);

        internal abstract bool Equals(BaseParameter compare);

        internal abstract bool EqualsCurrentValue(object compare);

        internal abstract TakeUserChangeToDomainResult TakeUserChangeToDomain();

        internal abstract TakeDeviceChangeToDomainResult TakeDeviceChangeToDomain();

        internal abstract BaseParameter GetShadowCopy();

        internal abstract Data GetParameterAsExchangeData();

        internal abstract Data GetCurrentValueAsExchangeData();

        internal abstract Data GetDefaultValueAsExchangeData();

        internal abstract bool HasUserValueChange();

        /// <summary>
        /// By default only the user value counts; types with further user overrides, such as
        /// bounds, override this.
        /// </summary>
        internal virtual bool HasUserChange()
        {
            return this.HasUserValueChange();
        }

        internal abstract bool HasDeviceValueChange();
        internal abstract bool HasDomainDiffersDefault();
        internal abstract void UndoUserChange();

        internal abstract void UndoDeviceChange();

        internal abstract void ResetDomainValueToDefault();
    }
}
