/*
 * Draws a histogram for one day and one data name: one horizontal bar per value class, with a
 * length that matches that class's share of all counts. The combo lists the data names of the
 * IStatistic. Picking one raises SelectedDataNameChanged and repaints. A StatisticsView supplies
 * the day. Its calendar and box plot selections set _date and can switch the combo to the data
 * name the event carries. Its AvailableDatesChanged sets the newest date while no day is set yet,
 * and then refills the combo. OnPaint takes the histogram for _date and the selected name from the
 * statistic, so nothing is drawn until both are known.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DeviceLogs.Statistic;
using DorneMex.LayoutControls;
using DorneMex.LayoutControls.RenbelioCombo;
using ExchangeData.Enums;
using easySET.LookupTablesXml;

namespace easySET.Views.StatisticsViews
{
    /// <summary>
    /// The histogram of one data name on the selected day: one bar per value class, as long as
    /// the share of that class in percent. The data name is chosen in the combo on top; the day
    /// follows the calendar and the box plot selection.
    /// </summary>
    public partial class HistogramView : UserControl
    {
        private const int ConstMinWidth = 263;
        private const int ConstPreferredWidth = 400;
        /// <summary>
        /// Left margin of the combo and the class labels, and right margin after the percent text.
        /// </summary>
        private const int SideDistance = 30;
        /// <summary>
        /// Each class takes BarHeight + BarGap = 22 px, so the class with index 3 starts 66 px
        /// below the first.
        /// </summary>
        private const int BarHeight = 18;
        private const int BarGap = 4;

        /// <summary>
        /// Item values hold the data name cast to int; SelectedDataName casts them back.
        /// </summary>
        private readonly QuatenoCombo _comboDataName;
        private IStatistic _statistic;
        private StatisticsView _statisticView;
        /// <summary>
        /// MinValue marks "no day yet": no date header is drawn, and AvailableDatesChanged may fill
        /// it only while it holds this value.
        /// </summary>
        private DateTime _date = DateTime.MinValue;

        public event EventHandler<SelectedDataNameEventArgs> SelectedDataNameChanged;

        public HistogramView()
        {
            SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            SetStyle(ControlStyles.UserPaint, true);

            _comboDataName = new QuatenoCombo
            {
                Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right,
                Location = new Point(SideDistance, 29),
                Size = new Size(236, 26),
                Font = EasySetTheme.SegoeUiRegular10,
                EnabledTextColor = Color.FromArgb(44, 44, 44),
                DisabledTextColor = EasySetTheme.NormalGrey,
                TextAlign = ContentAlignment.MiddleLeft
            };
            _comboDataName.SetBackGroundImages(new Dictionary<HControlImageName, Image>
            {
                { HControlImageName.Disabled, Properties.Resources.comboRounded_disabled },
                { HControlImageName.EnabledAndFocused, Properties.Resources.comboRounded_rollover },
                { HControlImageName.EnabledAndRollover, Properties.Resources.comboRounded_rollover },
                { HControlImageName.Enabled, Properties.Resources.comboRounded_normal }
            });
            _comboDataName.SelectedValueChanged += On_ComboDataName_SelectedValueChanged;

            SuspendLayout();
            BackColor = Color.White;
            Font = EasySetTheme.SegoeUiRegular9;
            Margin = new Padding(0);
            Name = "HistogramView";
            Size = new Size(300, 459);
            Controls.Add(_comboDataName);
            ResumeLayout(false);
        }

        public int MinWidth => ConstMinWidth;

        public int PreferredWidth => ConstPreferredWidth;

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IStatistic Statistic
        {
            // Setting a new statistic refills the combo at once, and keeps the previous choice
            // when the new statistic still has that data name.
            set
            {
                _statistic = value;
                UpdateDataNames();
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public StatisticsView StatisticView
        {
            // The old view is detached before the new one is attached, so handlers are never
            // registered twice and a replaced view no longer moves this one. Null only detaches.
            // Calendar and box plot selections share one handler.
            set
            {
                if (_statisticView != null)
                {
                    _statisticView.SelectedCalendarDayChanged -= On_StatisticView_SelectedDayChanged;
                    _statisticView.SelectedBoxPlotsChanged -= On_StatisticView_SelectedDayChanged;
                    _statisticView.AvailableDatesChanged -= On_StatisticView_AvailableDatesChanged;
                }
                _statisticView = value;
                if (_statisticView != null)
                {
                    _statisticView.SelectedCalendarDayChanged += On_StatisticView_SelectedDayChanged;
                    _statisticView.SelectedBoxPlotsChanged += On_StatisticView_SelectedDayChanged;
                    _statisticView.AvailableDatesChanged += On_StatisticView_AvailableDatesChanged;
                }
            }
        }

        /// <summary>
        /// The items hold the data name as int, a value type the combo can compare.
        /// </summary>
        private DataName? SelectedDataName => _comboDataName.SelectedItem != null ? (DataName?)(int)_comboDataName.SelectedItem.Value : null;

        public void UpdateTranslations()
        {
            UpdateDataNames();
        }

        /// <summary>
        /// Fills the combo with the data names of the statistic and keeps the chosen one.
        /// </summary>
        private void UpdateDataNames()
        {
            // Read before SetItems, because refilling the items can change or clear the selection.
            DataName? selected = SelectedDataName;
            // Detached while refilling so the reselection below does not raise
            // SelectedDataNameChanged; it is attached again after SelectedIndex is set.
            _comboDataName.SelectedValueChanged -= On_ComboDataName_SelectedValueChanged;

            // Without a statistic the list is empty and the combo is cleared.
            List<DataName> dataNames = _statistic?.GetAllDataNames() ?? new List<DataName>();
            _comboDataName.SetItems(dataNames.Select(dataName => new ComboBoxItem(TranslationMapping.GetTranslation(dataName), (int)dataName)).ToList());
            // Keeps the previous name if it is still listed, else takes the first, else -1.
            // Example: the previous name was third but is missing now, so index 0 is chosen.
            int index = selected != null ? _comboDataName.IndexOf((int)selected.Value) : -1;
            _comboDataName.SelectedIndex = index >= 0 ? index : (dataNames.Count > 0 ? 0 : -1);

            _comboDataName.SelectedValueChanged += On_ComboDataName_SelectedValueChanged;
            // Needed because the detached handler repainted nothing during the refill.
            Invalidate();
        }

        private void On_ComboDataName_SelectedValueChanged(object sender, EventArgs e)
        {
            DataName? dataName = SelectedDataName;
            // An emptied combo gives null, which only repaints and is not passed on.
            if (dataName != null)
            {
                SelectedDataNameChanged?.Invoke(this, new SelectedDataNameEventArgs(dataName.Value));
            }
            Invalidate();
        }

        private void On_StatisticView_SelectedDayChanged(object sender, SelectedDayEventArgs e)
        {
            // Only the date part is kept, so GetHistogram always gets midnight of the day.
            _date = e.SelectedDay.Date;
            // The combo follows the event's data name only when it carries one that the combo
            // lists. Otherwise the current choice stays.
            if (e.SelectedDataName != null && _comboDataName.IndexOf((int)e.SelectedDataName.Value) >= 0)
            {
                _comboDataName.SelectedIndex = _comboDataName.IndexOf((int)e.SelectedDataName.Value);
            }
            Invalidate();
        }

        private void On_StatisticView_AvailableDatesChanged(object sender, AvailableDatesEventArgs e)
        {
            // Only the first list of dates sets the day, and it takes the newest one. Later
            // changes keep the day the user chose.
            if (_date == DateTime.MinValue && e.AvailableDates != null && e.AvailableDates.Count > 0)
            {
                _date = e.AvailableDates.Max().Date;
            }
            // Refilled because new data can bring other data names.
            UpdateDataNames();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Graphics g = e.Graphics;

            if (_date != DateTime.MinValue)
            {
                TextRenderer.DrawText(g, _date.ToShortDateString(), Font, new Rectangle(0, 6, Width, 20), EasySetTheme.DarkGrey,
                    TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter);
            }

            DataName? dataName = SelectedDataName;
            Histogram histogram = dataName != null && _statistic != null ? _statistic.GetHistogram(_date, dataName.Value) : null;
            // An empty or missing histogram draws nothing. The Sum check also keeps the percent
            // division below from dividing by zero.
            if (histogram == null || histogram.Sum <= 0)
            {
                return;
            }

            Unit? unit = _statistic.GetUnit(dataName.Value);
            // Bars start 20 px below the combo.
            int top = _comboDataName.Bottom + 20;
            int labelWidth = 0;
            var labels = new List<string>();
            // First pass: build every label and find the widest, so all bars start at the same x.
            for (int index = 0; index < histogram.Counts.Count; index++)
            {
                // Class i spans StartValue + i·StepValue up to the next step, converted for
                // display. Example: start 4, step 2, index 1 gives 6 and 8 before conversion,
                // labelled "6 - 8" with at most two decimals.
                decimal from = StatisticsView.ConvertUnitBasedValue(unit, histogram.StartValue + index * histogram.StepValue);
                decimal to = StatisticsView.ConvertUnitBasedValue(unit, histogram.StartValue + (index + 1) * histogram.StepValue);
                string label = from.ToString("0.##") + " - " + to.ToString("0.##");
                labels.Add(label);
                labelWidth = Math.Max(labelWidth, TextRenderer.MeasureText(label, Font).Width);
            }

            // Bars begin 10 px right of the widest label.
            int barLeft = SideDistance + labelWidth + 10;
            // Room is kept for the widest percent text, so a 100 % bar still leaves its label
            // inside the control.
            int percentWidth = TextRenderer.MeasureText("100 %", Font).Width;
            // At least 1, so a control narrower than labels and margins does not give a negative
            // width.
            int barMaxWidth = Math.Max(1, Width - barLeft - percentWidth - SideDistance);
            // Bars use the colour StatisticsView.GetBoxPlotColor gives for this data name; the
            // brush is disposed after the loop.
            using (var barBrush = new SolidBrush(StatisticsView.GetBoxPlotColor(dataName.Value)))
            {
                for (int index = 0; index < histogram.Counts.Count; index++)
                {
                    int y = top + index * (BarHeight + BarGap);
                    // Example: 5 of Sum 20 gives 25 %; with barMaxWidth 200 the bar is 50 px wide.
                    // The int cast truncates, so 100 % fills barMaxWidth exactly.
                    double percent = 100d * histogram.Counts[index] / histogram.Sum;
                    int barWidth = (int)(barMaxWidth * percent / 100);

                    TextRenderer.DrawText(g, labels[index], Font, new Rectangle(SideDistance, y, labelWidth, BarHeight), EasySetTheme.DarkGrey,
                        TextFormatFlags.Right | TextFormatFlags.VerticalCenter);
                    g.FillRectangle(barBrush, barLeft, y, barWidth, BarHeight);
                    // Percent is rounded to a whole number and placed 4 px after the bar end.
                    TextRenderer.DrawText(g, percent.ToString("0") + " %", Font, new Point(barLeft + barWidth + 4, y + 2), EasySetTheme.DarkGrey);
                }
            }
        }

        protected override void OnResize(EventArgs e)
        {
            // Bar widths depend on Width, so any resize needs a full repaint.
            base.OnResize(e);
            Invalidate();
        }
    }
}
