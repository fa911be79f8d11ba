using System;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.ComponentModel;

namespace DorneMex.LayoutControls.RenbelioCombo
{
    public class HComboPopupButton : Button
    {
        /// <summary>
        /// Notwendige Designervariable.
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Item vonHCombo
        /// </summary>
        public ComboBoxItem ComboButtonItem { get; private set; }
        /// <summary>
        /// Index des Buttons in HComboPopup
        /// </summary>
        public int Index { get; private set; }

        public HComboPopupButton(int index, ComboBoxItem cItem)
        {
            this.InitializeComponent();
            this.ComboButtonItem = cItem;
            this.Index = index;

            this.SuspendLayout();

            //Appearance
            this.BackColor = Color.FromArgb(46, 46, 46);
            this.FlatStyle = FlatStyle.Flat;
            this.FlatAppearance.BorderSize = 0;
            this.Font = new Font(this.Font.Name, 9.75f);
            this.ForeColor = Color.White;
            this.TextAlign = ContentAlignment.MiddleRight;
            this.Dock = DockStyle.Top;
            this.Height = 26;

            this.Text = this.ComboButtonItem.Text;

            this.ResumeLayout();
        }

        /// <summary>
        /// Verwendete Ressourcen bereinigen.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Erforderliche Methode für die Designerunterstützung.
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // HComboPopupButton
            // 
            this.Name = "HComboPopupButton";
            this.Size = new System.Drawing.Size(52, 37);
            this.ResumeLayout(false);
        }
    }
}
