namespace DomainModel.CaratProUtils
{
    using System.Collections.Generic;
    using ExchangeData.Enums;

    /// <summary>
    /// This class holdes those parameters wich are counter parameters
    /// </summary>
    public static class CounterParameters
    {
        /// <summary>
        /// A list which holds all counter parameters
        /// </summary>
        public static readonly List<DataName> CounterParameterList = new List<DataName>()
        { 
            DataName.CountTotalOpeningHrs, 
            DataName.CountOpeningHrs, 
            DataName.CountTotalRotationHrs, 
            DataName.CountRotationHrs,
            DataName.CountTotalRunningHrs,
            DataName.InsFlowOffset };
    }
}
