namespace DomainModel.Properties
{
    /// <summary>
    /// Strongly typed access to the strings in Resources.resx.
    /// </summary>
    internal class Resources
    {
        private static global::System.Resources.ResourceManager resourceMan;

        private static global::System.Globalization.CultureInfo resourceCulture;

        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                {
                    resourceMan = new global::System.Resources.ResourceManager("DomainModel.Properties.Resources", typeof(Resources).Assembly);
                }

                return resourceMan;
            }
        }

        internal static global::System.Globalization.CultureInfo Culture
        {
            get { return resourceCulture; }
            set { resourceCulture = value; }
        }

        internal static string AbsoluteParameterConstrainsFailed
        {
            get { return ResourceManager.GetString("AbsoluteParameterConstrainsFailed", resourceCulture); }
        }

        internal static string AllowedValuesConstrainsFailed
        {
            get { return ResourceManager.GetString("AllowedValuesConstrainsFailed", resourceCulture); }
        }

        internal static string CurrentParameterConstrainsFailed
        {
            get { return ResourceManager.GetString("CurrentParameterConstrainsFailed", resourceCulture); }
        }

        internal static string InvalidCase
        {
            get { return ResourceManager.GetString("InvalidCase", resourceCulture); }
        }

        internal static string InvalidEventSender
        {
            get { return ResourceManager.GetString("InvalidEventSender", resourceCulture); }
        }

        internal static string InvalidParameter
        {
            get { return ResourceManager.GetString("InvalidParameter", resourceCulture); }
        }

        internal static string NoDefinitionForFirmware
        {
            get { return ResourceManager.GetString("NoDefinitionForFirmware", resourceCulture); }
        }

        internal static string ParameterCastFailed
        {
            get { return ResourceManager.GetString("ParameterCastFailed", resourceCulture); }
        }

        internal static string ParameterConstrainsUnplausible
        {
            get { return ResourceManager.GetString("ParameterConstrainsUnplausible", resourceCulture); }
        }

        internal static string ParameterInvalidOperation
        {
            get { return ResourceManager.GetString("ParameterInvalidOperation", resourceCulture); }
        }

        internal static string ParameterReadingFailed
        {
            get { return ResourceManager.GetString("ParameterReadingFailed", resourceCulture); }
        }

        internal static string SecurityLoopCounterHit
        {
            get { return ResourceManager.GetString("SecurityLoopCounterHit", resourceCulture); }
        }

        internal static string StepWidthConstrainsFailed
        {
            get { return ResourceManager.GetString("StepWidthConstrainsFailed", resourceCulture); }
        }

        internal static string UnknownEventTypeInQueue
        {
            get { return ResourceManager.GetString("UnknownEventTypeInQueue", resourceCulture); }
        }

        internal static string UnknownParameter
        {
            get { return ResourceManager.GetString("UnknownParameter", resourceCulture); }
        }

        internal static string XMLExpectedAttributeName
        {
            get { return ResourceManager.GetString("XMLExpectedAttributeName", resourceCulture); }
        }

        internal static string XMLNoDefinitionToPrefixParameter
        {
            get { return ResourceManager.GetString("XMLNoDefinitionToPrefixParameter", resourceCulture); }
        }

        internal static string XMLUnableToCastToDomainParameter
        {
            get { return ResourceManager.GetString("XMLUnableToCastToDomainParameter", resourceCulture); }
        }

        internal static string XMLUnableToCastToNumber
        {
            get { return ResourceManager.GetString("XMLUnableToCastToNumber", resourceCulture); }
        }

        internal static string XMLUnableToCastToUnit
        {
            get { return ResourceManager.GetString("XMLUnableToCastToUnit", resourceCulture); }
        }
    }
}
