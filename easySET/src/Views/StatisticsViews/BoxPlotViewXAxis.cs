/*
 * Paints a horizontal date axis for a box-plot view, with one 20-pixel column per day, and
 * highlights the selected day. Weekday and day-number rows sit under a black band that carries
 * month and year labels. All x positions and day lookups go through the BoxPlotsBorderView passed
 * to the constructor; without it, only the background and black band are drawn. The mouse handlers
 * share _mouseLocation and _mouseAction. MouseMove tracks whether the cursor is over the selected
 * day, and MouseDown uses that to choose between panning and dragging the selected day. MouseMove
 * then raises StartTimeChanged or SelectedDayChanging, and MouseUp snaps or selects a day and
 * resets to NoMoving.
 */
using ExchangeData.Enums;

using DorneMex;
using TaldaLix;

using easySET.LookupTablesXml;
using easySET.Properties;

using log4net;

using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Reflection;
using System.Windows.Forms;

namespace easySET.Views.StatisticsViews
{
   public class BoxPlotViewXAxis : UserControl
   {
      private static readonly ILog Log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

      private DateTime        _startTime;
      private BoxPlotsBorderView _borderView;
      private Point           _mousePositionAtPressTime;
      private DateTime        _startTimeAtMousePress;
      private MouseAction     _mouseAction;
      private MouseLocation   _mouseLocation;
      private DateTime        _clickTimeDown;
      /// <summary>
      /// The longest press, in milliseconds, that MouseUp still treats as a click that selects a
      /// day.
      /// </summary>
      private const int       ClickTimeInMs = 500;

      private System.ComponentModel.IContainer components;

      public event             EventHandler<TimeChangedEventArgs>         StartTimeChanged;
      public event             EventHandler<SelectedDayEventArgs>         SelectedDayChanging;

      /// <summary>
      /// Setting the start time repaints at once. The control itself only raises StartTimeChanged
      /// while panning and never assigns this property.
      /// </summary>
      public DateTime          StartTime
      {
         get => _startTime;
         set
         {
            _startTime = value;
            Refresh();
         }
      }

      private enum MouseAction
      {
         NoMoving,
         MouseDownAction,
         SelectedDayIsMoving
      }

      private enum MouseLocation
      {
         OutOfBottomBorder,
         SelectedDay
      }

      private readonly SizeF        _sizeDay = new SizeF(20, 22);
      private readonly Font         _font = EasySetTheme.SegoeUiSemiBold8;
      private readonly Color        _backColor = Color.FromArgb(102,102,102);
      private readonly Color        _fontColor = Color.White;

      public BoxPlotViewXAxis()
      {
         InitializeComponent();
         SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
         SetStyle(ControlStyles.AllPaintingInWmPaint, true);
         SetStyle(ControlStyles.UserPaint, true);
         SetStyle(ControlStyles.Selectable, true);
      }

      public BoxPlotViewXAxis(BoxPlotsBorderView borderView)
      {
         InitializeComponent();
         _borderView = borderView;
         SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
         SetStyle(ControlStyles.AllPaintingInWmPaint, true);
         SetStyle(ControlStyles.UserPaint, true);
         SetStyle(ControlStyles.Selectable, true);
      }

      /// <summary>
      /// Returns the offset that centres a child of the given width in the parent. It is negative
      /// when the child is wider: a parent of 100 and a child of 140 give -20.
      /// </summary>
      public static float GetWidthCenter(float parentWidth, float childWidth)
      {
         return (parentWidth - childWidth) / 2;
      }

      private void XScaleView_MouseLeave(object sender, EventArgs e)
      {
         Cursor = Cursors.Default;
      }

      private void XScaleView_MouseEnter(object sender, EventArgs e)
      {
         Cursor = new Cursor(Resources.hand_open.Handle);
      }

      /// <summary>
      /// Tests a square around the point with strict comparisons, so a radius of 1 accepts only the
      /// identical point.
      /// </summary>
      private static bool NearbyLocation(Point accurateLocation, Point testLocation, int radius)
      {
         return accurateLocation.X + radius > testLocation.X &&
                accurateLocation.X - radius < testLocation.X &&
                accurateLocation.Y + radius > testLocation.Y &&
                accurateLocation.Y - radius < testLocation.Y;
      }

      protected override void OnPaint(PaintEventArgs e)
      {
         base.OnPaint(e);

         var g = e.Graphics;
         g.CompositingQuality = CompositingQuality.HighQuality;
         g.SmoothingMode = SmoothingMode.HighQuality;

         // A Bitmap needs a positive size, so a collapsed control paints nothing beyond the base
         // paint.
         if (Width <= 0 || Height <= 0)
         {
            return;
         }

         // The axis is drawn into an off-screen bitmap and copied to the screen in one step.
         using (var drawing = new Bitmap(Width, Height))
         {
            using (var buffer = Graphics.FromImage(drawing))
            {
               buffer.Clear(_backColor);
               buffer.FillRectangle(new SolidBrush(Color.Black), 0, 0, Width, 22);

               var date = _startTime;

               if (_borderView != null)
               {
                  var startXPosition = _borderView.GetStartXPosition();

                  // Drawing starts one day and 20 pixels earlier, so the day before the start
                  // column is labelled too. The check skips this at the earliest representable
                  // date, where AddDays(-1) would throw.
                  if (date.Date > DateTime.MinValue.Date)
                  {
                     startXPosition -= 20;
                     date = date.AddDays(-1);
                  }

                  var stringFormatCenterFar = new StringFormat
                  {
                     FormatFlags = StringFormatFlags.NoWrap,
                     Trimming = StringTrimming.None,
                     Alignment = StringAlignment.Center,
                     LineAlignment = StringAlignment.Far
                  };

                  var                 currentMonth = -1;
                  var                 firstMonth = false;

                  using (var fontBrush = new SolidBrush(_fontColor))
                  {
                     // Each pass draws one day: the weekday in the row from y 22 and the two-digit
                     // day number in the row from y 44. Both are bottom-aligned in 20×22 cells.
                     for (var x = startXPosition; x < Width; x += 20)
                     {
                        var       weekString = TranslationMapping.GetTranslation((ShortDay)date.DayOfWeek);
                        var       dayString = date.Day.ToString("00");

                        var       weekLocation = new PointF(x, 22);
                        var       dayLocation = new PointF(x, 22 + 22);

                        var       weekRectangleF = new RectangleF(weekLocation, _sizeDay);
                        var       dayRectangleF = new RectangleF(dayLocation, _sizeDay);

                        buffer.DrawString(weekString, _font, fontBrush, weekRectangleF, stringFormatCenterFar);

                        buffer.DrawString(dayString, _font, fontBrush, dayRectangleF, stringFormatCenterFar);

                        // This runs on the first day drawn and on each month change. The gradient
                        // divider line is skipped for the first month drawn.
                        if (currentMonth != date.Month)
                        {
                           currentMonth = date.Month;

                           if (firstMonth)
                           {
                              var    pt1 = new Point(x, 10);
                              var    pt2 = new Point(x, Height);
                              using (var monthBorderBrush = new LinearGradientBrush(pt1, pt2, 
                                                                                                _backColor, Color.White))
                              {
                                 using (var monthBorderPen = new Pen(monthBorderBrush))
                                 {
                                    buffer.DrawLine(monthBorderPen, new Point(x, 22), pt2);
                                 }
                              }
                           }

                           firstMonth = true;

                           var       monthString = string.Empty;
                           try
                           {
                              // A failed translation is logged and leaves the month name empty, so
                              // the label still shows the year.
                              monthString = TranslationMapping.GetTranslation((EnumMonth)currentMonth);
                           }
                           catch (Exception ex)
                           {
                              Log.Error($"Fehler im BoxPlatViewXAxis beim Übersetzen des Monatsstrings: {ex.InnerException}");
                           }
                           var       monthYearString = $"{monthString} {date.Year}";
                           // The label is centred over the whole month wherever its first day
                           // lies, so it can start off-screen. For example, with 15 March in the
                           // first column at x 0 and a label 80 wide, the month width is 31×20 =
                           // 620 and the month starts at 0 − 20×14 = −280. The label position is
                           // then (620−80)/2 − 280 = −10.
                           var       widthMonth = DateTime.DaysInMonth(date.Year, date.Month) * 20;
                           var       widthMonthTxt = g.MeasureString(monthYearString, _font).Width;
                           var       positionMonthTxt = (int)(GetWidthCenter(widthMonth, widthMonthTxt) + x - (20 * (date.Day - 1)));

                           buffer.DrawString(monthYearString, _font, fontBrush, positionMonthTxt, 4);
                        }

                        date = date.AddDays(1);
                     }
                  }

                  // The selected day's outline starts under the black band at its column's x and
                  // is 20 pixels wide. It is filled and outlined with the border view's
                  // selected-day colours.
                  var x1   = _borderView.GetXPosition(_borderView.SelectedDay);
                  var y1   = 22;
                  var x2   = Height - 22 + 2;
                  var y2   = 3;
                  var sqrX = DorneMex.PaintHelper.CreateRoundedRectangle(x1, y1, 20, x2, y2, RectangleCorners.TopLeft | RectangleCorners.BottomLeft | RectangleCorners.BottomRight, RectangleBorders.All );

                  using (var selectedDayBrush = new SolidBrush(BoxPlotsBorderView.SelectedDayFillColor))
                  {
                     buffer.FillPath(selectedDayBrush, sqrX);

                     using (var selectedDayPen = new Pen(BoxPlotsBorderView.SelectedDayBorderColor))
                     {
                        buffer.DrawPath(selectedDayPen, sqrX);
                     }
                  }
               }

               e.Graphics.DrawImage(drawing, new Point(0, 0));
            }
         }
      }

      private void XScaleView_MouseDown(object sender, MouseEventArgs e)
      {
         if (e.Button == MouseButtons.Left)
         {
            // MousePosition is in screen coordinates. It is kept along with the start time so that
            // panning is measured from the press rather than step by step.
            _mousePositionAtPressTime = MousePosition;

            _startTimeAtMousePress = _startTime;

            // The last MouseMove set _mouseLocation. A press on the selected day starts dragging
            // it, and any other press starts a pan or a click.
            switch (_mouseLocation)
            {
               case MouseLocation.SelectedDay:
                  _mouseAction = MouseAction.SelectedDayIsMoving;
                  return;
               default:
                  Cursor = new Cursor(Resources.hand_pressed.Handle);
                  _clickTimeDown = DateTime.Now;
                  _mouseAction = MouseAction.MouseDownAction;
                  break;
            }
         }
      }

      private void XScaleView_MouseMove(object sender, MouseEventArgs e)
      {
         // The hit box for the selected day is its 20-pixel column over the full height, tested
         // against the cursor in client coordinates.
         var xSelectedDay = _borderView.GetXPosition(_borderView.SelectedDay);
         Rectangle selectedDayRectangle = new Rectangle(xSelectedDay, 0, 20, Height);
         if (selectedDayRectangle.Contains(PointToClient(Cursor.Position)))
         {
            if (_mouseAction == MouseAction.NoMoving) {Cursor = new Cursor(Resources.hand_open.Handle); }
            _mouseLocation = MouseLocation.SelectedDay;
         }
         else
         {
            if (_mouseAction == MouseAction.NoMoving) { Cursor = new Cursor(Resources.hand_open.Handle); }
            _mouseLocation = MouseLocation.OutOfBottomBorder;
         }

         if (e.Button == MouseButtons.Left)
         {
            switch (_mouseAction)
            {
               case MouseAction.MouseDownAction:
                  {
                     Cursor = new Cursor(Resources.hand_pressed.Handle);

                     // Twenty pixels correspond to one day (86400 s), so dragging 10 pixels to the
                     // left gives 10×86400/20 = 43200 s, half a day later. The offset is applied
                     // to the start time at press, so each move yields an absolute new start.
                     TimeSpan timeToAdd = TimeSpan.FromSeconds((_mousePositionAtPressTime.X - MousePosition.X) * 86400 / 20);

                     StartTimeChanged.Raise(this, new TimeChangedEventArgs(_startTimeAtMousePress.Add(timeToAdd)));
                  }
                  break;
               case MouseAction.SelectedDayIsMoving:
                  {
                     Cursor = new Cursor(Resources.hand_pressed.Handle);

                     // Shifting by 10, half a column, keeps the cursor over the middle of the
                     // dragged day.
                     var x = e.X - 10;
                     SelectedDayChanging.Raise(this, new SelectedDayEventArgs(_borderView.GetDateFromXPosition(x), _borderView.SelectedDataName));
                  }
                  break;
            }
         }
      }

      private void XScaleView_MouseUp(object sender, MouseEventArgs e)
      {
         if (e.Button == MouseButtons.Left)
         {
            if (_mouseAction == MouseAction.SelectedDayIsMoving)
            {
               // Adding half a day before taking the date rounds to the nearest day. For example,
               // 14 March 13:00 snaps to 15 March and 14 March 11:00 snaps to 14 March.
               var  posToTime = _borderView.SelectedDay;
               posToTime = posToTime.AddDays(0.5);
               var  snapDay = posToTime.Date;
               _borderView.SnapSelectedDay(_borderView.SelectedDay, snapDay, _borderView.SelectedDataName, true);
            }
            else
            {
               if (_mouseAction == MouseAction.MouseDownAction)
               {
                  // A click must last under ClickTimeInMs and end at exactly the press position,
                  // because NearbyLocation with radius 1 allows no movement. The day under the
                  // pointer is then selected, truncated to its date.
                  if ((DateTime.Now - _clickTimeDown).TotalMilliseconds < ClickTimeInMs && NearbyLocation(_mousePositionAtPressTime, MousePosition, 1))
                  {
                     var posToTime = _borderView.GetDateFromXPosition(e.X);
                     var snapDay = posToTime.Date;
                     _borderView.SnapSelectedDay(_borderView.SelectedDay, snapDay, _borderView.SelectedDataName, true);
                  }
               }
            }

            // The action resets only on a left-button release, after which MouseMove shows the
            // open hand again.
            Cursor = new Cursor(Resources.hand_open.Handle);

            _mouseAction = MouseAction.NoMoving;
         }
      }

      protected override void Dispose(bool disposing)
      {
         if (disposing && components != null)
         {
            components.Dispose();
         }
         base.Dispose(disposing);
      }

      private void InitializeComponent()
      {
         SuspendLayout();
         AutoScaleDimensions = new SizeF(6F, 13F);
         AutoScaleMode = AutoScaleMode.Dpi;
         Name = "BoxPlotViewXAxis";
         MouseDown += XScaleView_MouseDown;
         MouseEnter += XScaleView_MouseEnter;
         MouseLeave += XScaleView_MouseLeave;
         MouseMove += XScaleView_MouseMove;
         MouseUp += XScaleView_MouseUp;
         ResumeLayout(false);
      }
   }
}
