using System;

namespace DorneMex.LayoutControls.RenbelioCombo
{
    /// <summary>
    /// Events wenn im HComboPopup ein Index ausgewählt wird
    /// </summary>
    public class ComboSelectedEventArg : EventArgs
    {
        /// <summary>
        /// Index aus dem HComboPopup
        /// </summary>
        public int SelectedIndex { get; private set; }

        /// <summary>
        /// Events wenn im HComboPopup ein Index ausgewählt wird
        /// </summary>
        public ComboSelectedEventArg(int comboIndex)
        {
            // The index is stored unchecked and can't be changed afterwards, so every handler of
            // the same event reads the same chosen position.
            this.SelectedIndex = comboIndex;
        }
    }
}
