/*
 * A user control split into a 200-pixel left strip, which holds a Strap docked at the top below a
 * 10-pixel padding, and a content panel that fills the rest. Its properties expose these child
 * controls, so callers and the designer can fill them; StrapText forwards to strap.Text.
 */
using System.ComponentModel;
using System.Windows.Forms;

namespace easySET.Views.StartMenuViews
{
    [Designer(typeof(OptionPanelControlDesigner))]
    public partial class OptionPanel : UserControl
    {
        public OptionPanel()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Content serialization makes the designer save controls placed inside this panel as its
        /// children.
        /// </summary>
        [Category("Appearance")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public Panel PanelContent
        {
            get { return panelContent; }
        }

        [EditorBrowsable(EditorBrowsableState.Always)]
        [Browsable(true)]
        [DefaultValue(false)]
        [Category("Appearance")]
        [Description("Die Optionsbezeichnung.")]
        public string StrapText
        {
            get { return strap.Text; }
            set { strap.Text = value; }
        }

        [EditorBrowsable(EditorBrowsableState.Always)]
        [Browsable(true)]
        [DefaultValue(false)]
        [Category("Appearance")]
        [Description("Strap")]
        public SettingsView.Strap Strap
        {
            get { return strap; }
        }

        [EditorBrowsable(EditorBrowsableState.Always)]
        [Browsable(true)]
        [DefaultValue(false)]
        [Category("Appearance")]
        [Description("PanelStrap")]
        public Panel PanelStrap
        {
            get { return panelStrap; }
        }
    }
}
