/*
 * Builds the popup as a scrolling panel above a bottom-docked button strip, and wires the strip's
 * Paint and Resize events and the buttons' Click events to handlers in the rest of the class. The
 * scroll panel is added before the button panel, so WinForms docks the button panel to the bottom
 * first and the scroll panel fills what remains.
 */
namespace DorneMex.LayoutControls.QuatenoCheckedCombo
{
    partial class QuatenoCheckedComboPopup
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // components is only non-null when the designer adds components to it; child controls
            // are disposed through the base Dispose.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this._pnlButtons = new System.Windows.Forms.Panel();
            this._hButtonCancel = new DorneMex.LayoutControls.QuatenoButton();
            this._hButtonOk = new DorneMex.LayoutControls.QuatenoButton();
            this._hvScrollPanel1 = new DorneMex.LayoutControls.QuatenoScrollBar.HScrollPanel();
            this._pnlButtons.SuspendLayout();
            this.SuspendLayout();
            // 
            // _pnlButtons
            // 
            this._pnlButtons.BackColor = System.Drawing.Color.Transparent;
            this._pnlButtons.Controls.Add(this._hButtonCancel);
            this._pnlButtons.Controls.Add(this._hButtonOk);
            this._pnlButtons.Dock = System.Windows.Forms.DockStyle.Bottom;
            this._pnlButtons.Location = new System.Drawing.Point(0, 83);
            this._pnlButtons.Margin = new System.Windows.Forms.Padding(0);
            this._pnlButtons.Name = "_pnlButtons";
            this._pnlButtons.Padding = new System.Windows.Forms.Padding(0, 3, 0, 0);
            this._pnlButtons.Size = new System.Drawing.Size(206, 38);
            this._pnlButtons.TabIndex = 1;
            this._pnlButtons.Paint += new System.Windows.Forms.PaintEventHandler(this.On_pnlButtons_Paint);
            this._pnlButtons.Resize += new System.EventHandler(this.On_pnlButtons_Resize);
            // 
            // _hButtonCancel
            // 
            this._hButtonCancel.HoverColor = System.Drawing.Color.FromArgb(((int)(((byte)(233)))), ((int)(((byte)(93)))), ((int)(((byte)(15)))));
            this._hButtonCancel.Dock = System.Windows.Forms.DockStyle.Right;
            this._hButtonCancel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(46)))), ((int)(((byte)(46)))), ((int)(((byte)(46)))));
            this._hButtonCancel.Location = new System.Drawing.Point(111, 3);
            this._hButtonCancel.Name = "_hButtonCancel";
            this._hButtonCancel.Size = new System.Drawing.Size(95, 35);
            this._hButtonCancel.TabIndex = 1;
            this._hButtonCancel.Click += new System.EventHandler(this._hButtonCancel_Click);
            // 
            // _hButtonOk
            // 
            this._hButtonOk.HoverColor = System.Drawing.Color.FromArgb(((int)(((byte)(233)))), ((int)(((byte)(93)))), ((int)(((byte)(15)))));
            this._hButtonOk.Dock = System.Windows.Forms.DockStyle.Left;
            this._hButtonOk.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(46)))), ((int)(((byte)(46)))), ((int)(((byte)(46)))));
            this._hButtonOk.Location = new System.Drawing.Point(0, 3);
            this._hButtonOk.Margin = new System.Windows.Forms.Padding(0);
            this._hButtonOk.Name = "_hButtonOk";
            this._hButtonOk.Size = new System.Drawing.Size(99, 35);
            this._hButtonOk.TabIndex = 0;
            this._hButtonOk.Click += new System.EventHandler(this._hButtonOk_Click);
            // 
            // _hvScrollPanel1
            // 
            this._hvScrollPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this._hvScrollPanel1.Location = new System.Drawing.Point(0, 0);
            this._hvScrollPanel1.Margin = new System.Windows.Forms.Padding(0);
            this._hvScrollPanel1.Name = "_hvScrollPanel1";
            this._hvScrollPanel1.ScrollContentHeight = 130;
            this._hvScrollPanel1.ScrollingActive = true;
            this._hvScrollPanel1.ScrollVPosition = 0;
            this._hvScrollPanel1.Size = new System.Drawing.Size(206, 83);
            this._hvScrollPanel1.SmallVChange = 10;
            this._hvScrollPanel1.TabIndex = 0;
            // 
            // QuatenoCheckedComboPopup
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this._hvScrollPanel1);
            this.Controls.Add(this._pnlButtons);
            this.Name = "QuatenoCheckedComboPopup";
            this.Size = new System.Drawing.Size(206, 121);
            this._pnlButtons.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        /// <summary>
        /// Its 3 px top padding keeps the buttons below the stripe drawn by On_pnlButtons_Paint.
        /// </summary>
        private System.Windows.Forms.Panel _pnlButtons;
        /// <summary>
        /// Docked left at 99 px, while Cancel docks right at 95 px, leaving a 12 px gap in the 206
        /// px strip.
        /// </summary>
        private QuatenoButton _hButtonOk;
        private QuatenoButton _hButtonCancel;
        /// <summary>
        /// Fills the 83 px left above the 38 px button strip in the 121 px popup.
        /// </summary>
        private LayoutControls.QuatenoScrollBar.HScrollPanel _hvScrollPanel1;
    }
}
