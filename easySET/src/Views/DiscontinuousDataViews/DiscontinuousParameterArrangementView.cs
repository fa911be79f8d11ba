/*
 * Rebuilds a stack of read-only parameter groups that show a device's settings at the time of a
 * selected log event. ShowParameterSnapShotTask takes the parameter snapshot for the event time
 * from a TLV discontinuous log and builds a domain model from the caller's identity merged with
 * the snapshot's identity data. SetSnapshotParasInParaModel then writes the snapshot values, and
 * the recorded changes up to the event, into that model. The parameters to show are then chosen:
 * for Trend3 devices from fixed per-mode lists in ReduceTrendIIISnapshotParas, and for other
 * devices from the active therapy mode's names, filtered by ChangeSnapshotParasToVisibleParas and
 * split into respiration and alarm sets. The chosen groups are kept in RightSideParaOverview, each
 * non-empty one becomes a DiscontinuousParameterGroup followed by a spacer, and the control pins
 * its own height to the stacked total.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

using easySET.LookupTablesXml;
using easySET.Views.ParameterViews;

using DeviceLogs.Discontinuous;

using DomainModel;

using ExchangeData.DeviceIdentity;
using ExchangeData.Enums;
using ExchangeData.Objects;

using DorneMex.LayoutControls;
using DorneMex.LayoutControls.Wrapper;

using log4net;
using System.Reflection;

namespace easySET.Views.DiscontinuousDataViews
{
    /// <summary>
    /// A scrolling user control whose child controls are thrown away and rebuilt on every
    /// ShowParameterSnapShotTask call; apart from those children, its only per-call state is the
    /// grouping dictionary.
    /// </summary>
    public class DiscontinuousParameterArrangementView : UserControl
    {
        /// <summary>
        /// Height in pixels of each spacer panel placed after a group; the resize step in
        /// ShowParameterSnapShotTask adds it once per group, because spacers are not counted when
        /// group heights are summed.
        /// </summary>
        private const int VerticalSpacing = 10;

        /// <summary>
        /// Designer container that Dispose releases when it is non-null.
        /// </summary>
        private System.ComponentModel.IContainer components;

        #region RightSideParaOverview Property

        /// <summary>
        /// Returns the live dictionary instance, not a copy, so callers see every change the next
        /// ShowParameterSnapShotTask call makes. That call clears it first, so after a failed call
        /// it can be empty or hold only the groups added before the failure. Keys are display
        /// groups, and values map each shown parameter name to its snapshot data.
        /// </summary>
        public Dictionary<ParameterGroupName, Dictionary<DataName, Data>> RightSideParaOverview
        {
            get
            {
                return _rightSideParaOverview;
            }
        }

        /// <summary>
        /// Readonly, so the same instance serves for the life of the control;
        /// ShowParameterSnapShotTask only clears and refills it.
        /// </summary>
        private readonly Dictionary<ParameterGroupName, Dictionary<DataName, Data>> _rightSideParaOverview =
            new Dictionary<ParameterGroupName, Dictionary<DataName, Data>>();

        #endregion RightSideParaOverview Property
        //------------------------------------------------------------------

        //------------------------------------------------------------------
        #region ShowParameterSnapShotTask Public Method

        public DiscontinuousParameterArrangementView()
        {
            // Sets padding, DPI scaling, auto-scroll and the VisibleChanged handler before the
            // paint styles below are applied.
            this.InitializeComponent();

            // http://www.codeproject.com/Articles/11573/Smooth-Flickering-free-Drawings-using-GDI
            SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            // Used together with OptimizedDoubleBuffer, this style skips the separate
            // background-erase pass, so rebuilding many child groups does not flicker.
            SetStyle(ControlStyles.AllPaintingInWmPaint, true);
        }

        /// <summary>
        /// Returns true only when at least one non-empty parameter group was added. It returns
        /// false when any argument is null, when the log is not a TlvDeviceDiscontinuous, when no
        /// snapshot exists for the event time, when the identity is not an ITlvDeviceIdentity, when
        /// the snapshot model cannot be built or fails its check, when writing the snapshot throws,
        /// or when the active set gives no parameters. Every call past the null check clears the
        /// previous children, even when it then returns false.
        /// </summary>
        public bool ShowParameterSnapShotTask(
            BaseDiscontinuous discontinuous,
            IDeviceIdentity deviceIdentity,
            bool isCaratProSingleTube,
            SelectedLogEntryEventArgs selectedLogEntryEventArgs)
        {
            // Make sure that the method is called on a thread that created the control
            if (InvokeRequired)
            {
                // Invoke runs the same method on the thread that owns the control and blocks until
                // it finishes; the nested call then skips this branch, and its boxed bool result
                // is unboxed here.
                return (bool)Invoke(new Func<bool>(() => this.ShowParameterSnapShotTask(
                    discontinuous,
                    deviceIdentity,
                    isCaratProSingleTube,
                    selectedLogEntryEventArgs)));
            }

            // A null argument leaves the current children and RightSideParaOverview untouched and
            // falls through to the final false.
            if (discontinuous != null && deviceIdentity != null && selectedLogEntryEventArgs != null)
            {
                // Drawing stays suspended while the children are cleared and rebuilt; every early
                // return below calls DrawControl.Resume first so the control does not stay frozen.
                DrawControl.Suspend(this);

                // Removes the groups and spacers from the previous selection, so the height sum
                // below sees only groups created by this call.
                this.Controls.Clear();

                try
                {
                    // Needed both to drop the previous selection's groups and because the Add
                    // calls below throw on a key that is already present.
                    _rightSideParaOverview.Clear();

                    // Only TLV logs are handled. Any other log type leaves the dictionary empty,
                    // so no group is created and the method returns false.
                    var tlvDeviceDiscontinuous = discontinuous as TlvDeviceDiscontinuous;
                    if (tlvDeviceDiscontinuous != null)
                    {
                        // Get the SnapShotModel
                        var snapshot = tlvDeviceDiscontinuous.GetSnapshotToEventTime(
                            selectedLogEntryEventArgs.SelectedLogEntry.TimeStamp);
                        // A null snapshot means the log holds no parameter snapshot for the
                        // selected entry's timestamp, so there is nothing to show.
                        if (snapshot == null)
                        {
                            Log.Error(
                                "Fehler: Es konnte kein ParameterSnapshot zum selektierten Event gefunden werden. ");
                            DrawControl.Resume(this);
                            return false;
                        }

                        // The caller's identity must be a TLV identity because the snapshot model
                        // is built from it merged with the identity data stored in the snapshot.
                        ITlvDeviceIdentity tlvDeviceIdentity = deviceIdentity as ITlvDeviceIdentity;
                        ITlvDeviceIdentity snapShotTlvDeviceIdentity;
                        if (tlvDeviceIdentity != null)
                        {
                            // The merged identity is what the model factory receives, so the
                            // model's device and parameter version come from this combination and
                            // not from the caller's identity alone.
                            snapShotTlvDeviceIdentity = new TlvDeviceIdentity(
                                tlvDeviceIdentity, snapshot.SnapshotIdentityData);
                        }
                        else
                        {
                            Log.Error(
                                "Fehler im DiscontinuousParameterArrangementView, die übergebene Geräteidentität ist nicht vom Typ ITlvDeviceIdentity.");
                            DrawControl.Resume(this);
                            return false;
                        }

                        IDomainModel snapShotDeviceModel;
                        try
                        {
                            // This model receives the snapshot values and is then the only source
                            // read for display, so everything shown reflects the snapshot and not
                            // the caller's model.
                            snapShotDeviceModel = DomainFactory.CreateDeviceModel(snapShotTlvDeviceIdentity, true);
                        }
                        catch (Exception)
                        {
                            // A build failure is logged only at Debug level and reported as false,
                            // so the caller simply gets no snapshot view for this entry.
                            Log.Debug(
                                "TlvDeviceDiscontinuous: Kann das aktuelle snapShotDeviceModel nicht bauen, weil zB. eine veraltete ParameterModellVersion nicht unterstützt wird. Gerät: "
                                    + snapShotTlvDeviceIdentity.DeviceName + " Parametermodellversion: "
                                    + snapShotTlvDeviceIdentity.ParameterVersion);

                            // Es kann vorkommen, dass ein Eintrag im ParameterVersions - Logfile fehlt oder der ParameterVersions-Logfilepfad falsch ist.
                            // Dann failed der Build beim Snapshot anzeigen oder weil eine alte ParameterModellVersion nicht unterstützt wird.
                            DrawControl.Resume(this);
                            // Resuming before the return keeps the control drawable even though
                            // its children were already cleared.
                            return false;
                        }

                        // Ueberpruefen, ob ein korrekter Snapshot vorliegt
                        if (!snapshot.SnapshotParasAreGuilty(snapShotDeviceModel.GetAllParameters()))
                        {
                            // Es ist kein korrekter Snapshot oder der AktiveSnapShot entspricht nicht der aktiven Therapie.
                            Log.Error(
                                "Fehler bei der Überprüfung der zum Event gehörenden SnapShotParameter. Es sind nicht genug Parameter im Snapshot, um alle Parameter des Modells überschreiben zu können.");

                            // Kein Menüeintrag zur ParameterSnapshotView!
                            DrawControl.Resume(this);
                            // SnapshotParasAreGuilty is checked against every parameter of the
                            // freshly built model, so a snapshot holding too few values yields
                            // false before anything is written.
                            return false;
                        }

                        // Parameteränderungen bis zum EventTime in den SnapShot moegen.
                        try
                        {
                            // den Snapshot in das Geraetemodell schreiben, woaendert sich auch der currentUserValue der Parameter im Snapshot-SnapshotDeviceModel.
                            SetSnapshotParasInParaModel(snapShotDeviceModel, snapshot, selectedLogEntryEventArgs.SelectedLogEntry.TimeStamp);
                        }
                        catch (Exception exception)
                        {
                            // Any exception from writing the snapshot or replaying its changes is
                            // logged with the exception and turned into false, so the outer catch
                            // and its message box are not reached.
                            Log.Error(
                                "Fehler beim Setzen der SnapshotParameter des SnapshotModells. In der Ansicht DiscontinuousArrangementView.",
                                exception);
                            DrawControl.Resume(this);
                            return false;
                        }

                        // Aktive Therapie
                        var activeTherapyModeEnum = snapShotDeviceModel.GetParameterData(DataName.ACTIVE_SET) as StringDataParameter;
                        // ACTIVE_SET must be a StringDataParameter; otherwise no group is added
                        // and the method ends with false after the resize step.
                        if (activeTherapyModeEnum != null)
                        {
                            // Maps the active set's string to the name of the parameter that holds
                            // that set's mode; an unknown string gives null, and no group is
                            // added.
                            var activeTherapyMode = GetActiveTherapyMode(activeTherapyModeEnum.CurrentUserValue);
                            if (activeTherapyMode != null)
                            {
                                // Trend3 devices get four fixed groups chosen from the mode value,
                                // while other devices get the respiration and alarm split in the
                                // else branch.
                                if (snapShotDeviceModel.DeviceIdentity.GroupName == DeviceGroupName.Trend3)
                                {
                                    // The indexer throws KeyNotFoundException when the model lacks
                                    // the mode parameter; the outer catch then shows and logs it,
                                    // and the method returns false because no group was added.
                                    var parameters = snapShotDeviceModel.GetAllParameters();
                                    // The mode parameter's current user value picks the list. For
                                    // example, with the value UsModePsv the therapy group gets
                                    // whichever of TS_MAX, IPAP, EPAP, BACKUP_RATE and the rest of
                                    // that list are present in the model.
                                    var organizedParameters = ReduceTrendIIISnapshotParas(
                                        ParameterGroupName.TherapyGroup,
                                        parameters,
                                        parameters[activeTherapyMode.Value]);
                                    // Groups are added in therapy, comfort, notification, common
                                    // order, and the creation loop below enumerates them in that
                                    // order.
                                    _rightSideParaOverview.Add(ParameterGroupName.TherapyGroup, organizedParameters);

                                    organizedParameters = ReduceTrendIIISnapshotParas(
                                        ParameterGroupName.ComfortGroup,
                                        parameters,
                                        parameters[activeTherapyMode.Value]);
                                    // The comfort list differs by mode mainly in whether TI is
                                    // included; see ReduceTrendIIISnapshotParas.
                                    _rightSideParaOverview.Add(ParameterGroupName.ComfortGroup, organizedParameters);

                                    organizedParameters = ReduceTrendIIISnapshotParas(
                                        ParameterGroupName.NotificationGroup,
                                        parameters,
                                        parameters[activeTherapyMode.Value]);
                                    // For the two volume-guarantee modes this result is always
                                    // empty, so no notification group is drawn.
                                    _rightSideParaOverview.Add(ParameterGroupName.NotificationGroup, organizedParameters);

                                    organizedParameters = ReduceTrendIIISnapshotParas(
                                        ParameterGroupName.CommonGroup,
                                        parameters,
                                        parameters[activeTherapyMode.Value]);
                                    // Every handled mode puts only MASK_VENT_ON, when present,
                                    // into the common group.
                                    _rightSideParaOverview.Add(ParameterGroupName.CommonGroup, organizedParameters);
                                }
                                else
                                {
                                    // Distinct drops repeated names so each parameter is fetched
                                    // and considered once.
                                    List<DataName> therapyModeParaNames =
                                        snapShotDeviceModel.GetTherapyModeDataNames(
                                            activeTherapyMode.Value, DomainModel.Domain.None).Distinct().ToList();

                                    // Holds the snapshot model's data for the mode's names; the
                                    // visibility filter below decides which keys survive and may
                                    // swap a parameter for its on or auto flag.
                                    Dictionary<DataName, Data> TherapyModeParameters =
                                        snapShotDeviceModel.GetParameters(therapyModeParaNames);
                                    // The returned keys can be flag names instead of the mode's
                                    // own parameter names, so the alarm check below runs on
                                    // whatever names the filter produced.
                                    Dictionary<DataName, Data> presentedInMode = ChangeSnapshotParasToVisibleParas(
                                        isCaratProSingleTube, TherapyModeParameters, snapShotDeviceModel);
                                    // Collects the entries moved out of presentedInMode by the
                                    // loop below; it is stored under CaratAlarmParameter, not
                                    // under the respiration group.
                                    Dictionary<DataName, Data> RespirationParameters =
                                        new Dictionary<DataName, Data>();

                                    // Alle Parameter die im TherapieMode odernicht im TherapyMode auftauchen aber AlarmParameter sind,
                                    // werden als AlarmParameter angezeigt bzw. findet man sie in der letzten Gruppe der linken Seite.
                                    foreach (var paraName in presentedInMode.Keys.ToList())
                                    {
                                        // The loop runs over a ToList copy of the keys, which is
                                        // what allows presentedInMode.Remove below without
                                        // breaking the enumeration.
                                        Data tempPara = presentedInMode[paraName];
                                        // A parameter counts as an alarm parameter when it
                                        // implements IAlarmParameter and its AlarmParameter flag
                                        // is true.
                                        var tempParaAsAlarmPara = tempPara as IAlarmParameter;

                                        // Stays null for parameters that are themselves
                                        // IAlarmParameter, so only non-alarm types consult their
                                        // corresponding parameters.
                                        IAlarmParameter correspondigParaAsAlarmPara = null;
                                        if (tempParaAsAlarmPara == null)
                                        {
                                            // Each corresponding parameter name is looked up in
                                            // the snapshot model and cast, so the decision can
                                            // come from a related alarm parameter instead of the
                                            // shown one.
                                            foreach (var correspondigPara in snapShotDeviceModel.GetCorrespondigParameter(paraName))
                                            {
                                                correspondigParaAsAlarmPara =
                                                    snapShotDeviceModel.GetParameterData(correspondigPara) as IAlarmParameter;
                                            }
                                        }

                                        // If either the parameter or its corresponding parameter
                                        // reports AlarmParameter true, the entry moves from the
                                        // respiration set to the alarm set; otherwise it stays
                                        // where it is.
                                        if ((tempParaAsAlarmPara != null && tempParaAsAlarmPara.AlarmParameter)
                                            || (correspondigParaAsAlarmPara != null && correspondigParaAsAlarmPara.AlarmParameter))
                                        {
                                            // The indexer assignment means a repeated name would
                                            // overwrite rather than throw, although the keys here
                                            // come from one dictionary and are unique.
                                            RespirationParameters[paraName] = presentedInMode[paraName];
                                            presentedInMode.Remove(paraName);
                                        }
                                    }

                                    // Both groups are stored even when empty; the creation loop
                                    // below skips empty ones.
                                    _rightSideParaOverview.Add(
                                        ParameterGroupName.CaratRespirationParameter, presentedInMode);
                                    // Holds the moved alarm entries; empty when no shown parameter
                                    // qualified.
                                    _rightSideParaOverview.Add(
                                        ParameterGroupName.CaratAlarmParameter, RespirationParameters);
                                }
                            }
                        }
                    }

                    //------------------------------------------------------------------
                    // ParameterGruppen kreieren und hinzufuegen
                    foreach (var currentKey in _rightSideParaOverview.Keys)
                    {
                        // Empty groups get no control, so they add neither height nor spacing to
                        // the resize sum.
                        if (_rightSideParaOverview[currentKey].Count > 0)
                        {
                            // Groups are created in enumeration order, and
                            // CreateAndAddParameterGroup's docking puts each new group below the
                            // previous one.
                            this.CreateAndAddParameterGroup(currentKey, _rightSideParaOverview[currentKey]);
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Any unexpected exception in the rebuild is shown to the user with its stack
                    // trace and logged. Execution then goes on to the resize step with whatever
                    // groups were added before the failure, so the method can still return true.
                    MessageBox.Show(
                        ex.Message + Environment.NewLine + Environment.NewLine + ex.StackTrace, "Fehler");
                    // Logged in addition to the message box, so the failure is recorded even if
                    // the user dismisses it.
                    Log.Error(
                        "Es ist ein Fehler beim Erstellen der Parameterschnappschussansichten aufgetreten.",
                        ex);
                }

                // Resizing
                var doublePanelHeight = this.Padding.Top;
                // Counts groups while their heights are summed; spacers are not counted. For
                // example, top padding 5 and two groups of 120 and 80 give 5 + 200 + 2 * 10 = 225.
                var counter = 0;
                // OfType picks out only the group controls, so the spacer panels, which have the
                // same height as VerticalSpacing, are covered by the counter multiplication
                // instead.
                foreach (var discontinuousParameterGroup in this.Controls.OfType<DiscontinuousParameterGroup>())
                {
                    // Group heights are read after creation, so each group's own size at that
                    // point decides the total.
                    doublePanelHeight += discontinuousParameterGroup.Height;
                    ++counter;
                }

                // With no groups the previous size limits stay in place.
                if (counter > 0)
                {
                    // Adds one spacer height per group, matching the one spacer
                    // CreateAndAddParameterGroup adds after each group; bottom padding is not
                    // included.
                    doublePanelHeight += counter * VerticalSpacing;
                    // Setting minimum, current and maximum to the same height pins the height; a
                    // width of 0 in MinimumSize and MaximumSize leaves the width unconstrained.
                    this.MinimumSize = new Size(0, doublePanelHeight);
                    // The Size width of 0 is the value set here; the height is the computed stack
                    // total.
                    this.Size = new Size(0, doublePanelHeight);
                    // Completes the pin so later layout passes cannot change the height.
                    this.MaximumSize = new Size(0, doublePanelHeight);
                }

                // Resumes drawing for both the normal path and the path that went through the
                // catch.
                DrawControl.Resume(this);

                // True only if at least one non-empty group was created; the caller gets false
                // when every group was empty.
                return counter > 0;
            }

            // Reached only when an argument was null; nothing was suspended or cleared on this
            // path.
            return false;
        }

        #endregion

        #region ArrangeParameter Private Methods

        /// <summary>
        /// Picks a fixed, ordered subset of parameters for one display group based on the active
        /// mode. curMode must be EnumerationData whose CurrentUserValue is the exact name of a
        /// ParaValueName member; otherwise, and for any mode or group not listed, the result is
        /// empty. Missing names are skipped. Result order follows the list order in each case, and
        /// within a case no name appears twice, so Add cannot throw.
        /// </summary>
        private static Dictionary<DataName, Data> ReduceTrendIIISnapshotParas(
            ParameterGroupName parameterGroup, Dictionary<DataName, Data> inputDataNames, Data curMode)
        {
            Dictionary<DataName, Data> result = new Dictionary<DataName, Data>();
            // A mode parameter of any other data type yields an empty result instead of an
            // exception.
            var wantedEnumDataParameter = curMode as EnumerationData;
            if (wantedEnumDataParameter != null)
            {
                var mode = wantedEnumDataParameter.CurrentUserValue;
                // Enum.IsDefined with a string matches member names exactly, case included, so a
                // numeric or differently cased value yields an empty result rather than an
                // exception from Enum.Parse.
                if (Enum.IsDefined(typeof(ParaValueName), mode))
                {
                    switch ((ParaValueName)Enum.Parse(typeof(ParaValueName), mode))
                    {
                        // This mode and the next share identical comfort and common lists; the
                        // therapy lists differ by four trigger entries.
                        case ParaValueName.UsModeVarCmv:
                            switch (parameterGroup)
                            {
                                // Volume-guarantee settings follow TS_MAX in this order; absent
                                // names are skipped.
                                case ParameterGroupName.TherapyGroup:
                                    if (inputDataNames.ContainsKey(DataName.TS_MAX))
                                    {
                                        result.Add(DataName.TS_MAX, inputDataNames[DataName.TS_MAX]);
                                    }

                                    if (inputDataNames.ContainsKey(DataName.VOLUME_GUARANTEE_ON))
                                    {
                                        result.Add(DataName.VOLUME_GUARANTEE_ON, inputDataNames[DataName.VOLUME_GUARANTEE_ON]);
                                    }

                                    if (inputDataNames.ContainsKey(DataName.TV_MINIMAL))
                                    {
                                        result.Add(DataName.TV_MINIMAL, inputDataNames[DataName.TV_MINIMAL]);
                                    }

                                    if (inputDataNames.ContainsKey(DataName.VG_PRESSURE_INCREMENT))
                                    {
                                        result.Add(DataName.VG_PRESSURE_INCREMENT, inputDataNames[DataName.VG_PRESSURE_INCREMENT]);
                                    }

                                    if (inputDataNames.ContainsKey(DataName.TV_MAXIMAL))
                                    {
                                        result.Add(DataName.TV_MAXIMAL, inputDataNames[DataName.TV_MAXIMAL]);
                                    }

                                    if (inputDataNames.ContainsKey(DataName.VG_MAX_PC_CYCLES))
                                    {
                                        result.Add(DataName.VG_MAX_PC_CYCLES, inputDataNames[DataName.VG_MAX_PC_CYCLES]);
                                    }

                                    if (inputDataNames.ContainsKey(DataName.VG_EXP_TIME))
                                    {
                                        result.Add(DataName.VG_EXP_TIME, inputDataNames[DataName.VG_EXP_TIME]);
                                    }
                                    break;

                                // This comfort list includes TI, unlike the three pressure-support
                                // and autozero modes below.
                                case ParameterGroupName.ComfortGroup:
                                    if (inputDataNames.ContainsKey(DataName.RISE_TIME_PC))
                                    {
                                        result.Add(DataName.RISE_TIME_PC, inputDataNames[DataName.RISE_TIME_PC]);
                                    }

                                    if (inputDataNames.ContainsKey(DataName.RISE_TIME_PC_AUTO_ON))
                                    {
                                        result.Add(DataName.RISE_TIME_PC_AUTO_ON, inputDataNames[DataName.RISE_TIME_PC_AUTO_ON]);
                                    }

                                    if (inputDataNames.ContainsKey(DataName.TI))
                                    {
                                        result.Add(DataName.TI, inputDataNames[DataName.TI]);
                                    }

                                    if (inputDataNames.ContainsKey(DataName.TI_AUTO_ON))
                                    {
                                        result.Add(DataName.TI_AUTO_ON, inputDataNames[DataName.TI_AUTO_ON]);
                                    }

                                    if (inputDataNames.ContainsKey(DataName.TI_MINIMAL))
                                    {
                                        result.Add(DataName.TI_MINIMAL, inputDataNames[DataName.TI_MINIMAL]);
                                    }

                                    if (inputDataNames.ContainsKey(DataName.TI_MAXIMAL))
                                    {
                                        result.Add(DataName.TI_MAXIMAL, inputDataNames[DataName.TI_MAXIMAL]);
                                    }
                                    break;

                                // Only MASK_VENT_ON is shown in the common group, in every handled
                                // mode.
                                case ParameterGroupName.CommonGroup:
                                    if (inputDataNames.ContainsKey(DataName.MASK_VENT_ON))
                                    {
                                        result.Add(DataName.MASK_VENT_ON, inputDataNames[DataName.MASK_VENT_ON]);
                                    }
                                    break;
                            }
                            break;

                        // Same therapy list as the previous mode, with ATS, AT_SENSIVITY, ATS_ON
                        // and CYCLE_START_AUTO_ON inserted after VOLUME_GUARANTEE_ON.
                        case ParaValueName.UsModePcmvFlowAutoTrak:
                            switch (parameterGroup)
                            {
                                // The four trigger entries sit between the volume-guarantee switch
                                // and the volume limits, so they are shown in that position.
                                case ParameterGroupName.TherapyGroup:
                                    if (inputDataNames.ContainsKey(DataName.TS_MAX))
                                    {
                                        result.Add(DataName.TS_MAX, inputDataNames[DataName.TS_MAX]);
                                    }

                                    if (inputDataNames.ContainsKey(DataName.VOLUME_GUARANTEE_ON))
                                    {
                                        result.Add(DataName.VOLUME_GUARANTEE_ON, inputDataNames[DataName.VOLUME_GUARANTEE_ON]);
                                    }

                                    if (inputDataNames.ContainsKey(DataName.ATS))
                                    {
                                        result.Add(DataName.ATS, inputDataNames[DataName.ATS]);
                                    }

                                    if (inputDataNames.ContainsKey(DataName.AT_SENSIVITY))
                                    {
                                        result.Add(DataName.AT_SENSIVITY, inputDataNames[DataName.AT_SENSIVITY]);
                                    }

                                    if (inputDataNames.ContainsKey(DataName.ATS_ON))
                                    {
                                        result.Add(DataName.ATS_ON, inputDataNames[DataName.ATS_ON]);
                                    }

                                    if (inputDataNames.ContainsKey(DataName.CYCLE_START_AUTO_ON))
                                    {
                                        result.Add(DataName.CYCLE_START_AUTO_ON, inputDataNames[DataName.CYCLE_START_AUTO_ON]);
                                    }

                                    if (inputDataNames.ContainsKey(DataName.TV_MINIMAL))
                                    {
                                        result.Add(DataName.TV_MINIMAL, inputDataNames[DataName.TV_MINIMAL]);
                                    }

                                    if (inputDataNames.ContainsKey(DataName.VG_PRESSURE_INCREMENT))
                                    {
                                        result.Add(DataName.VG_PRESSURE_INCREMENT, inputDataNames[DataName.VG_PRESSURE_INCREMENT]);
                                    }

                                    if (inputDataNames.ContainsKey(DataName.TV_MAXIMAL))
                                    {
                                        result.Add(DataName.TV_MAXIMAL, inputDataNames[DataName.TV_MAXIMAL]);
                                    }

                                    if (inputDataNames.ContainsKey(DataName.VG_MAX_PC_CYCLES))
                                    {
                                        result.Add(DataName.VG_MAX_PC_CYCLES, inputDataNames[DataName.VG_MAX_PC_CYCLES]);
                                    }

                                    if (inputDataNames.ContainsKey(DataName.VG_EXP_TIME))
                                    {
                                        result.Add(DataName.VG_EXP_TIME, inputDataNames[DataName.VG_EXP_TIME]);
                                    }
                                    break;

                                // The comfort list matches the previous mode's exactly, TI
                                // included.
                                case ParameterGroupName.ComfortGroup:
                                    if (inputDataNames.ContainsKey(DataName.RISE_TIME_PC))
                                    {
                                        result.Add(DataName.RISE_TIME_PC, inputDataNames[DataName.RISE_TIME_PC]);
                                    }

                                    if (inputDataNames.ContainsKey(DataName.RISE_TIME_PC_AUTO_ON))
                                    {
                                        result.Add(DataName.RISE_TIME_PC_AUTO_ON, inputDataNames[DataName.RISE_TIME_PC_AUTO_ON]);
                                    }

                                    if (inputDataNames.ContainsKey(DataName.TI))
                                    {
                                        result.Add(DataName.TI, inputDataNames[DataName.TI]);
                                    }

                                    if (inputDataNames.ContainsKey(DataName.TI_AUTO_ON))
                                    {
                                        result.Add(DataName.TI_AUTO_ON, inputDataNames[DataName.TI_AUTO_ON]);
                                    }

                                    if (inputDataNames.ContainsKey(DataName.TI_MINIMAL))
                                    {
                                        result.Add(DataName.TI_MINIMAL, inputDataNames[DataName.TI_MINIMAL]);
                                    }

                                    if (inputDataNames.ContainsKey(DataName.TI_MAXIMAL))
                                    {
                                        result.Add(DataName.TI_MAXIMAL, inputDataNames[DataName.TI_MAXIMAL]);
                                    }
                                    break;

                                case ParameterGroupName.CommonGroup:
                                    if (inputDataNames.ContainsKey(DataName.MASK_VENT_ON))
                                    {
                                        result.Add(DataName.MASK_VENT_ON, inputDataNames[DataName.MASK_VENT_ON]);
                                    }
                                    break;
                            }
                            break;

                        // This mode shows triggers, ramp time and SIPLUS_ON, but not backup rate
                        // or inspiration time.
                        case ParaValueName.UsModePsvAny:
                            switch (parameterGroup)
                            {
                                case ParameterGroupName.TherapyGroup:
                                    if (inputDataNames.ContainsKey(DataName.TS_MAX))
                                    {
                                        result.Add(DataName.TS_MAX, inputDataNames[DataName.TS_MAX]);
                                    }

                                    if (inputDataNames.ContainsKey(DataName.IPAP))
                                    {
                                        result.Add(DataName.IPAP, inputDataNames[DataName.IPAP]);
                                    }

                                    if (inputDataNames.ContainsKey(DataName.EPAP))
                                    {
                                        result.Add(DataName.EPAP, inputDataNames[DataName.EPAP]);
                                    }

                                    if (inputDataNames.ContainsKey(DataName.TRIGGER_INSP))
                                    {
                                        result.Add(DataName.TRIGGER_INSP, inputDataNames[DataName.TRIGGER_INSP]);
                                    }

                                    if (inputDataNames.ContainsKey(DataName.TRIGGER_EXP))
                                    {
                                        result.Add(DataName.TRIGGER_EXP, inputDataNames[DataName.TRIGGER_EXP]);
                                    }

                                    if (inputDataNames.ContainsKey(DataName.AUTOZERO_ON))
                                    {
                                        result.Add(DataName.AUTOZERO_ON, inputDataNames[DataName.AUTOZERO_ON]);
                                    }

                                    if (inputDataNames.ContainsKey(DataName.AUTOZERO_INTERVAL))
                                    {
                                        result.Add(DataName.AUTOZERO_INTERVAL, inputDataNames[DataName.AUTOZERO_INTERVAL]);
                                    }

                                    if (inputDataNames.ContainsKey(DataName.TI_MIN_SPONT))
                                    {
                                        result.Add(DataName.TI_MIN_SPONT, inputDataNames[DataName.TI_MIN_SPONT]);
                                    }

                                    if (inputDataNames.ContainsKey(DataName.RAMP_TIME))
                                    {
                                        result.Add(DataName.RAMP_TIME, inputDataNames[DataName.RAMP_TIME]);
                                    }

                                    if (inputDataNames.ContainsKey(DataName.TI_MAX_SPONT))
                                    {
                                        result.Add(DataName.TI_MAX_SPONT, inputDataNames[DataName.TI_MAX_SPONT]);
                                    }

                                    if (inputDataNames.ContainsKey(DataName.PRESSURE_RISE))
                                    {
                                        result.Add(DataName.PRESSURE_RISE, inputDataNames[DataName.PRESSURE_RISE]);
                                    }

                                    if (inputDataNames.ContainsKey(DataName.SIPLUS_ON))
                                    {
                                        result.Add(DataName.SIPLUS_ON, inputDataNames[DataName.SIPLUS_ON]);
                                    }
                                    break;

                                // From here on the comfort lists leave out TI but keep its auto
                                // flag and limits.
                                case ParameterGroupName.ComfortGroup:
                                    if (inputDataNames.ContainsKey(DataName.RISE_TIME_PC))
                                    {
                                        result.Add(DataName.RISE_TIME_PC, inputDataNames[DataName.RISE_TIME_PC]);
                                    }

                                    if (inputDataNames.ContainsKey(DataName.RISE_TIME_PC_AUTO_ON))
                                    {
                                        result.Add(DataName.RISE_TIME_PC_AUTO_ON, inputDataNames[DataName.RISE_TIME_PC_AUTO_ON]);
                                    }

                                    if (inputDataNames.ContainsKey(DataName.TI_AUTO_ON))
                                    {
                                        result.Add(DataName.TI_AUTO_ON, inputDataNames[DataName.TI_AUTO_ON]);
                                    }

                                    if (inputDataNames.ContainsKey(DataName.TI_MINIMAL))
                                    {
                                        result.Add(DataName.TI_MINIMAL, inputDataNames[DataName.TI_MINIMAL]);
                                    }

                                    if (inputDataNames.ContainsKey(DataName.TI_MAXIMAL))
                                    {
                                        result.Add(DataName.TI_MAXIMAL, inputDataNames[DataName.TI_MAXIMAL]);
                                    }
                                    break;

                                // This mode and the autozero mode show both NC_HP_MIN and NC_RR;
                                // UsModePsv shows only NC_HP_MIN.
                                case ParameterGroupName.NotificationGroup:
                                    if (inputDataNames.ContainsKey(DataName.NC_HP_MIN))
                                    {
                                        result.Add(DataName.NC_HP_MIN, inputDataNames[DataName.NC_HP_MIN]);
                                    }

                                    if (inputDataNames.ContainsKey(DataName.NC_RR))
                                    {
                                        result.Add(DataName.NC_RR, inputDataNames[DataName.NC_RR]);
                                    }
                                    break;

                                case ParameterGroupName.CommonGroup:
                                    if (inputDataNames.ContainsKey(DataName.MASK_VENT_ON))
                                    {
                                        result.Add(DataName.MASK_VENT_ON, inputDataNames[DataName.MASK_VENT_ON]);
                                    }
                                    break;
                            }
                            break;

                        // This mode shows backup rate, inspiration time and PC_MAX, but no
                        // triggers, ramp time or SIPLUS_ON.
                        case ParaValueName.UsModePsv:
                            switch (parameterGroup)
                            {
                                case ParameterGroupName.TherapyGroup:
                                    if (inputDataNames.ContainsKey(DataName.TS_MAX))
                                    {
                                        result.Add(DataName.TS_MAX, inputDataNames[DataName.TS_MAX]);
                                    }

                                    if (inputDataNames.ContainsKey(DataName.IPAP))
                                    {
                                        result.Add(DataName.IPAP, inputDataNames[DataName.IPAP]);
                                    }

                                    if (inputDataNames.ContainsKey(DataName.EPAP))
                                    {
                                        result.Add(DataName.EPAP, inputDataNames[DataName.EPAP]);
                                    }

                                    if (inputDataNames.ContainsKey(DataName.BACKUP_RATE))
                                    {
                                        result.Add(DataName.BACKUP_RATE, inputDataNames[DataName.BACKUP_RATE]);
                                    }

                                    if (inputDataNames.ContainsKey(DataName.INSPIRATION_TIME))
                                    {
                                        result.Add(DataName.INSPIRATION_TIME, inputDataNames[DataName.INSPIRATION_TIME]);
                                    }

                                    if (inputDataNames.ContainsKey(DataName.AUTOZERO_ON))
                                    {
                                        result.Add(DataName.AUTOZERO_ON, inputDataNames[DataName.AUTOZERO_ON]);
                                    }

                                    if (inputDataNames.ContainsKey(DataName.AUTOZERO_INTERVAL))
                                    {
                                        result.Add(DataName.AUTOZERO_INTERVAL, inputDataNames[DataName.AUTOZERO_INTERVAL]);
                                    }

                                    if (inputDataNames.ContainsKey(DataName.PC_MAX))
                                    {
                                        result.Add(DataName.PC_MAX, inputDataNames[DataName.PC_MAX]);
                                    }

                                    if (inputDataNames.ContainsKey(DataName.TI_MIN_SPONT))
                                    {
                                        result.Add(DataName.TI_MIN_SPONT, inputDataNames[DataName.TI_MIN_SPONT]);
                                    }

                                    if (inputDataNames.ContainsKey(DataName.TI_MAX_SPONT))
                                    {
                                        result.Add(DataName.TI_MAX_SPONT, inputDataNames[DataName.TI_MAX_SPONT]);
                                    }

                                    if (inputDataNames.ContainsKey(DataName.PRESSURE_RISE))
                                    {
                                        result.Add(DataName.PRESSURE_RISE, inputDataNames[DataName.PRESSURE_RISE]);
                                    }
                                    break;

                                case ParameterGroupName.ComfortGroup:
                                    if (inputDataNames.ContainsKey(DataName.RISE_TIME_PC))
                                    {
                                        result.Add(DataName.RISE_TIME_PC, inputDataNames[DataName.RISE_TIME_PC]);
                                    }

                                    if (inputDataNames.ContainsKey(DataName.RISE_TIME_PC_AUTO_ON))
                                    {
                                        result.Add(DataName.RISE_TIME_PC_AUTO_ON, inputDataNames[DataName.RISE_TIME_PC_AUTO_ON]);
                                    }

                                    if (inputDataNames.ContainsKey(DataName.TI_AUTO_ON))
                                    {
                                        result.Add(DataName.TI_AUTO_ON, inputDataNames[DataName.TI_AUTO_ON]);
                                    }

                                    if (inputDataNames.ContainsKey(DataName.TI_MINIMAL))
                                    {
                                        result.Add(DataName.TI_MINIMAL, inputDataNames[DataName.TI_MINIMAL]);
                                    }

                                    if (inputDataNames.ContainsKey(DataName.TI_MAXIMAL))
                                    {
                                        result.Add(DataName.TI_MAXIMAL, inputDataNames[DataName.TI_MAXIMAL]);
                                    }
                                    break;

                                // Only NC_HP_MIN is listed for this mode.
                                case ParameterGroupName.NotificationGroup:
                                    if (inputDataNames.ContainsKey(DataName.NC_HP_MIN))
                                    {
                                        result.Add(DataName.NC_HP_MIN, inputDataNames[DataName.NC_HP_MIN]);
                                    }
                                    break;

                                case ParameterGroupName.CommonGroup:
                                    if (inputDataNames.ContainsKey(DataName.MASK_VENT_ON))
                                    {
                                        result.Add(DataName.MASK_VENT_ON, inputDataNames[DataName.MASK_VENT_ON]);
                                    }
                                    break;
                            }
                            break;

                        // This mode combines the backup rate and inspiration time of UsModePsv
                        // with the triggers and ramp time of UsModePsvAny; PC_MAX and SIPLUS_ON
                        // are not listed.
                        case ParaValueName.UsModeAutozeroSpontAny:
                            switch (parameterGroup)
                            {
                                case ParameterGroupName.TherapyGroup:
                                    if (inputDataNames.ContainsKey(DataName.TS_MAX))
                                    {
                                        result.Add(DataName.TS_MAX, inputDataNames[DataName.TS_MAX]);
                                    }

                                    if (inputDataNames.ContainsKey(DataName.IPAP))
                                    {
                                        result.Add(DataName.IPAP, inputDataNames[DataName.IPAP]);
                                    }

                                    if (inputDataNames.ContainsKey(DataName.EPAP))
                                    {
                                        result.Add(DataName.EPAP, inputDataNames[DataName.EPAP]);
                                    }

                                    if (inputDataNames.ContainsKey(DataName.BACKUP_RATE))
                                    {
                                        result.Add(DataName.BACKUP_RATE, inputDataNames[DataName.BACKUP_RATE]);
                                    }

                                    if (inputDataNames.ContainsKey(DataName.INSPIRATION_TIME))
                                    {
                                        result.Add(DataName.INSPIRATION_TIME, inputDataNames[DataName.INSPIRATION_TIME]);
                                    }

                                    if (inputDataNames.ContainsKey(DataName.TRIGGER_INSP))
                                    {
                                        result.Add(DataName.TRIGGER_INSP, inputDataNames[DataName.TRIGGER_INSP]);
                                    }

                                    if (inputDataNames.ContainsKey(DataName.TRIGGER_EXP))
                                    {
                                        result.Add(DataName.TRIGGER_EXP, inputDataNames[DataName.TRIGGER_EXP]);
                                    }

                                    if (inputDataNames.ContainsKey(DataName.AUTOZERO_ON))
                                    {
                                        result.Add(DataName.AUTOZERO_ON, inputDataNames[DataName.AUTOZERO_ON]);
                                    }

                                    if (inputDataNames.ContainsKey(DataName.AUTOZERO_INTERVAL))
                                    {
                                        result.Add(DataName.AUTOZERO_INTERVAL, inputDataNames[DataName.AUTOZERO_INTERVAL]);
                                    }

                                    if (inputDataNames.ContainsKey(DataName.TI_MIN_SPONT))
                                    {
                                        result.Add(DataName.TI_MIN_SPONT, inputDataNames[DataName.TI_MIN_SPONT]);
                                    }

                                    if (inputDataNames.ContainsKey(DataName.RAMP_TIME))
                                    {
                                        result.Add(DataName.RAMP_TIME, inputDataNames[DataName.RAMP_TIME]);
                                    }

                                    if (inputDataNames.ContainsKey(DataName.TI_MAX_SPONT))
                                    {
                                        result.Add(DataName.TI_MAX_SPONT, inputDataNames[DataName.TI_MAX_SPONT]);
                                    }

                                    if (inputDataNames.ContainsKey(DataName.PRESSURE_RISE))
                                    {
                                        result.Add(DataName.PRESSURE_RISE, inputDataNames[DataName.PRESSURE_RISE]);
                                    }
                                    break;

                                case ParameterGroupName.ComfortGroup:
                                    if (inputDataNames.ContainsKey(DataName.RISE_TIME_PC))
                                    {
                                        result.Add(DataName.RISE_TIME_PC, inputDataNames[DataName.RISE_TIME_PC]);
                                    }

                                    if (inputDataNames.ContainsKey(DataName.RISE_TIME_PC_AUTO_ON))
                                    {
                                        result.Add(DataName.RISE_TIME_PC_AUTO_ON, inputDataNames[DataName.RISE_TIME_PC_AUTO_ON]);
                                    }

                                    if (inputDataNames.ContainsKey(DataName.TI_AUTO_ON))
                                    {
                                        result.Add(DataName.TI_AUTO_ON, inputDataNames[DataName.TI_AUTO_ON]);
                                    }

                                    if (inputDataNames.ContainsKey(DataName.TI_MINIMAL))
                                    {
                                        result.Add(DataName.TI_MINIMAL, inputDataNames[DataName.TI_MINIMAL]);
                                    }

                                    if (inputDataNames.ContainsKey(DataName.TI_MAXIMAL))
                                    {
                                        result.Add(DataName.TI_MAXIMAL, inputDataNames[DataName.TI_MAXIMAL]);
                                    }
                                    break;

                                // Same notification list as UsModePsvAny.
                                case ParameterGroupName.NotificationGroup:
                                    if (inputDataNames.ContainsKey(DataName.NC_HP_MIN))
                                    {
                                        result.Add(DataName.NC_HP_MIN, inputDataNames[DataName.NC_HP_MIN]);
                                    }

                                    if (inputDataNames.ContainsKey(DataName.NC_RR))
                                    {
                                        result.Add(DataName.NC_RR, inputDataNames[DataName.NC_RR]);
                                    }
                                    break;

                                case ParameterGroupName.CommonGroup:
                                    if (inputDataNames.ContainsKey(DataName.MASK_VENT_ON))
                                    {
                                        result.Add(DataName.MASK_VENT_ON, inputDataNames[DataName.MASK_VENT_ON]);
                                    }
                                    break;
                            }
                            break;
                    }
                }
            }

            // An empty result makes the caller skip that group entirely.
            return result;
        }

        /// <summary>
        /// Builds the set of names to show for one therapy mode, replacing a parameter with its on
        /// flag or auto flag where those decide the display. A flag is used only when the model has
        /// one, it passes ParameterPermissions.IsParaValid, and it is a BoolDataParameter;
        /// otherwise the parameter is treated as on and not automatic. The values returned for
        /// flags come from the snapshot model, while the values for ordinary parameters come from
        /// curParasToMode.
        /// </summary>
        private static Dictionary<DataName, Data> ChangeSnapshotParasToVisibleParas(
            bool isCaratProSingleTube, Dictionary<DataName, Data> curParasToMode, IDomainModel snapShotDeviceModel)
        {
            // Dictionary ist hier eine Referenzvariable, es muss eine extra Methode geschrieben werden.
            // Criterien um zu entscheiden welcher ParameterSnapshotWert angezeigt werden soll:
            // If !parameter.GetOn() == true: "nicht vorhanden" -> Anzeige ParaClass.GetUserValue()
            // else: if AutomaticOn == true return ParaClass.GetUserValue()
            // else: return SnapShotValue
            Dictionary<DataName, Data> result = new Dictionary<DataName, Data>();
            // Each input key produces at most one entry, which is either the parameter, its on
            // flag, its auto flag, or nothing.
            foreach (DataName curEnumKey in curParasToMode.Keys)
            {
                // Defaults used when no valid boolean flag exists: treated as switched on and not
                // automatic, which leads to the plain validity check at the end.
                bool parameterIsOn = true;
                bool automaticParameterIs = false;
                // Both flag names are looked up before either is evaluated; a null name means the
                // parameter has no such flag.
                var onFlagParameter = snapShotDeviceModel.GetOnFlagParameter(curEnumKey);
                var automaticParameter = snapShotDeviceModel.GetAutoFlagParameter(curEnumKey);
                Data curOnFlagData = null;
                Data curAutoFlagData = null;
                if (onFlagParameter != null)
                {
                    // The flag's data is fetched only when the flag itself is valid in the
                    // snapshot model; otherwise it stays null and the default holds.
                    curOnFlagData = ParameterPermissions.IsParaValid(
                        onFlagParameter.Value,
                        snapShotDeviceModel.GetAllParameters(), 
                        snapShotDeviceModel, false) ? snapShotDeviceModel.GetParameterData(onFlagParameter.Value) : null;
                    // A flag of any other data type is ignored, and the default holds.
                    if (curOnFlagData != null && curOnFlagData is BoolDataParameter)
                    {
                        BoolDataParameter castedOnFlagParameter = (BoolDataParameter)curOnFlagData;
                        // The user value wins when it is set; the device value is used only when
                        // UserValue has no value.
                        parameterIsOn = castedOnFlagParameter.UserValue.HasValue
                                            ? castedOnFlagParameter.UserValue.Value
                                            : castedOnFlagParameter.Value;
                    }
                }

                // Evaluated even when the parameter is off, but the off case below takes
                // precedence.
                if (automaticParameter != null)
                {
                    curAutoFlagData = ParameterPermissions.IsParaValid(
                        automaticParameter.Value,
                        snapShotDeviceModel.GetAllParameters(),
                        snapShotDeviceModel, false) ? snapShotDeviceModel.GetParameterData(automaticParameter.Value) : null;
                    if (curAutoFlagData != null && curAutoFlagData is BoolDataParameter)
                    {
                        BoolDataParameter castedAutoFlagParameter = (BoolDataParameter)curAutoFlagData;
                        // The same user-over-device rule as for the on flag.
                        automaticParameterIs = castedAutoFlagParameter.UserValue.HasValue
                                                   ? castedAutoFlagParameter.UserValue.Value
                                                   : castedAutoFlagParameter.Value;
                    }
                }

                // parameterIsOn can only be false after a valid on flag was read, so
                // onFlagParameter and curOnFlagData are non-null here.
                if (!parameterIsOn)
                {
                    // A switched-off parameter is shown through its on flag instead of its own
                    // value.
                    result.Add(onFlagParameter.Value, curOnFlagData);
                }
                else if (automaticParameterIs)
                {
                    // Likewise automaticParameterIs can only be true after a valid auto flag was
                    // read, so the auto flag is shown in place of the parameter.
                    result.Add(automaticParameter.Value, curAutoFlagData);
                }
                else if ((isCaratProSingleTube && curEnumKey == DataName.TV_TARGET) || curEnumKey == DataName.PULMONARY_RESISTANCE || curEnumKey == DataName.PULMONARY_COMPLIANCE)
                {
                    // Häakchenparameter muss hier mit im Prozess landen, weil die Anzeigeentscheidung von diesen abhängt wie in der Anzeigelogiktabelle definiert.
                    if (onFlagParameter != null && curOnFlagData != null)
                    {
                        // On this branch the parameter itself is never added; if it has no valid
                        // on flag, nothing is shown for it.
                        result.Add(onFlagParameter.Value, curOnFlagData);
                    }
                }
                else
                {
                    // All other parameters are shown only if they are valid in the snapshot model,
                    // with their data taken from the input dictionary.
                    if (ParameterPermissions.IsParaValid(curEnumKey, snapShotDeviceModel.GetAllParameters(), snapShotDeviceModel, false))
                    {
                        result.Add(curEnumKey, curParasToMode[curEnumKey]);
                    }
                }
            }

            // Keys in the result may differ from the input keys, because flag names replace
            // parameter names in the first two cases.
            return result;
        }

        /// <summary>
        /// Writes a snapshot into the model in this order: copy the values and drop the three
        /// minute-ventilation values, switch volume guarantee off if it was on, round inspiration
        /// times, write everything with on flags forced true and auto flags forced false, rewrite
        /// both flag sets with their snapshot values, restore volume guarantee, then replay the
        /// recorded changes up to the selected time. Each write passes 1u as the last argument.
        /// Exceptions propagate to the caller, which logs them and returns false.
        /// </summary>
        private static void SetSnapshotParasInParaModel(
            IDomainModel curSnapshotModel, ParameterSnapShot parameterSnapShot, DateTime selectionTimeStamp)
        {
            // A null model is ignored silently; the snapshot argument is not checked.
            if (curSnapshotModel == null)
            {
                return;
            }

            // Working on a copy keeps the removals, rounding and flag forcing below out of the
            // snapshot's own Parameters dictionary; the Data objects themselves are shared.
            Dictionary<DataName, Data> snapshotParameters =
                new Dictionary<DataName, Data>(parameterSnapShot.Parameters);

            // die schreibgeschuetzen Parameter, erstmal pessimistisch vorgehen und alle vom Snapshot nehmen.
            if (snapshotParameters.ContainsKey(DataName.MINUTE_VENTILATION))
            {
                // Removing these three from the copy means the model keeps its own computed values
                // for them.
                snapshotParameters.Remove(DataName.MINUTE_VENTILATION);
            }

            if (snapshotParameters.ContainsKey(DataName.MINUTE_VENTILATION_APNOE))
            {
                snapshotParameters.Remove(DataName.MINUTE_VENTILATION_APNOE);
            }

            if (snapshotParameters.ContainsKey(DataName.MINUTE_VENTILATION_PS))
            {
                snapshotParameters.Remove(DataName.MINUTE_VENTILATION_PS);
            }

            // Bei Autofunktionssparametern muss beim Setzen leider abgezaehlt werden, ob der Parameter nachher in diesem Schnappschuss einen anderen Wert hat oder nicht.
            // Falls nicht einfach weglassen. Parameter die gesetzt werden sollen muessen schon im gewaehlten SnapShotModell vorhanden (da nicht inImplementierung) oder in der Aenderungsliste der ParametersnapshotKlasse vorhanden sein.
            // Loesung: erst Habashaken deaktivieren, dann Parameter setzen, dann nach dem Setzen wieder ausschalten falls notwendig und aende Setzen in das Modell schreiben per SetParameter
            BoolData paraVG;
            bool volumeGuranteeWasOnBeforeManipulated = false;
            // Volume guarantee is read from the model before anything is written. If it is on, it
            // stays off during the snapshot writes and is switched back on at the end, unless the
            // snapshot holds its own value for it. The change replay below can still alter
            // it. If it is off or not a BoolData, it is left alone.
            if ((paraVG = curSnapshotModel.GetParameterData(DataName.VOLUME_GUARANTEE_GLOBAL_ON) as BoolData) != null)
            {
                // Only a BoolData that is currently true is switched off; the remembered state
                // drives the restore after the writes.
                if (paraVG.Value)
                {
                    volumeGuranteeWasOnBeforeManipulated = true;
                    curSnapshotModel.SetParameter(DataName.VOLUME_GUARANTEE_GLOBAL_ON, new BoolData(false), 1u);
                }
            }

            // These Parameter Change because of rounding to steps of hundred (100)
            if (snapshotParameters.ContainsKey(DataName.INSPIRATION_TIME))
            {
                // Rounds the stored value to whole hundreds before it is written.
                CorrectInspirationParameter(DataName.INSPIRATION_TIME, snapshotParameters);
            }

            if (snapshotParameters.ContainsKey(DataName.INSPIRATION_TIME_APNOE))
            {
                CorrectInspirationParameter(DataName.INSPIRATION_TIME_APNOE, snapshotParameters);
            }

            if (snapshotParameters.ContainsKey(DataName.INSPIRATION_TIME_PS))
            {
                CorrectInspirationParameter(DataName.INSPIRATION_TIME_PS, snapshotParameters);
            }

            // Wegen Selektionsabhaengigkeit der Parameter (Trend III)
            Dictionary<DataName, Data> parameterOnFlagData = new Dictionary<DataName, Data>();
            // Holds, for each snapshot parameter with an auto flag present in the snapshot, that
            // flag's snapshot value, so the value can be written back after the forced first
            // write.
            Dictionary<DataName, Data> parameterAutoFlagData = new Dictionary<DataName, Data>();
            // Only flags that are themselves in the snapshot are collected; flags the snapshot
            // lacks are left as the model has them.
            foreach (var curKey in snapshotParameters.Keys)
            {
                var onFlag = curSnapshotModel.GetOnFlagParameter(curKey);
                var automFlag = curSnapshotModel.GetAutoFlagParameter(curKey);

                if (onFlag != null)
                {
                    DataName tempOnKey = onFlag.Value;
                    if (snapshotParameters.ContainsKey(tempOnKey))
                    {
                        // Add throws if a flag is already in this dictionary, and that exception
                        // reaches the caller's catch.
                        parameterOnFlagData.Add(tempOnKey, snapshotParameters[tempOnKey]);
                    }
                }

                if (automFlag != null)
                {
                    DataName tempAutoKey = automFlag.Value;
                    if (snapshotParameters.ContainsKey(tempAutoKey))
                    {
                        parameterAutoFlagData.Add(tempAutoKey, snapshotParameters[tempAutoKey]);
                    }
                }
            }

            // Forcing on flags true and auto flags false for the first write keeps every dependent
            // value writable. For example, a parameter P whose auto flag A is true in the snapshot
            // is written with A false, then A is set true again two writes later.
            foreach (var onKey in parameterOnFlagData.Keys)
            {
                snapshotParameters[onKey] = new BoolData(true);
            }

            foreach (var autoKey in parameterAutoFlagData.Keys)
            {
                // The saved snapshot values in the two flag dictionaries are unaffected, because
                // only the copy's entries are replaced.
                snapshotParameters[autoKey] = new BoolData(false);
            }

            // Writes the whole copy, including the forced flag values and the rounded inspiration
            // times.
            curSnapshotModel.SetParameters(snapshotParameters, 1u);
            // Die Flags noch einmal setzen. Ansonsten wird Ein-Flag auf Set gesetzt und ist dann auf "Aus"
            curSnapshotModel.SetParameters(parameterOnFlagData, 1u);
            // Auto flags are restored last, after the on flags, so their snapshot values are the
            // ones left in the model.
            curSnapshotModel.SetParameters(parameterAutoFlagData, 1u);

            // A volume-guarantee value carried by the snapshot itself takes precedence over the
            // remembered state.
            if (volumeGuranteeWasOnBeforeManipulated && !snapshotParameters.ContainsKey(DataName.VOLUME_GUARANTEE_GLOBAL_ON))
            {
                curSnapshotModel.SetParameter(DataName.VOLUME_GUARANTEE_GLOBAL_ON, new BoolData(true), 1u);
            }

            // Stops at the first change dated after the selected event, so all earlier changes are
            // applied only if the keys enumerate in ascending time; a change exactly at the event
            // time is applied.
            foreach (DateTime currentDate in parameterSnapShot.ParameterChanges.Keys)
            {
                if (currentDate > selectionTimeStamp)
                {
                    // Ends the replay; no later key is examined after the first one past the
                    // selection.
                    break;
                }

                // Later changes overwrite earlier ones for the same parameter, so the model ends
                // at the state as of the event.
                curSnapshotModel.SetParameters(parameterSnapShot.ParameterChanges[currentDate], 1u);
            }
        }

        /// <summary>
        /// Rounds an inspiration time to the nearest hundred and replaces it with a new IntData in
        /// milliseconds. The stored value must unbox as int, otherwise the cast throws. Math.Round
        /// rounds halves to even: 1250 becomes 12.5, then 12, then 1200; 1350 becomes 13.5, then
        /// 14, then 1400; 1249 becomes 1200.
        /// </summary>
        private static void CorrectInspirationParameter(DataName inspiDataName, Dictionary<DataName, Data> dictionaryPara)
        {
            if (dictionaryPara.ContainsKey(inspiDataName))
            {
                // Dividing by 100.0 forces floating-point division, so the fraction survives until
                // Math.Round; integer division would always truncate.
                var inspi_Current_Value = (int)Math.Round((int)dictionaryPara[inspiDataName].Value / 100.0) * 100;
                // Removing before Add is required because Add throws when the key is still
                // present; the unit is reset to milliseconds regardless of the original.
                dictionaryPara.Remove(inspiDataName);
                dictionaryPara.Add(inspiDataName, new IntData(inspi_Current_Value, Unit.Ms));
            }
        }

        /// <summary>
        /// Adds one group and the spacer after it. Both are docked Top and brought to the front,
        /// and WinForms docks controls from the back of the z-order first, so each new pair appears
        /// below the previously added ones. Display order therefore follows call order.
        /// </summary>
        private void CreateAndAddParameterGroup(
            ParameterGroupName groupName, Dictionary<DataName, Data> parameters)
        {
            // The group control receives the same dictionary instance that stays in
            // RightSideParaOverview.
            var newParameterGroup = new DiscontinuousParameterGroup(groupName, parameters);

            // The anchor set here stops applying once Dock is set, because docking replaces
            // anchoring.
            newParameterGroup.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            // The control is added before docking so Dock and BringToFront act within this
            // control's collection.
            this.Controls.Add(newParameterGroup);
            newParameterGroup.Dock = DockStyle.Top;
            // Moving the new group to the front makes it dock after, and so below, the earlier
            // groups.
            newParameterGroup.BringToFront();

            // Spacer of VerticalSpacing height. It is not a DiscontinuousParameterGroup, so the
            // resize sum skips it and accounts for it through the group counter.
            PanelDoubleBuffered space = new PanelDoubleBuffered
            {
                Size = new Size(0, VerticalSpacing),
                Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right
            };

            this.Controls.Add(space);
            space.Dock = DockStyle.Top;
            // Brought to the front after its group, so the spacer docks directly below that group.
            space.BringToFront();
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Maps an active-set string to the name of the parameter holding that set's mode: the
        /// therapy set gives TS_MAX, the apnea set TS_MAX_APNOE and the pressure-support set
        /// TS_MAX_PS. The match is an exact comparison with the enum member names, so any other
        /// string, including null, gives null.
        /// </summary>
        private static DataName? GetActiveTherapyMode(string stringActiveSet)
        {
            if (stringActiveSet == ParaValueName.DigitalTherapySet.ToString())
            {
                return DataName.TS_MAX;
            }

            if (stringActiveSet == ParaValueName.DigitalApneaSetBeatmung.ToString())
            {
                return DataName.TS_MAX_APNOE;
            }

            if (stringActiveSet == ParaValueName.DigitalPressuresupportSet.ToString())
            {
                return DataName.TS_MAX_PS;
            }

            // A null result makes the caller skip all group building for this snapshot.
            return null;
        }

        #endregion

        /// <summary>
        /// Forces an immediate repaint when the control becomes visible, so the rebuilt groups are
        /// drawn at once; hiding triggers nothing.
        /// </summary>
        private void DiscontinuousParameterArrangementView_VisibleChanged(object sender, EventArgs e)
        {
            if (this.Visible)
            {
                this.Refresh();
            }
        }

        /// <summary>
        /// Releases the designer container, if any, before the base class disposes the control and
        /// its children.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Sets the base layout. The top padding of 5 is the starting value of the height sum, the
        /// right padding of 10 keeps groups off the scroll bar edge, and the initial 503 by 316
        /// size holds only until a snapshot with groups pins the height.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.AutoScaleDimensions = new SizeF(96F, 96F);
            this.AutoScaleMode = AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.BackColor = SystemColors.Control;
            this.Name = "DiscontinuousParameterArrangementView";
            this.Padding = new Padding(5, 5, 10, 5);
            this.Size = new Size(503, 316);
            this.VisibleChanged += new EventHandler(this.DiscontinuousParameterArrangementView_VisibleChanged);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// One logger for the class, named after the declaring type found through reflection,
        /// shared by all instances and by the static methods.
        /// </summary>
        private static readonly ILog Log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
    }
}
