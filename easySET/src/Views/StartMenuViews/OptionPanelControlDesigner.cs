using System.ComponentModel;
using System.Windows.Forms.Design;

namespace easySET.Views.StartMenuViews
{
    /// <summary>
    /// Lets the forms designer place controls inside an OptionPanel's content area, which
    /// OptionPanel.PanelContent serializes as content.
    /// </summary>
    internal class OptionPanelControlDesigner : ParentControlDesigner
    {
        public override void Initialize(IComponent component)
        {
            base.Initialize(component);

            var optionPanel = component as OptionPanel;
            if (optionPanel != null)
            {
                EnableDesignMode(optionPanel.PanelContent, "PanelContent");
            }
        }
    }
}
