/*
 * User groups numbered 0 to 4, from Patient up to Developer.
 */
namespace ExchangeData.Enums
{
    public enum ParameterUserGroup
    {
        Patient,
        MedicalStaff,
        ServiceExtern,
        ServiceIntern,
        Developer
    }
}
