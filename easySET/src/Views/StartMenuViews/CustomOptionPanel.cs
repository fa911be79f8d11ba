using System.Windows.Forms;

namespace easySET.Views.StartMenuViews
{
    /// <summary>
    /// The content area of an OptionPanel: a double-buffered panel, so the option pages placed in
    /// it repaint without flicker.
    /// </summary>
    public class CustomOptionPanel : Panel
    {
        public CustomOptionPanel()
        {
            DoubleBuffered = true;
            Margin = new Padding(0);
        }
    }
}
