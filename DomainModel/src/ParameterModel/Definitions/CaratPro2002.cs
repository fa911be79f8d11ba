/*
 * Builds the complete parameter catalogue for one device configuration in a single constructor
 * pass, with setupFlags deciding which optional parameters, plot choices and mode-list entries
 * exist. The constructor first gives each enum-valued tag an enum type and a list of permitted
 * integer codes. It then registers parameters group by group: one pass per therapy set code
 * allowed for ActivTherapyParameterSet, then one device set, one user set and one external set.
 * After that it maps each therapy mode to the group 1 tags it uses, drops two expiration alarm
 * tags from those lists for dual-tube setups, and fills the display formats, per-user-group access
 * rights, operation lengths and raw dependency byte tables. Several steps read entries added
 * earlier, so the order of the Add calls matters.
 */
using System;
using ExchangeData.TLV;
using System.Collections.Generic;
using ExchangeData.Enums;
using ExchangeData.DeviceIdentity;
using ExchangeData;

namespace DomainModel.ParameterModel.Definitions
{
    //The constructor creates all parameters with their allowed values (which can change according to the SetupFlags) and dependencies.
    //The constructor also creates the lookup table for each group 1 parameter's default value and filtering mask
    //depending on the current ventilation mode.
    internal class CaratPro2002 : BaseLookup
    {
        /// <summary>
        /// setupFlags goes to the base constructor unchanged and is then cast to the setup-flags
        /// enum at every branch. HasFlag is true only when all bits of the tested flag are set, so
        /// bits that no check here tests have no effect on what is registered. Every collection
        /// filled below is inherited and is used through Add or its indexer, so it must already
        /// exist when this body runs.
        /// </summary>
        internal CaratPro2002(int setupFlags)
            : base(setupFlags)
        {
            //Ventilation
            AllowedValueTypes.Add(TlvTag.TherapyMode, typeof(ValuesTherapyMode));
            // Nine therapy-mode codes are allowed, stored as raw integers in the order shown.
            // MapModeToParameter further down is keyed by ten ValuesTherapyMode members, including
            // TherapyMode_NONE, and this code does not link the two lists, so a change to the
            // modes has to be made in both places by hand.
            AllowedValues.Add(TlvTag.TherapyMode, new int[] { 3, 9, 4, 10, 7, 8, 5, 6, 1 });
            //P-Startramp
            AllowedValueTypes.Add(TlvTag.PressureSlopePattern, typeof(ValuesPressureSlopePattern)); //pressureSlopePattern
            // Each enum-valued tag gets a pair of entries: AllowedValueTypes names the enum used
            // to read the codes, and AllowedValues lists the codes. The pressure slope and flow
            // patterns each allow five codes. Their per-set defaults, PressureSlopePattern_3 and
            // FlowPattern_1, are set inside the therapy-set loop.
            AllowedValues.Add(TlvTag.PressureSlopePattern, new int[] { 1,2,3,4,5 });
            //Flow Startramp
            AllowedValueTypes.Add(TlvTag.FlowPattern, typeof(ValuesFlowPattern)); //flowStartrampPattern
            AllowedValues.Add(TlvTag.FlowPattern, new int[] { 1,2,3,4,5 });
            //Sigh Mode
            AllowedValueTypes.Add(TlvTag.SighMode, typeof(ValuesSighMode));//sighMode
            // Sigh mode allows two codes. The default for every therapy set is
            // ValuesSighMode.Sigh_Off.
            AllowedValues.Add(TlvTag.SighMode, new int[] { 0, 1 });
            //Parameter Set Name
            AllowedValueTypes.Add(TlvTag.ActivTherapyParameterSet, typeof(ValuesSetName)); //parameterSetname
            // This array does two jobs. Besides listing the codes a user may select, it drives the
            // foreach further down, so each code placed here produces one more therapy set, with
            // its own Groups entry and its own copy of every group 1 parameter. Removing a code
            // removes that whole set.
            AllowedValues.Add(TlvTag.ActivTherapyParameterSet, new int[] { 1, 2, 3 });
            //User Mode
            AllowedValueTypes.Add(TlvTag.UserMode, typeof(ValuesUserMode));
            // Only two user modes are allowed. The DeviceSet_1 default, Beginner, is one of them.
            AllowedValues.Add(TlvTag.UserMode, new int[] { (int)ValuesUserMode.Beginner, (int)ValuesUserMode.User_Patient});
            //FiO2 Monitoring
            AllowedValueTypes.Add(TlvTag.FiO2Monitoring, typeof(ValuesFiO2Monitoring));
            // FiO2 monitoring allows Off and FiO2Var. The device-set default is Off.
            AllowedValues.Add(TlvTag.FiO2Monitoring, new int[] { (int)ValuesFiO2Monitoring.Off, (int)ValuesFiO2Monitoring.FiO2Var });
            //Special Screen Mode
            AllowedValueTypes.Add(TlvTag.SpecialScreenMode, typeof(ValuesSpecialScreenMode));
            // Three special screen modes are allowed. SimVent, the device-set default, is listed
            // first.
            AllowedValues.Add(TlvTag.SpecialScreenMode, new int[] { (int)ValuesSpecialScreenMode.SimVent, (int)ValuesSpecialScreenMode.MainSetup, (int)ValuesSpecialScreenMode.SetupDefinition });
            //Language Id
            AllowedValueTypes.Add(TlvTag.ActivLanguageID, typeof(ValuesLanguageId));
            // Eight language codes are allowed. English, the user-set default, is among them.
            AllowedValues.Add(TlvTag.ActivLanguageID, new int[] { (int)ValuesLanguageId.German, (int)ValuesLanguageId.Greek, (int)ValuesLanguageId.English, (int)ValuesLanguageId.Italian, (int)ValuesLanguageId.Polish, (int)ValuesLanguageId.Spanish, (int)ValuesLanguageId.Turkish, (int)ValuesLanguageId.Chinese });
            //Pressure Unit
            AllowedValueTypes.Add(TlvTag.PressureUnit, typeof(ValuesPressureUnit));
            // The three pressure units and two volume units listed here include the user-set
            // defaults, PressureUnit_cmH2O and VolumeUnit_ml.
            AllowedValues.Add(TlvTag.PressureUnit, new int[] { (int)ValuesPressureUnit.PressureUnit_cmH2O, (int)ValuesPressureUnit.PressureUnit_hPa, (int)ValuesPressureUnit.PressureUnit_mBar});
            //Volume Unit
            AllowedValueTypes.Add(TlvTag.VolumeUnit, typeof(ValuesVolumeUnit));
            AllowedValues.Add(TlvTag.VolumeUnit, new int[] { (int)ValuesVolumeUnit.VolumeUnit_ml, (int)ValuesVolumeUnit.VolumeUnit_l});
            //Time Plot Y-Axis
            AllowedValueTypes.Add(TlvTag.TimePlot1YAxisCategory, typeof(ValuesTimePlotYAxisCategory));
            // Plot 1 allows five categories, starting with TimePlotNoData. The user-set defaults
            // for plots 1 to 3 are TimePlotActualPressureAtMask, TimePlotActualFlow and
            // TimePlotActualVolume, and all three appear in this list.
            AllowedValues.Add(TlvTag.TimePlot1YAxisCategory, new int[] { (int)ValuesTimePlotYAxisCategory.TimePlotNoData, (int)ValuesTimePlotYAxisCategory.TimePlotActualPressureAtMask, (int)ValuesTimePlotYAxisCategory.TimePlotActualFlow, (int)ValuesTimePlotYAxisCategory.TimePlotActualVolume, (int)ValuesTimePlotYAxisCategory.Co2 });
            AllowedValueTypes.Add(TlvTag.TimePlot2YAxisCategory, typeof(ValuesTimePlotYAxisCategory));
            // Plots 2 and 3 receive whatever list is stored under TimePlot1YAxisCategory. The plot
            // 1 Add must therefore stay above these lookups, and editing the plot 1 list changes
            // the choices for all three plots.
            AllowedValues.Add(TlvTag.TimePlot2YAxisCategory, AllowedValues[TlvTag.TimePlot1YAxisCategory]);
            AllowedValueTypes.Add(TlvTag.TimePlot3YAxisCategory, typeof(ValuesTimePlotYAxisCategory));
            AllowedValues.Add(TlvTag.TimePlot3YAxisCategory, AllowedValues[TlvTag.TimePlot1YAxisCategory]);
            //XY-Plot Type
            AllowedValueTypes.Add(TlvTag.XYPlot1Type, typeof(ValuesXYPlotType));
            // Only XYPlot1Type gets an enum type and allowed codes. It allows two loop types, and
            // the user-set default, PVLoop_PlotType, is one of them.
            AllowedValues.Add(TlvTag.XYPlot1Type, new int[] { (int)ValuesXYPlotType.PVLoop_PlotType, (int)ValuesXYPlotType.VVLoop_PlotType });
            //Pecentile Plot Type 1-2
            if ((((SetupFlagsCaratPro)setupFlags).HasFlag(SetupFlagsCaratPro.SingleTube)))
            {
                // When the single-tube flag is set, the percentile plots may also show
                // PlateauPressure. In both branches the list starts with a literal 0 followed by
                // named members, and Plot2 receives the list built for Plot1.
                AllowedValueTypes.Add(TlvTag.PecentilePlot1Type, typeof(ValuesPecentilePlotType));
                AllowedValues.Add(TlvTag.PecentilePlot1Type, new int[] { 0, (int)ValuesPecentilePlotType.Pmean, (int)ValuesPecentilePlotType.PPeak, (int)ValuesPecentilePlotType.PInsp, (int)ValuesPecentilePlotType.PEEP, (int)ValuesPecentilePlotType.MV, (int)ValuesPecentilePlotType.PlateauPressure});
                AllowedValueTypes.Add(TlvTag.PecentilePlot2Type, typeof(ValuesPecentilePlotType));
                AllowedValues.Add(TlvTag.PecentilePlot2Type, AllowedValues[TlvTag.PecentilePlot1Type]);
            }
            else
            {
                // Without the single-tube flag, the same list is built without PlateauPressure.
                // The user-set defaults, Pmean for Plot1 and PPeak for Plot2, are present in
                // either branch, so the flag never leaves a default outside its list.
                AllowedValueTypes.Add(TlvTag.PecentilePlot1Type, typeof(ValuesPecentilePlotType));
                AllowedValues.Add(TlvTag.PecentilePlot1Type, new int[] { 0, (int)ValuesPecentilePlotType.Pmean, (int)ValuesPecentilePlotType.PPeak, (int)ValuesPecentilePlotType.PInsp, (int)ValuesPecentilePlotType.PEEP, (int)ValuesPecentilePlotType.MV});//do not allow (int)ValuesPecentilePlotType.PlateauPressure
                AllowedValueTypes.Add(TlvTag.PecentilePlot2Type, typeof(ValuesPecentilePlotType));
                AllowedValues.Add(TlvTag.PecentilePlot2Type, AllowedValues[TlvTag.PecentilePlot1Type]);
            }
            //MeasureBox1-12
            AllowedValueTypes.Add(TlvTag.Measurebox1, typeof(ValuesMeasureBox));
            // All twelve measure boxes share this list of eleven codes, which begins with a
            // literal 0. The user-set defaults for boxes 1 to 10 are all named members of the
            // list. Boxes 11 and 12 default to MeasureBoxNoData, which is not written out as a
            // named member here.
            AllowedValues.Add(TlvTag.Measurebox1, new int[] { 0, (int)ValuesMeasureBox.PPeak, (int)ValuesMeasureBox.PPeakAndPlateau, (int)ValuesMeasureBox.CompliancesStatic, (int)ValuesMeasureBox.CompliancesDynamic, (int)ValuesMeasureBox.MeasureBoxItoE, (int)ValuesMeasureBox.Resistance, (int)ValuesMeasureBox.MeasureBoxPressureMin, (int)ValuesMeasureBox.MeasureBoxMinuteVolume, (int)ValuesMeasureBox.MeasureBoxInspVolume, (int)ValuesMeasureBox.MVFrac });
            AllowedValueTypes.Add(TlvTag.Measurebox2, typeof(ValuesMeasureBox));
            // Boxes 2 to 12 each receive the list stored for box 1, so the box 1 Add must come
            // first. Changing the box 1 list changes the choices for every box.
            AllowedValues.Add(TlvTag.Measurebox2, AllowedValues[TlvTag.Measurebox1]);
            AllowedValueTypes.Add(TlvTag.Measurebox3, typeof(ValuesMeasureBox));
            AllowedValues.Add(TlvTag.Measurebox3, AllowedValues[TlvTag.Measurebox1]);
            AllowedValueTypes.Add(TlvTag.Measurebox4, typeof(ValuesMeasureBox));
            AllowedValues.Add(TlvTag.Measurebox4, AllowedValues[TlvTag.Measurebox1]);
            AllowedValueTypes.Add(TlvTag.Measurebox5, typeof(ValuesMeasureBox));
            AllowedValues.Add(TlvTag.Measurebox5, AllowedValues[TlvTag.Measurebox1]);
            AllowedValueTypes.Add(TlvTag.Measurebox6, typeof(ValuesMeasureBox));
            AllowedValues.Add(TlvTag.Measurebox6, AllowedValues[TlvTag.Measurebox1]);
            AllowedValueTypes.Add(TlvTag.Measurebox7, typeof(ValuesMeasureBox));
            AllowedValues.Add(TlvTag.Measurebox7, AllowedValues[TlvTag.Measurebox1]);
            AllowedValueTypes.Add(TlvTag.Measurebox8, typeof(ValuesMeasureBox));
            AllowedValues.Add(TlvTag.Measurebox8, AllowedValues[TlvTag.Measurebox1]);
            AllowedValueTypes.Add(TlvTag.Measurebox9, typeof(ValuesMeasureBox));
            AllowedValues.Add(TlvTag.Measurebox9, AllowedValues[TlvTag.Measurebox1]);
            AllowedValueTypes.Add(TlvTag.Measurebox10, typeof(ValuesMeasureBox));
            AllowedValues.Add(TlvTag.Measurebox10, AllowedValues[TlvTag.Measurebox1]);
            AllowedValueTypes.Add(TlvTag.Measurebox11, typeof(ValuesMeasureBox));
            AllowedValues.Add(TlvTag.Measurebox11, AllowedValues[TlvTag.Measurebox1]);
            AllowedValueTypes.Add(TlvTag.Measurebox12, typeof(ValuesMeasureBox));
            AllowedValues.Add(TlvTag.Measurebox12, AllowedValues[TlvTag.Measurebox1]);
            //Actual Status AccuData
            AllowedValueTypes.Add(TlvTag.ActualStatusAccuData, typeof(ValuesActualStatusAccuData));
            // The accu status allows three raw codes. Its external-set default is
            // ValuesActualStatusAccuData.Idle, and every user group listed in its access-rights
            // map gets Read.
            AllowedValues.Add(TlvTag.ActualStatusAccuData, new int[] { 0, 1, 2 });
            //Alarm Button Handling
            AllowedValueTypes.Add(TlvTag.AlarmButtonHandling, typeof(ValuesAlarmButtonHandling));
            // Alarm button handling allows two codes. The user-set default is ABH_Default, and its
            // access-rights map further down makes the tag Invisible to Patient and MedicalStaff.
            AllowedValues.Add(TlvTag.AlarmButtonHandling, new int[] { (int)ValuesAlarmButtonHandling.ABH_Default, (int)ValuesAlarmButtonHandling.ABH_Special });
            // The loop runs once per allowed set code, in array order. Inside it, every
            // AddParameter call has the same arguments for every set except TherapyMode, whose
            // default comes from the switch. The flag checks read the same setupFlags on every
            // pass. So the therapy sets differ only in their name and their starting therapy mode.
            foreach (int setNameInt in AllowedValues[TlvTag.ActivTherapyParameterSet])
            {
                // The cast accepts any integer. A code that matches no TherapySet member still
                // reaches the switch and takes the default branch instead of failing.
                ValuesSetName setName = (ValuesSetName)setNameInt;
                ValuesTherapyMode correspondingVentMode;
                // The switch maps TherapySet_1 to PCV, TherapySet_2 to PSV and TherapySet_3 to
                // PSIMV. For example, if the array held only the code for TherapySet_2, one set
                // would be built and its TherapyMode default would be TherapyMode_PSV. All three
                // modes are keys of MapModeToParameter.
                switch (setName)
                {
                    case (ValuesSetName.TherapySet_1):
                        correspondingVentMode = ValuesTherapyMode.TherapyMode_PCV;
                        break;
                    case (ValuesSetName.TherapySet_2):
                        correspondingVentMode = ValuesTherapyMode.TherapyMode_PSV;
                        break;
                    case (ValuesSetName.TherapySet_3):
                        correspondingVentMode = ValuesTherapyMode.TherapyMode_PSIMV;
                        break;
                    // Any designation other than Set1 to Set3 falls back to PCV, the same default
                    // as Set1.
                    default://Set1
                        correspondingVentMode = ValuesTherapyMode.TherapyMode_PCV;
                        break;
                }
                // The set is added to Groups before any of its parameters. The groups then follow
                // in a fixed order: the therapy sets in array order, then DeviceSet_1, UserSet_1
                // and ExternalSet.
                Groups.Add(setName);
                //The respective parameters in the following lists will be the part of the lookup only and only if the parameter's user group is group 1 parameter.
                AddParameter(TlvTag.TherapyMode, setName, correspondingVentMode);    //Ventilation
                // The integer overloads take four integers for each tag. What each position means
                // is fixed by AddParameter and is the same for every call in this block. Swapping
                // two numbers therefore changes the parameter without any compile error, because
                // every position is an int.
                AddParameter(TlvTag.InspirationPressure, setName, 2000, 5000, 400, 50);                                            //IPAP
                AddParameter(TlvTag.PressureSupport, setName, 2000, 5000, 400, 50);                                            //EPAP
                AddParameter(TlvTag.RespirationFrequency, setName, 12, 50, 4, 1);                                     //Breath Frequency
                AddParameter(TlvTag.ExpirationPressure, setName, 500, 2000, 0, 50);                    //PStartramp Time
                // Within this loop, only InspirationTime, ExpirationRatio and SensitivityLevel
                // carry SwitchType.AutoSwitch. The alarm limits and a few timing and volume tags
                // carry OffSwitch. All other integer tags use the overload that takes no switch
                // type.
                AddParameter(TlvTag.InspirationTime, setName, 2000, 8000, 300, 100, Parameter.SwitchType.AutoSwitch); //IPAP Switch Trigger
                // ExpirationRatio is the only group 1 integer tag called with negative arguments.
                // It is also the only tag whose DisplayInfo includes Display.I2Econversion.
                AddParameter(TlvTag.ExpirationRatio, setName, -50, 300, -300, 5, Parameter.SwitchType.AutoSwitch);//IPAP Switch Exhalation Trigger
                AddParameter(TlvTag.SafetyVolumeAddPressure, setName, 300, 1000, 300, 50);                                //Start pressure IHF
                // Each max/min alarm pair is registered as two separate parameters. The
                // Dependencies section at the end gives a byte table to both members of every pair
                // added in this loop.
                AddParameter(TlvTag.AlarmRespirationFrequencyMax, setName, 30, 120, 10, 1, Parameter.SwitchType.OffSwitch); //Breath frequency alarm max
                AddParameter(TlvTag.AlarmRespirationFrequencyMin, setName, 0, 50, 1, 1, Parameter.SwitchType.OffSwitch);    //Breath frequency alarm min
                AddParameter(TlvTag.TidalVolume, setName, 500, 2000, 50, 10);                                         //Bias flow
                AddParameter(TlvTag.SafetyVolume, setName, 40, 2000, 50, 10, Parameter.SwitchType.OffSwitch);   //Inspiratory flow
                AddParameter(TlvTag.InspirationTriggerIgnoreTime, setName, 400, 4000, 500, 100, Parameter.SwitchType.OffSwitch); //iFlow mod time
                AddParameter(TlvTag.MaxPressureVolume, setName, 3000, 5000, 1100, 50);                              //Pressure limit max
                AddParameter(TlvTag.MinPressureVolume, setName, 1000, 4000, 100, 50);                               //Pressure limit min
                AddParameter(TlvTag.AlarmVolumeInspirationMax, setName, 1000, 2500, 200, 10, Parameter.SwitchType.OffSwitch);    //Flow trigger
                AddParameter(TlvTag.AlarmVolumeInspirationMin, setName, 200, 2000, 10, 10, Parameter.SwitchType.OffSwitch); //Expiratory flow trigger
                AddParameter(TlvTag.AlarmMinuteVolumeMax, setName, 700, 25000, 800, 100, Parameter.SwitchType.OffSwitch); //Minute volume alarm max
                AddParameter(TlvTag.AlarmMinuteVolumeMin, setName, 0, 20000, 100, 100, Parameter.SwitchType.OffSwitch);   //Minute volume alarm min
                AddParameter(TlvTag.InspirationTimeMax, setName, 4000, 10000, 1000, 100);                          //Inspiration time max
                AddParameter(TlvTag.InspirationTimeMin, setName, 400, 5000, 400, 100, Parameter.SwitchType.OffSwitch); //Inspiration time min
                AddParameter(TlvTag.AlarmFiO2Max, setName, 29, 100, 30, 1, Parameter.SwitchType.OffSwitch);        //FiO2 alarm max
                AddParameter(TlvTag.AlarmFiO2Min, setName, 17, 90, 18, 1, Parameter.SwitchType.OffSwitch);         //FiO2 alarm min
                AddParameter(TlvTag.AlarmSpO2Max, setName, 69, 100, 70, 1, Parameter.SwitchType.OffSwitch);        //SpO2 alarm max
                AddParameter(TlvTag.AlarmSpO2Min, setName, 69, 100, 70, 1, Parameter.SwitchType.OffSwitch);        //SpO2 alarm min
                AddParameter(TlvTag.AlarmHeartRateMax, setName, 59, 200, 60, 1, Parameter.SwitchType.OffSwitch);       //Pulse alarm max
                AddParameter(TlvTag.AlarmHeartRateMin, setName, 29, 90, 30, 1, Parameter.SwitchType.OffSwitch);        //Pulse alarm min
                AddParameter(TlvTag.DisparatorOpeningPressure, setName, 400, 2000, 400, 50);                       //Disparator opening pressure
                AddParameter(TlvTag.InspiratoryPauseTime, setName, 10, 60, 0, 1);                                  //Inspiratory pause time
                // The enum overload sets the defaults for PressureSlopePattern, FlowPattern and
                // SighMode, whose allowed codes were recorded at the top. None of these three, nor
                // TherapyMode or SensitivityLevel, gets a DisplayInfo entry.
                AddParameter(TlvTag.PressureSlopePattern, setName, ValuesPressureSlopePattern.PressureSlopePattern_3); //P Startramp
                AddParameter(TlvTag.FlowPattern, setName, ValuesFlowPattern.FlowPattern_1); //Flow Startramp
                AddParameter(TlvTag.SensitivityLevel, setName, 3, 10, 1, 1, Parameter.SwitchType.AutoSwitch);     //Sensitivity level
                AddParameter(TlvTag.SighDistance, setName, 30, 90, 10, 1);                                     //Sigh distance
                AddParameter(TlvTag.SighMode, setName, ValuesSighMode.Sigh_Off); //Sigh mode
                // SighAmplitude and SighAmplitudePressure take identical integers here and
                // identical display formats further down. Keep them in step when changing either.
                AddParameter(TlvTag.SighAmplitude, setName, 300, 1000, 100, 50);                               //Sigh amplitude  
                AddParameter(TlvTag.SighAmplitudePressure, setName, 300, 1000, 100, 50);                       //Sigh amplitude Pressure

                // PeepTriggerCorrectionType is registered only when the RegularVersion bit is
                // clear. The mode lists further down name it regardless of the flags, so with
                // RegularVersion set those lists contain a tag that has no parameter from this
                // constructor.
                if (!(((SetupFlagsCaratPro)setupFlags).HasFlag(SetupFlagsCaratPro.RegularVersion)))
                {
                    // This bool overload takes two bools, both false here. SpO2SaturationSetAlarm
                    // uses the same pair under the dual-tube flag.
                    AddParameter(TlvTag.PeepTriggerCorrectionType, setName, false, false);  //PEEP Trigger Correction Type
                }

                // The child-version and smart-deactivated checks are independent, so either, both
                // or neither may add EndExpiratoryPauseTime. The two calls differ in their fifth
                // argument, 1 or 3, and only the child-version call passes OffSwitch.
                if (((SetupFlagsCaratPro)setupFlags).HasFlag((SetupFlagsCaratPro.ChildVersion)))
                {
                    AddParameter(TlvTag.EndExpiratoryPauseTime, setName, 10, 60, 1, 1, Parameter.SwitchType.OffSwitch); //End expiratory pause Time
                }

                if (((SetupFlagsCaratPro)setupFlags).HasFlag((SetupFlagsCaratPro.SmartDeactivated)))
                {
                    AddParameter(TlvTag.EndExpiratoryPauseTime, setName, 10, 60, 3, 1);  //End expiratory pause Time
                }

                // SpO2SaturationSetAlarm uses the two-bool form under the dual-tube flag and the
                // integer form with OffSwitch under the single-tube flag. The two checks are not
                // exclusive. With neither flag set, the tag gets no parameter in this set,
                // although every mode list names it.
                if (((SetupFlagsCaratPro)setupFlags).HasFlag((SetupFlagsCaratPro.DualTube)))
                {
                    AddParameter(TlvTag.SpO2SaturationSetAlarm, setName, false, false);                  //SpO2 Saturation Set Alarm
                }

                if (((SetupFlagsCaratPro)setupFlags).HasFlag((SetupFlagsCaratPro.SingleTube)))
                {
                    AddParameter(TlvTag.SpO2SaturationSetAlarm, setName, 19, 200, 20, 1, Parameter.SwitchType.OffSwitch);      //SpO2 Saturation Set Alarm
                    // Only single-tube setups register the two expiration alarm tags. The
                    // dual-tube block after the mode lists removes these same two tags from every
                    // mode list.
                    AddParameter(TlvTag.AlarmVolumeExpirationMax, setName, 1000, 2500, 200, 10, Parameter.SwitchType.OffSwitch);      //Shadow flow trigger
                    AddParameter(TlvTag.AlarmVolumeExpirationMin, setName, 200, 2000, 10, 10, Parameter.SwitchType.OffSwitch); //Shadow expiratory flow trigger
                }
            }
            //Create dependency for group 2 parameter.
            Groups.Add(ValuesSetName.DeviceSet_1);
            // Group 2 is one device-wide set. Its ActivTherapyParameterSet default is
            // TherapySet_1, which the loop above gave TherapyMode_PCV.
            AddParameter(TlvTag.ActivTherapyParameterSet, ValuesSetName.DeviceSet_1, ValuesSetName.TherapySet_1);                 //Parameter set designation
            AddParameter(TlvTag.UserComment, ValuesSetName.DeviceSet_1, 0, 9999, 0, 1);                                  //User comment
            // NumberOfTherapySet is the only group 2 tag with a Dependencies table. The other
            // device-set tags have none.
            AddParameter(TlvTag.NumberOfTherapySet, ValuesSetName.DeviceSet_1, 3, 3, 1, 1);                           //Number of parameter sets
            AddParameter(TlvTag.UserMode, ValuesSetName.DeviceSet_1, ValuesUserMode.Beginner);                       //User mode
            AddParameter(TlvTag.FiO2Monitoring, ValuesSetName.DeviceSet_1, ValuesFiO2Monitoring.Off);             //FiO2 Monitoring
            AddParameter(TlvTag.SpecialScreenMode, ValuesSetName.DeviceSet_1, ValuesSpecialScreenMode.SimVent); //Special screen mode
            // ShadowTrigger uses the longest overload: eight integers, then
            // ValuesParameterUnit.Unit_Second, then OffSwitch. It is the only AddParameter call in
            // the constructor that passes a unit itself. Every other tag's unit comes from
            // DisplayInfos.
            AddParameter(TlvTag.ShadowTrigger, ValuesSetName.DeviceSet_1, 120, 1200, 20, 20, 120, 60, 0, 60, ValuesParameterUnit.Unit_Second, Parameter.SwitchType.OffSwitch); //Shadow trigger
            // PowerFailureTimer passes int.MaxValue and a trailing true. Its access-rights map
            // makes it Invisible to Patient, MedicalStaff and both service groups, and gives
            // Developer Read only.
            AddParameter(TlvTag.PowerFailureTimer, ValuesSetName.DeviceSet_1, 31, int.MaxValue, 0, 1, true);      //Power failure timer

            //Create dependency for group 3 parameter.
            Groups.Add(ValuesSetName.UserSet_1);
            // Group 3 is a single user set. It holds noise suppression, language and units, the
            // startup-page switches, plot layout, measure boxes and alarm button handling, and
            // every call names UserSet_1 explicitly.
            AddParameter(TlvTag.TriggerNoiseSupressionLevel, ValuesSetName.UserSet_1, 20, 100, 5, 5);                  //Trigger noise suppres. LEVEL
            AddParameter(TlvTag.TriggerNoiseSupressionSlope, ValuesSetName.UserSet_1, 20, 100, 5, 5);                  //Trigger noise suppres. SLOPE
            AddParameter(TlvTag.InhalationTimeNoiseSuppressionLevel, ValuesSetName.UserSet_1, 20, 100, 0, 5);          //I-time noise suppres. LEVEL   
            AddParameter(TlvTag.InhalationTimeNoiseSuppressionSlope, ValuesSetName.UserSet_1, 20, 100, 5, 5);          //I-time noise suppres. SLOPE
            AddParameter(TlvTag.ActivLanguageID, ValuesSetName.UserSet_1, ValuesLanguageId.English);                        //Language Id
            AddParameter(TlvTag.PressureUnit, ValuesSetName.UserSet_1, ValuesPressureUnit.PressureUnit_cmH2O);                      //Pressure Unit
            AddParameter(TlvTag.VolumeUnit, ValuesSetName.UserSet_1, ValuesVolumeUnit.VolumeUnit_ml);                             //Volume Unit
            // WaveformsEnabled and the startup-page and plot-enable switches use the single-bool
            // overload. This is different from the two-bool form used for
            // PeepTriggerCorrectionType and SpO2SaturationSetAlarm.
            AddParameter(TlvTag.WaveformsEnabled, ValuesSetName.UserSet_1, false);                                     //Waveforms enabled
            AddParameter(TlvTag.DisplayCalibrationPressureLevel, ValuesSetName.UserSet_1, 3, 3, 1, 1);                 //Display Calibration Pressure Level
            // SilentOperationTime's DisplayInfo further down is the only one with 1000 as its
            // first integer and MilliSec as its unit.
            AddParameter(TlvTag.SilentOperationTime, ValuesSetName.UserSet_1, 60000, 60000, 20000, 5000);              //Silent Operation time. It is in msec.
            //Startup Page
            AddParameter(TlvTag.UseOnStartup, ValuesSetName.UserSet_1, true);                                          //Use On Startup
            AddParameter(TlvTag.UseLoop, ValuesSetName.UserSet_1, true);                                               //Use Loop
            AddParameter(TlvTag.ShowCommentButton, ValuesSetName.UserSet_1, true);                                     //Show Comment Button
            //Main Screen settings
            AddParameter(TlvTag.TimePlot1YAxisCategory, ValuesSetName.UserSet_1, ValuesTimePlotYAxisCategory.TimePlotActualPressureAtMask); //Time plot 1 Y-axis
            AddParameter(TlvTag.TimePlot2YAxisCategory, ValuesSetName.UserSet_1, ValuesTimePlotYAxisCategory.TimePlotActualFlow);     //Time plot 2 Y-axis
            AddParameter(TlvTag.TimePlot3YAxisCategory, ValuesSetName.UserSet_1, ValuesTimePlotYAxisCategory.TimePlotActualVolume);   //Time plot 3 Y-axis

            // Scale limits are registered as max/min pairs for pressure, flow, volume and FiO2.
            // The pressure, flow and volume pairs are repeated with exactly the same integers for
            // the XY plot tags below. The XY plot has no FiO2 pair.
            AddParameter(TlvTag.TimePlotPressureLimitMax, ValuesSetName.UserSet_1, 6000, 6000, 1000, 1000);           //MainScreen Pressure vs Time XYPlot Vertical Scale Max
            AddParameter(TlvTag.TimePlotPressureLimitMin, ValuesSetName.UserSet_1, 0, 5000, 0, 1000);                  //MainScreen Pressure vs Time XYPlot Vertical Scale Min
            // The two flow limit tags are the only user-set tags called with negative integers.
            // Their DisplayInfo, like the XY plot's flow limits, uses 1000, 0 and Unit_Liter with
            // no display flags.
            AddParameter(TlvTag.TimePlotFlowLimitMax, ValuesSetName.UserSet_1, 120000, 200000, -190000, 10000);  //MainScreen Pressure vs Time XYPlot Horizontal Scale Max
            AddParameter(TlvTag.TimePlotFlowLimitMin, ValuesSetName.UserSet_1, -120000, 190000, -200000, 10000);//MainScreen Pressure vs Time XYPlot Horizontal Scale Min

            AddParameter(TlvTag.TimePlotVolumeLimitMax, ValuesSetName.UserSet_1, 1000, 3000, 100, 100);                  //MainScreen Flow vs Time XYPlot Vertical Scale Max 
            AddParameter(TlvTag.TimePlotVolumeLimitMin, ValuesSetName.UserSet_1, 0, 2900, 0, 100);                       //MainScreen Flow vs Time XYPlot Vertical Scale Min
            AddParameter(TlvTag.TimePlotFiO2LimitMax, ValuesSetName.UserSet_1, 100, 100, 10, 10);                     //MainScreen Flow vs Time XYPlot Horizontal Scale Max
            AddParameter(TlvTag.TimePlotFiO2LimitMin, ValuesSetName.UserSet_1, 0, 90, 0, 10);                         //MainScreen Flow vs Time XYPlot Horizontal Scale Min
      
            // This enable switch uses the single-bool overload. It has no AllowedValues,
            // DisplayInfo or Dependencies entry.
            AddParameter(TlvTag.MainScreenPresssureVsTimeXYPlotEnabled, ValuesSetName.UserSet_1, true);                                       //MainScreen Presssure vs Time XYPlot Enabled
            AddParameter(TlvTag.XYPlot1Type, ValuesSetName.UserSet_1, ValuesXYPlotType.PVLoop_PlotType);                   //MainScreen XYPlot Type
            //Percentile Plot
            AddParameter(TlvTag.XYPlotPressureLimitMax, ValuesSetName.UserSet_1, 6000, 6000, 1000, 1000);           //MainScreen Percentile Plot 1 Vertical Scale Max
            AddParameter(TlvTag.XYPlotPressureLimitMin, ValuesSetName.UserSet_1, 0, 5000, 0, 1000);                  //MainScreen Percentile Plot 1 Vertical Scale Min
            AddParameter(TlvTag.XYPlotFlowLimitMax, ValuesSetName.UserSet_1, 120000, 200000, -190000, 10000);  //MainScreen Percentile Plot 1 Horizontal Scale Max
            AddParameter(TlvTag.XYPlotFlowLimitMin, ValuesSetName.UserSet_1, -120000, 190000, -200000, 10000);//MainScreen Percentile Plot 1 Horizontal Scale Min
            
            AddParameter(TlvTag.XYPlotVolumeLimitMax, ValuesSetName.UserSet_1, 1000, 3000, 100, 100);             //MainScreen Percentile Plot 2 Vertical Scale Max
            AddParameter(TlvTag.XYPlotVolumeLimitMin, ValuesSetName.UserSet_1, 0, 2900, 0, 100);                  //MainScreen Percentile Plot 2 Vertical Scale Min
            // The Plot1 and Plot2 defaults must be in the PercentilePlot allowed values.
            AddParameter(TlvTag.PecentilePlot1Type, ValuesSetName.UserSet_1, ValuesPecentilePlotType.Pmean);        //MainScreen Percentile Plot 1 Type           
            // Both percentile defaults appear in the list built in either single-tube branch
            // above.
            AddParameter(TlvTag.PecentilePlot2Type, ValuesSetName.UserSet_1, ValuesPecentilePlotType.PPeak);        //MainScreen Percentile Plot 2 Type
            //Viewer Boxes 1-12
            AddParameter(TlvTag.Measurebox1, ValuesSetName.UserSet_1, ValuesMeasureBox.PPeak);              //Ppeak
            AddParameter(TlvTag.Measurebox2, ValuesSetName.UserSet_1, ValuesMeasureBox.Resistance);         //R
            AddParameter(TlvTag.Measurebox3, ValuesSetName.UserSet_1, ValuesMeasureBox.PPeakAndPlateau);    //Ppeak and plateau
            AddParameter(TlvTag.Measurebox4, ValuesSetName.UserSet_1, ValuesMeasureBox.CompliancesDynamic); //Cdyn
            AddParameter(TlvTag.Measurebox5, ValuesSetName.UserSet_1, ValuesMeasureBox.CompliancesStatic);  //Cstat
            AddParameter(TlvTag.Measurebox6, ValuesSetName.UserSet_1, ValuesMeasureBox.MeasureBoxItoE);                //I2E
            AddParameter(TlvTag.Measurebox7, ValuesSetName.UserSet_1, ValuesMeasureBox.MeasureBoxInspVolume);                 //Vt
            AddParameter(TlvTag.Measurebox8, ValuesSetName.UserSet_1, ValuesMeasureBox.MeasureBoxMinuteVolume);                 //MV
            AddParameter(TlvTag.Measurebox9, ValuesSetName.UserSet_1, ValuesMeasureBox.MVFrac);             //MV frak
            AddParameter(TlvTag.Measurebox10, ValuesSetName.UserSet_1, ValuesMeasureBox.MeasureBoxPressureMin);              //PEEP
            // Boxes 11 and 12 are the only measure boxes given MeasureBoxNoData. Boxes 1 to 10
            // each start with a different measurement.
            AddParameter(TlvTag.Measurebox11, ValuesSetName.UserSet_1, ValuesMeasureBox.MeasureBoxNoData);              //empty
            AddParameter(TlvTag.Measurebox12, ValuesSetName.UserSet_1, ValuesMeasureBox.MeasureBoxNoData);              //empty
            // AlarmButtonHandling is the last user-set parameter. Its access-rights map hides it
            // from Patient and MedicalStaff and lists no other group.
            AddParameter(TlvTag.AlarmButtonHandling, ValuesSetName.UserSet_1, ValuesAlarmButtonHandling.ABH_Default); //Alarm Button Handling

            //Create dependency for group 4 parameter.
            Groups.Add(ValuesSetName.ExternalSet);
            // Group 4 is the external set. Every call in it ends with false, a value no other
            // group passes as its last argument. Its two DateTime tags use an overload that takes
            // two DateTime values followed by two bools.
            AddParameter(TlvTag.StartupTime144, ValuesSetName.ExternalSet, new DateTime(2099, 12, 31, 23, 59, 59, 999), new DateTime(2000, 1, 1), true, false);       //Startup time
            // All six counter tags use the same two-integers-and-bool overload, and all six get
            // the same DisplayInfo: 3600, 0, Unit_Hour, NoFlags. CounterTurbine is the only
            // counter whose integers differ from the others.
            AddParameter(TlvTag.CounterTherapy, ValuesSetName.ExternalSet, 0, 359999999, false);                                                                             //Minimum on time total                                             
            AddParameter(TlvTag.CounterTherapyService, ValuesSetName.ExternalSet, 0, 359999999, false);                                                                    //Service on-time 142
            AddParameter(TlvTag.CounterTherapyFix, ValuesSetName.ExternalSet, 0, 359999999, false);                                                                    //Service on-time 143
            AddParameter(TlvTag.CounterOperation, ValuesSetName.ExternalSet, 0, 359999999, false);                                                                    //Service on-time 140
            AddParameter(TlvTag.CounterOperationFix, ValuesSetName.ExternalSet, 0, 359999999, false);                                                                        //Minimum on-time    
            AddParameter(TlvTag.CounterTurbine, ValuesSetName.ExternalSet, 54000000, 0, false);                                                                    //Hours until shutdown
            // Text-valued tags use an overload that takes a default string and a bool. DeviceID,
            // DistributionName and SerialNoCompressor start with fixed text. UniqueUserComment
            // starts with string.Empty.
            AddParameter(TlvTag.DeviceID, ValuesSetName.ExternalSet, "CARATpro", false);                                                                         //Model designation
            AddParameter(TlvTag.DistributionName, ValuesSetName.ExternalSet, "Default_Distr_Name", false);                                                                //Distributor name
            AddParameter(TlvTag.UniqueUserComment, ValuesSetName.ExternalSet, string.Empty, false);                                                                     //Unique user comment
            // SoftwareRevisionNumber's DisplayInfo has 3 as its second integer. The tag is
            // Invisible to Patient and MedicalStaff and readable by both service groups and
            // Developer.
            AddParameter(TlvTag.SoftwareRevisionNumber, ValuesSetName.ExternalSet, 1000, 9999999, 1000, 1, false);                                      //Software revision number - the preinit value has to be different to the internally used
            AddParameter(TlvTag.CalibrationsNeededAtHmi, ValuesSetName.ExternalSet, 1000, 9999, 1000, 1, false);                                        //Calibration needed at HMI
            // The three DayOfUsage tags share the same integers and the same DisplayInfo: 1, 2,
            // None, NoFlags. Their access-rights maps give Read to both service groups only and
            // list no Developer entry.
            AddParameter(TlvTag.DayOfUsage142, ValuesSetName.ExternalSet, 0, 65535, 0, 1, false);               //Day of usage 142
            AddParameter(TlvTag.DayOfUsage143, ValuesSetName.ExternalSet, 0, 65535, 0, 1, false);               //Day of usage 143
            AddParameter(TlvTag.DayOfUsage140, ValuesSetName.ExternalSet, 0, 65535, 0, 1, false);               //Day of usage 140
            AddParameter(TlvTag.SerialNoCompressor, ValuesSetName.ExternalSet, "Default_SNR", false);                                                                 //Serial number compressor
            AddParameter(TlvTag.UseAlarmSound, ValuesSetName.ExternalSet, true, false);                                                                               //Use alarm sound
            // PowerLossTime passes both int.MinValue and int.MaxValue, the two ends of the Int32
            // range. No other tag passes int.MinValue.
            AddParameter(TlvTag.PowerLossTime, ValuesSetName.ExternalSet, 0, int.MaxValue, int.MinValue, 1, false);                        //Power loss time
            AddParameter(TlvTag.ActualStatusAccuData, ValuesSetName.ExternalSet, ValuesActualStatusAccuData.Idle, false);                     //Actual status accu data
            AddParameter(TlvTag.ActualBatteryTimeStamp, ValuesSetName.ExternalSet, new DateTime(2099, 12, 31, 23, 59, 59, 999), new DateTime(1970, 1, 1), false, false); //Actual timestamp accu data       
            // AccuCharge42 is the last external-set parameter. Its DisplayInfo uses Percent, and
            // its access-rights map lists only Patient and MedicalStaff.
            AddParameter(TlvTag.AccuCharge42, ValuesSetName.ExternalSet, 100, 254, 0, 1, false); //Accu Charge42

            //create default lookup hash table for each group1 parameter
            MapModeToParameter.Add(ValuesTherapyMode.TherapyMode_NONE, new List<TlvTag>() { TlvTag.TherapyMode, TlvTag.InspirationPressure, TlvTag.DisparatorOpeningPressure, TlvTag.TidalVolume, TlvTag.PressureSupport, TlvTag.ExpirationPressure, TlvTag.RespirationFrequency, TlvTag.InspirationTime, TlvTag.ExpirationRatio, TlvTag.InspirationTimeMax, TlvTag.InspirationTimeMin, TlvTag.InspiratoryPauseTime, TlvTag.PressureSlopePattern, TlvTag.FlowPattern, TlvTag.SensitivityLevel, TlvTag.SighDistance, TlvTag.InspirationTriggerIgnoreTime, TlvTag.PeepTriggerCorrectionType, TlvTag.SafetyVolume, TlvTag.SafetyVolumeAddPressure, TlvTag.SighMode, TlvTag.MaxPressureVolume, TlvTag.MinPressureVolume, TlvTag.EndExpiratoryPauseTime, TlvTag.AlarmRespirationFrequencyMax, TlvTag.AlarmRespirationFrequencyMin, TlvTag.AlarmVolumeInspirationMax, TlvTag.AlarmVolumeInspirationMin, TlvTag.AlarmVolumeExpirationMax, TlvTag.AlarmVolumeExpirationMin, TlvTag.AlarmMinuteVolumeMax, TlvTag.AlarmMinuteVolumeMin, TlvTag.SpO2SaturationSetAlarm, TlvTag.AlarmFiO2Max, TlvTag.AlarmFiO2Min, TlvTag.AlarmSpO2Max, TlvTag.AlarmSpO2Min, TlvTag.AlarmHeartRateMax, TlvTag.AlarmHeartRateMin, TlvTag.SighAmplitude, TlvTag.SighAmplitudePressure });
            // Each mode gets a new List<TlvTag>. TherapyMode_NONE lists every tag the set loop can
            // register, while each concrete mode lists only the tags it uses. The lists do not
            // depend on the flags, apart from the dual-tube removal below. They can therefore name
            // tags that got no parameter under the current flags, such as
            // PeepTriggerCorrectionType, the two expiration alarms or SpO2SaturationSetAlarm.
            MapModeToParameter.Add(ValuesTherapyMode.TherapyMode_PCV, new List<TlvTag>() { TlvTag.TherapyMode, TlvTag.InspirationPressure, TlvTag.ExpirationPressure, TlvTag.RespirationFrequency, TlvTag.InspirationTime, TlvTag.ExpirationRatio, TlvTag.PressureSlopePattern, TlvTag.SafetyVolume, TlvTag.SafetyVolumeAddPressure, TlvTag.SighMode, TlvTag.AlarmVolumeInspirationMax, TlvTag.AlarmVolumeInspirationMin, TlvTag.AlarmVolumeExpirationMax, TlvTag.AlarmVolumeExpirationMin, TlvTag.AlarmMinuteVolumeMax, TlvTag.AlarmMinuteVolumeMin, TlvTag.SpO2SaturationSetAlarm, TlvTag.AlarmFiO2Max, TlvTag.AlarmFiO2Min, TlvTag.AlarmSpO2Max, TlvTag.AlarmSpO2Min, TlvTag.AlarmHeartRateMax, TlvTag.AlarmHeartRateMin, TlvTag.SighAmplitude, TlvTag.SighAmplitudePressure });
            // APCV adds SensitivityLevel, InspirationTriggerIgnoreTime, PeepTriggerCorrectionType
            // and AlarmRespirationFrequencyMax to the PCV list. It does not list
            // AlarmRespirationFrequencyMin, and neither does PCV.
            MapModeToParameter.Add(ValuesTherapyMode.TherapyMode_APCV, new List<TlvTag>() { TlvTag.TherapyMode, TlvTag.InspirationPressure, TlvTag.ExpirationPressure, TlvTag.RespirationFrequency, TlvTag.InspirationTime, TlvTag.ExpirationRatio, TlvTag.PressureSlopePattern, TlvTag.SensitivityLevel, TlvTag.InspirationTriggerIgnoreTime, TlvTag.PeepTriggerCorrectionType, TlvTag.SafetyVolume, TlvTag.SafetyVolumeAddPressure, TlvTag.SighMode, TlvTag.AlarmRespirationFrequencyMax, TlvTag.AlarmVolumeInspirationMax, TlvTag.AlarmVolumeInspirationMin, TlvTag.AlarmVolumeExpirationMax, TlvTag.AlarmVolumeExpirationMin, TlvTag.AlarmMinuteVolumeMax, TlvTag.AlarmMinuteVolumeMin, TlvTag.SpO2SaturationSetAlarm, TlvTag.AlarmFiO2Max, TlvTag.AlarmFiO2Min, TlvTag.AlarmSpO2Max, TlvTag.AlarmSpO2Min, TlvTag.AlarmHeartRateMax, TlvTag.AlarmHeartRateMin, TlvTag.SighAmplitude, TlvTag.SighAmplitudePressure });
            MapModeToParameter.Add(ValuesTherapyMode.TherapyMode_PSV, new List<TlvTag>() { TlvTag.TherapyMode, TlvTag.InspirationPressure, TlvTag.ExpirationPressure, TlvTag.RespirationFrequency, TlvTag.InspirationTime, TlvTag.ExpirationRatio, TlvTag.InspirationTimeMax, TlvTag.InspirationTimeMin, TlvTag.InspiratoryPauseTime, TlvTag.PressureSlopePattern, TlvTag.SensitivityLevel, TlvTag.SighDistance, TlvTag.InspirationTriggerIgnoreTime, TlvTag.PeepTriggerCorrectionType, TlvTag.SafetyVolume, TlvTag.SafetyVolumeAddPressure, TlvTag.SighMode, TlvTag.AlarmRespirationFrequencyMax, TlvTag.AlarmRespirationFrequencyMin, TlvTag.AlarmVolumeInspirationMax, TlvTag.AlarmVolumeInspirationMin, TlvTag.AlarmVolumeExpirationMax, TlvTag.AlarmVolumeExpirationMin, TlvTag.AlarmMinuteVolumeMax, TlvTag.AlarmMinuteVolumeMin, TlvTag.SpO2SaturationSetAlarm, TlvTag.AlarmFiO2Max, TlvTag.AlarmFiO2Min, TlvTag.AlarmSpO2Max, TlvTag.AlarmSpO2Min, TlvTag.AlarmHeartRateMax, TlvTag.AlarmHeartRateMin, TlvTag.SighAmplitude, TlvTag.SighAmplitudePressure });
            MapModeToParameter.Add(ValuesTherapyMode.TherapyMode_PSVS, new List<TlvTag>() { TlvTag.TherapyMode, TlvTag.InspirationPressure, TlvTag.ExpirationPressure, TlvTag.InspirationTimeMax, TlvTag.InspirationTimeMin, TlvTag.PressureSlopePattern, TlvTag.SensitivityLevel, TlvTag.SighDistance, TlvTag.InspirationTriggerIgnoreTime, TlvTag.PeepTriggerCorrectionType, TlvTag.SafetyVolume, TlvTag.SafetyVolumeAddPressure, TlvTag.SighMode, TlvTag.EndExpiratoryPauseTime, TlvTag.AlarmRespirationFrequencyMax, TlvTag.AlarmRespirationFrequencyMin, TlvTag.AlarmVolumeInspirationMax, TlvTag.AlarmVolumeInspirationMin, TlvTag.AlarmVolumeExpirationMax, TlvTag.AlarmVolumeExpirationMin, TlvTag.AlarmMinuteVolumeMax, TlvTag.AlarmMinuteVolumeMin, TlvTag.SpO2SaturationSetAlarm, TlvTag.AlarmFiO2Max, TlvTag.AlarmFiO2Min, TlvTag.AlarmSpO2Max, TlvTag.AlarmSpO2Min, TlvTag.AlarmHeartRateMax, TlvTag.AlarmHeartRateMin, TlvTag.SighAmplitude, TlvTag.SighAmplitudePressure });
            // Apart from NONE, only VCV, AVCV and VSIMV list TidalVolume, MaxPressureVolume and
            // MinPressureVolume. None of these three volume modes lists the inspiration or
            // expiration volume alarms, so the dual-tube removal changes nothing in their lists.
            MapModeToParameter.Add(ValuesTherapyMode.TherapyMode_VCV, new List<TlvTag>() { TlvTag.TherapyMode, TlvTag.TidalVolume, TlvTag.ExpirationPressure, TlvTag.RespirationFrequency, TlvTag.InspirationTime, TlvTag.ExpirationRatio, TlvTag.FlowPattern, TlvTag.SighMode, TlvTag.MaxPressureVolume, TlvTag.MinPressureVolume, TlvTag.AlarmMinuteVolumeMax, TlvTag.AlarmMinuteVolumeMin, TlvTag.SpO2SaturationSetAlarm, TlvTag.AlarmFiO2Max, TlvTag.AlarmFiO2Min, TlvTag.AlarmSpO2Max, TlvTag.AlarmSpO2Min, TlvTag.AlarmHeartRateMax, TlvTag.AlarmHeartRateMin, TlvTag.SighAmplitude, TlvTag.SighAmplitudePressure });
            MapModeToParameter.Add(ValuesTherapyMode.TherapyMode_AVCV, new List<TlvTag>() { TlvTag.TherapyMode, TlvTag.TidalVolume, TlvTag.ExpirationPressure, TlvTag.RespirationFrequency, TlvTag.InspirationTime, TlvTag.ExpirationRatio, TlvTag.FlowPattern, TlvTag.SensitivityLevel, TlvTag.InspirationTriggerIgnoreTime, TlvTag.PeepTriggerCorrectionType, TlvTag.SighMode, TlvTag.MaxPressureVolume, TlvTag.MinPressureVolume, TlvTag.AlarmRespirationFrequencyMax, TlvTag.AlarmMinuteVolumeMax, TlvTag.AlarmMinuteVolumeMin, TlvTag.SpO2SaturationSetAlarm, TlvTag.AlarmFiO2Max, TlvTag.AlarmFiO2Min, TlvTag.AlarmSpO2Max, TlvTag.AlarmSpO2Min, TlvTag.AlarmHeartRateMax, TlvTag.AlarmHeartRateMin, TlvTag.SighAmplitude, TlvTag.SighAmplitudePressure });
            MapModeToParameter.Add(ValuesTherapyMode.TherapyMode_PSIMV, new List<TlvTag>() { TlvTag.TherapyMode, TlvTag.InspirationPressure, TlvTag.PressureSupport, TlvTag.ExpirationPressure, TlvTag.RespirationFrequency, TlvTag.InspirationTime, TlvTag.ExpirationRatio, TlvTag.InspirationTimeMax, TlvTag.InspirationTimeMin, TlvTag.PressureSlopePattern, TlvTag.SensitivityLevel, TlvTag.SighDistance, TlvTag.InspirationTriggerIgnoreTime, TlvTag.PeepTriggerCorrectionType, TlvTag.SighMode, TlvTag.AlarmRespirationFrequencyMax, TlvTag.AlarmVolumeInspirationMax, TlvTag.AlarmVolumeInspirationMin, TlvTag.AlarmVolumeExpirationMax, TlvTag.AlarmVolumeExpirationMin, TlvTag.AlarmMinuteVolumeMax, TlvTag.AlarmMinuteVolumeMin, TlvTag.SpO2SaturationSetAlarm, TlvTag.AlarmFiO2Max, TlvTag.AlarmFiO2Min, TlvTag.AlarmSpO2Max, TlvTag.AlarmSpO2Min, TlvTag.AlarmHeartRateMax, TlvTag.AlarmHeartRateMin, TlvTag.SighAmplitude, TlvTag.SighAmplitudePressure });
            MapModeToParameter.Add(ValuesTherapyMode.TherapyMode_VSIMV, new List<TlvTag>() { TlvTag.TherapyMode, TlvTag.TidalVolume, TlvTag.PressureSupport, TlvTag.ExpirationPressure, TlvTag.RespirationFrequency, TlvTag.InspirationTime, TlvTag.ExpirationRatio, TlvTag.InspirationTimeMax, TlvTag.InspirationTimeMin, TlvTag.PressureSlopePattern, TlvTag.FlowPattern, TlvTag.SensitivityLevel, TlvTag.SighDistance, TlvTag.InspirationTriggerIgnoreTime, TlvTag.PeepTriggerCorrectionType, TlvTag.SighMode, TlvTag.MaxPressureVolume, TlvTag.MinPressureVolume, TlvTag.AlarmRespirationFrequencyMax, TlvTag.AlarmMinuteVolumeMax, TlvTag.AlarmMinuteVolumeMin, TlvTag.SpO2SaturationSetAlarm, TlvTag.AlarmFiO2Max, TlvTag.AlarmFiO2Min, TlvTag.AlarmSpO2Max, TlvTag.AlarmSpO2Min, TlvTag.AlarmHeartRateMax, TlvTag.AlarmHeartRateMin, TlvTag.SighAmplitude, TlvTag.SighAmplitudePressure });
            // Besides TherapyMode, CPAP lists only DisparatorOpeningPressure,
            // EndExpiratoryPauseTime, the alarm tags and the two sigh-amplitude tags. CPAP and
            // PSVS are the only concrete modes that list EndExpiratoryPauseTime.
            MapModeToParameter.Add(ValuesTherapyMode.TherapyMode_CPAP, new List<TlvTag>() { TlvTag.TherapyMode, TlvTag.DisparatorOpeningPressure, TlvTag.EndExpiratoryPauseTime, TlvTag.AlarmRespirationFrequencyMax, TlvTag.AlarmRespirationFrequencyMin, TlvTag.AlarmVolumeInspirationMax, TlvTag.AlarmVolumeInspirationMin, TlvTag.AlarmVolumeExpirationMax, TlvTag.AlarmVolumeExpirationMin, TlvTag.AlarmMinuteVolumeMax, TlvTag.AlarmMinuteVolumeMin, TlvTag.SpO2SaturationSetAlarm, TlvTag.AlarmFiO2Max, TlvTag.AlarmFiO2Min, TlvTag.AlarmSpO2Max, TlvTag.AlarmSpO2Min, TlvTag.AlarmHeartRateMax, TlvTag.AlarmHeartRateMin, TlvTag.SighAmplitude, TlvTag.SighAmplitudePressure });

            // This block runs after all ten lists exist, so it reaches every list, including NONE.
            // DisplayInfos and Dependencies keep their entries for the two expiration alarm tags
            // regardless of this flag.
            if (((SetupFlagsCaratPro)setupFlags).HasFlag(SetupFlagsCaratPro.DualTube))
            {
                foreach (List<TlvTag> modeParameters in MapModeToParameter.Values)
                {
                    // List.Remove takes out the first matching element and returns false when
                    // there is none. That covers every case here, because no list names either tag
                    // twice and the three volume-mode lists never contain them.
                    modeParameters.Remove(TlvTag.AlarmVolumeExpirationMax);
                    modeParameters.Remove(TlvTag.AlarmVolumeExpirationMin);
                }
            }

            // DisplayInfo takes two integers, a unit and Display flags combined with |. Every
            // Unit_MilliBar entry below uses 10 and 1 and includes Display.PressureValue. Only the
            // plot-scale pressure limits leave out Bargraph, and only the two sigh amplitudes add
            // Alarm.
            DisplayInfos.Add(TlvTag.InspirationPressure, new DisplayInfo(10, 1, ValuesParameterUnit.Unit_MilliBar, Display.Bargraph | Display.PressureValue));//IPAP
            DisplayInfos.Add(TlvTag.PressureSupport, new DisplayInfo(10, 1, ValuesParameterUnit.Unit_MilliBar, Display.Bargraph | Display.PressureValue));//EPAP
            DisplayInfos.Add(TlvTag.RespirationFrequency, new DisplayInfo(1, 0, ValuesParameterUnit.Unit_BeatsPerMinute, Display.Bargraph));//BreathFrequency
            DisplayInfos.Add(TlvTag.ExpirationPressure, new DisplayInfo(10, 1, ValuesParameterUnit.Unit_MilliBar, Display.Bargraph | Display.PressureValue));//PStartrampTime    
            DisplayInfos.Add(TlvTag.InspirationTime, new DisplayInfo(100, 1, ValuesParameterUnit.MilliSec, Display.Bargraph));//IPAPSwitchTrigger
            // ExpirationRatio is the only entry with Display.I2Econversion, and one of the few
            // with ValuesParameterUnit.None among the bargraph tags.
            DisplayInfos.Add(TlvTag.ExpirationRatio, new DisplayInfo(1, 2, ValuesParameterUnit.None, Display.Bargraph | Display.I2Econversion));//IPAPSwitchExhalationTrigger           
            DisplayInfos.Add(TlvTag.SafetyVolumeAddPressure, new DisplayInfo(10, 1, ValuesParameterUnit.Unit_MilliBar, Display.Bargraph | Display.PressureValue));//start pressure IHF * 10
            // Display.Alarm marks the alarm-limit entries. It also appears on SighAmplitude,
            // SighAmplitudePressure, EndExpiratoryPauseTime and SpO2SaturationSetAlarm.
            DisplayInfos.Add(TlvTag.AlarmRespirationFrequencyMax, new DisplayInfo(1, 0, ValuesParameterUnit.Unit_BeatsPerMinute, Display.Alarm | Display.Bargraph));//Breath frequency alarm max
            DisplayInfos.Add(TlvTag.AlarmRespirationFrequencyMin, new DisplayInfo(1, 0, ValuesParameterUnit.Unit_BeatsPerMinute, Display.Alarm | Display.Bargraph));//Breath frequency alarm min
            // Every Unit_LiterPerMinute entry includes Display.VolumeValue. The group 1 entries
            // use 10 and 2, while the plot-scale volume limits further down use 100 and 1.
            DisplayInfos.Add(TlvTag.TidalVolume, new DisplayInfo(10, 2, ValuesParameterUnit.Unit_LiterPerMinute, Display.Bargraph | Display.VolumeValue));//BiasFlow
            DisplayInfos.Add(TlvTag.SafetyVolume, new DisplayInfo(10, 2, ValuesParameterUnit.Unit_LiterPerMinute, Display.Bargraph | Display.VolumeValue));//InspiratoryFlow
            DisplayInfos.Add(TlvTag.InspirationTriggerIgnoreTime, new DisplayInfo(100, 1, ValuesParameterUnit.MilliSec, Display.Bargraph));//iFlow mod time
            DisplayInfos.Add(TlvTag.MaxPressureVolume, new DisplayInfo(10, 1, ValuesParameterUnit.Unit_MilliBar, Display.Bargraph | Display.PressureValue));//Pressure limit max
            DisplayInfos.Add(TlvTag.MinPressureVolume, new DisplayInfo(10, 1, ValuesParameterUnit.Unit_MilliBar, Display.Bargraph | Display.PressureValue));//Pressure limit min
            DisplayInfos.Add(TlvTag.AlarmVolumeInspirationMax, new DisplayInfo(10, 2, ValuesParameterUnit.Unit_LiterPerMinute, Display.Alarm | Display.Bargraph | Display.VolumeValue));//Flow trigger;
            DisplayInfos.Add(TlvTag.AlarmVolumeInspirationMin, new DisplayInfo(10, 2, ValuesParameterUnit.Unit_LiterPerMinute, Display.Alarm | Display.Bargraph | Display.VolumeValue));//Expiratory trigger
            DisplayInfos.Add(TlvTag.AlarmVolumeExpirationMax, new DisplayInfo(10, 2, ValuesParameterUnit.Unit_LiterPerMinute, Display.Alarm | Display.Bargraph | Display.VolumeValue));//ShadowFlowTrigger
            DisplayInfos.Add(TlvTag.AlarmVolumeExpirationMin, new DisplayInfo(10, 2, ValuesParameterUnit.Unit_LiterPerMinute, Display.Alarm | Display.Bargraph | Display.VolumeValue));//ShadowExpiratoryFlowTrigger
            DisplayInfos.Add(TlvTag.AlarmMinuteVolumeMax, new DisplayInfo(10, 2, ValuesParameterUnit.Unit_LiterPerMinute, Display.Alarm | Display.Bargraph | Display.VolumeValue));//Minute volume alarm max
            DisplayInfos.Add(TlvTag.AlarmMinuteVolumeMin, new DisplayInfo(10, 2, ValuesParameterUnit.Unit_LiterPerMinute, Display.Alarm | Display.Bargraph | Display.VolumeValue));//Minute volume alarm min
            DisplayInfos.Add(TlvTag.InspirationTimeMax, new DisplayInfo(100, 1, ValuesParameterUnit.MilliSec, Display.Bargraph));//Inspiration time max
            DisplayInfos.Add(TlvTag.InspirationTimeMin, new DisplayInfo(100, 1, ValuesParameterUnit.MilliSec, Display.Bargraph));//Inspiration time min
            DisplayInfos.Add(TlvTag.AlarmFiO2Max, new DisplayInfo(1, 0, ValuesParameterUnit.Percent, Display.Alarm | Display.Bargraph));//FiO2 alarm max
            DisplayInfos.Add(TlvTag.AlarmFiO2Min, new DisplayInfo(1, 0, ValuesParameterUnit.Percent, Display.Alarm | Display.Bargraph));//FiO2 alarm min
            DisplayInfos.Add(TlvTag.AlarmSpO2Max, new DisplayInfo(1, 0, ValuesParameterUnit.Percent, Display.Alarm | Display.Bargraph));//SpO2 alarm max
            DisplayInfos.Add(TlvTag.AlarmSpO2Min, new DisplayInfo(1, 0, ValuesParameterUnit.Percent, Display.Alarm | Display.Bargraph));//SpO2 alarm min
            DisplayInfos.Add(TlvTag.AlarmHeartRateMax, new DisplayInfo(1, 0, ValuesParameterUnit.Unit_BeatsPerMinute, Display.Alarm | Display.Bargraph));//Pulse alarm max
            DisplayInfos.Add(TlvTag.AlarmHeartRateMin, new DisplayInfo(1, 0, ValuesParameterUnit.Unit_BeatsPerMinute, Display.Alarm | Display.Bargraph));//Pulse alarm min
            DisplayInfos.Add(TlvTag.DisparatorOpeningPressure, new DisplayInfo(10, 1, ValuesParameterUnit.Unit_MilliBar, Display.Bargraph | Display.PressureValue));//DisparatorOpeningPressure
            DisplayInfos.Add(TlvTag.InspiratoryPauseTime, new DisplayInfo(1, 0, ValuesParameterUnit.MilliSec, Display.Bargraph));//InspiratorPause
            DisplayInfos.Add(TlvTag.SighDistance, new DisplayInfo(1, 0, ValuesParameterUnit.Percent, Display.Bargraph));//Sigh Abstand
            DisplayInfos.Add(TlvTag.SighAmplitude, new DisplayInfo(10, 1, ValuesParameterUnit.Unit_MilliBar, Display.Alarm | Display.Bargraph | Display.PressureValue));//Sigh amplitude
            DisplayInfos.Add(TlvTag.SighAmplitudePressure, new DisplayInfo(10, 1, ValuesParameterUnit.Unit_MilliBar, Display.Alarm | Display.Bargraph | Display.PressureValue));//Sigh amplitude Pressure
            // EndExpiratoryPauseTime always gets this entry, even when neither the child-version
            // nor the smart-deactivated flag registered the parameter.
            DisplayInfos.Add(TlvTag.EndExpiratoryPauseTime, new DisplayInfo(1, 0, ValuesParameterUnit.MilliSec, Display.Alarm | Display.Bargraph));//end expiratory pause
            DisplayInfos.Add(TlvTag.SpO2SaturationSetAlarm, new DisplayInfo(1, 0, ValuesParameterUnit.Unit_Liter, Display.Alarm | Display.Bargraph));//SpO2 Saturation Set Alarm
            // From here on the entries cover the device, user and external sets and use
            // Display.NoFlags, except for the plot-scale limits. Those keep PressureValue or
            // VolumeValue, following the same pattern as the group 1 pressure and volume tags.
            DisplayInfos.Add(TlvTag.UserComment, new DisplayInfo(1, 0, ValuesParameterUnit.None, Display.NoFlags));//User comment
            DisplayInfos.Add(TlvTag.NumberOfTherapySet, new DisplayInfo(1, 0, ValuesParameterUnit.None, Display.NoFlags));//Number of parameter sets
            DisplayInfos.Add(TlvTag.ShadowTrigger, new DisplayInfo(1, 0, ValuesParameterUnit.MilliSec, Display.NoFlags));//Shadow trigger
            DisplayInfos.Add(TlvTag.TriggerNoiseSupressionLevel, new DisplayInfo(1, 0, ValuesParameterUnit.Percent, Display.NoFlags));//Trigger suppress level
            DisplayInfos.Add(TlvTag.TriggerNoiseSupressionSlope, new DisplayInfo(1, 0, ValuesParameterUnit.Percent, Display.NoFlags));//Trigger noise suppres
            DisplayInfos.Add(TlvTag.InhalationTimeNoiseSuppressionLevel, new DisplayInfo(1, 0, ValuesParameterUnit.Percent, Display.NoFlags));//I-time noise suppres. LEVEL   
            DisplayInfos.Add(TlvTag.InhalationTimeNoiseSuppressionSlope, new DisplayInfo(1, 0, ValuesParameterUnit.Percent, Display.NoFlags));//I-time noise suppres. SLOPE
            DisplayInfos.Add(TlvTag.SilentOperationTime, new DisplayInfo(1000, 0, ValuesParameterUnit.MilliSec, Display.NoFlags));//Silent operation time
            // The time-plot and XY-plot scale limits take matching display formats, pair by pair,
            // in the same way their AddParameter calls take matching integers.
            DisplayInfos.Add(TlvTag.TimePlotPressureLimitMax, new DisplayInfo(10, 1, ValuesParameterUnit.Unit_MilliBar, Display.PressureValue));
            DisplayInfos.Add(TlvTag.TimePlotPressureLimitMin, new DisplayInfo(10, 1, ValuesParameterUnit.Unit_MilliBar, Display.PressureValue));
            DisplayInfos.Add(TlvTag.TimePlotFlowLimitMax, new DisplayInfo(1000, 0, ValuesParameterUnit.Unit_Liter, Display.NoFlags));
            DisplayInfos.Add(TlvTag.TimePlotFlowLimitMin, new DisplayInfo(1000, 0, ValuesParameterUnit.Unit_Liter, Display.NoFlags));
            DisplayInfos.Add(TlvTag.TimePlotVolumeLimitMax, new DisplayInfo(100, 1, ValuesParameterUnit.Unit_LiterPerMinute, Display.VolumeValue));
            DisplayInfos.Add(TlvTag.TimePlotVolumeLimitMin, new DisplayInfo(100, 1, ValuesParameterUnit.Unit_LiterPerMinute, Display.VolumeValue));
            DisplayInfos.Add(TlvTag.TimePlotFiO2LimitMax, new DisplayInfo(1, 0, ValuesParameterUnit.Percent, Display.NoFlags));
            DisplayInfos.Add(TlvTag.TimePlotFiO2LimitMin, new DisplayInfo(1, 0, ValuesParameterUnit.Percent, Display.NoFlags));
            DisplayInfos.Add(TlvTag.XYPlotPressureLimitMax, new DisplayInfo(10, 1, ValuesParameterUnit.Unit_MilliBar, Display.PressureValue));
            DisplayInfos.Add(TlvTag.XYPlotPressureLimitMin, new DisplayInfo(10, 1, ValuesParameterUnit.Unit_MilliBar, Display.PressureValue));
            DisplayInfos.Add(TlvTag.XYPlotFlowLimitMax, new DisplayInfo(1000, 0, ValuesParameterUnit.Unit_Liter, Display.NoFlags));
            DisplayInfos.Add(TlvTag.XYPlotFlowLimitMin, new DisplayInfo(1000, 0, ValuesParameterUnit.Unit_Liter, Display.NoFlags));
            DisplayInfos.Add(TlvTag.XYPlotVolumeLimitMax, new DisplayInfo(100, 1, ValuesParameterUnit.Unit_LiterPerMinute, Display.VolumeValue));
            DisplayInfos.Add(TlvTag.XYPlotVolumeLimitMin, new DisplayInfo(100, 1, ValuesParameterUnit.Unit_LiterPerMinute, Display.VolumeValue));
            DisplayInfos.Add(TlvTag.DisplayCalibrationPressureLevel, new DisplayInfo(1, 0, ValuesParameterUnit.None, Display.NoFlags));//Display calibration pressure level
            // All six counters share this format. A new counter tag would need its own line here
            // to display the same way.
            DisplayInfos.Add(TlvTag.CounterTherapy, new DisplayInfo(3600, 0, ValuesParameterUnit.Unit_Hour, Display.NoFlags));
            DisplayInfos.Add(TlvTag.CounterTherapyService, new DisplayInfo(3600, 0, ValuesParameterUnit.Unit_Hour, Display.NoFlags));
            DisplayInfos.Add(TlvTag.CounterTherapyFix, new DisplayInfo(3600, 0, ValuesParameterUnit.Unit_Hour, Display.NoFlags));
            DisplayInfos.Add(TlvTag.CounterOperation, new DisplayInfo(3600, 0, ValuesParameterUnit.Unit_Hour, Display.NoFlags));
            DisplayInfos.Add(TlvTag.CounterOperationFix, new DisplayInfo(3600, 0, ValuesParameterUnit.Unit_Hour, Display.NoFlags));
            DisplayInfos.Add(TlvTag.CounterTurbine, new DisplayInfo(3600, 0, ValuesParameterUnit.Unit_Hour, Display.NoFlags));
            DisplayInfos.Add(TlvTag.SoftwareRevisionNumber, new DisplayInfo(1, 3, ValuesParameterUnit.None, Display.NoFlags));//Software revision number
            DisplayInfos.Add(TlvTag.DayOfUsage142, new DisplayInfo(1, 2, ValuesParameterUnit.None, Display.NoFlags));
            DisplayInfos.Add(TlvTag.DayOfUsage143, new DisplayInfo(1, 2, ValuesParameterUnit.None, Display.NoFlags));
            DisplayInfos.Add(TlvTag.DayOfUsage140, new DisplayInfo(1, 2, ValuesParameterUnit.None, Display.NoFlags));
            DisplayInfos.Add(TlvTag.AccuCharge42, new DisplayInfo(1, 0, ValuesParameterUnit.Percent, Display.NoFlags));//Accu charge

            //Access Rights
            AccessRights[TlvTag.UserComment] = new Dictionary<ParameterUserGroup, EnumParaAccessRights>() { { ParameterUserGroup.Patient, EnumParaAccessRights.Invisible }, { ParameterUserGroup.MedicalStaff, EnumParaAccessRights.Invisible }, { ParameterUserGroup.ServiceExtern, EnumParaAccessRights.Read }, { ParameterUserGroup.ServiceIntern, EnumParaAccessRights.Read } };
            // Each map gives a user group flag values combined with |. A group that is not listed
            // gets no right from this constructor for that tag. UserComment, just above, lists no
            // Developer entry. PowerFailureTimer lists all five groups and gives only Developer a
            // visible right.
            AccessRights[TlvTag.PowerFailureTimer] = new Dictionary<ParameterUserGroup, EnumParaAccessRights>() { { ParameterUserGroup.Patient, EnumParaAccessRights.Invisible }, { ParameterUserGroup.MedicalStaff, EnumParaAccessRights.Invisible }, { ParameterUserGroup.ServiceExtern, EnumParaAccessRights.Invisible }, { ParameterUserGroup.ServiceIntern, EnumParaAccessRights.Invisible }, { ParameterUserGroup.Developer, EnumParaAccessRights.Read } };
            // AlarmButtonHandling lists only Patient and MedicalStaff, both Invisible.
            // ServiceExtern, ServiceIntern and Developer have no entry for it.
            AccessRights[TlvTag.AlarmButtonHandling] = new Dictionary<ParameterUserGroup, EnumParaAccessRights>() { { ParameterUserGroup.Patient, EnumParaAccessRights.Invisible }, { ParameterUserGroup.MedicalStaff, EnumParaAccessRights.Invisible } };
            // CounterTherapy is the only tag that grants EnumParaAccessRights.Reset, and only
            // MedicalStaff gets it, together with Read. Both service groups and Developer get Read
            // and Write, as they do for CounterTherapyService, CounterOperation and
            // CounterTurbine.
            AccessRights[TlvTag.CounterTherapy] = new Dictionary<ParameterUserGroup, EnumParaAccessRights>() { { ParameterUserGroup.Patient, EnumParaAccessRights.Read }, { ParameterUserGroup.MedicalStaff, EnumParaAccessRights.Read | EnumParaAccessRights.Reset }, { ParameterUserGroup.ServiceExtern, EnumParaAccessRights.Read | EnumParaAccessRights.Write }, { ParameterUserGroup.ServiceIntern, EnumParaAccessRights.Read | EnumParaAccessRights.Write }, { ParameterUserGroup.Developer, EnumParaAccessRights.Read | EnumParaAccessRights.Write } };
            AccessRights[TlvTag.CounterTherapyService] = new Dictionary<ParameterUserGroup, EnumParaAccessRights>() { { ParameterUserGroup.Patient, EnumParaAccessRights.Read }, { ParameterUserGroup.MedicalStaff, EnumParaAccessRights.Read }, { ParameterUserGroup.ServiceExtern, EnumParaAccessRights.Read | EnumParaAccessRights.Write }, { ParameterUserGroup.ServiceIntern, EnumParaAccessRights.Read | EnumParaAccessRights.Write }, { ParameterUserGroup.Developer, EnumParaAccessRights.Read | EnumParaAccessRights.Write } };
            // The two Fix counters are Invisible to Patient, MedicalStaff and ServiceExtern.
            // ServiceIntern may read them, and only Developer may also write them.
            AccessRights[TlvTag.CounterTherapyFix] = new Dictionary<ParameterUserGroup, EnumParaAccessRights>() { { ParameterUserGroup.Patient, EnumParaAccessRights.Invisible }, { ParameterUserGroup.MedicalStaff, EnumParaAccessRights.Invisible }, { ParameterUserGroup.ServiceExtern, EnumParaAccessRights.Invisible }, { ParameterUserGroup.ServiceIntern, EnumParaAccessRights.Read }, { ParameterUserGroup.Developer, EnumParaAccessRights.Read | EnumParaAccessRights.Write } };
            AccessRights[TlvTag.CounterOperation] = new Dictionary<ParameterUserGroup, EnumParaAccessRights>() { { ParameterUserGroup.Patient, EnumParaAccessRights.Read }, { ParameterUserGroup.MedicalStaff, EnumParaAccessRights.Read }, { ParameterUserGroup.ServiceExtern, EnumParaAccessRights.Read | EnumParaAccessRights.Write }, { ParameterUserGroup.ServiceIntern, EnumParaAccessRights.Read | EnumParaAccessRights.Write }, { ParameterUserGroup.Developer, EnumParaAccessRights.Read | EnumParaAccessRights.Write } };
            AccessRights[TlvTag.CounterOperationFix] = new Dictionary<ParameterUserGroup, EnumParaAccessRights>() { { ParameterUserGroup.Patient, EnumParaAccessRights.Invisible }, { ParameterUserGroup.MedicalStaff, EnumParaAccessRights.Invisible }, { ParameterUserGroup.ServiceExtern, EnumParaAccessRights.Invisible }, { ParameterUserGroup.ServiceIntern, EnumParaAccessRights.Read }, { ParameterUserGroup.Developer, EnumParaAccessRights.Read | EnumParaAccessRights.Write } };
            AccessRights[TlvTag.CounterTurbine] = new Dictionary<ParameterUserGroup, EnumParaAccessRights>() { { ParameterUserGroup.Patient, EnumParaAccessRights.Read }, { ParameterUserGroup.MedicalStaff, EnumParaAccessRights.Read }, { ParameterUserGroup.ServiceExtern, EnumParaAccessRights.Read | EnumParaAccessRights.Write }, { ParameterUserGroup.ServiceIntern, EnumParaAccessRights.Read | EnumParaAccessRights.Write }, { ParameterUserGroup.Developer, EnumParaAccessRights.Read | EnumParaAccessRights.Write } };
            // DeviceID is hidden only from Patient. Every other listed group gets Read.
            AccessRights[TlvTag.DeviceID] = new Dictionary<ParameterUserGroup, EnumParaAccessRights>() { { ParameterUserGroup.Patient, EnumParaAccessRights.Invisible }, { ParameterUserGroup.MedicalStaff, EnumParaAccessRights.Read }, { ParameterUserGroup.ServiceExtern, EnumParaAccessRights.Read }, { ParameterUserGroup.ServiceIntern, EnumParaAccessRights.Read }, { ParameterUserGroup.Developer, EnumParaAccessRights.Read } };
            AccessRights[TlvTag.DistributionName] = new Dictionary<ParameterUserGroup, EnumParaAccessRights>() { { ParameterUserGroup.Patient, EnumParaAccessRights.Invisible }, { ParameterUserGroup.MedicalStaff, EnumParaAccessRights.Invisible }, { ParameterUserGroup.ServiceExtern, EnumParaAccessRights.Read }, { ParameterUserGroup.ServiceIntern, EnumParaAccessRights.Read }, { ParameterUserGroup.Developer, EnumParaAccessRights.Read } };
            AccessRights[TlvTag.UniqueUserComment] = new Dictionary<ParameterUserGroup, EnumParaAccessRights>() { { ParameterUserGroup.Patient, EnumParaAccessRights.Read }, { ParameterUserGroup.MedicalStaff, EnumParaAccessRights.Read }, { ParameterUserGroup.ServiceExtern, EnumParaAccessRights.Read }, { ParameterUserGroup.ServiceIntern, EnumParaAccessRights.Read }, { ParameterUserGroup.Developer, EnumParaAccessRights.Read } };
            AccessRights[TlvTag.SoftwareRevisionNumber] = new Dictionary<ParameterUserGroup, EnumParaAccessRights>() { { ParameterUserGroup.Patient, EnumParaAccessRights.Invisible }, { ParameterUserGroup.MedicalStaff, EnumParaAccessRights.Invisible }, { ParameterUserGroup.ServiceExtern, EnumParaAccessRights.Read }, { ParameterUserGroup.ServiceIntern, EnumParaAccessRights.Read }, { ParameterUserGroup.Developer, EnumParaAccessRights.Read } };
            // CalibrationsNeededAtHmi is readable only by ServiceIntern and Developer.
            // ServiceExtern gets Invisible.
            AccessRights[TlvTag.CalibrationsNeededAtHmi] = new Dictionary<ParameterUserGroup, EnumParaAccessRights>() { { ParameterUserGroup.Patient, EnumParaAccessRights.Invisible }, { ParameterUserGroup.MedicalStaff, EnumParaAccessRights.Invisible }, { ParameterUserGroup.ServiceExtern, EnumParaAccessRights.Invisible }, { ParameterUserGroup.ServiceIntern, EnumParaAccessRights.Read }, { ParameterUserGroup.Developer, EnumParaAccessRights.Read } };
            AccessRights[TlvTag.DayOfUsage142] = new Dictionary<ParameterUserGroup, EnumParaAccessRights>() { { ParameterUserGroup.Patient, EnumParaAccessRights.Invisible }, { ParameterUserGroup.MedicalStaff, EnumParaAccessRights.Invisible }, { ParameterUserGroup.ServiceExtern, EnumParaAccessRights.Read }, { ParameterUserGroup.ServiceIntern, EnumParaAccessRights.Read } };
            AccessRights[TlvTag.DayOfUsage143] = new Dictionary<ParameterUserGroup, EnumParaAccessRights>() { { ParameterUserGroup.Patient, EnumParaAccessRights.Invisible }, { ParameterUserGroup.MedicalStaff, EnumParaAccessRights.Invisible }, { ParameterUserGroup.ServiceExtern, EnumParaAccessRights.Read }, { ParameterUserGroup.ServiceIntern, EnumParaAccessRights.Read } };
            AccessRights[TlvTag.DayOfUsage140] = new Dictionary<ParameterUserGroup, EnumParaAccessRights>() { { ParameterUserGroup.Patient, EnumParaAccessRights.Invisible }, { ParameterUserGroup.MedicalStaff, EnumParaAccessRights.Invisible }, { ParameterUserGroup.ServiceExtern, EnumParaAccessRights.Read }, { ParameterUserGroup.ServiceIntern, EnumParaAccessRights.Read } };
            // SerialNoCompressor lists only Patient, MedicalStaff and ServiceExtern, all with
            // Read. ServiceIntern and Developer have no entry.
            AccessRights[TlvTag.SerialNoCompressor] = new Dictionary<ParameterUserGroup, EnumParaAccessRights>() { { ParameterUserGroup.Patient, EnumParaAccessRights.Read }, { ParameterUserGroup.MedicalStaff, EnumParaAccessRights.Read }, { ParameterUserGroup.ServiceExtern, EnumParaAccessRights.Read } };
            // UseAlarmSound is Invisible to all five listed groups, and no group gets any other
            // right for it.
            AccessRights[TlvTag.UseAlarmSound] = new Dictionary<ParameterUserGroup, EnumParaAccessRights>() { { ParameterUserGroup.Patient, EnumParaAccessRights.Invisible }, { ParameterUserGroup.MedicalStaff, EnumParaAccessRights.Invisible }, { ParameterUserGroup.ServiceExtern, EnumParaAccessRights.Invisible }, { ParameterUserGroup.ServiceIntern, EnumParaAccessRights.Invisible }, { ParameterUserGroup.Developer, EnumParaAccessRights.Invisible } };
            // ActualStatusAccuData and UniqueUserComment both give Read, and nothing more, to all
            // five groups.
            AccessRights[TlvTag.ActualStatusAccuData] = new Dictionary<ParameterUserGroup, EnumParaAccessRights>() { { ParameterUserGroup.Patient, EnumParaAccessRights.Read }, { ParameterUserGroup.MedicalStaff, EnumParaAccessRights.Read }, { ParameterUserGroup.ServiceExtern, EnumParaAccessRights.Read }, { ParameterUserGroup.ServiceIntern, EnumParaAccessRights.Read }, { ParameterUserGroup.Developer, EnumParaAccessRights.Read } };
            // Only NoGroup and None are given rights here. Service, Prisavan and Gerneric are not
            // listed.
            AccessRights[TlvTag.ActualBatteryTimeStamp] = new Dictionary<ParameterUserGroup, EnumParaAccessRights>() { { ParameterUserGroup.Patient, EnumParaAccessRights.Read }, { ParameterUserGroup.MedicalStaff, EnumParaAccessRights.Read } };
            // AccuCharge42 gives Read to Patient and MedicalStaff and lists no other group, the
            // same two groups listed for ActualBatteryTimeStamp.
            AccessRights[TlvTag.AccuCharge42] = new Dictionary<ParameterUserGroup, EnumParaAccessRights>() { { ParameterUserGroup.Patient, EnumParaAccessRights.Read }, { ParameterUserGroup.MedicalStaff, EnumParaAccessRights.Read } };

            //Create a list with all operations the length of their response messages
            OperationLengths.Add(Operation.Dependency, 2);
            // Together with Dependency above, thirteen operations get fixed lengths from 1 to 5,
            // whatever the flags. IsMode, IsSwitchInactive and IsSwitchActive all share length 4.
            OperationLengths.Add(Operation.Execute, 1);
            OperationLengths.Add(Operation.ResetLimit, 1);
            OperationLengths.Add(Operation.Jump, 2);
            OperationLengths.Add(Operation.ProcessRelation, 5);
            OperationLengths.Add(Operation.OffsetReference, 3);
            OperationLengths.Add(Operation.ScaleReference, 3);
            OperationLengths.Add(Operation.InvertReference, 5);
            OperationLengths.Add(Operation.ForceStep, 2);
            OperationLengths.Add(Operation.IsReference, 3);
            OperationLengths.Add(Operation.IsMode, 4);
            OperationLengths.Add(Operation.IsSwitchInactive, 4);
            OperationLengths.Add(Operation.IsSwitchActive, 4);

            //Dependencies
            Dependencies.Add(TlvTag.InspirationTime, new byte[0]);//IPAPSwitchTrigger
            // InspirationTime and ExpirationRatio each get an entry holding zero bytes. This is
            // not the same as the many tags, such as RespirationFrequency or SensitivityLevel,
            // that get no Dependencies entry at all.
            Dependencies.Add(TlvTag.ExpirationRatio, new byte[0]);//IPAPSwitchExhalationTrigger
            // The byte tables are stored as literal bytes, and this constructor does not check
            // their contents. They are added whatever the flags. The expiration alarm tables, for
            // example, remain when the dual-tube block drops those tags from the mode lists, and
            // EndExpiratoryPauseTime or PeepTriggerCorrectionType get no table.
            Dependencies.Add(TlvTag.ExpirationPressure, new byte[] { 0, 0, 10, 15, 0, 13, 4, 48, 0, 0, 0, 3, 42, 10, 0, 1, 24, 4, 50, 0, 0, 0, 3, 42, 10, 16, 0, 40, 4, 48, 0, 0, 1, 4, 50, 0, 0, 0, 3, 42, 2, 1, 5, 212, 254, 1 });  //pStarter duration
            Dependencies.Add(TlvTag.SafetyVolumeAddPressure, new byte[] { 0, 0, 10, 15, 0, 21, 11, 61, 0, 21, 4, 48, 0, 1, 3, 4, 48, 0, 0, 0, 1, 2, 1 });
            Dependencies.Add(TlvTag.AlarmRespirationFrequencyMax, new byte[] { 0, 1, 10, 40, 0, 21, 11, 82, 0, 34, 4, 82, 0, 0, 4, 4, 82, 0, 3, 0, 1, 10, 150, 1, 34, 4, 53, 0, 0, 0, 5, 5, 0, 1, 2, 1 });
            Dependencies.Add(TlvTag.AlarmRespirationFrequencyMin, new byte[] { 0, 0, 10, 40, 0, 21, 11, 80, 0, 34, 4, 80, 0, 0, 3, 4, 80, 0, 3, 0, 1, 10, 4, 0, 34, 4, 53, 0, 0, 0, 5, 255, 255, 1, 2, 1 });
            Dependencies.Add(TlvTag.TidalVolume, new byte[] { 0, 0, 10, 192, 1, 17, 4, 55, 0, 0, 0, 6, 220, 5, 8, 1, 1, 2, 1 });
            Dependencies.Add(TlvTag.SafetyVolume, new byte[] { 0, 0, 10, 15, 0, 30, 4, 48, 0, 1, 3, 4, 63, 0, 2, 3, 4, 48, 0, 0, 0, 9, 8, 30, 4, 61, 0, 2, 0, 1, 2, 1 }); //I-flow
            Dependencies.Add(TlvTag.MaxPressureVolume, new byte[] { 0, 1, 10, 192, 1, 15, 4, 49, 0, 0, 0, 5, 44, 1, 1, 2, 1 });
            Dependencies.Add(TlvTag.MinPressureVolume, new byte[] { 0, 0, 10, 192, 1, 15, 4, 51, 0, 0, 0, 5, 156, 255, 1, 2, 1, 0, 1, 10, 192, 1, 32, 4, 49, 0, 0, 0, 5, 200, 0, 1, 2, 1 });
            Dependencies.Add(TlvTag.InspirationTriggerIgnoreTime, new byte[] { 0, 0, 10, 150, 1, 47, 4, 53, 0, 0, 0, 10, 4, 0, 26, 12, 55, 0, 26, 7, 0, 125, 0, 0, 3, 44, 7, 96, 234, 0, 0, 4, 0, 0, 0, 3, 4, 55, 0, 0, 0, 6, 32, 3, 8, 1, 1, 2, 1 });
            Dependencies.Add(TlvTag.AlarmVolumeInspirationMax, new byte[] { 0, 1, 10, 63, 0, 59, 4, 61, 0, 0, 4, 4, 61, 0, 3, 3, 4, 73, 1, 0, 0, 5, 156, 255, 9, 7, 46, 10, 15, 0, 46, 11, 61, 0, 46, 4, 61, 0, 0, 4, 4, 61, 0, 3, 0, 1, 11, 73, 1, 59, 4, 73, 1, 0, 0, 5, 100, 0, 1, 2, 1 });
            Dependencies.Add(TlvTag.AlarmVolumeInspirationMin, new byte[] { 0, 0, 10, 63, 0, 59, 4, 61, 0, 0, 3, 4, 61, 0, 3, 3, 4, 72, 1, 0, 0, 5, 100, 0, 9, 8, 46, 10, 15, 0, 46, 11, 61, 0, 46, 4, 61, 0, 0, 3, 4, 61, 0, 3, 0, 1, 11, 72, 1, 59, 4, 72, 1, 0, 0, 5, 156, 255, 1, 2, 1 });
            Dependencies.Add(TlvTag.AlarmVolumeExpirationMax, new byte[] { 0, 1, 10, 63, 0, 59, 4, 61, 0, 0, 4, 4, 61, 0, 3, 3, 4, 75, 1, 0, 0, 5, 156, 255, 9, 7, 46, 10, 15, 0, 46, 11, 61, 0, 46, 4, 61, 0, 0, 4, 4, 61, 0, 3, 0, 1, 11, 75, 1, 59, 4, 75, 1, 0, 0, 5, 100, 0, 1, 2, 1 });
            Dependencies.Add(TlvTag.AlarmVolumeExpirationMin, new byte[] { 0, 0, 10, 63, 0, 59, 4, 61, 0, 0, 3, 4, 61, 0, 3, 3, 4, 74, 1, 0, 0, 5, 100, 0, 9, 8, 46, 10, 15, 0, 46, 11, 61, 0, 46, 4, 61, 0, 0, 3, 4, 61, 0, 3, 0, 1, 11, 74, 1, 59, 4, 74, 1, 0, 0, 5, 156, 255, 1, 2, 1 });
            Dependencies.Add(TlvTag.AlarmMinuteVolumeMax, new byte[] { 0, 1, 10, 7, 0, 22, 11, 61, 0, 38, 4, 61, 0, 0, 5, 4, 53, 0, 0, 0, 3, 51, 10, 192, 1, 38, 4, 60, 0, 0, 5, 4, 53, 0, 0, 0, 3, 51, 11, 86, 0, 49, 4, 86, 0, 0, 0, 3, 53, 2, 1, 8, 10, 5, 100, 0, 1 });
            Dependencies.Add(TlvTag.AlarmMinuteVolumeMin, new byte[] { 0, 0, 10, 7, 0, 22, 11, 61, 0, 38, 4, 61, 0, 0, 5, 4, 53, 0, 0, 0, 3, 51, 10, 192, 1, 38, 4, 60, 0, 0, 5, 4, 53, 0, 0, 0, 3, 51, 11, 84, 0, 49, 4, 84, 0, 0, 0, 3, 53, 2, 1, 8, 10, 5, 156, 255, 1 });
            Dependencies.Add(TlvTag.InspirationTimeMax, new byte[] { 0, 1, 10, 28, 1, 21, 11, 58, 0, 21, 4, 58, 0, 0, 4, 4, 58, 0, 3, 0, 1, 2, 1 });
            Dependencies.Add(TlvTag.InspirationTimeMin, new byte[] { 0, 0, 10, 28, 1, 17, 4, 57, 0, 0, 3, 4, 57, 0, 3, 0, 1, 2, 1 });
            // Each FiO2, SpO2 and heart-rate alarm member has its own table, and every one of
            // these six tables is seventeen bytes long.
            Dependencies.Add(TlvTag.AlarmFiO2Max, new byte[] { 0, 1, 11, 90, 0, 15, 4, 90, 0, 0, 0, 5, 10, 0, 1, 2, 1 });
            Dependencies.Add(TlvTag.AlarmFiO2Min, new byte[] { 0, 0, 11, 88, 0, 15, 4, 88, 0, 0, 0, 5, 246, 255, 1, 2, 1 });
            Dependencies.Add(TlvTag.AlarmSpO2Max, new byte[] { 0, 1, 11, 92, 0, 15, 4, 92, 0, 0, 0, 5, 1, 0, 1, 2, 1 });
            Dependencies.Add(TlvTag.AlarmSpO2Min, new byte[] { 0, 0, 11, 1, 1, 15, 4, 1, 1, 0, 0, 5, 255, 255, 1, 2, 1 });
            Dependencies.Add(TlvTag.AlarmHeartRateMax, new byte[] { 0, 1, 11, 5, 1, 15, 4, 5, 1, 0, 0, 5, 10, 0, 1, 2, 1 });
            Dependencies.Add(TlvTag.AlarmHeartRateMin, new byte[] { 0, 0, 11, 3, 1, 15, 4, 3, 1, 0, 0, 5, 246, 255, 1, 2, 1 });
            // Like the plot-limit tables below, this one is eight bytes long.
            Dependencies.Add(TlvTag.NumberOfTherapySet, new byte[] { 0, 1, 4, 97, 0, 0, 0, 1 });
            // Among the user-set tags, only the three time-plot categories, the two percentile
            // plot types and the plot-scale limits have dependency tables. The twelve measure
            // boxes, the units and the language have none.
            Dependencies.Add(TlvTag.TimePlot1YAxisCategory, new byte[] { 0, 1, 4, 161, 0, 0, 2, 4, 162, 0, 0, 0, 9, 9, 19, 5, 109, 0, 1, 2, 1 });
            Dependencies.Add(TlvTag.TimePlot2YAxisCategory, new byte[] { 0, 1, 4, 160, 0, 0, 2, 4, 162, 0, 0, 0, 9, 9, 19, 5, 109, 0, 1, 2, 1 });
            Dependencies.Add(TlvTag.TimePlot3YAxisCategory, new byte[] { 0, 1, 4, 160, 0, 0, 2, 4, 161, 0, 0, 0, 9, 9, 19, 5, 109, 0, 1, 2, 1 });
            Dependencies.Add(TlvTag.PecentilePlot1Type, new byte[] { 0, 1, 4, 31, 0, 0, 0, 9, 9, 17, 5, 255, 127, 5, 13, 0, 1, 2, 1 });
            Dependencies.Add(TlvTag.PecentilePlot2Type, new byte[] { 0, 1, 4, 30, 0, 0, 0, 9, 9, 17, 5, 255, 127, 5, 13, 0, 1, 2, 1 });
            // Each plot-scale limit tag has its own eight-byte table: four max/min pairs for the
            // time plot and three for the XY plot, matching the AddParameter pairs registered in
            // the user set.
            Dependencies.Add(TlvTag.TimePlotPressureLimitMax, new byte[] { 0, 2, 4, 171, 0, 0, 0, 1 });
            Dependencies.Add(TlvTag.TimePlotPressureLimitMin, new byte[] { 0, 3, 4, 172, 0, 0, 0, 1 });
            Dependencies.Add(TlvTag.TimePlotFlowLimitMax, new byte[] { 0, 2, 4, 173, 0, 0, 0, 1 });
            Dependencies.Add(TlvTag.TimePlotFlowLimitMin, new byte[] { 0, 3, 4, 174, 0, 0, 0, 1 });
            Dependencies.Add(TlvTag.TimePlotVolumeLimitMax, new byte[] { 0, 2, 4, 175, 0, 0, 0, 1 });
            Dependencies.Add(TlvTag.TimePlotVolumeLimitMin, new byte[] { 0, 3, 4, 176, 0, 0, 0, 1 });
            Dependencies.Add(TlvTag.TimePlotFiO2LimitMax, new byte[] { 0, 2, 4, 177, 0, 0, 0, 1 });
            Dependencies.Add(TlvTag.TimePlotFiO2LimitMin, new byte[] { 0, 3, 4, 178, 0, 0, 0, 1 });
            Dependencies.Add(TlvTag.XYPlotPressureLimitMax, new byte[] { 0, 2, 4, 179, 0, 0, 0, 1 });
            Dependencies.Add(TlvTag.XYPlotPressureLimitMin, new byte[] { 0, 3, 4, 180, 0, 0, 0, 1 });
            Dependencies.Add(TlvTag.XYPlotFlowLimitMax, new byte[] { 0, 2, 4, 181, 0, 0, 0, 1 });
            Dependencies.Add(TlvTag.XYPlotFlowLimitMin, new byte[] { 0, 3, 4, 182, 0, 0, 0, 1 });
            Dependencies.Add(TlvTag.XYPlotVolumeLimitMax, new byte[] { 0, 2, 4, 183, 0, 0, 0, 1 });
            Dependencies.Add(TlvTag.XYPlotVolumeLimitMin, new byte[] { 0, 3, 4, 184, 0, 0, 0, 1 });
        }
    }
}
