using System.Linq;
using System.Windows.Forms;

namespace Tests.Online
{
    /// <summary>
    /// Answers the next open or save file dialog of the test's UI thread with a path, as a user
    /// types it into the dialog's file name box and presses Open or Save.
    /// </summary>
    internal static class FileDialogAnswer
    {
        internal static void Next(string path)
        {
            var timer = new Timer { Interval = 200 };
            timer.Tick += (sender, e) =>
            {
                var dialog = Application.OpenForms.Cast<Form>().FirstOrDefault(form => form.GetType().Name == "DialogForm");
                if (dialog == null)
                {
                    return;
                }
                timer.Stop();
                timer.Dispose();
                var fileName = dialog.Controls.OfType<ComboBox>().Single(box => box.GetType() == typeof(ComboBox) && box.DropDownStyle == ComboBoxStyle.DropDown);
                fileName.Text = path;
                dialog.Controls.OfType<Button>().Single(button => button.Text == "Open" || button.Text == "Save").PerformClick();
            };
            timer.Start();
        }
    }
}
