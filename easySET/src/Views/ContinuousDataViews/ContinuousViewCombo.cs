/*
 * Offers a fixed list of time-window lengths in a styled combo and reports when the user picks
 * another one. Each item shows its range in minutes or hours in the current language and carries
 * that range as whole minutes, which SelectedTimeRange turns back into a TimeSpan.
 * UpdateTranslation, which the constructor also runs, rebuilds the items and restores the choice
 * while the change handler is detached, so rebuilding raises no TimeRangeChanged. Listeners then
 * read SelectedTimeRange.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DorneMex.LayoutControls;
using DorneMex.LayoutControls.RenbelioCombo;
using TaldaLix.Translation;

namespace easySET.Views.ContinuousDataViews
{
    /// <summary>
    /// The combo left of the upper time axis that chooses how long a time window the upper
    /// curves show. It starts with one day.
    /// </summary>
    public partial class ContinuousViewCombo : UserControl
    {
        /// <summary>
        /// The ranges are in ascending order. The last entry, one day, is the fallback while
        /// nothing is selected, and that gives the initial choice.
        /// </summary>
        private static readonly TimeSpan[] TimeRanges =
        {
            TimeSpan.FromMinutes(5), TimeSpan.FromMinutes(15), TimeSpan.FromMinutes(30),
            TimeSpan.FromHours(1), TimeSpan.FromHours(2), TimeSpan.FromHours(4),
            TimeSpan.FromHours(8), TimeSpan.FromHours(12), TimeSpan.FromDays(1)
        };

        /// <summary>
        /// Left inset of the combo, which PreferredWidth counts on both sides.
        /// </summary>
        private const int ComboSideDistance = 10;

        private readonly QuatenoCombo _combo;

        public event EventHandler TimeRangeChanged;

        public ContinuousViewCombo()
        {
            _combo = new QuatenoCombo
            {
                Anchor = AnchorStyles.Left | AnchorStyles.Right,
                Location = new Point(ComboSideDistance, 9),
                Size = new Size(180, 26),
                Font = EasySetTheme.SegoeUiRegular10,
                EnabledTextColor = EasySetTheme.DarkGrey,
                DisabledTextColor = EasySetTheme.NormalGrey,
                TextAlign = ContentAlignment.MiddleLeft
            };
            _combo.SetBackGroundImages(new Dictionary<HControlImageName, Image>
            {
                { HControlImageName.Disabled, Properties.Resources.comboRounded_disabled },
                { HControlImageName.EnabledAndFocused, Properties.Resources.comboRounded_rollover },
                { HControlImageName.EnabledAndRollover, Properties.Resources.comboRounded_rollover },
                { HControlImageName.Enabled, Properties.Resources.comboRounded_normal }
            });

            SuspendLayout();
            BackColor = Color.FromArgb(44, 44, 44);
            Margin = new Padding(0);
            MinimumSize = new Size(0, 26);
            Size = new Size(200, 43);
            Controls.Add(_combo);
            ResumeLayout(false);

            UpdateTranslation();
        }

        /// <summary>
        /// The items hold the range in whole minutes, a value type the combo can compare.
        /// </summary>
        public TimeSpan SelectedTimeRange =>
            _combo.SelectedItem != null ? TimeSpan.FromMinutes((int)_combo.SelectedItem.Value) : TimeRanges[TimeRanges.Length - 1];

        public int PreferredWidth => _combo.PreferredWidth + 2 * ComboSideDistance;

        /// <summary>
        /// Rebuilds the item texts in the current language and keeps the chosen range.
        /// </summary>
        public void UpdateTranslation()
        {
            // Detached so that replacing the items and restoring the index does not raise
            // TimeRangeChanged.
            _combo.SelectedValueChanged -= On_Combo_SelectedValueChanged;
            // Read before the items are replaced. On the first call nothing is selected yet, so
            // this is one day (1440 minutes).
            TimeSpan selected = SelectedTimeRange;

            string minutes = TranslationProvider.GetTranslation(TranslationEntryId.UnitMinute);
            string hours = TranslationProvider.GetTranslation(TranslationEntryId.UnitHour);
            // Ranges under an hour are written in minutes and the rest in hours. 30 minutes gives
            // TotalHours 0.5, so the text is "30" plus the minute unit. One day gives "24" plus
            // the hour unit, with item value 1440.
            _combo.SetItems(TimeRanges.Select(range => new ComboBoxItem(
                range.TotalHours < 1 ? $"{range.TotalMinutes} {minutes}" : $"{range.TotalHours} {hours}", (int)range.TotalMinutes)).ToList());

            // Looks up the item whose minute value equals the kept range.
            _combo.SelectedIndex = _combo.IndexOf((int)selected.TotalMinutes);
            _combo.SelectedValueChanged += On_Combo_SelectedValueChanged;
        }

        private void On_Combo_SelectedValueChanged(object sender, EventArgs e)
        {
            TimeRangeChanged?.Invoke(this, EventArgs.Empty);
        }
    }
}
