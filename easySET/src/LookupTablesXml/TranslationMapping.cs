/*
 * Maps domain values such as parameters, events, units, months, user types and error codes to
 * translation entry IDs, held in one shared instance reached through Instance. The maps are filled
 * once when that instance is constructed. Changing the current language or the device identity
 * through the static properties makes the instance refresh its device-dependent translations.
 */
using System.Collections.Generic;
using DeviceLogs.Compliance;
using DeviceLogs.Discontinuous;
using easySET.Printings;
using easySET.UserManagement;
using ExchangeData.Enums;
using ExchangeData.TLV;
using TaldaLix.AbstractDataTypes;
using TaldaLix.Translation;
using System.Windows.Forms;
using ExchangeData.DeviceIdentity;

namespace easySET.LookupTablesXml
{
    partial class TranslationMapping : BaseSingleton<TranslationMapping>
    {
        #region members
        Dictionary<DataName, TranslationEntryId> _dictParaToTranslation;
        /// <summary>
        /// Unlike parameters, each event name maps to a list of translation entries, not a single
        /// one.
        /// </summary>
        Dictionary<DataName, List<TranslationEntryId>> _dictEventToTranslation;

        Dictionary<ParameterStyle, TranslationEntryId> _dictParaStyleToTranslation;
        Dictionary<EventGroupName, TranslationEntryId> _dictEntryTypeToTranslation;
        Dictionary<ParameterSetName, TranslationEntryId> _dictParaSetToTranslation;
        Dictionary<ParameterGroupName, TranslationEntryId> _dictParaGroupToTranslation;
        Dictionary<ParameterCategoryName, TranslationEntryId> _dictParaCategoryToTranslation;
        Dictionary<PrintSelection, TranslationEntryId> _dictPrintSelectionToTranslation;
        Dictionary<Unit, TranslationEntryId> _dictParaUnitToTranslation;
        Dictionary<EnumMonth, TranslationEntryId> _dictMonthToTranslation;
        Dictionary<ShortMonth, TranslationEntryId> _dictShortMonthToTranslation;
        Dictionary<ShortDay, TranslationEntryId> _dictShortDayToTranslation;
        Dictionary<ValuesActualStatusAccuData, TranslationEntryId> _dictAccuStatus;
        Dictionary<ValuesSourceOfChange, TranslationEntryId> _dictSourceOfChange;
        Dictionary<ValuesHumidifierStatus, TranslationEntryId> _dictHumidifierStatus;
        Dictionary<ValuesOfErrors, TranslationEntryId> _dictErrorValues;
        Dictionary<ValuesChargeAccuEndReason, TranslationEntryId> _dictChargeEndReason;
        Dictionary<UserType, TranslationEntryId> _dictUserTypeToTranslation;
        Dictionary<DeviceGroupName, TranslationEntryId> _dictDeviceGroupToTranslation;
        Dictionary<ScoringId, TranslationEntryId> _dictScoringIdToTranslation;
        Dictionary<GenderTypes, TranslationEntryId> _dictGenderTypes;

        /// <summary>
        /// Starts as null and is compared on each assignment so an unchanged identity causes no
        /// refresh.
        /// </summary>
        private IDeviceIdentity _currentDeviceIdentity;

        #endregion


        #region properties
        public static ThreeLetterIsoId CurrentLanguage
        {
            get { return TranslationProvider.CurrentLanguage; }
            // The provider's language is set first so the refresh that follows uses the new
            // language; this refresh runs even when the same language is assigned again.
            set {
                TranslationProvider.CurrentLanguage = value;
                Instance.ChangeDeviceDependentTranslations();
            }
        }

        /// <summary>
        /// Write-only; static object.Equals treats two nulls as equal and handles a null on either
        /// side, so assigning null twice returns early.
        /// </summary>
        public static IDeviceIdentity DeviceIdentity { set
            {
                if (Equals(Instance._currentDeviceIdentity, value))
                    return;
                Instance._currentDeviceIdentity = value;
                Instance.ChangeDeviceDependentTranslations();
            }
        }
#endregion


        /// <summary>
        /// Private, so the mapping is built only through the shared instance, with every map filled
        /// before first use.
        /// </summary>
        private TranslationMapping()
        {
            CreateTranslationMapping();
        }
    }
}
