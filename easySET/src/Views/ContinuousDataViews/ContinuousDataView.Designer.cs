using System;
using System.ComponentModel;
using DorneMex.LayoutControls;
using DorneMex.LayoutControls.QuatenoScrollBar;
using System.Drawing;
using System.Windows.Forms;
using ExchangeData.Enums;

namespace easySET.Views.ContinuousDataViews
{
    partial class ContinuousDataView
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private IContainer components = null;

        #region Windows Form Designer generated code

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.pnlComboNtime = new System.Windows.Forms.Panel();
            this.timeScale = new easySET.Views.ContinuousDataViews.TimeScale();
            this.pnlHscrollWidthFiller = new System.Windows.Forms.Panel();
            this.continuousViewCombo = new easySET.Views.ContinuousDataViews.ContinuousViewCombo();
            this.pnlAllTopCurves = new System.Windows.Forms.Panel();
            this.curveView1 = new easySET.Views.ContinuousDataViews.CurveView();
            this.pnlTimeAxeAndCurvesTop = new System.Windows.Forms.Panel();
            this.ROI = new easySET.Views.ContinuousDataViews.Roi();
            this.hCurveScrollPanelTop = new DorneMex.LayoutControls.QuatenoScrollBar.HScrollPanel();
            this.pnlEventInfoSnoringTop = new System.Windows.Forms.Panel();
            this.curveEventInfoSnoringTop = new easySET.Views.ContinuousDataViews.CurveEventInfoView();
            this.pnlHscrollWidthFiller15 = new System.Windows.Forms.Panel();
            this.pnlEventInfoHypopneaTop = new System.Windows.Forms.Panel();
            this.curveEventInfoHypopneaTop = new easySET.Views.ContinuousDataViews.CurveEventInfoView();
            this.pnlHscrollWidthFiller13 = new System.Windows.Forms.Panel();
            this.pnlEventInfoObstrApneaTop = new System.Windows.Forms.Panel();
            this.curveEventInfoObstrApneaTop = new easySET.Views.ContinuousDataViews.CurveEventInfoView();
            this.pnlHscrollWidthFiller11 = new System.Windows.Forms.Panel();
            this.pnlEventInfoCentrApneaTop = new System.Windows.Forms.Panel();
            this.curveEventInfoCentrApneaTop = new easySET.Views.ContinuousDataViews.CurveEventInfoView();
            this.pnlHscrollWidthFiller9 = new System.Windows.Forms.Panel();
            this.pnlEventInfoApneaTop = new System.Windows.Forms.Panel();
            this.curveEventInfoApneaTop = new easySET.Views.ContinuousDataViews.CurveEventInfoView();
            this.pnlHscrollWidthFiller7 = new System.Windows.Forms.Panel();
            this.pnlEventInfoDevStateTop = new System.Windows.Forms.Panel();
            this.curveEventInfoDevStateTop = new easySET.Views.ContinuousDataViews.CurveEventInfoView();
            this.pnlHscrollWidthFiller5 = new System.Windows.Forms.Panel();
            this.pnlSetModeInfoView = new System.Windows.Forms.Panel();
            this.curveSetModeInfoViewTop = new easySET.Views.ContinuousDataViews.CurveSetModeInfoView();
            this.pnlHscrollWidthFiller3 = new System.Windows.Forms.Panel();
            this.pnlAllBottomCurves = new System.Windows.Forms.Panel();
            this.curveView2 = new easySET.Views.ContinuousDataViews.CurveView();
            this.pnlTimeAxeAndCurvesBottom = new System.Windows.Forms.Panel();
            this.hCurveScrollPanelBottom = new DorneMex.LayoutControls.QuatenoScrollBar.HScrollPanel();
            this.pnlEventInfoSnoringRoi = new System.Windows.Forms.Panel();
            this.curveEventInfoSnoringRoi = new easySET.Views.ContinuousDataViews.CurveEventInfoView();
            this.pnlHscrollWidthFiller16 = new System.Windows.Forms.Panel();
            this.pnlEventInfoHypopneaRoi = new System.Windows.Forms.Panel();
            this.curveEventInfoHypopneaRoi = new easySET.Views.ContinuousDataViews.CurveEventInfoView();
            this.pnlHscrollWidthFiller14 = new System.Windows.Forms.Panel();
            this.pnlEventInfoObstrApneaRoi = new System.Windows.Forms.Panel();
            this.curveEventInfoObstrApneaRoi = new easySET.Views.ContinuousDataViews.CurveEventInfoView();
            this.pnlHscrollWidthFiller12 = new System.Windows.Forms.Panel();
            this.pnlEventInfoCentrApneaRoi = new System.Windows.Forms.Panel();
            this.curveEventInfoCentrApneaRoi = new easySET.Views.ContinuousDataViews.CurveEventInfoView();
            this.pnlHscrollWidthFiller10 = new System.Windows.Forms.Panel();
            this.pnlEventInfoApneaRoi = new System.Windows.Forms.Panel();
            this.curveEventInfoApneaRoi = new easySET.Views.ContinuousDataViews.CurveEventInfoView();
            this.pnlHscrollWidthFiller8 = new System.Windows.Forms.Panel();
            this.pnlEventInfoDevStateRoi = new System.Windows.Forms.Panel();
            this.curveEventInfoDevStateRoi = new easySET.Views.ContinuousDataViews.CurveEventInfoView();
            this.pnlHscrollWidthFiller6 = new System.Windows.Forms.Panel();
            this.pnlSetModeInfoViewRoi = new System.Windows.Forms.Panel();
            this.curveSetModeInfoViewRoi = new easySET.Views.ContinuousDataViews.CurveSetModeInfoView();
            this.pnlHscrollWidthFiller4 = new System.Windows.Forms.Panel();
            this.pnlTimeAxeROIView = new System.Windows.Forms.Panel();
            this.timeScaleRoi = new easySET.Views.ContinuousDataViews.TimeScale();
            this.pnlRoiViewTouch = new easySET.Views.ContinuousDataViews.RoiViewTouchPanel();
            this.pnlHscrollWidthFiller2 = new System.Windows.Forms.Panel();
            this._pnlAllVisibleContent = new System.Windows.Forms.Panel();
            this.CalendarDayView = new easySET.Views.Calendar.Calendar();
            this._headLine = new easySET.Views.ContinuousDataViews.HeadLine();
            this.white3DBox1 = new DorneMex.LayoutControls.White3DBox();
            this._hCaptionContainerCalendar = new DorneMex.LayoutControls.QuatenoCaptionContainer.HCaptionContainer();
            this.hCalScrollPanel = new DorneMex.LayoutControls.QuatenoScrollBar.HScrollPanel();
            this._hCaptionContainerKey = new DorneMex.LayoutControls.QuatenoCaptionContainer.HCaptionContainer();
            this._setsKeyContent = new easySET.Views.Calendar.SetsKeyContent();
            this._noDataAvailableView = new easySET.Views.ContinuousDataViews.NoDataAvailableView();
            this.pnlComboNtime.SuspendLayout();
            this.pnlAllTopCurves.SuspendLayout();
            this.pnlTimeAxeAndCurvesTop.SuspendLayout();
            this.pnlEventInfoSnoringTop.SuspendLayout();
            this.pnlEventInfoHypopneaTop.SuspendLayout();
            this.pnlEventInfoObstrApneaTop.SuspendLayout();
            this.pnlEventInfoCentrApneaTop.SuspendLayout();
            this.pnlEventInfoApneaTop.SuspendLayout();
            this.pnlEventInfoDevStateTop.SuspendLayout();
            this.pnlSetModeInfoView.SuspendLayout();
            this.pnlAllBottomCurves.SuspendLayout();
            this.pnlTimeAxeAndCurvesBottom.SuspendLayout();
            this.pnlEventInfoSnoringRoi.SuspendLayout();
            this.pnlEventInfoHypopneaRoi.SuspendLayout();
            this.pnlEventInfoObstrApneaRoi.SuspendLayout();
            this.pnlEventInfoCentrApneaRoi.SuspendLayout();
            this.pnlEventInfoApneaRoi.SuspendLayout();
            this.pnlEventInfoDevStateRoi.SuspendLayout();
            this.pnlSetModeInfoViewRoi.SuspendLayout();
            this.pnlTimeAxeROIView.SuspendLayout();
            this._pnlAllVisibleContent.SuspendLayout();
            this.white3DBox1.PanelContent.SuspendLayout();
            this.white3DBox1.SuspendLayout();
            this._hCaptionContainerCalendar.PanelContent.SuspendLayout();
            this._hCaptionContainerCalendar.SuspendLayout();
            this._hCaptionContainerKey.PanelContent.SuspendLayout();
            this._hCaptionContainerKey.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlComboNtime
            // 
            this.pnlComboNtime.Controls.Add(this.timeScale);
            this.pnlComboNtime.Controls.Add(this.pnlHscrollWidthFiller);
            this.pnlComboNtime.Controls.Add(this.continuousViewCombo);
            this.pnlComboNtime.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlComboNtime.Location = new System.Drawing.Point(0, 0);
            this.pnlComboNtime.Margin = new System.Windows.Forms.Padding(0);
            this.pnlComboNtime.Name = "pnlComboNtime";
            this.pnlComboNtime.Size = new System.Drawing.Size(743, 43);
            this.pnlComboNtime.TabIndex = 6;
            // 
            // timeScale
            // 
            this.timeScale.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(102)))), ((int)(((byte)(102)))));
            this.timeScale.Dock = System.Windows.Forms.DockStyle.Fill;
            this.timeScale.IndentTimeScale = true;
            this.timeScale.Location = new System.Drawing.Point(200, 0);
            this.timeScale.Margin = new System.Windows.Forms.Padding(0);
            this.timeScale.MinimumSize = new System.Drawing.Size(0, 43);
            this.timeScale.Name = "timeScale";
            this.timeScale.Size = new System.Drawing.Size(525, 43);
            this.timeScale.TabIndex = 5;
            this.timeScale.CenterTimeChanged += new System.EventHandler<TimeChangedEventArgs>(this.On_TimeScale_CenterTimeChanged);
            this.timeScale.Resize += new System.EventHandler(this.On_timeScale_Resize);
            // 
            // pnlHscrollWidthFiller
            // 
            this.pnlHscrollWidthFiller.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(44)))), ((int)(((byte)(44)))), ((int)(((byte)(44)))));
            this.pnlHscrollWidthFiller.Dock = System.Windows.Forms.DockStyle.Right;
            this.pnlHscrollWidthFiller.Location = new System.Drawing.Point(725, 0);
            this.pnlHscrollWidthFiller.Margin = new System.Windows.Forms.Padding(0);
            this.pnlHscrollWidthFiller.Name = "pnlHscrollWidthFiller";
            this.pnlHscrollWidthFiller.Size = new System.Drawing.Size(18, 43);
            this.pnlHscrollWidthFiller.TabIndex = 6;
            // 
            // continuousViewCombo
            // 
            this.continuousViewCombo.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(44)))), ((int)(((byte)(44)))), ((int)(((byte)(44)))));
            this.continuousViewCombo.Dock = System.Windows.Forms.DockStyle.Left;
            this.continuousViewCombo.Font = new System.Drawing.Font("Segoe UI", 9.75F);
            this.continuousViewCombo.Location = new System.Drawing.Point(0, 0);
            this.continuousViewCombo.Margin = new System.Windows.Forms.Padding(0);
            this.continuousViewCombo.MinimumSize = new System.Drawing.Size(0, 26);
            this.continuousViewCombo.Name = "continuousViewCombo";
            this.continuousViewCombo.Size = new System.Drawing.Size(200, 43);
            this.continuousViewCombo.TabIndex = 0;
            // 
            // pnlAllTopCurves
            // 
            this.pnlAllTopCurves.Controls.Add(this.curveView1);
            this.pnlAllTopCurves.Location = new System.Drawing.Point(437, 604);
            this.pnlAllTopCurves.Name = "pnlAllTopCurves";
            this.pnlAllTopCurves.Size = new System.Drawing.Size(531, 82);
            this.pnlAllTopCurves.TabIndex = 11;
            // 
            // curveView1
            // 
            this.curveView1.AutoFitYscale = false;
            this.curveView1.BackColor = System.Drawing.Color.White;
            this.curveView1.Dock = System.Windows.Forms.DockStyle.Top;
            this.curveView1.LeftPanelWidth = 200;
            this.curveView1.Location = new System.Drawing.Point(0, 0);
            this.curveView1.Margin = new System.Windows.Forms.Padding(0);
            this.curveView1.MinimumSize = new System.Drawing.Size(0, 50);
            this.curveView1.Name = "curveView1";
            this.curveView1.ShowDemoValues = true;
            this.curveView1.Size = new System.Drawing.Size(531, 73);
            this.curveView1.TabIndex = 8;
            this.curveView1.VisibleCurveDataUnit = null;
            this.curveView1.VisibleTimeSpan = System.TimeSpan.Parse("1.00:00:00");
            // 
            // pnlTimeAxeAndCurvesTop
            // 
            this.pnlTimeAxeAndCurvesTop.BackColor = System.Drawing.Color.Transparent;
            this.pnlTimeAxeAndCurvesTop.Controls.Add(this.ROI);
            this.pnlTimeAxeAndCurvesTop.Controls.Add(this.hCurveScrollPanelTop);
            this.pnlTimeAxeAndCurvesTop.Controls.Add(this.pnlEventInfoSnoringTop);
            this.pnlTimeAxeAndCurvesTop.Controls.Add(this.pnlEventInfoHypopneaTop);
            this.pnlTimeAxeAndCurvesTop.Controls.Add(this.pnlEventInfoObstrApneaTop);
            this.pnlTimeAxeAndCurvesTop.Controls.Add(this.pnlEventInfoCentrApneaTop);
            this.pnlTimeAxeAndCurvesTop.Controls.Add(this.pnlEventInfoApneaTop);
            this.pnlTimeAxeAndCurvesTop.Controls.Add(this.pnlEventInfoDevStateTop);
            this.pnlTimeAxeAndCurvesTop.Controls.Add(this.pnlSetModeInfoView);
            this.pnlTimeAxeAndCurvesTop.Controls.Add(this.pnlComboNtime);
            this.pnlTimeAxeAndCurvesTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlTimeAxeAndCurvesTop.Location = new System.Drawing.Point(235, 23);
            this.pnlTimeAxeAndCurvesTop.MinimumSize = new System.Drawing.Size(50, 105);
            this.pnlTimeAxeAndCurvesTop.Name = "pnlTimeAxeAndCurvesTop";
            this.pnlTimeAxeAndCurvesTop.Size = new System.Drawing.Size(743, 276);
            this.pnlTimeAxeAndCurvesTop.TabIndex = 12;
            this.pnlTimeAxeAndCurvesTop.Resize += new System.EventHandler(this.On_pnlTimeAxeAndCurvesTop_Resize);
            // 
            // ROI
            // 
            this.ROI.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)));
            this.ROI.BackColor = System.Drawing.Color.Transparent;
            this.ROI.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.ROI.Location = new System.Drawing.Point(418, 0);
            this.ROI.Margin = new System.Windows.Forms.Padding(0);
            this.ROI.MinimumSize = new System.Drawing.Size(20, 100);
            this.ROI.Name = "ROI";
            this.ROI.Size = new System.Drawing.Size(98, 276);
            this.ROI.TabIndex = 14;
            // 
            // hCurveScrollPanelTop
            // 
            this.hCurveScrollPanelTop.BackColor = System.Drawing.Color.White;
            this.hCurveScrollPanelTop.Dock = System.Windows.Forms.DockStyle.Fill;
            this.hCurveScrollPanelTop.HorizontalScrolling = false;
            this.hCurveScrollPanelTop.Location = new System.Drawing.Point(0, 183);
            this.hCurveScrollPanelTop.Margin = new System.Windows.Forms.Padding(0);
            this.hCurveScrollPanelTop.Name = "hCurveScrollPanelTop";
            this.hCurveScrollPanelTop.ScrollContent = null;
            this.hCurveScrollPanelTop.ScrollContentHeight = 130;
            this.hCurveScrollPanelTop.ScrollContentWidth = 725;
            this.hCurveScrollPanelTop.ScrollHPosition = 0;
            this.hCurveScrollPanelTop.ScrollingActive = true;
            this.hCurveScrollPanelTop.ScrollVPosition = 0;
            this.hCurveScrollPanelTop.Size = new System.Drawing.Size(743, 93);
            this.hCurveScrollPanelTop.SmallHChange = 10;
            this.hCurveScrollPanelTop.SmallVChange = 10;
            this.hCurveScrollPanelTop.TabIndex = 9;
            // 
            // pnlEventInfoSnoringTop
            // 
            this.pnlEventInfoSnoringTop.Controls.Add(this.curveEventInfoSnoringTop);
            this.pnlEventInfoSnoringTop.Controls.Add(this.pnlHscrollWidthFiller15);
            this.pnlEventInfoSnoringTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlEventInfoSnoringTop.Location = new System.Drawing.Point(0, 163);
            this.pnlEventInfoSnoringTop.MinimumSize = new System.Drawing.Size(0, 20);
            this.pnlEventInfoSnoringTop.Name = "pnlEventInfoSnoringTop";
            this.pnlEventInfoSnoringTop.Size = new System.Drawing.Size(743, 20);
            this.pnlEventInfoSnoringTop.TabIndex = 22;
            this.pnlEventInfoSnoringTop.Visible = false;
            // 
            // curveEventInfoSnoringTop
            // 
            this.curveEventInfoSnoringTop.BackColor = System.Drawing.Color.White;
            this.curveEventInfoSnoringTop.Dock = System.Windows.Forms.DockStyle.Fill;
            this.curveEventInfoSnoringTop.EventDataName = ExchangeData.Enums.DataName.EVE_ResultOfMedData_Human_MASK_IsItSnoring;
            this.curveEventInfoSnoringTop.LeftPanelWidth = 200;
            this.curveEventInfoSnoringTop.Location = new System.Drawing.Point(0, 0);
            this.curveEventInfoSnoringTop.Margin = new System.Windows.Forms.Padding(0);
            this.curveEventInfoSnoringTop.MinimumSize = new System.Drawing.Size(0, 20);
            this.curveEventInfoSnoringTop.Name = "curveEventInfoSnoringTop";
            this.curveEventInfoSnoringTop.Size = new System.Drawing.Size(725, 20);
            this.curveEventInfoSnoringTop.TabIndex = 0;
            // 
            // pnlHscrollWidthFiller15
            // 
            this.pnlHscrollWidthFiller15.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(44)))), ((int)(((byte)(44)))), ((int)(((byte)(44)))));
            this.pnlHscrollWidthFiller15.Dock = System.Windows.Forms.DockStyle.Right;
            this.pnlHscrollWidthFiller15.Location = new System.Drawing.Point(725, 0);
            this.pnlHscrollWidthFiller15.Margin = new System.Windows.Forms.Padding(0);
            this.pnlHscrollWidthFiller15.Name = "pnlHscrollWidthFiller15";
            this.pnlHscrollWidthFiller15.Size = new System.Drawing.Size(18, 20);
            this.pnlHscrollWidthFiller15.TabIndex = 8;
            // 
            // pnlEventInfoHypopneaTop
            // 
            this.pnlEventInfoHypopneaTop.Controls.Add(this.curveEventInfoHypopneaTop);
            this.pnlEventInfoHypopneaTop.Controls.Add(this.pnlHscrollWidthFiller13);
            this.pnlEventInfoHypopneaTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlEventInfoHypopneaTop.Location = new System.Drawing.Point(0, 143);
            this.pnlEventInfoHypopneaTop.MinimumSize = new System.Drawing.Size(0, 20);
            this.pnlEventInfoHypopneaTop.Name = "pnlEventInfoHypopneaTop";
            this.pnlEventInfoHypopneaTop.Size = new System.Drawing.Size(743, 20);
            this.pnlEventInfoHypopneaTop.TabIndex = 21;
            this.pnlEventInfoHypopneaTop.Visible = false;
            // 
            // curveEventInfoHypopneaTop
            // 
            this.curveEventInfoHypopneaTop.BackColor = System.Drawing.Color.White;
            this.curveEventInfoHypopneaTop.Dock = System.Windows.Forms.DockStyle.Fill;
            this.curveEventInfoHypopneaTop.EventDataName = ExchangeData.Enums.DataName.EVE_ResultOfMedData_Human_MASK_FlowLimHipCount;
            this.curveEventInfoHypopneaTop.LeftPanelWidth = 200;
            this.curveEventInfoHypopneaTop.Location = new System.Drawing.Point(0, 0);
            this.curveEventInfoHypopneaTop.Margin = new System.Windows.Forms.Padding(0);
            this.curveEventInfoHypopneaTop.MinimumSize = new System.Drawing.Size(0, 20);
            this.curveEventInfoHypopneaTop.Name = "curveEventInfoHypopneaTop";
            this.curveEventInfoHypopneaTop.Size = new System.Drawing.Size(725, 20);
            this.curveEventInfoHypopneaTop.TabIndex = 0;
            // 
            // pnlHscrollWidthFiller13
            // 
            this.pnlHscrollWidthFiller13.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(44)))), ((int)(((byte)(44)))), ((int)(((byte)(44)))));
            this.pnlHscrollWidthFiller13.Dock = System.Windows.Forms.DockStyle.Right;
            this.pnlHscrollWidthFiller13.Location = new System.Drawing.Point(725, 0);
            this.pnlHscrollWidthFiller13.Margin = new System.Windows.Forms.Padding(0);
            this.pnlHscrollWidthFiller13.Name = "pnlHscrollWidthFiller13";
            this.pnlHscrollWidthFiller13.Size = new System.Drawing.Size(18, 20);
            this.pnlHscrollWidthFiller13.TabIndex = 8;
            // 
            // pnlEventInfoObstrApneaTop
            // 
            this.pnlEventInfoObstrApneaTop.Controls.Add(this.curveEventInfoObstrApneaTop);
            this.pnlEventInfoObstrApneaTop.Controls.Add(this.pnlHscrollWidthFiller11);
            this.pnlEventInfoObstrApneaTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlEventInfoObstrApneaTop.Location = new System.Drawing.Point(0, 123);
            this.pnlEventInfoObstrApneaTop.MinimumSize = new System.Drawing.Size(0, 20);
            this.pnlEventInfoObstrApneaTop.Name = "pnlEventInfoObstrApneaTop";
            this.pnlEventInfoObstrApneaTop.Size = new System.Drawing.Size(743, 20);
            this.pnlEventInfoObstrApneaTop.TabIndex = 20;
            this.pnlEventInfoObstrApneaTop.Visible = false;
            // 
            // curveEventInfoObstrApneaTop
            // 
            this.curveEventInfoObstrApneaTop.BackColor = System.Drawing.Color.White;
            this.curveEventInfoObstrApneaTop.Dock = System.Windows.Forms.DockStyle.Fill;
            this.curveEventInfoObstrApneaTop.EventDataName = ExchangeData.Enums.DataName.EVE_ResultOfMedData_Human_MASK_ObstrApneaCount;
            this.curveEventInfoObstrApneaTop.LeftPanelWidth = 200;
            this.curveEventInfoObstrApneaTop.Location = new System.Drawing.Point(0, 0);
            this.curveEventInfoObstrApneaTop.Margin = new System.Windows.Forms.Padding(0);
            this.curveEventInfoObstrApneaTop.MinimumSize = new System.Drawing.Size(0, 20);
            this.curveEventInfoObstrApneaTop.Name = "curveEventInfoObstrApneaTop";
            this.curveEventInfoObstrApneaTop.Size = new System.Drawing.Size(725, 20);
            this.curveEventInfoObstrApneaTop.TabIndex = 0;
            // 
            // pnlHscrollWidthFiller11
            // 
            this.pnlHscrollWidthFiller11.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(44)))), ((int)(((byte)(44)))), ((int)(((byte)(44)))));
            this.pnlHscrollWidthFiller11.Dock = System.Windows.Forms.DockStyle.Right;
            this.pnlHscrollWidthFiller11.Location = new System.Drawing.Point(725, 0);
            this.pnlHscrollWidthFiller11.Margin = new System.Windows.Forms.Padding(0);
            this.pnlHscrollWidthFiller11.Name = "pnlHscrollWidthFiller11";
            this.pnlHscrollWidthFiller11.Size = new System.Drawing.Size(18, 20);
            this.pnlHscrollWidthFiller11.TabIndex = 8;
            // 
            // pnlEventInfoCentrApneaTop
            // 
            this.pnlEventInfoCentrApneaTop.Controls.Add(this.curveEventInfoCentrApneaTop);
            this.pnlEventInfoCentrApneaTop.Controls.Add(this.pnlHscrollWidthFiller9);
            this.pnlEventInfoCentrApneaTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlEventInfoCentrApneaTop.Location = new System.Drawing.Point(0, 103);
            this.pnlEventInfoCentrApneaTop.MinimumSize = new System.Drawing.Size(0, 20);
            this.pnlEventInfoCentrApneaTop.Name = "pnlEventInfoCentrApneaTop";
            this.pnlEventInfoCentrApneaTop.Size = new System.Drawing.Size(743, 20);
            this.pnlEventInfoCentrApneaTop.TabIndex = 19;
            this.pnlEventInfoCentrApneaTop.Visible = false;
            // 
            // curveEventInfoCentrApneaTop
            // 
            this.curveEventInfoCentrApneaTop.BackColor = System.Drawing.Color.White;
            this.curveEventInfoCentrApneaTop.Dock = System.Windows.Forms.DockStyle.Fill;
            this.curveEventInfoCentrApneaTop.EventDataName = ExchangeData.Enums.DataName.EVE_ResultOfMedData_Human_MASK_CentrApneaCount;
            this.curveEventInfoCentrApneaTop.LeftPanelWidth = 200;
            this.curveEventInfoCentrApneaTop.Location = new System.Drawing.Point(0, 0);
            this.curveEventInfoCentrApneaTop.Margin = new System.Windows.Forms.Padding(0);
            this.curveEventInfoCentrApneaTop.MinimumSize = new System.Drawing.Size(0, 20);
            this.curveEventInfoCentrApneaTop.Name = "curveEventInfoCentrApneaTop";
            this.curveEventInfoCentrApneaTop.Size = new System.Drawing.Size(725, 20);
            this.curveEventInfoCentrApneaTop.TabIndex = 0;
            // 
            // pnlHscrollWidthFiller9
            // 
            this.pnlHscrollWidthFiller9.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(44)))), ((int)(((byte)(44)))), ((int)(((byte)(44)))));
            this.pnlHscrollWidthFiller9.Dock = System.Windows.Forms.DockStyle.Right;
            this.pnlHscrollWidthFiller9.Location = new System.Drawing.Point(725, 0);
            this.pnlHscrollWidthFiller9.Margin = new System.Windows.Forms.Padding(0);
            this.pnlHscrollWidthFiller9.Name = "pnlHscrollWidthFiller9";
            this.pnlHscrollWidthFiller9.Size = new System.Drawing.Size(18, 20);
            this.pnlHscrollWidthFiller9.TabIndex = 8;
            // 
            // pnlEventInfoApneaTop
            // 
            this.pnlEventInfoApneaTop.Controls.Add(this.curveEventInfoApneaTop);
            this.pnlEventInfoApneaTop.Controls.Add(this.pnlHscrollWidthFiller7);
            this.pnlEventInfoApneaTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlEventInfoApneaTop.Location = new System.Drawing.Point(0, 83);
            this.pnlEventInfoApneaTop.MinimumSize = new System.Drawing.Size(0, 20);
            this.pnlEventInfoApneaTop.Name = "pnlEventInfoApneaTop";
            this.pnlEventInfoApneaTop.Size = new System.Drawing.Size(743, 20);
            this.pnlEventInfoApneaTop.TabIndex = 18;
            this.pnlEventInfoApneaTop.Visible = false;
            // 
            // curveEventInfoApneaTop
            // 
            this.curveEventInfoApneaTop.BackColor = System.Drawing.Color.White;
            this.curveEventInfoApneaTop.Dock = System.Windows.Forms.DockStyle.Fill;
            this.curveEventInfoApneaTop.EventDataName = ExchangeData.Enums.DataName.EVE_ResultOfMedData_Human_MASK_ApneaCount;
            this.curveEventInfoApneaTop.LeftPanelWidth = 200;
            this.curveEventInfoApneaTop.Location = new System.Drawing.Point(0, 0);
            this.curveEventInfoApneaTop.Margin = new System.Windows.Forms.Padding(0);
            this.curveEventInfoApneaTop.MinimumSize = new System.Drawing.Size(0, 20);
            this.curveEventInfoApneaTop.Name = "curveEventInfoApneaTop";
            this.curveEventInfoApneaTop.Size = new System.Drawing.Size(725, 20);
            this.curveEventInfoApneaTop.TabIndex = 0;
            // 
            // pnlHscrollWidthFiller7
            // 
            this.pnlHscrollWidthFiller7.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(44)))), ((int)(((byte)(44)))), ((int)(((byte)(44)))));
            this.pnlHscrollWidthFiller7.Dock = System.Windows.Forms.DockStyle.Right;
            this.pnlHscrollWidthFiller7.Location = new System.Drawing.Point(725, 0);
            this.pnlHscrollWidthFiller7.Margin = new System.Windows.Forms.Padding(0);
            this.pnlHscrollWidthFiller7.Name = "pnlHscrollWidthFiller7";
            this.pnlHscrollWidthFiller7.Size = new System.Drawing.Size(18, 20);
            this.pnlHscrollWidthFiller7.TabIndex = 8;
            // 
            // pnlEventInfoDevStateTop
            // 
            this.pnlEventInfoDevStateTop.Controls.Add(this.curveEventInfoDevStateTop);
            this.pnlEventInfoDevStateTop.Controls.Add(this.pnlHscrollWidthFiller5);
            this.pnlEventInfoDevStateTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlEventInfoDevStateTop.Location = new System.Drawing.Point(0, 63);
            this.pnlEventInfoDevStateTop.MinimumSize = new System.Drawing.Size(0, 20);
            this.pnlEventInfoDevStateTop.Name = "pnlEventInfoDevStateTop";
            this.pnlEventInfoDevStateTop.Size = new System.Drawing.Size(743, 20);
            this.pnlEventInfoDevStateTop.TabIndex = 17;
            this.pnlEventInfoDevStateTop.Visible = false;
            // 
            // curveEventInfoDevStateTop
            // 
            this.curveEventInfoDevStateTop.BackColor = System.Drawing.Color.White;
            this.curveEventInfoDevStateTop.Dock = System.Windows.Forms.DockStyle.Fill;
            this.curveEventInfoDevStateTop.EventDataName = ExchangeData.Enums.DataName.EVE_ResultOfMedData_Human_DEVICE_SystemState;
            this.curveEventInfoDevStateTop.LeftPanelWidth = 200;
            this.curveEventInfoDevStateTop.Location = new System.Drawing.Point(0, 0);
            this.curveEventInfoDevStateTop.Margin = new System.Windows.Forms.Padding(0);
            this.curveEventInfoDevStateTop.MinimumSize = new System.Drawing.Size(0, 20);
            this.curveEventInfoDevStateTop.Name = "curveEventInfoDevStateTop";
            this.curveEventInfoDevStateTop.Size = new System.Drawing.Size(725, 20);
            this.curveEventInfoDevStateTop.TabIndex = 0;
            // 
            // pnlHscrollWidthFiller5
            // 
            this.pnlHscrollWidthFiller5.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(44)))), ((int)(((byte)(44)))), ((int)(((byte)(44)))));
            this.pnlHscrollWidthFiller5.Dock = System.Windows.Forms.DockStyle.Right;
            this.pnlHscrollWidthFiller5.Location = new System.Drawing.Point(725, 0);
            this.pnlHscrollWidthFiller5.Margin = new System.Windows.Forms.Padding(0);
            this.pnlHscrollWidthFiller5.Name = "pnlHscrollWidthFiller5";
            this.pnlHscrollWidthFiller5.Size = new System.Drawing.Size(18, 20);
            this.pnlHscrollWidthFiller5.TabIndex = 8;
            // 
            // pnlSetModeInfoView
            // 
            this.pnlSetModeInfoView.Controls.Add(this.curveSetModeInfoViewTop);
            this.pnlSetModeInfoView.Controls.Add(this.pnlHscrollWidthFiller3);
            this.pnlSetModeInfoView.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlSetModeInfoView.Location = new System.Drawing.Point(0, 43);
            this.pnlSetModeInfoView.MinimumSize = new System.Drawing.Size(0, 20);
            this.pnlSetModeInfoView.Name = "pnlSetModeInfoView";
            this.pnlSetModeInfoView.Size = new System.Drawing.Size(743, 20);
            this.pnlSetModeInfoView.TabIndex = 16;
            // 
            // curveSetModeInfoViewTop
            // 
            this.curveSetModeInfoViewTop.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(117)))), ((int)(((byte)(157)))), ((int)(((byte)(255)))));
            this.curveSetModeInfoViewTop.Dock = System.Windows.Forms.DockStyle.Fill;
            this.curveSetModeInfoViewTop.LeftPanelWidth = 200;
            this.curveSetModeInfoViewTop.Location = new System.Drawing.Point(0, 0);
            this.curveSetModeInfoViewTop.Margin = new System.Windows.Forms.Padding(0);
            this.curveSetModeInfoViewTop.MinimumSize = new System.Drawing.Size(0, 20);
            this.curveSetModeInfoViewTop.Name = "curveSetModeInfoViewTop";
            this.curveSetModeInfoViewTop.ShowSetName = false;
            this.curveSetModeInfoViewTop.Size = new System.Drawing.Size(725, 20);
            this.curveSetModeInfoViewTop.TabIndex = 15;
            // 
            // pnlHscrollWidthFiller3
            // 
            this.pnlHscrollWidthFiller3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(44)))), ((int)(((byte)(44)))), ((int)(((byte)(44)))));
            this.pnlHscrollWidthFiller3.Dock = System.Windows.Forms.DockStyle.Right;
            this.pnlHscrollWidthFiller3.Location = new System.Drawing.Point(725, 0);
            this.pnlHscrollWidthFiller3.Margin = new System.Windows.Forms.Padding(0);
            this.pnlHscrollWidthFiller3.Name = "pnlHscrollWidthFiller3";
            this.pnlHscrollWidthFiller3.Size = new System.Drawing.Size(18, 20);
            this.pnlHscrollWidthFiller3.TabIndex = 7;
            // 
            // pnlAllBottomCurves
            // 
            this.pnlAllBottomCurves.BackColor = System.Drawing.Color.Transparent;
            this.pnlAllBottomCurves.Controls.Add(this.curveView2);
            this.pnlAllBottomCurves.Location = new System.Drawing.Point(435, 692);
            this.pnlAllBottomCurves.Name = "pnlAllBottomCurves";
            this.pnlAllBottomCurves.Size = new System.Drawing.Size(531, 86);
            this.pnlAllBottomCurves.TabIndex = 13;
            // 
            // curveView2
            // 
            this.curveView2.AutoFitYscale = false;
            this.curveView2.BackColor = System.Drawing.Color.White;
            this.curveView2.Dock = System.Windows.Forms.DockStyle.Top;
            this.curveView2.LeftPanelWidth = 200;
            this.curveView2.Location = new System.Drawing.Point(0, 0);
            this.curveView2.Margin = new System.Windows.Forms.Padding(0);
            this.curveView2.MinimumSize = new System.Drawing.Size(0, 50);
            this.curveView2.Name = "curveView2";
            this.curveView2.ShowDemoValues = true;
            this.curveView2.Size = new System.Drawing.Size(531, 74);
            this.curveView2.TabIndex = 0;
            this.curveView2.VisibleCurveDataUnit = null;
            this.curveView2.VisibleTimeSpan = System.TimeSpan.Parse("1.00:00:00");
            // 
            // pnlTimeAxeAndCurvesBottom
            // 
            this.pnlTimeAxeAndCurvesBottom.BackColor = System.Drawing.Color.Transparent;
            this.pnlTimeAxeAndCurvesBottom.Controls.Add(this.hCurveScrollPanelBottom);
            this.pnlTimeAxeAndCurvesBottom.Controls.Add(this.pnlEventInfoSnoringRoi);
            this.pnlTimeAxeAndCurvesBottom.Controls.Add(this.pnlEventInfoHypopneaRoi);
            this.pnlTimeAxeAndCurvesBottom.Controls.Add(this.pnlEventInfoObstrApneaRoi);
            this.pnlTimeAxeAndCurvesBottom.Controls.Add(this.pnlEventInfoCentrApneaRoi);
            this.pnlTimeAxeAndCurvesBottom.Controls.Add(this.pnlEventInfoApneaRoi);
            this.pnlTimeAxeAndCurvesBottom.Controls.Add(this.pnlEventInfoDevStateRoi);
            this.pnlTimeAxeAndCurvesBottom.Controls.Add(this.pnlSetModeInfoViewRoi);
            this.pnlTimeAxeAndCurvesBottom.Controls.Add(this.pnlTimeAxeROIView);
            this.pnlTimeAxeAndCurvesBottom.Location = new System.Drawing.Point(237, 326);
            this.pnlTimeAxeAndCurvesBottom.MinimumSize = new System.Drawing.Size(50, 105);
            this.pnlTimeAxeAndCurvesBottom.Name = "pnlTimeAxeAndCurvesBottom";
            this.pnlTimeAxeAndCurvesBottom.Size = new System.Drawing.Size(738, 261);
            this.pnlTimeAxeAndCurvesBottom.TabIndex = 14;
            // 
            // hCurveScrollPanelBottom
            // 
            this.hCurveScrollPanelBottom.BackColor = System.Drawing.Color.White;
            this.hCurveScrollPanelBottom.Dock = System.Windows.Forms.DockStyle.Fill;
            this.hCurveScrollPanelBottom.HorizontalScrolling = false;
            this.hCurveScrollPanelBottom.Location = new System.Drawing.Point(0, 183);
            this.hCurveScrollPanelBottom.Margin = new System.Windows.Forms.Padding(0);
            this.hCurveScrollPanelBottom.Name = "hCurveScrollPanelBottom";
            this.hCurveScrollPanelBottom.ScrollContent = null;
            this.hCurveScrollPanelBottom.ScrollContentHeight = 130;
            this.hCurveScrollPanelBottom.ScrollContentWidth = 720;
            this.hCurveScrollPanelBottom.ScrollHPosition = 0;
            this.hCurveScrollPanelBottom.ScrollingActive = true;
            this.hCurveScrollPanelBottom.ScrollVPosition = 0;
            this.hCurveScrollPanelBottom.Size = new System.Drawing.Size(738, 78);
            this.hCurveScrollPanelBottom.SmallHChange = 10;
            this.hCurveScrollPanelBottom.SmallVChange = 10;
            this.hCurveScrollPanelBottom.TabIndex = 1;
            // 
            // pnlEventInfoSnoringRoi
            // 
            this.pnlEventInfoSnoringRoi.Controls.Add(this.curveEventInfoSnoringRoi);
            this.pnlEventInfoSnoringRoi.Controls.Add(this.pnlHscrollWidthFiller16);
            this.pnlEventInfoSnoringRoi.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlEventInfoSnoringRoi.Location = new System.Drawing.Point(0, 163);
            this.pnlEventInfoSnoringRoi.MinimumSize = new System.Drawing.Size(0, 20);
            this.pnlEventInfoSnoringRoi.Name = "pnlEventInfoSnoringRoi";
            this.pnlEventInfoSnoringRoi.Size = new System.Drawing.Size(738, 20);
            this.pnlEventInfoSnoringRoi.TabIndex = 23;
            this.pnlEventInfoSnoringRoi.Visible = false;
            // 
            // curveEventInfoSnoringRoi
            // 
            this.curveEventInfoSnoringRoi.BackColor = System.Drawing.Color.White;
            this.curveEventInfoSnoringRoi.Dock = System.Windows.Forms.DockStyle.Fill;
            this.curveEventInfoSnoringRoi.EventDataName = ExchangeData.Enums.DataName.EVE_ResultOfMedData_Human_MASK_IsItSnoring;
            this.curveEventInfoSnoringRoi.LeftPanelWidth = 200;
            this.curveEventInfoSnoringRoi.Location = new System.Drawing.Point(0, 0);
            this.curveEventInfoSnoringRoi.Margin = new System.Windows.Forms.Padding(0);
            this.curveEventInfoSnoringRoi.MinimumSize = new System.Drawing.Size(0, 20);
            this.curveEventInfoSnoringRoi.Name = "curveEventInfoSnoringRoi";
            this.curveEventInfoSnoringRoi.Size = new System.Drawing.Size(720, 20);
            this.curveEventInfoSnoringRoi.TabIndex = 10;
            // 
            // pnlHscrollWidthFiller16
            // 
            this.pnlHscrollWidthFiller16.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(44)))), ((int)(((byte)(44)))), ((int)(((byte)(44)))));
            this.pnlHscrollWidthFiller16.Dock = System.Windows.Forms.DockStyle.Right;
            this.pnlHscrollWidthFiller16.Location = new System.Drawing.Point(720, 0);
            this.pnlHscrollWidthFiller16.Margin = new System.Windows.Forms.Padding(0);
            this.pnlHscrollWidthFiller16.Name = "pnlHscrollWidthFiller16";
            this.pnlHscrollWidthFiller16.Size = new System.Drawing.Size(18, 20);
            this.pnlHscrollWidthFiller16.TabIndex = 9;
            // 
            // pnlEventInfoHypopneaRoi
            // 
            this.pnlEventInfoHypopneaRoi.Controls.Add(this.curveEventInfoHypopneaRoi);
            this.pnlEventInfoHypopneaRoi.Controls.Add(this.pnlHscrollWidthFiller14);
            this.pnlEventInfoHypopneaRoi.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlEventInfoHypopneaRoi.Location = new System.Drawing.Point(0, 143);
            this.pnlEventInfoHypopneaRoi.MinimumSize = new System.Drawing.Size(0, 20);
            this.pnlEventInfoHypopneaRoi.Name = "pnlEventInfoHypopneaRoi";
            this.pnlEventInfoHypopneaRoi.Size = new System.Drawing.Size(738, 20);
            this.pnlEventInfoHypopneaRoi.TabIndex = 22;
            this.pnlEventInfoHypopneaRoi.Visible = false;
            // 
            // curveEventInfoHypopneaRoi
            // 
            this.curveEventInfoHypopneaRoi.BackColor = System.Drawing.Color.White;
            this.curveEventInfoHypopneaRoi.Dock = System.Windows.Forms.DockStyle.Fill;
            this.curveEventInfoHypopneaRoi.EventDataName = ExchangeData.Enums.DataName.EVE_ResultOfMedData_Human_MASK_FlowLimHipCount;
            this.curveEventInfoHypopneaRoi.LeftPanelWidth = 200;
            this.curveEventInfoHypopneaRoi.Location = new System.Drawing.Point(0, 0);
            this.curveEventInfoHypopneaRoi.Margin = new System.Windows.Forms.Padding(0);
            this.curveEventInfoHypopneaRoi.MinimumSize = new System.Drawing.Size(0, 20);
            this.curveEventInfoHypopneaRoi.Name = "curveEventInfoHypopneaRoi";
            this.curveEventInfoHypopneaRoi.Size = new System.Drawing.Size(720, 20);
            this.curveEventInfoHypopneaRoi.TabIndex = 10;
            // 
            // pnlHscrollWidthFiller14
            // 
            this.pnlHscrollWidthFiller14.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(44)))), ((int)(((byte)(44)))), ((int)(((byte)(44)))));
            this.pnlHscrollWidthFiller14.Dock = System.Windows.Forms.DockStyle.Right;
            this.pnlHscrollWidthFiller14.Location = new System.Drawing.Point(720, 0);
            this.pnlHscrollWidthFiller14.Margin = new System.Windows.Forms.Padding(0);
            this.pnlHscrollWidthFiller14.Name = "pnlHscrollWidthFiller14";
            this.pnlHscrollWidthFiller14.Size = new System.Drawing.Size(18, 20);
            this.pnlHscrollWidthFiller14.TabIndex = 9;
            // 
            // pnlEventInfoObstrApneaRoi
            // 
            this.pnlEventInfoObstrApneaRoi.Controls.Add(this.curveEventInfoObstrApneaRoi);
            this.pnlEventInfoObstrApneaRoi.Controls.Add(this.pnlHscrollWidthFiller12);
            this.pnlEventInfoObstrApneaRoi.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlEventInfoObstrApneaRoi.Location = new System.Drawing.Point(0, 123);
            this.pnlEventInfoObstrApneaRoi.MinimumSize = new System.Drawing.Size(0, 20);
            this.pnlEventInfoObstrApneaRoi.Name = "pnlEventInfoObstrApneaRoi";
            this.pnlEventInfoObstrApneaRoi.Size = new System.Drawing.Size(738, 20);
            this.pnlEventInfoObstrApneaRoi.TabIndex = 21;
            this.pnlEventInfoObstrApneaRoi.Visible = false;
            // 
            // curveEventInfoObstrApneaRoi
            // 
            this.curveEventInfoObstrApneaRoi.BackColor = System.Drawing.Color.White;
            this.curveEventInfoObstrApneaRoi.Dock = System.Windows.Forms.DockStyle.Fill;
            this.curveEventInfoObstrApneaRoi.EventDataName = ExchangeData.Enums.DataName.EVE_ResultOfMedData_Human_MASK_ObstrApneaCount;
            this.curveEventInfoObstrApneaRoi.LeftPanelWidth = 200;
            this.curveEventInfoObstrApneaRoi.Location = new System.Drawing.Point(0, 0);
            this.curveEventInfoObstrApneaRoi.Margin = new System.Windows.Forms.Padding(0);
            this.curveEventInfoObstrApneaRoi.MinimumSize = new System.Drawing.Size(0, 20);
            this.curveEventInfoObstrApneaRoi.Name = "curveEventInfoObstrApneaRoi";
            this.curveEventInfoObstrApneaRoi.Size = new System.Drawing.Size(720, 20);
            this.curveEventInfoObstrApneaRoi.TabIndex = 10;
            // 
            // pnlHscrollWidthFiller12
            // 
            this.pnlHscrollWidthFiller12.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(44)))), ((int)(((byte)(44)))), ((int)(((byte)(44)))));
            this.pnlHscrollWidthFiller12.Dock = System.Windows.Forms.DockStyle.Right;
            this.pnlHscrollWidthFiller12.Location = new System.Drawing.Point(720, 0);
            this.pnlHscrollWidthFiller12.Margin = new System.Windows.Forms.Padding(0);
            this.pnlHscrollWidthFiller12.Name = "pnlHscrollWidthFiller12";
            this.pnlHscrollWidthFiller12.Size = new System.Drawing.Size(18, 20);
            this.pnlHscrollWidthFiller12.TabIndex = 9;
            // 
            // pnlEventInfoCentrApneaRoi
            // 
            this.pnlEventInfoCentrApneaRoi.Controls.Add(this.curveEventInfoCentrApneaRoi);
            this.pnlEventInfoCentrApneaRoi.Controls.Add(this.pnlHscrollWidthFiller10);
            this.pnlEventInfoCentrApneaRoi.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlEventInfoCentrApneaRoi.Location = new System.Drawing.Point(0, 103);
            this.pnlEventInfoCentrApneaRoi.MinimumSize = new System.Drawing.Size(0, 20);
            this.pnlEventInfoCentrApneaRoi.Name = "pnlEventInfoCentrApneaRoi";
            this.pnlEventInfoCentrApneaRoi.Size = new System.Drawing.Size(738, 20);
            this.pnlEventInfoCentrApneaRoi.TabIndex = 20;
            this.pnlEventInfoCentrApneaRoi.Visible = false;
            // 
            // curveEventInfoCentrApneaRoi
            // 
            this.curveEventInfoCentrApneaRoi.BackColor = System.Drawing.Color.White;
            this.curveEventInfoCentrApneaRoi.Dock = System.Windows.Forms.DockStyle.Fill;
            this.curveEventInfoCentrApneaRoi.EventDataName = ExchangeData.Enums.DataName.EVE_ResultOfMedData_Human_MASK_CentrApneaCount;
            this.curveEventInfoCentrApneaRoi.LeftPanelWidth = 200;
            this.curveEventInfoCentrApneaRoi.Location = new System.Drawing.Point(0, 0);
            this.curveEventInfoCentrApneaRoi.Margin = new System.Windows.Forms.Padding(0);
            this.curveEventInfoCentrApneaRoi.MinimumSize = new System.Drawing.Size(0, 20);
            this.curveEventInfoCentrApneaRoi.Name = "curveEventInfoCentrApneaRoi";
            this.curveEventInfoCentrApneaRoi.Size = new System.Drawing.Size(720, 20);
            this.curveEventInfoCentrApneaRoi.TabIndex = 10;
            // 
            // pnlHscrollWidthFiller10
            // 
            this.pnlHscrollWidthFiller10.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(44)))), ((int)(((byte)(44)))), ((int)(((byte)(44)))));
            this.pnlHscrollWidthFiller10.Dock = System.Windows.Forms.DockStyle.Right;
            this.pnlHscrollWidthFiller10.Location = new System.Drawing.Point(720, 0);
            this.pnlHscrollWidthFiller10.Margin = new System.Windows.Forms.Padding(0);
            this.pnlHscrollWidthFiller10.Name = "pnlHscrollWidthFiller10";
            this.pnlHscrollWidthFiller10.Size = new System.Drawing.Size(18, 20);
            this.pnlHscrollWidthFiller10.TabIndex = 9;
            // 
            // pnlEventInfoApneaRoi
            // 
            this.pnlEventInfoApneaRoi.Controls.Add(this.curveEventInfoApneaRoi);
            this.pnlEventInfoApneaRoi.Controls.Add(this.pnlHscrollWidthFiller8);
            this.pnlEventInfoApneaRoi.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlEventInfoApneaRoi.Location = new System.Drawing.Point(0, 83);
            this.pnlEventInfoApneaRoi.MinimumSize = new System.Drawing.Size(0, 20);
            this.pnlEventInfoApneaRoi.Name = "pnlEventInfoApneaRoi";
            this.pnlEventInfoApneaRoi.Size = new System.Drawing.Size(738, 20);
            this.pnlEventInfoApneaRoi.TabIndex = 19;
            this.pnlEventInfoApneaRoi.Visible = false;
            // 
            // curveEventInfoApneaRoi
            // 
            this.curveEventInfoApneaRoi.BackColor = System.Drawing.Color.White;
            this.curveEventInfoApneaRoi.Dock = System.Windows.Forms.DockStyle.Fill;
            this.curveEventInfoApneaRoi.EventDataName = ExchangeData.Enums.DataName.EVE_ResultOfMedData_Human_MASK_ApneaCount;
            this.curveEventInfoApneaRoi.LeftPanelWidth = 200;
            this.curveEventInfoApneaRoi.Location = new System.Drawing.Point(0, 0);
            this.curveEventInfoApneaRoi.Margin = new System.Windows.Forms.Padding(0);
            this.curveEventInfoApneaRoi.MinimumSize = new System.Drawing.Size(0, 20);
            this.curveEventInfoApneaRoi.Name = "curveEventInfoApneaRoi";
            this.curveEventInfoApneaRoi.Size = new System.Drawing.Size(720, 20);
            this.curveEventInfoApneaRoi.TabIndex = 10;
            // 
            // pnlHscrollWidthFiller8
            // 
            this.pnlHscrollWidthFiller8.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(44)))), ((int)(((byte)(44)))), ((int)(((byte)(44)))));
            this.pnlHscrollWidthFiller8.Dock = System.Windows.Forms.DockStyle.Right;
            this.pnlHscrollWidthFiller8.Location = new System.Drawing.Point(720, 0);
            this.pnlHscrollWidthFiller8.Margin = new System.Windows.Forms.Padding(0);
            this.pnlHscrollWidthFiller8.Name = "pnlHscrollWidthFiller8";
            this.pnlHscrollWidthFiller8.Size = new System.Drawing.Size(18, 20);
            this.pnlHscrollWidthFiller8.TabIndex = 9;
            // 
            // pnlEventInfoDevStateRoi
            // 
            this.pnlEventInfoDevStateRoi.Controls.Add(this.curveEventInfoDevStateRoi);
            this.pnlEventInfoDevStateRoi.Controls.Add(this.pnlHscrollWidthFiller6);
            this.pnlEventInfoDevStateRoi.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlEventInfoDevStateRoi.Location = new System.Drawing.Point(0, 63);
            this.pnlEventInfoDevStateRoi.MinimumSize = new System.Drawing.Size(0, 20);
            this.pnlEventInfoDevStateRoi.Name = "pnlEventInfoDevStateRoi";
            this.pnlEventInfoDevStateRoi.Size = new System.Drawing.Size(738, 20);
            this.pnlEventInfoDevStateRoi.TabIndex = 18;
            this.pnlEventInfoDevStateRoi.Visible = false;
            // 
            // curveEventInfoDevStateRoi
            // 
            this.curveEventInfoDevStateRoi.BackColor = System.Drawing.Color.White;
            this.curveEventInfoDevStateRoi.Dock = System.Windows.Forms.DockStyle.Fill;
            this.curveEventInfoDevStateRoi.EventDataName = ExchangeData.Enums.DataName.EVE_ResultOfMedData_Human_DEVICE_SystemState;
            this.curveEventInfoDevStateRoi.LeftPanelWidth = 200;
            this.curveEventInfoDevStateRoi.Location = new System.Drawing.Point(0, 0);
            this.curveEventInfoDevStateRoi.Margin = new System.Windows.Forms.Padding(0);
            this.curveEventInfoDevStateRoi.MinimumSize = new System.Drawing.Size(0, 20);
            this.curveEventInfoDevStateRoi.Name = "curveEventInfoDevStateRoi";
            this.curveEventInfoDevStateRoi.Size = new System.Drawing.Size(720, 20);
            this.curveEventInfoDevStateRoi.TabIndex = 10;
            // 
            // pnlHscrollWidthFiller6
            // 
            this.pnlHscrollWidthFiller6.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(44)))), ((int)(((byte)(44)))), ((int)(((byte)(44)))));
            this.pnlHscrollWidthFiller6.Dock = System.Windows.Forms.DockStyle.Right;
            this.pnlHscrollWidthFiller6.Location = new System.Drawing.Point(720, 0);
            this.pnlHscrollWidthFiller6.Margin = new System.Windows.Forms.Padding(0);
            this.pnlHscrollWidthFiller6.Name = "pnlHscrollWidthFiller6";
            this.pnlHscrollWidthFiller6.Size = new System.Drawing.Size(18, 20);
            this.pnlHscrollWidthFiller6.TabIndex = 9;
            // 
            // pnlSetModeInfoViewRoi
            // 
            this.pnlSetModeInfoViewRoi.Controls.Add(this.curveSetModeInfoViewRoi);
            this.pnlSetModeInfoViewRoi.Controls.Add(this.pnlHscrollWidthFiller4);
            this.pnlSetModeInfoViewRoi.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlSetModeInfoViewRoi.Location = new System.Drawing.Point(0, 43);
            this.pnlSetModeInfoViewRoi.MinimumSize = new System.Drawing.Size(0, 20);
            this.pnlSetModeInfoViewRoi.Name = "pnlSetModeInfoViewRoi";
            this.pnlSetModeInfoViewRoi.Size = new System.Drawing.Size(738, 20);
            this.pnlSetModeInfoViewRoi.TabIndex = 17;
            // 
            // curveSetModeInfoViewRoi
            // 
            this.curveSetModeInfoViewRoi.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(117)))), ((int)(((byte)(157)))), ((int)(((byte)(255)))));
            this.curveSetModeInfoViewRoi.Dock = System.Windows.Forms.DockStyle.Fill;
            this.curveSetModeInfoViewRoi.LeftPanelWidth = 200;
            this.curveSetModeInfoViewRoi.Location = new System.Drawing.Point(0, 0);
            this.curveSetModeInfoViewRoi.Margin = new System.Windows.Forms.Padding(0);
            this.curveSetModeInfoViewRoi.MinimumSize = new System.Drawing.Size(0, 20);
            this.curveSetModeInfoViewRoi.Name = "curveSetModeInfoViewRoi";
            this.curveSetModeInfoViewRoi.ShowSetName = false;
            this.curveSetModeInfoViewRoi.Size = new System.Drawing.Size(720, 20);
            this.curveSetModeInfoViewRoi.TabIndex = 15;
            // 
            // pnlHscrollWidthFiller4
            // 
            this.pnlHscrollWidthFiller4.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(44)))), ((int)(((byte)(44)))), ((int)(((byte)(44)))));
            this.pnlHscrollWidthFiller4.Dock = System.Windows.Forms.DockStyle.Right;
            this.pnlHscrollWidthFiller4.Location = new System.Drawing.Point(720, 0);
            this.pnlHscrollWidthFiller4.Margin = new System.Windows.Forms.Padding(0);
            this.pnlHscrollWidthFiller4.Name = "pnlHscrollWidthFiller4";
            this.pnlHscrollWidthFiller4.Size = new System.Drawing.Size(18, 20);
            this.pnlHscrollWidthFiller4.TabIndex = 7;
            // 
            // pnlTimeAxeROIView
            // 
            this.pnlTimeAxeROIView.Controls.Add(this.timeScaleRoi);
            this.pnlTimeAxeROIView.Controls.Add(this.pnlRoiViewTouch);
            this.pnlTimeAxeROIView.Controls.Add(this.pnlHscrollWidthFiller2);
            this.pnlTimeAxeROIView.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlTimeAxeROIView.Location = new System.Drawing.Point(0, 0);
            this.pnlTimeAxeROIView.Margin = new System.Windows.Forms.Padding(0);
            this.pnlTimeAxeROIView.Name = "pnlTimeAxeROIView";
            this.pnlTimeAxeROIView.Size = new System.Drawing.Size(738, 43);
            this.pnlTimeAxeROIView.TabIndex = 0;
            // 
            // timeScaleRoi
            // 
            this.timeScaleRoi.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(102)))), ((int)(((byte)(102)))));
            this.timeScaleRoi.Dock = System.Windows.Forms.DockStyle.Fill;
            this.timeScaleRoi.IndentTimeScale = false;
            this.timeScaleRoi.Location = new System.Drawing.Point(200, 0);
            this.timeScaleRoi.Margin = new System.Windows.Forms.Padding(0);
            this.timeScaleRoi.MinimumSize = new System.Drawing.Size(0, 43);
            this.timeScaleRoi.Name = "timeScaleRoi";
            this.timeScaleRoi.Size = new System.Drawing.Size(520, 43);
            this.timeScaleRoi.TabIndex = 8;
            // 
            // pnlRoiViewTouch
            // 
            this.pnlRoiViewTouch.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(44)))), ((int)(((byte)(44)))), ((int)(((byte)(44)))));
            this.pnlRoiViewTouch.Dock = System.Windows.Forms.DockStyle.Left;
            this.pnlRoiViewTouch.Location = new System.Drawing.Point(0, 0);
            this.pnlRoiViewTouch.Margin = new System.Windows.Forms.Padding(0);
            this.pnlRoiViewTouch.MinimumSize = new System.Drawing.Size(0, 26);
            this.pnlRoiViewTouch.Name = "pnlRoiViewTouch";
            this.pnlRoiViewTouch.Size = new System.Drawing.Size(200, 43);
            this.pnlRoiViewTouch.TabIndex = 9;
            this.pnlRoiViewTouch.MouseDown += new System.Windows.Forms.MouseEventHandler(this.On_pnlRoiViewTouch_MouseDown);
            this.pnlRoiViewTouch.MouseEnter += new System.EventHandler(this.On_pnlRoiViewTouch_MouseEnter);
            this.pnlRoiViewTouch.MouseLeave += new System.EventHandler(this.On_pnlRoiViewTouch_MouseLeave);
            this.pnlRoiViewTouch.MouseMove += new System.Windows.Forms.MouseEventHandler(this.On_pnlRoiViewTouch_MouseMove);
            this.pnlRoiViewTouch.MouseUp += new System.Windows.Forms.MouseEventHandler(this.On_pnlRoiViewTouch_MouseUp);
            // 
            // pnlHscrollWidthFiller2
            // 
            this.pnlHscrollWidthFiller2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(44)))), ((int)(((byte)(44)))), ((int)(((byte)(44)))));
            this.pnlHscrollWidthFiller2.Dock = System.Windows.Forms.DockStyle.Right;
            this.pnlHscrollWidthFiller2.Location = new System.Drawing.Point(720, 0);
            this.pnlHscrollWidthFiller2.Margin = new System.Windows.Forms.Padding(0);
            this.pnlHscrollWidthFiller2.Name = "pnlHscrollWidthFiller2";
            this.pnlHscrollWidthFiller2.Size = new System.Drawing.Size(18, 43);
            this.pnlHscrollWidthFiller2.TabIndex = 7;
            // 
            // _pnlAllVisibleContent
            // 
            this._pnlAllVisibleContent.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this._pnlAllVisibleContent.Controls.Add(this.pnlAllTopCurves);
            this._pnlAllVisibleContent.Controls.Add(this.pnlAllBottomCurves);
            this._pnlAllVisibleContent.Controls.Add(this.CalendarDayView);
            this._pnlAllVisibleContent.Controls.Add(this.pnlTimeAxeAndCurvesBottom);
            this._pnlAllVisibleContent.Controls.Add(this.pnlTimeAxeAndCurvesTop);
            this._pnlAllVisibleContent.Controls.Add(this._headLine);
            this._pnlAllVisibleContent.Controls.Add(this.white3DBox1);
            this._pnlAllVisibleContent.Location = new System.Drawing.Point(11, 14);
            this._pnlAllVisibleContent.Margin = new System.Windows.Forms.Padding(0);
            this._pnlAllVisibleContent.Name = "_pnlAllVisibleContent";
            this._pnlAllVisibleContent.Size = new System.Drawing.Size(978, 798);
            this._pnlAllVisibleContent.TabIndex = 17;
            // 
            // CalendarDayView
            // 
            this.CalendarDayView.BackColor = System.Drawing.Color.White;
            this.CalendarDayView.Location = new System.Drawing.Point(252, 620);
            this.CalendarDayView.Margin = new System.Windows.Forms.Padding(0);
            this.CalendarDayView.Name = "CalendarDayView";
            this.CalendarDayView.Padding = new System.Windows.Forms.Padding(10, 15, 5, 15);
            this.CalendarDayView.ShowEmptyDays = false;
            this.CalendarDayView.Size = new System.Drawing.Size(148, 146);
            this.CalendarDayView.TabIndex = 15;
            // 
            // _headLine
            // 
            this._headLine.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(44)))), ((int)(((byte)(44)))), ((int)(((byte)(44)))));
            this._headLine.Dock = System.Windows.Forms.DockStyle.Top;
            this._headLine.HeadlineTime = new System.DateTime(((long)(0)));
            this._headLine.Location = new System.Drawing.Point(235, 0);
            this._headLine.Name = "_headLine";
            this._headLine.Size = new System.Drawing.Size(743, 23);
            this._headLine.TabIndex = 7;
            // 
            // white3DBox1
            // 
            this.white3DBox1.BackColor = System.Drawing.Color.White;
            this.white3DBox1.Dock = System.Windows.Forms.DockStyle.Left;
            this.white3DBox1.Location = new System.Drawing.Point(0, 0);
            this.white3DBox1.Name = "white3DBox1";
            this.white3DBox1.Padding = new System.Windows.Forms.Padding(0, 0, 1, 1);
            // 
            // white3DBox1.PanelContent
            // 
            this.white3DBox1.PanelContent.Controls.Add(this._hCaptionContainerCalendar);
            this.white3DBox1.PanelContent.Dock = System.Windows.Forms.DockStyle.Fill;
            this.white3DBox1.PanelContent.Location = new System.Drawing.Point(0, 0);
            this.white3DBox1.PanelContent.Name = "PanelContent";
            this.white3DBox1.PanelContent.Size = new System.Drawing.Size(234, 797);
            this.white3DBox1.PanelContent.TabIndex = 0;
            this.white3DBox1.Size = new System.Drawing.Size(235, 798);
            this.white3DBox1.TabIndex = 1;
            this.white3DBox1.WhiteBoxPreferredSize = new System.Drawing.Size(0, 0);
            // 
            // _hCaptionContainerCalendar
            // 
            this._hCaptionContainerCalendar.CollapseDirection = DorneMex.LayoutControls.QuatenoCaptionContainer.CollapseDirection.TopCenter;
            this._hCaptionContainerCalendar.Dock = System.Windows.Forms.DockStyle.Fill;
            this._hCaptionContainerCalendar.IsCollapsed = false;
            this._hCaptionContainerCalendar.LeftCaptionText = "Calendar";
            this._hCaptionContainerCalendar.LeftTextXpos = 0;
            this._hCaptionContainerCalendar.Location = new System.Drawing.Point(0, 0);
            this._hCaptionContainerCalendar.Margin = new System.Windows.Forms.Padding(0);
            this._hCaptionContainerCalendar.MiddleCaptionText = null;
            this._hCaptionContainerCalendar.MiddleTextXpos = 0;
            this._hCaptionContainerCalendar.Name = "_hCaptionContainerCalendar";
            this._hCaptionContainerCalendar.Padding = new System.Windows.Forms.Padding(0, 36, 0, 0);
            // 
            // _hCaptionContainerCalendar.PanelContent
            // 
            this._hCaptionContainerCalendar.PanelContent.Controls.Add(this.hCalScrollPanel);
            this._hCaptionContainerCalendar.PanelContent.Controls.Add(this._hCaptionContainerKey);
            this._hCaptionContainerCalendar.PanelContent.Dock = System.Windows.Forms.DockStyle.Fill;
            this._hCaptionContainerCalendar.PanelContent.Location = new System.Drawing.Point(0, 36);
            this._hCaptionContainerCalendar.PanelContent.Margin = new System.Windows.Forms.Padding(0);
            this._hCaptionContainerCalendar.PanelContent.Name = "PanelContent";
            this._hCaptionContainerCalendar.PanelContent.Size = new System.Drawing.Size(234, 761);
            this._hCaptionContainerCalendar.PanelContent.TabIndex = 0;
            this._hCaptionContainerCalendar.RightCaptionText = null;
            this._hCaptionContainerCalendar.RightTextXpos = 0;
            this._hCaptionContainerCalendar.Size = new System.Drawing.Size(234, 797);
            this._hCaptionContainerCalendar.TabIndex = 0;
            // 
            // hCalScrollPanel
            // 
            this.hCalScrollPanel.BackColor = System.Drawing.Color.White;
            this.hCalScrollPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.hCalScrollPanel.HorizontalScrolling = false;
            this.hCalScrollPanel.Location = new System.Drawing.Point(0, 0);
            this.hCalScrollPanel.Margin = new System.Windows.Forms.Padding(0);
            this.hCalScrollPanel.Name = "hCalScrollPanel";
            this.hCalScrollPanel.ScrollContent = null;
            this.hCalScrollPanel.ScrollContentHeight = 400;
            this.hCalScrollPanel.ScrollContentWidth = 234;
            this.hCalScrollPanel.ScrollHPosition = 0;
            this.hCalScrollPanel.ScrollingActive = true;
            this.hCalScrollPanel.ScrollVPosition = 0;
            this.hCalScrollPanel.Size = new System.Drawing.Size(234, 620);
            this.hCalScrollPanel.SmallHChange = 10;
            this.hCalScrollPanel.SmallVChange = 10;
            this.hCalScrollPanel.TabIndex = 2;
            // 
            // _hCaptionContainerKey
            // 
            this._hCaptionContainerKey.CollapseDirection = DorneMex.LayoutControls.QuatenoCaptionContainer.CollapseDirection.BottomCenter;
            this._hCaptionContainerKey.Dock = System.Windows.Forms.DockStyle.Bottom;
            this._hCaptionContainerKey.IsCollapsed = false;
            this._hCaptionContainerKey.LeftCaptionText = "Key";
            this._hCaptionContainerKey.LeftTextXpos = 0;
            this._hCaptionContainerKey.Location = new System.Drawing.Point(0, 620);
            this._hCaptionContainerKey.Margin = new System.Windows.Forms.Padding(0);
            this._hCaptionContainerKey.MiddleCaptionText = null;
            this._hCaptionContainerKey.MiddleTextXpos = 0;
            this._hCaptionContainerKey.Name = "_hCaptionContainerKey";
            this._hCaptionContainerKey.Padding = new System.Windows.Forms.Padding(0, 36, 0, 0);
            // 
            // _hCaptionContainerKey.PanelContent
            // 
            this._hCaptionContainerKey.PanelContent.Controls.Add(this._setsKeyContent);
            this._hCaptionContainerKey.PanelContent.Dock = System.Windows.Forms.DockStyle.Fill;
            this._hCaptionContainerKey.PanelContent.Location = new System.Drawing.Point(0, 36);
            this._hCaptionContainerKey.PanelContent.Margin = new System.Windows.Forms.Padding(0);
            this._hCaptionContainerKey.PanelContent.Name = "PanelContent";
            this._hCaptionContainerKey.PanelContent.Padding = new System.Windows.Forms.Padding(10);
            this._hCaptionContainerKey.PanelContent.Size = new System.Drawing.Size(234, 105);
            this._hCaptionContainerKey.PanelContent.TabIndex = 0;
            this._hCaptionContainerKey.RightCaptionText = null;
            this._hCaptionContainerKey.RightTextXpos = 0;
            this._hCaptionContainerKey.Size = new System.Drawing.Size(234, 141);
            this._hCaptionContainerKey.TabIndex = 1;
            this._hCaptionContainerKey.Visible = false;
            // 
            // _setsKeyContent
            // 
            this._setsKeyContent.BackColor = System.Drawing.Color.White;
            this._setsKeyContent.Dock = System.Windows.Forms.DockStyle.Fill;
            this._setsKeyContent.Location = new System.Drawing.Point(10, 10);
            this._setsKeyContent.Margin = new System.Windows.Forms.Padding(0);
            this._setsKeyContent.Name = "_setsKeyContent";
            this._setsKeyContent.NoDataColor = System.Drawing.Color.White;
            this._setsKeyContent.Set1Color = System.Drawing.Color.FromArgb(((int)(((byte)(20)))), ((int)(((byte)(80)))), ((int)(((byte)(150)))));
            this._setsKeyContent.Set2Color = System.Drawing.Color.FromArgb(((int)(((byte)(50)))), ((int)(((byte)(100)))), ((int)(((byte)(160)))));
            this._setsKeyContent.Set3Color = System.Drawing.Color.FromArgb(((int)(((byte)(85)))), ((int)(((byte)(130)))), ((int)(((byte)(180)))));
            this._setsKeyContent.Size = new System.Drawing.Size(214, 85);
            this._setsKeyContent.TabIndex = 4;
            // 
            // _noDataAvailableView
            // 
            this._noDataAvailableView.Location = new System.Drawing.Point(1011, 256);
            this._noDataAvailableView.Name = "_noDataAvailableView";
            this._noDataAvailableView.Size = new System.Drawing.Size(123, 291);
            this._noDataAvailableView.TabIndex = 16;
            this._noDataAvailableView.Visible = false;
            // 
            // ContinuousDataView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this._pnlAllVisibleContent);
            this.Controls.Add(this._noDataAvailableView);
            this.DoubleBuffered = true;
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "ContinuousDataView";
            this.Size = new System.Drawing.Size(1150, 825);
            this.Resize += new System.EventHandler(this.On_ContinuousDataView_Resize);
            this.VisibleChanged += new System.EventHandler(this.On_ContinuousDataView_VisibleChanged);
            this.pnlComboNtime.ResumeLayout(false);
            this.pnlAllTopCurves.ResumeLayout(false);
            this.pnlTimeAxeAndCurvesTop.ResumeLayout(false);
            this.pnlEventInfoSnoringTop.ResumeLayout(false);
            this.pnlEventInfoHypopneaTop.ResumeLayout(false);
            this.pnlEventInfoObstrApneaTop.ResumeLayout(false);
            this.pnlEventInfoCentrApneaTop.ResumeLayout(false);
            this.pnlEventInfoApneaTop.ResumeLayout(false);
            this.pnlEventInfoDevStateTop.ResumeLayout(false);
            this.pnlSetModeInfoView.ResumeLayout(false);
            this.pnlAllBottomCurves.ResumeLayout(false);
            this.pnlTimeAxeAndCurvesBottom.ResumeLayout(false);
            this.pnlEventInfoSnoringRoi.ResumeLayout(false);
            this.pnlEventInfoHypopneaRoi.ResumeLayout(false);
            this.pnlEventInfoObstrApneaRoi.ResumeLayout(false);
            this.pnlEventInfoCentrApneaRoi.ResumeLayout(false);
            this.pnlEventInfoApneaRoi.ResumeLayout(false);
            this.pnlEventInfoDevStateRoi.ResumeLayout(false);
            this.pnlSetModeInfoViewRoi.ResumeLayout(false);
            this.pnlTimeAxeROIView.ResumeLayout(false);
            this._pnlAllVisibleContent.ResumeLayout(false);
            this.white3DBox1.PanelContent.ResumeLayout(false);
            this.white3DBox1.ResumeLayout(false);
            this._hCaptionContainerCalendar.PanelContent.ResumeLayout(false);
            this._hCaptionContainerCalendar.ResumeLayout(false);
            this._hCaptionContainerKey.PanelContent.ResumeLayout(false);
            this._hCaptionContainerKey.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private DorneMex.LayoutControls.QuatenoCaptionContainer.HCaptionContainer _hCaptionContainerKey;
        private DorneMex.LayoutControls.QuatenoCaptionContainer.HCaptionContainer _hCaptionContainerCalendar;
        private White3DBox white3DBox1;
        private HScrollPanel hCalScrollPanel;
        private Calendar.SetsKeyContent _setsKeyContent;
        private System.Windows.Forms.Panel pnlComboNtime;
        private HeadLine _headLine;
        private TimeScale timeScale;
        private CurveView curveView1;
        private ContinuousViewCombo continuousViewCombo;
        private HScrollPanel hCurveScrollPanelTop;
        private System.Windows.Forms.Panel pnlAllTopCurves;
        private System.Windows.Forms.Panel pnlHscrollWidthFiller;
        private System.Windows.Forms.Panel pnlTimeAxeAndCurvesTop;
        private Roi ROI;
        private System.Windows.Forms.Panel pnlAllBottomCurves;
        private CurveView curveView2;
        private System.Windows.Forms.Panel pnlTimeAxeAndCurvesBottom;
        private System.Windows.Forms.Panel pnlTimeAxeROIView;
        private TimeScale timeScaleRoi;
        private System.Windows.Forms.Panel pnlHscrollWidthFiller2;
        private HScrollPanel hCurveScrollPanelBottom;
        private RoiViewTouchPanel pnlRoiViewTouch;
        private Calendar.Calendar CalendarDayView;
        private NoDataAvailableView _noDataAvailableView;
        private Panel _pnlAllVisibleContent;
        private CurveSetModeInfoView curveSetModeInfoViewTop;
        private Panel pnlSetModeInfoView;
        private Panel pnlHscrollWidthFiller3;
        private Panel pnlSetModeInfoViewRoi;
        private CurveSetModeInfoView curveSetModeInfoViewRoi;
        private Panel pnlHscrollWidthFiller4;
        private Panel pnlEventInfoDevStateTop;
        private Panel pnlHscrollWidthFiller5;
        private CurveEventInfoView curveEventInfoDevStateTop;
        private Panel pnlEventInfoDevStateRoi;
        private CurveEventInfoView curveEventInfoDevStateRoi;
        private Panel pnlHscrollWidthFiller6;
        private Panel pnlEventInfoObstrApneaRoi;
        private CurveEventInfoView curveEventInfoObstrApneaRoi;
        private Panel pnlHscrollWidthFiller12;
        private Panel pnlEventInfoCentrApneaRoi;
        private CurveEventInfoView curveEventInfoCentrApneaRoi;
        private Panel pnlHscrollWidthFiller10;
        private Panel pnlEventInfoApneaRoi;
        private CurveEventInfoView curveEventInfoApneaRoi;
        private Panel pnlHscrollWidthFiller8;
        private Panel pnlEventInfoSnoringRoi;
        private CurveEventInfoView curveEventInfoSnoringRoi;
        private Panel pnlHscrollWidthFiller16;
        private Panel pnlEventInfoHypopneaRoi;
        private CurveEventInfoView curveEventInfoHypopneaRoi;
        private Panel pnlHscrollWidthFiller14;
        private Panel pnlEventInfoSnoringTop;
        private CurveEventInfoView curveEventInfoSnoringTop;
        private Panel pnlHscrollWidthFiller15;
        private Panel pnlEventInfoHypopneaTop;
        private CurveEventInfoView curveEventInfoHypopneaTop;
        private Panel pnlHscrollWidthFiller13;
        private Panel pnlEventInfoObstrApneaTop;
        private CurveEventInfoView curveEventInfoObstrApneaTop;
        private Panel pnlHscrollWidthFiller11;
        private Panel pnlEventInfoCentrApneaTop;
        private CurveEventInfoView curveEventInfoCentrApneaTop;
        private Panel pnlHscrollWidthFiller9;
        private Panel pnlEventInfoApneaTop;
        private CurveEventInfoView curveEventInfoApneaTop;
        private Panel pnlHscrollWidthFiller7;
    }
}
