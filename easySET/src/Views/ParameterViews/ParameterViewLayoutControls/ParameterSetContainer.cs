/*
 * Builds a WinForms control that shows one parameter set from a domain model as a series of
 * ParameterGroupContainer children and keeps them current. The constructor creates the groups,
 * placing them either as columns of a TableLayoutPanel inside the scroll panel or as top-docked
 * children. It then subscribes one handler to eight model change events and another to the
 * user-change event. Both handlers hand new values to every group and, when needed, call
 * RefreshLayout. RefreshLayout recomputes the groups' sizes, the column percentages, this
 * control's MinimumSize and PreferredContainerSize. Dispose removes the same subscriptions again.
 */
namespace easySET.Views.ParameterViews.ParameterViewLayoutControls
{
    using easySET.LookupTablesXml;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Linq;
    using System.Windows.Forms;
    using ExchangeData.Enums;
    using ExchangeData.Objects;
    using DomainModel;
    using DomainModel.Events;
    using DorneMex.LayoutControls.QuatenoScrollBar;
    using TaldaLix.AbstractDataTypes;
    using easySET.UserManagement;


    /// <summary>
    /// Shows one parameter set. Left-to-right sets put their groups into a table inside the
    /// horizontal scroll panel. Other sets dock their groups to the top. The layout is rebuilt when
    /// a layout-relevant parameter changes or the logged-in user changes.
    /// </summary>
    public class ParameterSetContainer : UserControl, IParameterContainer
    {
        #region private readonly variables

        /// <summary>
        /// Source of the change events that drive updates, and of all values after a user change;
        /// each ParameterGroupContainer is built with the same model.
        /// </summary>
        private readonly IDomainModel _deviceModel;

        #endregion

        #region private variables

        /// <summary>
        /// Holds every group in creation order in both layouts. Value changes and change counts go
        /// through this list, while the refresh methods walk Controls instead.
        /// </summary>
        private List<ParameterGroupContainer> _parameterGroupContainers;

        /// <summary>
        /// Filled once from SetId in the constructor; each change event's keys are checked against
        /// it to decide whether a relayout is needed.
        /// </summary>
        private List<DataName> _layoutRelevantDataNames;

        private IContainer components;

        /// <summary>
        /// Created in InitializeComponent and docked to fill, so it is among Controls in both
        /// layouts. Only left-to-right sets give it a TableLayoutPanel as ScrollContent.
        /// </summary>
        private HScrollPanel hvScrollPanel1;

        #endregion

        #region public properties

        /// <summary>
        /// Fixed at construction from the parameter set's Id; it selects which names
        /// InitLayoutDataNames lists.
        /// </summary>
        public ParameterSetName SetId { get; }

        /// <summary>
        /// Recomputed on each read by summing the counts of all group containers.
        /// </summary>
        public int CountOfChangedParameters => GetCountOfChangedParameters();

        /// <summary>
        /// Written only by RefreshLayout in its table branch, so for top-docked sets it keeps the
        /// default empty size.
        /// </summary>
        public Size PreferredContainerSize { get; set; }

        #endregion

        #region Constuctor, Dispose

        public ParameterSetContainer(ParameterSet parameterSet, IDomainModel deviceModel)
        {
            InitializeComponent();
            // The subscription is on the shared UserManagement instance, which would keep this
            // control reachable, so Dispose must remove it.
            BaseSingleton<UserManagement>.Instance.UserChanged += UserManagement_UserChanged;

            _deviceModel = deviceModel;
            SetId = parameterSet.Id;
            // Needs SetId, so it must follow the assignment above.
            InitLayoutDataNames();
            // Init builds group containers from _deviceModel, so it must follow that assignment.
            Init(parameterSet);

            // Registered last, so the handlers find _parameterGroupContainers already filled.
            RegisterListener();
        }

        /// <summary>
        /// Removes every handler added by the constructor and RegisterListener: the eight model
        /// events plus UserChanged. Any new subscription needs a matching removal here.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                BaseSingleton<UserManagement>.Instance.UserChanged -= UserManagement_UserChanged;
                _deviceModel.ParameterChangedByDevice -= On_model_ParameterChanged;
                _deviceModel.ParameterChangedByDeviceUndone -= On_model_ParameterChanged;
                _deviceModel.ParameterChangedByUser -= On_model_ParameterChanged;
                _deviceModel.ParameterChangedByUserUndone -= On_model_ParameterChanged;
                _deviceModel.ParameterChangedInDomainDueToDependency -= On_model_ParameterChanged;
                _deviceModel.ParameterOfDeviceTakenToDomainModel -= On_model_ParameterChanged;
                _deviceModel.ParameterValuesReset -= On_model_ParameterChanged;
                _deviceModel.ParameterWrittenToDevice -= On_model_ParameterChanged;
            }
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        /// <summary>
        /// Refreshes the content of each group, whether it is a direct child or a cell of the
        /// scroll panel's table. Sizes are not recomputed here; that is RefreshLayout's job.
        /// </summary>
        public void RefreshAllContent()
        {
            foreach (Control item in Controls)
            {
                if (item is ParameterGroupContainer container)
                {
                    container.RefreshAllContent();
                }
                else if (item as HScrollPanel is {} hScrollPanel1)
                {
                    if ((hScrollPanel1.ScrollContent as TableLayoutPanel) == null)
                    {
                        // This skips only the scroll panel, so controls after it are still
                        // refreshed.
                        continue;
                    }
                    // The foreach cast relies on the table holding only ParameterGroupContainer
                    // items, which AddTableLayoutPanel ensures.
                    foreach (ParameterGroupContainer tableItem in (hScrollPanel1.ScrollContent as TableLayoutPanel)?.Controls)
                    {
                        tableItem.RefreshAllContent();
                    }
                }
            }
        }

        /// <summary>
        /// Works bottom-up: each group first refreshes its own layout so its MinimumSize is
        /// current, and then this control aggregates them. Stacked groups add their heights; table
        /// columns add their widths.
        /// </summary>
        public void RefreshLayout()
        {
            // Ends as the largest of the top-docked groups' minimum widths and the table's summed
            // width plus scroll bar space.
            var maxWidth = 0;
            var sumOfMinimumWidth = 0;

            foreach (var item in Controls)
            {
                //Do the corresponding task on controls
                if (item is ParameterGroupContainer container)
                {
                    container.RefreshLayout();
                    // sumOfMinimumWidth collects the minimum heights of the top-docked groups,
                    // which stack vertically.
                    sumOfMinimumWidth += container.MinimumSize.Height;

                    if (maxWidth < container.MinimumSize.Width)
                    {
                        maxWidth = container.MinimumSize.Width;
                    }
                }
                else if (item as HScrollPanel is {} scrollPanel)
                {
                    // In the table the groups sit side by side, so widths are summed and height is
                    // the tallest group.
                    var localWidthSumMin = 0;
                    var localMinHeight = 0;

                    if ((scrollPanel.ScrollContent as TableLayoutPanel) == null)
                    {
                        continue;
                    }
                    foreach (ParameterGroupContainer containerItem in (scrollPanel.ScrollContent as TableLayoutPanel)?.Controls)
                    {
                        containerItem.RefreshLayout();

                        localWidthSumMin += containerItem.MinimumSize.Width;

                        if (localMinHeight < containerItem.MinimumSize.Height)
                        {
                            localMinHeight = containerItem.MinimumSize.Height;
                        }
                    }

                    // With no groups this is infinity, but it is then unused because the loop
                    // below has no items.
                    float resizeFactor = 100f / (scrollPanel.ScrollContent as TableLayoutPanel).Controls.Count;

                    foreach (ParameterGroupContainer containerItem in (scrollPanel.ScrollContent as TableLayoutPanel)?.Controls)
                    {
                        // Stays 0 when every group's minimum width is 0, so all columns collapse
                        // to 0%.
                        var newPercent = 0f;
                        if (localWidthSumMin > 0)
                        {
                            // If all groups fit the current width, the columns are equal.
                            // Otherwise they are proportional to minimum width. Example: minimums
                            // 200 and 400 with Width 700 give 50% each; with Width 500 they give
                            // 33.3% and 66.7%.
                            if (localWidthSumMin <= this.Width)
                            {
                                newPercent = resizeFactor;
                            }
                            else
                            {
                                newPercent = 100f * containerItem.MinimumSize.Width / localWidthSumMin;
                            }
                        }
                        (scrollPanel.ScrollContent as TableLayoutPanel).ColumnStyles[(scrollPanel.ScrollContent as TableLayoutPanel).Controls.IndexOf(containerItem)].Width = newPercent;
                    }

                    (scrollPanel.ScrollContent as TableLayoutPanel).MinimumSize = new Size(localWidthSumMin, localMinHeight);

                    // The same height is reported below through PreferredContainerSize.
                    scrollPanel.ScrollContentHeight = localMinHeight + 1;
                    // The scroll bar's width is added so the reported width leaves room for the
                    // bar.
                    localWidthSumMin += scrollPanel.ScrollBarSpace.Width;

                    if (maxWidth < localWidthSumMin)
                    {
                        maxWidth = localWidthSumMin;
                    }
                    // Only set when the scroll panel holds a table, that is, for left-to-right
                    // sets.
                    PreferredContainerSize = new Size(maxWidth, scrollPanel.ScrollContentHeight);
                }
            }

            // For left-to-right sets no group is a direct child, so the height here is 0 and the
            // table's height reaches callers only through PreferredContainerSize.
            MinimumSize = new Size(maxWidth, sumOfMinimumWidth);
        }

        #region Layout Change Listener

        /// <summary>
        /// Lists the values whose change alters this set's layout. DemoMode is added for every set,
        /// including sets not listed in the switch.
        /// </summary>
        private void InitLayoutDataNames()
        {
            // Called only from the constructor, so the list is built once per control.
            _layoutRelevantDataNames = new List<DataName>();

            switch (SetId)
            {
                case ParameterSetName.TherapySet_1:
                    _layoutRelevantDataNames.Add(DataName.DeviceMode1);
                    _layoutRelevantDataNames.Add(DataName.DeviceMode2);
                    break;

                case ParameterSetName.TherapySet_2:
                    _layoutRelevantDataNames.Add(DataName.RestPhaseOffMode);
                    _layoutRelevantDataNames.Add(DataName.SpirometryWayBack);
                    break;

                case ParameterSetName.TherapySet_3:
                    _layoutRelevantDataNames.Add(DataName.EasyLifeMode);
                    _layoutRelevantDataNames.Add(DataName.BiLevel_Start_Delta);
                    break;

                case ParameterSetName.TherapySet:
                    _layoutRelevantDataNames.Add(DataName.DeviceMode1);
                    _layoutRelevantDataNames.Add(DataName.DeviceMode2);
                    _layoutRelevantDataNames.Add(DataName.RespRateAlarmDelay_SD);
                    break;

                case ParameterSetName.ComfortSet:
                    _layoutRelevantDataNames.Add(DataName.RampLevelScanTime_SD);
                    _layoutRelevantDataNames.Add(DataName.SleepOnSignalStart_SD);
                    break;
            }
            _layoutRelevantDataNames.Add(DataName.DemoMode);
        }

        /// <summary>
        /// All eight event kinds (device, user, undo, dependency, reset, write) go to one handler,
        /// so each kind updates values and layout in the same way.
        /// </summary>
        private void RegisterListener()
        {
            _deviceModel.ParameterChangedByDevice += On_model_ParameterChanged;
            _deviceModel.ParameterChangedByDeviceUndone += On_model_ParameterChanged;
            _deviceModel.ParameterChangedByUser += On_model_ParameterChanged;
            _deviceModel.ParameterChangedByUserUndone += On_model_ParameterChanged;
            _deviceModel.ParameterChangedInDomainDueToDependency += On_model_ParameterChanged;
            _deviceModel.ParameterOfDeviceTakenToDomainModel += On_model_ParameterChanged;
            _deviceModel.ParameterValuesReset += On_model_ParameterChanged;
            _deviceModel.ParameterWrittenToDevice += On_model_ParameterChanged;
        }

        private void On_model_ParameterChanged(object sender, ParameterChangedEventArgs e)
        {
            // Model events may arrive on another thread. Invoke runs the handler on the UI thread
            // and blocks the caller until it finishes.
            if (InvokeRequired)
            {
                // The recursive call runs on the UI thread, where InvokeRequired is false, so it
                // falls through to the normal path.
                Invoke((MethodInvoker)(()=> On_model_ParameterChanged(sender, e)));
                return;
            }

            // New values are applied before the layout check, so a relayout measures the updated
            // content.
            SetParameterChanges(e.NewParameterValues);

            // Only layout-relevant keys trigger the relatively costly relayout.
            if (e.NewParameterValues.Keys.Any(item => _layoutRelevantDataNames.Contains(item)))
            {
                // The control is hidden while columns are resized, so intermediate layouts are not
                // drawn.
                Visible = false;
                RefreshLayout();
                Visible = true;
            }
        }

        /// <summary>
        /// Unlike the model handler, no key filter applies here: every user change relayouts.
        /// </summary>
        private void UserManagement_UserChanged(object sender, UserChangedArgs e)
        {
            if (InvokeRequired)
            {
                // Same marshalling as the model handler: the event thread waits until the UI
                // thread has finished.
                Invoke((MethodInvoker)(() => UserManagement_UserChanged(sender, e)));
                return;
            }
            // After a user change, all parameter values are re-applied and the layout is always
            // rebuilt.
            SetParameterChanges(_deviceModel.GetAllParameters());

            Visible = false;
            RefreshLayout();
            Visible = true;
        }

        #endregion

        #region Init

        /// <summary>
        /// Designer-style setup of the single scroll panel. ScrollContent starts null and stays so
        /// unless AddTableLayoutPanel runs; the sizes here are starting values that docking and
        /// RefreshLayout replace.
        /// </summary>
        private void InitializeComponent()
        {
            this.hvScrollPanel1 = new HScrollPanel();
            this.SuspendLayout();
            // 
            // hvScrollPanel1
            // 
            this.hvScrollPanel1.BackColor = Color.White;
            this.hvScrollPanel1.Dock = DockStyle.Fill;
            this.hvScrollPanel1.HorizontalScrolling = false;
            this.hvScrollPanel1.Location = new Point(0, 0);
            this.hvScrollPanel1.Margin = new Padding(0);
            this.hvScrollPanel1.Name = "hvScrollPanel1";
            this.hvScrollPanel1.ScrollContent = null;
            this.hvScrollPanel1.ScrollContentHeight = 130;
            this.hvScrollPanel1.ScrollContentWidth = 168;
            this.hvScrollPanel1.ScrollHPosition = 0;
            this.hvScrollPanel1.ScrollingActive = true;
            this.hvScrollPanel1.ScrollVPosition = 0;
            this.hvScrollPanel1.Size = new Size(186, 107);
            this.hvScrollPanel1.SmallHChange = 10;
            this.hvScrollPanel1.SmallVChange = 10;
            this.hvScrollPanel1.TabIndex = 0;
            // 
            // ParameterSetContainer
            // 
            this.AutoScaleDimensions = new SizeF(96F, 96F);
            this.AutoScaleMode = AutoScaleMode.Dpi;
            this.BackColor = Color.White;
            this.Controls.Add(this.hvScrollPanel1);
            this.Name = "ParameterSetContainer";
            this.Size = new Size(186, 107);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Layout is suspended while groups are added, so the form lays out once at ResumeLayout
        /// instead of after each child.
        /// </summary>
        private void Init(ParameterSet parameterSet)
        {
            SuspendLayout();
            _parameterGroupContainers = new List<ParameterGroupContainer>();
            // Any FlowDirection other than LeftToRight takes the docked branch.
            if (parameterSet.FlowDirection == FlowDirection.LeftToRight)
            {
                foreach (var parameterGroup in parameterSet.ParameterGroups)
                {
                    var curParameterGroupContainer = new ParameterGroupContainer(parameterGroup, _deviceModel);
                    _parameterGroupContainers.Add(curParameterGroupContainer);
                }
                AddTableLayoutPanel(_parameterGroupContainers);
            }
            else
            {
                foreach (var parameterGroup in parameterSet.ParameterGroups)
                {
                    var curParameterGroupContainer = new ParameterGroupContainer(parameterGroup, _deviceModel);
                    _parameterGroupContainers.Add(curParameterGroupContainer);
                    Controls.Add(curParameterGroupContainer);
                    curParameterGroupContainer.Dock = DockStyle.Top;
                }
            }
            ResumeLayout();
        }

        private void AddTableLayoutPanel(List<ParameterGroupContainer> parameterGroupContainers)
        {
            // AddColumns lets each Controls.Add with a new column index extend the single row.
            var tableLayoutPanel = new TableLayoutPanel { GrowStyle = TableLayoutPanelGrowStyle.AddColumns };

            foreach (var item in parameterGroupContainers)
            {
                // The starting split is equal, 25% each for four groups. RefreshLayout later
                // replaces it with widths based on content.
                float widthInPercent = 100f / parameterGroupContainers.Count;
                var columnStyle = new ColumnStyle(SizeType.Percent, widthInPercent);
                tableLayoutPanel.ColumnStyles.Add(columnStyle);
                // The column index equals the group's position in the list. This keeps
                // ColumnStyles and Controls aligned, which RefreshLayout relies on when it indexes
                // ColumnStyles by Controls.IndexOf.
                tableLayoutPanel.Controls.Add(item, parameterGroupContainers.IndexOf(item), 0);
                item.Dock = DockStyle.Fill;
            }

            // From here the refresh methods find a TableLayoutPanel in ScrollContent and take
            // their table branches.
            hvScrollPanel1.ScrollContent = tableLayoutPanel;
            hvScrollPanel1.SmallVChange = 10;
        }

        #endregion

        #region public interface-methods

        /// <summary>
        /// Covers every group in both layouts, since Init fills the list in either branch.
        /// </summary>
        private int GetCountOfChangedParameters() =>
            _parameterGroupContainers.Sum(groupContainer => groupContainer.CountOfChangedParameters);

        /// <summary>
        /// Every group gets the same unfiltered dictionary. This runs for each change event,
        /// including those that trigger no relayout.
        /// </summary>
        private void SetParameterChanges(Dictionary<DataName, Data> newParameterValues)
        {
            foreach (var parameterGroupContainer in _parameterGroupContainers)
            {
                parameterGroupContainer.SetParameterChanges(newParameterValues);
            }
        }

        #endregion
    }
}
