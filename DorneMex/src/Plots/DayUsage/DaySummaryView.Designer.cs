using System.Collections.Generic;
using ExchangeData;

namespace DorneMex.Plots.DayUsage
{
    partial class DaySummaryView
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DaySummaryView));
            this._lblDate = new System.Windows.Forms.Label();
            this._lblDuration = new System.Windows.Forms.Label();
            this._btStatistic = new System.Windows.Forms.Button();
            this._dayGraph = new DayGraph();
            this.SuspendLayout();
            // 
            // _lblDate
            // 
            this._lblDate.AutoSize = true;
            this._lblDate.Dock = System.Windows.Forms.DockStyle.Left;
            this._lblDate.Location = new System.Drawing.Point(0, 0);
            this._lblDate.Name = "_lblDate";
            this._lblDate.Size = new System.Drawing.Size(35, 13);
            this._lblDate.TabIndex = 0;
            this._lblDate.Text = "label1";
            this._lblDate.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // _lblDuration
            // 
            this._lblDuration.AutoSize = true;
            this._lblDuration.Dock = System.Windows.Forms.DockStyle.Right;
            this._lblDuration.Location = new System.Drawing.Point(494, 0);
            this._lblDuration.Name = "_lblDuration";
            this._lblDuration.Size = new System.Drawing.Size(35, 13);
            this._lblDuration.TabIndex = 1;
            this._lblDuration.Text = "label2";
            this._lblDuration.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // _btStatistic
            // 
            this._btStatistic.Dock = System.Windows.Forms.DockStyle.Right;
            this._btStatistic.Location = new System.Drawing.Point(529, 0);
            this._btStatistic.Name = "_btStatistic";
            this._btStatistic.Size = new System.Drawing.Size(22, 128);
            this._btStatistic.TabIndex = 2;
            this._btStatistic.Text = "button1";
            this._btStatistic.UseVisualStyleBackColor = true;
            this._btStatistic.Click += new System.EventHandler(this._btStatistic_Click);
            // 
            // _dayGraph
            // 
            this._dayGraph.BackColor = System.Drawing.SystemColors.Control;
            this._dayGraph.BackColorOfDaysWithoutTherapy = System.Drawing.SystemColors.Control;
            this._dayGraph.BackColorOfDaysWithTherapy = System.Drawing.Color.LightGray;
            this._dayGraph.ColorOfPreviewRegion = System.Drawing.Color.Blue;
            this._dayGraph.ColorOfSelectedRegion = System.Drawing.Color.FromArgb(128, 255, 0, 0);
            this._dayGraph.ColorOfTherapies = System.Drawing.Color.Gray;
            this._dayGraph.ColorOfTherapiesWithContinuousData = System.Drawing.Color.Green;
            this._dayGraph.Day = new System.DateTime(1, 1, 1, 12, 0, 0, 0);
            this._dayGraph.Dock = System.Windows.Forms.DockStyle.Fill;
            this._dayGraph.Location = new System.Drawing.Point(35, 0);
            this._dayGraph.MinimumSize = new System.Drawing.Size(250, 0);
            this._dayGraph.Name = "_dayGraph";
            this._dayGraph.PreviewOfInterest = null;
            this._dayGraph.RegionOfInterest = null;
            this._dayGraph.Show12To12View = true;
            this._dayGraph.Size = new System.Drawing.Size(459, 128);
            this._dayGraph.TabIndex = 3;
            this._dayGraph.Therapies = ((IEnumerable<DateTimeRoi>)(resources.GetObject("_dayGraph.Therapies")));
            this._dayGraph.TherapiesWithContinuousData = ((IEnumerable<DateTimeRoi>)(resources.GetObject("_dayGraph.TherapiesWithContinuousData")));
            // 
            // DaySummaryView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this._dayGraph);
            this.Controls.Add(this._lblDuration);
            this.Controls.Add(this._lblDate);
            this.Controls.Add(this._btStatistic);
            this.Name = "DaySummaryView";
            this.Size = new System.Drawing.Size(551, 128);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label _lblDate;
        private System.Windows.Forms.Label _lblDuration;
        private System.Windows.Forms.Button _btStatistic;
        private DayGraph _dayGraph;
    }
}
