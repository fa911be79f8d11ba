/*
 * Paints a field whose text is built from a list of parts chosen by the style. _selectedPart
 * indexes that list, and FormatPart both builds the painted text and, applied to prefixes of the
 * list, measures where each part ends for the highlight and for click hit-testing. Every edit goes
 * through the Value setter, which repaints and raises ValueChanged only on a real change. The tick
 * timer writes the field directly instead. Two hover flags track the halves of the up/down button
 * and choose its image.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Globalization;
using System.Windows.Forms;
using DorneMex.Properties;

namespace DorneMex.LayoutControls.QuatenoDateTimePicker
{
    /// <summary>
    /// Date and time field drawn like the combo (left border, stretched centre, right border) with
    /// an up/down button on the right. DateTimeStyle decides which parts are shown. A click or the
    /// left and right keys select a part; the button halves or the up and down keys change it.
    /// While TickerRunning the shown time runs on like a clock without counting as a change.
    /// </summary>
    public class HDateTimePicker : UserControl
    {
        /// <summary>
        /// Listed in this order on purpose: Day, Month and Year come first, so a comparison with
        /// &lt;= Year in FormatPart tells the date parts, which get a dot separator.
        /// </summary>
        private enum DateTimePart
        {
            Day,
            Month,
            Year,
            Hour,
            Minute,
            Second
        }

        /// <summary>
        /// Extra pixels added to each part's end during click hit-testing, so a click just past a
        /// part still selects it.
        /// </summary>
        private const int PartSpace = 1;

        #region Fields

        /// <summary>
        /// Null means no value: the field paints its frame but no text, and edits start from the
        /// current time.
        /// </summary>
        private DateTime? _value;
        private DateTimePickerStyle _dateTimeStyle = DateTimePickerStyle.DateTime;
        /// <summary>
        /// The shown parts in order; _selectedPart indexes this list and must stay below its count.
        /// </summary>
        private List<DateTimePart> _parts;
        private int _selectedPart;
        private bool _showOrangeBorder;
        /// <summary>
        /// Which half of the button the mouse is over; at most one of the two flags is set, and it
        /// picks the rollover image.
        /// </summary>
        private bool _mouseOverTop;
        private bool _mouseOverBottom;
        private Dictionary<HControlImageName, Image> _images;
        private Color _enabledTextColor = Color.FromArgb(44, 44, 44);
        private Color _disabledTextColor = Color.FromArgb(147, 147, 147);
        private Color _enabledBackColor = Color.FromArgb(235, 235, 235);
        private Color _disabledBackColor = Color.White;
        private readonly Timer _tickTimer;

        #endregion Fields

        public event EventHandler<EventArgs> ValueChanged;

        public HDateTimePicker()
        {
            SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            SetStyle(ControlStyles.UserPaint, true);
            SetStyle(ControlStyles.Selectable, true);
            TabStop = true;
            Margin = new Padding(0);
            // The right padding of 30 also serves as the button width when no button image is set.
            Padding = new Padding(4, 3, 30, 2);
            Size = new Size(210, 26);
            Font = new Font("Segoe UI", 9.75F, FontStyle.Regular, GraphicsUnit.Point, 0);
            _images = new Dictionary<HControlImageName, Image>
            {
                {HControlImageName.RightBorder, Resources.NumUpDownNormal},
                {HControlImageName.DisabledRectangle, Resources.NumUpDownInactive},
                {HControlImageName.RolloverTop, Resources.NumUpDownRolloverTop},
                {HControlImageName.RolloverBottom, Resources.NumUpDownRolloverBottom},
                {HControlImageName.DisabledLeftBorder, Resources.Combo_Disabled_LeftBorder},
                {HControlImageName.DisabledCenter, Resources.Combo_Disabled_Center},
                {HControlImageName.DisabledRightBorder, Resources.Combo_Disabled_RightBorder},
                {HControlImageName.NormalLeftBorder, Resources.Combo_leer_LeftBorder},
                {HControlImageName.NormalCenter, Resources.Combo_leer_Center},
                {HControlImageName.NormalRightBorder, Resources.Combo_leer_RightBorder},
                {HControlImageName.DataErrorLeftBorder, Resources.TextBox_Red_LeftBorder},
                {HControlImageName.DataErrorCenter, Resources.TextBox_Red_Center},
                {HControlImageName.DataErrorRightBorder, Resources.TextBox_Red_RightBorder}
            };
            // The default DateTime style gives all six parts.
            _parts = PartsOf(_dateTimeStyle);
            _tickTimer = new Timer {Interval = 1000};
            _tickTimer.Tick += On_TickTimer_Tick;
        }

        #region Properties

        /// <summary>
        /// Setting a different value repaints and raises ValueChanged.
        /// </summary>
        public DateTime? Value
        {
            get { return _value; }
            set
            {
                // Equal values, null to null included, return early, so repeated writes raise no
                // event.
                if (_value == value)
                    return;
                _value = value;
                Invalidate();
                ValueChanged?.Invoke(this, new EventArgs());
            }
        }

        public int Year
        {
            get { return CurrentValue.Year; }
            // The day is clamped to the month's length in the new year, so 29 Feb 2016 with Year =
            // 2017 gives 28 Feb 2017.
            set { Value = new DateTime(value, CurrentValue.Month, Math.Min(CurrentValue.Day, DateTime.DaysInMonth(value, CurrentValue.Month)), CurrentValue.Hour, CurrentValue.Minute, CurrentValue.Second); }
        }

        public int Month
        {
            get { return CurrentValue.Month; }
            // The same clamp applies to the month: 31 Mar with Month = 4 gives 30 Apr.
            set { Value = new DateTime(CurrentValue.Year, value, Math.Min(CurrentValue.Day, DateTime.DaysInMonth(CurrentValue.Year, value)), CurrentValue.Hour, CurrentValue.Minute, CurrentValue.Second); }
        }

        public int Day
        {
            get { return CurrentValue.Day; }
            // The value must be a valid day of the current month, or the DateTime constructor
            // throws.
            set { Value = new DateTime(CurrentValue.Year, CurrentValue.Month, value, CurrentValue.Hour, CurrentValue.Minute, CurrentValue.Second); }
        }

        public int Hour
        {
            get { return CurrentValue.Hour; }
            // Rebuilt from midnight by adding, so values beyond 23 carry into the next day: Hour =
            // 25 gives 01:00 of the next day, with minutes and seconds kept.
            set { Value = CurrentValue.Date.AddHours(value).AddMinutes(CurrentValue.Minute).AddSeconds(CurrentValue.Second); }
        }

        public int Minute
        {
            get { return CurrentValue.Minute; }
            // Added in the same way, so Minute = 90 moves the time forward by an hour and a half
            // past the hour.
            set { Value = CurrentValue.Date.AddHours(CurrentValue.Hour).AddMinutes(value).AddSeconds(CurrentValue.Second); }
        }

        public int Second
        {
            get { return CurrentValue.Second; }
            set { Value = CurrentValue.Date.AddHours(CurrentValue.Hour).AddMinutes(CurrentValue.Minute).AddSeconds(value); }
        }

        public DateTimePickerStyle DateTimeStyle
        {
            get { return _dateTimeStyle; }
            set
            {
                _dateTimeStyle = value;
                _parts = PartsOf(value);
                _selectedPart = 0;
                Invalidate();
            }
        }

        /// <summary>
        /// While set, the shown time advances every second; this is no change of the value, so
        /// ValueChanged is not raised.
        /// </summary>
        public bool TickerRunning
        {
            get { return _tickTimer.Enabled; }
            // Only starts or stops the timer; On_TickTimer_Tick advances the value.
            set { _tickTimer.Enabled = value; }
        }

        /// <summary>
        /// Shows the marked (changed value) border images.
        /// </summary>
        public bool ShowOrangeBorder
        {
            get { return _showOrangeBorder; }
            set
            {
                // OnPaint picks the DataError image set while this is set, unless the control is
                // disabled.
                _showOrangeBorder = value;
                Invalidate();
            }
        }

        public Color EnabledTextColor
        {
            get { return _enabledTextColor; }
            set
            {
                // The colour setters only store and repaint; OnPaint picks the colour by Enabled.
                _enabledTextColor = value;
                Invalidate();
            }
        }

        public Color DisabledTextColor
        {
            get { return _disabledTextColor; }
            set
            {
                _disabledTextColor = value;
                Invalidate();
            }
        }

        public Color EnabledBackColor
        {
            get { return _enabledBackColor; }
            set
            {
                _enabledBackColor = value;
                Invalidate();
            }
        }

        public Color DisabledBackColor
        {
            get { return _disabledBackColor; }
            set
            {
                _disabledBackColor = value;
                Invalidate();
            }
        }

        /// <summary>
        /// Borders, button, padding and the text of the current value.
        /// </summary>
        public int PreferredWidth
        {
            get
            {
                // A missing image counts as 0 width.
                var width = Padding.Horizontal + (Image(HControlImageName.NormalLeftBorder)?.Width ?? 0) + (Image(HControlImageName.NormalRightBorder)?.Width ?? 0);
                using (var graphics = CreateGraphics())
                {
                    // Measures the current time in the same format with all parts, so the result
                    // does not depend on whether a value is set.
                    width += (int)Math.Ceiling(graphics.MeasureString(FormatPart(DateTime.Now, _parts.Count) , Font).Width);
                }
                return width;
            }
        }

        /// <summary>
        /// The base for the part properties: the value, or today at midnight when none is set.
        /// </summary>
        private DateTime CurrentValue => _value ?? DateTime.Today;

        #endregion Properties

        #region Public Functions

        /// <summary>
        /// A null argument keeps the current images. The height follows the tallest image.
        /// </summary>
        public void SetBackGroundImages(Dictionary<HControlImageName, Image> images)
        {
            if (images == null)
                return;
            _images = images;
            // An empty set gives a height of 0.
            var height = 0;
            foreach (var image in _images.Values)
                if (height < image.Height)
                    height = image.Height;
            Height = height;
            Invalidate();
        }

        #endregion Public Functions

        #region Private Functions

        private static List<DateTimePart> PartsOf(DateTimePickerStyle style)
        {
            // Any style not listed falls back to all six parts.
            switch (style)
            {
                case DateTimePickerStyle.Date:
                    return new List<DateTimePart> {DateTimePart.Day, DateTimePart.Month, DateTimePart.Year};
                case DateTimePickerStyle.Time:
                    return new List<DateTimePart> {DateTimePart.Hour, DateTimePart.Minute, DateTimePart.Second};
                case DateTimePickerStyle.NoSecondTime:
                    return new List<DateTimePart> {DateTimePart.Hour, DateTimePart.Minute};
                default:
                    return new List<DateTimePart> {DateTimePart.Day, DateTimePart.Month, DateTimePart.Year, DateTimePart.Hour, DateTimePart.Minute, DateTimePart.Second};
            }
        }

        /// <summary>
        /// The text of the first count parts with their separators, e.g. "22.05.2015 03:38" for
        /// four parts of the full style.
        /// </summary>
        private string FormatPart(DateTime value, int count)
        {
            // A space follows the year, a dot goes before Day, Month or Year, and a colon
            // elsewhere. With the full style, a count of 3 gives 22.05.2015 and a count of 4 gives
            // 22.05.2015 03.
            var text = string.Empty;
            for (var i = 0; i < count; i++)
            {
                if (i > 0)
                    text += _parts[i - 1] == DateTimePart.Year ? " " : _parts[i] <= DateTimePart.Year ? "." : ":";
                // The year gets four digits and every other part two, so minute 7 shows as 07.
                text += _parts[i] == DateTimePart.Year ? value.Year.ToString("0000", CultureInfo.InvariantCulture)
                    : ((int)PartValue(value, _parts[i])).ToString("00", CultureInfo.InvariantCulture);
            }
            return text;
        }

        /// <summary>
        /// The number for one part of a date; any part not listed earlier falls through to the
        /// second.
        /// </summary>
        private static int PartValue(DateTime value, DateTimePart part)
        {
            switch (part)
            {
                case DateTimePart.Day: return value.Day;
                case DateTimePart.Month: return value.Month;
                case DateTimePart.Year: return value.Year;
                case DateTimePart.Hour: return value.Hour;
                case DateTimePart.Minute: return value.Minute;
                default: return value.Second;
            }
        }

        /// <summary>
        /// Steps the selected part; the other parts follow as in a calendar (31 Jan + 1 day gives
        /// 1 Feb).
        /// </summary>
        private void StepSelectedPart(int step)
        {
            // Without a value, a step starts from now cut to whole minutes. The result becomes the
            // value, so the first step also raises ValueChanged.
            var value = _value ?? DateTime.Now.Date.AddHours(DateTime.Now.Hour).AddMinutes(DateTime.Now.Minute);
            // Carries follow DateTime arithmetic, and AddMonths clamps the day, so a month step
            // from 31 Jan gives 28 or 29 Feb.
            switch (_parts[_selectedPart])
            {
                case DateTimePart.Day: Value = value.AddDays(step); break;
                case DateTimePart.Month: Value = value.AddMonths(step); break;
                case DateTimePart.Year: Value = value.AddYears(step); break;
                case DateTimePart.Hour: Value = value.AddHours(step); break;
                case DateTimePart.Minute: Value = value.AddMinutes(step); break;
                default: Value = value.AddSeconds(step); break;
            }
        }

        private Image Image(HControlImageName name)
        {
            // A missing key gives null, which every caller treats as nothing drawn or as 0 width.
            return _images.ContainsKey(name) ? _images[name] : null;
        }

        private Rectangle ButtonRectangle
        {
            get
            {
                var buttonImage = Image(HControlImageName.RightBorder);
                // The full-height strip at the right edge; on a 210-pixel control with no button
                // image it spans x 180 to 210.
                var width = buttonImage?.Width ?? Padding.Right;
                return new Rectangle(Width - width, 0, width, Height);
            }
        }

        /// <summary>
        /// The text starts after the left border image and the left padding, for example 4 + 4 = 8.
        /// </summary>
        private float TextLeft => (Image(HControlImageName.NormalLeftBorder)?.Width ?? 0) + Padding.Left;

        #endregion Private Functions

        #region Events

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            var g = e.Graphics;
            // Clearing first means any area the images leave uncovered shows the back colour.
            g.Clear(Enabled ? _enabledBackColor : _disabledBackColor);

            // Border images are chosen in order: disabled first, then the marked DataError set,
            // then normal.
            var left = !Enabled ? Image(HControlImageName.DisabledLeftBorder) : _showOrangeBorder ? Image(HControlImageName.DataErrorLeftBorder) : Image(HControlImageName.NormalLeftBorder);
            var center = !Enabled ? Image(HControlImageName.DisabledCenter) : _showOrangeBorder ? Image(HControlImageName.DataErrorCenter) : Image(HControlImageName.NormalCenter);
            var right = !Enabled ? Image(HControlImageName.DisabledRightBorder) : _showOrangeBorder ? Image(HControlImageName.DataErrorRightBorder) : Image(HControlImageName.NormalRightBorder);
            // The button image is chosen in order: disabled, then top rollover, then bottom
            // rollover, then normal.
            var button = !Enabled ? Image(HControlImageName.DisabledRectangle)
                : _mouseOverTop ? Image(HControlImageName.RolloverTop)
                : _mouseOverBottom ? Image(HControlImageName.RolloverBottom)
                : Image(HControlImageName.RightBorder);

            var buttonRectangle = ButtonRectangle;
            var leftWidth = left?.Width ?? 0;
            var rightWidth = right?.Width ?? 0;
            if (left != null)
                g.DrawImage(left, 0, 0, left.Width, left.Height);
            // The right border sits just left of the button, and the centre is stretched between
            // the left border and it.
            if (right != null)
                g.DrawImage(right, buttonRectangle.Left - rightWidth, 0, right.Width, right.Height);
            if (center != null)
            {
                using (var wrapMode = new ImageAttributes())
                {
                    wrapMode.SetWrapMode(WrapMode.TileFlipX);
                    g.DrawImage(center, new Rectangle(leftWidth, 0, buttonRectangle.Left - rightWidth - leftWidth, center.Height),
                        0, 0, center.Width, center.Height, GraphicsUnit.Pixel, wrapMode);
                }
            }
            if (button != null)
                g.DrawImage(button, buttonRectangle.Left, 0, button.Width, button.Height);

            // With no value only the frame and button are drawn, and there is no highlight.
            if (!_value.HasValue)
                return;
            var text = FormatPart(_value.Value, _parts.Count);
            var textSize = g.MeasureString(text, Font);
            // Centres the text vertically.
            var top = (Height - textSize.Height) / 2;
            // The selected part is underlaid while the control has the focus.
            if (Focused)
            {
                // start is the width of the text before the selected part and end the width up to
                // its end; for the first part start is 0.
                var start = _selectedPart == 0 ? 0 : g.MeasureString(FormatPart(_value.Value, _selectedPart) + " ", Font).Width - g.MeasureString(" ", Font).Width;
                var end = g.MeasureString(FormatPart(_value.Value, _selectedPart + 1), Font).Width;
                using (var selectionBrush = new SolidBrush(Color.FromArgb(133, 133, 133)))
                {
                    // The highlight shares the text's top and height and is shifted right by
                    // TextLeft.
                    g.FillRectangle(selectionBrush, TextLeft + start, top, end - start, textSize.Height);
                }
            }
            using (var textBrush = new SolidBrush(Enabled ? _enabledTextColor : _disabledTextColor))
            {
                g.DrawString(text, Font, textBrush, TextLeft, top);
            }
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            // Any click takes the focus, so the highlight shows and keys arrive here.
            Focus();
            if (ButtonRectangle.Contains(e.Location))
            {
                // The top half steps up and the bottom half down; on a 26-pixel control y < 13
                // steps up. The selected part stays the same.
                StepSelectedPart(e.Y < Height / 2 ? 1 : -1);
                return;
            }

            // The clicked part is the first whose text end lies right of the click.
            using (var graphics = CreateGraphics())
            {
                // Uses today at midnight when no value is set.
                var value = CurrentValue;
                for (var i = 0; i < _parts.Count; i++)
                {
                    // With text starting at 8 and "22" measuring 16, a click at x 20 selects Day,
                    // since 8 + 16 + 1 = 25 >= 20. A click right of all the text selects the last
                    // part.
                    if (TextLeft + graphics.MeasureString(FormatPart(value, i + 1), Font).Width + PartSpace >= e.X || i == _parts.Count - 1)
                    {
                        _selectedPart = i;
                        break;
                    }
                }
            }
            Invalidate();
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            var overButton = ButtonRectangle.Contains(e.Location);
            // Splits the halves the same way as a click does.
            var overTop = overButton && e.Y < Height / 2;
            var overBottom = overButton && !overTop;
            // Repaints only when the hovered half changes, not on every move.
            if (overTop == _mouseOverTop && overBottom == _mouseOverBottom)
                return;
            _mouseOverTop = overTop;
            _mouseOverBottom = overBottom;
            Invalidate();
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);
            // Clearing both flags brings back the normal button image.
            _mouseOverTop = _mouseOverBottom = false;
            Invalidate();
        }

        protected override bool IsInputKey(Keys keyData)
        {
            // Arrow keys would otherwise move the focus between controls; marking them as input
            // keys sends them to OnKeyDown.
            if (keyData == Keys.Up || keyData == Keys.Down || keyData == Keys.Left || keyData == Keys.Right)
                return true;
            return base.IsInputKey(keyData);
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            switch (e.KeyCode)
            {
                case Keys.Up:
                    StepSelectedPart(1);
                    break;
                case Keys.Down:
                    StepSelectedPart(-1);
                    break;
                case Keys.Left:
                    // Left and Right stop at the first and last part; they do not wrap around.
                    _selectedPart = Math.Max(0, _selectedPart - 1);
                    Invalidate();
                    break;
                case Keys.Right:
                    _selectedPart = Math.Min(_parts.Count - 1, _selectedPart + 1);
                    Invalidate();
                    break;
            }
        }

        protected override void OnGotFocus(EventArgs e)
        {
            base.OnGotFocus(e);
            // Repaints to show or hide the highlight of the selected part.
            Invalidate();
        }

        protected override void OnLostFocus(EventArgs e)
        {
            base.OnLostFocus(e);
            Invalidate();
        }

        protected override void OnEnabledChanged(EventArgs e)
        {
            base.OnEnabledChanged(e);
            // Repaints so the images and colours switch with the state.
            Invalidate();
        }

        private void On_TickTimer_Tick(object sender, EventArgs e)
        {
            // The clock runs on in the display only; an edit in progress is not disturbed.
            if (!_value.HasValue || Focused)
                return;
            // Written to the field, not to Value, so the setter raises no ValueChanged.
            _value = _value.Value.AddSeconds(1);
            Invalidate();
        }

        protected override void Dispose(bool disposing)
        {
            // Disposed with the control so the ticks stop.
            if (disposing)
                _tickTimer.Dispose();
            base.Dispose(disposing);
        }

        #endregion Events
    }
}
