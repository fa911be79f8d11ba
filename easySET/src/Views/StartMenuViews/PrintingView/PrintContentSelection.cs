/*
 * Lets the user pick report content in five stacked sections and keeps the tree check marks, the
 * stored setting and the Printer singleton in step. Assigning DeviceModel rebuilds the settings,
 * general and events trees from the device's parameter arrangement and reads the active-set and
 * set-count parameters. Assigning DeviceLogs rebuilds the therapy and statistics trees from the
 * curve, statistic and compliance data of the logs. After each setter or log event rebuild, check
 * marks are restored from SelectedPrintContent with the tree listeners detached, the panels are
 * re-fitted and NodeOpenClosed is raised. User clicks write every checked Value string back to the
 * setting, while check changes push the leaf selection to Printer.Instance through
 * SetUserSelection.
 */
namespace easySET.Views.StartMenuViews.PrintingView
{
    using DeviceLogs;
    using DomainModel;
    using DomainModel.Events;
    using ExchangeData.DeviceIdentity;
    using ExchangeData.Enums;
    using ExchangeData.Objects;
    using DorneMex.LayoutControls;
    using DorneMex.LayoutControls.QuatenoTreeView;
    using TaldaLix;
    using System.Windows.Forms;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Linq;
    using Printings;
    using LookupTablesXml;
    using TaldaLix.AbstractDataTypes;
    using TaldaLix.Translation;
    using System.Collections.Specialized;

    /// <summary>
    /// Lets the user choose report content in five sections: general, settings, therapy, statistics
    /// and events. The trees are built from the device model, its parameter arrangement and the
    /// device logs. The choice is kept in application settings and pushed to Printer.Instance.
    /// </summary>
    public class PrintContentSelection : System.Windows.Forms.UserControl
    {
        #region Constants

        /// <summary>
        /// Lower bound for the caption column; the StrapWidth setter and GetPreferredStrapWidth
        /// both clamp to it.
        /// </summary>
        private const int MinStrapWidth = 138;
        /// <summary>
        /// Lower bound for the shared content column width that FitToContent computes.
        /// </summary>
        private const int MinContentWidth = 350;

        #endregion Constants

        #region Fields

        /// <summary>
        /// Current width of the left caption column, kept at or above MinStrapWidth; PreferredSize
        /// adds it to the content width.
        /// </summary>
        private int _strapWidth;
        /// <summary>
        /// General and events nodes: logo, patient data and the two event options. All of their
        /// values are PrintSelection members, which SetUserSelection depends on when it parses
        /// them.
        /// </summary>
        private readonly List<HTreeNode> _otherTreeNodes;
        /// <summary>
        /// Category folders and their set nodes from the settings tree, in tree order, with
        /// category ids and set ids as values.
        /// </summary>
        private readonly List<HTreeNode> _parameterTreeNodes;
        /// <summary>
        /// This holds curve leaves only, which are also in _therapyTreeNodes.
        /// </summary>
        private readonly List<HTreeNode> _detailCurveNodes;
        /// <summary>
        /// This holds percentile leaves only, which are also in _statisticTreeNodes.
        /// </summary>
        private readonly List<HTreeNode> _percentileNodes;
        /// <summary>
        /// This holds the compliance and therapy-data nodes, which are also in _statisticTreeNodes.
        /// </summary>
        private readonly List<HTreeNode> _otherStatisticNodes;
        /// <summary>
        /// This is a subset of _parameterTreeNodes: the set nodes eligible for active-set marking
        /// and for hiding by set count.
        /// </summary>
        private readonly List<HTreeNode> _parameterSetTreeNodes;
        /// <summary>
        /// The curve folder followed by its curve leaves. These are used both to restore and to
        /// store check marks.
        /// </summary>
        private readonly List<HTreeNode> _therapyTreeNodes;
        /// <summary>
        /// The percentile folder, its leaves, and the top-level compliance and therapy-data nodes
        /// of the statistics tree.
        /// </summary>
        private readonly List<HTreeNode> _statisticTreeNodes;
        /// <summary>
        /// Kept as a field so that its CheckedUnchecked handler can be detached when
        /// UpdateOtherTrees replaces the node, and so the other event option can clear it.
        /// </summary>
        private HTreeNode _nodeTimeRange;
        /// <summary>
        /// Counterpart of _nodeTimeRange for the selected-events option. The two handlers make the
        /// options exclude each other.
        /// </summary>
        private HTreeNode _nodeSelectedEvent;

        /// <summary>
        /// Curve names that the therapy tree was last built from. New log data is compared against
        /// this list to decide whether a rebuild is needed.
        /// </summary>
        private List<DataName> _availableCurves = new List<DataName>();
        /// <summary>
        /// Statistic names that the percentile branch was last built from, compared in the same way
        /// as the curves.
        /// </summary>
        private List<DataName> _availableStatistics = new List<DataName>();
        /// <summary>
        /// Cached compliance availability. The statistics tree is rebuilt only when this flips or
        /// when another trigger fires.
        /// </summary>
        private bool _complianceIsAvailable;
        /// <summary>
        /// Cached flag for whether any curve exists. It decides whether the therapy-data node is
        /// offered in the statistics tree.
        /// </summary>
        private bool _continuousDataForStatisticIsAvailable;

        /// <summary>
        /// The model whose parameter events this control listens to. Null hides the settings
        /// section.
        /// </summary>
        private IDomainModel _deviceModel;

        /// <summary>
        /// Source of curves, statistics and compliance. Null empties the therapy and statistics
        /// sections and hides them.
        /// </summary>
        private BaseDeviceLog _deviceLogs;

        /// <summary>
        /// Device-specific layout of categories and sets, read in InitParameterArrangement. It is
        /// null while there is no model identity.
        /// </summary>
        private ParameterArrangement _parameterArrangement;
        /// <summary>
        /// Name of the active-set parameter, taken from the ActiveTherapyParameterSet category. It
        /// stays null when there is no such category or when settings are not printed.
        /// </summary>
        private DataName? _activeSetDataName;
        /// <summary>
        /// Last known data of the active-set parameter. CheckForChangesAndUpdate replaces it when a
        /// change event carries that name.
        /// </summary>
        private Data _activeSetParameterData;
        /// <summary>
        /// Name of the set-count parameter. It is assigned only for HFC devices.
        /// </summary>
        private DataName? _countOfSetsDataName;
        /// <summary>
        /// Last known data of the set-count parameter. A null here leaves all set nodes visible.
        /// </summary>
        private Data _countOfSetsData;
        /// <summary>
        /// When false, the settings section is hidden and InitParameterTree builds no nodes.
        /// </summary>
        private bool _printSettings;

        #endregion Fields

        #region Constructors

        /// <summary>
        /// The node lists are created before InitControls, which builds trees into them and
        /// restores check states.
        /// </summary>
        public PrintContentSelection()
        {
            // The designer controls must exist before InitControls themes them and builds trees
            // into them.
            this.InitializeComponent();

            // The strap panels keep their designer width until a host assigns StrapWidth.
            this._strapWidth = MinStrapWidth;

            this._otherTreeNodes = new List<HTreeNode>();
            this._parameterSetTreeNodes = new List<HTreeNode>();
            this._parameterTreeNodes = new List<HTreeNode>();
            this._therapyTreeNodes = new List<HTreeNode>();
            this._detailCurveNodes = new List<HTreeNode>();
            this._statisticTreeNodes = new List<HTreeNode>();
            this._percentileNodes = new List<HTreeNode>();
            this._otherStatisticNodes = new List<HTreeNode>();

            // This runs with no model and no logs. The general tree then holds only the logo, the
            // events tree holds its two options, the settings tree is empty, and the therapy and
            // statistics sections are hidden.
            this.InitControls();
            // The panels are sized to these initial trees, so PreferredSize is meaningful right
            // after construction.
            this.FitToContent();
            this.Invalidate();
        }

        #endregion Constructors

        #region Events

        /// <summary>
        /// This event is raised whenever a section's height may have changed, so the host can
        /// re-layout using PreferredSize.
        /// </summary>
        public event EventHandler<EventArgs> NodeOpenClosed;

        #endregion Events

        #region Properties

        /// <summary>
        /// Values below 138 are raised to 138, and all five straps get the same width so the
        /// columns align.
        /// </summary>
        public int StrapWidth
        {
            set
            {
                this._strapWidth = value;

                if (this._strapWidth < MinStrapWidth)
                {
                    this._strapWidth = MinStrapWidth;
                }

                // The strap panels are docked left and the content panels fill the rest, so
                // widening a strap moves the tree column right in every section alike.
                this._pnlStrapLogo.Width = this._strapWidth;
                this._pnlStrapSettings.Width = this._strapWidth;
                this._pnlStrapTherapies.Width = this._strapWidth;
                this._pnlStrapStatistics.Width = this._strapWidth;
                this._pnlStrapEvents.Width = this._strapWidth;
            }
        }

        /// <summary>
        /// The logo and events sections count with their minimum heights, and the other three with
        /// the heights set by FitToContent. The width is the shared content width plus the strap
        /// width.
        /// </summary>
        public Size PreferredSize
        {
            get
            {
                var height = this._pnlOptionLogo.MinimumSize.Height;
                height += this._pnlOptionSettings.Height;
                height += this._pnlOptionTherapies.Height;
                height += this._pnlOptionStatistics.Height;
                height += this._pnlOptionEvents.MinimumSize.Height;

                // _pnlContentLogo.MaximumSize.Width holds the shared width written by
                // FitToContent. For example, a content width of 430 and a strap width of 150 give
                // a preferred width of 580.
                return new Size(this._pnlContentLogo.MaximumSize.Width + this._strapWidth, height);
            }
        }

        /// <summary>
        /// Write-only. Assigning a model, null included, rebuilds the settings, general and events
        /// trees, re-reads the tracked set parameters, restores check marks and moves the model
        /// listeners to the new instance.
        /// </summary>
        public IDomainModel DeviceModel
        {
            set
            {
                // Detach from the old model before the field is replaced. Once the field is
                // overwritten its handlers can no longer be removed, and that model would keep
                // updating this control.
                this.UnRegisterDeviceModelListener();

                this._deviceModel = value;

                // Settings are printed by default, and only the condition below turns them off.
                this._printSettings = true;
                // The settings section is hidden and not printed when there is no model. It is
                // also hidden for HFC devices read over UsbHid, or from a directory whose file
                // type is the enum default. _printSettings must be decided before
                // InitParameterTree and InitViewRelevantParameters, because both return early when
                // it is false.
                if (this._deviceModel == null || (this._deviceModel.DeviceIdentity.GroupName == DeviceGroupName.HfcDevice &&
                    (this._deviceModel.DeviceIdentity.ConnectionType == ConnectionType.UsbHid ||
                    (this._deviceModel.DeviceIdentity.ConnectionType == ConnectionType.Directory && this._deviceModel.DeviceIdentity.DirectoryProcessor.FileType == default(EnumFileSourceType)))))
                {
                    this._pnlOptionSettings.Visible = false;
                    this._printSettings = false;
                }
                else
                {
                    this._pnlOptionSettings.Visible = true;
                }

                // The order matters. The arrangement feeds every tree builder and
                // InitViewRelevantParameters, and the tracked parameters must be read before
                // UpdateParameterSetNodes uses them.
                this.InitParameterArrangement();
                this.InitParameterTree();
                // The general tree depends on the new arrangement for its patient data node, so it
                // is rebuilt here. The event nodes are recreated with it.
                this.UpdateOtherTrees();
                // The layout is sized once with all nodes present, and again below after sets may
                // have been hidden and check states restored.
                this.FitToContent();
                this.InitViewRelevantParameters();
                this.UpdateParameterSetNodes();

                //when the view relevant paramteters has been initialized, register the device change event.
                this.UnRegisterCheckedTreeListener();
                // Restoring the check marks runs with the tree listeners detached. Setting Checked
                // from the stored list therefore cannot reach On_CheckedTreeClicked, which would
                // rewrite the stored list from only the nodes present right now.
                this.UpdateCheckedStates();
                this.RegisterCheckedTreeListener();
                // Model listeners are attached last, so parameter events are handled only after
                // the trees and tracked parameters are in place.
                this.RegisterDeviceModelListener();
                this.FitToContent();
                // Hosts re-layout through PreferredSize, because hidden or rebuilt sections change
                // the total height.
                this.RaiseOpenCloseEvent();
            }
        }

        public IDomainModel PatientModel { private get; set; }

        /// <summary>
        /// Write-only. Assigning logs, null included, rebuilds the therapy and statistics sections
        /// and moves the log listeners to the new instance.
        /// </summary>
        public BaseDeviceLog DeviceLogs
        {
            set
            {
                // Under Mono InvokeRequired needs the control's own handle; without it the log events of the
                // reading thread build the curve and statistic nodes (and their handles) on that thread.
                if (!this.IsHandleCreated)
                {
                    this.CreateHandle();
                }
                // The old logs are detached before the field is replaced, for the same reason as
                // in the model setter.
                this.UnRegisterDeviceLogsListener();

                this._deviceLogs = value;

                // Clearing the cached names makes every curve of the new logs count as new, so the
                // tree is rebuilt for them. Therapy runs before statistics because the statistic
                // tree's therapy-data option depends on the curve list.
                this._availableCurves.Clear();
                this.CheckForChangedLogsAndUpdateTherapieTree();

                this._availableStatistics.Clear();
                this.CheckForChangedLogsAndUpdateStatisticTree();

                this.FitToContent();
                // Check marks are restored with the tree listeners detached, as in the DeviceModel
                // setter.
                this.UnRegisterCheckedTreeListener();
                this.UpdateCheckedStates();
                this.RegisterCheckedTreeListener();
                this.RegisterDeviceLogsListener();
                this.FitToContent();
                this.RaiseOpenCloseEvent();
            }
        }
        #endregion Properties
        #region Methods

        /// <summary>
        /// Re-reads every caption from the translation providers and then re-fits the panels,
        /// because translated texts change the preferred widths of the trees and straps.
        /// </summary>
        public void UpdateLanguage()
        {
            this._strapCommon.Text = TranslationProvider.GetTranslation(TranslationEntryId.allgemein) + ":";
            this._strapSettings.Text = TranslationProvider.GetTranslation(TranslationEntryId.einstellungen) + ":";
            this._strapTherapies.Text = TranslationProvider.GetTranslation(TranslationEntryId.Therapie) + ":";
            this._strapStatistics.Text = TranslationProvider.GetTranslation(TranslationEntryId.statistiken) + ":";

            //Eventberichte anstelle des Strings "Ereignisse"/"Ereignisberichte" angezeigt.
            if (this._deviceModel?.DeviceIdentity?.GroupName == DeviceGroupName.CoughAssistDevice)
            {
                this._strapEvents.Text = TranslationProvider.GetTranslation(TranslationEntryId.eventberichte) + ":";
            }
            else
            {
                this._strapEvents.Text = TranslationProvider.GetTranslation(TranslationEntryId.ereignisse) + ":";
            }

            // Set nodes get plain translated names here, so an active-set suffix is dropped until
            // UpdateParameterSetNodes runs again.
            foreach (var curNode in this._parameterTreeNodes)
            {
                // Category names are tried before set names. A node whose name is in neither enum
                // keeps its text.
                if (Enum.IsDefined(typeof(ParameterCategoryName), curNode.Value.ToString()))
                {
                    curNode.Text = TranslationMapping.GetTranslation((ParameterCategoryName)Enum.Parse(typeof(ParameterCategoryName), curNode.Value.ToString()));
                }
                else if (Enum.IsDefined(typeof(ParameterSetName), curNode.Value.ToString()))
                {
                    curNode.Text = TranslationMapping.GetTranslation((ParameterSetName)Enum.Parse(typeof(ParameterSetName), curNode.Value.ToString()));
                }
            }

            // Therapy, statistic, general and event nodes carry DataName or PrintSelection names,
            // which TranslateAllTreeNodes handles.
            this.TranslateAllTreeNodes(this._therapyTreeNodes);
            this.TranslateAllTreeNodes(this._statisticTreeNodes);
            this.TranslateAllTreeNodes(this._otherTreeNodes);

            this._lblEventsBevoreAfter.Text = TranslationProvider.GetTranslation(TranslationEntryId.eventeDavorDanach);

            // Widths and heights follow the new texts, so the panels are re-fitted before the
            // repaint.
            this.FitToContent();
            this.Invalidate();
        }

        /// <summary>
        /// Translates each node by parsing its Value string back into an enum. A value that matches
        /// neither enum leaves the node's text unchanged.
        /// </summary>
        private void TranslateAllTreeNodes(List<HTreeNode> curTreeNodes)
        {
            foreach (var curNode in curTreeNodes)
            {
                // For a name defined in both enums, the DataName translation is used.
                if (Enum.IsDefined(typeof(DataName), curNode.Value.ToString()))
                {
                    curNode.Text = TranslationMapping.GetTranslation((DataName)Enum.Parse(typeof(DataName), curNode.Value.ToString()));
                }
                else if (Enum.IsDefined(typeof(PrintSelection), curNode.Value.ToString()))
                {
                    curNode.Text = TranslationMapping.GetTranslation((PrintSelection)Enum.Parse(typeof(PrintSelection), curNode.Value.ToString()));
                }
            }
        }

        /// <summary>
        /// This returns the widest strap caption, never below 138. Passing it to StrapWidth lets
        /// every caption fit.
        /// </summary>
        public int GetPreferredStrapWidth()
        {
            // For example, preferred caption widths of 120, 160 and 145 return 160, while captions
            // that all prefer less than 138 return 138.
            var curPrefWidth = MinStrapWidth;

            if (this._strapCommon.PreferredWidth > curPrefWidth)
            {
                curPrefWidth = this._strapCommon.PreferredWidth;
            }
            if (this._strapSettings.PreferredWidth > curPrefWidth)
            {
                curPrefWidth = this._strapSettings.PreferredWidth;
            }
            if (this._strapTherapies.PreferredWidth > curPrefWidth)
            {
                curPrefWidth = this._strapTherapies.PreferredWidth;
            }
            if (this._strapStatistics.PreferredWidth > curPrefWidth)
            {
                curPrefWidth = this._strapStatistics.PreferredWidth;
            }
            if (this._strapEvents.PreferredWidth > curPrefWidth)
            {
                curPrefWidth = this._strapEvents.PreferredWidth;
            }

            return curPrefWidth;
        }

        /// <summary>
        /// All eight parameter events share one handler, because only the new values in the event
        /// arguments are inspected. A null model registers nothing.
        /// </summary>
        private void RegisterDeviceModelListener()
        {
            // Control state must be changed on the thread that created the control, so calls from
            // other threads are marshalled here. The same pattern is used in the other methods
            // that start with an InvokeRequired check.
            if (this.InvokeRequired)
            {
                this.Invoke(new MethodInvoker(this.RegisterDeviceModelListener));
                return;
            }

            if (this._deviceModel != null)
            {
                this._deviceModel.ParameterChangedByDevice += this.On_model_ParameterChanged;
                this._deviceModel.ParameterChangedByDeviceUndone += this.On_model_ParameterChanged;
                this._deviceModel.ParameterChangedByUser += this.On_model_ParameterChanged;
                this._deviceModel.ParameterChangedByUserUndone += this.On_model_ParameterChanged;
                this._deviceModel.ParameterChangedInDomainDueToDependency += this.On_model_ParameterChanged;
                this._deviceModel.ParameterOfDeviceTakenToDomainModel += this.On_model_ParameterChanged;
                this._deviceModel.ParameterValuesReset += this.On_model_ParameterChanged;
                this._deviceModel.ParameterWrittenToDevice += this.On_model_ParameterChanged;
            }
        }

        /// <summary>
        /// Mirrors RegisterDeviceModelListener event for event, so a replaced model keeps no
        /// handler pointing at this control.
        /// </summary>
        private void UnRegisterDeviceModelListener()
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new MethodInvoker(this.UnRegisterDeviceModelListener));
                return;
            }

            if (this._deviceModel != null)
            {
                this._deviceModel.ParameterChangedByDevice -= this.On_model_ParameterChanged;
                this._deviceModel.ParameterChangedByDeviceUndone -= this.On_model_ParameterChanged;
                this._deviceModel.ParameterChangedByUser -= this.On_model_ParameterChanged;
                this._deviceModel.ParameterChangedByUserUndone -= this.On_model_ParameterChanged;
                this._deviceModel.ParameterChangedInDomainDueToDependency -= this.On_model_ParameterChanged;
                this._deviceModel.ParameterOfDeviceTakenToDomainModel -= this.On_model_ParameterChanged;
                this._deviceModel.ParameterValuesReset -= this.On_model_ParameterChanged;
                this._deviceModel.ParameterWrittenToDevice -= this.On_model_ParameterChanged;
            }
        }

        /// <summary>
        /// Statistic reads and compliance reads share On_StastisticRead, which re-evaluates
        /// statistic names, compliance and the curve flag together.
        /// </summary>
        private void RegisterDeviceLogsListener()
        {
            if (this._deviceLogs != null)
            {
                this._deviceLogs.Continuous.ContinuousLogsEntriesAdded += this.On_ContinuousLogsAdded;
                this._deviceLogs.Statistic.StatisticRead += this.On_StastisticRead;
                this._deviceLogs.Compliance.ComplianceRead += this.On_StastisticRead;
            }
        }

        /// <summary>
        /// Removes exactly the three handlers added by RegisterDeviceLogsListener. A null field
        /// removes nothing.
        /// </summary>
        private void UnRegisterDeviceLogsListener()
        {
            if (this._deviceLogs != null)
            {
                this._deviceLogs.Continuous.ContinuousLogsEntriesAdded -= this.On_ContinuousLogsAdded;
                this._deviceLogs.Statistic.StatisticRead -= this.On_StastisticRead;
                this._deviceLogs.Compliance.ComplianceRead -= this.On_StastisticRead;
            }
        }

        /// <summary>
        /// Open/close handlers resize a section, click handlers persist the selection, and check
        /// handlers push it to the printer. The general and events trees get no open/close handler.
        /// </summary>
        private void RegisterCheckedTreeListener()
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new MethodInvoker(this.RegisterCheckedTreeListener));
                return;
            }

            this._hCheckedTreeSettings.NodeOrSubNodeOpenClosed += this.On_CheckedTreeSettingsOpenClosed;
            this._hCheckedTreeTherapy.NodeOrSubNodeOpenClosed += this.On_CheckedTreeTherapyOpenClosed;
            this._hCheckedTreeStatistics.NodeOrSubNodeOpenClosed += this.On_CheckedTreeStatisticOpenClosed;

            this._hCheckedTreeGeneral.NodeOrSubNodeClicked += this.On_CheckedTreeClicked;
            this._hCheckedTreeSettings.NodeOrSubNodeClicked += this.On_CheckedTreeClicked;
            this._hCheckedTreeTherapy.NodeOrSubNodeClicked += this.On_CheckedTreeClicked;
            this._hCheckedTreeStatistics.NodeOrSubNodeClicked += this.On_CheckedTreeClicked;
            this._hCheckedTreeEvents.NodeOrSubNodeClicked += this.On_CheckedTreeClicked;

            this._hCheckedTreeGeneral.NodeOrSubNodeChecked += this.On_hCheckedTreeEndNodeChecked;
            this._hCheckedTreeSettings.NodeOrSubNodeChecked += this.On_hCheckedTreeEndNodeChecked;
            this._hCheckedTreeTherapy.NodeOrSubNodeChecked += this.On_hCheckedTreeEndNodeChecked;
            this._hCheckedTreeStatistics.NodeOrSubNodeChecked += this.On_hCheckedTreeEndNodeChecked;
            this._hCheckedTreeEvents.NodeOrSubNodeChecked += this.On_hCheckedTreeEndNodeChecked;
        }

        /// <summary>
        /// Detaches the same handlers. It is called around each check-state restore, so
        /// programmatic check changes during a restore reach none of these tree-level handlers.
        /// </summary>
        private void UnRegisterCheckedTreeListener()
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new MethodInvoker(this.UnRegisterCheckedTreeListener));
                return;
            }

            this._hCheckedTreeSettings.NodeOrSubNodeOpenClosed -= this.On_CheckedTreeSettingsOpenClosed;
            this._hCheckedTreeTherapy.NodeOrSubNodeOpenClosed -= this.On_CheckedTreeTherapyOpenClosed;
            this._hCheckedTreeStatistics.NodeOrSubNodeOpenClosed -= this.On_CheckedTreeStatisticOpenClosed;

            this._hCheckedTreeGeneral.NodeOrSubNodeClicked -= this.On_CheckedTreeClicked;
            this._hCheckedTreeSettings.NodeOrSubNodeClicked -= this.On_CheckedTreeClicked;
            this._hCheckedTreeTherapy.NodeOrSubNodeClicked -= this.On_CheckedTreeClicked;
            this._hCheckedTreeStatistics.NodeOrSubNodeClicked -= this.On_CheckedTreeClicked;
            this._hCheckedTreeEvents.NodeOrSubNodeClicked -= this.On_CheckedTreeClicked;
            this._hCheckedTreeGeneral.NodeOrSubNodeChecked -= this.On_hCheckedTreeEndNodeChecked;
            this._hCheckedTreeSettings.NodeOrSubNodeChecked -= this.On_hCheckedTreeEndNodeChecked;
            this._hCheckedTreeTherapy.NodeOrSubNodeChecked -= this.On_hCheckedTreeEndNodeChecked;
            this._hCheckedTreeStatistics.NodeOrSubNodeChecked -= this.On_hCheckedTreeEndNodeChecked;
            this._hCheckedTreeEvents.NodeOrSubNodeChecked -= this.On_hCheckedTreeEndNodeChecked;
        }

        /// <summary>
        /// Clears the arrangement before it is read, so a model without an identity cannot leave
        /// the previous device's arrangement in place.
        /// </summary>
        private void InitParameterArrangement()
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new MethodInvoker(this.InitParameterArrangement));
                return;
            }

            this._parameterArrangement = null;
            if (this._deviceModel?.DeviceIdentity == null)
            {
                return;
            }

            // Read from the lookup tables for the model's identity. The settings tree, the patient
            // data node and the active-set lookup all come from it.
            this._parameterArrangement = XmlLookupTableInOut.ReadDeviceSpecificParameterArrangement(this._deviceModel.DeviceIdentity);
        }

        /// <summary>
        /// Themes the five trees, builds the trees that need no model or logs, restores the spinner
        /// and the stored selection, and attaches the listeners. It runs once, from the
        /// constructor.
        /// </summary>
        private void InitControls()
        {
            this._strapCommon.Font = EasySetTheme.SegoeUiSemiBold10;
            this._strapCommon.TextColor = EasySetTheme.DarkGrey;

            this._strapSettings.Font = EasySetTheme.SegoeUiSemiBold10;
            this._strapSettings.TextColor = EasySetTheme.DarkGrey;

            this._strapTherapies.Font = EasySetTheme.SegoeUiSemiBold10;
            this._strapTherapies.TextColor = EasySetTheme.DarkGrey;

            this._strapStatistics.Font = EasySetTheme.SegoeUiSemiBold10;
            this._strapStatistics.TextColor = EasySetTheme.DarkGrey;

            this._strapEvents.Font = EasySetTheme.SegoeUiSemiBold10;
            this._strapEvents.TextColor = EasySetTheme.DarkGrey;

            this._lblEventsBevoreAfter.Font = EasySetTheme.SegoeUiRegular10;
            this._lblEventsBevoreAfter.ForeColor = EasySetTheme.DarkGrey;

            this._hNumUpDownEvents.Font = EasySetTheme.SegoeUiRegular10;
            this._hNumUpDownEvents.ForeColor = EasySetTheme.DarkGrey;

            SetCheckedTreeTheme(this._hCheckedTreeGeneral);
            SetCheckedTreeTheme(this._hCheckedTreeSettings);
            SetCheckedTreeTheme(this._hCheckedTreeTherapy);
            SetCheckedTreeTheme(this._hCheckedTreeStatistics);
            SetCheckedTreeTheme(this._hCheckedTreeEvents);

            // Every state except Checked shows the same empty box image.
            var checkImages = new Dictionary<HControlImageName, Image>
            {
                [HControlImageName.Checked] = Properties.Resources.Checkbox_ok,
                [HControlImageName.Disabled] = Properties.Resources.Checkbox,
                [HControlImageName.Hover] = Properties.Resources.Checkbox,
                [HControlImageName.Unchecked] = Properties.Resources.Checkbox
            };
            // Checked folders show the minus image and unchecked ones the plus image. The orange
            // images are used on hover.
            var arrowImages = new Dictionary<HControlImageName, Image>
            {
                [HControlImageName.Checked] = Properties.Resources.FolderNodeMinusGray,
                [HControlImageName.Unchecked] = Properties.Resources.FolderNodePlusGray,
                [HControlImageName.Disabled] = Properties.Resources.FolderNodePlusGray,
                [HControlImageName.Hover] = Properties.Resources.FolderNodeMinusOrange,
                [HControlImageName.HoverUnchecked] = Properties.Resources.FolderNodePlusOrange
            };

            // Each tree gets the same images, border and indent. The designer's FixedSingle border
            // is replaced by None.
            this._hCheckedTreeGeneral.SetCheckImages(checkImages);
            this._hCheckedTreeGeneral.SetFolderImages(arrowImages);
            this._hCheckedTreeGeneral.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this._hCheckedTreeGeneral.Indent = 22;

            this._hCheckedTreeSettings.SetCheckImages(checkImages);
            this._hCheckedTreeSettings.SetFolderImages(arrowImages);
            this._hCheckedTreeSettings.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this._hCheckedTreeSettings.Indent = 22;

            this._hCheckedTreeTherapy.SetCheckImages(checkImages);
            this._hCheckedTreeTherapy.SetFolderImages(arrowImages);
            this._hCheckedTreeTherapy.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this._hCheckedTreeTherapy.Indent = 22;
            // With no curves yet, this hides the therapy section. The statistics call below does
            // the same for its section.
            this.UpdateTherapyTree();

            this._hCheckedTreeStatistics.SetCheckImages(checkImages);
            this._hCheckedTreeStatistics.SetFolderImages(arrowImages);
            this._hCheckedTreeStatistics.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this._hCheckedTreeStatistics.Indent = 22;
            this.UpdateStatisticsTree();

            this._hCheckedTreeEvents.SetCheckImages(checkImages);
            this._hCheckedTreeEvents.SetFolderImages(arrowImages);
            this._hCheckedTreeEvents.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this._hCheckedTreeEvents.Indent = 22;
            this.UpdateOtherTrees();

            // The spinner is restored before its ValueChanged handler is attached, so the restore
            // writes nothing back to the settings or the printer.
            this._hNumUpDownEvents.Value = Properties.Settings.Default.EventCountBeforeAfter;

            // Stored marks are restored before any tree listener exists, so this pass writes
            // nothing back to the setting. It still pushes the selection to the printer.
            this.UpdateCheckedStates();
            this.RegisterCheckedTreeListener();

            this._hNumUpDownEvents.ValueChanged += this.On_EventsBeforeAfterValueChanged;
        }

        /// <summary>
        /// Replaces the designer's empty text colors and font of one tree with the theme values.
        /// </summary>
        private static void SetCheckedTreeTheme(HCheckedTree curHCheckedTree)
        {
            curHCheckedTree.NonFolderTextColorChecked = EasySetTheme.DarkGrey;
            curHCheckedTree.NonFolderTextColorUnchecked = EasySetTheme.DarkGrey;
            curHCheckedTree.NonFolderTextColorDisabled = EasySetTheme.LightGrey;
            curHCheckedTree.NonFolderTextColorHover = EasySetTheme.NormalGrey;

            curHCheckedTree.FolderTextColorChecked = EasySetTheme.DarkGrey;
            curHCheckedTree.FolderTextColorUnchecked = EasySetTheme.DarkGrey;
            curHCheckedTree.FolderTextColorDisabled = Color.Red;
            curHCheckedTree.FolderTextColorHover = EasySetTheme.NormalGrey;
            curHCheckedTree.Font = EasySetTheme.SegoeUiRegular10;
        }
        /// <summary>
        /// Rebuilds the general and events trees from scratch. The node objects are new each time,
        /// so a field referring to an old node must be refreshed, as is done for the two event
        /// nodes.
        /// </summary>
        private void UpdateOtherTrees()
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new MethodInvoker(this.UpdateOtherTrees));
                return;
            }

            this._otherTreeNodes.Clear();
            this._hCheckedTreeGeneral.Clear();
            this._hCheckedTreeEvents.Clear();

            // The logo option is added whether or not a model or an arrangement exists.
            this._otherTreeNodes.Add(this._hCheckedTreeGeneral.Add(TranslationProvider.GetTranslation(TranslationEntryId.grafik), PrintSelection.Logo, true, false));

            // Detach from the node being replaced. It is already cleared from the tree and must
            // not keep raising events into this control.
            if (this._nodeTimeRange != null)
            {
                this._nodeTimeRange.CheckedUnchecked -= this.On_NodeTimeRangeCheckedUnchecked;
            }

            this._nodeTimeRange = this._hCheckedTreeEvents.Add(TranslationProvider.GetTranslation(TranslationEntryId.eventeImNutzerdefiniertenZeitraum), PrintSelection.AlertsEventsSelectedPeriod, true, false);
            this._nodeTimeRange.CheckedUnchecked += this.On_NodeTimeRangeCheckedUnchecked;

            this._otherTreeNodes.Add(this._nodeTimeRange);

            if (this._nodeSelectedEvent != null)
            {
                this._nodeSelectedEvent.CheckedUnchecked -= this.On_NodeSelectedEventCheckedUnchecked;
            }

            this._nodeSelectedEvent = this._hCheckedTreeEvents.Add(TranslationProvider.GetTranslation(TranslationEntryId.ereigniseMarkieren), PrintSelection.AlertsEventsSelectedEvents, true, false);
            this._nodeSelectedEvent.CheckedUnchecked += this.On_NodeSelectedEventCheckedUnchecked;

            this._otherTreeNodes.Add(this._nodeSelectedEvent);

            // Without an arrangement, the general tree offers only the logo and the events tree
            // its two options. Patient data needs the ParameterPatient category.
            if (this._parameterArrangement == null)
            {
                return;
            }

            // One patient data node is added for each ParameterPatient category in the
            // arrangement.
            foreach (var curCategory in this._parameterArrangement.ParameterCategories)
            {
                if (curCategory.Id == ParameterCategoryName.ParameterPatient)
                {
                    this._otherTreeNodes.Add(this._hCheckedTreeGeneral.Add(TranslationMapping.GetTranslation(curCategory.Id), PrintSelection.PatientData, true, false));
                }
            }
        }

        /// <summary>
        /// Rebuilds the settings tree as category folders with their set nodes. All three
        /// collections are cleared first, so a hidden settings section is left with an empty tree.
        /// </summary>
        private void InitParameterTree()
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new MethodInvoker(this.InitParameterTree));
                return;
            }

            this._parameterTreeNodes.Clear();
            this._parameterSetTreeNodes.Clear();
            this._hCheckedTreeSettings.Clear();
            if (this._parameterArrangement == null || !this._printSettings)
            {
                return;
            }

            foreach (var curCategory in this._parameterArrangement.ParameterCategories)
            {
                // Ribbon parameters are left out, and patient parameters appear in the general
                // tree instead.
                if (curCategory.Id != ParameterCategoryName.RibbonParameter && curCategory.Id != ParameterCategoryName.ParameterPatient)
                {
                    // The category name is parsed as a DataName, and the result only decides
                    // whether its sets join _parameterSetTreeNodes.
                    var curCategoryId = curCategory.Id.ToString().ParseNullableEnum<DataName>();
                    var curCategoryNode = this._hCheckedTreeSettings.Add(TranslationMapping.GetTranslation(curCategory.Id), curCategory.Id, true, false);
                    this._parameterTreeNodes.Add(curCategoryNode);
                    foreach (var curSet in curCategory.ParameterSets)
                    {
                        var curSetNode = curCategoryNode.Add(TranslationMapping.GetTranslation(curSet.Id), curSet.Id, true, false);
                        this._parameterTreeNodes.Add(curSetNode);
                        // Only sets under a category whose name is also a DataName get active-set
                        // marking and set-count hiding.
                        if (curCategoryId != null)
                        {
                            this._parameterSetTreeNodes.Add(curSetNode);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// For example, with cached curves A and B, logs with A, B and C rebuild the tree with all
        /// three, while logs with only A keep A and B in the tree.
        /// </summary>
        private void CheckForChangedLogsAndUpdateTherapieTree()
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new MethodInvoker(this.CheckForChangedLogsAndUpdateTherapieTree));
                return;
            }

            if (this._deviceLogs != null)
            {
                var availableCurves = this._deviceLogs.Continuous.AvailableCurveNames.ToList();
                // The tree is rebuilt only when a name appears that is not cached yet. A list that
                // has only lost names keeps the current tree.
                if (availableCurves.Any(curAvailableCurve => !this._availableCurves.Contains(curAvailableCurve)))
                {
                    this._availableCurves = availableCurves;
                    this.UpdateTherapyTree();
                }
            }
            else
            {
                // With no logs, the cache is emptied and the tree rebuilt, which hides the therapy
                // section.
                this._availableCurves.Clear();
                this.UpdateTherapyTree();
            }
        }

        /// <summary>
        /// For example, when compliance becomes available with no new statistic name, the flag flip
        /// alone rebuilds the tree and adds the compliance node, provided percentiles exist.
        /// </summary>
        private void CheckForChangedLogsAndUpdateStatisticTree()
        {
            var updateNeeded = false;
            if (this.InvokeRequired)
            {
                this.Invoke(new MethodInvoker(this.CheckForChangedLogsAndUpdateStatisticTree));
                return;
            }

            if (this._deviceLogs != null)
            {
                var availableStatistics = this._deviceLogs.Statistic.GetAllDataNames();
                // The same rule applies to statistic names. Compliance and curve availability are
                // compared separately because either can change without a new statistic name
                // appearing.
                if (availableStatistics.Any(curAvailableStatistic => !this._availableStatistics.Contains(curAvailableStatistic)))
                {
                    this._availableStatistics = availableStatistics;
                    updateNeeded = true;
                }

                if (this._complianceIsAvailable != this._deviceLogs.Compliance.IsDataAvailable)
                {
                    this._complianceIsAvailable = this._deviceLogs.Compliance.IsDataAvailable;
                    updateNeeded = true;
                }

                // This flag is derived from _availableCurves, so the therapy check must run first
                // for it to see the current curves.
                if (this._continuousDataForStatisticIsAvailable != this._availableCurves.Count > 0)
                {
                    this._continuousDataForStatisticIsAvailable = this._availableCurves.Count > 0;
                    updateNeeded = true;
                }
            }
            else
            {
                this._complianceIsAvailable = false;
                this._continuousDataForStatisticIsAvailable = false;
                this._availableStatistics.Clear();
                // With the logs removed, the tree is rebuilt even if it was already empty, and
                // this hides the section.
                updateNeeded = true;
            }

            if (updateNeeded)
            {
                this.UpdateStatisticsTree();
            }
        }

        /// <summary>
        /// Builds the curve folder with one leaf per cached curve and shows or hides the section.
        /// Check marks are not restored here; each caller restores them afterwards.
        /// </summary>
        private void UpdateTherapyTree()
        {
            this._therapyTreeNodes.Clear();
            this._hCheckedTreeTherapy.Clear();
            this._detailCurveNodes.Clear();

            if (this._availableCurves.Count > 0)
            {
                var therapyTree = this._hCheckedTreeTherapy.Add(TranslationProvider.GetTranslation(TranslationEntryId.Therapieverlaeufe), PrintSelection.DetailCurves, true, false);
                this._therapyTreeNodes.Add(therapyTree);

                foreach (var curCurve in this._availableCurves)
                {
                    // Curve leaves carry their DataName as Value, which SetUserSelection parses
                    // back into CurveSelection.
                    var curCurveNode = therapyTree.Add(TranslationMapping.GetTranslation(curCurve), curCurve, true, false);
                    this._detailCurveNodes.Add(curCurveNode);
                    this._therapyTreeNodes.Add(curCurveNode);
                }

                this._pnlOptionTherapies.Visible = true;
            }
            else
            {
                this._pnlOptionTherapies.Visible = false;
            }
        }

        private void UpdateStatisticsTree()
        {
            this._statisticTreeNodes.Clear();
            this._hCheckedTreeStatistics.Clear();
            this._percentileNodes.Clear();
            this._otherStatisticNodes.Clear();

            // The compliance and therapy-data options are offered only when at least one
            // percentile statistic exists. With none, the whole statistics section is hidden.
            if (this._availableStatistics.Count > 0)
            {
                var statisticTree = this._hCheckedTreeStatistics.Add(TranslationProvider.GetTranslation(TranslationEntryId.Perzentilen), PrintSelection.Percentile, true, false);
                this._statisticTreeNodes.Add(statisticTree);

                foreach (var curStatistic in this._availableStatistics)
                {
                    // Percentile leaves also hold DataName values, which become
                    // StatisticSelection.
                    var curStatisticNode = statisticTree.Add(TranslationMapping.GetTranslation(curStatistic), curStatistic, true, false);
                    this._percentileNodes.Add(curStatisticNode);
                    this._statisticTreeNodes.Add(curStatisticNode);
                }

                if (this._complianceIsAvailable)
                {
                    // The compliance and therapy-data nodes sit at the top level beside the
                    // percentile folder, not inside it.
                    var curStatisticNode = this._hCheckedTreeStatistics.Add(TranslationProvider.GetTranslation(TranslationEntryId.Compliance), PrintSelection.Compliance, true, false);
                    this._otherStatisticNodes.Add(curStatisticNode);
                    this._statisticTreeNodes.Add(curStatisticNode);
                }

                // _deviceLogs is never null here, because _availableStatistics is filled only from
                // non-null logs and is cleared when they are removed. The device group is taken
                // from the logs' identity, not from the model's.
                if (this._deviceLogs.DeviceIdentity.GroupName == DeviceGroupName.CoughAssistDevice && this._continuousDataForStatisticIsAvailable)
                {
                    var curStatisticNode = this._hCheckedTreeStatistics.Add(TranslationProvider.GetTranslation(TranslationEntryId.Therapiedaten), PrintSelection.Evaluation, true, false);
                    this._otherStatisticNodes.Add(curStatisticNode);
                    this._statisticTreeNodes.Add(curStatisticNode);
                }

                this._pnlOptionStatistics.Visible = true;
            }
            else
            {
                this._pnlOptionStatistics.Visible = false;
            }
        }

        /// <summary>
        /// Both tracked parameters are reset first so values from a previous device never survive a
        /// device change. The set count is only tracked for HFC devices. Both values are read only
        /// when settings are printed and the arrangement has an ActiveTherapyParameterSet category.
        /// Otherwise UpdateParameterSetNodes sees null data and neither marks nor hides sets.
        /// </summary>
        private void InitViewRelevantParameters()
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new MethodInvoker(this.InitViewRelevantParameters));
                return;
            }

            this._countOfSetsDataName = null;
            this._activeSetDataName = null;
            this._countOfSetsData = null;
            this._activeSetParameterData = null;

            if (this._deviceModel == null)
            {
                return;
            }

            if (this._deviceModel.DeviceIdentity != null
                && this._deviceModel.DeviceIdentity.GroupName == DeviceGroupName.HfcDevice)
            {
                // Only the name is set here. Its data is read below, and only when the arrangement
                // has the active-set category.
                this._countOfSetsDataName = DataName.HFC_ParameterSatzAnzahl;
            }

            if (this._parameterArrangement == null || !this._printSettings)
            {
                return;
            }

            foreach (var curCategory in this._parameterArrangement.ParameterCategories)
            {
                if (curCategory.Id == ParameterCategoryName.ActiveTherapyParameterSet)
                {
                    // The category's own name is used as the DataName of the active-set parameter.
                    this._activeSetDataName = curCategory.Id.ToString().ParseNullableEnum<DataName>();
                    if (this._activeSetDataName != null)
                    {
                        this._activeSetParameterData = this._deviceModel.GetParameterData(this._activeSetDataName.Value);
                    }

                    if (this._countOfSetsDataName != null)
                    {
                        this._countOfSetsData = this._deviceModel.GetParameterData(this._countOfSetsDataName.Value);
                    }

                    // Only the first ActiveTherapyParameterSet category is used.
                    break;
                }
            }
        }

        /// <summary>
        /// This method marks the active set and hides sets beyond the device's set count. Sets are
        /// counted in tree order across all categories in _parameterSetTreeNodes. For example, a
        /// count of 3 with five set nodes keeps nodes 1 to 3 visible and unchecks and hides nodes 4
        /// and 5.
        /// </summary>
        private void UpdateParameterSetNodes()
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new MethodInvoker(this.UpdateParameterSetNodes));
                return;
            }

            // If the active set is not an EnumerationData, this string stays empty. No set node
            // name matches it, so no node gets the active-set suffix.
            var curSetEnumStr = string.Empty;
            // A count of 0 means no usable count (no data, or a parameter of another type), and it
            // disables the hiding below.
            var curCountOfSets = 0;

            if (this._activeSetParameterData != null)
            {
                if (this._activeSetParameterData is EnumerationData)
                {
                    curSetEnumStr = ((EnumerationData)this._activeSetParameterData).Value;
                    // The printer receives the same string that the loop below matches set values
                    // against.
                    Printer.Instance.ActiveSetEnum = curSetEnumStr;
                }
                else
                {
                    Printer.Instance.ActiveSetEnum = string.Empty;
                }
            }
            else
            {
                Printer.Instance.ActiveSetEnum = string.Empty;
            }

            if (this._countOfSetsData != null)
            {
                if (this._countOfSetsData is ExtendedIntDataParameter)
                {
                    // The device's current value is used. A parameter of any other type leaves the
                    // count at 0.
                    curCountOfSets = ((ExtendedIntDataParameter)this._countOfSetsData).CurrentDeviceValue;
                }
                else if (this._countOfSetsData is IntDataParameter)
                {
                    curCountOfSets = ((IntDataParameter)this._countOfSetsData).CurrentDeviceValue;
                }
            }

            // cnt is the 1-based position of the node in _parameterSetTreeNodes, counted across
            // all categories.
            var cnt = 1;
            foreach (var curNode in this._parameterSetTreeNodes)
            {
                if ((curNode.Value).ToString() == curSetEnumStr)
                {
                    // Two spaces separate the translated set name from the active-set label.
                    curNode.Text = TranslationMapping.GetTranslation((ParameterSetName)Enum.Parse(typeof(ParameterSetName), curNode.Value.ToString())) + "  " + TranslationProvider.GetTranslation(TranslationEntryId.aktiverSatz);
                }
                else
                {
                    curNode.Text = TranslationMapping.GetTranslation((ParameterSetName)Enum.Parse(typeof(ParameterSetName), curNode.Value.ToString()));
                }

                // ShowNode keeps a hidden set hidden when the tree is redrawn.
                if (curCountOfSets > 0 && cnt > curCountOfSets)
                {
                    curNode.Checked = false;
                    curNode.Visible = false;
                    curNode.ShowNode = false;
                }
                else if (!curNode.ShowNode)
                {
                    // A set hidden by a lower count shows again where its folder is open.
                    curNode.ShowNode = true;
                    // Single finds the one category folder whose Nodes hold this set, and the set
                    // becomes visible only when that folder is checked.
                    curNode.Visible = this._parameterTreeNodes.Single(node => node.Nodes.Contains(curNode)).Checked;
                }

                cnt++;
            }
        }

        /// <summary>
        /// Check marks are restored by comparing each node's Value string with the stored names,
        /// and a node whose name is not stored ends up unchecked, as does a set hidden by the set
        /// count. When nothing was ever stored, every node keeps its state and the printer
        /// selection is not pushed here. The compliance and therapy-data nodes are covered through
        /// _statisticTreeNodes, and the event nodes through _otherTreeNodes.
        /// </summary>
        private void UpdateCheckedStates()
        {
            // Null means the setting was never saved, while an empty collection unchecks every
            // node, because Contains finds nothing.
            if (Properties.Settings.Default.SelectedPrintContent != null)
            {
                foreach (var curNode in this._otherTreeNodes)
                {
                    curNode.Checked = Properties.Settings.Default.SelectedPrintContent.Contains((curNode.Value).ToString());
                }

                foreach (var curNode in this._parameterTreeNodes)
                {
                    // A set hidden by the set count stays unchecked even when its name is stored.
                    curNode.Checked = curNode.ShowNode && Properties.Settings.Default.SelectedPrintContent.Contains((curNode.Value).ToString());
                }

                foreach (var curNode in this._therapyTreeNodes)
                {
                    curNode.Checked = Properties.Settings.Default.SelectedPrintContent.Contains((curNode.Value).ToString());
                }

                foreach (var curNode in this._statisticTreeNodes)
                {
                    curNode.Checked = Properties.Settings.Default.SelectedPrintContent.Contains((curNode.Value).ToString());
                }

                // The restored marks are pushed to the printer right away.
                this.SetUserSelection();
            }
        }

        /// <summary>
        /// Checked leaf nodes are pushed to the printer, split by kind. _otherTreeNodes and
        /// _otherStatisticNodes hold PrintSelection values, while _detailCurveNodes and
        /// _percentileNodes hold DataName values. Each Enum.Parse therefore matches the list it
        /// reads, and a node of another enum in one of these lists would throw here.
        /// </summary>
        private void SetUserSelection()
        {
            var contentSelection = this._otherTreeNodes.Where(node => node.Checked && !node.IsFolder).Select(node => (PrintSelection)Enum.Parse(typeof(PrintSelection), (node.Value).ToString())).ToList();
            // Compliance and therapy-data choices join the general and event choices in one list.
            // For example, checked logo and compliance nodes give Logo followed by Compliance.
            contentSelection.AddRange(this._otherStatisticNodes.Where(node => node.Checked && !node.IsFolder).Select(node => (PrintSelection)Enum.Parse(typeof(PrintSelection), (node.Value).ToString())).ToList());

            Printer.Instance.ContentSelection = contentSelection;
            // Parameter leaves are passed as enum name strings because they can come from
            // ParameterSetName or ParameterCategoryName.
            Printer.Instance.ParameterSelection = this._parameterTreeNodes.Where(node => node.Checked && !node.IsFolder).Select(node => (node.Value).ToString()).ToList();

            // Only checked curve leaves are passed, because folder nodes are excluded by the
            // IsFolder filter.
            Printer.Instance.CurveSelection = this._detailCurveNodes.Where(node => node.Checked && !node.IsFolder).Select(node => (DataName)Enum.Parse(typeof(DataName), (node.Value).ToString())).ToList();

            Printer.Instance.StatisticSelection = this._percentileNodes.Where(node => node.Checked && !node.IsFolder).Select(node => (DataName)Enum.Parse(typeof(DataName), (node.Value).ToString())).ToList();
        }

        /// <summary>
        /// All five content panels get the same width so the sections line up. The width is the
        /// largest tree preferred width plus horizontal padding, never below 350. For example, a
        /// tree 400 wide with padding 15 and 15 gives 430. A height of 0 in MaximumSize leaves the
        /// height unbounded.
        /// </summary>
        private void FitToContent()
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new MethodInvoker(this.FitToContent));
                return;
            }

            // Starts at the 350 minimum and raises it to each tree's need in turn.
            var maxWidth = MinContentWidth;

            var minWidth = this._hCheckedTreeGeneral.PreferredSize.Width + this._pnlContentLogo.Padding.Left + this._pnlContentLogo.Padding.Right;
            if (maxWidth < minWidth)
            {
                maxWidth = minWidth;
            }

            minWidth = this._hCheckedTreeSettings.PreferredSize.Width + this._pnlContentSettings.Padding.Left + this._pnlContentSettings.Padding.Right;
            if (maxWidth < minWidth)
            {
                maxWidth = minWidth;
            }

            minWidth = this._hCheckedTreeTherapy.PreferredSize.Width + this._pnlContentTherapies.Padding.Left + this._pnlContentTherapies.Padding.Right;
            if (maxWidth < minWidth)
            {
                maxWidth = minWidth;
            }

            minWidth = this._hCheckedTreeStatistics.PreferredSize.Width + this._pnlContentStatistics.Padding.Left + this._pnlContentStatistics.Padding.Right;
            if (maxWidth < minWidth)
            {
                maxWidth = minWidth;
            }

            minWidth = this._hCheckedTreeEvents.PreferredSize.Width + this._pnlContentEvents.Padding.Left + this._pnlContentEvents.Padding.Right;
            if (maxWidth < minWidth)
            {
                maxWidth = minWidth;
            }

            // The same maximum width on all five content panels keeps the tree columns equally
            // wide.
            this._pnlContentLogo.MaximumSize = new Size(maxWidth, 0);
            this._pnlContentSettings.MaximumSize = new Size(maxWidth, 0);
            this._pnlContentTherapies.MaximumSize = new Size(maxWidth, 0);
            this._pnlContentStatistics.MaximumSize = new Size(maxWidth, 0);
            this._pnlContentEvents.MaximumSize = new Size(maxWidth, 0);

            // The section height follows its tree: for example 37 plus top padding 17 and bottom
            // padding 0 gives 54. The events section is not sized here because it fills the
            // remaining space.
            this._pnlOptionLogo.Height = this._hCheckedTreeGeneral.PreferredSize.Height + this._pnlContentLogo.Padding.Top +
                                         this._pnlContentLogo.Padding.Bottom;
            this._pnlOptionSettings.Height = this._hCheckedTreeSettings.PreferredSize.Height + this._pnlContentSettings.Padding.Top +
                                             this._pnlContentSettings.Padding.Bottom;
            this._pnlOptionTherapies.Height = this._hCheckedTreeTherapy.PreferredSize.Height + this._pnlContentTherapies.Padding.Top +
                                              this._pnlContentTherapies.Padding.Bottom;
            this._pnlOptionStatistics.Height = this._hCheckedTreeStatistics.PreferredSize.Height + this._pnlContentStatistics.Padding.Top +
                                               this._pnlContentStatistics.Padding.Bottom;
        }

        private void RaiseOpenCloseEvent()
        {
            // No subscriber means nothing happens. Each raise gets a new EventArgs.
            this.NodeOpenClosed?.Invoke(this, new EventArgs());
        }

        /// <summary>
        /// Only a change to the active-set or set-count parameter matters here. Any other parameter
        /// change returns without touching the tree.
        /// </summary>
        private void CheckForChangesAndUpdate(Dictionary<DataName, Data> curParameterChanges)
        {
            if (this.InvokeRequired)
            {
                // The dictionary is captured in the closure and processed on the control's thread.
                this.Invoke(new MethodInvoker(() => this.CheckForChangesAndUpdate(curParameterChanges)));
                return;
            }

            var changed = false;
            if (this._activeSetDataName != null && curParameterChanges.ContainsKey(this._activeSetDataName.Value))
            {
                // The tracked data is replaced by the object from the event, so later calls to
                // UpdateParameterSetNodes read the new value.
                this._activeSetParameterData = curParameterChanges[this._activeSetDataName.Value];
                changed = true;
            }

            if (this._countOfSetsDataName != null && curParameterChanges.ContainsKey(this._countOfSetsDataName.Value))
            {
                this._countOfSetsData = curParameterChanges[this._countOfSetsDataName.Value];
                changed = true;
            }

            if (!changed)
            {
                return;
            }

            // Set nodes are relabelled and possibly hidden or shown, so the panels are re-fitted
            // before the repaint.
            this.UpdateParameterSetNodes();
            this.FitToContent();
            this.Invalidate();
        }

        private void On_CheckedTreeSettingsOpenClosed(object sender, EventArgs e)
        {
            // Only the settings height is recomputed, with the same formula as FitToContent, and
            // hosts are told to re-layout.
            this._pnlOptionSettings.Height = this._hCheckedTreeSettings.PreferredSize.Height + this._pnlContentSettings.Padding.Top +
                                             this._pnlContentSettings.Padding.Bottom;

            this.RaiseOpenCloseEvent();
        }

        private void On_CheckedTreeTherapyOpenClosed(object sender, EventArgs e)
        {
            // Same recomputation for the therapy section after a curve folder opens or closes.
            this._pnlOptionTherapies.Height = this._hCheckedTreeTherapy.PreferredSize.Height + this._pnlContentTherapies.Padding.Top +
                                              this._pnlContentTherapies.Padding.Bottom;

            this.RaiseOpenCloseEvent();
        }

        private void On_CheckedTreeStatisticOpenClosed(object sender, EventArgs e)
        {
            // Same recomputation for the statistics section after the percentile folder opens or
            // closes.
            this._pnlOptionStatistics.Height = this._hCheckedTreeStatistics.PreferredSize.Height + this._pnlContentStatistics.Padding.Top +
                                               this._pnlContentStatistics.Padding.Bottom;

            this.RaiseOpenCloseEvent();
        }

        /// <summary>
        /// Every checked node is stored by its Value string, folders included. Unlike
        /// SetUserSelection there is no IsFolder filter, so folder check marks are restored as
        /// well. Only nodes present in the trees at this moment are written.
        /// </summary>
        private void On_CheckedTreeClicked(object sender, EventArgs e)
        {
            // The result replaces the stored collection entirely and is saved at once. For
            // example, a checked logo and one open category folder store their two Value strings.
            var selectedItems = new StringCollection();
            selectedItems.AddRange(this._otherTreeNodes.Where(node => node.Checked).Select(node => (node.Value).ToString()).ToArray());
            selectedItems.AddRange(this._parameterTreeNodes.Where(node => node.Checked).Select(node => (node.Value).ToString()).ToArray());
            selectedItems.AddRange(this._therapyTreeNodes.Where(node => node.Checked).Select(node => (node.Value).ToString()).ToArray());
            selectedItems.AddRange(this._statisticTreeNodes.Where(node => node.Checked).Select(node => (node.Value).ToString()).ToArray());
            Properties.Settings.Default.SelectedPrintContent = selectedItems;
            Properties.Settings.Default.Save();
        }

        private void On_hCheckedTreeEndNodeChecked(object sender, EventArgs e)
        {
            // Any check change in any tree rebuilds the whole printer selection, not just the part
            // that changed.
            this.SetUserSelection();
        }

        private void On_NodeTimeRangeCheckedUnchecked(object sender, EventArgs e)
        {
            if (this._nodeTimeRange.Checked)
            {
                // The other node's handler is detached while it is cleared, so unchecking it here
                // cannot run its own branch and change the spinner state or
                // CountOfEventsBeforeAfter. The handler is reattached before the printer value is
                // written. This makes the two event nodes mutually exclusive options.
                this._nodeSelectedEvent.CheckedUnchecked -= this.On_NodeSelectedEventCheckedUnchecked;
                this._nodeSelectedEvent.Checked = false;
                this._hNumUpDownEvents.Enabled = false;
                this._nodeSelectedEvent.CheckedUnchecked += this.On_NodeSelectedEventCheckedUnchecked;

                // The printer gets one of three states: -1 for the period node, the spinner value
                // for the selected-events node, and null when neither node is checked.
                Printer.Instance.CountOfEventsBeforeAfter = -1;
            }
            else
            {
                // Unchecking this node leaves the printer with no event mode. The spinner keeps
                // its enabled state.
                Printer.Instance.CountOfEventsBeforeAfter = null;
            }
        }

        private void On_NodeSelectedEventCheckedUnchecked(object sender, EventArgs e)
        {
            if (this._nodeSelectedEvent.Checked)
            {
                // This mirrors the period handler. The period node is cleared with its handler
                // detached, and the spinner is enabled because only this mode uses a count of
                // events before and after.
                this._nodeTimeRange.CheckedUnchecked -= this.On_NodeTimeRangeCheckedUnchecked;
                this._nodeTimeRange.Checked = false;
                this._hNumUpDownEvents.Enabled = true;
                this._nodeTimeRange.CheckedUnchecked += this.On_NodeTimeRangeCheckedUnchecked;

                // The spinner's current value becomes the count sent to the printer.
                Printer.Instance.CountOfEventsBeforeAfter = this._hNumUpDownEvents.Value;
            }
            else
            {
                // Unchecking clears the event mode, and the spinner keeps both its value and its
                // enabled state.
                Printer.Instance.CountOfEventsBeforeAfter = null;
            }
        }

        private void On_EventsBeforeAfterValueChanged(object sender, EventArgs e)
        {
            // The spinner is bounded to 0 through 999999, so the conversion to UInt32 cannot
            // overflow.
            Properties.Settings.Default.EventCountBeforeAfter = Convert.ToUInt32(this._hNumUpDownEvents.Value);
            Properties.Settings.Default.Save();

            // The printer count follows each spinner change, together with the stored setting.
            Printer.Instance.CountOfEventsBeforeAfter = this._hNumUpDownEvents.Value;
        }

        private void On_model_ParameterChanged(object sender, ParameterChangedEventArgs e)
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new MethodInvoker(() => this.On_model_ParameterChanged(sender, e)));
                return;
            }

            // Every model parameter event ends here, and only NewParameterValues is read.
            this.CheckForChangesAndUpdate(e.NewParameterValues);
        }

        /// <summary>
        /// New continuous entries can add curve names, and these also decide the therapy-data
        /// option in the statistics tree.
        /// </summary>
        private void On_ContinuousLogsAdded(object sender, DeviceLogs.Continuous.ContinuousLogsEventArgs e)
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new MethodInvoker(() => this.On_ContinuousLogsAdded(sender, e)));
                return;
            }

            // Therapy runs before statistics because of the curve dependency. The listeners are
            // detached while check states are restored.
            this.CheckForChangedLogsAndUpdateTherapieTree();
            this.CheckForChangedLogsAndUpdateStatisticTree();

            this.FitToContent();
            this.UnRegisterCheckedTreeListener();
            this.UpdateCheckedStates();
            this.RegisterCheckedTreeListener();
            // Restored check marks open folders with the listeners detached: sized again.
            this.FitToContent();

            this.RaiseOpenCloseEvent();
        }

        /// <summary>
        /// Statistic and compliance reads affect only the statistics tree. The therapy tree is left
        /// as it is.
        /// </summary>
        private void On_StastisticRead(object sender, EventArgs e)
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new MethodInvoker(() => this.On_StastisticRead(sender, e)));
                return;
            }

            this.CheckForChangedLogsAndUpdateStatisticTree();

            this.FitToContent();
            this.UnRegisterCheckedTreeListener();
            this.UpdateCheckedStates();
            this.RegisterCheckedTreeListener();
            // Restored check marks open folders with the listeners detached: sized again.
            this.FitToContent();

            this.RaiseOpenCloseEvent();
        }

        #endregion Methods

        #region Component Designer generated code

        /// <summary>
        /// Designer container for components, disposed with the control when it is set.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Each section is an option panel that holds a strap panel docked left with its caption
        /// and a content panel filling the rest. The events option panel fills the remaining
        /// height.
        /// </summary>
        private System.Windows.Forms.Panel _pnlOptionLogo;
        private System.Windows.Forms.Panel _pnlContentLogo;
        private System.Windows.Forms.Panel _pnlStrapLogo;
        private easySET.Views.StartMenuViews.SettingsView.Strap _strapCommon;
        private System.Windows.Forms.Panel _pnlOptionSettings;
        private System.Windows.Forms.Panel _pnlContentSettings;
        private System.Windows.Forms.Panel _pnlStrapSettings;
        private easySET.Views.StartMenuViews.SettingsView.Strap _strapSettings;
        private System.Windows.Forms.Panel _pnlOptionTherapies;
        private System.Windows.Forms.Panel _pnlContentTherapies;
        private System.Windows.Forms.Panel _pnlStrapTherapies;
        private easySET.Views.StartMenuViews.SettingsView.Strap _strapTherapies;
        private System.Windows.Forms.Panel _pnlOptionEvents;
        private System.Windows.Forms.Panel _pnlContentEvents;
        private System.Windows.Forms.Panel _pnlStrapEvents;
        private easySET.Views.StartMenuViews.SettingsView.Strap _strapEvents;
        /// <summary>
        /// One checked tree per section. Each is docked inside its content panel, so its padding
        /// offsets the tree by 15 at the sides and 17 at the top.
        /// </summary>
        private HCheckedTree _hCheckedTreeSettings;
        private HCheckedTree _hCheckedTreeTherapy;
        private HCheckedTree _hCheckedTreeGeneral;
        private HCheckedTree _hCheckedTreeEvents;
        private HCheckedTree _hCheckedTreeStatistics;
        private System.Windows.Forms.Label _lblEventsBevoreAfter;
        /// <summary>
        /// Spinner for the number of events before and after. Its designer value is replaced from
        /// the settings in InitControls.
        /// </summary>
        private HNumericUpDown _hNumUpDownEvents;
        /// <summary>
        /// Holds the spinner and its label below the events tree in the events section.
        /// </summary>
        private System.Windows.Forms.Panel pnlNumericEvents;
        private System.Windows.Forms.Panel _pnlOptionStatistics;
        private System.Windows.Forms.Panel _pnlContentStatistics;
        private System.Windows.Forms.Panel _pnlStrapStatistics;
        private easySET.Views.StartMenuViews.SettingsView.Strap _strapStatistics;

        /// <summary>
        /// Designer components are disposed only on explicit disposal, and the base control then
        /// releases the child controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates the panels, straps and trees, sets their sizes and docking, and adds the
        /// sections while layout is suspended. The sections are added in reverse order because
        /// docking processes the last-added control first, which puts the logo section at the top
        /// and lets the events section fill the remaining space.
        /// </summary>
        private void InitializeComponent()
        {
            this._pnlOptionLogo = new System.Windows.Forms.Panel();
            this._pnlContentLogo = new System.Windows.Forms.Panel();
            this._hCheckedTreeGeneral = new HCheckedTree();
            this._pnlStrapLogo = new System.Windows.Forms.Panel();
            this._strapCommon = new easySET.Views.StartMenuViews.SettingsView.Strap();
            this._pnlOptionSettings = new System.Windows.Forms.Panel();
            this._pnlContentSettings = new System.Windows.Forms.Panel();
            this._hCheckedTreeSettings = new HCheckedTree();
            this._pnlStrapSettings = new System.Windows.Forms.Panel();
            this._strapSettings = new easySET.Views.StartMenuViews.SettingsView.Strap();
            this._pnlOptionTherapies = new System.Windows.Forms.Panel();
            this._pnlContentTherapies = new System.Windows.Forms.Panel();
            this._hCheckedTreeTherapy = new HCheckedTree();
            this._pnlStrapTherapies = new System.Windows.Forms.Panel();
            this._strapTherapies = new easySET.Views.StartMenuViews.SettingsView.Strap();
            this._pnlOptionEvents = new System.Windows.Forms.Panel();
            this._pnlContentEvents = new System.Windows.Forms.Panel();
            this.pnlNumericEvents = new System.Windows.Forms.Panel();
            this._lblEventsBevoreAfter = new System.Windows.Forms.Label();
            this._hNumUpDownEvents = new HNumericUpDown();
            this._hCheckedTreeEvents = new HCheckedTree();
            this._pnlStrapEvents = new System.Windows.Forms.Panel();
            this._strapEvents = new easySET.Views.StartMenuViews.SettingsView.Strap();
            this._pnlOptionStatistics = new System.Windows.Forms.Panel();
            this._pnlContentStatistics = new System.Windows.Forms.Panel();
            this._hCheckedTreeStatistics = new HCheckedTree();
            this._pnlStrapStatistics = new System.Windows.Forms.Panel();
            this._strapStatistics = new easySET.Views.StartMenuViews.SettingsView.Strap();
            this._pnlOptionLogo.SuspendLayout();
            this._pnlContentLogo.SuspendLayout();
            this._pnlStrapLogo.SuspendLayout();
            this._pnlOptionSettings.SuspendLayout();
            this._pnlContentSettings.SuspendLayout();
            this._pnlStrapSettings.SuspendLayout();
            this._pnlOptionTherapies.SuspendLayout();
            this._pnlContentTherapies.SuspendLayout();
            this._pnlStrapTherapies.SuspendLayout();
            this._pnlOptionEvents.SuspendLayout();
            this._pnlContentEvents.SuspendLayout();
            this.pnlNumericEvents.SuspendLayout();
            this._pnlStrapEvents.SuspendLayout();
            this._pnlOptionStatistics.SuspendLayout();
            this._pnlContentStatistics.SuspendLayout();
            this._pnlStrapStatistics.SuspendLayout();
            this.SuspendLayout();

            this._pnlOptionLogo.BackColor = System.Drawing.Color.White;
            this._pnlOptionLogo.Controls.Add(this._pnlContentLogo);
            this._pnlOptionLogo.Controls.Add(this._pnlStrapLogo);
            this._pnlOptionLogo.Dock = System.Windows.Forms.DockStyle.Top;
            this._pnlOptionLogo.Location = new System.Drawing.Point(0, 0);
            this._pnlOptionLogo.Margin = new System.Windows.Forms.Padding(0);
            this._pnlOptionLogo.MinimumSize = new System.Drawing.Size(0, 54);
            this._pnlOptionLogo.Name = "_pnlOptionLogo";
            this._pnlOptionLogo.Size = new System.Drawing.Size(713, 54);
            this._pnlOptionLogo.TabIndex = 6;

            this._pnlContentLogo.Controls.Add(this._hCheckedTreeGeneral);
            this._pnlContentLogo.Dock = System.Windows.Forms.DockStyle.Fill;
            this._pnlContentLogo.Location = new System.Drawing.Point(183, 0);
            this._pnlContentLogo.Margin = new System.Windows.Forms.Padding(0);
            this._pnlContentLogo.MaximumSize = new System.Drawing.Size(400, 0);
            this._pnlContentLogo.Name = "_pnlContentLogo";
            this._pnlContentLogo.Padding = new System.Windows.Forms.Padding(15, 17, 15, 0);
            this._pnlContentLogo.Size = new System.Drawing.Size(400, 54);
            this._pnlContentLogo.TabIndex = 2;

            this._hCheckedTreeGeneral.BackColor = System.Drawing.Color.Transparent;
            this._hCheckedTreeGeneral.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this._hCheckedTreeGeneral.Dock = System.Windows.Forms.DockStyle.Fill;
            this._hCheckedTreeGeneral.FolderTextColorChecked = System.Drawing.Color.Empty;
            this._hCheckedTreeGeneral.FolderTextColorDisabled = System.Drawing.Color.Empty;
            this._hCheckedTreeGeneral.FolderTextColorHover = System.Drawing.Color.Empty;
            this._hCheckedTreeGeneral.FolderTextColorUnchecked = System.Drawing.Color.Empty;
            this._hCheckedTreeGeneral.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F);
            this._hCheckedTreeGeneral.Location = new System.Drawing.Point(15, 17);
            this._hCheckedTreeGeneral.Margin = new System.Windows.Forms.Padding(0);
            this._hCheckedTreeGeneral.Name = "_hCheckedTreeGeneral";
            this._hCheckedTreeGeneral.NonFolderTextColorChecked = System.Drawing.Color.Empty;
            this._hCheckedTreeGeneral.NonFolderTextColorDisabled = System.Drawing.Color.Empty;
            this._hCheckedTreeGeneral.NonFolderTextColorHover = System.Drawing.Color.Empty;
            this._hCheckedTreeGeneral.NonFolderTextColorUnchecked = System.Drawing.Color.Empty;
            this._hCheckedTreeGeneral.Padding = new System.Windows.Forms.Padding(13, 0, 13, 0);
            this._hCheckedTreeGeneral.Size = new System.Drawing.Size(370, 37);
            this._hCheckedTreeGeneral.TabIndex = 1;

            this._pnlStrapLogo.BackColor = System.Drawing.Color.FromArgb(242, 242, 242);
            this._pnlStrapLogo.Controls.Add(this._strapCommon);
            this._pnlStrapLogo.Dock = System.Windows.Forms.DockStyle.Left;
            this._pnlStrapLogo.Location = new System.Drawing.Point(0, 0);
            this._pnlStrapLogo.Margin = new System.Windows.Forms.Padding(0);
            this._pnlStrapLogo.Name = "_pnlStrapLogo";
            this._pnlStrapLogo.Padding = new System.Windows.Forms.Padding(0, 10, 0, 0);
            this._pnlStrapLogo.Size = new System.Drawing.Size(183, 54);
            this._pnlStrapLogo.TabIndex = 0;

            this._strapCommon.BackColor = System.Drawing.Color.FromArgb(242, 242, 242);
            this._strapCommon.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this._strapCommon.Dock = System.Windows.Forms.DockStyle.Top;
            this._strapCommon.Font = new System.Drawing.Font("Segoe UI Semibold", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._strapCommon.Location = new System.Drawing.Point(0, 10);
            this._strapCommon.Margin = new System.Windows.Forms.Padding(0);
            this._strapCommon.Name = "_strapCommon";
            this._strapCommon.Size = new System.Drawing.Size(183, 44);
            this._strapCommon.TabIndex = 0;
            this._strapCommon.TextColor = System.Drawing.Color.FromArgb(44, 44, 44);

            this._pnlOptionSettings.BackColor = System.Drawing.Color.White;
            this._pnlOptionSettings.Controls.Add(this._pnlContentSettings);
            this._pnlOptionSettings.Controls.Add(this._pnlStrapSettings);
            this._pnlOptionSettings.Dock = System.Windows.Forms.DockStyle.Top;
            this._pnlOptionSettings.Location = new System.Drawing.Point(0, 54);
            this._pnlOptionSettings.Margin = new System.Windows.Forms.Padding(0);
            this._pnlOptionSettings.MinimumSize = new System.Drawing.Size(0, 54);
            this._pnlOptionSettings.Name = "_pnlOptionSettings";
            this._pnlOptionSettings.Size = new System.Drawing.Size(713, 54);
            this._pnlOptionSettings.TabIndex = 7;

            this._pnlContentSettings.Controls.Add(this._hCheckedTreeSettings);
            this._pnlContentSettings.Dock = System.Windows.Forms.DockStyle.Fill;
            this._pnlContentSettings.Location = new System.Drawing.Point(183, 0);
            this._pnlContentSettings.Margin = new System.Windows.Forms.Padding(0);
            this._pnlContentSettings.MaximumSize = new System.Drawing.Size(400, 0);
            this._pnlContentSettings.Name = "_pnlContentSettings";
            this._pnlContentSettings.Padding = new System.Windows.Forms.Padding(15, 17, 15, 0);
            this._pnlContentSettings.Size = new System.Drawing.Size(400, 54);
            this._pnlContentSettings.TabIndex = 2;

            this._hCheckedTreeSettings.BackColor = System.Drawing.Color.Transparent;
            this._hCheckedTreeSettings.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this._hCheckedTreeSettings.Dock = System.Windows.Forms.DockStyle.Fill;
            this._hCheckedTreeSettings.FolderTextColorChecked = System.Drawing.Color.Empty;
            this._hCheckedTreeSettings.FolderTextColorDisabled = System.Drawing.Color.Empty;
            this._hCheckedTreeSettings.FolderTextColorHover = System.Drawing.Color.Empty;
            this._hCheckedTreeSettings.FolderTextColorUnchecked = System.Drawing.Color.Empty;
            this._hCheckedTreeSettings.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F);
            this._hCheckedTreeSettings.Location = new System.Drawing.Point(15, 17);
            this._hCheckedTreeSettings.Margin = new System.Windows.Forms.Padding(0);
            this._hCheckedTreeSettings.Name = "_hCheckedTreeSettings";
            this._hCheckedTreeSettings.NonFolderTextColorChecked = System.Drawing.Color.Empty;
            this._hCheckedTreeSettings.NonFolderTextColorDisabled = System.Drawing.Color.Empty;
            this._hCheckedTreeSettings.NonFolderTextColorHover = System.Drawing.Color.Empty;
            this._hCheckedTreeSettings.NonFolderTextColorUnchecked = System.Drawing.Color.Empty;
            this._hCheckedTreeSettings.Padding = new System.Windows.Forms.Padding(13, 0, 13, 0);
            this._hCheckedTreeSettings.Size = new System.Drawing.Size(370, 37);
            this._hCheckedTreeSettings.TabIndex = 0;

            this._pnlStrapSettings.BackColor = System.Drawing.Color.FromArgb(242, 242, 242);
            this._pnlStrapSettings.Controls.Add(this._strapSettings);
            this._pnlStrapSettings.Dock = System.Windows.Forms.DockStyle.Left;
            this._pnlStrapSettings.Location = new System.Drawing.Point(0, 0);
            this._pnlStrapSettings.Margin = new System.Windows.Forms.Padding(0);
            this._pnlStrapSettings.Name = "_pnlStrapSettings";
            this._pnlStrapSettings.Padding = new System.Windows.Forms.Padding(0, 10, 0, 0);
            this._pnlStrapSettings.Size = new System.Drawing.Size(183, 54);
            this._pnlStrapSettings.TabIndex = 0;

            this._strapSettings.BackColor = System.Drawing.Color.FromArgb(242, 242, 242);
            this._strapSettings.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this._strapSettings.Dock = System.Windows.Forms.DockStyle.Top;
            this._strapSettings.Font = new System.Drawing.Font("Segoe UI Semibold", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._strapSettings.Location = new System.Drawing.Point(0, 10);
            this._strapSettings.Margin = new System.Windows.Forms.Padding(0);
            this._strapSettings.Name = "_strapSettings";
            this._strapSettings.Size = new System.Drawing.Size(183, 44);
            this._strapSettings.TabIndex = 0;
            this._strapSettings.TextColor = System.Drawing.Color.FromArgb(44, 44, 44);

            this._pnlOptionTherapies.BackColor = System.Drawing.Color.White;
            this._pnlOptionTherapies.Controls.Add(this._pnlContentTherapies);
            this._pnlOptionTherapies.Controls.Add(this._pnlStrapTherapies);
            this._pnlOptionTherapies.Dock = System.Windows.Forms.DockStyle.Top;
            this._pnlOptionTherapies.Location = new System.Drawing.Point(0, 108);
            this._pnlOptionTherapies.Margin = new System.Windows.Forms.Padding(0);
            this._pnlOptionTherapies.MinimumSize = new System.Drawing.Size(0, 54);
            this._pnlOptionTherapies.Name = "_pnlOptionTherapies";
            this._pnlOptionTherapies.Size = new System.Drawing.Size(713, 54);
            this._pnlOptionTherapies.TabIndex = 8;

            this._pnlContentTherapies.Controls.Add(this._hCheckedTreeTherapy);
            this._pnlContentTherapies.Dock = System.Windows.Forms.DockStyle.Fill;
            this._pnlContentTherapies.Location = new System.Drawing.Point(183, 0);
            this._pnlContentTherapies.Margin = new System.Windows.Forms.Padding(0);
            this._pnlContentTherapies.MaximumSize = new System.Drawing.Size(400, 0);
            this._pnlContentTherapies.Name = "_pnlContentTherapies";
            this._pnlContentTherapies.Padding = new System.Windows.Forms.Padding(15, 17, 15, 0);
            this._pnlContentTherapies.Size = new System.Drawing.Size(400, 54);
            this._pnlContentTherapies.TabIndex = 2;

            this._hCheckedTreeTherapy.BackColor = System.Drawing.Color.Transparent;
            this._hCheckedTreeTherapy.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this._hCheckedTreeTherapy.Dock = System.Windows.Forms.DockStyle.Fill;
            this._hCheckedTreeTherapy.FolderTextColorChecked = System.Drawing.Color.Empty;
            this._hCheckedTreeTherapy.FolderTextColorDisabled = System.Drawing.Color.Empty;
            this._hCheckedTreeTherapy.FolderTextColorHover = System.Drawing.Color.Empty;
            this._hCheckedTreeTherapy.FolderTextColorUnchecked = System.Drawing.Color.Empty;
            this._hCheckedTreeTherapy.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F);
            this._hCheckedTreeTherapy.Location = new System.Drawing.Point(15, 17);
            this._hCheckedTreeTherapy.Margin = new System.Windows.Forms.Padding(0);
            this._hCheckedTreeTherapy.Name = "_hCheckedTreeTherapy";
            this._hCheckedTreeTherapy.NonFolderTextColorChecked = System.Drawing.Color.Empty;
            this._hCheckedTreeTherapy.NonFolderTextColorDisabled = System.Drawing.Color.Empty;
            this._hCheckedTreeTherapy.NonFolderTextColorHover = System.Drawing.Color.Empty;
            this._hCheckedTreeTherapy.NonFolderTextColorUnchecked = System.Drawing.Color.Empty;
            this._hCheckedTreeTherapy.Padding = new System.Windows.Forms.Padding(13, 0, 13, 0);
            this._hCheckedTreeTherapy.Size = new System.Drawing.Size(370, 37);
            this._hCheckedTreeTherapy.TabIndex = 1;

            this._pnlStrapTherapies.BackColor = System.Drawing.Color.FromArgb(242, 242, 242);
            this._pnlStrapTherapies.Controls.Add(this._strapTherapies);
            this._pnlStrapTherapies.Dock = System.Windows.Forms.DockStyle.Left;
            this._pnlStrapTherapies.Location = new System.Drawing.Point(0, 0);
            this._pnlStrapTherapies.Margin = new System.Windows.Forms.Padding(0);
            this._pnlStrapTherapies.Name = "_pnlStrapTherapies";
            this._pnlStrapTherapies.Padding = new System.Windows.Forms.Padding(0, 10, 0, 0);
            this._pnlStrapTherapies.Size = new System.Drawing.Size(183, 54);
            this._pnlStrapTherapies.TabIndex = 0;

            this._strapTherapies.BackColor = System.Drawing.Color.FromArgb(242, 242, 242);
            this._strapTherapies.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this._strapTherapies.Dock = System.Windows.Forms.DockStyle.Top;
            this._strapTherapies.Font = new System.Drawing.Font("Segoe UI Semibold", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._strapTherapies.Location = new System.Drawing.Point(0, 10);
            this._strapTherapies.Margin = new System.Windows.Forms.Padding(0);
            this._strapTherapies.Name = "_strapTherapies";
            this._strapTherapies.Size = new System.Drawing.Size(183, 44);
            this._strapTherapies.TabIndex = 0;
            this._strapTherapies.TextColor = System.Drawing.Color.FromArgb(44, 44, 44);

            this._pnlOptionEvents.BackColor = System.Drawing.Color.White;
            this._pnlOptionEvents.Controls.Add(this._pnlContentEvents);
            this._pnlOptionEvents.Controls.Add(this._pnlStrapEvents);
            this._pnlOptionEvents.Dock = System.Windows.Forms.DockStyle.Fill;
            this._pnlOptionEvents.Location = new System.Drawing.Point(0, 216);
            this._pnlOptionEvents.Margin = new System.Windows.Forms.Padding(0);
            this._pnlOptionEvents.MinimumSize = new System.Drawing.Size(0, 92);
            this._pnlOptionEvents.Name = "_pnlOptionEvents";
            this._pnlOptionEvents.Size = new System.Drawing.Size(713, 119);
            this._pnlOptionEvents.TabIndex = 9;

            this._pnlContentEvents.Controls.Add(this.pnlNumericEvents);
            this._pnlContentEvents.Controls.Add(this._hCheckedTreeEvents);
            this._pnlContentEvents.Dock = System.Windows.Forms.DockStyle.Fill;
            this._pnlContentEvents.Location = new System.Drawing.Point(183, 0);
            this._pnlContentEvents.Margin = new System.Windows.Forms.Padding(0);
            this._pnlContentEvents.MaximumSize = new System.Drawing.Size(400, 0);
            this._pnlContentEvents.Name = "_pnlContentEvents";
            this._pnlContentEvents.Padding = new System.Windows.Forms.Padding(15, 17, 15, 0);
            this._pnlContentEvents.Size = new System.Drawing.Size(400, 119);
            this._pnlContentEvents.TabIndex = 2;

            this.pnlNumericEvents.Controls.Add(this._lblEventsBevoreAfter);
            this.pnlNumericEvents.Controls.Add(this._hNumUpDownEvents);
            this.pnlNumericEvents.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlNumericEvents.Location = new System.Drawing.Point(15, 61);
            this.pnlNumericEvents.Margin = new System.Windows.Forms.Padding(0);
            this.pnlNumericEvents.Name = "pnlNumericEvents";
            this.pnlNumericEvents.Padding = new System.Windows.Forms.Padding(35, 2, 0, 2);
            this.pnlNumericEvents.Size = new System.Drawing.Size(370, 30);
            this.pnlNumericEvents.TabIndex = 4;

            this._lblEventsBevoreAfter.AutoSize = true;
            this._lblEventsBevoreAfter.Dock = System.Windows.Forms.DockStyle.Left;
            this._lblEventsBevoreAfter.Font = new System.Drawing.Font("Calibri", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._lblEventsBevoreAfter.Location = new System.Drawing.Point(124, 2);
            this._lblEventsBevoreAfter.Name = "_lblEventsBevoreAfter";
            this._lblEventsBevoreAfter.Padding = new System.Windows.Forms.Padding(5, 3, 0, 0);
            this._lblEventsBevoreAfter.Size = new System.Drawing.Size(200, 22);
            this._lblEventsBevoreAfter.TabIndex = 3;
            this._lblEventsBevoreAfter.Text = "Ereignisse davor und danach";

            this._hNumUpDownEvents.BackColor = System.Drawing.Color.Transparent;
            this._hNumUpDownEvents.Dock = System.Windows.Forms.DockStyle.Left;
            this._hNumUpDownEvents.Increment = 1L;
            this._hNumUpDownEvents.Location = new System.Drawing.Point(35, 2);
            this._hNumUpDownEvents.Margin = new System.Windows.Forms.Padding(0);
            this._hNumUpDownEvents.Maximum = 999999L;
            this._hNumUpDownEvents.Minimum = 0L;
            this._hNumUpDownEvents.Name = "_hNumUpDownEvents";
            this._hNumUpDownEvents.Padding = new System.Windows.Forms.Padding(4, 0, 30, 3);
            this._hNumUpDownEvents.Size = new System.Drawing.Size(89, 26);
            this._hNumUpDownEvents.TabIndex = 2;
            this._hNumUpDownEvents.Value = 999999L;

            this._hCheckedTreeEvents.BackColor = System.Drawing.Color.Transparent;
            this._hCheckedTreeEvents.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this._hCheckedTreeEvents.Dock = System.Windows.Forms.DockStyle.Top;
            this._hCheckedTreeEvents.FolderTextColorChecked = System.Drawing.Color.Empty;
            this._hCheckedTreeEvents.FolderTextColorDisabled = System.Drawing.Color.Empty;
            this._hCheckedTreeEvents.FolderTextColorHover = System.Drawing.Color.Empty;
            this._hCheckedTreeEvents.FolderTextColorUnchecked = System.Drawing.Color.Empty;
            this._hCheckedTreeEvents.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F);
            this._hCheckedTreeEvents.Location = new System.Drawing.Point(15, 17);
            this._hCheckedTreeEvents.Margin = new System.Windows.Forms.Padding(0);
            this._hCheckedTreeEvents.Name = "_hCheckedTreeEvents";
            this._hCheckedTreeEvents.NonFolderTextColorChecked = System.Drawing.Color.Empty;
            this._hCheckedTreeEvents.NonFolderTextColorDisabled = System.Drawing.Color.Empty;
            this._hCheckedTreeEvents.NonFolderTextColorHover = System.Drawing.Color.Empty;
            this._hCheckedTreeEvents.NonFolderTextColorUnchecked = System.Drawing.Color.Empty;
            this._hCheckedTreeEvents.Padding = new System.Windows.Forms.Padding(13, 0, 13, 0);
            this._hCheckedTreeEvents.Size = new System.Drawing.Size(370, 44);
            this._hCheckedTreeEvents.TabIndex = 1;

            this._pnlStrapEvents.BackColor = System.Drawing.Color.FromArgb(242, 242, 242);
            this._pnlStrapEvents.Controls.Add(this._strapEvents);
            this._pnlStrapEvents.Dock = System.Windows.Forms.DockStyle.Left;
            this._pnlStrapEvents.Location = new System.Drawing.Point(0, 0);
            this._pnlStrapEvents.Margin = new System.Windows.Forms.Padding(0);
            this._pnlStrapEvents.Name = "_pnlStrapEvents";
            this._pnlStrapEvents.Padding = new System.Windows.Forms.Padding(0, 10, 0, 0);
            this._pnlStrapEvents.Size = new System.Drawing.Size(183, 119);
            this._pnlStrapEvents.TabIndex = 0;

            this._strapEvents.BackColor = System.Drawing.Color.FromArgb(242, 242, 242);
            this._strapEvents.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this._strapEvents.Dock = System.Windows.Forms.DockStyle.Top;
            this._strapEvents.Font = new System.Drawing.Font("Segoe UI Semibold", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._strapEvents.Location = new System.Drawing.Point(0, 10);
            this._strapEvents.Margin = new System.Windows.Forms.Padding(0);
            this._strapEvents.Name = "_strapEvents";
            this._strapEvents.Size = new System.Drawing.Size(183, 44);
            this._strapEvents.TabIndex = 0;
            this._strapEvents.TextColor = System.Drawing.Color.FromArgb(44, 44, 44);

            this._pnlOptionStatistics.BackColor = System.Drawing.Color.White;
            this._pnlOptionStatistics.Controls.Add(this._pnlContentStatistics);
            this._pnlOptionStatistics.Controls.Add(this._pnlStrapStatistics);
            this._pnlOptionStatistics.Dock = System.Windows.Forms.DockStyle.Top;
            this._pnlOptionStatistics.Location = new System.Drawing.Point(0, 162);
            this._pnlOptionStatistics.Margin = new System.Windows.Forms.Padding(0);
            this._pnlOptionStatistics.MinimumSize = new System.Drawing.Size(0, 54);
            this._pnlOptionStatistics.Name = "_pnlOptionStatistics";
            this._pnlOptionStatistics.Size = new System.Drawing.Size(713, 54);
            this._pnlOptionStatistics.TabIndex = 10;

            this._pnlContentStatistics.Controls.Add(this._hCheckedTreeStatistics);
            this._pnlContentStatistics.Dock = System.Windows.Forms.DockStyle.Fill;
            this._pnlContentStatistics.Location = new System.Drawing.Point(183, 0);
            this._pnlContentStatistics.Margin = new System.Windows.Forms.Padding(0);
            this._pnlContentStatistics.MaximumSize = new System.Drawing.Size(400, 0);
            this._pnlContentStatistics.Name = "_pnlContentStatistics";
            this._pnlContentStatistics.Padding = new System.Windows.Forms.Padding(15, 17, 15, 0);
            this._pnlContentStatistics.Size = new System.Drawing.Size(400, 54);
            this._pnlContentStatistics.TabIndex = 2;

            this._hCheckedTreeStatistics.BackColor = System.Drawing.Color.Transparent;
            this._hCheckedTreeStatistics.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this._hCheckedTreeStatistics.Dock = System.Windows.Forms.DockStyle.Fill;
            this._hCheckedTreeStatistics.FolderTextColorChecked = System.Drawing.Color.Empty;
            this._hCheckedTreeStatistics.FolderTextColorDisabled = System.Drawing.Color.Empty;
            this._hCheckedTreeStatistics.FolderTextColorHover = System.Drawing.Color.Empty;
            this._hCheckedTreeStatistics.FolderTextColorUnchecked = System.Drawing.Color.Empty;
            this._hCheckedTreeStatistics.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F);
            this._hCheckedTreeStatistics.Location = new System.Drawing.Point(15, 17);
            this._hCheckedTreeStatistics.Margin = new System.Windows.Forms.Padding(0);
            this._hCheckedTreeStatistics.Name = "_hCheckedTreeStatistics";
            this._hCheckedTreeStatistics.NonFolderTextColorChecked = System.Drawing.Color.Empty;
            this._hCheckedTreeStatistics.NonFolderTextColorDisabled = System.Drawing.Color.Empty;
            this._hCheckedTreeStatistics.NonFolderTextColorHover = System.Drawing.Color.Empty;
            this._hCheckedTreeStatistics.NonFolderTextColorUnchecked = System.Drawing.Color.Empty;
            this._hCheckedTreeStatistics.Padding = new System.Windows.Forms.Padding(13, 0, 13, 0);
            this._hCheckedTreeStatistics.Size = new System.Drawing.Size(370, 37);
            this._hCheckedTreeStatistics.TabIndex = 1;

            this._pnlStrapStatistics.BackColor = System.Drawing.Color.FromArgb(242, 242, 242);
            this._pnlStrapStatistics.Controls.Add(this._strapStatistics);
            this._pnlStrapStatistics.Dock = System.Windows.Forms.DockStyle.Left;
            this._pnlStrapStatistics.Location = new System.Drawing.Point(0, 0);
            this._pnlStrapStatistics.Margin = new System.Windows.Forms.Padding(0);
            this._pnlStrapStatistics.Name = "_pnlStrapStatistics";
            this._pnlStrapStatistics.Padding = new System.Windows.Forms.Padding(0, 10, 0, 0);
            this._pnlStrapStatistics.Size = new System.Drawing.Size(183, 54);
            this._pnlStrapStatistics.TabIndex = 0;

            this._strapStatistics.BackColor = System.Drawing.Color.FromArgb(242, 242, 242);
            this._strapStatistics.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this._strapStatistics.Dock = System.Windows.Forms.DockStyle.Top;
            this._strapStatistics.Font = new System.Drawing.Font("Segoe UI Semibold", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._strapStatistics.Location = new System.Drawing.Point(0, 10);
            this._strapStatistics.Margin = new System.Windows.Forms.Padding(0);
            this._strapStatistics.Name = "_strapStatistics";
            this._strapStatistics.Size = new System.Drawing.Size(183, 44);
            this._strapStatistics.TabIndex = 0;
            this._strapStatistics.TextColor = System.Drawing.Color.FromArgb(44, 44, 44);

            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this._pnlOptionEvents);
            this.Controls.Add(this._pnlOptionStatistics);
            this.Controls.Add(this._pnlOptionTherapies);
            this.Controls.Add(this._pnlOptionSettings);
            this.Controls.Add(this._pnlOptionLogo);
            this.Name = "PrintContentSelection";
            this.Size = new System.Drawing.Size(713, 335);
            this._pnlOptionLogo.ResumeLayout(false);
            this._pnlContentLogo.ResumeLayout(false);
            this._pnlStrapLogo.ResumeLayout(false);
            this._pnlOptionSettings.ResumeLayout(false);
            this._pnlContentSettings.ResumeLayout(false);
            this._pnlStrapSettings.ResumeLayout(false);
            this._pnlOptionTherapies.ResumeLayout(false);
            this._pnlContentTherapies.ResumeLayout(false);
            this._pnlStrapTherapies.ResumeLayout(false);
            this._pnlOptionEvents.ResumeLayout(false);
            this._pnlContentEvents.ResumeLayout(false);
            this.pnlNumericEvents.ResumeLayout(false);
            this.pnlNumericEvents.PerformLayout();
            this._pnlStrapEvents.ResumeLayout(false);
            this._pnlOptionStatistics.ResumeLayout(false);
            this._pnlContentStatistics.ResumeLayout(false);
            this._pnlStrapStatistics.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion Component Designer generated code
    }
}
