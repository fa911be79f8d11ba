/*
 * Shows one tab page for each parameter set of a parameter category, with each page hosting a
 * ParameterSetContainer, and keeps the selected tab, the number of visible tabs and each tab's
 * change counter in step with the device model. The constructor reads two optional model
 * parameters: one names the tab to activate and one gives how many leading tabs to show. It then
 * builds the pages, applies those values once and subscribes to the model's change events. Each
 * event passes through CheckForChangesAndUpdate and then UpdateTabContentChangeCounter. Methods
 * that touch controls re-enter themselves on the UI thread through Invoke, and Dispose removes the
 * same eight handlers that RegisterListener adds.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DomainModel;
using easySET.LookupTablesXml;
using ExchangeData.Enums;
using ExchangeData.Objects;
using DorneMex.LayoutControls.QuatenoTab;
using TaldaLix;
using DataName = ExchangeData.Enums.DataName;
using StringDataParameter = ExchangeData.Objects.StringDataParameter;

namespace easySET.Views.ParameterViews.ParameterViewLayoutControls
{
    public class ParameterTabContainer : System.Windows.Forms.UserControl, IParameterContainer
    {
        private readonly IDomainModel _deviceModel;
        /// <summary>
        /// Null when the category Id gives no DataName. In that case there is no tracked active-tab
        /// parameter, and the first tab is selected once after init.
        /// </summary>
        private readonly DataName? _activeTabDataName;
        /// <summary>
        /// Replaced with the Data carried by any change event that contains _activeTabDataName.
        /// </summary>
        private Data _activeTabParameterData;
        /// <summary>
        /// Taken from the optional constructor argument. The value of this parameter decides how
        /// many leading tabs stay visible.
        /// </summary>
        private readonly DataName? _countOfTabsDataName;
        private Data _countOfTabsData;
        /// <summary>
        /// Keyed by set id. SetTabPageVisibility treats the enumeration order of Values as the tab
        /// order. A duplicate set id makes Add in Init throw.
        /// </summary>
        private Dictionary<ParameterSetName, QuatenoTabPage> _tabPages;
        /// <summary>
        /// Holds the same containers as _tabPages, in creation order. UpdateTabContentChangeCounter
        /// reads their change counts.
        /// </summary>
        private List<ParameterSetContainer> _tabPagesContent;
        private System.ComponentModel.IContainer components;
        private QuatenoTab _hTabControl;

        /// <summary>
        /// Written by RefreshLayout from the children's preferred heights.
        /// </summary>
        public Size PreferredContainerSize { get; set; }

        public ParameterTabContainer(ParameterCategory parameterCategoryDefinition, IDomainModel curDeviceModel,
            DataName? counterOfGuiltyTabs = null)
        {
            InitializeComponent();

            _deviceModel = curDeviceModel;

            _activeTabDataName = parameterCategoryDefinition.Id.ToString().ParseNullableEnum<DataName>();
            if (_activeTabDataName.HasValue) _activeTabParameterData = curDeviceModel.GetParameterData(_activeTabDataName.Value);

            _countOfTabsDataName = counterOfGuiltyTabs;
            if (_countOfTabsDataName.HasValue) _countOfTabsData = curDeviceModel.GetParameterData(_countOfTabsDataName.Value);

            // Init must run before UpdateDataContent, which reads _tabPages. Listeners are
            // registered last, so no event handler runs before the pages exist.
            Init(parameterCategoryDefinition.ParameterSets);
            UpdateDataContent(true);
            RegisterListener();
        }

        private void Init(IEnumerable<ParameterSet> parameterSets)
        {
            // Called from a worker thread, the method re-runs itself on the UI thread and returns,
            // so the body below only ever runs on the UI thread.
            if (InvokeRequired)
            {
                Invoke(new MethodInvoker(() => { Init(parameterSets); }));
                return;
            }

            SuspendLayout();

            _tabPages = new Dictionary<ParameterSetName, QuatenoTabPage>();
            _tabPagesContent = new List<ParameterSetContainer>();

            foreach (var paramSet in parameterSets)
            {
                var curParamSetContainer = new ParameterSetContainer(paramSet, _deviceModel);
                // The tab key is SetId.ToString(). SelectTab and ActivateTab later locate pages by
                // this string, while the visible title is the translation.
                var curTabPage = _hTabControl.AddTabPage(curParamSetContainer.SetId.ToString(),
                    curParamSetContainer.SetId.GetTranslation(), curParamSetContainer);

                curTabPage.SelectedFont = EasySetTheme.SegoeUiSemiBold10;
                curTabPage.DeselectedFont = EasySetTheme.SegoeUiRegular10;
                curTabPage.SelectedColor = EasySetTheme.Orange;
                curTabPage.DeselectedColor = EasySetTheme.DarkGrey;

                _tabPages.Add(curParamSetContainer.SetId, curTabPage);
                _tabPagesContent.Add(curParamSetContainer);
            }

            ResumeLayout();
        }

        private void RegisterListener()
        {
            if (InvokeRequired)
            {
                Invoke(new MethodInvoker(RegisterListener));
                return;
            }

            _deviceModel.ParameterChangedByDevice += On_model_ParameterChanged;
            _deviceModel.ParameterChangedByDeviceUndone += On_model_ParameterChanged;
            _deviceModel.ParameterChangedByUser += On_model_ParameterChanged;
            _deviceModel.ParameterChangedByUserUndone += On_model_ParameterChanged;
            _deviceModel.ParameterChangedInDomainDueToDependency += On_model_ParameterChanged;
            _deviceModel.ParameterOfDeviceTakenToDomainModel += On_model_ParameterChanged;
            _deviceModel.ParameterValuesReset += On_model_ParameterChanged;
            _deviceModel.ParameterWrittenToDevice += On_model_ParameterChanged;
        }

        /// <summary>
        /// Copies each container's changed-parameter count onto its tab. The tabs are resized only
        /// when at least one counter differs, because a counter can change a tab's width. Refresh
        /// runs on every call.
        /// </summary>
        private void UpdateTabContentChangeCounter()
        {
            if (InvokeRequired)
            {
                Invoke(new MethodInvoker(UpdateTabContentChangeCounter));
                return;
            }

            bool changing = false;
            foreach (var paramSet in _tabPagesContent)
            {
                if (_tabPages[paramSet.SetId].Counter != paramSet.CountOfChangedParameters)
                {
                    changing = true;
                    _tabPages[paramSet.SetId].Counter = paramSet.CountOfChangedParameters;
                }
            }

            Refresh();
            if (changing) _hTabControl.ResizeTabs();
        }

        /// <summary>
        /// The event dictionary may hold many parameters. Only the active-tab and tab-count entries
        /// matter here. For example, a change set holding only unrelated names leaves both fields
        /// untouched and skips UpdateDataContent.
        /// </summary>
        private void CheckForChangesAndUpdate(Dictionary<DataName, Data> curParameterChanges)
        {
            if (InvokeRequired)
            {
                Invoke(new MethodInvoker(() => { CheckForChangesAndUpdate(curParameterChanges); }));
                return;
            }

            bool updateTabContent = false;

            if (_activeTabDataName.HasValue && curParameterChanges.ContainsKey(_activeTabDataName.Value))
            {
                _activeTabParameterData = curParameterChanges[_activeTabDataName.Value];
                updateTabContent = true;
            }

            if (_countOfTabsDataName.HasValue && curParameterChanges.ContainsKey(_countOfTabsDataName.Value))
            {
                _countOfTabsData = curParameterChanges[_countOfTabsDataName.Value];
                updateTabContent = true;
            }

            if (updateTabContent) UpdateDataContent(false);
        }

        /// <summary>
        /// Applies the stored parameters to the tabs. The enum value becomes the key of the tab to
        /// activate. The tab is also selected only right after init, so later device or user
        /// changes do not move the user's current selection.
        /// </summary>
        private void UpdateDataContent(bool isUpdatingAfterInit)
        {
            if (InvokeRequired)
            {
                Invoke(new MethodInvoker(() => { UpdateDataContent(isUpdatingAfterInit); }));
                return;
            }

            // Without an active-tab parameter, the tab count is not applied either. After init the
            // first page is selected, and later calls do nothing.
            if (_activeTabParameterData == null)
            {
                if (_tabPages.Count > 0)
                    if (isUpdatingAfterInit)
                        _hTabControl.SelectTab(_tabPages.Keys.First().ToString());

                return;
            }

            var curEnum = _activeTabParameterData as EnumerationData;

            // A non-enumeration value stops here, so the visible-tab count is not applied in this
            // case.
            if (curEnum == null) return;

            // CurrentUserValue is used as a tab key, so it has to match some SetId.ToString() for
            // ActivateTab and SelectTab to find a page.
            var curValue = ((StringDataParameter) curEnum).CurrentUserValue;
            _hTabControl.ActivateTab(curValue);
            if (isUpdatingAfterInit) _hTabControl.SelectTab(curValue);

            if (_countOfTabsData == null) return;

            // Both parameter kinds carry the count in CurrentUserValue and end in the same
            // SetTabPageVisibility call.
            if (_countOfTabsData is ExtendedIntDataParameter tabCount)
            {
                var counter = tabCount.CurrentUserValue;
                SetTabPageVisibility(counter);
            }
            else if (_countOfTabsData is IntDataParameter intCountOfTabs)
            {
                var counter = intCountOfTabs.CurrentUserValue;
                SetTabPageVisibility(counter);
            }
        }

        /// <summary>
        /// Shows the first countOfVisibleTabs pages and hides the rest. If a hidden page is
        /// selected, selection moves to the first page. Example: with 4 tabs, count 2 and the third
        /// tab selected, tabs 3 and 4 are hidden and tab 1 is selected. With count 0 every page is
        /// hidden, and the first page is still the one passed to SelectTab.
        /// </summary>
        private void SetTabPageVisibility(int countOfVisibleTabs)
        {
            if (InvokeRequired)
            {
                Invoke(new MethodInvoker(() => { SetTabPageVisibility(countOfVisibleTabs); }));
                return;
            }

            var i = 0;
            QuatenoTabPage firstVisiblePage = null;
            foreach (var curTabPage in _tabPages.Values)
            {
                curTabPage.Visible = i < countOfVisibleTabs;
                if (i == 0) firstVisiblePage = curTabPage;
                if (!curTabPage.Visible && curTabPage.IsSelected && firstVisiblePage != null)
                    _hTabControl.SelectTab(firstVisiblePage.Key);

                i++;
            }
        }

        /// <summary>
        /// Re-reads each tab title from its set id so that titles follow a language change.
        /// </summary>
        private void UpdateTranslations()
        {
            foreach (var paramSetName in _tabPages.Keys)
                _tabPages[paramSetName].Text = paramSetName.GetTranslation();
        }

        /// <summary>
        /// This single handler serves all eight model events. It first applies any tracked
        /// parameter changes, then refreshes the change counters.
        /// </summary>
        private void On_model_ParameterChanged(object sender, DomainModel.Events.ParameterChangedEventArgs e)
        {
            if (InvokeRequired)
            {
                Invoke(new MethodInvoker(() => { On_model_ParameterChanged(sender, e); }));
                return;
            }

            CheckForChangesAndUpdate(e.NewParameterValues);
            UpdateTabContentChangeCounter();
        }

        /// <summary>
        /// Updates this control's tab titles, then forwards the refresh to every tab content that
        /// is itself an IParameterContainer.
        /// </summary>
        public void RefreshAllContent()
        {
            UpdateTranslations();
            foreach (var iCategroryPage in _hTabControl.TabControls.OfType<IParameterContainer>())
                iCategroryPage.RefreshAllContent();
        }

        /// <summary>
        /// Lays out each child container first, then takes the largest values among them. Example:
        /// child minimums 300x200 and 250x260 with preferred heights 220 and 310 give MinimumSize
        /// 300x260 and PreferredContainerSize 300x310. With no containers, both sizes are 0x0.
        /// </summary>
        public void RefreshLayout()
        {
            if (InvokeRequired)
            {
                Invoke(new MethodInvoker(RefreshLayout));
                return;
            }

            var maxWidth = 0;
            var maxHeight = 0;
            var prefMaxHeight = 0;

            foreach (Control control in _hTabControl.TabControls)
            {
                if (!(control is IParameterContainer container)) continue;

                container.RefreshLayout();
                if (maxWidth < control.MinimumSize.Width) maxWidth = control.MinimumSize.Width;
                if (maxHeight < control.MinimumSize.Height) maxHeight = control.MinimumSize.Height;
                if (prefMaxHeight < container.PreferredContainerSize.Height)
                    prefMaxHeight = container.PreferredContainerSize.Height;
            }

            MinimumSize = new Size(maxWidth, maxHeight);
            PreferredContainerSize = new Size(maxWidth, prefMaxHeight);
        }

        /// <summary>
        /// Unhooking the handlers stops the model from holding a reference to, and calling into, a
        /// disposed control.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && _deviceModel != null)
            {
                _deviceModel.ParameterChangedByDevice -= On_model_ParameterChanged;
                _deviceModel.ParameterChangedByDeviceUndone -= On_model_ParameterChanged;
                _deviceModel.ParameterChangedByUser -= On_model_ParameterChanged;
                _deviceModel.ParameterChangedByUserUndone -= On_model_ParameterChanged;
                _deviceModel.ParameterChangedInDomainDueToDependency -= On_model_ParameterChanged;
                _deviceModel.ParameterOfDeviceTakenToDomainModel -= On_model_ParameterChanged;
                _deviceModel.ParameterValuesReset -= On_model_ParameterChanged;
                _deviceModel.ParameterWrittenToDevice -= On_model_ParameterChanged;
            }

            if (disposing && components != null) components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// The tab control fills the user control, so the 248x158 size given here is only the
        /// starting size before docking and DPI scaling apply.
        /// </summary>
        private void InitializeComponent()
        {
            _hTabControl = new QuatenoTab();
            SuspendLayout();

            _hTabControl.Dock = DockStyle.Fill;
            _hTabControl.Location = new Point(0, 0);
            _hTabControl.Name = "_hTabControl";
            _hTabControl.Size = new Size(248, 158);
            _hTabControl.TabIndex = 0;

            AutoScaleDimensions = new SizeF(96F, 96F);
            AutoScaleMode = AutoScaleMode.Dpi;
            Controls.Add(_hTabControl);
            Name = "ParameterTabContainer";
            Size = new Size(248, 158);
            ResumeLayout(false);
        }
    }
}
