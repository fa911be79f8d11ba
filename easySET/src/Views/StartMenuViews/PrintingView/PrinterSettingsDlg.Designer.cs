namespace easySET.Views.StartMenuViews.PrintingView
{
    partial class PrinterSettingsDlg
    {
        /// <summary>
        /// Erforderliche Designervariable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private DorneMex.LayoutControls.RenbelioCombo.QuatenoCombo _hComboPrinter;
        private System.Windows.Forms.Label _lblPrinterProperties;
        private System.Windows.Forms.Panel _pnlPrintProperties;
        private DorneMex.LayoutControls.HNumericUpDown _hNumericUpDown;
        private System.Windows.Forms.Panel _pnlOptionPrinter;
        private System.Windows.Forms.Panel _pnlContentPrinter;
        private System.Windows.Forms.Panel _pnlStrapPrinter;
        private Views.StartMenuViews.SettingsView.Strap _strapPrinter;
        private System.Windows.Forms.Panel _pnlOptionCopies;
        private System.Windows.Forms.Panel _pnlContentCopies;
        private System.Windows.Forms.Panel _pnlStrapCopies;
        private Views.StartMenuViews.SettingsView.Strap _strapCopies;
        private System.Windows.Forms.Panel _pnlOptionPrintRange;
        private System.Windows.Forms.Panel _pnlContentPrintRange;
        private System.Windows.Forms.Panel _pnlStrapPrintRange;
        private Views.StartMenuViews.SettingsView.Strap _strapPrintRange;
        private System.Windows.Forms.Panel _pnlOptionPrintLayout;
        private System.Windows.Forms.Panel _pnlContentPrintLayout;
        private System.Windows.Forms.Panel _pnlStrapPrintLayout;
        private Views.StartMenuViews.SettingsView.Strap _strapPrintLayout;
        private System.Windows.Forms.Panel _pnlOptionPagesPerSheet;
        private System.Windows.Forms.Panel _pnlContentPagesPerSheet;
        private System.Windows.Forms.Panel _pnlStrapPagesPerSheet;
        private Views.StartMenuViews.SettingsView.Strap _strapPagesPerSheet;
        private DorneMex.LayoutControls.QuatenoRadioGroup.HRadioGroup _hRadioGroupPages;
        private System.Windows.Forms.Panel _pnlPagesNTextBox;
        private DorneMex.LayoutControls.HTextBox _hTextBoxPrintRange;
        private System.Windows.Forms.Label _lblPages;
        private DorneMex.LayoutControls.QuatenoRadioGroup.HRadioGroup _hRadioGrpPrintSyle;
        private DorneMex.LayoutControls.RenbelioCombo.QuatenoCombo _hComboPagesPerSheet;

        /// <summary>
        /// Verwendete Ressourcen bereinigen.
        /// </summary>
        /// <param name="disposing">True, wenn verwaltete Ressourcen gelöscht werden sollen; andernfalls False.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Vom Komponenten-Designer generierter Code

        /// <summary>
        /// Erforderliche Methode für die Designerunterstützung.
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
            this._pnlPrintProperties = new System.Windows.Forms.Panel();
            this._lblPrinterProperties = new System.Windows.Forms.Label();
            this._pnlOptionPrinter = new System.Windows.Forms.Panel();
            this._pnlContentPrinter = new System.Windows.Forms.Panel();
            this._hComboPrinter = new DorneMex.LayoutControls.RenbelioCombo.QuatenoCombo();
            this._pnlStrapPrinter = new System.Windows.Forms.Panel();
            this._pnlOptionCopies = new System.Windows.Forms.Panel();
            this._pnlContentCopies = new System.Windows.Forms.Panel();
            this._hNumericUpDown = new DorneMex.LayoutControls.HNumericUpDown();
            this._pnlStrapCopies = new System.Windows.Forms.Panel();
            this._pnlOptionPrintRange = new System.Windows.Forms.Panel();
            this._pnlContentPrintRange = new System.Windows.Forms.Panel();
            this._pnlPagesNTextBox = new System.Windows.Forms.Panel();
            this._hTextBoxPrintRange = new DorneMex.LayoutControls.HTextBox();
            this._lblPages = new System.Windows.Forms.Label();
            this._hRadioGroupPages = new DorneMex.LayoutControls.QuatenoRadioGroup.HRadioGroup();
            this._pnlStrapPrintRange = new System.Windows.Forms.Panel();
            this._pnlOptionPrintLayout = new System.Windows.Forms.Panel();
            this._pnlContentPrintLayout = new System.Windows.Forms.Panel();
            this._hRadioGrpPrintSyle = new DorneMex.LayoutControls.QuatenoRadioGroup.HRadioGroup();
            this._pnlStrapPrintLayout = new System.Windows.Forms.Panel();
            this._pnlOptionPagesPerSheet = new System.Windows.Forms.Panel();
            this._pnlContentPagesPerSheet = new System.Windows.Forms.Panel();
            this._hComboPagesPerSheet = new DorneMex.LayoutControls.RenbelioCombo.QuatenoCombo();
            this._pnlStrapPagesPerSheet = new System.Windows.Forms.Panel();
            this._strapPagesPerSheet = new easySET.Views.StartMenuViews.SettingsView.Strap();
            this._strapPrintLayout = new easySET.Views.StartMenuViews.SettingsView.Strap();
            this._strapPrintRange = new easySET.Views.StartMenuViews.SettingsView.Strap();
            this._strapCopies = new easySET.Views.StartMenuViews.SettingsView.Strap();
            this._strapPrinter = new easySET.Views.StartMenuViews.SettingsView.Strap();
            this._pnlPrintProperties.SuspendLayout();
            this._pnlOptionPrinter.SuspendLayout();
            this._pnlContentPrinter.SuspendLayout();
            this._pnlStrapPrinter.SuspendLayout();
            this._pnlOptionCopies.SuspendLayout();
            this._pnlContentCopies.SuspendLayout();
            this._pnlStrapCopies.SuspendLayout();
            this._pnlOptionPrintRange.SuspendLayout();
            this._pnlContentPrintRange.SuspendLayout();
            this._pnlPagesNTextBox.SuspendLayout();
            this._pnlStrapPrintRange.SuspendLayout();
            this._pnlOptionPrintLayout.SuspendLayout();
            this._pnlContentPrintLayout.SuspendLayout();
            this._pnlStrapPrintLayout.SuspendLayout();
            this._pnlOptionPagesPerSheet.SuspendLayout();
            this._pnlContentPagesPerSheet.SuspendLayout();
            this._pnlStrapPagesPerSheet.SuspendLayout();
            this.SuspendLayout();
            // 
            // _pnlPrintProperties
            // 
            this._pnlPrintProperties.Controls.Add(this._lblPrinterProperties);
            this._pnlPrintProperties.Dock = System.Windows.Forms.DockStyle.Top;
            this._pnlPrintProperties.Location = new System.Drawing.Point(15, 43);
            this._pnlPrintProperties.Margin = new System.Windows.Forms.Padding(0);
            this._pnlPrintProperties.Name = "_pnlPrintProperties";
            this._pnlPrintProperties.Padding = new System.Windows.Forms.Padding(0, 10, 0, 0);
            this._pnlPrintProperties.Size = new System.Drawing.Size(370, 39);
            this._pnlPrintProperties.TabIndex = 2;
            // 
            // _lblPrinterProperties
            // 
            this._lblPrinterProperties.AutoSize = true;
            this._lblPrinterProperties.Dock = System.Windows.Forms.DockStyle.Right;
            this._lblPrinterProperties.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._lblPrinterProperties.ForeColor = System.Drawing.Color.Black;
            this._lblPrinterProperties.Location = new System.Drawing.Point(239, 10);
            this._lblPrinterProperties.Name = "_lblPrinterProperties";
            this._lblPrinterProperties.Size = new System.Drawing.Size(131, 16);
            this._lblPrinterProperties.TabIndex = 1;
            this._lblPrinterProperties.Text = "Druckereigenschaften";
            this._lblPrinterProperties.Click += new System.EventHandler(this.On_LblPrintProps_Click);
            this._lblPrinterProperties.MouseEnter += new System.EventHandler(this.On_lblPrinterProperties_MouseEnter);
            this._lblPrinterProperties.MouseLeave += new System.EventHandler(this.On_lblPrinterProperties_MouseLeave);
            // 
            // _pnlOptionPrinter
            // 
            this._pnlOptionPrinter.BackColor = System.Drawing.Color.White;
            this._pnlOptionPrinter.Controls.Add(this._pnlContentPrinter);
            this._pnlOptionPrinter.Controls.Add(this._pnlStrapPrinter);
            this._pnlOptionPrinter.Dock = System.Windows.Forms.DockStyle.Top;
            this._pnlOptionPrinter.Location = new System.Drawing.Point(0, 0);
            this._pnlOptionPrinter.Margin = new System.Windows.Forms.Padding(0);
            this._pnlOptionPrinter.Name = "_pnlOptionPrinter";
            this._pnlOptionPrinter.Size = new System.Drawing.Size(701, 86);
            this._pnlOptionPrinter.TabIndex = 5;
            // 
            // _pnlContentPrinter
            // 
            this._pnlContentPrinter.Controls.Add(this._pnlPrintProperties);
            this._pnlContentPrinter.Controls.Add(this._hComboPrinter);
            this._pnlContentPrinter.Dock = System.Windows.Forms.DockStyle.Fill;
            this._pnlContentPrinter.Location = new System.Drawing.Point(183, 0);
            this._pnlContentPrinter.Margin = new System.Windows.Forms.Padding(0);
            this._pnlContentPrinter.MaximumSize = new System.Drawing.Size(400, 0);
            this._pnlContentPrinter.MinimumSize = new System.Drawing.Size(0, 86);
            this._pnlContentPrinter.Name = "_pnlContentPrinter";
            this._pnlContentPrinter.Padding = new System.Windows.Forms.Padding(15, 17, 15, 0);
            this._pnlContentPrinter.Size = new System.Drawing.Size(400, 86);
            this._pnlContentPrinter.TabIndex = 2;
            // 
            // _hComboPrinter
            // 
            this._hComboPrinter.BackColor = System.Drawing.Color.Transparent;
            this._hComboPrinter.DisabledBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this._hComboPrinter.DisabledTextColor = System.Drawing.Color.FromArgb(((int)(((byte)(119)))), ((int)(((byte)(119)))), ((int)(((byte)(119)))));
            this._hComboPrinter.Dock = System.Windows.Forms.DockStyle.Top;
            this._hComboPrinter.EnabledBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(235)))), ((int)(((byte)(235)))), ((int)(((byte)(235)))));
            this._hComboPrinter.EnabledTextColor = System.Drawing.Color.FromArgb(((int)(((byte)(44)))), ((int)(((byte)(44)))), ((int)(((byte)(44)))));
            this._hComboPrinter.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._hComboPrinter.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(44)))), ((int)(((byte)(44)))), ((int)(((byte)(44)))));
            this._hComboPrinter.Location = new System.Drawing.Point(15, 17);
            this._hComboPrinter.Margin = new System.Windows.Forms.Padding(0);
            this._hComboPrinter.Name = "_hComboPrinter";
            this._hComboPrinter.SelectedIndex = -1;
            this._hComboPrinter.ShowOrangeBorder = false;
            this._hComboPrinter.Size = new System.Drawing.Size(370, 26);
            this._hComboPrinter.TabIndex = 0;
            this._hComboPrinter.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // _pnlStrapPrinter
            // 
            this._pnlStrapPrinter.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this._pnlStrapPrinter.Controls.Add(this._strapPrinter);
            this._pnlStrapPrinter.Dock = System.Windows.Forms.DockStyle.Left;
            this._pnlStrapPrinter.Location = new System.Drawing.Point(0, 0);
            this._pnlStrapPrinter.Margin = new System.Windows.Forms.Padding(0);
            this._pnlStrapPrinter.Name = "_pnlStrapPrinter";
            this._pnlStrapPrinter.Padding = new System.Windows.Forms.Padding(0, 10, 0, 0);
            this._pnlStrapPrinter.Size = new System.Drawing.Size(183, 86);
            this._pnlStrapPrinter.TabIndex = 0;
            // 
            // _pnlOptionCopies
            // 
            this._pnlOptionCopies.BackColor = System.Drawing.Color.White;
            this._pnlOptionCopies.Controls.Add(this._pnlContentCopies);
            this._pnlOptionCopies.Controls.Add(this._pnlStrapCopies);
            this._pnlOptionCopies.Dock = System.Windows.Forms.DockStyle.Top;
            this._pnlOptionCopies.Location = new System.Drawing.Point(0, 86);
            this._pnlOptionCopies.Margin = new System.Windows.Forms.Padding(0);
            this._pnlOptionCopies.Name = "_pnlOptionCopies";
            this._pnlOptionCopies.Size = new System.Drawing.Size(701, 57);
            this._pnlOptionCopies.TabIndex = 6;
            // 
            // _pnlContentCopies
            // 
            this._pnlContentCopies.Controls.Add(this._hNumericUpDown);
            this._pnlContentCopies.Dock = System.Windows.Forms.DockStyle.Fill;
            this._pnlContentCopies.Location = new System.Drawing.Point(183, 0);
            this._pnlContentCopies.Margin = new System.Windows.Forms.Padding(0);
            this._pnlContentCopies.MaximumSize = new System.Drawing.Size(400, 0);
            this._pnlContentCopies.MinimumSize = new System.Drawing.Size(0, 57);
            this._pnlContentCopies.Name = "_pnlContentCopies";
            this._pnlContentCopies.Padding = new System.Windows.Forms.Padding(15, 17, 15, 0);
            this._pnlContentCopies.Size = new System.Drawing.Size(400, 57);
            this._pnlContentCopies.TabIndex = 2;
            // 
            // _hNumericUpDown
            // 
            this._hNumericUpDown.BackColor = System.Drawing.Color.Transparent;
            this._hNumericUpDown.Dock = System.Windows.Forms.DockStyle.Top;
            this._hNumericUpDown.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(44)))), ((int)(((byte)(44)))), ((int)(((byte)(44)))));
            this._hNumericUpDown.Increment = 1;
            this._hNumericUpDown.Location = new System.Drawing.Point(15, 17);
            this._hNumericUpDown.Margin = new System.Windows.Forms.Padding(0);
            this._hNumericUpDown.Maximum = 32767;
            this._hNumericUpDown.Minimum = 1;
            this._hNumericUpDown.Name = "_hNumericUpDown";
            this._hNumericUpDown.Padding = new System.Windows.Forms.Padding(4, 0, 30, 3);
            this._hNumericUpDown.Size = new System.Drawing.Size(370, 26);
            this._hNumericUpDown.TabIndex = 0;
            this._hNumericUpDown.Value = 1;
            // 
            // _pnlStrapCopies
            // 
            this._pnlStrapCopies.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this._pnlStrapCopies.Controls.Add(this._strapCopies);
            this._pnlStrapCopies.Dock = System.Windows.Forms.DockStyle.Left;
            this._pnlStrapCopies.Location = new System.Drawing.Point(0, 0);
            this._pnlStrapCopies.Margin = new System.Windows.Forms.Padding(0);
            this._pnlStrapCopies.Name = "_pnlStrapCopies";
            this._pnlStrapCopies.Padding = new System.Windows.Forms.Padding(0, 10, 0, 0);
            this._pnlStrapCopies.Size = new System.Drawing.Size(183, 57);
            this._pnlStrapCopies.TabIndex = 0;
            // 
            // _pnlOptionPrintRange
            // 
            this._pnlOptionPrintRange.BackColor = System.Drawing.Color.White;
            this._pnlOptionPrintRange.Controls.Add(this._pnlContentPrintRange);
            this._pnlOptionPrintRange.Controls.Add(this._pnlStrapPrintRange);
            this._pnlOptionPrintRange.Dock = System.Windows.Forms.DockStyle.Top;
            this._pnlOptionPrintRange.Location = new System.Drawing.Point(0, 143);
            this._pnlOptionPrintRange.Margin = new System.Windows.Forms.Padding(0);
            this._pnlOptionPrintRange.Name = "_pnlOptionPrintRange";
            this._pnlOptionPrintRange.Size = new System.Drawing.Size(701, 151);
            this._pnlOptionPrintRange.TabIndex = 7;
            // 
            // _pnlContentPrintRange
            // 
            this._pnlContentPrintRange.Controls.Add(this._pnlPagesNTextBox);
            this._pnlContentPrintRange.Controls.Add(this._hRadioGroupPages);
            this._pnlContentPrintRange.Dock = System.Windows.Forms.DockStyle.Fill;
            this._pnlContentPrintRange.Location = new System.Drawing.Point(183, 0);
            this._pnlContentPrintRange.Margin = new System.Windows.Forms.Padding(0);
            this._pnlContentPrintRange.MaximumSize = new System.Drawing.Size(400, 0);
            this._pnlContentPrintRange.MinimumSize = new System.Drawing.Size(0, 136);
            this._pnlContentPrintRange.Name = "_pnlContentPrintRange";
            this._pnlContentPrintRange.Padding = new System.Windows.Forms.Padding(15, 19, 15, 10);
            this._pnlContentPrintRange.Size = new System.Drawing.Size(400, 151);
            this._pnlContentPrintRange.TabIndex = 2;
            // 
            // _pnlPagesNTextBox
            // 
            this._pnlPagesNTextBox.Controls.Add(this._hTextBoxPrintRange);
            this._pnlPagesNTextBox.Controls.Add(this._lblPages);
            this._pnlPagesNTextBox.Dock = System.Windows.Forms.DockStyle.Bottom;
            this._pnlPagesNTextBox.Location = new System.Drawing.Point(15, 115);
            this._pnlPagesNTextBox.Name = "_pnlPagesNTextBox";
            this._pnlPagesNTextBox.Size = new System.Drawing.Size(370, 26);
            this._pnlPagesNTextBox.TabIndex = 3;
            // 
            // _hTextBoxPrintRange
            // 
            this._hTextBoxPrintRange.AlignBackgroundMarker = false;
            this._hTextBoxPrintRange.BackColor = System.Drawing.Color.Transparent;
            this._hTextBoxPrintRange.DisabledBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this._hTextBoxPrintRange.DisabledTextColor = System.Drawing.Color.FromArgb(((int)(((byte)(147)))), ((int)(((byte)(147)))), ((int)(((byte)(147)))));
            this._hTextBoxPrintRange.Dock = System.Windows.Forms.DockStyle.Fill;
            this._hTextBoxPrintRange.EnabledTextColor = System.Drawing.Color.FromArgb(((int)(((byte)(44)))), ((int)(((byte)(44)))), ((int)(((byte)(44)))));
            this._hTextBoxPrintRange.Error = false;
            this._hTextBoxPrintRange.ErrorBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(235)))), ((int)(((byte)(235)))), ((int)(((byte)(235)))));
            this._hTextBoxPrintRange.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(44)))), ((int)(((byte)(44)))), ((int)(((byte)(44)))));
            this._hTextBoxPrintRange.Location = new System.Drawing.Point(59, 0);
            this._hTextBoxPrintRange.Margin = new System.Windows.Forms.Padding(0);
            this._hTextBoxPrintRange.Name = "_hTextBoxPrintRange";
            this._hTextBoxPrintRange.NormalBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(235)))), ((int)(((byte)(235)))), ((int)(((byte)(235)))));
            this._hTextBoxPrintRange.Padding = new System.Windows.Forms.Padding(4, 0, 30, 3);
            this._hTextBoxPrintRange.PasswordChar = '\0';
            this._hTextBoxPrintRange.Size = new System.Drawing.Size(311, 26);
            this._hTextBoxPrintRange.TabIndex = 1;
            this._hTextBoxPrintRange.TextBoxCausesValidation = true;
            this._hTextBoxPrintRange.UseSystemPasswordChar = false;
            this._hTextBoxPrintRange.Leave += new System.EventHandler(this.On_hTextBoxPrintRange_Leave);
            // 
            // _lblPages
            // 
            this._lblPages.AutoSize = true;
            this._lblPages.Dock = System.Windows.Forms.DockStyle.Left;
            this._lblPages.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._lblPages.Location = new System.Drawing.Point(0, 0);
            this._lblPages.Name = "_lblPages";
            this._lblPages.Padding = new System.Windows.Forms.Padding(0, 4, 10, 0);
            this._lblPages.Size = new System.Drawing.Size(59, 20);
            this._lblPages.TabIndex = 2;
            this._lblPages.Text = "Seiten:";
            // 
            // _hRadioGroupPages
            // 
            this._hRadioGroupPages.BackColor = System.Drawing.Color.Transparent;
            this._hRadioGroupPages.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._hRadioGroupPages.ItemsColor = System.Drawing.Color.FromArgb(((int)(((byte)(44)))), ((int)(((byte)(44)))), ((int)(((byte)(44)))));
            this._hRadioGroupPages.Location = new System.Drawing.Point(15, 17);
            this._hRadioGroupPages.Margin = new System.Windows.Forms.Padding(0);
            this._hRadioGroupPages.Name = "_hRadioGroupPages";
            this._hRadioGroupPages.SelectedIndex = 0;
            this._hRadioGroupPages.Size = new System.Drawing.Size(370, 81);
            this._hRadioGroupPages.TabIndex = 0;
            this._hRadioGroupPages.TopDownAlignment = true;
            // 
            // _pnlStrapPrintRange
            // 
            this._pnlStrapPrintRange.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this._pnlStrapPrintRange.Controls.Add(this._strapPrintRange);
            this._pnlStrapPrintRange.Dock = System.Windows.Forms.DockStyle.Left;
            this._pnlStrapPrintRange.Location = new System.Drawing.Point(0, 0);
            this._pnlStrapPrintRange.Margin = new System.Windows.Forms.Padding(0);
            this._pnlStrapPrintRange.Name = "_pnlStrapPrintRange";
            this._pnlStrapPrintRange.Padding = new System.Windows.Forms.Padding(0, 10, 0, 0);
            this._pnlStrapPrintRange.Size = new System.Drawing.Size(183, 151);
            this._pnlStrapPrintRange.TabIndex = 0;
            // 
            // _pnlOptionPrintLayout
            // 
            this._pnlOptionPrintLayout.BackColor = System.Drawing.Color.White;
            this._pnlOptionPrintLayout.Controls.Add(this._pnlContentPrintLayout);
            this._pnlOptionPrintLayout.Controls.Add(this._pnlStrapPrintLayout);
            this._pnlOptionPrintLayout.Dock = System.Windows.Forms.DockStyle.Top;
            this._pnlOptionPrintLayout.Location = new System.Drawing.Point(0, 294);
            this._pnlOptionPrintLayout.Margin = new System.Windows.Forms.Padding(0);
            this._pnlOptionPrintLayout.Name = "_pnlOptionPrintLayout";
            this._pnlOptionPrintLayout.Size = new System.Drawing.Size(701, 55);
            this._pnlOptionPrintLayout.TabIndex = 8;
            // 
            // _pnlContentPrintLayout
            // 
            this._pnlContentPrintLayout.BackColor = System.Drawing.Color.White;
            this._pnlContentPrintLayout.Controls.Add(this._hRadioGrpPrintSyle);
            this._pnlContentPrintLayout.Dock = System.Windows.Forms.DockStyle.Fill;
            this._pnlContentPrintLayout.ForeColor = System.Drawing.SystemColors.ControlText;
            this._pnlContentPrintLayout.Location = new System.Drawing.Point(183, 0);
            this._pnlContentPrintLayout.Margin = new System.Windows.Forms.Padding(0);
            this._pnlContentPrintLayout.MaximumSize = new System.Drawing.Size(400, 0);
            this._pnlContentPrintLayout.MinimumSize = new System.Drawing.Size(0, 55);
            this._pnlContentPrintLayout.Name = "_pnlContentPrintLayout";
            this._pnlContentPrintLayout.Padding = new System.Windows.Forms.Padding(15, 19, 15, 0);
            this._pnlContentPrintLayout.Size = new System.Drawing.Size(400, 55);
            this._pnlContentPrintLayout.TabIndex = 2;
            // 
            // _hRadioGrpPrintSyle
            // 
            this._hRadioGrpPrintSyle.BackColor = System.Drawing.Color.Transparent;
            this._hRadioGrpPrintSyle.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._hRadioGrpPrintSyle.ItemsColor = System.Drawing.Color.DarkGray;
            this._hRadioGrpPrintSyle.Location = new System.Drawing.Point(15, 15);
            this._hRadioGrpPrintSyle.Margin = new System.Windows.Forms.Padding(0);
            this._hRadioGrpPrintSyle.Name = "_hRadioGrpPrintSyle";
            this._hRadioGrpPrintSyle.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this._hRadioGrpPrintSyle.SelectedIndex = 0;
            this._hRadioGrpPrintSyle.Size = new System.Drawing.Size(219, 30);
            this._hRadioGrpPrintSyle.TabIndex = 3;
            this._hRadioGrpPrintSyle.TopDownAlignment = true;
            // 
            // _pnlStrapPrintLayout
            // 
            this._pnlStrapPrintLayout.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this._pnlStrapPrintLayout.Controls.Add(this._strapPrintLayout);
            this._pnlStrapPrintLayout.Dock = System.Windows.Forms.DockStyle.Left;
            this._pnlStrapPrintLayout.Location = new System.Drawing.Point(0, 0);
            this._pnlStrapPrintLayout.Margin = new System.Windows.Forms.Padding(0);
            this._pnlStrapPrintLayout.Name = "_pnlStrapPrintLayout";
            this._pnlStrapPrintLayout.Padding = new System.Windows.Forms.Padding(0, 10, 0, 0);
            this._pnlStrapPrintLayout.Size = new System.Drawing.Size(183, 55);
            this._pnlStrapPrintLayout.TabIndex = 0;
            // 
            // _pnlOptionPagesPerSheet
            // 
            this._pnlOptionPagesPerSheet.BackColor = System.Drawing.Color.White;
            this._pnlOptionPagesPerSheet.Controls.Add(this._pnlContentPagesPerSheet);
            this._pnlOptionPagesPerSheet.Controls.Add(this._pnlStrapPagesPerSheet);
            this._pnlOptionPagesPerSheet.Dock = System.Windows.Forms.DockStyle.Top;
            this._pnlOptionPagesPerSheet.Location = new System.Drawing.Point(0, 349);
            this._pnlOptionPagesPerSheet.Margin = new System.Windows.Forms.Padding(0);
            this._pnlOptionPagesPerSheet.Name = "_pnlOptionPagesPerSheet";
            this._pnlOptionPagesPerSheet.Size = new System.Drawing.Size(701, 65);
            this._pnlOptionPagesPerSheet.TabIndex = 9;
            this._pnlOptionPagesPerSheet.Visible = false;
            // 
            // _pnlContentPagesPerSheet
            // 
            this._pnlContentPagesPerSheet.Controls.Add(this._hComboPagesPerSheet);
            this._pnlContentPagesPerSheet.Dock = System.Windows.Forms.DockStyle.Fill;
            this._pnlContentPagesPerSheet.Location = new System.Drawing.Point(183, 0);
            this._pnlContentPagesPerSheet.Margin = new System.Windows.Forms.Padding(0);
            this._pnlContentPagesPerSheet.MaximumSize = new System.Drawing.Size(400, 0);
            this._pnlContentPagesPerSheet.MinimumSize = new System.Drawing.Size(0, 157);
            this._pnlContentPagesPerSheet.Name = "_pnlContentPagesPerSheet";
            this._pnlContentPagesPerSheet.Padding = new System.Windows.Forms.Padding(15, 17, 15, 0);
            this._pnlContentPagesPerSheet.Size = new System.Drawing.Size(400, 157);
            this._pnlContentPagesPerSheet.TabIndex = 2;
            // 
            // _hComboPagesPerSheet
            // 
            this._hComboPagesPerSheet.BackColor = System.Drawing.Color.Transparent;
            this._hComboPagesPerSheet.DisabledBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this._hComboPagesPerSheet.DisabledTextColor = System.Drawing.Color.FromArgb(((int)(((byte)(119)))), ((int)(((byte)(119)))), ((int)(((byte)(119)))));
            this._hComboPagesPerSheet.Dock = System.Windows.Forms.DockStyle.Top;
            this._hComboPagesPerSheet.EnabledBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(235)))), ((int)(((byte)(235)))), ((int)(((byte)(235)))));
            this._hComboPagesPerSheet.EnabledTextColor = System.Drawing.Color.FromArgb(((int)(((byte)(44)))), ((int)(((byte)(44)))), ((int)(((byte)(44)))));
            this._hComboPagesPerSheet.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._hComboPagesPerSheet.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(44)))), ((int)(((byte)(44)))), ((int)(((byte)(44)))));
            this._hComboPagesPerSheet.Location = new System.Drawing.Point(15, 17);
            this._hComboPagesPerSheet.Margin = new System.Windows.Forms.Padding(0);
            this._hComboPagesPerSheet.Name = "_hComboPagesPerSheet";
            this._hComboPagesPerSheet.SelectedIndex = -1;
            this._hComboPagesPerSheet.ShowOrangeBorder = false;
            this._hComboPagesPerSheet.Size = new System.Drawing.Size(370, 26);
            this._hComboPagesPerSheet.TabIndex = 1;
            this._hComboPagesPerSheet.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // _pnlStrapPagesPerSheet
            // 
            this._pnlStrapPagesPerSheet.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this._pnlStrapPagesPerSheet.Controls.Add(this._strapPagesPerSheet);
            this._pnlStrapPagesPerSheet.Dock = System.Windows.Forms.DockStyle.Left;
            this._pnlStrapPagesPerSheet.Location = new System.Drawing.Point(0, 0);
            this._pnlStrapPagesPerSheet.Margin = new System.Windows.Forms.Padding(0);
            this._pnlStrapPagesPerSheet.Name = "_pnlStrapPagesPerSheet";
            this._pnlStrapPagesPerSheet.Padding = new System.Windows.Forms.Padding(0, 10, 0, 0);
            this._pnlStrapPagesPerSheet.Size = new System.Drawing.Size(183, 65);
            this._pnlStrapPagesPerSheet.TabIndex = 0;
            // 
            // _strapPagesPerSheet
            // 
            this._strapPagesPerSheet.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this._strapPagesPerSheet.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this._strapPagesPerSheet.Dock = System.Windows.Forms.DockStyle.Top;
            this._strapPagesPerSheet.Font = new System.Drawing.Font("Segoe UI Semibold", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._strapPagesPerSheet.Location = new System.Drawing.Point(0, 10);
            this._strapPagesPerSheet.Margin = new System.Windows.Forms.Padding(0);
            this._strapPagesPerSheet.Name = "_strapPagesPerSheet";
            this._strapPagesPerSheet.Size = new System.Drawing.Size(183, 44);
            this._strapPagesPerSheet.TabIndex = 0;
            this._strapPagesPerSheet.TextColor = System.Drawing.Color.FromArgb(((int)(((byte)(44)))), ((int)(((byte)(44)))), ((int)(((byte)(44)))));
            // 
            // _strapPrintLayout
            // 
            this._strapPrintLayout.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this._strapPrintLayout.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this._strapPrintLayout.Dock = System.Windows.Forms.DockStyle.Top;
            this._strapPrintLayout.Font = new System.Drawing.Font("Segoe UI Semibold", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._strapPrintLayout.Location = new System.Drawing.Point(0, 10);
            this._strapPrintLayout.Margin = new System.Windows.Forms.Padding(0);
            this._strapPrintLayout.Name = "_strapPrintLayout";
            this._strapPrintLayout.Size = new System.Drawing.Size(183, 44);
            this._strapPrintLayout.TabIndex = 0;
            this._strapPrintLayout.TextColor = System.Drawing.Color.FromArgb(((int)(((byte)(44)))), ((int)(((byte)(44)))), ((int)(((byte)(44)))));
            // 
            // _strapPrintRange
            // 
            this._strapPrintRange.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this._strapPrintRange.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this._strapPrintRange.Dock = System.Windows.Forms.DockStyle.Top;
            this._strapPrintRange.Font = new System.Drawing.Font("Segoe UI Semibold", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._strapPrintRange.Location = new System.Drawing.Point(0, 10);
            this._strapPrintRange.Margin = new System.Windows.Forms.Padding(0);
            this._strapPrintRange.Name = "_strapPrintRange";
            this._strapPrintRange.Size = new System.Drawing.Size(183, 44);
            this._strapPrintRange.TabIndex = 0;
            this._strapPrintRange.TextColor = System.Drawing.Color.FromArgb(((int)(((byte)(44)))), ((int)(((byte)(44)))), ((int)(((byte)(44)))));
            // 
            // _strapCopies
            // 
            this._strapCopies.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this._strapCopies.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this._strapCopies.Dock = System.Windows.Forms.DockStyle.Top;
            this._strapCopies.Font = new System.Drawing.Font("Segoe UI Semibold", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._strapCopies.Location = new System.Drawing.Point(0, 10);
            this._strapCopies.Margin = new System.Windows.Forms.Padding(0);
            this._strapCopies.Name = "_strapCopies";
            this._strapCopies.Size = new System.Drawing.Size(183, 44);
            this._strapCopies.TabIndex = 0;
            this._strapCopies.TextColor = System.Drawing.Color.FromArgb(((int)(((byte)(44)))), ((int)(((byte)(44)))), ((int)(((byte)(44)))));
            // 
            // _strapPrinter
            // 
            this._strapPrinter.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this._strapPrinter.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this._strapPrinter.Dock = System.Windows.Forms.DockStyle.Top;
            this._strapPrinter.Font = new System.Drawing.Font("Segoe UI Semibold", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._strapPrinter.Location = new System.Drawing.Point(0, 10);
            this._strapPrinter.Margin = new System.Windows.Forms.Padding(0);
            this._strapPrinter.Name = "_strapPrinter";
            this._strapPrinter.Size = new System.Drawing.Size(183, 44);
            this._strapPrinter.TabIndex = 0;
            this._strapPrinter.TextColor = System.Drawing.Color.FromArgb(((int)(((byte)(44)))), ((int)(((byte)(44)))), ((int)(((byte)(44)))));
            // 
            // PrinterSettingsDlg
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.Controls.Add(this._pnlOptionPagesPerSheet);
            this.Controls.Add(this._pnlOptionPrintLayout);
            this.Controls.Add(this._pnlOptionPrintRange);
            this.Controls.Add(this._pnlOptionCopies);
            this.Controls.Add(this._pnlOptionPrinter);
            this.DoubleBuffered = true;
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "PrinterSettingsDlg";
            this.Size = new System.Drawing.Size(701, 432);
            this._pnlPrintProperties.ResumeLayout(false);
            this._pnlPrintProperties.PerformLayout();
            this._pnlOptionPrinter.ResumeLayout(false);
            this._pnlContentPrinter.ResumeLayout(false);
            this._pnlStrapPrinter.ResumeLayout(false);
            this._pnlOptionCopies.ResumeLayout(false);
            this._pnlContentCopies.ResumeLayout(false);
            this._pnlStrapCopies.ResumeLayout(false);
            this._pnlOptionPrintRange.ResumeLayout(false);
            this._pnlContentPrintRange.ResumeLayout(false);
            this._pnlPagesNTextBox.ResumeLayout(false);
            this._pnlPagesNTextBox.PerformLayout();
            this._pnlStrapPrintRange.ResumeLayout(false);
            this._pnlOptionPrintLayout.ResumeLayout(false);
            this._pnlContentPrintLayout.ResumeLayout(false);
            this._pnlStrapPrintLayout.ResumeLayout(false);
            this._pnlOptionPagesPerSheet.ResumeLayout(false);
            this._pnlContentPagesPerSheet.ResumeLayout(false);
            this._pnlStrapPagesPerSheet.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
