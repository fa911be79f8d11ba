/*
 * Draws the vertical value axis beside a curve: the curve name and unit labels at top left,
 * right-aligned value labels with major ticks, minor ticks between them, and a bottom rule. Every
 * setter for range, unit or step calls Initialize, which does nothing until all six inputs are
 * set: raw unit, visible unit, raw min and max, step and default range. Once they are, it widens
 * the range outward to whole steps in the visible unit, stores the widened bounds back in raw
 * units, rebuilds ScaleValues and raises YaxisRecalculated. OnPaint draws ScaleValues, and a
 * height change on resize rebuilds them from the current scale bounds.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DeviceLogs.Facilities;
using easySET.LookupTablesXml;
using ExchangeData;
using ExchangeData.Enums;

namespace easySET.Views.ContinuousDataViews {
    public class CurveViewYaxis : UserControl {
        #region Fields

        /// <summary>
        /// Pixel gap between the right end of a value label and its major tick.
        /// </summary>
        private const int TextLineGap = 5;
        /// <summary>
        /// Lengths in pixels of the major tick at each label and of the minor ticks between labels,
        /// both drawn inward from the right edge.
        /// </summary>
        private const int BigLineWidth = 9;
        private const int LittleLineWidth = 6;

        /// <summary>
        /// Size of the sample string "0,0" in the scale font, measured once in the constructor; its
        /// height decides how many labels fit and how far the first label sits from the top.
        /// </summary>
        private SizeF _yValueTextSize;
        private List<XyScaleValue> _scaleValues;
        /// <summary>
        /// Size at the last resize, compared so labels are rebuilt only when the height changes.
        /// </summary>
        private Size _pastSize;
        private Unit? _visibleUnitData;
        private Unit? _unitRawData;
        /// <summary>
        /// While any of these nullable inputs is null, Initialize leaves the axis unchanged.
        /// </summary>
        private decimal? _yScaleStepValue;
        private decimal? _maxRawDataValue;
        private decimal? _minRawDataValue;
        private MinMaxValues<decimal> _minMaxYrawDataValue;
        private MinMaxValues<decimal> _defaultMinMaxRawDataValue;
        /// <summary>
        /// Axis bounds in the visible unit after snapping to whole multiples of the step;
        /// CalcScheduleLines labels the span between them.
        /// </summary>
        private decimal _maxScaleValue;
        private decimal _minScaleValue;
        private Font _yScaleFont = EasySetTheme.SegoeUiRegular10;

        private IContainer components;
        private Label lblUnit;
        private Label lblCurveName;

        #endregion

        #region Events

        /// <summary>
        /// Raised after the axis bounds or label positions change, from Initialize and from a
        /// resize that alters the height.
        /// </summary>
        public event EventHandler<EventArgs> YaxisRecalculated;

        #endregion

        #region Properties

        /// <summary>
        /// Fallback range that Initialize uses when both raw bounds are 0; an equal value is
        /// ignored, a changed one re-runs Initialize.
        /// </summary>
        public MinMaxValues<decimal> MinMaxDefaultRawDataValue {
            get { return _defaultMinMaxRawDataValue; }
            set {
                if(_defaultMinMaxRawDataValue == null ||
                   (_defaultMinMaxRawDataValue.MinValue != value.MinValue ||
                    _defaultMinMaxRawDataValue.MaxValue != value.MaxValue)) {
                    _defaultMinMaxRawDataValue = value;

                    Initialize();
                }
            }
        }
        /// <summary>
        /// Sets both raw bounds at once; once Initialize has run with all inputs present, the
        /// getter returns the snapped bounds, which can be wider than the value set.
        /// </summary>
        public MinMaxValues<decimal> MinMaxYrawDataValue {
            get { return _minMaxYrawDataValue; }
            set {
                if(_minMaxYrawDataValue == null ||
                   (_minMaxYrawDataValue.MinValue != value.MinValue ||
                    _minMaxYrawDataValue.MaxValue != value.MaxValue)) {
                    _minMaxYrawDataValue = value;
                    _maxRawDataValue = value.MaxValue;
                    _minRawDataValue = value.MinValue;

                    Initialize();
                }
            }
        }
        /// <summary>
        /// Reads 0 while unset. Setting it rebuilds the bound pair only when the minimum is known,
        /// and Initialize may then widen the stored value to the next whole step.
        /// </summary>
        public decimal MaxRawDataValue {
            get { return _maxRawDataValue == null ? 0 : (decimal)_maxRawDataValue; }
            set {
                if(_maxRawDataValue != value) {
                    if(_minRawDataValue != null) _minMaxYrawDataValue = new MinMaxValues<decimal>((decimal)_minRawDataValue, value);

                    _maxRawDataValue = value;

                    Initialize();
                }
            }
        }
        public decimal MinRawDataValue {
            get { return _minRawDataValue == null ? 0 : (decimal)_minRawDataValue; }
            set {
                if(_minRawDataValue != value) {
                    if(_maxRawDataValue != null) _minMaxYrawDataValue = new MinMaxValues<decimal>(value, (decimal)_maxRawDataValue);

                    _minRawDataValue = value;

                    Initialize();
                }
            }
        }
        /// <summary>
        /// Pixel centres of the first and lowest labels: half a label height below the top, and the
        /// same distance above the bottom edge.
        /// </summary>
        public decimal YscaleValueTop { get; private set; }
        public decimal YscaleValueBottom { get; private set; }
        public DataName CurveDataName { private get; set; }

        /// <summary>
        /// Each set re-runs Initialize, even when the value is unchanged.
        /// </summary>
        public Unit? VisibleUnitData {
            get { return _visibleUnitData; }
            set {
                _visibleUnitData = value;
                Initialize();
            }
        }
        public Unit? UnitRawData {
            set {
                _unitRawData = value;
                Initialize();
            }
        }
        public decimal YscaleStepValue {
            set {
                _yScaleStepValue = value;
                Initialize();
            }
        }
        /// <summary>
        /// The private setter repaints so new labels show at once.
        /// </summary>
        public List<XyScaleValue> ScaleValues {
            get { return _scaleValues; }
            private set {
                _scaleValues = value;
                Refresh();
            }
        }

        /// <summary>
        /// Width needed for the curve name label, the gap, a major tick and one sample-sized value
        /// label, plus a 10-pixel margin.
        /// </summary>
        public int PreferredWidth => lblCurveName.Location.X + lblCurveName.Width + TextLineGap + BigLineWidth + (int)_yValueTextSize.Width + 10;

        #endregion

        #region Constructors

        public CurveViewYaxis() {
            InitializeComponent();

            _scaleValues = new List<XyScaleValue>();
            _pastSize = new Size(Width, Height);

            lblCurveName.Font = EasySetTheme.SegoeUiSemiBold10;

            // The label height is measured here because CalcScheduleLines and
            // YscaleValueTop/Bottom depend on it before any paint happens.
            using (var graphics = CreateGraphics()) {
                _yValueTextSize = graphics.MeasureString("0,0", _yScaleFont);
                YscaleValueTop = (decimal)(_yValueTextSize.Height / 2f);
                YscaleValueBottom = Height - YscaleValueTop;
            }
        }

        #endregion

        #region Methoden

        /// <summary>
        /// Rounds in the visible unit so labels land on whole steps: with step 10, a converted max
        /// of 93 becomes 100 and a min of -7 becomes -10. Both are then converted back to raw units
        /// and stored, so later calls start from snapped bounds.
        /// </summary>
        public void Initialize() {
            if(_unitRawData != null && _visibleUnitData != null && _maxRawDataValue != null && _minRawDataValue != null && _yScaleStepValue != null && _defaultMinMaxRawDataValue != null) {
                // Both bounds at 0 means no real range yet, so the default range replaces them.
                if(_maxRawDataValue == 0 && _minRawDataValue == 0) {
                    _maxRawDataValue = _defaultMinMaxRawDataValue.MaxValue;
                    _minRawDataValue = _defaultMinMaxRawDataValue.MinValue;
                }

                _maxScaleValue = ParameterValueTransformation
                    .ConvertCustomValue(CurveDataName, (decimal)_maxRawDataValue, _unitRawData, _visibleUnitData);

                if(_maxScaleValue%_yScaleStepValue != 0)
                    _maxScaleValue = Math.Ceiling(_maxScaleValue/(decimal)_yScaleStepValue)*(decimal)_yScaleStepValue;
                _maxRawDataValue =
                    ParameterValueTransformation.ConvertCustomValue(CurveDataName, _maxScaleValue,
                        _visibleUnitData, _unitRawData);

                _minScaleValue = ParameterValueTransformation
                    .ConvertCustomValue(CurveDataName, (decimal)_minRawDataValue, _unitRawData, _visibleUnitData);

                if(_minScaleValue%_yScaleStepValue != 0)
                    _minScaleValue = Math.Floor(_minScaleValue/(decimal)_yScaleStepValue)*(decimal)_yScaleStepValue;
                _minRawDataValue =
                    ParameterValueTransformation.ConvertCustomValue(CurveDataName, _minScaleValue,
                        _visibleUnitData, _unitRawData);

                // The published pair is rebuilt from the snapped raw bounds.
                _minMaxYrawDataValue = new MinMaxValues<decimal>((decimal)_minRawDataValue, (decimal)_maxRawDataValue);

                ScaleValues = CalcScheduleLines(Height, _yValueTextSize.Height);

                if(YaxisRecalculated != null)
                    YaxisRecalculated(this, new EventArgs());
            }
        }
        /// <summary>
        /// Picks the largest number of labels that fits in curHeight with a whole-number step
        /// between them. The range is first scaled up by powers of 10 until it is at least 20, so 0
        /// to 1.5 works as 0 to 150 with 2 digits passed on for formatting. Example: range 0 to
        /// 100, height 150 and label height 19 give 7 fitting labels; 100/6 is not whole but 100/5
        /// = 20 is, so six labels 100, 80 … 0 are placed 26.2 pixels apart, starting at y 9.
        /// </summary>
        public List<XyScaleValue> CalcScheduleLines(int curHeight, float valueTextHeight) {
            List<XyScaleValue> values = new List<XyScaleValue>();

            int convYdistanceResult = 0;
            int digitsOfYrange = GetDigitsForYscale(_maxScaleValue - _minScaleValue);
            decimal transMaxValue = _maxScaleValue*(decimal)Math.Pow(10, digitsOfYrange);
            decimal transMinValue = _minScaleValue*(decimal)Math.Pow(10, digitsOfYrange);

            int newNowYtextLinesCount = (int)(curHeight/valueTextHeight); //schauen wie viel Y-Labels reinpassen        
            int yTextLinesCount = 0; //Anzahl der tatsächlichen Y-Label, von Max- bis Min-Wert
            bool minusRoundingCorrectionIsNeeded;

            if(newNowYtextLinesCount > 1)
                for(int drawLinesCount = newNowYtextLinesCount; drawLinesCount > 1; drawLinesCount--) {
                    // A step counts only if its float text parses as an int, that is, it has no
                    // fractional part. When the range crosses zero, the max must also be a
                    // multiple of the step so that one label lands on 0.
                    if(Int32.TryParse(((float)((transMaxValue - transMinValue)/(drawLinesCount - 1))).ToString(), out convYdistanceResult)) {
                        if((transMinValue < 0 && transMaxValue > 0)) {
                            if(transMaxValue%convYdistanceResult == 0) {
                                yTextLinesCount = drawLinesCount;
                                break;
                            }
                        } else {
                            yTextLinesCount = drawLinesCount;
                            break;
                        }
                    }
                }
            else if(newNowYtextLinesCount == 1)
                Int32.TryParse(((float)((transMaxValue - transMinValue)/2)).ToString(), out convYdistanceResult);

            minusRoundingCorrectionIsNeeded = false;
            // No whole step found: fall back to the max and min labels only, a full range apart.
            // If the range crosses zero and more than two labels would fit, a 0 label is added as
            // well.
            if(yTextLinesCount == 0) {
                yTextLinesCount = 2;
                Int32.TryParse(((float)(transMaxValue - transMinValue)).ToString(), out convYdistanceResult);

                if((transMinValue < 0 && transMaxValue > 0) && newNowYtextLinesCount > 2) {
                    minusRoundingCorrectionIsNeeded = true;
                }
            }

            // A step of 0, from a flat range or a failed parse, yields no labels.
            if(convYdistanceResult > 0) {
                // Label centres run from half a label height below the top to the same distance
                // above the bottom.
                float resultDistance = (curHeight - valueTextHeight)/(yTextLinesCount - 1);
                for(int index = 0; index < yTextLinesCount; index++) {
                    decimal curResultY = yTextLinesCount == 1 ? transMaxValue - convYdistanceResult : transMaxValue - index*convYdistanceResult;
                    int curYposition = yTextLinesCount == 1 ? curHeight/2 : (int)(valueTextHeight/2) + (int)(index*resultDistance);

                    XyScaleValue newScaleTextValue = new XyScaleValue(ParameterValueTransformation
                        .GetCustomValueStringOf(CurveDataName, curResultY, digitsOfYrange, 1), curYposition);
                    values.Add(newScaleTextValue);
                    if(!minusRoundingCorrectionIsNeeded) {
                        // Minor ticks go only between a label and the next one, so the last label
                        // gets none; when the zero label is added, no minor ticks are drawn.
                        if(yTextLinesCount > 1 && index < yTextLinesCount - 1) {
                            newScaleTextValue.XyAxisCoords = CalcLittleStrokes(curYposition, convYdistanceResult, resultDistance);
                        }
                    } else {
                        if(index == 0) {
                            // Places the 0 label in proportion from the top: max 10, min -10 and
                            // height 150 give y 75.
                            curYposition = (int)(transMaxValue*curHeight/(transMaxValue - transMinValue));
                            newScaleTextValue =
                                new XyScaleValue(
                                    ParameterValueTransformation
                                        .GetCustomValueStringOf(CurveDataName, 0, digitsOfYrange, 1), curYposition);
                            values.Add(newScaleTextValue);
                        }
                    }

                }

            }
            return values;
        }
        /// <summary>
        /// Sets the name label and the bracketed unit label from the translation tables for the
        /// current curve and visible unit.
        /// </summary>
        public void UpdateTranslation() {
            lblCurveName.Text = TranslationMapping.GetTranslation(CurveDataName);
            lblUnit.Text = "[" + TranslationMapping.GetTranslation(_visibleUnitData) + "]";
        }

        #endregion

        #region Hilfsmethoden

        /// <summary>
        /// Counts how many times the range must be multiplied by 10 to reach at least 20, ignoring
        /// sign: 1.5 → 15 → 150 gives 2. A range of 0 returns 0.
        /// </summary>
        static int GetDigitsForYscale(decimal yScaleRange) {
            int digits = 0;
            if(yScaleRange == 0) return digits;
            while(Math.Abs(yScaleRange) < 20) {
                digits++;
                yScaleRange *= 10;
            }
            return digits;
        }
        /// <summary>
        /// Splits one label step into equal minor intervals, trying 5, 4, 3 and then 2, and takes
        /// the first divisor that leaves a whole value step. It returns divisor − 1 positions below
        /// yPos, for example step 20 over 26.2 pixels gives ticks every 5.24 pixels. If no divisor
        /// fits, the list is empty.
        /// </summary>
        static List<float> CalcLittleStrokes(float yPos, float resultStepValue, float yCoordStepValue) {
            List<float> values = new List<float>();

            int fiveLittleSteps = 0;
            for(int sCount = 5; sCount > 1; sCount--) {
                float curStepValue = resultStepValue/sCount;
                if(Int32.TryParse(curStepValue.ToString(), out int thisVal)) {
                    fiveLittleSteps = sCount;
                    break;
                }
            }
            if(fiveLittleSteps >= 2) {
                float yCoordStepSmallPuffer = yCoordStepValue/fiveLittleSteps;
                for(int index = 1; index < fiveLittleSteps; index++) {
                    float curYposition = yPos + (index*yCoordStepSmallPuffer);
                    values.Add(curYposition);
                }
            }
            return values;

        }

        #endregion

        #region eventUebergabe

        /// <summary>
        /// Value labels are drawn straight onto the control, ending TextLineGap left of the major
        /// tick and centred vertically on their coordinate. Ticks and the bottom rule are drawn
        /// into an anti-aliased bitmap, which is then copied onto the control.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e) {
            base.OnPaint(e);
            Graphics g = e.Graphics;

            foreach(XyScaleValue curScaleValue in ScaleValues) {
                using(SolidBrush drawBrush = new SolidBrush(Color.White)) {
                    int neededTextWidth = (int)g.MeasureString(curScaleValue.XyAxisText, _yScaleFont).Width;
                    g.DrawString(curScaleValue.XyAxisText, _yScaleFont, drawBrush,
                        new Point(Width - BigLineWidth - neededTextWidth - TextLineGap,
                            curScaleValue.XyAxisTextCoord - (int)(_yValueTextSize.Height/2)));
                }
            }
            //Zeichne Striche mit Bitmap
            using(Bitmap bmp = new Bitmap(Width, Height)) {
                using(Graphics gf = Graphics.FromImage(bmp)) {
                    gf.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
                    //große Linien
                    foreach(XyScaleValue curScaleValue in ScaleValues) {
                        using(Pen drawPen = new Pen(Color.White, 1)) {
                            //Horizontale Achsenstriche                
                            gf.DrawLine(drawPen, Width - BigLineWidth, curScaleValue.XyAxisTextCoord, Width,
                                curScaleValue.XyAxisTextCoord);
                            //kleine Linien                    
                            foreach(float curLineY in curScaleValue.XyAxisCoords) {
                                gf.DrawLine(drawPen, Width - LittleLineWidth, curLineY, Width, curLineY);
                            }
                        }
                    }
                    //Linie am unteren Ende
                    using(Pen grayPen = new Pen(EasySetTheme.White, 1)) {
                        gf.DrawLine(grayPen, 0, Height - 1, Width, Height - 1);
                    }

                    e.Graphics.DrawImage(bmp, new Point(0, 0));
                }
            }
        }
        /// <summary>
        /// Runs on the UI thread. A height change rebuilds the labels from the current scale bounds
        /// without re-snapping them and moves YscaleValueBottom; a width-only change just repaints.
        /// </summary>
        private void CurveViewYaxis_Resize(object sender, EventArgs e) {
            if(InvokeRequired) {
                Invoke(new MethodInvoker(() => CurveViewYaxis_Resize(sender, e)));
            } else {
                if(_pastSize.Height != Height) {
                    ScaleValues = CalcScheduleLines(Height, _yValueTextSize.Height);

                    YscaleValueBottom = Height - YscaleValueTop;

                    if(YaxisRecalculated != null)
                        YaxisRecalculated(this, new EventArgs());

                }

                _pastSize = new Size(Width, Height);
            }
            Refresh();
        }

        #endregion

        #region Designer

        protected override void Dispose(bool disposing) {
            if(disposing && components != null) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent() {
            lblUnit = new Label();
            lblCurveName = new Label();
            SuspendLayout();
            // 
            // lblUnit
            // 
            lblUnit.AutoSize = true;
            lblUnit.Font = new Font("Segoe UI", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            lblUnit.ForeColor = Color.White;
            lblUnit.Location = new Point(12, 30);
            lblUnit.Name = "lblUnit";
            lblUnit.Size = new Size(25, 13);
            lblUnit.TabIndex = 3;
            lblUnit.Text = "[ l ] ";
            // 
            // lblCurveName
            // 
            lblCurveName.AutoSize = true;
            lblCurveName.Font = new Font("Segoe UI Semibold", 9.75F, FontStyle.Bold, GraphicsUnit.Point, 0);
            lblCurveName.ForeColor = Color.White;
            lblCurveName.Location = new Point(10, 10);
            lblCurveName.Name = "lblCurveName";
            lblCurveName.Size = new Size(116, 17);
            lblCurveName.TabIndex = 2;
            lblCurveName.Text = "Atemzugvolumen";
            // 
            // CurveViewYaxis
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            BackColor = Color.FromArgb(102, 102, 102);
            Controls.Add(lblUnit);
            Controls.Add(lblCurveName);
            DoubleBuffered = true;
            Margin = new Padding(0);
            Name = "CurveViewYaxis";
            Size = new Size(200, 150);
            Resize += CurveViewYaxis_Resize;
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion
    }
}
