using ExchangeData;
using ExchangeData.Enums;
using ExchangeData.TLV;

namespace DomainModel.ParameterModel.Definitions
{
    /// <summary>The CPAP/NIV mode lookup table</summary>
    internal class CaratPro1001 : BaseLookup
    {
        /// <summary>Constructor that initializes the lookup table</summary>
        /// <param name="setupFlags">Setup flags that control device behavior</param>
        internal CaratPro1001(int setupFlags) : base(setupFlags)
        {
        }
    }
}
