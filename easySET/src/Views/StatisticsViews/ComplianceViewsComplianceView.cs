/*
 * Shows a device's compliance ratings and indicator counters for one day and an evaluation window
 * of 1, 7, 14 or 30 days, painted by hand below a date label and a day-range combo. Data comes
 * from the TlvCompliance source. Setting Date, changing the combo selection or the source's
 * ComplianceRead event pulls a fresh ComplianceId-to-string dictionary into _complianceData, which
 * OnPaint then draws through DrawCompliances. Date and combo changes repaint through a short
 * fade-in that raises _fadeFactor, which the text brush and the box borders use as their alpha.
 * UpdateTranslations has to run before anything shows, since DrawCompliances draws nothing while
 * the label dictionaries are empty and the combo texts are built from the translated day words.
 */
using System;
using System.CodeDom;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using DeviceLogs.Compliance;
using easySET.Views.ParameterViews.ParameterControls;
using DorneMex;
using DorneMex.LayoutControls;
using TaldaLix.Translation;
using easySET.Properties;

namespace easySET.Views.StatisticsViews
{
    public partial class ComplianceView : UserControl
    {
        /// <summary>
        /// Day whose data is shown. It stays MinValue until Date is first set, and it is passed
        /// with _evaluationDayCount to GetComplianceData.
        /// </summary>
        private DateTime _date = DateTime.MinValue;
        /// <summary>
        /// Data source, replaced only through the Compliance setter, which also moves the
        /// ComplianceRead subscription.
        /// </summary>
        private TlvCompliance _compliance;
        /// <summary>
        /// Window length in days taken from the combo item's value, or 0 when nothing is selected.
        /// </summary>
        private int _evaluationDayCount;
        /// <summary>
        /// Alpha factor from 0 to 1 for the text brush and the borders. Starting at 1 means content
        /// drawn before any fade is fully opaque.
        /// </summary>
        private double _fadeFactor = 1;
        private readonly Color _boxBorderColor = Color.Gray;
        /// <summary>
        /// The fade loop runs from 0 to Steps inclusive, so it makes Steps + 1 passes.
        /// </summary>
        private const ushort Steps = 17;
        private const int PauseBetweenStepsInMs = 30;

        /// <summary>
        /// Latest values as strings. Each load replaces the whole dictionary, so keys missing from
        /// a new load disappear from the view.
        /// </summary>
        private Dictionary<ComplianceId, string> _complianceData =
            new Dictionary<ComplianceId, string>();

        /// <summary>
        /// Translated row labels of the rating box. It stays empty until UpdateTranslations, which
        /// keeps DrawCompliances from drawing.
        /// </summary>
        private Dictionary<ComplianceId, string> _ratingsStrings = new Dictionary<ComplianceId, string>();

        /// <summary>
        /// Pictures drawn in front of the condition and therapy ratings. A ScoringId without an
        /// entry is drawn as text only.
        /// </summary>
        private readonly Dictionary<ScoringId, Bitmap> _ratingsPics =
            new Dictionary<ScoringId, Bitmap>();

        /// <summary>
        /// This stays false for the whole constructor, so the constructor's own load call would not
        /// animate. It becomes true only on the last line.
        /// </summary>
        private readonly bool _doFading;
        /// <summary>
        /// Translated row labels of the indicator box. Its keys decide which indicator rows exist.
        /// </summary>
        private Dictionary<ComplianceId, string> _indicatorStrings = new Dictionary<ComplianceId, string>();

        private string _menuRatings = string.Empty;
        private string _menuIndicators = string.Empty;
        private string _dayString = string.Empty;
        private string _daysString = string.Empty;
        /// <summary>
        /// Translated text that replaces the ViewerMenuTherapyRunDetected value in every fetched
        /// data set.
        /// </summary>
        private string _therapiesMergedString = string.Empty;

        /// <summary>
        /// Indicators that are drawn as "0" whenever the data holds a ViewerMenuTherapyRunDetected
        /// entry.
        /// </summary>
        private readonly List<ComplianceId> _mergeDependentValues = new List<ComplianceId>
        {
            ComplianceId.TherapyDetectionFactorSvt,
            ComplianceId.TherapyDetectionFactorVt,
            ComplianceId.ShortRunCounter,
            ComplianceId.LongRunCounter,
            ComplianceId.SingleShockLongCounter,
            ComplianceId.SingleShockShortCounter
        };

        /// <summary>
        /// Width values exposed through MinWidth and PreferredWidth.
        /// </summary>
        private const int ConstMinWidth = 263;
        private const int ConstPreferredWidth = 400;

        public ComplianceView()
        {
            // This creates comboDaysRange, which InitCombo and UpdateComboValues style and fill
            // below.
            InitializeComponent();

            // OnPaint draws everything itself, and double buffering limits flicker during the
            // repeated Refresh calls of the fade.
            SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            SetStyle(ControlStyles.UserPaint, true);
            SetStyle(ControlStyles.Selectable, true);

            // There are four rating pictures. Poor is shown with the QualityBad image.
            _ratingsPics.Add(ScoringId.Unknown, Resources.QualityUnknown);
            _ratingsPics.Add(ScoringId.Good, Resources.QualityGood);
            _ratingsPics.Add(ScoringId.Moderate, Resources.QualityModerate);
            _ratingsPics.Add(ScoringId.Poor, Resources.QualityBad);

            // The order matters: the combo is styled, then filled, then read. The day words are
            // still empty here, so the items read as bare numbers until UpdateTranslations.
            // _compliance is null at this point, so only the day count gets set.
            InitCombo();
            UpdateComboValues();
            GetComboSelectionAndActualize();

            _doFading = true;
        }

        public int MinWidth => ConstMinWidth;

        public int PreferredWidth => ConstPreferredWidth;

        /// <summary>
        /// This property only has a setter. The old source is unsubscribed so it no longer triggers
        /// reloads. Nothing is reloaded here; data comes with the next Date set, combo change or
        /// ComplianceRead.
        /// </summary>
        public TlvCompliance Compliance
        {
            set
            {
                if (_compliance != null)
                {
                    _compliance.ComplianceRead -= On_ComplianceRead;
                }

                _compliance = value;

                if (_compliance != null)
                {
                    _compliance.ComplianceRead += On_ComplianceRead;
                }
            }
        }

        public DateTime Date
        {
            get { return _date; }
            set
            {
                _date = value;
                // The label shows the short date and then the time of noon on that same day, both
                // in the current culture's format. The time part ignores the time of the assigned
                // value.
                labelDate.Text = _date.ToShortDateString() + " - " + _date.Date.AddHours(12).ToShortTimeString();
                if (_compliance != null)
                {
                    // Loads and fades only once a source is set; before that, only the label
                    // changes.
                    ActualizeWithFading(GetComplianceDataFromLogs(), _doFading);
                }
            }
        }

        /// <summary>
        /// Must run before the view can show anything. It rebuilds every label dictionary as a new
        /// instance, then rebuilds the combo items so the day words follow the language while the
        /// chosen window is kept.
        /// </summary>
        public void UpdateTranslations()
        {
            _dayString = TranslationProvider.GetTranslation(TranslationEntryId.cViewerMenuColumnTimeDay);
            _daysString = TranslationProvider.GetTranslation(TranslationEntryId.cViewerMenuColumnTimeDays);
            _menuRatings = TranslationProvider.GetTranslation(TranslationEntryId.cViewerMenuCompliance) + ":";
            _menuIndicators = TranslationProvider.GetTranslation(TranslationEntryId.cViewerMenuIndicator) + ":";
            _therapiesMergedString = TranslationProvider.GetTranslation(TranslationEntryId.cViewerTherapyTreated);

            _ratingsStrings = new Dictionary<ComplianceId, string>
            {
                {ComplianceId.ComplianceOverallScore, TranslationProvider.GetTranslation(TranslationEntryId.cViewerMenuOverall)},
                {ComplianceId.ComplianceCondition, TranslationProvider.GetTranslation(TranslationEntryId.cViewerMenuCondition)},
                {ComplianceId.ComplianceTherapy, TranslationProvider.GetTranslation(TranslationEntryId.cViewerMenuTherapy)}
            };

            _indicatorStrings = new Dictionary<ComplianceId, string>
            {
                {ComplianceId.TherapyCounter, TranslationProvider.GetTranslation(TranslationEntryId.cViewerMenuTherapyCounter)},
                {ComplianceId.ShockLongDelayedCounter, TranslationProvider.GetTranslation(TranslationEntryId.cViewerMenuShockLongDelayedCounter)},
                {ComplianceId.ShockShortDelayedCounter, TranslationProvider.GetTranslation(TranslationEntryId.cViewerMenuShockShortDelayedCounter)},
                {ComplianceId.TherapyDetectionFactorSvt, TranslationProvider.GetTranslation(TranslationEntryId.cViewerMenuTherapyDetectionFactorSvt)},
                {ComplianceId.TherapyDetectionFactorVt, TranslationProvider.GetTranslation(TranslationEntryId.cViewerMenuTherapyDetectionFactorVt)},
                {ComplianceId.ShortRunCounter, TranslationProvider.GetTranslation(TranslationEntryId.cViewerMenuShortRunCounter)},
                {ComplianceId.LongRunCounter, TranslationProvider.GetTranslation(TranslationEntryId.cViewerMenuLongRunCounter)},
                {ComplianceId.SingleShockLongCounter, TranslationProvider.GetTranslation(TranslationEntryId.cViewerMenuSingleShockLongCounter)},
                {ComplianceId.SingleShockShortCounter, TranslationProvider.GetTranslation(TranslationEntryId.cViewerMenuSingleShockShortCounter)},
                {ComplianceId.TherapyRunDetected, TranslationProvider.GetTranslation(TranslationEntryId.cViewerMenuTherapyRunDetected)}
            };
            UpdateComboValues();
            Invalidate();
        }

        private Dictionary<ComplianceId, string> GetComplianceDataFromLogs()
        {
            // The source returns data for _date over _evaluationDayCount days. If it holds
            // ViewerMenuTherapyRunDetected, that value is replaced by the translated text, so the
            // translation is what gets measured and drawn.
            Dictionary<ComplianceId, string> complianceData = _compliance.GetComplianceData(_date, _evaluationDayCount);

            if(complianceData.ContainsKey(ComplianceId.ViewerMenuTherapyRunDetected))
            {
                complianceData[ComplianceId.ViewerMenuTherapyRunDetected] = _therapiesMergedString;
            }

            return complianceData;
        }

        /// <summary>
        /// Applies the theme font and colours and a background image for each state. The focused
        /// and rollover states share one image.
        /// </summary>
        private void InitCombo()
        {
            comboDaysRange.Font = EasySetTheme.SegoeUiRegular10;
            comboDaysRange.EnabledTextColor = EasySetTheme.DarkGrey;
            comboDaysRange.DisabledTextColor = EasySetTheme.NormalGrey;
            
            Dictionary<HControlImageName, Image> backgrounds = new Dictionary<HControlImageName, Image>
            {
                { 
                    HControlImageName.Disabled,
                    Resources.comboRounded_disabled
                },
                {
                    HControlImageName.EnabledAndFocused,
                    Resources.comboRounded_rollover
                },
                {
                    HControlImageName.EnabledAndRollover,
                    Resources.comboRounded_rollover
                },
                {
                    HControlImageName.Enabled,
                    Resources.comboRounded_normal
                }

            };
            comboDaysRange.SetBackGroundImages(backgrounds);
            // This overrides the theme text colour set above with a fixed dark grey, because the
            // later assignment wins.
            comboDaysRange.EnabledTextColor = Color.FromArgb(44,44,44);
            comboDaysRange.TextAlign = ContentAlignment.MiddleLeft;
        }

        private void UpdateComboValues()
        {
            // The handler is detached while the items are replaced and the selection restored, so
            // rebuilding does not start a reload. It is attached again at the end.
            comboDaysRange.SelectedValueChanged -= On_ComboDaysRange_SelectedValueChanged;

            // Keeps the day count rather than the index, so the selection survives the new texts.
            // For example, 14 is found again through IndexOf(14), while -1 (nothing selected) or 0
            // falls back to index 0, the 1-day item.
            int lastSelection = GetCurComboSelection();
            List<DorneMex.LayoutControls.RenbelioCombo.ComboBoxItem> comboValues = new List<DorneMex.LayoutControls.RenbelioCombo.ComboBoxItem>
            {
                new DorneMex.LayoutControls.RenbelioCombo.ComboBoxItem($"1 {_dayString}", 1),
                new DorneMex.LayoutControls.RenbelioCombo.ComboBoxItem($"7 {_daysString}", 7),
                new DorneMex.LayoutControls.RenbelioCombo.ComboBoxItem($"14 {_daysString}", 14),
                new DorneMex.LayoutControls.RenbelioCombo.ComboBoxItem($"30 {_daysString}", 30)
            };

            comboDaysRange.SetItems(comboValues);
            switch (lastSelection)
            {
                case 1:
                case 7:
                case 14:
                case 30:
                    comboDaysRange.SelectedIndex = comboDaysRange.IndexOf(lastSelection);
                    break;
                default:
                    comboDaysRange.SelectedIndex = 0;
                    break;
            }
            comboDaysRange.SelectedValueChanged += On_ComboDaysRange_SelectedValueChanged;
        }

        /// <summary>
        /// Returns the selected item's day count. It returns -1 when nothing is selected or the
        /// combo is empty, and 0 when the value is negative.
        /// </summary>
        private int GetCurComboSelection()
        {
            if(comboDaysRange.SelectedIndex == -1 || comboDaysRange.Items.Length == 0)
            {
                return -1;
            }

            int selectedDaysRange = (int)comboDaysRange.SelectedItem.Value;
            if(selectedDaysRange < 0)
            {
                return 0;
            }

            return selectedDaysRange;
        }

        private void GetComboSelectionAndActualize()
        {
            int currentCount = GetCurComboSelection();
            // Turns -1 into 0, so the window is never negative.
            _evaluationDayCount = currentCount >= 0 ? currentCount : 0;
            
            if (_compliance != null)
            {
                ActualizeWithFading(GetComplianceDataFromLogs(), _doFading);
            }
        }

        /// <summary>
        /// A null dictionary keeps the previous data, but the view still fades and repaints.
        /// </summary>
        private void ActualizeWithFading(Dictionary<ComplianceId, string> newComplianceData, bool doFading)
        {
            if (newComplianceData != null)
            {
                _complianceData = newComplianceData;
            }
            FadeIn(doFading);
        }

        /// <summary>
        /// Collects the values for the rating keys that are present, used only to measure the value
        /// column. Missing keys are skipped.
        /// </summary>
        private List<string> GetRatingComplianceValues()
        {
            List<string> lsComplianceValues = new List<string>();
            foreach (ComplianceId key in _ratingsStrings.Keys)
            {
                if (_complianceData.ContainsKey(key))
                {
                    lsComplianceValues.Add(_complianceData[key]);
                }
            }
            return lsComplianceValues;
        }

        /// <summary>
        /// Like the rating version, but it also adds the ViewerMenuTherapyRunDetected value so its
        /// width counts for the value column.
        /// </summary>
        private List<string> GetIndicatorComplianceValues()
        {
            List<string> lsComplianceValues = new List<string>();
            foreach (ComplianceId key in _indicatorStrings.Keys)
            {
                if (_complianceData.ContainsKey(key))
                {
                    lsComplianceValues.Add(_complianceData[key]);
                }
            }

            if(_complianceData.ContainsKey(ComplianceId.ViewerMenuTherapyRunDetected))
            {
                lsComplianceValues.Add(_complianceData[ComplianceId.ViewerMenuTherapyRunDetected]);
            }
            
            return lsComplianceValues;
        }

        /// <summary>
        /// Width of the widest string in the given font, or 0 for an empty list.
        /// </summary>
        private float getMaxLabelWidth(Graphics g, Font curFont, IList<string> values)
        {
            float maxLabelWidth = 0;
            foreach(string value in values)
            {
                float labelWidth = g.MeasureString(value, curFont).Width;
                if(maxLabelWidth < labelWidth)
                {
                    maxLabelWidth = labelWidth;
                }
            }
            return maxLabelWidth;
        }

        /// <summary>
        /// Refresh paints at once, so each step shows while this method blocks the UI thread. The
        /// factor is the square root of i / Steps: i = 1 gives about 0.24, i = 4 about 0.49 and i =
        /// 17 gives 1, so the content brightens quickly at first. Without animation it goes
        /// straight to opaque.
        /// </summary>
        private void FadeIn(bool fadeAnimation)
        {
            if (fadeAnimation)
            {
                // Starts from fully transparent and paints once before the steps begin.
                _fadeFactor = 0;
                Refresh();
                for (int i = 0; i <= Steps; i++)
                {
                    double fadeFactor = Math.Sqrt((double)i / Steps);

                    if (fadeFactor >= _fadeFactor)
                    {
                        _fadeFactor = fadeFactor;
                        Refresh();
                        if (i < 1)
                        {
                            Thread.Sleep(PauseBetweenStepsInMs);
                        }
                    }
                }
            }
            else
            {
                _fadeFactor = 1;
                Refresh();
            }
        }

        /// <summary>
        /// Draws the rating box and then the indicator box inside complianceRectF and returns the
        /// free area below them. TopDown stacks the boxes with a 30 * zoomFactor gap. LeftToRight
        /// puts them side by side at half the width each. zoomFactor scales the fonts, margins,
        /// gaps and pictures.
        /// </summary>
        internal RectangleF DrawCompliances(Graphics g, RectangleF complianceRectF, FlowDirection flowDirection, float zoomFactor, bool showBorders = true)
        {
            // Until translations are loaded, nothing is drawn and the input rectangle is returned
            // unchanged.
            if (_ratingsStrings.Count == 0 || _indicatorStrings.Count == 0)
            {
                return complianceRectF;
            }

            // Labels too long for the label column end in an ellipsis.
            StringFormat format = new StringFormat
            {
                Trimming = StringTrimming.EllipsisCharacter,
                LineAlignment = StringAlignment.Near,
                Alignment = StringAlignment.Near
            };


            Font boldFont = new Font(EasySetTheme.SegoeUiSemiBold10.FontFamily, EasySetTheme.SegoeUiSemiBold10.Size * zoomFactor, EasySetTheme.SegoeUiSemiBold10.Style);
            Font font = new Font(EasySetTheme.SegoeUiRegular10.FontFamily, EasySetTheme.SegoeUiRegular10.Size * zoomFactor, EasySetTheme.SegoeUiRegular10.Style);
            float boxInnerVerticalMargin = 3f * zoomFactor;
            float labelToValueMargin = 3f * zoomFactor;
            float labelToValueDistance = 10 * zoomFactor;
            RectangleF ratingBoxRectF = complianceRectF;
            RectangleF indicatorBoxRectF = complianceRectF;

            if (flowDirection == FlowDirection.LeftToRight)
            {
                ratingBoxRectF = new RectangleF(complianceRectF.X, complianceRectF.Y, complianceRectF.Width / 2, complianceRectF.Height);
                indicatorBoxRectF = new RectangleF(complianceRectF.X + ratingBoxRectF.Width, complianceRectF.Y, complianceRectF.Width / 2, complianceRectF.Height);
            }

            float currentlyDrawnOnVertical = ratingBoxRectF.Y + boxInnerVerticalMargin;
            // The alpha comes from the fade, for example 0.5 * 255 = 127.5, which Convert.ToInt32
            // rounds to 128.
            using (Brush labelBrush = new SolidBrush(Color.FromArgb(Convert.ToInt32(_fadeFactor * 255), Color.Black)))
            {
                g.DrawString(_menuRatings, boldFont, labelBrush, ratingBoxRectF.X + labelToValueMargin, currentlyDrawnOnVertical);
                currentlyDrawnOnVertical += g.MeasureString(_menuRatings, boldFont).Height + boxInnerVerticalMargin * 2;

                // Both boxes share one label column width, the wider of the two label sets, so
                // their value columns line up.
                float ratingMaxLabelWidth = getMaxLabelWidth(g, font, _ratingsStrings.Values.ToList());
                float indicatorMaxLabelWidth = getMaxLabelWidth(g, font, _indicatorStrings.Values.ToList());
                if (indicatorMaxLabelWidth > ratingMaxLabelWidth)
                {
                    ratingMaxLabelWidth = indicatorMaxLabelWidth;
                }
                float complianceMaxValueWidth = getMaxLabelWidth(g, font, GetRatingComplianceValues());
                float indicatorMaxValueWidth = getMaxLabelWidth(g, font, GetIndicatorComplianceValues());
                if (indicatorMaxValueWidth > complianceMaxValueWidth)
                {
                    complianceMaxValueWidth = indicatorMaxValueWidth;
                }
                // If label, margin, gap and value don't fit, the gap drops to 5 and the label
                // column takes the rest. Example at zoom 1: box 236, labels 180, values 60 gives 3
                // + 10 + 180 + 60 = 253 > 236, so the label width becomes 236 - 3 - 5 - 60 = 168.
                if (ratingMaxLabelWidth + labelToValueMargin + labelToValueDistance + complianceMaxValueWidth > ratingBoxRectF.Width)
                {
                    labelToValueDistance = 5 * zoomFactor;
                    ratingMaxLabelWidth = ratingBoxRectF.Width - labelToValueMargin - labelToValueDistance - complianceMaxValueWidth;
                }

                float curVertOffset;
                float valueHorizontalStartingPoint = ratingBoxRectF.X + labelToValueMargin + labelToValueDistance + ratingMaxLabelWidth;
                // Row height is the height of "A" plus the inner margin. Every row in both boxes
                // uses it.
                curVertOffset = g.MeasureString("A", font).Height + boxInnerVerticalMargin;
                foreach (ComplianceId complianceType in _ratingsStrings.Keys)
                {
                    RectangleF sectionRectF = new RectangleF(ratingBoxRectF.X + labelToValueMargin, currentlyDrawnOnVertical, ratingMaxLabelWidth, curVertOffset);
                    g.DrawString(_ratingsStrings[complianceType], font, labelBrush, sectionRectF, format);
                    if (_complianceData.ContainsKey(complianceType))
                    {
                        string value = _complianceData[complianceType];
                        float leftOffsetShift = 0;

                        // Only the condition and therapy rows can show a picture. The overall
                        // score is drawn as its raw string.
                        if (complianceType == ComplianceId.ComplianceCondition || complianceType == ComplianceId.ComplianceTherapy)
                        {
                            // Enum.IsDefined with a string matches enum member names, so a value
                            // that is not a ScoringId name is drawn unchanged.
                            if(Enum.IsDefined(typeof(ScoringId), _complianceData[complianceType]))
                            {
                                ScoringId scoringId = (ScoringId)Enum.Parse(typeof(ScoringId), _complianceData[complianceType]);

                                if (_ratingsPics.ContainsKey(scoringId))
                                {
                                    Image ratingPic = _ratingsPics[scoringId];
                                    RectangleF destPicSizeRectangle = new RectangleF(valueHorizontalStartingPoint, currentlyDrawnOnVertical, ratingPic.Width * zoomFactor, ratingPic.Height * zoomFactor);
                                    RectangleF sourcePicSizeRectangle = new RectangleF(0, 0, ratingPic.Width, ratingPic.Height);
                                    g.DrawImage(ratingPic, destPicSizeRectangle, sourcePicSizeRectangle, GraphicsUnit.Pixel);
                                    // The text starts to the right of the picture, after a 5 *
                                    // zoomFactor gap.
                                    leftOffsetShift = destPicSizeRectangle.Width + 5 * zoomFactor;
                                }
                                // The text becomes the translated scoring name, even when no
                                // picture was found.
                                value = LookupTablesXml.TranslationMapping.GetTranslation(scoringId);
                            }
                        }
                        g.DrawString(value, font, labelBrush, valueHorizontalStartingPoint + leftOffsetShift, currentlyDrawnOnVertical);
                    }
                    // The row moves down even when the data lacks the key, leaving the label with
                    // no value.
                    currentlyDrawnOnVertical += curVertOffset;
                }
                currentlyDrawnOnVertical += boxInnerVerticalMargin;
                // The border height covers the header and all rows drawn so far.
                if (showBorders)
                {
                    RectangleF ratingBoxSizes = new RectangleF(ratingBoxRectF.X, ratingBoxRectF.Y, ratingBoxRectF.Width,
                        currentlyDrawnOnVertical - ratingBoxRectF.Y);
                    PaintHelper.DrawRoundedRectangle(g, Rectangle.Round(ratingBoxSizes), 2, Color.FromArgb(Convert.ToInt32(_fadeFactor * 255), _boxBorderColor));
                }

                // In TopDown the indicator box starts 30 * zoomFactor below the rating box. In
                // LeftToRight it keeps the top of the area.
                if (flowDirection == FlowDirection.TopDown)
                {
                    currentlyDrawnOnVertical += 30 * zoomFactor;
                    indicatorBoxRectF.Y = currentlyDrawnOnVertical;
                }

                // Resets the cursor to the indicator box and reuses the shared label column width.
                currentlyDrawnOnVertical = indicatorBoxRectF.Y + boxInnerVerticalMargin;
                valueHorizontalStartingPoint = indicatorBoxRectF.X + labelToValueMargin + labelToValueDistance + ratingMaxLabelWidth;
                g.DrawString(_menuIndicators, boldFont, labelBrush, indicatorBoxRectF.X + labelToValueMargin, currentlyDrawnOnVertical);
                // Here the header height is cut to whole units before it is added.
                currentlyDrawnOnVertical += (int)g.MeasureString(_menuIndicators, boldFont).Height + boxInnerVerticalMargin * 2;
                foreach (ComplianceId complianceType in _indicatorStrings.Keys)
                {
                    RectangleF sectionRectF = new RectangleF(indicatorBoxRectF.X + labelToValueMargin, currentlyDrawnOnVertical, ratingMaxLabelWidth, curVertOffset);
                    g.DrawString(_indicatorStrings[complianceType], font, labelBrush, sectionRectF, format);
                    if (_complianceData.ContainsKey(complianceType))
                    {
                        string value = _complianceData[complianceType]; 
                        // When the data holds ViewerMenuTherapyRunDetected, the six
                        // merge-dependent indicators show "0" in place of their values.
                        if (_complianceData.ContainsKey(ComplianceId.ViewerMenuTherapyRunDetected))
                        {
                            if(_mergeDependentValues.Contains(complianceType))
                            {
                                value = "0";
                            }
                        }
                        g.DrawString(value, font, labelBrush, valueHorizontalStartingPoint, currentlyDrawnOnVertical);
                    }
                    
                    currentlyDrawnOnVertical += curVertOffset;
                }
                if (showBorders)
                {
                    RectangleF conditionBoxSizes = new RectangleF(indicatorBoxRectF.X, indicatorBoxRectF.Y, indicatorBoxRectF.Width,
                        currentlyDrawnOnVertical - indicatorBoxRectF.Y);
                    PaintHelper.DrawRoundedRectangle(g, Rectangle.Round(conditionBoxSizes), 2, Color.FromArgb(Convert.ToInt32(_fadeFactor * 255), _boxBorderColor));
                }

                // The returned area runs from the end of the indicator box to the bottom of
                // complianceRectF at full width. Its height is negative if the drawing ran past
                // that bottom.
                RectangleF drawnOutsizeControl = new RectangleF
                {
                    X = complianceRectF.Left,
                    Y = currentlyDrawnOnVertical,
                    Height = complianceRectF.Bottom - currentlyDrawnOnVertical,
                    Width = complianceRectF.Width
                };

                return drawnOutsizeControl;
            }
        }

        /// <summary>
        /// This can be raised off the UI thread, so Invoke runs it again on the UI thread. It then
        /// reloads and invalidates without a fade.
        /// </summary>
        private void On_ComplianceRead(object sender, EventArgs e)
        {
            if (InvokeRequired)
            {
                Invoke(new MethodInvoker(() => On_ComplianceRead(sender, e)));
            } else
            {
                _complianceData = GetComplianceDataFromLogs();
                Invalidate();
            }
        }

        /// <summary>
        /// Reruns on the UI thread if needed, then takes the new window length and reloads with a
        /// fade.
        /// </summary>
        private void On_ComboDaysRange_SelectedValueChanged(object sender, EventArgs e)
        {
            if(InvokeRequired)
            {
                Invoke(new MethodInvoker(() => On_ComboDaysRange_SelectedValueChanged(sender, e)));
            } else
            {
                GetComboSelectionAndActualize();
            }
        }

        /// <summary>
        /// Each paint renders into an off-screen bitmap the size of the control on a white
        /// background, then copies it to the screen in one step.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            using (Bitmap tempImage = new Bitmap(Width, Height))
            using (Graphics g = Graphics.FromImage(tempImage))
            {
                g.Clear(Color.White);
                g.InterpolationMode = InterpolationMode.HighQualityBicubic;
                g.SmoothingMode = SmoothingMode.HighQuality;

                // Drawing starts 40 pixels below the combo, aligned with it and as wide as it,
                // stacked top-down at zoom 1. The area's height is the control height minus the
                // combo's bottom edge.
                Point namePoint = new Point(comboDaysRange.Left, comboDaysRange.Bottom + 40);
                RectangleF compliancePos = new RectangleF(namePoint.X, namePoint.Y,
                        comboDaysRange.Width, Height - comboDaysRange.Bottom);

                DrawCompliances(g, compliancePos, FlowDirection.TopDown, 1);

                e.Graphics.DrawImage(tempImage, new Point(0, 0));
            }
        }


    }
}
