/*
 * Paints a table of changed parameters: each category gets a heading band, followed by one row per
 * parameter showing its name, device value and PC value. Setting DataContent moves the
 * value-change subscriptions to the new rows, measures the texts, resizes the control and repaints
 * it. The first column fits the widest name or heading. Each value column fits its widest text
 * plus a gap on both sides, and any width beyond the preferred width is split evenly between the
 * two value columns. A value change on any row repaints the control.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace easySET.Views.ParameterChangedView
{
    /// <summary>
    /// Paints the changed parameters in three columns: name, device value and PC value, grouped
    /// under their category headings. Changed values are drawn in ParameterChangedColor, the
    /// others in ParameterNormalColor.
    /// </summary>
    public partial class CompareBeforeSendContent : UserControl
    {
        /// <summary>
        /// Added to the font height to get the row height, so a 17 px font gives 23 px rows.
        /// </summary>
        private const int RowPadding = 6;

        private List<ChangedParaInfoCategory> _dataContent = new List<ChangedParaInfoCategory>();
        /// <summary>
        /// Pixel widths set by MeasureColumns; they stay 0 until DataContent is assigned.
        /// </summary>
        private int _maxNameWidth;
        private int _maxDeviceValueWidth;
        private int _maxPcValueWidth;

        public CompareBeforeSendContent()
        {
            SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            SetStyle(ControlStyles.UserPaint, true);

            BackColor = Color.White;
            CategoryColor = EasySetTheme.White;
            ParameterChangedColor = EasySetTheme.Orange;
            ParameterNormalColor = EasySetTheme.DarkGrey;
            Font = EasySetTheme.SegoeUiRegular10;
        }

        [Category("Appearance")]
        public Color CategoryColor { get; set; }

        [Category("Appearance")]
        public Color ParameterChangedColor { get; set; }

        [Category("Appearance")]
        public Color ParameterNormalColor { get; set; }

        /// <summary>
        /// Left indent of the parameter names.
        /// </summary>
        public float ParamNameTextDistance { get; set; } = 10;

        /// <summary>
        /// Gap between a column border and the value text in it.
        /// </summary>
        public float ValuesTextDistance { get; set; } = 10;

        /// <summary>
        /// With both distances at 10 and a widest name of 120 px, the first column is 140 px wide.
        /// </summary>
        public int FirstColWidth => (int)(ParamNameTextDistance + _maxNameWidth + ValuesTextDistance);

        /// <summary>
        /// Width beyond the preferred width is shared by the two value columns.
        /// </summary>
        public int SecondColWidth => PreferredValueColWidth(_maxDeviceValueWidth) + ExtraWidthPerValueColumn;

        public int ThirdColWidth => PreferredValueColWidth(_maxPcValueWidth) + ExtraWidthPerValueColumn;

        public Size PreferredMinimumSize
        {
            get
            {
                int rows = 0;
                foreach (var category in _dataContent)
                {
                    // Each category needs one heading row plus one row per parameter, so
                    // categories with 3 and 2 parameters give 7 rows.
                    rows += 1 + category.ParaInfo.Count;
                }

                // Excludes the shared extra width, because that width is derived from this size.
                int width = FirstColWidth + PreferredValueColWidth(_maxDeviceValueWidth) + PreferredValueColWidth(_maxPcValueWidth);
                return new Size(width, rows * RowHeight);
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public List<ChangedParaInfoCategory> DataContent
        {
            get { return _dataContent; }
            set
            {
                // Detaches from the old rows before the list is replaced, so old rows no longer
                // repaint this control or keep a reference to it.
                ForEachInfo(info => info.ValueChanged -= On_ParaInfo_ValueChanged);
                // A null value becomes an empty list, so measuring and painting never see null.
                _dataContent = value ?? new List<ChangedParaInfoCategory>();
                ForEachInfo(info => info.ValueChanged += On_ParaInfo_ValueChanged);

                // Must run before the size lines, because PreferredMinimumSize reads the measured
                // widths.
                MeasureColumns();
                MinimumSize = new Size(0, PreferredMinimumSize.Height);
                // The width is only raised to the preferred width and never reduced; the height
                // always matches the rows exactly.
                Size = new Size(Math.Max(Width, PreferredMinimumSize.Width), PreferredMinimumSize.Height);
                Invalidate();
            }
        }

        private int RowHeight => Font.Height + RowPadding;

        /// <summary>
        /// A Width of 500 with a preferred width of 400 gives 50 px to each value column. Integer
        /// division drops an odd pixel, and a narrower control gives 0 rather than a negative
        /// value.
        /// </summary>
        private int ExtraWidthPerValueColumn => Math.Max(0, (Width - PreferredMinimumSize.Width) / 2);

        private int PreferredValueColWidth(int maxTextWidth) => (int)(2 * ValuesTextDistance) + maxTextWidth;

        private void ForEachInfo(Action<ChangedParaInfo> action)
        {
            foreach (var category in _dataContent)
            {
                foreach (var info in category.ParaInfo)
                {
                    action(info);
                }
            }
        }

        private void MeasureColumns()
        {
            // Reset first, so that shorter new content can narrow the columns.
            _maxNameWidth = 0;
            _maxDeviceValueWidth = 0;
            _maxPcValueWidth = 0;

            foreach (var category in _dataContent)
            {
                // Headings are measured into the name column because they start at the same
                // indent.
                _maxNameWidth = Math.Max(_maxNameWidth, TextRenderer.MeasureText(category.CategoryName, Font).Width);
                foreach (var info in category.ParaInfo)
                {
                    _maxNameWidth = Math.Max(_maxNameWidth, TextRenderer.MeasureText(info.ParaName, Font).Width);
                    _maxDeviceValueWidth = Math.Max(_maxDeviceValueWidth, TextRenderer.MeasureText(info.DeviceValue, Font).Width);
                    _maxPcValueWidth = Math.Max(_maxPcValueWidth, TextRenderer.MeasureText(info.PcValue, Font).Width);
                }
            }
        }

        /// <summary>
        /// Clock rows change their texts on a timer thread, so the repaint is marshalled.
        /// </summary>
        private void On_ParaInfo_ValueChanged(object sender, EventArgs e)
        {
            // Without a handle there is nothing on screen to repaint, and BeginInvoke could not be
            // called.
            if (!IsHandleCreated || IsDisposed)
            {
                return;
            }

            if (InvokeRequired)
            {
                // BeginInvoke queues the repaint without waiting, so the calling thread is not
                // blocked.
                BeginInvoke(new MethodInvoker(Invalidate));
                return;
            }

            Invalidate();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            var g = e.Graphics;

            int rowHeight = RowHeight;
            int secondColLeft = FirstColWidth;
            // The third column starts where the second ends, after the second column's share of
            // the extra width.
            int thirdColLeft = FirstColWidth + SecondColWidth;
            int y = 0;
            var textFlags = TextFormatFlags.Left | TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis;

            using (var categoryBrush = new SolidBrush(EasySetTheme.NormalGrey))
            using (var linePen = new Pen(EasySetTheme.LightGrey))
            {
                foreach (var category in _dataContent)
                {
                    // Heading band over the full width.
                    g.FillRectangle(categoryBrush, 0, y, Width, rowHeight);
                    TextRenderer.DrawText(g, category.CategoryName, Font, new Rectangle((int)ParamNameTextDistance, y, Width, rowHeight), CategoryColor, textFlags);
                    y += rowHeight;

                    foreach (var info in category.ParaInfo)
                    {
                        TextRenderer.DrawText(g, info.ParaName, Font,
                            new Rectangle((int)ParamNameTextDistance, y, secondColLeft - (int)ParamNameTextDistance, rowHeight), ParameterNormalColor, textFlags);
                        TextRenderer.DrawText(g, info.DeviceValue, Font,
                            new Rectangle(secondColLeft + (int)ValuesTextDistance, y, SecondColWidth - (int)ValuesTextDistance, rowHeight),
                            info.DeviceChanged ? ParameterChangedColor : ParameterNormalColor, textFlags);
                        // The PC rectangle runs to the right edge instead of using ThirdColWidth,
                        // so any pixel lost to rounding falls into this column.
                        TextRenderer.DrawText(g, info.PcValue, Font,
                            new Rectangle(thirdColLeft + (int)ValuesTextDistance, y, Width - thirdColLeft - (int)ValuesTextDistance, rowHeight),
                            info.PcChanged ? ParameterChangedColor : ParameterNormalColor, textFlags);

                        y += rowHeight;
                        // The separator sits on the last pixel row of each parameter row; heading
                        // rows get no line.
                        g.DrawLine(linePen, 0, y - 1, Width, y - 1);
                    }
                }

                // Column borders.
                g.DrawLine(linePen, secondColLeft, 0, secondColLeft, y);
                // Borders stop at y, the bottom of the last row, rather than at the full control
                // height.
                g.DrawLine(linePen, thirdColLeft, 0, thirdColLeft, y);
            }
        }

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            // A new width changes the extra width and moves the column borders, so the whole
            // control is repainted.
            Invalidate();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Detaches from every row so that rows which outlive the control do not call back
                // into it.
                ForEachInfo(info => info.ValueChanged -= On_ParaInfo_ValueChanged);
                ForEachInfo(info => (info as IDisposable)?.Dispose());
            }
            base.Dispose(disposing);
        }
    }
}
