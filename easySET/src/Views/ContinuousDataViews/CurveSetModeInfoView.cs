/*
 * Draws a band that splits the time axis into sections at each moment one of the supplied
 * parameters changed, and labels each section with the set and mode values in force from then on.
 * SetCurveInfoData, ShowSetName and UpdateTranslation rebuild the section list from the histories.
 * CenterTime and VisibleTimeSpan only move the window, so each paint maps the stored section
 * starts onto pixels again. CalcSetModePaintingData does that mapping. OnPaint then draws a
 * divider and a clipped label for each section between the left name field and the right edge.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using ExchangeData.Enums;
using ExchangeData.Objects;
using TaldaLix.Translation;
using easySET.LookupTablesXml;

namespace easySET.Views.ContinuousDataViews
{
    /// <summary>
    /// The band above the curves that shows which set and mode were active. A new section starts
    /// at every time one of the given parameters changed; it shows the set (when ShowSetName is
    /// on) and the mode values valid from then on.
    /// </summary>
    public partial class CurveSetModeInfoView : UserControl
    {
        /// <summary>
        /// Changes of this parameter give the set part of a label; every other parameter goes into
        /// the mode part.
        /// </summary>
        private static readonly DataName SetDataName = DataName.EVE_DeviceOperationModeEvent_SetChange_Code_New;

        private readonly CurveInfoViewName _curveInfoViewName;

        private DateTime _centerTime = new DateTime(2016, 1, 29, 12, 0, 0);
        private TimeSpan _visibleTimeSpan = TimeSpan.FromDays(1);
        /// <summary>
        /// Keyed by parameter, then by change time. Each value is the one valid from its time on.
        /// </summary>
        private Dictionary<DataName, Dictionary<DateTime, Data>> _parameterHistory = new Dictionary<DataName, Dictionary<DateTime, Data>>();
        /// <summary>
        /// BuildSections fills this in ascending start order. CalcSetModePaintingData and OnPaint
        /// rely on that order when they look at the next section.
        /// </summary>
        private List<SetModeSection> _sections = new List<SetModeSection>();
        private string _diagramName = string.Empty;
        private bool _showSetName = true;

        public CurveSetModeInfoView()
        {
            SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            SetStyle(ControlStyles.UserPaint, true);

            _curveInfoViewName = new CurveInfoViewName { Dock = DockStyle.Left, Width = 200, MinimumSize = new Size(0, 16) };

            SuspendLayout();
            BackColor = Color.FromArgb(117, 157, 255);
            DoubleBuffered = true;
            Font = EasySetTheme.SegoeUiRegular8;
            Margin = new Padding(0);
            MinimumSize = new Size(0, 20);
            Name = "CurveSetModeInfoView";
            Size = new Size(537, 20);
            Controls.Add(_curveInfoViewName);
            ResumeLayout(false);
        }

        /// <summary>
        /// Empty until UpdateTranslation has run.
        /// </summary>
        public string DiagramName => _diagramName;

        public bool ShowSetName
        {
            get { return _showSetName; }
            set
            {
                _showSetName = value;
                BuildSections();
                Invalidate();
            }
        }

        public int LeftPanelWidth
        {
            get { return _curveInfoViewName.Width; }
            set
            {
                _curveInfoViewName.Width = value;
                Invalidate();
            }
        }

        public int PreferredLeftPanelWidth => _curveInfoViewName.PreferredWidth;

        public DateTime CenterTime
        {
            set
            {
                _centerTime = value;
                Invalidate();
            }
        }

        public TimeSpan VisibleTimeSpan
        {
            set
            {
                _visibleTimeSpan = value;
                Invalidate();
            }
        }

        public void UpdateTranslation()
        {
            // Sections are rebuilt as well, because their mode labels hold translated parameter
            // names.
            _diagramName = TranslationProvider.GetTranslation(TranslationEntryId.CvSetMode);
            _curveInfoViewName.CurveInfoName = _diagramName;
            BuildSections();
            Invalidate();
        }

        /// <summary>
        /// The histories are kept by reference; each maps change times to the new value.
        /// </summary>
        public void SetCurveInfoData(Dictionary<DataName, Dictionary<DateTime, Data>> parameterHistory)
        {
            // A null argument counts as no parameters and gives an empty band. Sections are built
            // now, so entries added to the dictionaries afterwards appear only after the next
            // rebuilding call.
            _parameterHistory = parameterHistory ?? new Dictionary<DataName, Dictionary<DateTime, Data>>();
            BuildSections();
            Invalidate();
        }

        /// <summary>
        /// One entry per section with its start mapped from the visible window onto left..right,
        /// in time order. Starts before the window lie left of leftBorder; sections starting after
        /// the window are left out.
        /// </summary>
        public List<CurveParaInfoPaintingData> CalcSetModePaintingData(float leftBorder, float rightBorder)
        {
            var paintingData = new List<CurveParaInfoPaintingData>();
            // A zero or negative width would divide by zero in the mapping below.
            if (_visibleTimeSpan.Ticks <= 0)
            {
                return paintingData;
            }

            // Half the width lies on each side of the centre. For example, a one-hour window
            // centred on a full hour runs from half an hour before it to half an hour after it.
            DateTime left = _centerTime.Subtract(TimeSpan.FromTicks(_visibleTimeSpan.Ticks / 2));
            DateTime right = left.Add(_visibleTimeSpan);

            for (int index = 0; index < _sections.Count; index++)
            {
                SetModeSection section = _sections[index];
                // Of the sections starting at or before the window's left edge, only the last one
                // is still visible, so earlier ones are skipped. A section starting exactly at the
                // left edge hides the one before it.
                bool nextStartsBeforeWindow = index + 1 < _sections.Count && _sections[index + 1].Start <= left;
                if (section.Start > right || nextStartsBeforeWindow)
                {
                    continue;
                }

                // Linear mapping: a section starting 15 minutes into a one-hour window with
                // borders 200 and 600 gets x = 200 + 900 × 400 / 3600 = 300. A start before the
                // window gives x below leftBorder.
                float x = leftBorder + (float)((section.Start - left).TotalSeconds * (rightBorder - leftBorder) / _visibleTimeSpan.TotalSeconds);
                paintingData.Add(new CurveParaInfoPaintingData(section.SetName, section.ModeName, x));
            }

            return paintingData;
        }

        private void BuildSections()
        {
            var sections = new List<SetModeSection>();
            var currentValues = new Dictionary<DataName, Data>();
            // Collects every distinct change time of any parameter in ascending order, ignoring
            // null histories.
            var changeTimes = _parameterHistory.Values.Where(history => history != null)
                                                .SelectMany(history => history.Keys).Distinct().OrderBy(time => time);

            foreach (DateTime changeTime in changeTimes)
            {
                // Values carry forward: a parameter with no entry at this time keeps its last
                // value, and a parameter not seen yet stays absent.
                foreach (var history in _parameterHistory)
                {
                    if (history.Value != null && history.Value.ContainsKey(changeTime))
                    {
                        currentValues[history.Key] = history.Value[changeTime];
                    }
                }

                // The set label stays empty when ShowSetName is off or the set has not changed yet
                // at this point in the history.
                string setName = _showSetName && currentValues.ContainsKey(SetDataName)
                    ? ParameterValueTransformation.GetCustomStringOf(SetDataName, currentValues[SetDataName], false)
                    : string.Empty;
                // Every other known parameter is shown as its translated name and value, with
                // entries separated by commas.
                string modeName = string.Join(", ", currentValues.Where(value => value.Key != SetDataName)
                    .Select(value => TranslationMapping.GetTranslation(value.Key) + " " +
                                     ParameterValueTransformation.GetCustomStringOf(value.Key, value.Value, false)));

                // Example: a set change to A at t1 and mode changes to X at t0 and Y at t2 give
                // sections at t0 (no set, X), t1 (A, X) and t2 (A, Y).
                sections.Add(new SetModeSection(changeTime, setName, modeName));
            }

            _sections = sections;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Graphics g = e.Graphics;
            int left = LeftPanelWidth;

            List<CurveParaInfoPaintingData> paintingData = CalcSetModePaintingData(left, Width);
            using (var linePen = new Pen(EasySetTheme.DarkGrey))
            {
                for (int index = 0; index < paintingData.Count; index++)
                {
                    // A section that began before the window is clamped to the name field's edge.
                    // Its right end is the next section's start, or the control's edge for the
                    // last section.
                    float sectionLeft = Math.Max(left, paintingData[index].Xcoord);
                    float sectionRight = index + 1 < paintingData.Count ? paintingData[index + 1].Xcoord : Width;
                    // Skipped when no room is left, for example when the control is no wider than
                    // the name field.
                    if (sectionRight <= sectionLeft)
                    {
                        continue;
                    }

                    // Without a set name only the mode text is shown; otherwise the label reads
                    // "set / mode".
                    string text = paintingData[index].SetName == string.Empty
                        ? paintingData[index].ModeName
                        : paintingData[index].SetName + " / " + paintingData[index].ModeName;

                    g.DrawLine(linePen, sectionLeft, 0, sectionLeft, Height);
                    // The label starts 2 pixels right of the divider and is cut with an ellipsis
                    // where the next section begins.
                    TextRenderer.DrawText(g, text, Font, Rectangle.Round(new RectangleF(sectionLeft + 2, 0, sectionRight - sectionLeft - 2, Height)),
                        EasySetTheme.DarkGrey, TextFormatFlags.Left | TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis);
                }

                // The bottom border runs under the sections only, not under the name field.
                g.DrawLine(linePen, left, Height - 1, Width, Height - 1);
            }
        }

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            Invalidate();
        }

        /// <summary>
        /// Start time and prepared labels of one section; none of them change after construction.
        /// </summary>
        private class SetModeSection
        {
            public SetModeSection(DateTime start, string setName, string modeName)
            {
                Start = start;
                SetName = setName;
                ModeName = modeName;
            }

            public DateTime Start { get; }
            public string SetName { get; }
            public string ModeName { get; }
        }
    }

    /// <summary>
    /// Start position, set and mode text of one section of the set/mode band.
    /// </summary>
    public class CurveParaInfoPaintingData
    {
        public CurveParaInfoPaintingData(string setName, string modeName, float xCoord)
        {
            SetName = setName;
            ModeName = modeName;
            Xcoord = xCoord;
        }

        public string SetName { get; }
        public string ModeName { get; }
        public float Xcoord { get; }
    }
}
