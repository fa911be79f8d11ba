/*
 * A WinForms control that shows a device's discontinuous log as an entry list beside a parameter
 * snapshot for the selected entry. Setting DeviceModel and Discontinuous feeds the list and
 * subscribes to the log's EntriesAdded event, and the first non-empty batch swaps the whole-view
 * no-data notice for the split layout. Selecting an entry stores it and builds its snapshot on a
 * pool thread. It then shows either the parameter panel or the per-entry notice on the UI context,
 * and collapses the lower split panel. Language changes in the settings retranslate both notices.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Threading.Tasks;
using System.Windows.Forms;
using DeviceLogs.Discontinuous;
using DeviceLogs.Discontinuous.Entries;
using easySET.LookupTablesXml;
using easySET.Printings;
using easySET.Views.ContinuousDataViews;
using easySET.Properties;
using ExchangeData.DeviceIdentity;
using ExchangeData.Enums;
using DorneMex.LayoutControls.QuatenoScrollBar;
using TaldaLix.AbstractDataTypes;

namespace easySET.Views.DiscontinuousDataViews
{
	[SuppressMessage("ReSharper", "ConvertToConstant.Local")]
	[SuppressMessage("ReSharper", "CollectionNeverQueried.Local")]
	[ExcludeFromCodeCoverage]
	public class DiscontinuousDataView : UserControl
	{
		/// <summary>
		/// The log currently displayed. The Discontinuous setter keeps at most one EntriesAdded
		/// subscription, and only on this instance.
		/// </summary>
		private BaseDiscontinuous _discontinuous;


		private ExchangeData.DeviceIdentity.IDeviceIdentity _deviceIdentity;
		private DomainModel.IDomainModel _deviceModel;
		private DiscontinuousParameterArrangementView _discontinuousParameterArrangementView;
		private LogEntry _selectedLogEntry;
		private bool _foundDiscontinuousData;
		/// <summary>
		/// Set by the DeviceModel setter and passed unchanged to every snapshot build, so it stays
		/// false until a device model is assigned.
		/// </summary>
		private bool _caratProSingleTubeSystem;

		private System.ComponentModel.IContainer components;
		private SplitContainer verticalSplitContainer;
		private LogEntriesView _logEntriesView;
		private SplitContainer horizontalSplitContainer;
		private HScrollPanel hScrollPanelParameters;
		private NoDataAvailableView parameterSnapShotNoDataAvailable;
		private NoDataAvailableView noDataAvailableView;

		public LogEntry SelectedLogEntry { get { return _selectedLogEntry; } }

		public List<EventGroupName> SelectedEntryTypes {get { return _logEntriesView.SelectedEventGroups; }}

		public DateTime DateTimeStart { get { return _logEntriesView.DateTimeStart; } }

		public DateTime DateTimeEnd { get { return _logEntriesView.DateTimeEnd; } }

		public LogEntry[] LogEntries { get { return _logEntriesView.LogEntries; } }

		/// <summary>
		/// Reads whatever the arrangement view holds, which reflects the last finished snapshot
		/// task and may still show the previous entry just after a selection.
		/// </summary>
		public Dictionary<ParameterGroupName, Dictionary<ExchangeData.Enums.DataName, ExchangeData.Objects.Data>> ParameterSnapShot
		{
			get { return _discontinuousParameterArrangementView.RightSideParaOverview; }
		}

		internal DomainModel.IDomainModel DeviceModel
		{
			set
			{
				// The value is dereferenced immediately, so it must not be null.
				_deviceModel = value;
				_deviceIdentity = _deviceModel.DeviceIdentity;
				_logEntriesView.DeviceIdentity = _deviceIdentity;
				// A single-tube system is a CARAT_PRO whose setup flags name the single tube.
				// The flag is recomputed only when a new device model is assigned.
				_caratProSingleTubeSystem = ((_deviceModel.DeviceIdentity.DeviceName==DeviceName.CARAT_PRO) && ((SetupFlagsCaratPro)_deviceModel.DeviceIdentity.ParameterSetupFlags).HasFlag(SetupFlagsCaratPro.SingleTube));
			}
		}

		public DiscontinuousDataView()
		{
			InitializeComponent();
			Settings.Default.PropertyChanged += On_Settings_PropertyChanged;
			_logEntriesView.SelectedLogEntry += On_logEntry_Selected;
			// The Printer singleton keeps only the most recently constructed view.
			Printer.Instance.DiscontinuousView = this;
			// Created after InitializeComponent because the scroll panel exists only then, and its
			// current height seeds the initial scroll range.
			_discontinuousParameterArrangementView = new DiscontinuousParameterArrangementView();
			hScrollPanelParameters.ScrollContent = _discontinuousParameterArrangementView;
			hScrollPanelParameters.ScrollContentHeight = _discontinuousParameterArrangementView.Height;
			hScrollPanelParameters.HorizontalScrolling = false;
			hScrollPanelParameters.MouseWheel += hScrollPanelParameters_MouseWheel;

			UpdateTranslations();
		}


		/// <summary>
		/// The log view and the no-data notice are always shown mutually exclusively.
		/// </summary>
		private bool FoundDiscontinuousData
		{
			set
			{
				_foundDiscontinuousData = value;
				if (_foundDiscontinuousData)
				{
					verticalSplitContainer.Visible = true;
					noDataAvailableView.Visible = false;
				}
				else
				{
					verticalSplitContainer.Visible = false;
					noDataAvailableView.Visible = true;
				}
			}
			get { return _foundDiscontinuousData; }
		}

		public BaseDiscontinuous Discontinuous
		{
			get { return _discontinuous; }
			internal set
			{
				// Each new log starts as "no data" until its EntriesAdded delivers a non-empty
				// batch. The old handler is removed so a replaced log cannot flip the view.
				FoundDiscontinuousData = false;
				if (_discontinuous != null)
				{
					_discontinuous.EntriesAdded -= DeviceLog_DiscontinuousLogsEntriesAdded;
				}
				_discontinuous = null;
				_discontinuous = value;
				_logEntriesView.Discontinuous = _discontinuous;

				if (_discontinuous != null)
				{
					_discontinuous.EntriesAdded += DeviceLog_DiscontinuousLogsEntriesAdded;
				}
			}
		}

		/// <summary>
		/// A null list is ignored, so the current event-group filter stays in force.
		/// </summary>
		public void FiltersChanged(List<EventGroupName> entryTypes)
		{
			if (entryTypes != null)
			{
				_logEntriesView.SelectedEventGroups = entryTypes;
			}
		}

		private void CheckPlotViewVisibility()
		{
			// Called from a pool thread in On_logEntry_Selected. Invoke re-enters this method on
			// the UI thread and blocks the caller until it finishes.
			if (InvokeRequired)
			{
				Invoke(new MethodInvoker(CheckPlotViewVisibility));
				return;
			}

			// In this class the lower panel is always collapsed after a selection.
			HidePlotView();
		}

		private void HidePlotView()
		{
			horizontalSplitContainer.Panel2Collapsed = true;
		}


		/// <summary>
		/// Runs from the constructor and from settings change notifications, which may arrive off
		/// the UI thread, hence the marshalling.
		/// </summary>
		private void UpdateTranslations()
		{
			if (InvokeRequired)
			{
				Invoke(new MethodInvoker(UpdateTranslations));
				return;
			}

			parameterSnapShotNoDataAvailable.UpdateTranslation();
			noDataAvailableView.UpdateTranslation();
		}


		/// <summary>
		/// This only ever switches to showing data. Null args or an empty batch leave the view
		/// unchanged.
		/// </summary>
		private void DeviceLog_DiscontinuousLogsEntriesAdded(object sender, DiscontinuousLogEventArgs e)
		{
			if (InvokeRequired)
			{
				// The lambda captures sender and e so the same arguments reach the UI-thread call.
				Invoke(new MethodInvoker(() => DeviceLog_DiscontinuousLogsEntriesAdded(sender, e)));
				return;
			}

			if (e != null)
			{
				if (e.LogEntries != null && e.LogEntries.Length > 0)
				{
					if (FoundDiscontinuousData == false)
					{
						FoundDiscontinuousData = true;
					}
				}
			}
		}

		private void hScrollPanelParameters_MouseWheel(object sender, MouseEventArgs e)
		{
			// Delta is positive when the wheel turns away from the user. One notch of 120 lowers
			// ScrollVPosition by 120 and moves toward the top.
			hScrollPanelParameters.ScrollVPosition -= e.Delta;
		}
		
		void On_logEntry_Selected(object sender, SelectedLogEntryEventArgs selectedLogEntryEventArgs)
		{

			// Stored before the snapshot task starts, so SelectedLogEntry reports the new entry
			// while its snapshot may still be loading.
			_selectedLogEntry = selectedLogEntryEventArgs.SelectedLogEntry;

			// The snapshot is built on a pool thread. The continuation runs on the synchronization
			// context current when the selection event is raised, so this handler must be raised
			// on the UI thread for the visibility changes to be legal.
			var discontinuousInfoShowTask = Task.Factory.StartNew(() => _discontinuousParameterArrangementView.ShowParameterSnapShotTask(Discontinuous,_deviceIdentity, _caratProSingleTubeSystem, selectedLogEntryEventArgs));
			// If ShowParameterSnapShotTask throws, reading t.Result inside this continuation
			// throws an AggregateException instead of returning a bool.
			discontinuousInfoShowTask.ContinueWith(t =>
				{
					// True shows the parameter panel and re-reads the arranged view's height,
					// because the scroll range was last set for the previous snapshot. False shows
					// the per-entry no-data notice instead.
					if (t.Result)
					{
						parameterSnapShotNoDataAvailable.Visible = false;
						hScrollPanelParameters.Visible = true;
						hScrollPanelParameters.ScrollContentHeight = _discontinuousParameterArrangementView.Height;
					}
					else
					{
						hScrollPanelParameters.Visible = false;
						parameterSnapShotNoDataAvailable.Visible = true;
					}
				},TaskScheduler.FromCurrentSynchronizationContext());


			// This runs on a pool thread, so CheckPlotViewVisibility marshals itself back with
			// Invoke.
			Task.Factory.StartNew(CheckPlotViewVisibility);
		}


		/// <summary>
		/// Invalidate(true) also repaints child controls, so panels resized by the splitter redraw
		/// fully.
		/// </summary>
		private void splitContainer_SplitterMoved(object sender, SplitterEventArgs e)
		{
			Invalidate(true);
		}

		private void On_Settings_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
		{
			// Property names arrive as strings, so the Language setting is matched through the
			// enum member's name.
			if (e.PropertyName == EasySetSettings.Language.ToString())
			{
				UpdateTranslations();
			}
		}

		protected override void Dispose(bool disposing)
		{
			// components holds designer-created components. Child controls are disposed by the
			// base class.
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Both verticalSplitContainer and noDataAvailableView fill the whole control, and only
		/// their Visible flags decide which one shows. The split layout starts hidden with the
		/// notice visible. The left pane holds the entry list (minimum 300) and the right pane a
		/// horizontal split (minimum 100). The top panel of that split holds the scroll panel,
		/// which starts hidden, and the per-entry notice. The initial event-group filter is loaded
		/// from the resource file.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DiscontinuousDataView));
			verticalSplitContainer = new SplitContainer();
			_logEntriesView = new LogEntriesView();
			horizontalSplitContainer = new SplitContainer();
			hScrollPanelParameters = new HScrollPanel();
			parameterSnapShotNoDataAvailable = new NoDataAvailableView();
			noDataAvailableView = new NoDataAvailableView();
			((System.ComponentModel.ISupportInitialize)(verticalSplitContainer)).BeginInit();
			verticalSplitContainer.Panel1.SuspendLayout();
			verticalSplitContainer.Panel2.SuspendLayout();
			verticalSplitContainer.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(horizontalSplitContainer)).BeginInit();
			horizontalSplitContainer.Panel1.SuspendLayout();
			horizontalSplitContainer.SuspendLayout();
			SuspendLayout();
			// 
			// verticalSplitContainer
			// 
			verticalSplitContainer.Dock = DockStyle.Fill;
			verticalSplitContainer.Location = new System.Drawing.Point(0, 0);
			verticalSplitContainer.Margin = new Padding(0);
			verticalSplitContainer.Name = "verticalSplitContainer";
			verticalSplitContainer.Panel1.Controls.Add(_logEntriesView);
			verticalSplitContainer.Panel1MinSize = 300;
			verticalSplitContainer.Panel2.Controls.Add(horizontalSplitContainer);
			verticalSplitContainer.Panel2MinSize = 100;
			verticalSplitContainer.Size = new System.Drawing.Size(708, 467);
			verticalSplitContainer.SplitterDistance = 347;
			verticalSplitContainer.SplitterIncrement = 2;
			verticalSplitContainer.TabIndex = 1;
			verticalSplitContainer.Visible = false;
			verticalSplitContainer.SplitterMoved += splitContainer_SplitterMoved;
			// 
			// _logEntriesView
			// 
			_logEntriesView.Dock = DockStyle.Fill;
			_logEntriesView.Location = new System.Drawing.Point(0, 0);
			_logEntriesView.Name = "_logEntriesView";
			_logEntriesView.SelectedEventGroups = ((List<EventGroupName>)(resources.GetObject("_logEntriesView.SelectedEventGroups")));
			_logEntriesView.Size = new System.Drawing.Size(347, 467);
			_logEntriesView.TabIndex = 0;
			// 
			// horizontalSplitContainer
			// 
			horizontalSplitContainer.Dock = DockStyle.Fill;
			horizontalSplitContainer.Location = new System.Drawing.Point(0, 0);
			horizontalSplitContainer.Margin = new Padding(0);
			horizontalSplitContainer.Name = "horizontalSplitContainer";
			horizontalSplitContainer.Orientation = Orientation.Horizontal;
			horizontalSplitContainer.Panel1.Controls.Add(hScrollPanelParameters);
			horizontalSplitContainer.Panel1.Controls.Add(parameterSnapShotNoDataAvailable);
			horizontalSplitContainer.Panel1MinSize = 300;
			horizontalSplitContainer.Size = new System.Drawing.Size(357, 467);
			horizontalSplitContainer.SplitterDistance = 300;
			horizontalSplitContainer.SplitterIncrement = 2;
			horizontalSplitContainer.TabIndex = 1;
			// 
			// hScrollPanelParameters
			// 
			hScrollPanelParameters.BackColor = System.Drawing.Color.FromArgb(242, 242, 242);
			hScrollPanelParameters.Dock = DockStyle.Fill;
			hScrollPanelParameters.HorizontalScrolling = false;
			hScrollPanelParameters.Location = new System.Drawing.Point(0, 0);
			hScrollPanelParameters.Margin = new Padding(0);
			hScrollPanelParameters.Name = "hScrollPanelParameters";
			hScrollPanelParameters.ScrollContent = null;
			hScrollPanelParameters.ScrollContentHeight = 130;
			hScrollPanelParameters.ScrollContentWidth = 357;
			hScrollPanelParameters.ScrollHPosition = 0;
			hScrollPanelParameters.ScrollingActive = true;
			hScrollPanelParameters.ScrollVPosition = 0;
			hScrollPanelParameters.Size = new System.Drawing.Size(357, 300);
			hScrollPanelParameters.SmallHChange = 10;
			hScrollPanelParameters.SmallVChange = 10;
			hScrollPanelParameters.TabIndex = 0;
			hScrollPanelParameters.Visible = false;
			// 
			// parameterSnapShotNoDataAvailable
			// 
			parameterSnapShotNoDataAvailable.Dock = DockStyle.Fill;
			parameterSnapShotNoDataAvailable.Location = new System.Drawing.Point(0, 0);
			parameterSnapShotNoDataAvailable.Name = "parameterSnapShotNoDataAvailable";
			parameterSnapShotNoDataAvailable.Size = new System.Drawing.Size(357, 300);
			parameterSnapShotNoDataAvailable.TabIndex = 0;
			// 
			// noDataAvailableView
			// 
			noDataAvailableView.Dock = DockStyle.Fill;
			noDataAvailableView.Location = new System.Drawing.Point(0, 0);
			noDataAvailableView.Margin = new Padding(0);
			noDataAvailableView.Name = "noDataAvailableView";
			noDataAvailableView.Size = new System.Drawing.Size(708, 467);
			noDataAvailableView.TabIndex = 0;
			// 
			// DiscontinuousDataView
			// 
			AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			AutoScaleMode = AutoScaleMode.Dpi;
			BackColor = System.Drawing.Color.White;
			Controls.Add(verticalSplitContainer);
			Controls.Add(noDataAvailableView);
			Name = "DiscontinuousDataView";
			Size = new System.Drawing.Size(708, 467);
			verticalSplitContainer.Panel1.ResumeLayout(false);
			verticalSplitContainer.Panel2.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(verticalSplitContainer)).EndInit();
			verticalSplitContainer.ResumeLayout(false);
			horizontalSplitContainer.Panel1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(horizontalSplitContainer)).EndInit();
			horizontalSplitContainer.ResumeLayout(false);
			ResumeLayout(false);
		}
	}
}
