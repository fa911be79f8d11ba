/*
 * Byte enum numbered 0 to 10, with NoRelation as zero.
 */
namespace DomainModel.ParameterModel.Definitions
{
    enum Relation : byte
    {
        NoRelation, SelectLower, SelectHigher, Difference, Sum, Product,
        Quotient, Positive, Negative, Zero, SelectNearest
    }
}
