/*
 * Three switch kinds, with NoSwitch as zero and as the default.
 */
namespace DomainModel.ParameterModel.Parameter
{
    enum SwitchType
    {
        NoSwitch, OffSwitch, AutoSwitch
    }
}
