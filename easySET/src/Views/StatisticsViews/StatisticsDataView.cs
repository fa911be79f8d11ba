using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using easySET.LookupTablesXml;
using ExchangeData.Enums;
using TaldaLix;
using DorneMex.LayoutControls.QuatenoRadioGroup;
using DeviceLogs.Statistic;
using easySET.Properties;

namespace easySET.Views.StatisticsViews
{
    /// <summary>
    ///     Stores the information about a beautified axis including min, max and intermediate values of ticks and steplength
    /// </summary>
    public class NiceAxisLabeling
    {
        private decimal _step;
        private decimal _start;
        private decimal _end;

        /// <summary>
        /// Ctor
        /// </summary>
        public NiceAxisLabeling(decimal start, decimal end, decimal step)
        {
            _step = step;
            _start = start;
            _end = end;
        }

        /// <summary>
        ///     the value of the upper most tick
        /// </summary>
        public decimal End
        {
            get { return _end; }
        }

        /// <summary>
        ///     the value of the lower most tick
        /// </summary>
        public decimal Start
        {
            get { return _start; }
        }

        /// <summary>
        ///     the steplength between the ticks. This includes the first and last tick.
        /// </summary>
        public decimal Step
        {
            get { return _step; }
        }
    }

    /// <summary>
    ///     Description of StatisticsDataView.
    /// </summary>
    public partial class StatisticsDataView : UserControl
    {
        private readonly HFlatRadioGroup _parameterGroup;


        /// <summary>
        ///     Initializes a new instance of the StatisticsDataView class.
        /// </summary>
        /// <param name="statistic"></param>
        public StatisticsDataView(IStatistic statistic)
        {
            InitializeComponent();
            pictureBoxLoading.SizeMode = PictureBoxSizeMode.AutoSize;
            pictureBoxLoading.Anchor = AnchorStyles.None;
            CenterLoadingPictureBox();
            var boxplotView = new BoxPlotsBorderView();
            white3DBox.PanelContent.Controls.Add(boxplotView);
            boxplotView.Dock = DockStyle.Fill;
            _parameterGroup = new HFlatRadioGroup();
            // Add order matters for docking. The Top group is laid out before the Fill view, which
            // then takes the remaining space.
            white3DBox.PanelContent.Controls.Add(_parameterGroup);
            _parameterGroup.Dock = DockStyle.Top;
            _parameterGroup.Location = new Point(0, 0);
            boxplotView.Visible = false;
            Statistic = statistic;
            Settings.Default.PropertyChanged += On_Settings_PropertyChanged;
            Disposed += (s, e) => Settings.Default.PropertyChanged -= On_Settings_PropertyChanged;
        }

        private void On_Settings_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // This matches on the enum name, so it must equal the settings property name.
            if (e.PropertyName == EasySetSettings.Language.ToString())
                UpdateTranslations();
        }

        /// <summary>
        /// Statistic
        /// </summary>
        public IStatistic Statistic { get; }

        /// <summary>
        /// Update Translations
        /// </summary>
        private void UpdateTranslations()
        {
            foreach (HFlatRadioButton hRadioButton in _parameterGroup.RadioButtons)
                hRadioButton.ChangeName(TranslationMapping.GetTranslation((DataName) hRadioButton.Item));
        }

        /// <summary>
        ///     The beautifier which rounds the axis to "nice" values
        /// </summary>
        /// <param name="start">The current minimum of the axis</param>
        /// <param name="end">The current max of the axis</param>
        /// <param name="height">The height in pixel of the area that shall be labeled</param>
        /// <returns>The start and end value of the axis and the step length</returns>
        public static NiceAxisLabeling YAxisBeautifier(float start, float end, int height)
        {
            // An empty range has no step to derive, so the step returned is 0.
            if (start == end)
                return new NiceAxisLabeling((decimal) start, (decimal) end, 0);
            var possibleBases = new List<double>
            {
                0.01,
                0.02,
                0.025,
                0.03,
                0.05
            };
            //the lenth of the axis
            double diff = Math.Abs(end - start);
            // the amount of steps in order to be tidy in each given pixel
            int maxSteps = Math.Max(1, height / 50);
            // One tick per 50 pixels. Math.Max keeps at least one step, so a height under 50
            // cannot divide by zero.
            double step = diff / maxSteps;
            //the exponent
            double pow = 1;
            //the lower bound from which to move on if the step is to small
            double lowerBound;
            // This always ends for a nonzero range, because each pass multiplies the candidates by
            // ten until one exceeds the raw step. No step is ever smaller than 0.01.
            while (true)
            {
                foreach (var possibleBase in possibleBases)
                {
                    lowerBound = possibleBase * pow;
                    // The comparison is strict, so a candidate equal to the raw step is skipped.
                    // For example, start 0, end 7 and height 300 give 6 steps of about 1.17.
                    // Candidate 1 fails and 2 is chosen, giving an axis from 0 to 8 with step 2.
                    if (lowerBound - step > 0)
                    {
                        // The int cast truncates toward zero. For a negative start with a
                        // remainder, the decrement rounds down instead, so -3 with step 2 becomes
                        // -4.
                        int newStart = (int) (start / lowerBound);
                        if (start%lowerBound < 0)
                            newStart--;
                        // Rounds end up to the next multiple, so the last tick is never below end.
                        int newEnd = (int) (end / lowerBound);
                        if (end%lowerBound > 0)
                            newEnd++;
                        NiceAxisLabeling test = new NiceAxisLabeling((decimal) (newStart*lowerBound),
                            (decimal) (newEnd*lowerBound), (decimal) lowerBound);
                        return test;
                    }
                }
                //if the stepsize is larger than all possibilities => increase base 10
                pow *= 10;
            }
        }

        private void CenterLoadingPictureBox()
        {
            if (Visible && panelLoading.Visible && pictureBoxLoading != null && pictureBoxLoading.Image != null)
            {
                pictureBoxLoading.Location = new Point(
                    pictureBoxLoading.Parent.ClientSize.Width/2 - pictureBoxLoading.Image.Width/2,
                    pictureBoxLoading.Parent.ClientSize.Height/2 - pictureBoxLoading.Height/2);
                // Refresh forces a redraw at the new location.
                pictureBoxLoading.Refresh();
            }
        }

        private void panelLoading_Resize(object sender, EventArgs e)
        {
            // Recentres whenever the panel is resized, because the call from the constructor only
            // acts once the control is visible.
            if (Visible && panelLoading.Visible)
                CenterLoadingPictureBox();
        }
    }
}
