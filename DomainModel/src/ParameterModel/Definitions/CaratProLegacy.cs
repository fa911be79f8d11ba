/*
 * Defines an internal BaseLookup subclass that adds no members.
 */
namespace DomainModel.ParameterModel.Definitions
{
    internal class CaratProLegacy : BaseLookup
    {
        /// <summary>
        /// Passes setupFlags unchanged to the base constructor.
        /// </summary>
        internal CaratProLegacy(int setupFlags) : base(setupFlags)
        {
        }
    }
}
