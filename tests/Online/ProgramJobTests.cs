using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using DomainModel;
using easySET.LookupTablesXml;
using easySET.UserManagement;
using easySET.Properties;
using easySET.Views.ParameterViews;
using ExchangeData.Enums;
using ExchangeData.Objects;
using ExchangeData.TLV;
using Storage;
using Storage.FileData.TlvFileDescriptions;
using TaldaLix.AbstractDataTypes;
using Tests.easySET;
using Xunit;

namespace Tests.Online
{
    /// <summary>
    /// J11, J12 and J25 with the program's classes on a device loaded from the stand-in.
    /// </summary>
    public class ProgramJobTests
    {
        private static ModelController LoadDevice()
        {
            var model = RunningStandIn.Load(RunningStandIn.SearchOnNetwork());
            Assert.NotNull(model);
            return model;
        }

        private static int? UserValue(IDomainModel model, DataName name)
        {
            return ((ExtendedIntDataParameter)model.GetParameterData(name)).UserValue;
        }

        [Fact]
        public void PresetIsSavedEncryptedAndLoadedWithTheChecksOfTheUser()
        {
            using (var standIn = new RunningStandIn())
            {
                var model = LoadDevice();
                var preset = Path.Combine(standIn.Folder, "TREND3-DDA1234567.xpsh");
                UserManagement.Instance.Logout();
                model.SetParameter(DataName.Set1InspirationPressure, new IntData(1200, null), 1);

                ParameterPresetResult saved = null;
                ParameterPresetResult loaded = null;
                EasySetFixture.RunOnUiThread(() =>
                {
                    var presets = new TlvParameterPresets(model);
                    FileDialogAnswer.Next(preset);
                    saved = presets.SavePresets();
                    model.SetParameter(DataName.Set1InspirationPressure, new IntData(1500, null), 1);
                    FileDialogAnswer.Next(preset);
                    loaded = presets.LoadPresets();
                });

                Assert.Equal(ParameterPresetResult.Results.Success, saved.Result);
                Assert.True(FileOpening.IsTlvPresetData(new FileInfo(preset)));
                Assert.DoesNotContain(standIn.Device.SerialNumber, System.Text.Encoding.UTF8.GetString(File.ReadAllBytes(preset)));
                var presetParameters = FileOpening.OpenTlvFileData(preset).OfType<TlvParameterFileData>().Single();
                var values = TlvDataMapper.ConvertComplexesTlvToData(presetParameters.ParameterGroups, new Dictionary<DataName, Exception>());
                Assert.Equal(1200, ((IntData)values[DataName.Set1InspirationPressure]).Value);

                // A user who is not logged in loads only the values the preset rules allow him:
                // the therapy pressure stays as the device has it.
                Assert.Equal(ParameterPresetResult.Results.Success, loaded.Result);
                Assert.Equal(1500, UserValue(model, DataName.Set1InspirationPressure));
            }
        }

        [Fact]
        public void ParameterChangeIsUndoneAndRedone()
        {
            using (new RunningStandIn())
            {
                var model = LoadDevice();
                var history = BaseSingleton<ParameterChangeHistory>.Instance;
                history.Reset();
                var before = model.GetParameterData(DataName.Set1InspirationPressure);
                var after = new IntData(1200, null);
                model.SetParameter(DataName.Set1InspirationPressure, after, 1);
                history.ExecuteCommand(new ChangeParametersHistoryCommand(model, new Dictionary<DataName, ParameterMemo>
                {
                    { DataName.Set1InspirationPressure, new ParameterMemo(DataName.Set1InspirationPressure, new IntData(((IntData)before).Value, null), after) },
                }));
                Assert.Equal(1, history.MaxUndo);

                history.Undo();
                Assert.Equal(1000, ((IntData)model.GetParameterData(DataName.Set1InspirationPressure)).Value);
                Assert.Null(UserValue(model, DataName.Set1InspirationPressure));
                Assert.Equal(1, history.MaxRedo);

                history.Redo();
                Assert.Equal(1200, UserValue(model, DataName.Set1InspirationPressure));
                Assert.Equal(0, history.MaxRedo);
            }
        }

        [Fact]
        public void PatientDataOfTheDeviceAreSavedAndLoadedAgain()
        {
            using (var standIn = new RunningStandIn())
            {
                var oldSavingPath = Settings.Default.StandardSavingPath;
                Settings.Default.StandardSavingPath = standIn.Folder;
                try
                {
                    var identity = RunningStandIn.SearchOnNetwork();
                    var provider = BaseSingleton<PatientDataProvider>.Instance;
                    provider.LoadData();
                    var patient = provider.GetDeviceSpecificPatientModel(identity);
                    Assert.Null(patient.PatientGuid);

                    patient.SetParameter(DataName.Patient_FirstName, new StringData("Erika"), 1);
                    Assert.True(provider.SaveOnePatientData(patient.PatientGuid, patient.GetParameters(new List<DataName> { DataName.Patient_FirstName }), identity.SerialNumber));
                    Assert.True(File.Exists(Path.Combine(standIn.Folder, "PatientData.xxml")));

                    provider.LoadData();
                    var reloaded = provider.GetDeviceSpecificPatientModel(identity);
                    Assert.NotNull(reloaded.PatientGuid);
                    Assert.Equal("Erika", ((StringData)reloaded.GetParameterData(DataName.Patient_FirstName)).Value);
                }
                finally
                {
                    Settings.Default.StandardSavingPath = oldSavingPath;
                }
            }
        }
    }
}
