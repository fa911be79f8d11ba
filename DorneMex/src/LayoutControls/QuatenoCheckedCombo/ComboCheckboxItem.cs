using System.Windows.Forms;
using DorneMex.LayoutControls.RenbelioCombo;

namespace DorneMex.LayoutControls.QuatenoCheckedCombo
{
    /// <summary>
    /// Item of the checked combo: a combo box item that also carries its check state. The popup's
    /// check box writes the state straight into the item.
    /// </summary>
    public class ComboCheckboxItem : ComboBoxItem
    {
        public CheckState CheckState { get; set; }

        public ComboCheckboxItem(string text, object value, CheckState checkState)
            : base(text, value)
        {
            CheckState = checkState;
        }
    }
}
