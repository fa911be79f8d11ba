using System;
using System.Collections.Generic;
using DomainModel.ParameterModel.Parameter;
using ExchangeData;
using ExchangeData.Enums;
using ExchangeData.TLV;

namespace DomainModel.ParameterModel.Definitions
{
    /// <summary>This base lookup class contains common parts which are used by more than one lookup table.
    /// Any changes within structures must be reflected between all subclasses</summary>
    internal class BaseLookup
	{
		internal ValuesPressureUnit PressureUnit { get; set; }

		internal ValuesVolumeUnit VolumeUnit { get; set; }

		/// <summary>
		/// Only the constructor sets this; it stays fixed for the life of the lookup.
		/// </summary>
		internal int SetupFlags { get; private set; }

		/// <summary>
		/// These tables are filled by subclass constructors through the AddParameter methods and
		/// direct inserts. The getters hand out the live collections, so callers can change the
		/// shared tables.
		/// </summary>
		protected readonly List<ValuesSetName> Groups = new List<ValuesSetName>();
		protected readonly Dictionary<DataName, BaseParameter> Parameters = new Dictionary<DataName, BaseParameter>();
		protected readonly Dictionary<TlvTag, int[]> AllowedValues = new Dictionary<TlvTag, int[]>();
		protected readonly Dictionary<TlvTag, Type> AllowedValueTypes = new Dictionary<TlvTag, Type>();
		/// <summary>
		/// A mode missing from this map makes GetTagsForMode return null instead of an empty list.
		/// </summary>
		protected readonly Dictionary<ValuesTherapyMode, List<TlvTag>> MapModeToParameter = new Dictionary<ValuesTherapyMode, List<TlvTag>>();
		protected readonly Dictionary<TlvTag, DisplayInfo> DisplayInfos = new Dictionary<TlvTag, DisplayInfo>();
		protected readonly Dictionary<TlvTag, Dictionary<ParameterUserGroup, EnumParaAccessRights>> AccessRights = new Dictionary<TlvTag, Dictionary<ParameterUserGroup, EnumParaAccessRights>>();
		protected readonly Dictionary<Operation, int> OperationLengths = new Dictionary<Operation, int>();
		/// <summary>
		/// Maps a tag to the tags influenced when it changes. A tag with no entry gives null from
		/// GetDependency.
		/// </summary>
		protected readonly Dictionary<TlvTag, byte[]> Dependencies = new Dictionary<TlvTag, byte[]>();

		/// <summary>Constructor that initializes the device model</summary>
		/// <param name="setupFlags">Setup flags that control device behavior</param>
		protected BaseLookup(int setupFlags)
		{
			// Defaults until the caller picks other units. GetUnit, GetDecimalPlaces and
			// GetDivisor read these on every call, so a change takes effect at once.
			PressureUnit = ValuesPressureUnit.PressureUnit_cmH2O;
			VolumeUnit = ValuesVolumeUnit.VolumeUnit_ml;
			SetupFlags = setupFlags;
		}

		/// <summary>Returns the list of all existing parameters</summary>
		/// <returns>A list of parameters</returns>
		internal Dictionary<DataName, BaseParameter> GetParameters()
		{
			return Parameters;
		}

		/// <summary>Gets the list of parameter groups</summary>
		/// <returns>A list of parameter group names</returns>
		internal List<ValuesSetName> GetGroups()
		{
			return Groups;
		}

		/// <summary>Finds all tags associated to a certain mode</summary>
		/// <param name="mode">The therapy mode</param>
		/// <returns>List of parameters or null if the mode is not allowed or has no valid setting</returns>
		internal List<TlvTag> GetTagsForMode(ValuesTherapyMode mode)
		{
			if (!MapModeToParameter.ContainsKey(mode))
			{
				return null;
			}
			return MapModeToParameter[mode];
		}

        /// <summary>Get a parameter represented by the DataName</summary>
        /// <param name="parameter">DataName of the parameter</param>
        /// <returns>Parameter or null</returns>
       	internal BaseParameter GetParameter(DataName parameter)
        {
            if (!Parameters.ContainsKey(parameter))
            {
                return null;
            }
            return Parameters[parameter];
        }

        /// <summary>Gets the communication unit for the parameter</summary>
        /// <param name="parameter">Name of the parameter</param>
        /// <returns>Unit of the parameter</returns>
        internal ValuesParameterUnit GetUnit(DataName parameter)
		{
			return GetUnit(parameter.GetTlvTag());
		}

		/// <summary>Gets the communication unit for the parameter</summary>
		/// <param name="tag">Offset or name of the parameter</param>
		/// <returns>Unit of the parameter</returns>
		internal ValuesParameterUnit GetUnit(TlvTag tag)
		{
			if (DisplayInfos.ContainsKey(tag))
			{
				// Pressure and volume settings take their unit from the chosen PressureUnit or
				// VolumeUnit rather than the table entry. The pressure flag is checked first, so
				// it wins if both flags are set.
				if (DisplayInfos[tag].Flags.HasFlag(Display.PressureValue))
				{
					return PressureUnit.GetParameterUnit();
				}
				if (DisplayInfos[tag].Flags.HasFlag(Display.VolumeValue))
				{
					return VolumeUnit.GetParameterUnit();
				}
				else
				{
					return DisplayInfos[tag].Unit;
				}
			}
			// A tag with no display info yields the enum value 0.
			return 0;
		}

		/// <summary>Gets the decimal places to used by the GUI</summary>
		/// <param name="parameter">Name of the parameter</param>
		/// <returns>Decimal places of the parameter</returns>
		internal int GetDecimalPlaces(DataName parameter)
		{
			return GetDecimalPlaces(parameter.GetTlvTag());
		}

		/// <summary>Gets the decimal places to used by the GUI</summary>
		/// <param name="tag">Name of the parameter</param>
		/// <returns>Decimal places of the parameter</returns>
		internal int GetDecimalPlaces(TlvTag tag)
		{
			if (DisplayInfos.ContainsKey(tag))
			{
				// A volume shown in litres is displayed without decimals; in millilitres the
				// table's own decimal places apply.
				if (DisplayInfos[tag].Flags.HasFlag(Display.VolumeValue) && VolumeUnit == ValuesVolumeUnit.VolumeUnit_l)
				{
					return 0;
				}
				else
				{
					return DisplayInfos[tag].DecimalPlace;
				}
			}
			return 0;
		}

		/// <summary>Gets the divisor to calculate the unit to used by the GUI</summary>
		/// <param name="parameter">Name of the parameter</param>
		/// <returns>The divisor to use for communication</returns>
		internal int GetDivisor(DataName parameter)
		{
			return GetDivisor(parameter.GetTlvTag());
		}

		/// <summary>Gets the divisor to calculate the unit to used by the GUI</summary>
		/// <param name="tag">Offset or name of the parameter</param>
		/// <returns>The divisor to use for communication</returns>
		internal int GetDivisor(TlvTag tag)
		{
			if (DisplayInfos.ContainsKey(tag))
			{
				// A volume in litres uses divisor 1, so the table divisor only applies in
				// millilitres. Keep this in step with GetDecimalPlaces, or displayed values are
				// scaled wrongly.
				if (DisplayInfos[tag].Flags.HasFlag(Display.VolumeValue) && VolumeUnit == ValuesVolumeUnit.VolumeUnit_l)
				{
					return 1;
				}
				else
				{
					return DisplayInfos[tag].Divisor;
				}
			}
			return 1;
		}

		/// <summary>Gets the display flags</summary>
		/// <param name="parameter">Name of the parameter</param>
		/// <returns>Display flags of the parameter</returns>
		internal Display GetDisplayFlags(DataName parameter)
		{
			return GetDisplayFlags(parameter.GetTlvTag());
		}

		/// <summary>Gets the display flags</summary>
		/// <param name="tag">Offset or name of the parameter</param>
		/// <returns>Display flags of the parameter</returns>
		internal Display GetDisplayFlags(TlvTag tag)
		{
			if (!DisplayInfos.ContainsKey(tag))
			{
				return Display.NoFlags;
			}
			return DisplayInfos[tag].Flags;
		}

		/// <summary>Gets additional display info that should accompany a setting on the gui</summary>
		/// <param name="parameter">Name of the parameter</param>
		/// <returns>Additional display info or null</returns>
		internal DisplayInfo GetDisplayInfo(DataName parameter)
		{
			return GetDisplayInfo(parameter.GetTlvTag());
		}

		/// <summary>Gets additional display info that should accompany a setting on the gui</summary>
		/// <param name="tag">Offset or name of the parameter</param>
		/// <returns>Additional display info or null</returns>
		internal DisplayInfo GetDisplayInfo(TlvTag tag)
		{
			if (!DisplayInfos.ContainsKey(tag))
			{
				return null;
			}
			return DisplayInfos[tag];
		}

		/// <summary>Gets a list of dependencies - tags that are influenced when changing the given tag</summary>
		/// <param name="tag">Tag</param>
		/// <returns>List of tags</returns>
		internal byte[] GetDependency(TlvTag tag)
		{
			if (!Dependencies.ContainsKey(tag))
			{
				return null;
			}
			return Dependencies[tag];
		}

		/// <summary>Get the length for an operation</summary>
		/// <param name="operation">Desired operation</param>
		/// <returns>Length for the operation</returns>
		internal int GetOperationLength(Operation operation)
		{
			// Throws KeyNotFoundException when the subclass has not registered a length for the
			// operation.
			return OperationLengths[operation];
		}

		/// <summary>Gets the type of an enum used for a parameter</summary>
		/// <param name="parameter">Parameter enum</param>
		/// <returns>Type of the enum</returns>
		internal Type GetEnumType(DataName parameter)
		{
			// Only parameters whose tag has a registered enum type return a type; all others
			// return null.
			TlvTag commTag = parameter.GetTlvTag();
			if (!AllowedValueTypes.ContainsKey(commTag))
			{
				return null;
			}
			return AllowedValueTypes[commTag];
		}

		/// <summary>Gets the access rights of a user group for a parameter</summary>
		/// <param name="parameter">Name of the parameter</param>
		/// <param name="userGroup">User group</param>
		/// <returns>Access rights of the user group for the parameter</returns>
		internal EnumParaAccessRights GetAccessRights(DataName parameter, ParameterUserGroup userGroup)
		{
			TlvTag tag = parameter.GetTlvTag();
			// A parameter not defined for this device is reported as not available, before any
			// access table lookup.
			if (!Parameters.ContainsKey(parameter))
			{
				return EnumParaAccessRights.Invisible;
			}
			// A defined parameter with no rights entry for the group falls back to display-only
			// access.
			if (!AccessRights.ContainsKey(tag) || !AccessRights[tag].ContainsKey(userGroup))
			{
				// unknown parameters default to can only displayed
				return EnumParaAccessRights.Read;
			}
			return AccessRights[tag][userGroup];
		}

        #region creator

        protected void AddParameter(TlvTag tag, ValuesSetName group, Enum defaultValue, bool readOnly = false)
        {
            // Tags with no DataName for this group are skipped silently. Adding the same tag and
            // group twice makes Parameters.Add throw ArgumentException.
            DataName parameter = Conversions.GetDataName(tag, group);
            if (parameter == DataName.NONE)
            {
                return;
            }
            // The enum default is stored as its numeric value via the "d" format. AllowedValues
            // must already hold an entry for the tag, otherwise the indexer throws
            // KeyNotFoundException, so a subclass fills AllowedValues before adding enum
            // parameters.
            var bp = new ParameterEnum(this, tag, group, int.Parse(defaultValue.ToString("d")), AllowedValues[tag])
            {
                ReadOnly = readOnly,
            };
            Parameters.Add(parameter, bp);
        }

        /// <summary>
        /// The arguments go in the order max, min, step. Swapping max and min compiles without
        /// error, since both are int.
        /// </summary>
        protected void AddParameter(TlvTag tag, ValuesSetName group, int defaultValue, int max, int min, int step, bool readOnly = false)
        {
            DataName parameter = Conversions.GetDataName(tag, group);
            if (parameter == DataName.NONE)
            {
                return;
            }
            var bp = new ParameterNumber(this, tag, group, defaultValue, max, min, step)
            {
                ReadOnly = readOnly,
            };
            Parameters.Add(parameter, bp);
        }

        protected void AddParameter(TlvTag tag, ValuesSetName group, int defaultValue, int max, int min, int step, SwitchType switchType, bool readOnly = false)
        {
            DataName parameter = Conversions.GetDataName(tag, group);
            if (parameter == DataName.NONE)
            {
                return;
            }
            var bp = new ParameterNumberSwitchable(this, tag, group, defaultValue, max, min, step, switchType)
            {
                ReadOnly = readOnly,
            };
            Parameters.Add(parameter, bp);
        }

        protected void AddParameter(TlvTag tag, ValuesSetName group, bool defaultValue, bool readOnly = false)
        {
            DataName parameter = Conversions.GetDataName(tag, group);
            if (parameter == DataName.NONE)
            {
                return;
            }
            // Boolean defaults are stored as 1 for true and 0 for false.
            var bp = new ParameterBool(this, tag, group, defaultValue ? 1 : 0)
            {
                ReadOnly = readOnly,
            };
            Parameters.Add(parameter, bp);
        }

        /// <summary>
        /// Values past threshold use secStep, secDecimalPlaces, secDivisor and secUnit in place of
        /// the primary step and display info.
        /// </summary>
        protected void AddParameter(TlvTag tag, ValuesSetName group, int defaultValue, int max, int min, int step, int threshold, int secStep, int secDecimalPlaces, int secDivisor, ValuesParameterUnit secUnit, SwitchType switchType, bool readOnly = false)
        {
            DataName parameter = Conversions.GetDataName(tag, group);
            if (parameter == DataName.NONE)
            {
                return;
            }
            var bp = new ParameterNumberDualStep(this, tag, group, defaultValue, max, min, step, threshold, secStep, secDecimalPlaces, secDivisor, secUnit, switchType)
            {
                ReadOnly = readOnly,
            };
            Parameters.Add(parameter, bp);
        }

        protected void AddParameter(TlvTag tag, ValuesSetName group, DateTime max, DateTime min, bool ticks = false, bool readOnly = false)
        {
            DataName parameter = Conversions.GetDataName(tag, group);
            if (parameter == DataName.NONE)
            {
                return;
            }
            // The parameter is built with min passed as its default as well as its lower limit, so
            // a timestamp setting starts at the earliest allowed value.
            var bp = new ParameterTimeStamp(this, tag, group, min, max, min, ticks)
            {
                ReadOnly = readOnly,
            };
            Parameters.Add(parameter, bp);
        }

        protected void AddParameter(TlvTag tag, ValuesSetName group, string defaultValue, bool readOnly = false)
        {
            DataName parameter = Conversions.GetDataName(tag, group);
            if (parameter == DataName.NONE)
            {
                return;
            }
            var bp = new ParameterString(this, tag, group, defaultValue)
            {
                ReadOnly = readOnly,
            };
            Parameters.Add(parameter, bp);
        }

        /// <summary>
        /// A counter runs from start up to limit and has no step or default.
        /// </summary>
        protected void AddParameter(TlvTag tag, ValuesSetName group, int start, int limit, bool readOnly = false)
        {
            DataName parameter = Conversions.GetDataName(tag, group);
            if (parameter == DataName.NONE)
            {
                return;
            }
            var bp = new ParameterCounter(this, tag, group, start, limit)
            {
                ReadOnly = readOnly,
            };
            Parameters.Add(parameter, bp);
        }

        #endregion
    }
}
