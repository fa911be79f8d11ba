namespace easySET.Views.StartMenuViews.SettingsView
{
    partial class CommonSettings
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this._pnlOptionPath = new System.Windows.Forms.Panel();
            this._pnlContentPath = new System.Windows.Forms.Panel();
            this.pnlPathButtons = new System.Windows.Forms.Panel();
            this._btnStandardPath = new DorneMex.LayoutControls.QuatenoButton();
            this.pnlButtonDivider = new System.Windows.Forms.Panel();
            this._btnOpen = new DorneMex.LayoutControls.QuatenoButton();
            this._hLabelBoxPath = new DorneMex.LayoutControls.HLabelBox();
            this._lblPath = new System.Windows.Forms.Label();
            this._pnlStrapPath = new System.Windows.Forms.Panel();
            this._strapPath = new Strap();
            this._pnlOptionLanguage = new System.Windows.Forms.Panel();
            this._pnlContentLanguage = new System.Windows.Forms.Panel();
            this._hComboLanguage = new DorneMex.LayoutControls.RenbelioCombo.QuatenoCombo();
            this._pnlStrapLanguage = new System.Windows.Forms.Panel();
            this._strapLanguage = new Strap();
            this._pnlOptionTooltips = new System.Windows.Forms.Panel();
            this._pnlContentTooltip = new System.Windows.Forms.Panel();
            this._hRadioGroupTooltips = new DorneMex.LayoutControls.QuatenoRadioGroup.HRadioGroup();
            this._lblTooltip = new System.Windows.Forms.Label();
            this._pnlStrapTooltips = new System.Windows.Forms.Panel();
            this._strapTooltips = new Strap();
            this._pnlOptionComPorts = new System.Windows.Forms.Panel();
            this._pnlContentComPorts = new System.Windows.Forms.Panel();
            this._hRadioGroupComPorts = new DorneMex.LayoutControls.QuatenoRadioGroup.HRadioGroup();
            this._lblComPorts = new System.Windows.Forms.Label();
            this._pnlStrapComPorts = new System.Windows.Forms.Panel();
            this._strapComPorts = new Strap();
            this._pnlOptionPath.SuspendLayout();
            this._pnlContentPath.SuspendLayout();
            this.pnlPathButtons.SuspendLayout();
            this._pnlStrapPath.SuspendLayout();
            this._pnlOptionLanguage.SuspendLayout();
            this._pnlContentLanguage.SuspendLayout();
            this._pnlStrapLanguage.SuspendLayout();
            this._pnlOptionTooltips.SuspendLayout();
            this._pnlContentTooltip.SuspendLayout();
            this._pnlStrapTooltips.SuspendLayout();
            this._pnlOptionComPorts.SuspendLayout();
            this._pnlContentComPorts.SuspendLayout();
            this._pnlStrapComPorts.SuspendLayout();
            this.SuspendLayout();
            // 
            // _pnlOptionPath
            // 
            this._pnlOptionPath.BackColor = System.Drawing.Color.White;
            this._pnlOptionPath.Controls.Add(this._pnlContentPath);
            this._pnlOptionPath.Controls.Add(this._pnlStrapPath);
            this._pnlOptionPath.Dock = System.Windows.Forms.DockStyle.Top;
            this._pnlOptionPath.Location = new System.Drawing.Point(0, 0);
            this._pnlOptionPath.Margin = new System.Windows.Forms.Padding(0);
            this._pnlOptionPath.Name = "_pnlOptionPath";
            this._pnlOptionPath.Size = new System.Drawing.Size(750, 122);
            this._pnlOptionPath.TabIndex = 0;
            // 
            // _pnlContentPath
            // 
            this._pnlContentPath.BackColor = System.Drawing.Color.White;
            this._pnlContentPath.Controls.Add(this.pnlPathButtons);
            this._pnlContentPath.Controls.Add(this._hLabelBoxPath);
            this._pnlContentPath.Controls.Add(this._lblPath);
            this._pnlContentPath.Dock = System.Windows.Forms.DockStyle.Fill;
            this._pnlContentPath.Location = new System.Drawing.Point(183, 0);
            this._pnlContentPath.Margin = new System.Windows.Forms.Padding(0);
            this._pnlContentPath.Name = "_pnlContentPath";
            this._pnlContentPath.Padding = new System.Windows.Forms.Padding(15, 19, 15, 0);
            this._pnlContentPath.Size = new System.Drawing.Size(567, 122);
            this._pnlContentPath.TabIndex = 2;
            // 
            // pnlPathButtons
            // 
            this.pnlPathButtons.Controls.Add(this._btnStandardPath);
            this.pnlPathButtons.Controls.Add(this.pnlButtonDivider);
            this.pnlPathButtons.Controls.Add(this._btnOpen);
            this.pnlPathButtons.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlPathButtons.Location = new System.Drawing.Point(15, 71);
            this.pnlPathButtons.Name = "pnlPathButtons";
            this.pnlPathButtons.Padding = new System.Windows.Forms.Padding(0, 8, 0, 0);
            this.pnlPathButtons.Size = new System.Drawing.Size(537, 38);
            this.pnlPathButtons.TabIndex = 5;
            // 
            // _btnStandardPath
            // 
            this._btnStandardPath.BackColor = System.Drawing.Color.Transparent;
            this._btnStandardPath.BorderOffset = 10;
            this._btnStandardPath.ButtonColor = System.Drawing.Color.FromArgb(44, 44, 44);
            this._btnStandardPath.DisabledTextColor = System.Drawing.Color.FromArgb(193, 193, 193);
            this._btnStandardPath.Dock = System.Windows.Forms.DockStyle.Left;
            this._btnStandardPath.ForeColor = System.Drawing.Color.FromArgb(46, 46, 46);
            this._btnStandardPath.HoverColor = System.Drawing.Color.FromArgb(233, 93, 15);
            this._btnStandardPath.Location = new System.Drawing.Point(138, 8);
            this._btnStandardPath.Name = "_btnStandardPath";
            this._btnStandardPath.Size = new System.Drawing.Size(127, 30);
            this._btnStandardPath.TabIndex = 4;
            this._btnStandardPath.MouseClick += new System.Windows.Forms.MouseEventHandler(this._btnStandardPath_MouseClick);
            // 
            // pnlButtonDivider
            // 
            this.pnlButtonDivider.Dock = System.Windows.Forms.DockStyle.Left;
            this.pnlButtonDivider.Location = new System.Drawing.Point(127, 8);
            this.pnlButtonDivider.Name = "pnlButtonDivider";
            this.pnlButtonDivider.Size = new System.Drawing.Size(11, 30);
            this.pnlButtonDivider.TabIndex = 4;
            // 
            // _btnOpen
            // 
            this._btnOpen.BackColor = System.Drawing.Color.Transparent;
            this._btnOpen.BorderOffset = 10;
            this._btnOpen.ButtonColor = System.Drawing.Color.FromArgb(44, 44, 44);
            this._btnOpen.DisabledTextColor = System.Drawing.Color.FromArgb(193, 193, 193);
            this._btnOpen.Dock = System.Windows.Forms.DockStyle.Left;
            this._btnOpen.ForeColor = System.Drawing.Color.FromArgb(46, 46, 46);
            this._btnOpen.HoverColor = System.Drawing.Color.FromArgb(233, 93, 15);
            this._btnOpen.Location = new System.Drawing.Point(0, 8);
            this._btnOpen.Name = "_btnOpen";
            this._btnOpen.Size = new System.Drawing.Size(127, 30);
            this._btnOpen.TabIndex = 3;
            this._btnOpen.MouseClick += new System.Windows.Forms.MouseEventHandler(this._btnOpen_MouseClick);
            // 
            // _hLabelBoxPath
            // 
            this._hLabelBoxPath.BackColor = System.Drawing.Color.Transparent;
            this._hLabelBoxPath.Dock = System.Windows.Forms.DockStyle.Top;
            this._hLabelBoxPath.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._hLabelBoxPath.ForeColor = System.Drawing.Color.FromArgb(44, 44, 44);
            this._hLabelBoxPath.Location = new System.Drawing.Point(15, 45);
            this._hLabelBoxPath.Name = "_hLabelBoxPath";
            this._hLabelBoxPath.Size = new System.Drawing.Size(537, 26);
            this._hLabelBoxPath.TabIndex = 2;
            this._hLabelBoxPath.TextColor = System.Drawing.Color.FromArgb(44, 44, 44);
            // 
            // _lblPath
            // 
            this._lblPath.AutoSize = true;
            this._lblPath.Dock = System.Windows.Forms.DockStyle.Top;
            this._lblPath.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._lblPath.ForeColor = System.Drawing.Color.FromArgb(44, 44, 44);
            this._lblPath.Location = new System.Drawing.Point(15, 19);
            this._lblPath.Name = "_lblPath";
            this._lblPath.Padding = new System.Windows.Forms.Padding(0, 0, 0, 10);
            this._lblPath.Size = new System.Drawing.Size(286, 26);
            this._lblPath.TabIndex = 1;
            this._lblPath.Text = "Alle Dateien in folgendem Ordner abspeichern:";
            // 
            // _pnlStrapPath
            // 
            this._pnlStrapPath.BackColor = System.Drawing.Color.FromArgb(242, 242, 242);
            this._pnlStrapPath.Controls.Add(this._strapPath);
            this._pnlStrapPath.Dock = System.Windows.Forms.DockStyle.Left;
            this._pnlStrapPath.Location = new System.Drawing.Point(0, 0);
            this._pnlStrapPath.Margin = new System.Windows.Forms.Padding(0);
            this._pnlStrapPath.Name = "_pnlStrapPath";
            this._pnlStrapPath.Padding = new System.Windows.Forms.Padding(0, 10, 0, 0);
            this._pnlStrapPath.Size = new System.Drawing.Size(183, 122);
            this._pnlStrapPath.TabIndex = 0;
            // 
            // _strapPath
            // 
            this._strapPath.BackColor = System.Drawing.Color.FromArgb(242, 242, 242);
            this._strapPath.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this._strapPath.Dock = System.Windows.Forms.DockStyle.Top;
            this._strapPath.Font = new System.Drawing.Font("Segoe UI Semibold", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._strapPath.Location = new System.Drawing.Point(0, 10);
            this._strapPath.Margin = new System.Windows.Forms.Padding(0);
            this._strapPath.Name = "_strapPath";
            this._strapPath.Size = new System.Drawing.Size(183, 44);
            this._strapPath.TabIndex = 0;
            this._strapPath.TextColor = System.Drawing.Color.FromArgb(44, 44, 44);
            // 
            // _pnlOptionLanguage
            // 
            this._pnlOptionLanguage.BackColor = System.Drawing.Color.White;
            this._pnlOptionLanguage.Controls.Add(this._pnlContentLanguage);
            this._pnlOptionLanguage.Controls.Add(this._pnlStrapLanguage);
            this._pnlOptionLanguage.Dock = System.Windows.Forms.DockStyle.Top;
            this._pnlOptionLanguage.Location = new System.Drawing.Point(0, 122);
            this._pnlOptionLanguage.Name = "_pnlOptionLanguage";
            this._pnlOptionLanguage.Size = new System.Drawing.Size(750, 60);
            this._pnlOptionLanguage.TabIndex = 1;
            // 
            // _pnlContentLanguage
            // 
            this._pnlContentLanguage.Controls.Add(this._hComboLanguage);
            this._pnlContentLanguage.Dock = System.Windows.Forms.DockStyle.Fill;
            this._pnlContentLanguage.Location = new System.Drawing.Point(183, 0);
            this._pnlContentLanguage.Margin = new System.Windows.Forms.Padding(0);
            this._pnlContentLanguage.MaximumSize = new System.Drawing.Size(400, 0);
            this._pnlContentLanguage.Name = "_pnlContentLanguage";
            this._pnlContentLanguage.Padding = new System.Windows.Forms.Padding(15, 15, 15, 0);
            this._pnlContentLanguage.Size = new System.Drawing.Size(400, 60);
            this._pnlContentLanguage.TabIndex = 1;
            // 
            // _hComboLanguage
            // 
            this._hComboLanguage.BackColor = System.Drawing.Color.Transparent;
            this._hComboLanguage.DisabledBackColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this._hComboLanguage.DisabledTextColor = System.Drawing.Color.FromArgb(119, 119, 119);
            this._hComboLanguage.Dock = System.Windows.Forms.DockStyle.Top;
            this._hComboLanguage.EnabledBackColor = System.Drawing.Color.FromArgb(235, 235, 235);
            this._hComboLanguage.EnabledTextColor = System.Drawing.Color.FromArgb(44, 44, 44);
            this._hComboLanguage.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._hComboLanguage.ForeColor = System.Drawing.Color.FromArgb(44, 44, 44);
            this._hComboLanguage.Location = new System.Drawing.Point(15, 15);
            this._hComboLanguage.Margin = new System.Windows.Forms.Padding(0);
            this._hComboLanguage.Name = "_hComboLanguage";
            this._hComboLanguage.SelectedIndex = -1;
            this._hComboLanguage.ShowOrangeBorder = false;
            this._hComboLanguage.Size = new System.Drawing.Size(370, 26);
            this._hComboLanguage.TabIndex = 0;
            this._hComboLanguage.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // _pnlStrapLanguage
            // 
            this._pnlStrapLanguage.BackColor = System.Drawing.Color.FromArgb(242, 242, 242);
            this._pnlStrapLanguage.Controls.Add(this._strapLanguage);
            this._pnlStrapLanguage.Dock = System.Windows.Forms.DockStyle.Left;
            this._pnlStrapLanguage.Location = new System.Drawing.Point(0, 0);
            this._pnlStrapLanguage.Margin = new System.Windows.Forms.Padding(0);
            this._pnlStrapLanguage.Name = "_pnlStrapLanguage";
            this._pnlStrapLanguage.Padding = new System.Windows.Forms.Padding(0, 10, 0, 0);
            this._pnlStrapLanguage.Size = new System.Drawing.Size(183, 60);
            this._pnlStrapLanguage.TabIndex = 0;
            // 
            // _strapLanguage
            // 
            this._strapLanguage.BackColor = System.Drawing.Color.FromArgb(242, 242, 242);
            this._strapLanguage.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this._strapLanguage.Dock = System.Windows.Forms.DockStyle.Top;
            this._strapLanguage.Font = new System.Drawing.Font("Segoe UI Semibold", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._strapLanguage.Location = new System.Drawing.Point(0, 10);
            this._strapLanguage.Margin = new System.Windows.Forms.Padding(0);
            this._strapLanguage.Name = "_strapLanguage";
            this._strapLanguage.Size = new System.Drawing.Size(183, 44);
            this._strapLanguage.TabIndex = 0;
            this._strapLanguage.TextColor = System.Drawing.Color.FromArgb(44, 44, 44);
            // 
            // _pnlOptionTooltips
            // 
            this._pnlOptionTooltips.BackColor = System.Drawing.Color.White;
            this._pnlOptionTooltips.Controls.Add(this._pnlContentTooltip);
            this._pnlOptionTooltips.Controls.Add(this._pnlStrapTooltips);
            this._pnlOptionTooltips.Dock = System.Windows.Forms.DockStyle.Top;
            this._pnlOptionTooltips.Location = new System.Drawing.Point(0, 182);
            this._pnlOptionTooltips.Name = "_pnlOptionTooltips";
            this._pnlOptionTooltips.Padding = new System.Windows.Forms.Padding(0, 0, 10, 0);
            this._pnlOptionTooltips.Size = new System.Drawing.Size(750, 132);
            this._pnlOptionTooltips.TabIndex = 2;
            // 
            // _pnlContentTooltip
            // 
            this._pnlContentTooltip.Controls.Add(this._hRadioGroupTooltips);
            this._pnlContentTooltip.Controls.Add(this._lblTooltip);
            this._pnlContentTooltip.Dock = System.Windows.Forms.DockStyle.Fill;
            this._pnlContentTooltip.Location = new System.Drawing.Point(183, 0);
            this._pnlContentTooltip.Margin = new System.Windows.Forms.Padding(0);
            this._pnlContentTooltip.Name = "_pnlContentTooltip";
            this._pnlContentTooltip.Padding = new System.Windows.Forms.Padding(15, 19, 15, 0);
            this._pnlContentTooltip.Size = new System.Drawing.Size(557, 132);
            this._pnlContentTooltip.TabIndex = 2;
            // 
            // _hRadioGroupTooltips
            // 
            this._hRadioGroupTooltips.BackColor = System.Drawing.Color.Transparent;
            this._hRadioGroupTooltips.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._hRadioGroupTooltips.ForeColor = System.Drawing.Color.FromArgb(44, 44, 44);
            this._hRadioGroupTooltips.ItemsColor = System.Drawing.Color.DarkGray;
            this._hRadioGroupTooltips.Location = new System.Drawing.Point(15, 45);
            this._hRadioGroupTooltips.Margin = new System.Windows.Forms.Padding(0);
            this._hRadioGroupTooltips.Name = "_hRadioGroupTooltips";
            this._hRadioGroupTooltips.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this._hRadioGroupTooltips.SelectedIndex = 0;
            this._hRadioGroupTooltips.Size = new System.Drawing.Size(138, 68);
            this._hRadioGroupTooltips.TabIndex = 3;
            // 
            // _lblTooltip
            // 
            this._lblTooltip.AutoSize = true;
            this._lblTooltip.Dock = System.Windows.Forms.DockStyle.Top;
            this._lblTooltip.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._lblTooltip.ForeColor = System.Drawing.Color.FromArgb(44, 44, 44);
            this._lblTooltip.Location = new System.Drawing.Point(15, 19);
            this._lblTooltip.Name = "_lblTooltip";
            this._lblTooltip.Padding = new System.Windows.Forms.Padding(0, 0, 0, 10);
            this._lblTooltip.Size = new System.Drawing.Size(297, 26);
            this._lblTooltip.TabIndex = 2;
            this._lblTooltip.Text = "Sollen Tooltips im Programm angezeigt werden?";
            // 
            // _pnlStrapTooltips
            // 
            this._pnlStrapTooltips.BackColor = System.Drawing.Color.FromArgb(242, 242, 242);
            this._pnlStrapTooltips.Controls.Add(this._strapTooltips);
            this._pnlStrapTooltips.Dock = System.Windows.Forms.DockStyle.Left;
            this._pnlStrapTooltips.Location = new System.Drawing.Point(0, 0);
            this._pnlStrapTooltips.Margin = new System.Windows.Forms.Padding(0);
            this._pnlStrapTooltips.Name = "_pnlStrapTooltips";
            this._pnlStrapTooltips.Padding = new System.Windows.Forms.Padding(0, 10, 0, 0);
            this._pnlStrapTooltips.Size = new System.Drawing.Size(183, 132);
            this._pnlStrapTooltips.TabIndex = 0;
            // 
            // _strapTooltips
            // 
            this._strapTooltips.BackColor = System.Drawing.Color.FromArgb(242, 242, 242);
            this._strapTooltips.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this._strapTooltips.Dock = System.Windows.Forms.DockStyle.Top;
            this._strapTooltips.Font = new System.Drawing.Font("Segoe UI Semibold", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._strapTooltips.Location = new System.Drawing.Point(0, 10);
            this._strapTooltips.Margin = new System.Windows.Forms.Padding(0);
            this._strapTooltips.Name = "_strapTooltips";
            this._strapTooltips.Size = new System.Drawing.Size(183, 44);
            this._strapTooltips.TabIndex = 0;
            this._strapTooltips.TextColor = System.Drawing.Color.FromArgb(44, 44, 44);
            // 
            // _pnlOptionComPorts
            // 
            this._pnlOptionComPorts.BackColor = System.Drawing.Color.White;
            this._pnlOptionComPorts.Controls.Add(this._pnlContentComPorts);
            this._pnlOptionComPorts.Controls.Add(this._pnlStrapComPorts);
            this._pnlOptionComPorts.Dock = System.Windows.Forms.DockStyle.Fill;
            this._pnlOptionComPorts.Location = new System.Drawing.Point(0, 314);
            this._pnlOptionComPorts.Name = "_pnlOptionComPorts";
            this._pnlOptionComPorts.Padding = new System.Windows.Forms.Padding(0, 0, 10, 0);
            this._pnlOptionComPorts.Size = new System.Drawing.Size(750, 133);
            this._pnlOptionComPorts.TabIndex = 3;
            // 
            // _pnlContentComPorts
            // 
            this._pnlContentComPorts.Controls.Add(this._hRadioGroupComPorts);
            this._pnlContentComPorts.Controls.Add(this._lblComPorts);
            this._pnlContentComPorts.Dock = System.Windows.Forms.DockStyle.Fill;
            this._pnlContentComPorts.Location = new System.Drawing.Point(183, 0);
            this._pnlContentComPorts.Margin = new System.Windows.Forms.Padding(0);
            this._pnlContentComPorts.Name = "_pnlContentComPorts";
            this._pnlContentComPorts.Padding = new System.Windows.Forms.Padding(15, 19, 15, 0);
            this._pnlContentComPorts.Size = new System.Drawing.Size(557, 133);
            this._pnlContentComPorts.TabIndex = 3;
            // 
            // _hRadioGroupComPorts
            // 
            this._hRadioGroupComPorts.BackColor = System.Drawing.Color.Transparent;
            this._hRadioGroupComPorts.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._hRadioGroupComPorts.ForeColor = System.Drawing.Color.FromArgb(44, 44, 44);
            this._hRadioGroupComPorts.ItemsColor = System.Drawing.Color.DarkGray;
            this._hRadioGroupComPorts.Location = new System.Drawing.Point(18, 45);
            this._hRadioGroupComPorts.Margin = new System.Windows.Forms.Padding(0);
            this._hRadioGroupComPorts.Name = "_hRadioGroupComPorts";
            this._hRadioGroupComPorts.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this._hRadioGroupComPorts.SelectedIndex = 0;
            this._hRadioGroupComPorts.Size = new System.Drawing.Size(124, 65);
            this._hRadioGroupComPorts.TabIndex = 4;
            // 
            // _lblComPorts
            // 
            this._lblComPorts.AutoSize = true;
            this._lblComPorts.Dock = System.Windows.Forms.DockStyle.Top;
            this._lblComPorts.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._lblComPorts.ForeColor = System.Drawing.Color.FromArgb(44, 44, 44);
            this._lblComPorts.Location = new System.Drawing.Point(15, 19);
            this._lblComPorts.Name = "_lblComPorts";
            this._lblComPorts.Padding = new System.Windows.Forms.Padding(0, 0, 0, 10);
            this._lblComPorts.Size = new System.Drawing.Size(303, 26);
            this._lblComPorts.TabIndex = 3;
            this._lblComPorts.Text = "Auf folgenden COM-Ports Standardmäßig suchen:";
            // 
            // _pnlStrapComPorts
            // 
            this._pnlStrapComPorts.BackColor = System.Drawing.Color.FromArgb(242, 242, 242);
            this._pnlStrapComPorts.Controls.Add(this._strapComPorts);
            this._pnlStrapComPorts.Dock = System.Windows.Forms.DockStyle.Left;
            this._pnlStrapComPorts.Location = new System.Drawing.Point(0, 0);
            this._pnlStrapComPorts.Margin = new System.Windows.Forms.Padding(0);
            this._pnlStrapComPorts.Name = "_pnlStrapComPorts";
            this._pnlStrapComPorts.Padding = new System.Windows.Forms.Padding(0, 10, 0, 0);
            this._pnlStrapComPorts.Size = new System.Drawing.Size(183, 133);
            this._pnlStrapComPorts.TabIndex = 0;
            // 
            // _strapComPorts
            // 
            this._strapComPorts.BackColor = System.Drawing.Color.FromArgb(242, 242, 242);
            this._strapComPorts.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this._strapComPorts.Dock = System.Windows.Forms.DockStyle.Top;
            this._strapComPorts.Font = new System.Drawing.Font("Segoe UI Semibold", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._strapComPorts.Location = new System.Drawing.Point(0, 10);
            this._strapComPorts.Margin = new System.Windows.Forms.Padding(0);
            this._strapComPorts.Name = "_strapComPorts";
            this._strapComPorts.Size = new System.Drawing.Size(183, 44);
            this._strapComPorts.TabIndex = 0;
            this._strapComPorts.TextColor = System.Drawing.Color.FromArgb(44, 44, 44);
            // 
            // CommonSettings
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(242, 242, 242);
            this.Controls.Add(this._pnlOptionComPorts);
            this.Controls.Add(this._pnlOptionTooltips);
            this.Controls.Add(this._pnlOptionLanguage);
            this.Controls.Add(this._pnlOptionPath);
            this.DoubleBuffered = true;
            this.Margin = new System.Windows.Forms.Padding(0);
            this.MinimumSize = new System.Drawing.Size(0, 402);
            this.Name = "CommonSettings";
            this.Size = new System.Drawing.Size(750, 447);
            this._pnlOptionPath.ResumeLayout(false);
            this._pnlContentPath.ResumeLayout(false);
            this._pnlContentPath.PerformLayout();
            this.pnlPathButtons.ResumeLayout(false);
            this._pnlStrapPath.ResumeLayout(false);
            this._pnlOptionLanguage.ResumeLayout(false);
            this._pnlContentLanguage.ResumeLayout(false);
            this._pnlStrapLanguage.ResumeLayout(false);
            this._pnlOptionTooltips.ResumeLayout(false);
            this._pnlContentTooltip.ResumeLayout(false);
            this._pnlContentTooltip.PerformLayout();
            this._pnlStrapTooltips.ResumeLayout(false);
            this._pnlOptionComPorts.ResumeLayout(false);
            this._pnlContentComPorts.ResumeLayout(false);
            this._pnlContentComPorts.PerformLayout();
            this._pnlStrapComPorts.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.Panel _pnlOptionPath;
        private System.Windows.Forms.Panel _pnlStrapPath;
        private Strap _strapPath;
        private System.Windows.Forms.Panel _pnlOptionLanguage;
        private System.Windows.Forms.Panel _pnlStrapLanguage;
        private Strap _strapLanguage;
        private System.Windows.Forms.Panel _pnlOptionTooltips;
        private System.Windows.Forms.Panel _pnlStrapTooltips;
        private Strap _strapTooltips;
        private System.Windows.Forms.Panel _pnlOptionComPorts;
        private System.Windows.Forms.Panel _pnlStrapComPorts;
        private Strap _strapComPorts;
        private System.Windows.Forms.Label _lblPath;
        private System.Windows.Forms.Panel _pnlContentPath;
        private System.Windows.Forms.Panel _pnlContentLanguage;
        private System.Windows.Forms.Panel _pnlContentTooltip;
        private System.Windows.Forms.Panel _pnlContentComPorts;
        private DorneMex.LayoutControls.HLabelBox _hLabelBoxPath;
        private DorneMex.LayoutControls.QuatenoButton _btnOpen;
        private DorneMex.LayoutControls.RenbelioCombo.QuatenoCombo _hComboLanguage;
        private System.Windows.Forms.Label _lblTooltip;
        private DorneMex.LayoutControls.QuatenoRadioGroup.HRadioGroup _hRadioGroupTooltips;
        private DorneMex.LayoutControls.QuatenoRadioGroup.HRadioGroup _hRadioGroupComPorts;
        private System.Windows.Forms.Label _lblComPorts;
        private DorneMex.LayoutControls.QuatenoButton _btnStandardPath;
        private System.Windows.Forms.Panel pnlPathButtons;
        private System.Windows.Forms.Panel pnlButtonDivider;
    }
}
