namespace DorneMex.LayoutControls
{
    partial class HNumericUpDown
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.TextBox _textBox;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this._textBox = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // _textBox
            // 
            this._textBox.BackColor = System.Drawing.Color.FromArgb(235, 235, 235);
            this._textBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this._textBox.Dock = System.Windows.Forms.DockStyle.Bottom;
            this._textBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._textBox.ForeColor = System.Drawing.Color.DimGray;
            this._textBox.Location = new System.Drawing.Point(4, 4);
            this._textBox.Margin = new System.Windows.Forms.Padding(0);
            this._textBox.Name = "_textBox";
            this._textBox.Size = new System.Drawing.Size(247, 19);
            this._textBox.TabIndex = 0;
            this._textBox.Text = "12";
            this._textBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this._textBox.Click += new System.EventHandler(this.On_textBox_Click);
            this._textBox.TextChanged += new System.EventHandler(this.On_textBox_TextChanged);
            this._textBox.Enter += new System.EventHandler(this.On_textBox_Enter);
            this._textBox.KeyDown += new System.Windows.Forms.KeyEventHandler(this.On_textBox_KeyDown);
            this._textBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.On_textBox_KeyPress);
            // 
            // HNumericUpDown
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this._textBox);
            this.DoubleBuffered = true;
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "HNumericUpDown";
            this.Padding = new System.Windows.Forms.Padding(4, 0, 30, 3);
            this.Size = new System.Drawing.Size(281, 26);
            this.EnabledChanged += new System.EventHandler(this.On_HNumericUpDown_EnabledChanged);
            this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.On_hNumericUpDown_MouseDown);
            this.MouseLeave += new System.EventHandler(this.On_hNumericUpDown_MouseLeave);
            this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.On_hNumericUpDown_MouseMove);
            this.MouseUp += new System.Windows.Forms.MouseEventHandler(this.On_hNumericUpDown_MouseUp);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
