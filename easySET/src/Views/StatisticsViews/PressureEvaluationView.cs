/*
 * For the night of one date, evaluates every continuous curve whose raw unit is a pressure unit,
 * over the window from that date's noon to noon of the next day. Evaluate collects each curve's
 * samples in the window, converts them to the display unit, and builds one PressureEvaluation per
 * curve that has samples. Evaluate runs when the logs or the date are set and when log entries are
 * added, and the result replaces _evaluations as a whole. DrawDiagrams paints these boxes onto any
 * Graphics, either stacked or side by side, at a zoom factor. OnPaint uses it stacked at zoom 1.
 * The labels of the four summary values come from UpdateTranslations and stay empty until it is
 * called.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DeviceLogs.Continuous;
using ExchangeData;
using ExchangeData.Enums;
using TaldaLix.Translation;
using easySET.LookupTablesXml;

namespace easySET.Views.StatisticsViews
{
    /// <summary>
    /// Evaluates the pressure curves of the night of Date, from its noon to noon of the next day
    /// (the range of the compliance of that day): per curve the
    /// 10 % percentile, median, 90 % percentile and mean of all samples, and the share of the
    /// time spent in each of ten pressure classes.
    /// </summary>
    public partial class PressureEvaluationView : UserControl
    {
        private const int ConstMinWidth = 263;
        private const int ConstPreferredWidth = 400;
        /// <summary>
        /// Number of equal-width pressure classes between a curve's minimum and maximum.
        /// </summary>
        private const int ClassCount = 10;

        private readonly Label _labelDate;
        private IContinuous _continuousLogs;
        /// <summary>
        /// MinValue means no date is set, and Evaluate then produces no evaluations.
        /// </summary>
        private DateTime _date = DateTime.MinValue;
        private List<PressureEvaluation> _evaluations = new List<PressureEvaluation>();
        /// <summary>
        /// Index-aligned with PressureEvaluation.Values (10 %, median, 90 %, mean). DrawDiagrams
        /// indexes it with the index of Values, so it must keep four entries.
        /// </summary>
        private string[] _valueNames = { string.Empty, string.Empty, string.Empty, string.Empty };

        public PressureEvaluationView()
        {
            SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            SetStyle(ControlStyles.UserPaint, true);

            _labelDate = new Label
            {
                Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right,
                Location = new Point(0, 6),
                Size = new Size(300, 23),
                TextAlign = ContentAlignment.MiddleCenter
            };

            SuspendLayout();
            BackColor = Color.White;
            Margin = new Padding(0);
            Name = "PressureEvaluationView";
            Size = new Size(300, 459);
            Controls.Add(_labelDate);
            ResumeLayout(false);
        }

        public int MinWidth => ConstMinWidth;

        public int PreferredWidth => ConstPreferredWidth;

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IContinuous ContinuousLogs
        {
            // Moves the entries-added handler from the old source to the new one, then evaluates
            // at once. Null clears the boxes.
            set
            {
                if (_continuousLogs != null)
                {
                    _continuousLogs.ContinuousLogsEntriesAdded -= On_ContinuousLogsEntriesAdded;
                }
                _continuousLogs = value;
                if (_continuousLogs != null)
                {
                    _continuousLogs.ContinuousLogsEntriesAdded += On_ContinuousLogsEntriesAdded;
                }
                Evaluate();
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public DateTime Date
        {
            get { return _date; }
            set
            {
                _date = value;
                // The label shows the start of the window: the day and the noon time in the
                // current culture's format.
                _labelDate.Text = _date.ToShortDateString() + " - " + _date.Date.AddHours(12).ToShortTimeString();
                Evaluate();
            }
        }

        public void UpdateTranslations()
        {
            // Order must match the order of Values in PressureEvaluation.
            _valueNames = new[]
            {
                TranslationProvider.GetTranslation(TranslationEntryId.CommonPercentile10Percent),
                TranslationProvider.GetTranslation(TranslationEntryId.CommonPercentileMedian),
                TranslationProvider.GetTranslation(TranslationEntryId.CommonPercentile90Percent),
                TranslationProvider.GetTranslation(TranslationEntryId.ReportAveragePressure)
            };
            Invalidate();
        }

        /// <summary>
        /// Draws one box per pressure curve and returns the space left below them. With
        /// LeftToRight the boxes share the width, with TopDown they are stacked.
        /// </summary>
        internal RectangleF DrawDiagrams(Graphics g, RectangleF rect, FlowDirection flowDirection, float zoomFactor, bool showBorders = true)
        {
            // Fonts and the margin are scaled by zoomFactor, so every measured size below scales
            // with them.
            var boldFont = new Font(EasySetTheme.SegoeUiSemiBold10.FontFamily, EasySetTheme.SegoeUiSemiBold10.Size * zoomFactor, EasySetTheme.SegoeUiSemiBold10.Style);
            var font = new Font(EasySetTheme.SegoeUiRegular9.FontFamily, EasySetTheme.SegoeUiRegular9.Size * zoomFactor, EasySetTheme.SegoeUiRegular9.Style);
            float margin = 5 * zoomFactor;
            // The height of "A" in the regular font is used as the row height for values and
            // classes.
            float lineHeight = g.MeasureString("A", font).Height;
            // Tracks the lowest drawn edge. With no evaluations it stays at rect.Top and the whole
            // rect is returned.
            float bottom = rect.Top;

            // At least 1, so an empty list does not divide by zero. Example: width 600 with three
            // curves LeftToRight gives 200 per box.
            int count = Math.Max(1, _evaluations.Count);
            float boxWidth = flowDirection == FlowDirection.LeftToRight ? rect.Width / count : rect.Width;
            float x = rect.Left;
            float y = rect.Top;

            using (var textBrush = new SolidBrush(EasySetTheme.DarkGrey))
            using (var barBrush = new SolidBrush(EasySetTheme.Orange))
            using (var borderPen = new Pen(Color.Gray))
            {
                foreach (PressureEvaluation evaluation in _evaluations)
                {
                    float curY = y + margin;
                    string curveName = TranslationMapping.GetTranslation(evaluation.Name);
                    g.DrawString(curveName + " [" + TranslationMapping.GetTranslation(evaluation.Unit) + "]", boldFont, textBrush, x + margin, curY);
                    curY += g.MeasureString(curveName, boldFont).Height + margin;

                    // The widest of the four value names sets the column where all values start.
                    float labelWidth = _valueNames.Max(name => g.MeasureString(name ?? string.Empty, font).Width);
                    for (int index = 0; index < evaluation.Values.Length; index++)
                    {
                        g.DrawString(_valueNames[index], font, textBrush, x + margin, curY);
                        g.DrawString(evaluation.Values[index].ToString("0.#"), font, textBrush, x + 2 * margin + labelWidth, curY);
                        curY += lineHeight;
                    }
                    curY += margin;

                    // One bar per pressure class, as long as the share of time in that class.
                    float classLabelWidth = evaluation.ClassLabels.Max(label => g.MeasureString(label, font).Width);
                    // The class label column is as wide as the widest label of this curve.
                    float barLeft = x + 2 * margin + classLabelWidth;
                    // What is left after labels, the "100 %" text and margins; at least 1 for
                    // narrow boxes.
                    float barMaxWidth = Math.Max(1, boxWidth - (barLeft - x) - g.MeasureString("100 %", font).Width - 2 * margin);
                    for (int index = 0; index < evaluation.ClassShares.Length; index++)
                    {
                        g.DrawString(evaluation.ClassLabels[index], font, textBrush, x + margin, curY);
                        // Shares are percent, so 100 fills barMaxWidth. Example: 30 % of 150 gives
                        // a 45 wide bar.
                        float barWidth = (float)(barMaxWidth * evaluation.ClassShares[index] / 100);
                        // The bar is 70 % of a row high, offset by 15 % so it sits centred in the
                        // row.
                        g.FillRectangle(barBrush, barLeft, curY + lineHeight * 0.15f, barWidth, lineHeight * 0.7f);
                        g.DrawString(evaluation.ClassShares[index].ToString("0") + " %", font, textBrush, barLeft + barWidth + margin, curY);
                        curY += lineHeight;
                    }
                    curY += margin;

                    if (showBorders)
                    {
                        // The border is one margin narrower than the box, leaving a gap between
                        // boxes placed side by side.
                        g.DrawRectangle(borderPen, x, y, boxWidth - margin, curY - y);
                    }

                    bottom = Math.Max(bottom, curY);
                    // LeftToRight keeps y and moves right, and bottom is the lowest box. TopDown
                    // starts the next box 3 margins lower and sets bottom to that y, so the
                    // returned space begins after that gap.
                    if (flowDirection == FlowDirection.LeftToRight)
                    {
                        x += boxWidth;
                    }
                    else
                    {
                        y = curY + 3 * margin;
                        bottom = y;
                    }
                }
            }

            // The height is negative when the boxes run past rect.Bottom.
            return new RectangleF(rect.Left, bottom, rect.Width, rect.Bottom - bottom);
        }

        /// <summary>
        /// A unit counts as pressure unit when its name names one.
        /// </summary>
        private static bool IsPressureUnit(Unit? unit)
        {
            // A null unit is never a pressure unit.
            if (unit == null)
            {
                return false;
            }
            // The test goes by substrings of the enum member's name. "bar" matches in any case,
            // and "Pa" counts only as the ending "_Pa".
            string name = unit.ToString();
            return name.Contains("H2O") || name.Contains("hPa") || name.Contains("kPa") || name.EndsWith("_Pa") ||
                   name.IndexOf("bar", StringComparison.OrdinalIgnoreCase) >= 0 || name.Contains("mmHg");
        }

        private void Evaluate()
        {
            // When called from a thread other than the one that owns the control, the call is
            // repeated there through Invoke. Invoke waits until it finishes, so _evaluations is
            // only replaced on that thread.
            if (InvokeRequired)
            {
                Invoke(new MethodInvoker(Evaluate));
                return;
            }

            var evaluations = new List<PressureEvaluation>();
            if (_continuousLogs != null && _date != DateTime.MinValue)
            {
                // The window runs from 12 h to 36 h after midnight of the date. Example: the 5th
                // at 12:00 to the 6th at 12:00, with the end excluded below.
                DateTime start = _date.Date.AddHours(12);
                DateTime end = _date.Date.AddHours(36);
                SortedList<DateTime, ContinuousLog> logs = _continuousLogs.GetLogsOfRange(new DateTimeRoi(start, end));

                // Curves are ordered by the text of their enum name, so the boxes keep a fixed
                // order.
                foreach (DataName dataName in _continuousLogs.AvailableCurveNames.OrderBy(name => name.ToString()))
                {
                    Unit? rawUnit = _continuousLogs.GetRawDataUnitOfContiCurve(dataName);
                    if (!IsPressureUnit(rawUnit))
                    {
                        continue;
                    }

                    // Raw samples are converted from rawUnit to this display unit before any
                    // statistic is taken.
                    Unit? viewUnit = ParameterValueTransformation.GetCustomUnit(rawUnit);
                    var values = new List<decimal>();
                    foreach (ContinuousLog log in logs.Values)
                    {
                        if (!log.OfferedKindsOfKurves.Contains(dataName))
                        {
                            continue;
                        }
                        List<short> samples = log.GetValues(dataName);
                        for (int index = 0; index < samples.Count; index++)
                        {
                            // The time of sample i is StartTime + i · IntervalInMs. Example: at
                            // 200 ms, sample 5 lies 1 s after the start.
                            DateTime time = log.StartTime.AddMilliseconds((double)log.IntervalInMs * index);
                            // Each sample is checked one by one, so only samples inside the window
                            // count, whatever range a returned log covers. The start is included
                            // and the end excluded.
                            if (time >= start && time < end)
                            {
                                values.Add(ParameterValueTransformation.ConvertCustomValue(dataName, samples[index], rawUnit, viewUnit));
                            }
                        }
                    }

                    // Curves without samples in the window get no box. The constructor needs at
                    // least one value for min and max.
                    if (values.Count > 0)
                    {
                        evaluations.Add(new PressureEvaluation(dataName, viewUnit, values));
                    }
                }
            }

            // Replaced in one assignment, so drawing never sees a half-built list.
            _evaluations = evaluations;
            Invalidate();
        }

        private void On_ContinuousLogsEntriesAdded(object sender, ContinuousLogsEventArgs e)
        {
            Evaluate();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            // Stacked below the date label at zoom 1, with 10 px margins on every side.
            DrawDiagrams(e.Graphics, new RectangleF(10, _labelDate.Bottom + 10, Width - 20, Height - _labelDate.Bottom - 10), FlowDirection.TopDown, 1);
        }

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            Invalidate();
        }

        /// <summary>
        /// The result for one curve: percentiles, mean and the time share per pressure class.
        /// </summary>
        private class PressureEvaluation
        {
            public PressureEvaluation(DataName name, Unit? unit, List<decimal> values)
            {
                Name = name;
                Unit = unit;
                // Sorts the caller's list in place. Percentile and the min and max below rely on
                // this order.
                values.Sort();

                Values = new[]
                {
                    Percentile(values, 10),
                    Percentile(values, 50),
                    Percentile(values, 90),
                    values.Average()
                };

                decimal min = values[0];
                decimal max = values[values.Count - 1];
                // With all values equal, a width of 1 avoids division by zero, and every value
                // falls into the first class.
                decimal classWidth = max > min ? (max - min) / ClassCount : 1;
                var counts = new int[ClassCount];
                foreach (decimal value in values)
                {
                    // Example: min 4, max 14 gives width 1, so 9.5 lands in class 5. The maximum
                    // gives 10, which is clamped into the last class 9.
                    counts[Math.Min(ClassCount - 1, (int)((value - min) / classWidth))]++;
                }

                // Each share is the percent of all samples in the class, so the shares add up to
                // 100.
                ClassShares = counts.Select(count => 100d * count / values.Count).ToArray();
                // Labels show each class's bounds with one decimal. Example: min 4, width 1 gives
                // "4 - 5" up to "13 - 14".
                ClassLabels = Enumerable.Range(0, ClassCount)
                    .Select(index => (min + index * classWidth).ToString("0.#") + " - " + (min + (index + 1) * classWidth).ToString("0.#"))
                    .ToArray();
            }

            public DataName Name { get; }
            public Unit? Unit { get; }
            public decimal[] Values { get; }
            public double[] ClassShares { get; }
            public string[] ClassLabels { get; }

            /// <summary>
            /// Nearest-rank percentile of the sorted values.
            /// </summary>
            private static decimal Percentile(List<decimal> sortedValues, int percent)
            {
                // Nearest rank: 90 % of 20 values gives rank 18, which is index 17. 10 % of 3
                // values gives ceil(0.3) = 1, which is index 0. The clamp keeps the index inside
                // the list.
                int rank = (int)Math.Ceiling(percent / 100d * sortedValues.Count);
                return sortedValues[Math.Max(0, Math.Min(sortedValues.Count - 1, rank - 1))];
            }
        }
    }
}
