namespace ExchangeData.Enums
{
    public enum GenderTypes
    {
        /// <summary>
        /// Na is 0, so an unset or default value reads as no gender given.
        /// </summary>
        Na,
        Male,
        Female,
        // Other names of the members above
        Undefined = Na
    }
}
