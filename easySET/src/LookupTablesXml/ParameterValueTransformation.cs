using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

using easySET.Properties;
using easySET.Views;
using easySET.Views.ParameterViews;

using DomainModel;

using ExchangeData.Objects;
using ExchangeData.Enums;
using ExchangeData.TLV;

using DorneMex.LayoutControls;

using TaldaLix.Translation;

using log4net;

namespace easySET.LookupTablesXml
{
    public static class ParameterValueTransformation
    {
        private static readonly ILog Log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        private static readonly Dictionary<ParaValueName, TranslationEntryId> _dictParaEnumValueToTranslationId = new Dictionary<ParaValueName, TranslationEntryId>
                                                                                        {
                                                                                            {ParaValueName.SwitchOff, TranslationEntryId.OFF},
                                                                                            {ParaValueName.SwitchAuto, TranslationEntryId.AUTO},
                                                                                            {ParaValueName.PressureBCPAP, TranslationEntryId.CPAPKey},
                                                                                            {ParaValueName.TherModeCPAP, TranslationEntryId.Cpap_},
                                                                                            {ParaValueName.TherModeVPSV, TranslationEntryId.PressureSupport},
                                                                                            {ParaValueName.TriggerOptionPressure, TranslationEntryId.Sensitivity},
                                                                                            {ParaValueName.TriggerOptionFlow, TranslationEntryId.PressureshortSensitivityShort},
                                                                                            {ParaValueName.Home, TranslationEntryId.Home},
                                                                                            {ParaValueName.Clinic, TranslationEntryId.Clinic},
                                                                                            {ParaValueName.IPAPMin, TranslationEntryId.IPAPMin},
                                                                                            {ParaValueName.IPAPMax, TranslationEntryId.IPAPMax},
                                                                                            {ParaValueName.EPAPMin, TranslationEntryId.ExpiratoryPressureMin},
                                                                                            {ParaValueName.EPAPMax, TranslationEntryId.ExpiratoryPressureMax},
                                                                                            {ParaValueName.EPAPAuto, TranslationEntryId.ExpiratoryPressure},
                                                                                            {ParaValueName.SlopeShapeSteep, TranslationEntryId.Steep},
                                                                                            {ParaValueName.SlopeShapeConcave, TranslationEntryId.Concave},
                                                                                            {ParaValueName.SlopeShapeConvex, TranslationEntryId.Convex},
                                                                                            {ParaValueName.SlopeShapeLinear, TranslationEntryId.Linear},
                                                                                            {ParaValueName.SlopeShapeGlobular, TranslationEntryId.Globular},
                                                                                            {ParaValueName.RampSpeedSlow, TranslationEntryId.Slow},
                                                                                            {ParaValueName.RampSpeedMedium, TranslationEntryId.Moderate},
                                                                                            {ParaValueName.RampSpeedFast, TranslationEntryId.Fast},
                                                                                            {ParaValueName.RampSpeedAuto, TranslationEntryId.Automatic},
                                                                                            {ParaValueName.RampHigh, TranslationEntryId.RampIntensityHigh},
                                                                                            {ParaValueName.RampMed, TranslationEntryId.RampIntensityMedium},
                                                                                            {ParaValueName.RampLow, TranslationEntryId.RampIntensityLow},
                                                                                            {ParaValueName.Cooling, TranslationEntryId.Cooling},
                                                                                            {ParaValueName.Warming, TranslationEntryId.Warming},
                                                                                            {ParaValueName.NotStarted, TranslationEntryId.NotStarted},
                                                                                            {ParaValueName.FilterBacteria, TranslationEntryId.BacterialFilter},
                                                                                            {ParaValueName.FilterPollenDust, TranslationEntryId.PollenDustFilter},
                                                                                            {ParaValueName.SlopeShapeClassSteep, TranslationEntryId.Steep},
                                                                                            {ParaValueName.SlopeShapeClassConcave, TranslationEntryId.Concave},
                                                                                            {ParaValueName.SlopeShapeClassExponential, TranslationEntryId.Exponential},
                                                                                            {ParaValueName.SlopeShapeClassLinear, TranslationEntryId.Linear},
                                                                                            {ParaValueName.OrientationLandscape, TranslationEntryId.Landscape},
                                                                                            {ParaValueName.OrientationPortrait, TranslationEntryId.Portrait},
                                                                                            {ParaValueName.Off, TranslationEntryId.OFF},
                                                                                            {ParaValueName.On, TranslationEntryId.LANGUAGE_TYPE_ON},
                                                                                            {ParaValueName.SwitchingStateOn, TranslationEntryId.OnSwitchingState1D},
                                                                                            {ParaValueName.SwitchingStateOff, TranslationEntryId.OffSwitchingState3E},
                                                                                            {ParaValueName.SwitchingStateAuto, TranslationEntryId.AutoKey},
                                                                                            {ParaValueName.BreathOrienting, TranslationEntryId.BreathOrienting},
                                                                                            {ParaValueName.InspirationRamp, TranslationEntryId.InspirationRamp},
                                                                                            {ParaValueName.SwitchInactive, TranslationEntryId.OFF},
                                                                                            {ParaValueName.SwitchActive, TranslationEntryId.Active},
                                                                                            {ParaValueName.SwitchActiveDeviceWritten, TranslationEntryId.ActiveDeviceWritten},
                                                                                            {ParaValueName.SwitchingStateUnknown, TranslationEntryId.Undefined},
                                                                                            {ParaValueName.DisplayDurationNoOn, TranslationEntryId.NoLightOn},
                                                                                            {ParaValueName.DisplayDuration1Minutes, TranslationEntryId.OneMinute},
                                                                                            {ParaValueName.DisplayDuration2Minutes, TranslationEntryId.TwoMinutes},
                                                                                            {ParaValueName.DisplayDuration3Minutes, TranslationEntryId.ThreeMinutes},
                                                                                            {ParaValueName.DisplayDuration4Minutes, TranslationEntryId.FourMinutes},
                                                                                            {ParaValueName.DisplayDuration5Minutes, TranslationEntryId.FiveMinutes},
                                                                                            {ParaValueName.DisplayDurationDontLightOnContinuallly, TranslationEntryId.LightOnContinually},
                                                                                            {ParaValueName.HumSpeedOff, TranslationEntryId.OFF},
                                                                                            {ParaValueName.HumSpeedSlow, TranslationEntryId.HumidifierSpeedSlow},
                                                                                            {ParaValueName.HumSpeedMed, TranslationEntryId.HumidifierSpeedModerate},
                                                                                            {ParaValueName.HumSpeedFast, TranslationEntryId.HumidifierSpeedFast},
                                                                                            {ParaValueName.LangENG, TranslationEntryId.English},
                                                                                            {ParaValueName.LangDEU, TranslationEntryId.German},
                                                                                            {ParaValueName.LangITA, TranslationEntryId.Italian},
                                                                                            {ParaValueName.LangPOL, TranslationEntryId.Polish},
                                                                                            {ParaValueName.LangSPA, TranslationEntryId.Spanish},
                                                                                            {ParaValueName.LangELL, TranslationEntryId.Greek},
                                                                                            {ParaValueName.LangTUR, TranslationEntryId.Turkish},
                                                                                            {ParaValueName.LangCN, TranslationEntryId.Chinese},
                                                                                            {ParaValueName.LangFRS, TranslationEntryId.French},
                                                                                            {ParaValueName.LangPTG, TranslationEntryId.Portuguese},
                                                                                            {ParaValueName.LangRUS, TranslationEntryId.Russian},
                                                                                            {ParaValueName.LangDAN, TranslationEntryId.Undefined},
                                                                                            {ParaValueName.LangLIT, TranslationEntryId.Undefined},
                                                                                            {ParaValueName.LangCZE, TranslationEntryId.Undefined},
                                                                                            {ParaValueName.LangSLV, TranslationEntryId.Undefined},
                                                                                            {ParaValueName.LangHUN, TranslationEntryId.Undefined},
                                                                                            {ParaValueName.LangBG01, TranslationEntryId.Undefined},
                                                                                            {ParaValueName.CableTypeNotLockable, TranslationEntryId.Undefined},
                                                                                            {ParaValueName.CableTypeLockable, TranslationEntryId.Undefined},
                                                                                            {ParaValueName.CableTypeNotAvailable, TranslationEntryId.Undefined},
                                                                                            {ParaValueName.AutoOff, TranslationEntryId.OFF},
                                                                                            {ParaValueName.AccuDataReadAndWritten, TranslationEntryId.Undefined},
                                                                                            {ParaValueName.AccuDataNotReadNotWritten, TranslationEntryId.Undefined},
                                                                                            {ParaValueName.AccuDataOnlyRead, TranslationEntryId.Undefined},
                                                                                            {ParaValueName.ModeContext, TranslationEntryId.Undefined},
                                                                                            {ParaValueName.ModeTube, TranslationEntryId.Undefined},
                                                                                            {ParaValueName.PressureHold, TranslationEntryId.Undefined},
                                                                                            {ParaValueName.Hold, TranslationEntryId.Undefined},
                                                                                            {ParaValueName.HumSpeedAutoHigh, TranslationEntryId.AdaptiveHigh},
                                                                                            {ParaValueName.HumSpeedAutoMed, TranslationEntryId.AdaptiveMedium},
                                                                                            {ParaValueName.HumSpeedAutoLow, TranslationEntryId.AdaptiveLow},
                                                                                            {ParaValueName.HumSpeedCoolHigh, TranslationEntryId.AdaptiveHigh},
                                                                                            {ParaValueName.HumSpeedCoolMed, TranslationEntryId.AdaptiveMedium},
                                                                                            {ParaValueName.HumSpeedCoolLow, TranslationEntryId.AdaptiveLow},
                                                                                            {ParaValueName.StatusVisibilityOff, TranslationEntryId.OFF},
                                                                                            {ParaValueName.StatusVisibilityPerformEachTherapy, TranslationEntryId.ShowAllTheTime},
                                                                                            {ParaValueName.StatusVisibilityPerformEveryFourthTherapy, TranslationEntryId.ShowEveryFourthTherapy},
                                                                                            {ParaValueName.IntensityOff, TranslationEntryId.OFF},
                                                                                            {ParaValueName.IntensityHigh, TranslationEntryId.AdaptiveHigh},
                                                                                            {ParaValueName.IntensityMed, TranslationEntryId.AdaptiveMedium},
                                                                                            {ParaValueName.IntensityLow, TranslationEntryId.AdaptiveLow},
                                                                                            {ParaValueName.EcgOff, TranslationEntryId.OFF},
                                                                                            {ParaValueName.EcgOn, TranslationEntryId.OnKey},
                                                                                            {ParaValueName.EcgNotAvailable, TranslationEntryId.NotAvailable},
                                                                                            {ParaValueName.TimeSlow, TranslationEntryId.SlowShapeSlow},
                                                                                            {ParaValueName.TimeFast, TranslationEntryId.SlowShapeFast},
                                                                                            {ParaValueName.VolumeLoud, TranslationEntryId.Med3DrahtMed2Volume3},
                                                                                            {ParaValueName.VolumeSoft, TranslationEntryId.Med3DrahtMed2Volume2},
                                                                                            {ParaValueName.VolumeVerySoft, TranslationEntryId.Med3DrahtMed2Volume1},
                                                                                            {ParaValueName.DispenserCombi, TranslationEntryId.DispCombiMed3},
                                                                                            {ParaValueName.DispenserWick, TranslationEntryId.DispWick},
                                                                                            {ParaValueName.DispenserMed3, TranslationEntryId.DispMed3},
                                                                                            {ParaValueName.DispenserCatch, TranslationEntryId.MaskDetention},
                                                                                            {ParaValueName.DispenserCarWash, TranslationEntryId.VehicleWash},
                                                                                            {ParaValueName.DispenserFlowGenerator, TranslationEntryId.FlowGeneratorLowerCaseG},
                                                                                            {ParaValueName.TherapyMode_CPAP, TranslationEntryId.ParaSetCpap}, {ParaValueName.TherapyMode_APAP, TranslationEntryId.ParaSetApap}, {ParaValueName.TherapyMode_BILEVEL_S, TranslationEntryId.ParaSetS}, {ParaValueName.TherapyMode_BILEVEL_T, TranslationEntryId.ParaSetT}, {ParaValueName.TherapyMode_BILEVEL_ST, TranslationEntryId.ParaSetST}, {ParaValueName.TherapyMode_AUTO_BILEVEL, TranslationEntryId.ParaSetAutoBilevel},
                                                                                            {ParaValueName.PressureEdgeFlatest, TranslationEntryId.PressureEdgeFlatest}, {ParaValueName.PressureEdgeFlattened, TranslationEntryId.PressureEdgeFlattened}, {ParaValueName.PressureEdgeNormal, TranslationEntryId.PressureEdgeNormal}, {ParaValueName.PressureEdgeSteepened, TranslationEntryId.PressureEdgeSteepened}, {ParaValueName.PressureEdgeSteepest, TranslationEntryId.PressureEdgeSteepest},
                                                                                            {ParaValueName.StartStopAutomaticOff, TranslationEntryId.ParaValueOff}, {ParaValueName.StartStopAutomaticStart, TranslationEntryId.ParaValueStart}, {ParaValueName.StartStopAutomaticStop, TranslationEntryId.StartStopAutomaticStop}, {ParaValueName.StartStopAutomaticStartStop, TranslationEntryId.ParaValueStartStop},
                                                                                            {ParaValueName.FlexLevelOff, TranslationEntryId.ParaValueOff}, {ParaValueName.FlexLevelLow, TranslationEntryId.ParaValueFlexLow}, {ParaValueName.FlexLevelNormal, TranslationEntryId.ParaValueFlexNormal}, {ParaValueName.FlexLevelHigh, TranslationEntryId.ParaValueFlexHigh},
                                                                                            {ParaValueName.StartLevel_Low, TranslationEntryId.Low}, {ParaValueName.StartLevel_Mid, TranslationEntryId.Mid}, {ParaValueName.StartLevel_High, TranslationEntryId.High}, {ParaValueName.ObstructionDetectSensitivity_Low, TranslationEntryId.Low}, {ParaValueName.ObstructionDetectSensitivity_Mid, TranslationEntryId.Mid}, {ParaValueName.ObstructionDetectSensitivity_High, TranslationEntryId.High},
                                                                                            {ParaValueName.TherapySet_1, TranslationEntryId.ParaSetValueSet1}, {ParaValueName.TherapySet_2, TranslationEntryId.ParaSetValueSet2}, {ParaValueName.TherapySet_3, TranslationEntryId.ParaSetValueSet3}, {ParaValueName.User_Patient, TranslationEntryId.Patient}, {ParaValueName.User_Service, TranslationEntryId.ParaSetService},
                                                                                            {ParaValueName.PressureUnit_hPa, TranslationEntryId.UnitHectoPascal}, {ParaValueName.PressureUnit_mBar, TranslationEntryId.UnitMilliBar}, {ParaValueName.PressureUnit_cmH2O, TranslationEntryId.UnitCentimeterOfH2O}, {ParaValueName.VolumeUnit_l, TranslationEntryId.UnitLiter}, {ParaValueName.VolumeUnit_ml, TranslationEntryId.UnitMilliLiter},
                                                                                            {ParaValueName.MeasureBoxNoData, TranslationEntryId.CommonNoDataAvailable}, {ParaValueName.MeasureBoxPressureAtMask, TranslationEntryId.PsgMaskPressure}, {ParaValueName.MeasureBoxPressureMin, TranslationEntryId.ParaPressureMin}, {ParaValueName.MeasureBoxPressureMAP, TranslationEntryId.ReportAveragePressure}, {ParaValueName.MeasureBoxLeakage, TranslationEntryId.CvLeakage}, {ParaValueName.MeasureBoxFrequency, TranslationEntryId.StatFrequency},
                                                                                            {ParaValueName.StandbyScreen_ON, TranslationEntryId.ParaValueScreenModeStandby}, {ParaValueName.NightScreen_ON, TranslationEntryId.ParaValueScreenModeNight1}, {ParaValueName.NightScreen_ON_with_Measurements, TranslationEntryId.ParaValueScreenModeNight2}, {ParaValueName.MaskLeakageType1, TranslationEntryId.ParaValueMaskType1}, {ParaValueName.MaskLeakageType2, TranslationEntryId.ParaValueMaskType2}, {ParaValueName.MaskLeakageType3, TranslationEntryId.ParaValueMaskType3},
                                                                                            {ParaValueName.English, TranslationEntryId.ParaValueLanguageEnglish}, {ParaValueName.German, TranslationEntryId.ParaValueLanguageGerman}, {ParaValueName.Italian, TranslationEntryId.ParaValueLanguageItalian}, {ParaValueName.Greek, TranslationEntryId.ParaValueLanguageGreek}, {ParaValueName.Polish, TranslationEntryId.ParaValueLanguagePolish}, {ParaValueName.Turkish, TranslationEntryId.ParaValueLanguageTurkish}, {ParaValueName.Spanish, TranslationEntryId.ParaValueLanguageSpanish}, {ParaValueName.Chinese, TranslationEntryId.ParaValueLanguageChinese},
                                                                                            {ParaValueName.VDF_YearMonthDay, TranslationEntryId.ParaValueDateFormatYmd}, {ParaValueName.VDF_DayMonthYear, TranslationEntryId.ParaValueDateFormatDmy}, {ParaValueName.VDF_MonthDayYear, TranslationEntryId.ParaValueDateFormatMdy}, {ParaValueName.VDD_Dash, TranslationEntryId.ParaValueDateDelimiterDash}, {ParaValueName.VDD_Dot, TranslationEntryId.ParaValueDateDelimiterDot}, {ParaValueName.VDD_Slash, TranslationEntryId.ParaValueDateDelimiterSlash},
                                                                                            {ParaValueName.TherapyMode_PCV, TranslationEntryId.ParaSetPcv}, {ParaValueName.TherapyMode_APCV, TranslationEntryId.ParaSetApcv}, {ParaValueName.TherapyMode_PSV, TranslationEntryId.ParaSetPsv}, {ParaValueName.TherapyMode_PSVS, TranslationEntryId.ParaSetPsvs}, {ParaValueName.TherapyMode_PSIMV, TranslationEntryId.ParaSetSimvp}, {ParaValueName.TherapyMode_VSIMV, TranslationEntryId.ParaSetSimvv}, {ParaValueName.TherapyMode_VCV, TranslationEntryId.ParaSetVcv}, {ParaValueName.TherapyMode_AVCV, TranslationEntryId.ParaSetAvcv}, {ParaValueName.TherapyMode_CPF, TranslationEntryId.TherapyMode_CPF},
                                                                                            {ParaValueName.Sigh_Off, TranslationEntryId.ParaValueOff}, {ParaValueName.Sigh_Inspiration, TranslationEntryId.Sigh_Inspiration}, {ParaValueName.PressureIncrease, TranslationEntryId.PressureIncrease}, {ParaValueName.TidalVolumeMultiplication, TranslationEntryId.TidalVolumeMultiplication},
                                                                                            {ParaValueName.French, TranslationEntryId.ParaValueLanguageFrench}, {ParaValueName.Portuguese, TranslationEntryId.ParaValueLanguagePortuguese}, {ParaValueName.PressureUnit_mmHg, TranslationEntryId.UnitMillimeterOfMercury}, {ParaValueName.Ul, TranslationEntryId.Ul}, {ParaValueName.User_Doctor, TranslationEntryId.PatDoctor}, {ParaValueName.User_NursingStaff, TranslationEntryId.User_NursingStaff}, {ParaValueName.None, TranslationEntryId.None},
                                                                                            {ParaValueName.MeasureBoxFiO2, TranslationEntryId.PsgCurrentFiO2}, {ParaValueName.MeasureBoxInspVolume, TranslationEntryId.ParaInspirationVolume}, {ParaValueName.MeasureBoxItoE, TranslationEntryId.ParaInspirationTimeRatio}, {ParaValueName.MeasureBoxMinuteVolume, TranslationEntryId.ParaMinutevolume}, {ParaValueName.MeasureBoxExspVolume, TranslationEntryId.MeasureBoxExspVolume}, {ParaValueName.MeasureBoxFlow, TranslationEntryId.CommonFlow}, {ParaValueName.FlexLevelCustom, TranslationEntryId.PvUserDefined}, {ParaValueName.TidalVolumeDelIns, TranslationEntryId.ParaInspirationVolume}, {ParaValueName.TidalVolumeDelExsp, TranslationEntryId.MeasureBoxExspVolume},
                                                                                            {ParaValueName.PIP, TranslationEntryId.PeakPressure}, {ParaValueName.PeakPressure, TranslationEntryId.PeakPressure}, {ParaValueName.HighPressure, TranslationEntryId.HighPressure}, {ParaValueName.SpontMinVol, TranslationEntryId.SpontMinVol}, {ParaValueName.SpontTidalVol, TranslationEntryId.SpontTidalVol},
                                                                                            {ParaValueName.GuaranteeFlow, TranslationEntryId.GuaranteeFlow}, {ParaValueName.GuaranteeTidalVolume, TranslationEntryId.GuaranteeTidalVolume}, {ParaValueName.MeanPressure, TranslationEntryId.ReportAveragePressure}, {ParaValueName.Minut_Volume, TranslationEntryId.ParaMinutevolume}, {ParaValueName.Pep, TranslationEntryId.ExpiratoryPressure}, {ParaValueName.PlateauPressure, TranslationEntryId.PlateauPressure}, {ParaValueName.Pressure, TranslationEntryId.CommonPressure}, {ParaValueName.TidalVolume, TranslationEntryId.ParaTidalVolume},
                                                                                            {ParaValueName.P1S, TranslationEntryId.P1S}, {ParaValueName.P2S, TranslationEntryId.P2S}, {ParaValueName.P3S, TranslationEntryId.P3S}, {ParaValueName.P4S, TranslationEntryId.P4S}, {ParaValueName.P5S, TranslationEntryId.P5S},
                                                                                            {ParaValueName.TimePlotActualPressureAtMask, TranslationEntryId.PsgMaskPressure}, {ParaValueName.TimePlotActualFlow, TranslationEntryId.PsgRespiratoryFlow}, {ParaValueName.TimePlotActualVolume, TranslationEntryId.PsgBreathVolume}, {ParaValueName.AirwayVolumeI2EPercentage, TranslationEntryId.AirwayVolumeI2EPercentage}, {ParaValueName.MandPressure, TranslationEntryId.MandPressure}, {ParaValueName.SpontPressure, TranslationEntryId.SpontPressure}, {ParaValueName.MinuteVol, TranslationEntryId.ParaMinutevolume}, {ParaValueName.MinuteVolume, TranslationEntryId.ParaMinutevolume}
                                                                                        };

        private static readonly Dictionary<ParaValueName, string> _dictParaEnumValueToString = new Dictionary<ParaValueName, string>
                                                                                {
                                                                                    {ParaValueName.HumidifierLevelLow, 1.ToString()},
                                                                                    {ParaValueName.HumidifierLevelHigh, 2.ToString()},
                                                                                    {ParaValueName.HumidifierLevelMax, 3.ToString()},
                                                                                    {ParaValueName.Ecg1, 4.ToString()},
                                                                                    {ParaValueName.Ecg12, 5.ToString()},
                                                                                    {ParaValueName.Ecg2, 6.ToString()},
                                                                                    {ParaValueName.Ecg13, 7.ToString()},
                                                                                    {ParaValueName.Ecg3, 8.ToString()},
                                                                                    {ParaValueName.EcgV, 9.ToString()},
                                                                                    {ParaValueName.Ecg2P, 10.ToString()},
                                                                                    {ParaValueName.FlowRampType1,1.ToString()},
                                                                                    {ParaValueName.FlowRampType2,2.ToString()},
                                                                                    {ParaValueName.FlowRampType3,3.ToString()},
                                                                                    {ParaValueName.FlowRampType4,4.ToString()},
                                                                                    {ParaValueName.FlowRampType5,5.ToString()},
                                                                                    {ParaValueName.FlowPattern_1,1.ToString()},
                                                                                    {ParaValueName.FlowPattern_2,2.ToString()},
                                                                                    {ParaValueName.FlowPattern_3,3.ToString()},
                                                                                    {ParaValueName.FlowPattern_4,4.ToString()},
                                                                                    {ParaValueName.FlowPattern_5,5.ToString()},
                                                                                    {ParaValueName.PressureSlopePattern_1,1.ToString()},
                                                                                    {ParaValueName.PressureSlopePattern_2,2.ToString()},
                                                                                    {ParaValueName.PressureSlopePattern_3,3.ToString()},
                                                                                    {ParaValueName.PressureSlopePattern_4,4.ToString()},
                                                                                    {ParaValueName.PressureSlopePattern_5,5.ToString()},
                                                                                    {ParaValueName.PressureRampType1,1.ToString()},
                                                                                    {ParaValueName.PressureRampType2,2.ToString()},
                                                                                    {ParaValueName.PressureRampType3,3.ToString()},
                                                                                    {ParaValueName.PressureRampType4,4.ToString()},
                                                                                    {ParaValueName.PressureRampType5,5.ToString()},
                                                                                    {ParaValueName.RampType1,1.ToString()},
                                                                                    {ParaValueName.RampType2,2.ToString()},
                                                                                    {ParaValueName.RampType3,3.ToString()},
                                                                                    {ParaValueName.RampType4,4.ToString()},
                                                                                    {ParaValueName.RampType5,5.ToString()},
                                                                                    {ParaValueName.SlopeShape1,1.ToString()},
                                                                                    {ParaValueName.SlopeShape2,2.ToString()},
                                                                                    {ParaValueName.SlopeShape3,3.ToString()},
                                                                                    {ParaValueName.SlopeShape4,4.ToString()},
                                                                                    {ParaValueName.SlopeShape5,5.ToString()}
                                                                                };

        private static readonly Dictionary<ParaValueName, Image> _dictParaEnumValueToImage = new Dictionary<ParaValueName, Image>
                                                                             {
                                                                                 {ParaValueName.RampType1, Resources.Ramp1Grey},
                                                                                 {ParaValueName.RampType2, Resources.Ramp2Grey},
                                                                                 {ParaValueName.RampType3, Resources.Ramp3Grey},
                                                                                 {ParaValueName.RampType4, Resources.Ramp4Grey},
                                                                                 {ParaValueName.RampType5, Resources.Ramp5Grey}
                                                                             };

        private static readonly Dictionary<string, Image> _dictParaEnumValueStringToImage = new Dictionary<string, Image>
                                                                                        {
                                                                                            {ValuesActualStatusAccuData.NotInitialised.ToString(), Resources.AccuData_NotInitialised},
                                                                                            {ValuesActualStatusAccuData.DeviceWritten.ToString(), Resources.AccuData_DeviceWritten},
                                                                                            {ValuesActualStatusAccuData.PcWritten.ToString(), Resources.AccuData_PcWritten}
                                                                                        };

        private static readonly Dictionary<ParaValueName, HImagePair> _dictParaEnumValueToImagePair = new Dictionary<ParaValueName, HImagePair>
                                                                        {
                                                                            {ParaValueName.FlowRampType1, new HImagePair(Resources.FlowRamp1White, Resources.FlowRamp1Grey)},
                                                                            {ParaValueName.FlowRampType2, new HImagePair(Resources.FlowRamp2White, Resources.FlowRamp2Grey)},
                                                                            {ParaValueName.FlowRampType3, new HImagePair(Resources.FlowRamp3White, Resources.FlowRamp3Grey)},
                                                                            {ParaValueName.FlowRampType4, new HImagePair(Resources.FlowRamp4White, Resources.FlowRamp4Grey)},
                                                                            {ParaValueName.FlowRampType5, new HImagePair(Resources.FlowRamp5White, Resources.FlowRamp5Grey)},
                                                                            {ParaValueName.FlowPattern_1, new HImagePair(Resources.FlowRamp1White, Resources.FlowRamp1Grey)},
                                                                            {ParaValueName.FlowPattern_2, new HImagePair(Resources.FlowRamp2White, Resources.FlowRamp2Grey)},
                                                                            {ParaValueName.FlowPattern_3, new HImagePair(Resources.FlowRamp3White, Resources.FlowRamp3Grey)},
                                                                            {ParaValueName.FlowPattern_4, new HImagePair(Resources.FlowRamp4White, Resources.FlowRamp4Grey)},
                                                                            {ParaValueName.FlowPattern_5, new HImagePair(Resources.FlowRamp5White, Resources.FlowRamp5Grey)},
                                                                            {ParaValueName.PressureRampType1, new HImagePair(Resources.Ramp1White, Resources.Ramp1Grey)},
                                                                            {ParaValueName.PressureRampType2, new HImagePair(Resources.Ramp2White, Resources.Ramp2Grey)},
                                                                            {ParaValueName.PressureRampType3, new HImagePair(Resources.Ramp3White, Resources.Ramp3Grey)},
                                                                            {ParaValueName.PressureRampType4, new HImagePair(Resources.Ramp4White, Resources.Ramp4Grey)},
                                                                            {ParaValueName.PressureRampType5, new HImagePair(Resources.Ramp5White, Resources.Ramp5Grey)},
                                                                            {ParaValueName.Home, new HImagePair(Resources.Home_White, Resources.Home_Grey)},
                                                                            {ParaValueName.Clinic, new HImagePair(Resources.Klinik_White, Resources.Klinik_Grey)},
                                                                            {ParaValueName.SwitchingStateOn, new HImagePair(null, Resources.ActiveStatus)},
                                                                            {ParaValueName.SwitchingStateOff, new HImagePair(null, Resources.ActiveStatus)},
                                                                            {ParaValueName.SwitchingStateAuto, new HImagePair(null, Resources.ActiveStatus)}
                                                                        };


        private static readonly Dictionary<DataName, Dictionary<ParaValueName, HImagePair>> _dictParaToDictEnumValueToImagePair = new Dictionary<DataName, Dictionary<ParaValueName, HImagePair>>
        {
            {
                DataName.EasyDipFlowParaInspiSlopeType, new Dictionary<ParaValueName, HImagePair>
                                                       {
                                                           {ParaValueName.SlopeShape1,new HImagePair(Resources.ISlope1white,Resources.ISlope1)},
                                                           {ParaValueName.SlopeShape2,new HImagePair(Resources.ISlope2white,Resources.ISlope2) },
                                                           {ParaValueName.SlopeShape3,new HImagePair(Resources.ISlope3white,Resources.ISlope3) },
                                                           {ParaValueName.SlopeShape4,new HImagePair(Resources.ISlope4white,Resources.ISlope4) },
                                                           {ParaValueName.SlopeShape5,new HImagePair(Resources.ISlope5white,Resources.ISlope5) },
                                                       }
            },
            {
                DataName.EasyDipFlowParaExpiSlopeType, new Dictionary<ParaValueName, HImagePair>
                                                       {
                                                           {ParaValueName.SlopeShape1,new HImagePair(Resources.ESlope1white,Resources.ESlope1)},
                                                           {ParaValueName.SlopeShape2,new HImagePair(Resources.ESlope2white,Resources.ESlope2) },
                                                           {ParaValueName.SlopeShape3,new HImagePair(Resources.ESlope3white,Resources.ESlope3) },
                                                           {ParaValueName.SlopeShape4,new HImagePair(Resources.ESlope4white,Resources.ESlope4) },
                                                           {ParaValueName.SlopeShape5,new HImagePair(Resources.ESlope5white,Resources.ESlope5) },
                                                       }
            },
            {
                DataName.EasyDipFlowParaHoldSlopeType, new Dictionary<ParaValueName, HImagePair>
                                                       {
                                                           {ParaValueName.SlopeShape1,new HImagePair(Resources.ISlope1white,Resources.ISlope1)},
                                                           {ParaValueName.SlopeShape2,new HImagePair(Resources.ISlope2white,Resources.ISlope2) },
                                                           {ParaValueName.SlopeShape3,new HImagePair(Resources.ISlope3white,Resources.ISlope3) },
                                                           {ParaValueName.SlopeShape4,new HImagePair(Resources.ISlope4white,Resources.ISlope4) },
                                                           {ParaValueName.SlopeShape5,new HImagePair(Resources.ISlope5white,Resources.ISlope5) },
                                                       }
            },
            {
                DataName.PopupBackupNonVentSlopeType, new Dictionary<ParaValueName, HImagePair>
                                                       {
                                                           {ParaValueName.SlopeShape1,new HImagePair(Resources.ISlope1white,Resources.ISlope1)},
                                                           {ParaValueName.SlopeShape2,new HImagePair(Resources.ISlope2white,Resources.ISlope2) },
                                                           {ParaValueName.SlopeShape3,new HImagePair(Resources.ISlope3white,Resources.ISlope3) },
                                                           {ParaValueName.SlopeShape4,new HImagePair(Resources.ISlope4white,Resources.ISlope4) },
                                                           {ParaValueName.SlopeShape5,new HImagePair(Resources.ISlope5white,Resources.ISlope5) },
                                                       }
            },
            {
                DataName.DataUiLanguageType, new Dictionary<ParaValueName, HImagePair>
                                                       {
                                                           {ParaValueName.LangENG,new HImagePair(Resources.LangENGnight,Resources.LangENG)},
                                                           {ParaValueName.LangDEU,new HImagePair(Resources.LangDEUnight,Resources.LangDEU) },
                                                           {ParaValueName.LangITA,new HImagePair(Resources.LangITAnight,Resources.LangITA) },
                                                           {ParaValueName.LangPOL,new HImagePair(Resources.LangPOLnight,Resources.LangPOL) },
                                                           {ParaValueName.LangSPA,new HImagePair(Resources.LangSPAnight,Resources.LangSPA) },
                                                           {ParaValueName.LangELL,new HImagePair(Resources.LangELLnight,Resources.LangEL) },
                                                           {ParaValueName.LangTUR,new HImagePair(Resources.LangTURnight,Resources.LangTUR) },
                                                           {ParaValueName.LangCN,new HImagePair(Resources.LangCNnight,Resources.LangCN) }
                                                       }
            }
        };

        private static readonly Dictionary<DataName, Dictionary<int, HImagePair>> _dictDictParaNumberValueToImagePair = new Dictionary<DataName, Dictionary<int, HImagePair>>
                                                                                                                       {
                                                                                                                           {
                                                                                                                               DataName.EasyDipFlowParaVolumeType, new Dictionary<int, HImagePair>
                                                                                                                                                                   {
                                                                                                                                                                       {1,new HImagePair(Resources.Volume_1White,Resources.Volume_1Grey)},
                                                                                                                                                                       {2,new HImagePair(Resources.Volume_2White,Resources.Volume_2Grey)},
                                                                                                                                                                       {3,new HImagePair(Resources.Volume_3White,Resources.Volume_3Grey)}
                                                                                                                                                                   }
                                                                                                                           },
                                                                                                                           {
                                                                                                                               DataName.EasyDipPressTIType, new Dictionary<int, HImagePair>
                                                                                                                                                            {
                                                                                                                                                                {1,new HImagePair(Resources.InspiTrigger1white,Resources.InspiTrigger1)},
                                                                                                                                                                {2,new HImagePair(Resources.InspiTrigger2white,Resources.InspiTrigger2)},
                                                                                                                                                                {3,new HImagePair(Resources.InspiTrigger3white,Resources.InspiTrigger3)},
                                                                                                                                                                {4,new HImagePair(Resources.InspiTrigger4white,Resources.InspiTrigger4)},
                                                                                                                                                                {5,new HImagePair(Resources.InspiTrigger5white,Resources.InspiTrigger5)},
                                                                                                                                                                {6,new HImagePair(Resources.InspiTrigger6white,Resources.InspiTrigger6)},
                                                                                                                                                                {7,new HImagePair(Resources.InspiTrigger7white,Resources.InspiTrigger7)},
                                                                                                                                                                {8,new HImagePair(Resources.InspiTrigger8white,Resources.InspiTrigger8)},
                                                                                                                                                                {9,new HImagePair(Resources.InspiTrigger9white,Resources.InspiTrigger9)},
                                                                                                                                                                {10,new HImagePair(Resources.InspiTrigger10white,Resources.InspiTrigger10)}
                                                                                                                                                            }
                                                                                                                           },
                                                                                                                           {
                                                                                                                               DataName.EasyDipHumidRiseLevel, new Dictionary<int, HImagePair>
                                                                                                                                                               {
                                                                                                                                                                   {1,new HImagePair(Resources.HumidifierLevel1white,Resources.HumidifierLevel1)},
                                                                                                                                                                   {2,new HImagePair(Resources.HumidifierLevel2white,Resources.HumidifierLevel2)},
                                                                                                                                                                   {3,new HImagePair(Resources.HumidifierLevel3white,Resources.HumidifierLevel3)},
                                                                                                                                                                   {4,new HImagePair(Resources.HumidifierLevel4white,Resources.HumidifierLevel4)},
                                                                                                                                                                   {5,new HImagePair(Resources.HumidifierLevel5white,Resources.HumidifierLevel5)},
                                                                                                                                                               }
                                                                                                                           }
                                                                                                                       };

        private static readonly Dictionary<DataName, HImagePair> DictParaResetImagePair = new Dictionary<DataName, HImagePair>
                                                              {
                                                                  {DataName.EasyDipFlowParaResetCntTotal,new HImagePair(Resources.reset_arrow_up,Resources.reset_arrow_up)},
                                                                  {DataName.DataPatientBirthday,new HImagePair(Resources.DeleteAllRed_normal,Resources.DeleteAll_pressed)}
                                                              };

        private static readonly HImagePair StandardResetImagePair = new HImagePair(Resources.reset_trash_normal,Resources.reset_trash_active);
        #region Get Language Independent String (CustomString) Section

        public static String GetCustomStringOf(DataName curParaName, Data curParaData, bool userValue, ParameterStyle styleName = ParameterStyle.Default)
        {
            // Derived types are tested before their bases where the order matters.
            // ExtendedIntDataParameter must be handled before IntDataParameter, or the switch and
            // second-unit handling would be skipped.
            if (curParaData is ExtendedIntDataParameter)
            {
                ExtendedIntDataParameter counterData = curParaData as ExtendedIntDataParameter;

                // Each user-side or device-side flag that is null falls back to the shared flag,
                // so only a side that sets its own flag overrides it.
                bool userSwitch = counterData.UserSwitchActive ?? counterData.SwitchActive;
                bool deviceSwitch = counterData.DeviceSwitchActive ?? counterData.SwitchActive;
                bool userOffSwitch = counterData.UserHasOffSwitch ?? counterData.HasOffSwitch;
                bool deviceOffSwitch = counterData.DeviceHasOffSwitch ?? counterData.HasOffSwitch;
                bool userAutoSwitch = counterData.UserHasAutoSwitch ?? counterData.HasAutoSwitch;
                bool deviceAutoSwitch = counterData.DeviceHasAutoSwitch ?? counterData.HasAutoSwitch;

                // Alignment runs before the switch checks, but its result is used only when no Off
                // or Auto text is returned.
                int curValue = AlignCounterValue(counterData, userValue); 

                // Off takes precedence over Auto when both flags are set. The user-side flags are
                // consulted only for userValue, and the device-side flags only otherwise.
                if (userValue && userSwitch)
                {
                    if (userOffSwitch)
                        return TranslationProvider.GetTranslation(TranslationEntryId.OFF);
                    if (userAutoSwitch)
                        return TranslationProvider.GetTranslation(TranslationEntryId.AUTO);
                }
                else if (!userValue && deviceSwitch)
                {
                    if (deviceOffSwitch)
                        return TranslationProvider.GetTranslation(TranslationEntryId.OFF);
                    if (deviceAutoSwitch)
                        return TranslationProvider.GetTranslation(TranslationEntryId.AUTO);
                }

                // The second unit and divisor apply once the raw current value, not the aligned
                // one, reaches SecStepThreshold. The "?? 0" cannot matter because the null check
                // comes first.
                if (counterData.SecStepThreshold != null && (userValue ? counterData.CurrentUserValue : counterData.CurrentDeviceValue) >= (counterData.SecStepThreshold ?? 0))
                {
                    var retVal = GetCustomValueStringOf(curParaName, curValue,
                                                        counterData.Decimals,
                                                        counterData.SecDivisor ?? counterData.Divisor);
                    return counterData.SecUnit == null ? retVal : retVal + @" " + TranslationMapping.GetTranslation(counterData.SecUnit);
                }
                var input = GetCustomValueStringOf(curParaName, curValue,
                    counterData.Decimals,
                    counterData.Divisor);
                return counterData.Unit == null ? input : input + @" " + TranslationMapping.GetTranslation(counterData.Unit);
            }

            if (curParaData is IntDataParameter)
            {
                var unit = TranslationMapping.GetTranslation(((IntDataParameter)curParaData).Unit);
                RegularData intData = curParaData as RegularData;
                var curValue = userValue ? ((IntDataParameter)intData).CurrentUserValue : ((IntDataParameter)intData).CurrentDeviceValue;

                string retString;
                var fixPointData = intData as RegularDataFixPoint;
                // Fixed-point data is formatted by decimal places. Other data goes through the
                // float overload, which scales by unit.
                retString = fixPointData != null ? GetCustomValueStringOf(curParaName, curValue, fixPointData.DecimalPlace) : GetCustomValueStringOf(curParaName, curValue, intData.Unit);
                return (retString) + (String.IsNullOrEmpty(unit) ? String.Empty : " " + unit);
            }
            if (curParaData is BoolDataParameter)
            {
                var value = userValue ? ((BoolDataParameter)curParaData).CurrentUserValue : ((BoolDataParameter)curParaData).CurrentDeviceValue;
                return GetCustomValueStringOf(curParaName, value);
            }
            if (curParaData is EnumerationData)
            {
                return GetCustomValueStringOf(userValue ? ((EnumerationData)curParaData).CurrentUserValue : ((EnumerationData)curParaData).CurrentDeviceValue);
            }
            if (curParaData is StringDataParameter)
            {
                if (!userValue)
                    return ((StringDataParameter)curParaData).CurrentDeviceValue;
                return ((StringDataParameter)curParaData).CurrentUserValue;
            }
            if (curParaData is StringData)
            {
                // Untranslatable strings fall back to the raw value and are logged, so one missing
                // translation does not break the view.
                try
                {
                    return GetCustomValueStringOf(((StringData)curParaData).Value);
                }
                catch (Exception)
                {
                    Log.Error("Fehler in der Übersetzung des StringData-Objekts: " + curParaData.Value + " Die passende Übersetzung fehlt.");
                    return curParaData.Value.ToString();
                }
            }
            if (curParaData is DateTimeDataParameter)
            {
                DateTimeDataParameter dateTime = curParaData as DateTimeDataParameter;
                var retVal = userValue ? dateTime.UserValue : dateTime.DeviceValue;
                return Views.ParameterChangedView.ChangedParaClockInfo.GetDateTimeValueString(retVal, styleName);
            }
            // Any other data type shows its raw Value.
            return curParaData.Value.ToString();
        }

        /// <summary>
        /// For the three pressure offset parameters the value is shown as a ratio. For example, -25
        /// gives 125 / 100, shown as "1 : 1.25", and 25 gives "1.25 : 1". Zero takes the negative
        /// branch and gives "1 : 1.00".
        /// </summary>
        public static string GetCustomValueStringOf(DataName curParaName, float value, Unit? domainUnit)
        {
            switch (curParaName)
            {
                case DataName.EasyDipFlowParaSbimPressOffsetS1:
                case DataName.EasyDipFlowParaSbimPressOffsetS2:
                case DataName.SetupPressureOffset:
                    if (value <= (0f))
                    {
                        value *= -1;
                        value += 100;
                        return "1 : " + String.Format("{0:F2}", (value / 100f));
                    }

                    value += 100;
                    return String.Format("{0:F2}", (value / 100f)) + " : 1";
            }
            if (domainUnit != null)
                switch (domainUnit)
                {
                    // Raw values are stored scaled. For example, l_min 12500 gives "12.5" and
                    // cmH2O 85 gives "8.5".
                    case Unit.l_min:
                        return String.Format("{0:F1}", (value / 1000f));

                    case Unit.dci_mwc:
                        return String.Format("{0:F2}", (value / 100f));

                    case Unit.cmH2O:
                        return String.Format("{0:F1}", (value / 10f));

                    case Unit.mg_l:
                        return String.Format("{0:F1}", (value / 100f));

                    case Unit.ml_cmH2O:
                        return String.Format("{0:F1}", (value / 1000f));
                }
            // Units with no case here, and no unit at all, print the raw value in invariant
            // culture. The cases above use the current culture's decimal separator.
            return value.ToString(CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// The ratio prefix is chosen from the sign of the raw value, because curValue may already
        /// be converted. The formatted number comes from curValue.
        /// </summary>
        public static string GetCustomValueStringOf(DataName curParaName, decimal value, Unit? sourceUnit, Unit? targetUnit, bool withConversion = true)
        {
            var curValue = withConversion ? ConvertCustomValue(curParaName, value, sourceUnit, targetUnit) : value;
            switch (curParaName)
            {
                case DataName.EasyDipFlowParaSbimPressOffsetS1:
                case DataName.EasyDipFlowParaSbimPressOffsetS2:
                case DataName.SetupPressureOffset:
                    if (value <= (0m))
                    {
                        return "1 : " + String.Format("{0:F2}", curValue);
                    }

                    return String.Format("{0:F2}", curValue) + " : 1";
            }
            if (targetUnit == null) return curValue.ToString(CultureInfo.InvariantCulture);
            switch (targetUnit)
            {
                case Unit.dci_bTPS:
                case Unit.mg_l:
                case Unit.cmH2O:
                case Unit.mmHg:
                case Unit.mwc:
                case Unit.ml_cmH2O:
                case Unit.sec:
                case Unit.SlowShape:
                    return String.Format("{0:F1}", curValue);
                case Unit.hPa:
                case Unit.dci_mwc:
                    return String.Format("{0:F2}", curValue);
            }
            // Any other target unit prints the unconverted raw value, not curValue.
            return value.ToString(CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Offset parameters become the ratio factor without a sign, for example -25 or 25 gives
        /// 1.25. They ignore both units.
        /// </summary>
        public static decimal ConvertCustomValue(DataName curParaName, decimal value, Unit? sourceUnit, Unit? targetUnit)
        {
            switch (curParaName)
            {
                case DataName.EasyDipFlowParaSbimPressOffsetS1:
                case DataName.EasyDipFlowParaSbimPressOffsetS2:
                case DataName.SetupPressureOffset:
                    if (value <= (0m))
                    {
                        value *= (-1m);
                        value += 100;
                        return value / 100;
                    }
                    value += 100;
                    return value / 100;
            }
            // A missing unit on either side means no conversion.
            if (targetUnit == null || sourceUnit == null) return value;
            switch (sourceUnit)
            {
                case Unit.mg_l:
                    switch (targetUnit)
                    {
                        case Unit.mg_l:
                            return value;
                        case Unit.cmH2O:
                        case Unit.mmHg:
                        case Unit.mwc:
                            // mg_l to cmH2O, mmHg or mwc divides by 100, so 850 gives 8.5. The
                            // reverse direction is defined only for cmH2O.
                            return value/100;
                    }
                    break;
                case Unit.cmH2O:
                    switch (targetUnit)
                    {
                        case Unit.mg_l:
                            return value*100;
                        case Unit.cmH2O:
                            return value;
                    }
                    break;
                case Unit.ml_cmH2O:
                    switch (targetUnit)
                    {
                        case Unit.ml_cmH2O:
                            return value;
                        case Unit.dci_mwc:
                            return value/1000;
                    }
                    break;
                case Unit.dci_mwc:
                    switch (targetUnit)
                    {
                        case Unit.ml_cmH2O:
                            return value * 1000;
                        case Unit.dci_mwc:
                            return value;
                    }
                    break;
                case Unit.l_min:
                    switch (targetUnit)
                    {
                        case Unit.dci_bTPS:
                            return value / 1000M;
                    }
                    break;
                case Unit.SlowShape:
                    switch (targetUnit)
                    {
                        case Unit.sec:
                            return value * 60;
                        case Unit.hPa:
                            // SlowShape falls back to the unchanged value for any other target,
                            // instead of breaking out of the switch.
                            return value * 0.06M;
                    }
                    return value;
                case Unit.hPa:
                    switch (targetUnit)
                    {
                        case Unit.sec:
                            return value * 1000;
                        case Unit.SlowShape:
                            // The 16.66666 factor is truncated, so hPa to SlowShape and back
                            // through the 0.06 factor does not return exactly the starting value.
                            return value * 16.66666M;
                    }
                    break;
            }
            return value;
        }

        /// <summary>
        /// The value is divided by divisor first and then by 10^decimalPlace. For example, 1234
        /// with divisor 1 and 2 decimal places gives "12.34". A zero divisor throws
        /// DivideByZeroException.
        /// </summary>
        public static string GetCustomValueStringOf(DataName curParaName, decimal value, int decimalPlace, int divisor = 1)
        {
            decimal floatValue = (value/divisor);
            switch (curParaName)
            {
                case DataName.EasyDipFlowParaSbimPressOffsetS1:
                case DataName.EasyDipFlowParaSbimPressOffsetS2:
                case DataName.SetupPressureOffset:
                    if (floatValue <= (0m))
                    {
                        floatValue *= (-1m);
                        floatValue += 100;
                        // Same ratio form as the other overloads, but scaled by the decimal
                        // places. With 1 decimal place, -50 gives 150 / 10, shown as "1 : 15.0".
                        return "1 : " + String.Format(@"{0:F" + decimalPlace + @"}",(floatValue / (decimal) Math.Pow(10,decimalPlace)));
                    }
                    floatValue += 100;
                    return String.Format(@"{0:F" + decimalPlace + @"}", (floatValue / (decimal)Math.Pow(10, decimalPlace))) + " : 1";
                case DataName.EasyDipFlowParaVsimTiMax:
                case DataName.EasyDipFlowParaVsimTiMin:
                case DataName.EasyDipFlowParaVsimTiStart:
                case DataName.EasyDipFlowParaVsimTiStop:
                    // The Ti timing values always use '.' as the decimal separator, whatever the
                    // current culture.
                    if (decimalPlace != 0)
                    {
                        return String.Format(CultureInfo.InvariantCulture, @"{0:F" + decimalPlace + @"}", (floatValue/ (decimal)Math.Pow(10, decimalPlace)));
                    }
                    return floatValue.ToString(CultureInfo.InvariantCulture);
            }
            // With zero decimal places the value is cast to int, which truncates any fraction left
            // by the divisor. For example, 7 with divisor 2 gives "3".
            return decimalPlace == 0 ? ((int)floatValue).ToString() : String.Format(@"{0:F" + decimalPlace + @"}", (floatValue / (decimal)Math.Pow(10, decimalPlace)));
        }

        /// <summary>
        /// Two monitor flags have their own wording. Every other flag shows On or Off.
        /// </summary>
        public static String GetCustomValueStringOf(this DataName curParaName, bool value)
        {
            switch (curParaName)
            {
                case DataName.DataMonitorLowO2Supply:
                    return value ? TranslationProvider.GetTranslation(TranslationEntryId.AUTO) : TranslationProvider.GetTranslation(TranslationEntryId.OFF);
                case DataName.DataMonitorReady:
                    return value ? TranslationProvider.GetTranslation(TranslationEntryId.READY) : TranslationProvider.GetTranslation(TranslationEntryId.NOT_READY);
                default:
                    if (value == true)
                        return TranslationProvider.GetTranslation(TranslationEntryId.LANGUAGE_TYPE_ON);
                    return TranslationProvider.GetTranslation(TranslationEntryId.OFF);
            }
        }

        /// <summary>
        /// The enum names are tried in a fixed order: ThreeLetterIsoId, ParaValueName,
        /// ValuesActualStatusAccuData, then GenderTypes. A name defined in more than one enum
        /// resolves to the first match. Enum.IsDefined is case-sensitive and throws on null.
        /// </summary>
        public static String GetCustomValueStringOf(this string curParaEnumString)
        {
            try
            {
                #region ThreeLetterIso codes
                if (Enum.IsDefined(typeof(ThreeLetterIsoId), curParaEnumString))
                {
                    return TranslationMapping.GetTranslation((ThreeLetterIsoId)Enum.Parse(typeof(ThreeLetterIsoId), curParaEnumString, true));
                }
                #endregion

                #region ParaValueName
                if (Enum.IsDefined(typeof(ParaValueName), curParaEnumString))
                {
                    var paraValue = (ParaValueName)Enum.Parse(typeof(ParaValueName), curParaEnumString);

                    // Level, ramp and slope shape values show as a plain number from the string
                    // table, which takes precedence over the translation table.
                    if (_dictParaEnumValueToString.ContainsKey(paraValue))
                    {
                        return _dictParaEnumValueToString[paraValue];
                    }
                    // A ParaValueName that is in neither table throws KeyNotFoundException here,
                    // which the catch below turns into an ArgumentException.
                    return TranslationProvider.GetTranslation(_dictParaEnumValueToTranslationId[paraValue]);
                }
                #endregion

                #region ValuesActualStatusAccuData
                if (Enum.IsDefined(typeof(ValuesActualStatusAccuData), curParaEnumString))
                {
                    return TranslationMapping.GetTranslation((ValuesActualStatusAccuData)Enum.Parse(typeof(ValuesActualStatusAccuData), curParaEnumString, true));
                }
                #endregion

                #region Gender
                if (Enum.IsDefined(typeof(GenderTypes), curParaEnumString))
                {
                    return TranslationMapping.GetTranslation((GenderTypes)Enum.Parse(typeof(GenderTypes), curParaEnumString, true));
                }
                #endregion

                throw new ArgumentException("ParaEnumValue definition for {1} not found.", curParaEnumString);
            }
            catch (Exception)
            {
                throw new ArgumentException("Fehler in der Übersetzung: Der übergebene ParameterEnumString: " + curParaEnumString + "  kann nicht auf die entsprechende Übersetzung abgebildet werden.");
            }
        }

        /// <summary>
        /// Maps a stored unit to the unit used for display. This matches the conversions in
        /// ConvertCustomValue: l_min to dci_bTPS, mg_l to cmH2O, and ml_cmH2O to dci_mwc.
        /// </summary>
        public static Unit? GetCustomUnit(Unit? curUnit)
        {
            if (curUnit == null)
                return null;
            switch (curUnit)
            {
                case Unit.l_min:
                    return Unit.dci_bTPS;
                case Unit.mg_l:
                    return Unit.cmH2O;
                case Unit.ml_cmH2O:
                    return Unit.dci_mwc;
            }
            return curUnit;
        } 
        #endregion

        #region ImageList

        /// <summary>
        /// Only ParaValueName strings that have a single image are added, keyed by the string
        /// itself. Other strings are skipped silently, so the list can be shorter than the input or
        /// empty.
        /// </summary>
        public static ImageList GetCustomImagesOf(String[] allowedValues)
        {
            ImageList retVal = new ImageList();
            foreach (var curValue in allowedValues)
            {
                if (Enum.IsDefined(typeof(ParaValueName), curValue))
                {
                    var paraValue = (ParaValueName)Enum.Parse(typeof(ParaValueName), curValue);

                    if (_dictParaEnumValueToImage.ContainsKey(paraValue))
                        retVal.Images.Add(curValue, _dictParaEnumValueToImage[paraValue]);
                }
            }
            return retVal;
        }

        /// <summary>
        /// Returns null when neither table has an image. Strings that are not ParaValueName names
        /// are looked up as accu-data status names.
        /// </summary>
        public static Image GetCustomImageOf(String parameterValue)
        {
            if (Enum.IsDefined(typeof(ParaValueName), parameterValue))
            {
                var paraValue = (ParaValueName)Enum.Parse(typeof(ParaValueName), parameterValue);

                if (_dictParaEnumValueToImage.ContainsKey(paraValue))
                    return _dictParaEnumValueToImage[paraValue];
            }
            else if (_dictParaEnumValueStringToImage.ContainsKey(parameterValue))
                return _dictParaEnumValueStringToImage[parameterValue];
            return null;
        }

        /// <summary>
        /// A table for the mapped parameter takes precedence over the general table, so the same
        /// slope shape gets different icons per parameter. Lookup errors are shown in a message
        /// box, and the method then returns null.
        /// </summary>
        public static HImagePair GetCustomImagePairOf(DataName paraDataName, String parameterValue)
        {
            try
            {
                if (Enum.IsDefined(typeof(ParaValueName), parameterValue))
                {
                    var paraValue = (ParaValueName)Enum.Parse(typeof(ParaValueName), parameterValue);
                    if (ParameterPermissions.Set1ComprehensiveParaMapping.ContainsKey(paraDataName)
                        &&
                        _dictParaToDictEnumValueToImagePair.ContainsKey(ParameterPermissions.Set1ComprehensiveParaMapping[paraDataName])
                        && _dictParaToDictEnumValueToImagePair[ParameterPermissions.Set1ComprehensiveParaMapping[paraDataName]].ContainsKey(paraValue))
                        return _dictParaToDictEnumValueToImagePair[ParameterPermissions.Set1ComprehensiveParaMapping[paraDataName]][paraValue];

                    if (_dictParaEnumValueToImagePair.ContainsKey(paraValue))
                        return _dictParaEnumValueToImagePair[paraValue];
                }
                return null;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                return null;
            }
        }
        /// <summary>
        /// Icons for numeric levels, keyed by the parameter and then the value. Values outside the
        /// listed range return null.
        /// </summary>
        public static HImagePair GetCustomImagePairOf(DataName paraDataName, int curValue)
        {
            try
            {
                if (_dictDictParaNumberValueToImagePair.ContainsKey(paraDataName)
                        && _dictDictParaNumberValueToImagePair[paraDataName].ContainsKey(curValue))
                    return _dictDictParaNumberValueToImagePair[paraDataName][curValue];
                return null;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                return null;
            }
        }

        /// <summary>
        /// Parameters without their own reset icon get the trash icon.
        /// </summary>
        public static HImagePair GetResetImagePairOf(DataName dataName)
        {
            if (DictParaResetImagePair.ContainsKey(dataName))
                return DictParaResetImagePair[dataName];
            else
                return StandardResetImagePair;
        }
        #endregion

        /// <summary>
        /// Maps a stored counter value onto the displayed scale when CurrentMin is Int32.MinValue
        /// and below Min. If Min &gt; Max the scale counts down: with Min 7200 and stored 600 the
        /// result is 6600 + 3599 = 10199. Otherwise it is an offset: with Min 100 and stored 5 the
        /// result is 105.
        /// </summary>
        public static int AlignCounterValue(ExtendedIntDataParameter counter, bool userValue)
        {
            int toAlign = userValue ? counter.CurrentUserValue : counter.CurrentDeviceValue;
            if (counter.CurrentMin == Int32.MinValue && counter.CurrentMin < counter.Min)
            {
                long alignedValue = counter.Min;
                if (counter.Min > counter.Max)
                {
                    alignedValue -= toAlign;
                    // The 3599 is added only when the difference is positive, so zero and negative
                    // results are left unchanged.
                    if (alignedValue > 0) alignedValue += 3599;
                }
                else alignedValue += toAlign;
                // The sum is kept in a long so Min plus or minus the stored value cannot wrap. It
                // is then clamped to the int range before the cast.
                if (alignedValue > Int32.MaxValue)
                    alignedValue = Int32.MaxValue;
                if (alignedValue < Int32.MinValue)
                    alignedValue = Int32.MinValue;
                return (int) alignedValue;
            }
            return toAlign;
        }

        /// <summary>
        /// Inverse of AlignCounterValue for values the user enters, using the same condition on
        /// CurrentMin and Min. It does not subtract the 3599 that AlignCounterValue adds in the
        /// descending case, so a round trip there is not exact.
        /// </summary>
        public static int DeAlignCounterValue(ExtendedIntDataParameter counter, int value)
        {
            if (counter.CurrentMin == Int32.MinValue && counter.CurrentMin < counter.Min)
            {
                long alignedValue;
                if (counter.Min > counter.Max)
                {
                    // Descending scale: with Min 7200 and an entered 6600 the stored value is 600.
                    alignedValue = counter.Min - value;
                }
                else alignedValue = value - counter.Min;
                if (alignedValue > Int32.MaxValue)
                    alignedValue = Int32.MaxValue;
                if (alignedValue < Int32.MinValue)
                    alignedValue = Int32.MinValue;
                return (int)alignedValue;
            }
            return value;
        }

        #region Patientendaten
        /// <summary>
        /// Returns an empty string for a null model, a missing parameter or an unhandled name.
        /// Every text result is trimmed.
        /// </summary>
        public static string GetCustomPatientStringOf(IDomainModel curDataModel, DataName dataName)
        {
            Dictionary<DataName, Data> curPatParaValues = null;
            if (curDataModel != null) curPatParaValues = curDataModel.GetAllParameters();
            if (curPatParaValues != null)
            {
                switch (dataName)
                {
                    case DataName.DataPatientName:
                    case DataName.DataPatientLastName:
                    case DataName.DataPatientFirstName:
                        string patFirstName = String.Empty;
                        string patLastName = String.Empty;
                        if (curPatParaValues.ContainsKey(DataName.DataPatientFirstName))
                        {
                            var patFNameData = curPatParaValues[DataName.DataPatientFirstName] as StringData;
                            if (patFNameData != null)
                                patFirstName = patFNameData.Value;
                            if (String.IsNullOrEmpty(patFirstName))
                                patFirstName = String.Empty;
                        }
                        // A first-name request returns before the last name is read.
                        if(dataName == DataName.DataPatientFirstName)
                            return patFirstName.Trim();
                        if (curPatParaValues.ContainsKey(DataName.DataPatientLastName))
                        {
                            var patLNameData = curPatParaValues[DataName.DataPatientLastName] as StringData;
                            if (patLNameData != null)
                                patLastName = patLNameData.Value;
                            if (String.IsNullOrEmpty(patLastName))
                                patLastName = String.Empty;
                        }
                        if (dataName == DataName.DataPatientLastName)
                            return patLastName.Trim();
                        // The full name is "first last". When one part is empty, the trim removes
                        // the extra space.
                        return (patFirstName + @" " + patLastName).Trim();

                    case DataName.DataPatientGender:
                        string patGender = String.Empty;
                        if (curPatParaValues.ContainsKey(DataName.DataPatientGender))
                        {
                            var patGenderData = curPatParaValues[DataName.DataPatientGender] as EnumerationData;
                            if (patGenderData != null)
                                patGender = GetCustomValueStringOf(patGenderData.Value);
                            if (String.IsNullOrEmpty(patGender))
                                patGender = String.Empty;
                        }
                        return patGender.Trim();

                    case DataName.DataPatientNumber:
                    case DataName.DataPatientStreet:
                    case DataName.DataPatientCity:
                    case DataName.DataPatientPostCode:
                    case DataName.DataPatientCountry:
                    case DataName.DataPatientPhone:
                    case DataName.DataPatientEmail:
                    case DataName.DataPatientInsurance:
                        string patAddress = String.Empty;
                        if(curPatParaValues.ContainsKey(dataName))
                        {
                            var patAddData = curPatParaValues[dataName] as StringData;
                            if (patAddData != null)
                                patAddress = patAddData.Value;
                            if(String.IsNullOrEmpty(patAddress))
                                patAddress = String.Empty;
                        }
                        return patAddress.Trim();

                    case DataName.DataPatientBirthday:
                        string patBirthday = string.Empty;
                        if (curPatParaValues.ContainsKey(DataName.DataPatientBirthday))
                        {
                            var patBirthData = curPatParaValues[DataName.DataPatientBirthday];
                            if (patBirthData != null)
                            {
                                if (patBirthData is StringData)
                                    patBirthday = (patBirthData as StringData).Value;
                                else if (patBirthData is DateTimeDataParameter)
                                {
                                    var birthValue = (patBirthData as DateTimeDataParameter).Value;
                                    // A DateTimeDataParameter with no value gives null here, which
                                    // becomes an empty string below. The date uses the current
                                    // culture's short date format.
                                    patBirthday = birthValue.HasValue ? birthValue.Value.ToShortDateString() : null;
                                }

                            }
                            if (String.IsNullOrEmpty(patBirthday))
                                patBirthday = String.Empty;
                        }
                        else if (curPatParaValues.ContainsKey(DataName.DataPatientBirthdayDay) &&
                                 curPatParaValues.ContainsKey(DataName.DataPatientBirthdayMonth) &&
                            curPatParaValues.ContainsKey(DataName.DataPatientBirthdayYear))
                            {
                            var patBirthDayData = curPatParaValues[DataName.DataPatientBirthdayDay] as RegularData;
                            if (patBirthDayData != null)
                            {
                                var patBirthMonthData = curPatParaValues[DataName.DataPatientBirthdayMonth] as RegularData;
                                if (patBirthMonthData != null)
                                {
                                    var patBirthYearData = curPatParaValues[DataName.DataPatientBirthdayYear] as RegularData;
                                    if (patBirthYearData != null)
                                    {
                                        patBirthday = new DateTime(patBirthYearData.Value, patBirthMonthData.Value, patBirthDayData.Value, CultureInfo.CurrentCulture.DateTimeFormat.Calendar).ToShortDateString();
                                    }
                                }
                            }
                        }
                        return patBirthday.Trim();
                }
            }
            return string.Empty;
        }
        #endregion
    }
}
