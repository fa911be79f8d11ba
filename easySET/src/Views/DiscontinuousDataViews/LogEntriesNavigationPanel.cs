/*
 * A WinForms user control that lets the user pick a day range over log entries with two DevExpress
 * date editors: the end editor sits docked at the top, the start editor at the bottom, and a
 * LogEntriesNavigation child fills the space between. Its owner assigns LogEntriesView first; the
 * setter passes it on to the child, and the range checks, calendar drawing and change handlers all
 * read that view's lists of days, months and years that have entries. A user edit narrows the
 * other editor's limit and calls RegionOfInterestChanged on the view. The chosen range is exposed
 * through DateTimeStart and DateTimeEnd. The _dateChangedByUser flag decides whether
 * CheckDateEditsMaxMinValues may still move the displayed dates or only adjust their limits.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Calendar;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using easySET.Properties;
using ExchangeData;
using TaldaLix;
using DateEditCalendarViewType = DevExpress.XtraEditors.Controls.DateEditCalendarViewType;

namespace easySET.Views.DiscontinuousDataViews
{
    public class LogEntriesNavigationPanel : UserControl
    {
        public LogEntriesNavigationPanel()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Write-only, and it must be assigned before CheckDateEditsMaxMinValues, the DrawItem
        /// handlers or the DateTimeChanged handlers run, because they use _logEntriesView without a
        /// null check.
        /// </summary>
        internal LogEntriesView LogEntriesView
        {
            set
            {
                _logEntriesView = value;
                logEntriesNavigation.LogEntriesView = _logEntriesView;
            }
        }

        /// <summary>
        /// The time part is dropped, so an editor value of 5 March 14:30 is returned as 5 March
        /// 00:00.
        /// </summary>
        internal DateTime DateTimeStart => dateEditStart.DateTime.Date;
        internal DateTime DateTimeEnd => dateEditEnd.DateTime.Date;

        internal void LogEntriesChanged()
        {
            logEntriesNavigation.LogEntriesChanged();
        }

        /// <summary>
        /// Fits both editors to the days that have entries: their dates and MinValue/MaxValue
        /// limits are aligned to the first and last entry day, and then kept from crossing each
        /// other. It does nothing when the day list is null or empty.
        /// </summary>
        internal void CheckDateEditsMaxMinValues()
        {
            if ((_logEntriesView.DaysWithLogEntries != null) && (_logEntriesView.DaysWithLogEntries.Count > 0))
            {
                // The handlers are detached so these programmatic assignments neither set
                // _dateChangedByUser nor trigger RegionOfInterestChanged once per assignment; they
                // are reattached at the end of the method.
                dateEditEnd.DateTimeChanged -= dateEditEnd_DateTimeChanged;
                dateEditStart.DateTimeChanged -= dateEditStart_DateTimeChanged;

                var oldStart = dateEditStart.DateTime;
                var oldEnd = dateEditEnd.DateTime;

                // Element 0 is treated as the earliest day. The start date is pulled back to it
                // only while the user has not picked a date. For example, if the first entry is on
                // 3 January and the start shows 10 January, the start becomes 3 January.
                if ((_logEntriesView.DaysWithLogEntries[0] < oldStart) && !_dateChangedByUser)
                    dateEditStart.DateTime = _logEntriesView.DaysWithLogEntries[0];
                dateEditStart.Properties.MinValue = _logEntriesView.DaysWithLogEntries[0];

                if (
                    (_logEntriesView.DaysWithLogEntries[_logEntriesView.DaysWithLogEntries.Count - 1] > oldEnd) &&
                    !_dateChangedByUser)
                    dateEditEnd.DateTime = _logEntriesView.DaysWithLogEntries[_logEntriesView.DaysWithLogEntries.Count - 1];
                dateEditEnd.Properties.MaxValue = _logEntriesView.DaysWithLogEntries[_logEntriesView.DaysWithLogEntries.Count - 1];

                // The old start is compared with the end as it now stands, so a start of 10 March
                // against an end of 5 March is moved to 5 March. The next check does the same in
                // the other direction.
                if (oldStart > dateEditEnd.DateTime.Date)
                    dateEditStart.DateTime = dateEditEnd.DateTime.Date;
                if (oldEnd < dateEditStart.DateTime.Date)
                    dateEditEnd.DateTime = dateEditStart.DateTime.Date;

                // Each editor's free limit is set to the other editor's date, so the start can
                // never be picked after the end, matching what the change handlers do.
                dateEditStart.Properties.MaxValue = dateEditEnd.DateTime.Date;
                dateEditEnd.Properties.MinValue = dateEditStart.DateTime.Date;

                dateEditEnd.DateTimeChanged += dateEditEnd_DateTimeChanged;
                dateEditStart.DateTimeChanged += dateEditStart_DateTimeChanged;
            }
        }

        internal void ChangeRegionOfInterest(DateTimeRoi regionOfInterest)
        {
            logEntriesNavigation.ChangeRegionOfInterest(regionOfInterest);
        }

        /// <summary>
        /// In the month view, only cells flagged Highlighted are custom drawn: the editor's own
        /// date gets an orange background with white text, and other days with entries get light
        /// gray. In the year and years views, months or years with entries are drawn light gray.
        /// Contains compares whole DateTime values, so a cell is marked only if the list holds
        /// exactly e.Date. Cells left with Handled false get the default drawing.
        /// </summary>
        private void dateEditEnd_DrawItem(object sender, CustomDrawDayNumberCellEventArgs e)
        {
            if (e.View == DateEditCalendarViewType.MonthInfo)
            {
                if (e.Highlighted)
                {
                    if (dateEditEnd.DateTime.Date == e.Date)
                    {
                        using (Brush brush = new SolidBrush(ColorBackgroundSelectedDay))
                        {
                            e.Graphics.FillRectangle(brush, e.Bounds);
                            e.Graphics.DrawString(e.Date.Day.ToString(), e.Style.Font, Brushes.White, e.Bounds,
                                                    StrDayFormat);
                            e.Handled = true;
                        }
                    }
                    else if (_logEntriesView.DaysWithLogEntries.Contains(e.Date))
                    {
                        e.Graphics.FillRectangle(Brushes.LightGray, e.Bounds);
                        e.Graphics.DrawString(e.Date.Day.ToString(), e.Style.Font, Brushes.Black, e.Bounds, StrDayFormat);
                        e.Handled = true;
                    }
                }
            }
            else if (e.View == DateEditCalendarViewType.YearInfo)
            {
                if (_logEntriesView.MonthsWithLogEntries.Contains(e.Date))
                {
                    e.Graphics.FillRectangle(Brushes.LightGray, e.Bounds);
                    e.Graphics.DrawString(e.Date.ToString("MMM"), e.Style.Font, Brushes.Black, e.Bounds, StrMonthFormat);
                    e.Handled = true;
                }
            }
            else if (e.View == DateEditCalendarViewType.YearsInfo)
            {
                if (_logEntriesView.YearsWithLogEntries.Contains(e.Date))
                {
                    e.Graphics.FillRectangle(Brushes.LightGray, e.Bounds);
                    e.Graphics.DrawString(e.Date.ToString("yyyy"), e.Style.Font, Brushes.Black, e.Bounds, StrYearFormat);
                    e.Handled = true;
                }
            }
        }

        /// <summary>
        /// Same drawing rules as dateEditEnd_DrawItem, except that the selected day is compared
        /// with the start editor's date.
        /// </summary>
        private void dateEditStart_DrawItem(object sender, CustomDrawDayNumberCellEventArgs e)
        {
            if (e.View == DateEditCalendarViewType.MonthInfo)
            {
                if (e.Highlighted)
                {
                    if (dateEditStart.DateTime.Date == e.Date)
                    {
                        using (Brush brush = new SolidBrush(ColorBackgroundSelectedDay))
                        {
                            e.Graphics.FillRectangle(brush, e.Bounds);
                            e.Graphics.DrawString(e.Date.Day.ToString(), e.Style.Font, Brushes.White, e.Bounds,
                                                    StrDayFormat);
                            e.Handled = true;
                        }
                    }
                    else if (_logEntriesView.DaysWithLogEntries.Contains(e.Date))
                    {
                        e.Graphics.FillRectangle(Brushes.LightGray, e.Bounds);
                        e.Graphics.DrawString(e.Date.Day.ToString(), e.Style.Font, Brushes.Black, e.Bounds, StrDayFormat);
                        e.Handled = true;
                    }
                }
            }
            else if (e.View == DateEditCalendarViewType.YearInfo)
            {
                if (_logEntriesView.MonthsWithLogEntries.Contains(e.Date))
                {
                    e.Graphics.FillRectangle(Brushes.LightGray, e.Bounds);
                    e.Graphics.DrawString(e.Date.ToString("MMM"), e.Style.Font, Brushes.Black, e.Bounds, StrMonthFormat);
                    e.Handled = true;
                }
            }
            else if (e.View == DateEditCalendarViewType.YearsInfo)
            {
                if (_logEntriesView.YearsWithLogEntries.Contains(e.Date))
                {
                    e.Graphics.FillRectangle(Brushes.LightGray, e.Bounds);
                    e.Graphics.DrawString(e.Date.ToString("yyyy"), e.Style.Font, Brushes.Black, e.Bounds, StrYearFormat);
                    e.Handled = true;
                }
            }
        }

        /// <summary>
        /// Marks the range as user-chosen and caps the start editor at the new end date before
        /// notifying the view.
        /// </summary>
        private void dateEditEnd_DateTimeChanged(object sender, EventArgs e)
        {
            _dateChangedByUser = true;
            dateEditStart.Properties.MaxValue = dateEditEnd.DateTime.Date;
            _logEntriesView.RegionOfInterestChanged();
        }

        /// <summary>
        /// Marks the range as user-chosen and sets the end editor's lower limit to the new start
        /// date before notifying the view.
        /// </summary>
        private void dateEditStart_DateTimeChanged(object sender, EventArgs e)
        {
            _dateChangedByUser = true;
            dateEditEnd.Properties.MinValue = dateEditStart.DateTime.Date;
            _logEntriesView.RegionOfInterestChanged();
        }

        /// <summary>
        /// Shows the active calendar icon while the popup is open; the Closed handler switches it
        /// back to the inactive icon. It acts only if the first button is the Combo button added in
        /// InitializeComponent.
        /// </summary>
        private void dateEditEnd_Properties_QueryPopUp(object sender, CancelEventArgs e)
        {
            if (dateEditEnd.Properties.Buttons[0].Kind == ButtonPredefines.Combo)
            {
                dateEditEnd.Properties.Buttons[0].Image = Resources.aktiv_kalender;
            }
        }

        private void dateEditEnd_Closed(object sender, ClosedEventArgs e)
        {
            if (dateEditEnd.Properties.Buttons[0].Kind == ButtonPredefines.Combo)
            {
                dateEditEnd.Properties.Buttons[0].Image = Resources.inaktiv_kalender;
            }
        }

        private void dateEditStart_Closed(object sender, ClosedEventArgs e)
        {
            if (dateEditStart.Properties.Buttons[0].Kind == ButtonPredefines.Combo)
            {
                dateEditStart.Properties.Buttons[0].Image = Resources.inaktiv_kalender;
            }
        }

        private void dateEditStart_Properties_QueryPopUp(object sender, CancelEventArgs e)
        {
            if (dateEditStart.Properties.Buttons[0].Kind == ButtonPredefines.Combo)
            {
                dateEditStart.Properties.Buttons[0].Image = Resources.aktiv_kalender;
            }
        }

        /// <summary>
        /// Draws the separator lines around the editors. The 3px light-gray horizontal lines run
        /// from x 27 to 151, which is the editors' left edge of 27 plus their fixed width of 124. A
        /// vertical line at x 13 runs alongside, and 1px lines form the bottom and right border.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);

            var graphics = e.Graphics;
            graphics.CompositingQuality = CompositingQuality.HighSpeed;
            graphics.SmoothingMode = SmoothingMode.HighSpeed;

            using (var p = new Pen(Color.FromArgb(220, 220, 220)))
            {
                p.Width = 3;
                graphics.DrawLine(p, 27, panelDateStart.Location.Y + 1, 151, panelDateStart.Location.Y + 1);
                graphics.DrawLine(p, 27, panelDateEnd.Location.Y + panelDateEnd.Height - 2, 151, panelDateEnd.Location.Y + panelDateEnd.Height - 2);

                p.Color = Color.FromArgb(192, 192, 192);
                graphics.DrawLine(p, 13, 0, 13, panelDateEnd.Location.Y + panelDateEnd.Height);
                graphics.DrawLine(p, 13, panelDateStart.Location.Y, 13, panelDateStart.Location.Y + panelDateStart.Height);

                p.Color = Color.FromArgb(179, 179, 179);
                p.Width = 1;
                graphics.DrawLine(p, 1, Height - 1, Width, Height - 1);
                graphics.DrawLine(p, Width - 1, panelDateStart.Location.Y, Width - 1, panelDateStart.Location.Y + panelDateStart.Height);
                graphics.DrawLine(p, Width - 1, 1, Width - 1, panelDateEnd.Location.Y + panelDateEnd.Height);
            }
        }

        #region private

        /// <summary>
        /// Disposes the designer component container, if one was created, before the base disposal.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Vom Komponenten-Designer generierter Code

        /// <summary>
        /// The layout docks the end panel to the top at 23px, the start panel to the bottom at
        /// 30px, and the navigation fills what remains. Text editing and null input are disabled,
        /// so dates can only be picked from the calendar.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LogEntriesNavigationPanel));
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject1 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject2 = new DevExpress.Utils.SerializableAppearanceObject();
            this.dateEditEnd = new DevExpress.XtraEditors.DateEdit();
            this.dateEditStart = new DevExpress.XtraEditors.DateEdit();
            this.panelDateStart = new System.Windows.Forms.Panel();
            this.panelDateEnd = new System.Windows.Forms.Panel();
            this.logEntriesNavigation = new easySET.Views.DiscontinuousDataViews.LogEntriesNavigation();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditEnd.Properties.VistaTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditEnd.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditStart.Properties.VistaTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditStart.Properties)).BeginInit();
            this.panelDateStart.SuspendLayout();
            this.panelDateEnd.SuspendLayout();
            this.SuspendLayout();
            // 
            // dateEditEnd
            // 
            this.dateEditEnd.EditValue = null;
            this.dateEditEnd.Location = new System.Drawing.Point(27, 0);
            this.dateEditEnd.Margin = new System.Windows.Forms.Padding(0);
            this.dateEditEnd.MaximumSize = new System.Drawing.Size(124, 0);
            this.dateEditEnd.MinimumSize = new System.Drawing.Size(124, 0);
            this.dateEditEnd.Name = "dateEditEnd";
            this.dateEditEnd.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            this.dateEditEnd.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.dateEditEnd.Properties.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(233)))), ((int)(((byte)(93)))), ((int)(((byte)(14)))));
            this.dateEditEnd.Properties.Appearance.Options.UseFont = true;
            this.dateEditEnd.Properties.Appearance.Options.UseForeColor = true;
            this.dateEditEnd.Properties.Appearance.Options.UseTextOptions = true;
            this.dateEditEnd.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.dateEditEnd.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.dateEditEnd.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo, "", -1, true, true, true, DevExpress.XtraEditors.ImageLocation.MiddleCenter, ((System.Drawing.Image)(resources.GetObject("dateEditEnd.Properties.Buttons"))), new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), serializableAppearanceObject1, "", null, null, true)});
            this.dateEditEnd.Properties.HighlightHolidays = false;
            this.dateEditEnd.Properties.LookAndFeel.SkinName = "Blue";
            this.dateEditEnd.Properties.LookAndFeel.UseDefaultLookAndFeel = false;
            this.dateEditEnd.Properties.ShowToday = false;
            this.dateEditEnd.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.dateEditEnd.Properties.VistaTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.dateEditEnd.Properties.QueryPopUp += new System.ComponentModel.CancelEventHandler(this.dateEditEnd_Properties_QueryPopUp);
            this.dateEditEnd.ShowToolTips = false;
            this.dateEditEnd.Size = new System.Drawing.Size(124, 20);
            this.dateEditEnd.TabIndex = 0;
            this.dateEditEnd.DrawItem += new DevExpress.XtraEditors.Calendar.CustomDrawDayNumberCellEventHandler(this.dateEditEnd_DrawItem);
            this.dateEditEnd.DateTimeChanged += new System.EventHandler(this.dateEditEnd_DateTimeChanged);
            this.dateEditEnd.Closed += new DevExpress.XtraEditors.Controls.ClosedEventHandler(this.dateEditEnd_Closed);
            // 
            // dateEditStart
            // 
            this.dateEditStart.EditValue = null;
            this.dateEditStart.Location = new System.Drawing.Point(27, 5);
            this.dateEditStart.Margin = new System.Windows.Forms.Padding(0);
            this.dateEditStart.MaximumSize = new System.Drawing.Size(124, 0);
            this.dateEditStart.MinimumSize = new System.Drawing.Size(124, 0);
            this.dateEditStart.Name = "dateEditStart";
            this.dateEditStart.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            this.dateEditStart.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.dateEditStart.Properties.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(233)))), ((int)(((byte)(93)))), ((int)(((byte)(14)))));
            this.dateEditStart.Properties.Appearance.Options.UseFont = true;
            this.dateEditStart.Properties.Appearance.Options.UseForeColor = true;
            this.dateEditStart.Properties.Appearance.Options.UseTextOptions = true;
            this.dateEditStart.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.dateEditStart.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.dateEditStart.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo, "", -1, true, true, true, DevExpress.XtraEditors.ImageLocation.MiddleCenter, ((System.Drawing.Image)(resources.GetObject("dateEditStart.Properties.Buttons"))), new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), serializableAppearanceObject2, "", null, null, true)});
            this.dateEditStart.Properties.HighlightHolidays = false;
            this.dateEditStart.Properties.LookAndFeel.SkinName = "Blue";
            this.dateEditStart.Properties.LookAndFeel.UseDefaultLookAndFeel = false;
            this.dateEditStart.Properties.ShowToday = false;
            this.dateEditStart.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.dateEditStart.Properties.VistaTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.dateEditStart.Properties.QueryPopUp += new System.ComponentModel.CancelEventHandler(this.dateEditStart_Properties_QueryPopUp);
            this.dateEditStart.Size = new System.Drawing.Size(124, 20);
            this.dateEditStart.TabIndex = 1;
            this.dateEditStart.DrawItem += new DevExpress.XtraEditors.Calendar.CustomDrawDayNumberCellEventHandler(this.dateEditStart_DrawItem);
            this.dateEditStart.DateTimeChanged += new System.EventHandler(this.dateEditStart_DateTimeChanged);
            this.dateEditStart.Closed += new DevExpress.XtraEditors.Controls.ClosedEventHandler(this.dateEditStart_Closed);
            // 
            // panelDateStart
            // 
            this.panelDateStart.BackColor = System.Drawing.Color.Transparent;
            this.panelDateStart.Controls.Add(this.dateEditStart);
            this.panelDateStart.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelDateStart.Location = new System.Drawing.Point(0, 120);
            this.panelDateStart.Margin = new System.Windows.Forms.Padding(0);
            this.panelDateStart.MaximumSize = new System.Drawing.Size(0, 30);
            this.panelDateStart.MinimumSize = new System.Drawing.Size(0, 30);
            this.panelDateStart.Name = "panelDateStart";
            this.panelDateStart.Size = new System.Drawing.Size(161, 30);
            this.panelDateStart.TabIndex = 2;
            // 
            // panelDateEnd
            // 
            this.panelDateEnd.BackColor = System.Drawing.Color.Transparent;
            this.panelDateEnd.Controls.Add(this.dateEditEnd);
            this.panelDateEnd.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelDateEnd.Location = new System.Drawing.Point(0, 0);
            this.panelDateEnd.Margin = new System.Windows.Forms.Padding(0);
            this.panelDateEnd.MaximumSize = new System.Drawing.Size(0, 23);
            this.panelDateEnd.MinimumSize = new System.Drawing.Size(0, 23);
            this.panelDateEnd.Name = "panelDateEnd";
            this.panelDateEnd.Size = new System.Drawing.Size(161, 23);
            this.panelDateEnd.TabIndex = 3;
            // 
            // logEntriesNavigation
            // 
            this.logEntriesNavigation.BackColor = System.Drawing.Color.White;
            this.logEntriesNavigation.Dock = System.Windows.Forms.DockStyle.Fill;
            this.logEntriesNavigation.Location = new System.Drawing.Point(0, 23);
            this.logEntriesNavigation.Margin = new System.Windows.Forms.Padding(0);
            this.logEntriesNavigation.Name = "logEntriesNavigation";
            this.logEntriesNavigation.Size = new System.Drawing.Size(161, 97);
            this.logEntriesNavigation.TabIndex = 4;
            // 
            // LogEntriesNavigationPanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.logEntriesNavigation);
            this.Controls.Add(this.panelDateEnd);
            this.Controls.Add(this.panelDateStart);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.MaximumSize = new System.Drawing.Size(161, 0);
            this.MinimumSize = new System.Drawing.Size(161, 150);
            this.Name = "LogEntriesNavigationPanel";
            this.Size = new System.Drawing.Size(161, 150);
            ((System.ComponentModel.ISupportInitialize)(this.dateEditEnd.Properties.VistaTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditEnd.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditStart.Properties.VistaTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditStart.Properties)).EndInit();
            this.panelDateStart.ResumeLayout(false);
            this.panelDateEnd.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        /// <summary>
        /// Day numbers are placed in the bottom-right corner of their cell, while month and year
        /// labels are centered.
        /// </summary>
        private static readonly StringFormat StrDayFormat = new StringFormat
        {
            Alignment = StringAlignment.Far,
            LineAlignment = StringAlignment.Far
        };

        private static readonly StringFormat StrMonthFormat = new StringFormat
        {
            Alignment = StringAlignment.Center,
            LineAlignment = StringAlignment.Center
        };

        private static readonly StringFormat StrYearFormat = new StringFormat
        {
            Alignment = StringAlignment.Center,
            LineAlignment = StringAlignment.Center
        };

        /// <summary>
        /// Opaque orange background used for the selected day's cell in both calendars.
        /// </summary>
        private static readonly Color ColorBackgroundSelectedDay = Color.FromArgb(255, 235, 93, 19);

        private LogEntriesView _logEntriesView;
        /// <summary>
        /// Becomes true on the first change of either date that arrives while the handlers are
        /// attached. After that, CheckDateEditsMaxMinValues stops widening the dates to the full
        /// entry range.
        /// </summary>
        private bool _dateChangedByUser;

        #region Designer Members

        private IContainer components;
        private DateEdit dateEditEnd;
        private DateEdit dateEditStart;
        private Panel panelDateStart;
        private Panel panelDateEnd;
        private LogEntriesNavigation logEntriesNavigation;

        #endregion

        #endregion
    }
}
