/*
 * Lists the outcomes named for setting values, with NoChange as zero.
 */
namespace DomainModel.Parameter
{
    enum SetValuesResult
    {
        NoChange,
        ValuesChanged,
        ValuesChangeUndone
    }
}
