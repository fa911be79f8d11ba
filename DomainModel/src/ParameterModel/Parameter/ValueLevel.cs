/*
 * Integer indices for three value levels.
 */
namespace DomainModel.ParameterModel.Parameter
{
    static class ValueLevel
    {
        public const int Unapplied = 0;
        public const int Applied = 1;
        public const int Default = 2;
        /// <summary>
        /// Levels is one past the highest index, so it equals the count of levels.
        /// </summary>
        public const int Levels = 3;
    }
}
