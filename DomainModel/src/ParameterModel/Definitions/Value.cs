/*
 * Byte enum numbered 0 to 3, with Current as zero.
 */
namespace DomainModel.ParameterModel.Definitions
{
    enum Value : byte
    {
        Current, AbsMax, AbsMin, Step
    }
}
