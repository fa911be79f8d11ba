using DomainModel;
using easySET.UserManagement;
using ExchangeData;
using ExchangeData.DeviceIdentity;
using ExchangeData.Enums;
using ExchangeData.Objects;
using ExchangeData.TLV;
using TaldaLix.AbstractDataTypes;
using TaldaLix.Translation;
using log4net;
using Storage;
using Storage.FileData.TlvFileDescriptions;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using TLV;

namespace easySET.Views.ParameterViews
{
    public class TlvParameterPresets : BaseParameterPresets
    {
        private IDomainModel _deviceModel;

        public TlvParameterPresets(IDomainModel deviceModel)
        {
            _deviceModel = deviceModel;
        }

        public override ParameterPresetResult LoadPresets()
        {
            if (_deviceModel == null)
            {
                return new ParameterPresetResult(ParameterPresetResult.Results.Error, "DeviceModel is null.");
            }

            if (_deviceModel.DeviceIdentity == null)
            {
                return new ParameterPresetResult(ParameterPresetResult.Results.Error, "DeviceIdentity is null.");
            }

            Log.Info("User action: LoadPreset clicked!");
            string filter = "Quateno Files (*.psh, *.xpsh)|*.psh;*.xpsh";
            OpenFileDialog sfd = new OpenFileDialog
            {
                Filter = filter,
                InitialDirectory = Properties.Settings.Default.StandardSavingPath
            };
            if (sfd.ShowDialog() == DialogResult.OK)
            {
                string fileName = sfd.FileName;
                if (!string.IsNullOrEmpty(fileName) && System.IO.File.Exists(fileName))
                {
                    try
                    {
                        List<BaseTlvFileData> tlvFiles = FileOpening.OpenTlvFileData(fileName).ToList();

                        TlvDeviceIdFileData fileDeviceId = null;
                        TlvParameterFileData fileParameter = null;
                        foreach (BaseTlvFileData tlvFile in tlvFiles)
                        {
                            if (tlvFile is TlvDeviceIdFileData)
                                fileDeviceId = tlvFile as TlvDeviceIdFileData;
                            else if (tlvFile is TlvParameterFileData)
                                fileParameter = tlvFile as TlvParameterFileData;
                        }
                        if (fileDeviceId != null && fileParameter != null)
                        {
                            TlvDeviceIdentity identityFile =
                                new TlvDeviceIdentity(fileDeviceId.RawData, fileDeviceId.Name, ProtocolType.Tlv, ConnectionType.File);

                            // Check if the identities are matching -> length of code for better reading
                            if (identityFile.Id == this._deviceModel.DeviceIdentity.Id &&
                                identityFile.FirmwareVersion <= this._deviceModel.DeviceIdentity.FirmwareVersion)
                            {
                                if (!(identityFile.SerialNumber == this._deviceModel.DeviceIdentity.SerialNumber))
                                {
                                    if (MessageBox.Show(TranslationProvider.GetTranslation(TranslationEntryId.DifferentSerialNumber),
                                        TranslationProvider.GetTranslation(TranslationEntryId.Attention), MessageBoxButtons.YesNoCancel, MessageBoxIcon.Warning) != DialogResult.Yes)
                                    {
                                        return new ParameterPresetResult(ParameterPresetResult.Results.UserAbort);
                                    }
                                }

                                Dictionary<DataName, Exception> exceptions = new Dictionary<DataName, Exception>();
                                var parameters =
                                    TlvDataMapper.ConvertComplexesTlvToData(fileParameter.ParameterGroups, exceptions);

                                if (exceptions.Count > 0)
                                {
                                    string message5 = TranslationProvider.GetTranslation(TranslationEntryId.SavePresetErrorOnLoad)
                                        + Environment.NewLine + string.Join(", ", exceptions.Select(e => e.Key + ": " + e.Value.Message));
                                    Log.Error(message5);
                                    return new ParameterPresetResult(ParameterPresetResult.Results.Error, message5);
                                }

                                parameters.Remove(DataName.DailyUser);  // Time -> Not valid for parameter preset
                                parameters.Remove(DataName.Day);  // Time -> Not valid for parameter preset
                                parameters.Remove(DataName.RealTime);  // Time -> Not valid for parameter preset
                                parameters.Remove(DataName.Hour);  // Time -> Not valid for parameter preset
                                parameters.Remove(DataName.Minute);  // Time -> Not valid for parameter preset
                                parameters.Remove(DataName.Month);  // Time -> Not valid for parameter preset
                                parameters.Remove(DataName.Year);  // Time -> Not valid for parameter preset
                                parameters.Remove(DataName.CuffAutoCorr); // Unused
                                parameters.Remove(DataName.RampDown);  // write-only
                                parameters.Remove(DataName.BandwidthSel);  // not usable by user -> device-internal
                                parameters.Remove(DataName.Bandwidth);

                                if (UserManagement.UserManagement.Instance.ActualUser == UserType.Normal)
                                {
                                    List<DataName> paraToRemove = new List<DataName>();
                                    foreach (DataName dataName in parameters.Keys)
                                    {
                                        if (ParameterPermissions.Set1ComprehensiveParaMapping.ContainsKey(dataName))
                                        {
                                            if (!AllowedDataNamesForUserPreset.Contains(ParameterPermissions.Set1ComprehensiveParaMapping[dataName]))
                                            {
                                                paraToRemove.Add(dataName);
                                            }
                                        }
                                        else if (!AllowedDataNamesForUserPreset.Contains(dataName))
                                        {
                                            paraToRemove.Add(dataName);
                                        }
                                    }
                                    foreach (DataName dataName in paraToRemove)
                                    {
                                        parameters.Remove(dataName);
                                    }
                                }
                                else
                                {
                                    Dictionary<DataName, Data> liveValues = _deviceModel.GetParameters
                                        (new List<DataName> { DataName.BpBatchBpva, DataName.BpBatchBpst, DataName.BpBatchBpmn, DataName.BpBatchBpnc, DataName.BpBatchBppa });
                                    foreach (DataName dataName in liveValues.Keys)
                                    {
                                        if (parameters.ContainsKey(dataName) &&
                                            parameters[dataName] is IntData &&
                                            (liveValues[dataName] is IntData) &&
                                            ((IntData)parameters[dataName]).Value < ((IntData)liveValues[dataName]).Value)
                                        {
                                            parameters[dataName] = new IntData((liveValues[dataName] as IntData).Value);
                                        }
                                    }

                                    if (_deviceModel.GetParameterData(DataName.BpBatchBpse) is IntData intData &&
                                        parameters.ContainsKey(DataName.BpBatchBpse) &&
                                        parameters[DataName.BpBatchBpse] is IntData &&
                                        (intData.Value < (parameters[DataName.BpBatchBpse] as IntData).Value))
                                    {
                                        parameters[DataName.BpBatchBpse] = new IntData(intData.Value);
                                    }
                                }

                                this._deviceModel.SetParameters(parameters, 1u);

                                string message = TranslationProvider.GetTranslation(TranslationEntryId.PresetLoaded);
                                Log.Info(message);
                                return new ParameterPresetResult(ParameterPresetResult.Results.Success, message);
                            }

                            // falsches Gerätemodell ausgewählt

                            string message2 = TranslationProvider.GetTranslation(TranslationEntryId.PresetsForDifferentDevices)
                                + Environment.NewLine + "Device-ID: " + this._deviceModel.DeviceIdentity.DeviceNameExtern + " - File-ID: "
                                + identityFile.DeviceNameExtern + Environment.NewLine + "Device-Version: " + this._deviceModel.DeviceIdentity.FirmwareVersion
                                + " - File-Version: " + identityFile.FirmwareVersion;

                            Log.Warn("Diese Presets sind für dieses Gerät nicht gültig."
                                            + Environment.NewLine + "Gerät: " + this._deviceModel.DeviceIdentity
                                            + Environment.NewLine + "Datei: " + identityFile);
                            return new ParameterPresetResult(ParameterPresetResult.Results.Error, message2);
                        }

                        string message3 = TranslationProvider.GetTranslation(TranslationEntryId.InvalidPresetFileUnknownDeviceId);
                        Log.Error(message3 + Environment.NewLine + fileDeviceId);
                        return new ParameterPresetResult(ParameterPresetResult.Results.Error, message3);
                    }
                    catch (Exception ex)
                    {
                        var message4 = TranslationProvider.GetTranslation(TranslationEntryId.SavePresetErrorOnLoad) + Environment.NewLine + ex.Message;
                        Log.Error(message4 + Environment.NewLine + ex.StackTrace);
                        return new ParameterPresetResult(ParameterPresetResult.Results.UnknownError, message4, ex);
                    }
                }

                return new ParameterPresetResult(ParameterPresetResult.Results.Error, "Invalid file name.");
            }

            return new ParameterPresetResult(ParameterPresetResult.Results.UserAbort);
        }

        public override ParameterPresetResult SavePresets()
        {
            if (_deviceModel == null)
            {
                return new ParameterPresetResult(ParameterPresetResult.Results.Error, "DeviceModel is null.");
            }

            if (_deviceModel.DeviceIdentity == null)
            {
                return new ParameterPresetResult(ParameterPresetResult.Results.Error, "DeviceIdentity is null.");
            }

            Log.Info("User action: SavePreset clicked!");
            var ext = "xpsh";

            var sfd = new SaveFileDialog
            {
                Filter = ext + " (*." + ext + ")|*." + ext,
                InitialDirectory = Properties.Settings.Default.StandardSavingPath,
                FileName = _deviceModel.DeviceIdentity.DeviceNameExtern + "-" + _deviceModel.DeviceIdentity.SerialNumber + "." + ext
            };

            if (sfd.ShowDialog() == DialogResult.OK)
            {
                string fileName = sfd.FileName;
                TlvDeviceIdentity id = this._deviceModel.DeviceIdentity as TlvDeviceIdentity;
                if (id != null)
                {
                    try
                    {
                        var exceptions = new Dictionary<DataName, Exception>();

                        var dict = TlvDataMapper.ConvertDataToTlv(_deviceModel.GetAllTransmissionParameters(), isOnlyStandardEncoding: true, false,
                            exceptions);

                        if (exceptions.Count > 0)
                        {
                            string message4 = TranslationProvider.GetTranslation(TranslationEntryId.SaveSettingsErrors)
                                + Environment.NewLine + string.Join(", ", exceptions.Select(e => e.Key + ": " + e.Value.Message));
                            Log.Error(message4);
                            return new ParameterPresetResult(ParameterPresetResult.Results.Error, message4);
                        }

                        TlvDeviceIdFileData fileDeviceId = new TlvDeviceIdFileData(id);
                        TlvParameterFileData fileParameter = new TlvParameterFileData(dict.Values.Cast<TlvComplex>().ToList());

                        FileSaving.SaveTlvFileData(fileName, new List<BaseTlvFileData> { fileDeviceId, fileParameter }, 0, encrypt: true);
                        string message = TranslationProvider.GetTranslation(TranslationEntryId.PresetSaved);
                        Log.Info(message);
                        return new ParameterPresetResult(ParameterPresetResult.Results.Success, message);
                    }
                    catch (Exception ex)
                    {
                        var message2 = TranslationProvider.GetTranslation(TranslationEntryId.SaveSettingsErrors) + Environment.NewLine + ex.Message;
                        Log.Error(message2 + Environment.NewLine + ex.StackTrace);
                        return new ParameterPresetResult(ParameterPresetResult.Results.UnknownError, message2, ex);
                    }
                }

                string message3 = TranslationProvider.GetTranslation(TranslationEntryId.PresetSaveError);
                Log.Error(message3);
                return new ParameterPresetResult(ParameterPresetResult.Results.Error, message3);
            }

            return new ParameterPresetResult(ParameterPresetResult.Results.UserAbort);
        }

        private static readonly ILog Log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        private static readonly ReadOnlyCollection<DataName> AllowedDataNamesForUserPreset = new ReadOnlyCollection<DataName>(
            new List<DataName>
            {
                DataName.BulbTha,
                DataName.DisplayBalanceCo,
                DataName.FingertipSopst,
                DataName.ArrhythmiaDetection,
                DataName.AvApr,

                DataName.CalFactorA0diast,
                DataName.CalFactorA0mean,
                DataName.CalFactorA0syst,
                DataName.CalFactorBeat,
                DataName.CalFactorBeatchn,
                DataName.CalFactorCapoffs,
                DataName.CalFactorComps,
                DataName.CalFactorDegasslope,
                DataName.CalFactorDiast,
                DataName.CalFactorHeatp,
                DataName.CalFactorHeatt,
                DataName.CalFactorHydrst,
                DataName.CalFactorLevelover,
                DataName.CalFactorLevelsootheover,
                DataName.CalFactorM,
                DataName.CalFactorMaxpulse,
                DataName.CalFactorMean,
                DataName.CalFactorMinpulse,
                DataName.CalFactorMoistoffs,
                DataName.CalFactorPoffs,
                DataName.CalFactorPpcoff,
                DataName.CalFactorPrhstp,
                DataName.CalFactorSensitiv,
                DataName.CalFactorSl,
                DataName.CalFactorSoffs,
                DataName.CalFactorSynst,
                DataName.CalFactorValvepul,
                DataName.CalFactorVolctbk,
                DataName.CalFactorVolctrb,
                DataName.CalFactorVolctre,
                DataName.CalFactorVolctst,
                DataName.CalFactorXoffs,
                DataName.CalFactorY0diast,
                DataName.CalFactorY0mean,
                DataName.CalFactorY0syst,
                DataName.CalFactorZoffs,
                DataName.PtdAuminc,
                DataName.PtdAuminceincuff,
                DataName.PtdAumindec,
                DataName.PtdPcwsmean,
                DataName.PtdPcwsystinc,
                DataName.PtdPcwsysth,
                DataName.PtdPumlmin,
                DataName.PtdPumlmininc,
                DataName.BpBatchBQeil,
                DataName.BpBatchC172,
                DataName.BpBatchCaCalm1,
                DataName.BpBatchCaCalm2,
                DataName.BpBatchCaCalm3,
                DataName.BpBatchCaCalm4,
                DataName.BpBatchCaCalm5,
                DataName.BpBatchCaCalm6,
                DataName.BpBatchCaCalm7,
                DataName.BpBatchCt2Casc1,
                DataName.BpBatchCt2Casc2,
                DataName.BpBatchCt2Casc3,
                DataName.BpBatchCt2Casc4,
                DataName.BpBatchCt2Casc5,
                DataName.BpBatchCuffAipl,
                DataName.BpBatchCuffAipr,
                DataName.BpBatchExternDiast,
                DataName.BpBatchExternDir,
                DataName.BpBatchExternMean,
                DataName.BpBatchExternNip,
                DataName.BpBatchExternSyst,
                DataName.BpBatchID971,
                DataName.Bridport2Ibs,
                DataName.Bridport2IbsActive,
                DataName.CalCuffBias,
                DataName.CaliDaily,
                DataName.CalibChronical,
                DataName.Da72Pbox,
                DataName.DataBase,
                DataName.DateOk,
                DataName.DbbDdlost,
                DataName.EnableLangBtb,
                DataName.FingertipPores,
                DataName.FingertipPosau,
                DataName.Grenz1,
                DataName.Grenz2,
                DataName.Grenz3,
                DataName.Grenz4,
                DataName.Hourly,
                DataName.MeachSholP,
                DataName.MeachSholPir,
                DataName.MeasureTha,
                DataName.OrthCameracontrol,
                DataName.OrthCameraexposure,
                DataName.OrthFocusautomod,
                DataName.OrthMssettingsDevenable,
                DataName.OrthMssettingsExpositiontime,
                DataName.OrthMssettingsFocussingtime,
                DataName.OrthMssettingsPupilminradius,
                DataName.OrthMssettingsZheighttransl,
                DataName.OrthMssettingsZrot,
                DataName.PatientMute,
                DataName.BulbFactorBulb,
                DataName.BulbFactorCuff,
                DataName.BulbFactorSetBulb,
                DataName.BulbFactorSetCuff,
            }
        );
    }
}
