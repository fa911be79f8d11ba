/*
 * Byte enum of four dependency kinds, numbered 0 to 3 in order.
 */
namespace DomainModel.ParameterModel.Definitions
{
    enum DependencyType : byte
    {
        ChangeMax, ChangeMin, RaiseValue, LowerValue
    }
}
