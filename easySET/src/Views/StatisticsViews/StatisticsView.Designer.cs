using easySET.LookupTablesXml;
using easySET.Properties;
using easySET.Views.Calendar;
using easySET.Views.ContinuousDataViews;
using DorneMex.LayoutControls;
using DorneMex.LayoutControls.QuatenoCaptionContainer;
using DorneMex.LayoutControls.QuatenoRibbon;
using DorneMex.LayoutControls.QuatenoScrollBar;

namespace easySET.Views.StatisticsViews
{
    partial class StatisticsView
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private HCaptionContainer _hCaptionContainerCalendar;
        private HCaptionContainer _hCaptionContainerHistogram;
        private HScrollPanel hCalScrollPanel;
        private HCaptionContainer _hCaptionContainerKey;
        private SetsKeyContent _setsKeyContent;
        private White3DBox white3DBoxLeftContainer;
        private White3DBox white3DBoxRightContainer;
        private easySET.Views.Calendar.Calendar CalendarDayView;
        private BoxPlotsBorderView boxPlotsBorderView;
        private NoDataAvailableView noDataAvailableView;
        private HistogramView _histogramView;
        private System.Windows.Forms.SplitContainer _splitContainer;
        private HCaptionContainer _hCaptionContainerCompliance;
        private ComplianceView _complianceView;
        private HCaptionContainer _hCaptionContainerPressEvaluation;
        private PressureEvaluationView _evaluationView;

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

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this._hCaptionContainerCalendar = new HCaptionContainer();
            this.hCalScrollPanel = new HScrollPanel();
            this._hCaptionContainerKey = new HCaptionContainer();
            this._setsKeyContent = new SetsKeyContent();
            this._hCaptionContainerHistogram = new HCaptionContainer();
            this.white3DBoxLeftContainer = new White3DBox();
            this.white3DBoxRightContainer = new White3DBox();
            this._hCaptionContainerPressEvaluation = new HCaptionContainer();
            this._evaluationView = new PressureEvaluationView();
            this._hCaptionContainerCompliance = new HCaptionContainer();
            this._complianceView = new ComplianceView();
            this._splitContainer = new System.Windows.Forms.SplitContainer();
            this.boxPlotsBorderView = new BoxPlotsBorderView();
            this.CalendarDayView = new easySET.Views.Calendar.Calendar();
            this.noDataAvailableView = new NoDataAvailableView();
            this._histogramView = new HistogramView();
            this._hCaptionContainerCalendar.PanelContent.SuspendLayout();
            this._hCaptionContainerCalendar.SuspendLayout();
            this._hCaptionContainerKey.PanelContent.SuspendLayout();
            this._hCaptionContainerKey.SuspendLayout();
            this._hCaptionContainerHistogram.SuspendLayout();
            this.white3DBoxLeftContainer.PanelContent.SuspendLayout();
            this.white3DBoxLeftContainer.SuspendLayout();
            this.white3DBoxRightContainer.PanelContent.SuspendLayout();
            this.white3DBoxRightContainer.SuspendLayout();
            this._hCaptionContainerPressEvaluation.PanelContent.SuspendLayout();
            this._hCaptionContainerPressEvaluation.SuspendLayout();
            this._hCaptionContainerCompliance.PanelContent.SuspendLayout();
            this._hCaptionContainerCompliance.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._splitContainer)).BeginInit();
            this._splitContainer.Panel1.SuspendLayout();
            this._splitContainer.Panel2.SuspendLayout();
            this._splitContainer.SuspendLayout();
            this.SuspendLayout();
            // 
            // _hCaptionContainerCalendar
            // 
            this._hCaptionContainerCalendar.CollapseDirection = DorneMex.LayoutControls.QuatenoCaptionContainer.CollapseDirection.Right;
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
            this._hCaptionContainerCalendar.PanelContent.Size = new System.Drawing.Size(136, 560);
            this._hCaptionContainerCalendar.PanelContent.TabIndex = 0;
            this._hCaptionContainerCalendar.RightCaptionText = null;
            this._hCaptionContainerCalendar.RightTextXpos = 0;
            this._hCaptionContainerCalendar.Size = new System.Drawing.Size(136, 596);
            this._hCaptionContainerCalendar.TabIndex = 1;
            // 
            // hCalScrollPanel
            // 
            this.hCalScrollPanel.BackColor = System.Drawing.Color.White;
            this.hCalScrollPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.hCalScrollPanel.HorizontalScrolling = false;
            this.hCalScrollPanel.Margin = new System.Windows.Forms.Padding(0);
            this.hCalScrollPanel.Location = new System.Drawing.Point(0, 0);
            this.hCalScrollPanel.Name = "hCalScrollPanel";
            this.hCalScrollPanel.ScrollContent = null;
            this.hCalScrollPanel.ScrollContentHeight = 400;
            this.hCalScrollPanel.ScrollContentWidth = 136;
            this.hCalScrollPanel.ScrollHPosition = 0;
            this.hCalScrollPanel.ScrollingActive = true;
            this.hCalScrollPanel.ScrollVPosition = 0;
            this.hCalScrollPanel.Size = new System.Drawing.Size(136, 406);
            this.hCalScrollPanel.SmallHChange = 10;
            this.hCalScrollPanel.SmallVChange = 10;
            this.hCalScrollPanel.TabIndex = 2;
            // 
            // _hCaptionContainerKey
            // 
            this._hCaptionContainerKey.CollapseDirection = DorneMex.LayoutControls.QuatenoCaptionContainer.CollapseDirection.Down;
            this._hCaptionContainerKey.Dock = System.Windows.Forms.DockStyle.Bottom;
            this._hCaptionContainerKey.IsCollapsed = false;
            this._hCaptionContainerKey.LeftCaptionText = "Key";
            this._hCaptionContainerKey.LeftTextXpos = 0;
            this._hCaptionContainerKey.Location = new System.Drawing.Point(0, 406);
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
            this._hCaptionContainerKey.PanelContent.Size = new System.Drawing.Size(136, 118);
            this._hCaptionContainerKey.PanelContent.TabIndex = 0;
            this._hCaptionContainerKey.RightCaptionText = null;
            this._hCaptionContainerKey.RightTextXpos = 0;
            this._hCaptionContainerKey.Size = new System.Drawing.Size(136, 154);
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
            this._setsKeyContent.Size = new System.Drawing.Size(116, 98);
            this._setsKeyContent.TabIndex = 4;
            // 
            // _hCaptionContainerHistogram
            // 
            this._hCaptionContainerHistogram.CollapseDirection = DorneMex.LayoutControls.QuatenoCaptionContainer.CollapseDirection.Left;
            this._hCaptionContainerHistogram.IsCollapsed = false;
            this._hCaptionContainerHistogram.LeftCaptionText = "Histogram";
            this._hCaptionContainerHistogram.LeftTextXpos = 0;
            this._hCaptionContainerHistogram.Location = new System.Drawing.Point(10, 11);
            this._hCaptionContainerHistogram.Margin = new System.Windows.Forms.Padding(0);
            this._hCaptionContainerHistogram.MiddleCaptionText = null;
            this._hCaptionContainerHistogram.MiddleTextXpos = 0;
            this._hCaptionContainerHistogram.Name = "_hCaptionContainerHistogram";
            this._hCaptionContainerHistogram.Padding = new System.Windows.Forms.Padding(0, 36, 0, 0);
            // 
            // _hCaptionContainerHistogram.PanelContent
            // 
            this._hCaptionContainerHistogram.PanelContent.Dock = System.Windows.Forms.DockStyle.Fill;
            this._hCaptionContainerHistogram.PanelContent.Location = new System.Drawing.Point(0, 36);
            this._hCaptionContainerHistogram.PanelContent.Margin = new System.Windows.Forms.Padding(0);
            this._hCaptionContainerHistogram.PanelContent.Name = "PanelContent";
            this._hCaptionContainerHistogram.PanelContent.Size = new System.Drawing.Size(400, 66);
            this._hCaptionContainerHistogram.PanelContent.TabIndex = 0;
            this._hCaptionContainerHistogram.RightCaptionText = null;
            this._hCaptionContainerHistogram.RightTextXpos = 0;
            this._hCaptionContainerHistogram.Size = new System.Drawing.Size(400, 102);
            this._hCaptionContainerHistogram.TabIndex = 1;
            // 
            // white3DBoxLeftContainer
            // 
            this.white3DBoxLeftContainer.BackColor = System.Drawing.Color.White;
            this.white3DBoxLeftContainer.Dock = System.Windows.Forms.DockStyle.Left;
            this.white3DBoxLeftContainer.Location = new System.Drawing.Point(0, 0);
            this.white3DBoxLeftContainer.Margin = new System.Windows.Forms.Padding(0);
            this.white3DBoxLeftContainer.Name = "white3DBoxLeftContainer";
            this.white3DBoxLeftContainer.Padding = new System.Windows.Forms.Padding(0, 0, 1, 1);
            // 
            // white3DBoxLeftContainer.PanelContent
            // 
            this.white3DBoxLeftContainer.PanelContent.Controls.Add(this._hCaptionContainerCalendar);
            this.white3DBoxLeftContainer.PanelContent.Dock = System.Windows.Forms.DockStyle.Fill;
            this.white3DBoxLeftContainer.PanelContent.Location = new System.Drawing.Point(0, 0);
            this.white3DBoxLeftContainer.PanelContent.Name = "PanelContent";
            this.white3DBoxLeftContainer.PanelContent.Size = new System.Drawing.Size(136, 596);
            this.white3DBoxLeftContainer.PanelContent.TabIndex = 0;
            this.white3DBoxLeftContainer.Size = new System.Drawing.Size(137, 597);
            this.white3DBoxLeftContainer.TabIndex = 2;
            this.white3DBoxLeftContainer.Visible = false;
            // 
            // white3DBoxRightContainer
            // 
            this.white3DBoxRightContainer.BackColor = System.Drawing.Color.White;
            this.white3DBoxRightContainer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.white3DBoxRightContainer.Location = new System.Drawing.Point(0, 0);
            this.white3DBoxRightContainer.Name = "white3DBoxRightContainer";
            this.white3DBoxRightContainer.Padding = new System.Windows.Forms.Padding(0, 0, 1, 1);
            // 
            // white3DBoxRightContainer.PanelContent
            // 
            this.white3DBoxRightContainer.PanelContent.Controls.Add(this._hCaptionContainerPressEvaluation);
            this.white3DBoxRightContainer.PanelContent.Controls.Add(this._hCaptionContainerCompliance);
            this.white3DBoxRightContainer.PanelContent.Controls.Add(this._hCaptionContainerHistogram);
            this.white3DBoxRightContainer.PanelContent.Dock = System.Windows.Forms.DockStyle.Fill;
            this.white3DBoxRightContainer.PanelContent.Location = new System.Drawing.Point(0, 0);
            this.white3DBoxRightContainer.PanelContent.Name = "PanelContent";
            this.white3DBoxRightContainer.PanelContent.Size = new System.Drawing.Size(466, 596);
            this.white3DBoxRightContainer.PanelContent.TabIndex = 0;
            this.white3DBoxRightContainer.PanelContent.Paint += new System.Windows.Forms.PaintEventHandler(this.white3DBoxRightContainer_PanelContent_Paint);
            this.white3DBoxRightContainer.Size = new System.Drawing.Size(467, 597);
            this.white3DBoxRightContainer.TabIndex = 2;
            // 
            // _hCaptionContainerPressEvaluation
            // 
            this._hCaptionContainerPressEvaluation.CollapseDirection = DorneMex.LayoutControls.QuatenoCaptionContainer.CollapseDirection.Left;
            this._hCaptionContainerPressEvaluation.IsCollapsed = false;
            this._hCaptionContainerPressEvaluation.LeftCaptionText = "Druckauswertung";
            this._hCaptionContainerPressEvaluation.LeftTextXpos = 0;
            this._hCaptionContainerPressEvaluation.Location = new System.Drawing.Point(10, 320);
            this._hCaptionContainerPressEvaluation.Margin = new System.Windows.Forms.Padding(0);
            this._hCaptionContainerPressEvaluation.MiddleCaptionText = null;
            this._hCaptionContainerPressEvaluation.MiddleTextXpos = 0;
            this._hCaptionContainerPressEvaluation.Name = "_hCaptionContainerPressEvaluation";
            this._hCaptionContainerPressEvaluation.Padding = new System.Windows.Forms.Padding(0, 36, 0, 0);
            // 
            // _hCaptionContainerPressEvaluation.PanelContent
            // 
            this._hCaptionContainerPressEvaluation.PanelContent.Controls.Add(this._evaluationView);
            this._hCaptionContainerPressEvaluation.PanelContent.Dock = System.Windows.Forms.DockStyle.Fill;
            this._hCaptionContainerPressEvaluation.PanelContent.Location = new System.Drawing.Point(0, 36);
            this._hCaptionContainerPressEvaluation.PanelContent.Margin = new System.Windows.Forms.Padding(0);
            this._hCaptionContainerPressEvaluation.PanelContent.Name = "PanelContent";
            this._hCaptionContainerPressEvaluation.PanelContent.Size = new System.Drawing.Size(400, 86);
            this._hCaptionContainerPressEvaluation.PanelContent.TabIndex = 0;
            this._hCaptionContainerPressEvaluation.RightCaptionText = null;
            this._hCaptionContainerPressEvaluation.RightTextXpos = 0;
            this._hCaptionContainerPressEvaluation.Size = new System.Drawing.Size(400, 122);
            this._hCaptionContainerPressEvaluation.TabIndex = 3;
            // 
            // _evaluationView
            // 
            this._evaluationView.Date = new System.DateTime(0);
            this._evaluationView.Dock = System.Windows.Forms.DockStyle.Fill;
            this._evaluationView.Location = new System.Drawing.Point(0, 0);
            this._evaluationView.Name = "_evaluationView";
            this._evaluationView.Size = new System.Drawing.Size(400, 86);
            this._evaluationView.TabIndex = 0;
            // 
            // _hCaptionContainerCompliance
            // 
            this._hCaptionContainerCompliance.CollapseDirection = DorneMex.LayoutControls.QuatenoCaptionContainer.CollapseDirection.Left;
            this._hCaptionContainerCompliance.IsCollapsed = false;
            this._hCaptionContainerCompliance.LeftCaptionText = "Berichte";
            this._hCaptionContainerCompliance.LeftTextXpos = 0;
            this._hCaptionContainerCompliance.Location = new System.Drawing.Point(10, 139);
            this._hCaptionContainerCompliance.Margin = new System.Windows.Forms.Padding(0);
            this._hCaptionContainerCompliance.MiddleCaptionText = null;
            this._hCaptionContainerCompliance.MiddleTextXpos = 0;
            this._hCaptionContainerCompliance.Name = "_hCaptionContainerCompliance";
            this._hCaptionContainerCompliance.Padding = new System.Windows.Forms.Padding(0, 36, 0, 0);
            // 
            // _hCaptionContainerCompliance.PanelContent
            // 
            this._hCaptionContainerCompliance.PanelContent.Controls.Add(this._complianceView);
            this._hCaptionContainerCompliance.PanelContent.Dock = System.Windows.Forms.DockStyle.Fill;
            this._hCaptionContainerCompliance.PanelContent.Location = new System.Drawing.Point(0, 36);
            this._hCaptionContainerCompliance.PanelContent.Margin = new System.Windows.Forms.Padding(0);
            this._hCaptionContainerCompliance.PanelContent.Name = "PanelContent";
            this._hCaptionContainerCompliance.PanelContent.Size = new System.Drawing.Size(400, 95);
            this._hCaptionContainerCompliance.PanelContent.TabIndex = 0;
            this._hCaptionContainerCompliance.RightCaptionText = null;
            this._hCaptionContainerCompliance.RightTextXpos = 0;
            this._hCaptionContainerCompliance.Size = new System.Drawing.Size(400, 131);
            this._hCaptionContainerCompliance.TabIndex = 2;
            // 
            // _complianceView
            // 
            this._complianceView.Date = new System.DateTime(0);
            this._complianceView.Dock = System.Windows.Forms.DockStyle.Fill;
            this._complianceView.Location = new System.Drawing.Point(0, 0);
            this._complianceView.Name = "_complianceView";
            this._complianceView.Size = new System.Drawing.Size(400, 95);
            this._complianceView.TabIndex = 0;
            // 
            // _splitContainer
            // 
            this._splitContainer.Dock = System.Windows.Forms.DockStyle.Fill;
            this._splitContainer.Location = new System.Drawing.Point(137, 0);
            this._splitContainer.Name = "_splitContainer";
            // 
            // _splitContainer.Panel1
            // 
            this._splitContainer.Panel1.Controls.Add(this.boxPlotsBorderView);
            this._splitContainer.Panel1MinSize = 400;
            // 
            // _splitContainer.Panel2
            // 
            this._splitContainer.Panel2.Controls.Add(this.white3DBoxRightContainer);
            this._splitContainer.Panel2MinSize = 335;
            this._splitContainer.Size = new System.Drawing.Size(871, 597);
            this._splitContainer.SplitterDistance = 400;
            this._splitContainer.TabIndex = 17;
            this._splitContainer.Visible = false;
            // 
            // boxPlotsBorderView
            // 
            this.boxPlotsBorderView.BackColor = System.Drawing.Color.Black;
            this.boxPlotsBorderView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.boxPlotsBorderView.Location = new System.Drawing.Point(0, 0);
            this.boxPlotsBorderView.Name = "boxPlotsBorderView";
            this.boxPlotsBorderView.Size = new System.Drawing.Size(400, 597);
            this.boxPlotsBorderView.TabIndex = 17;
            // 
            // CalendarDayView
            // 
            this.CalendarDayView.BackColor = System.Drawing.Color.White;
            this.CalendarDayView.Location = new System.Drawing.Point(32, 70);
            this.CalendarDayView.Margin = new System.Windows.Forms.Padding(0);
            this.CalendarDayView.Name = "CalendarDayView";
            this.CalendarDayView.Padding = new System.Windows.Forms.Padding(1, 2, 0, 2);
            this.CalendarDayView.ShowEmptyDays = false;
            this.CalendarDayView.Size = new System.Drawing.Size(9, 20);
            this.CalendarDayView.TabIndex = 16;
            this.CalendarDayView.Visible = false;
            // 
            // noDataAvailableView
            // 
            this.noDataAvailableView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.noDataAvailableView.Location = new System.Drawing.Point(0, 0);
            this.noDataAvailableView.Margin = new System.Windows.Forms.Padding(0);
            this.noDataAvailableView.Name = "noDataAvailableView";
            this.noDataAvailableView.Size = new System.Drawing.Size(1008, 597);
            this.noDataAvailableView.TabIndex = 0;
            // 
            // _histogramView
            // 
            this._histogramView.Dock = System.Windows.Forms.DockStyle.Fill;
            this._histogramView.Location = new System.Drawing.Point(0, 0);
            this._histogramView.Margin = new System.Windows.Forms.Padding(0);
            this._histogramView.Name = "_histogramView";
            this._histogramView.Size = new System.Drawing.Size(270, 560);
            this._histogramView.TabIndex = 0;
            // 
            // StatisticsView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this._splitContainer);
            this.Controls.Add(this.CalendarDayView);
            this.Controls.Add(this.white3DBoxLeftContainer);
            this.Controls.Add(this.noDataAvailableView);
            this.DoubleBuffered = true;
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "StatisticsView";
            this.Size = new System.Drawing.Size(1008, 597);
            this._hCaptionContainerCalendar.PanelContent.ResumeLayout(false);
            this._hCaptionContainerCalendar.ResumeLayout(false);
            this._hCaptionContainerKey.PanelContent.ResumeLayout(false);
            this._hCaptionContainerKey.ResumeLayout(false);
            this._hCaptionContainerHistogram.ResumeLayout(false);
            this.white3DBoxLeftContainer.PanelContent.ResumeLayout(false);
            this.white3DBoxLeftContainer.ResumeLayout(false);
            this.white3DBoxRightContainer.PanelContent.ResumeLayout(false);
            this.white3DBoxRightContainer.ResumeLayout(false);
            this._hCaptionContainerPressEvaluation.PanelContent.ResumeLayout(false);
            this._hCaptionContainerPressEvaluation.ResumeLayout(false);
            this._hCaptionContainerCompliance.PanelContent.ResumeLayout(false);
            this._hCaptionContainerCompliance.ResumeLayout(false);
            this._splitContainer.Panel1.ResumeLayout(false);
            this._splitContainer.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this._splitContainer)).EndInit();
            this._splitContainer.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
