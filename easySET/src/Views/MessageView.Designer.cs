namespace easySET.Views
{
    partial class MessageView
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

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.lblMessageContent = new System.Windows.Forms.Label();
            this.hButtonCancel = new DorneMex.LayoutControls.QuatenoButton();
            this.hButtonOkYes = new DorneMex.LayoutControls.QuatenoButton();
            this.feedLine = new DorneMex.LayoutControls.HFeedLine();
            this.skinningManager = new DorneMex.QuatenoForm.SkinningManager();
            this.flowLayoutPanel = new System.Windows.Forms.FlowLayoutPanel();
            this.hButtonNo = new DorneMex.LayoutControls.QuatenoButton();
            this.treeViewInnerExceptions = new System.Windows.Forms.TreeView();
            this.flowLayoutPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblMessageContent
            // 
            this.lblMessageContent.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblMessageContent.Location = new System.Drawing.Point(13, 9);
            this.lblMessageContent.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblMessageContent.Name = "lblMessageContent";
            this.lblMessageContent.Size = new System.Drawing.Size(402, 84);
            this.lblMessageContent.TabIndex = 16;
            this.lblMessageContent.Text = "message content...";
            this.lblMessageContent.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // hButtonCancel
            // 
            this.hButtonCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.hButtonCancel.BackColor = System.Drawing.Color.Transparent;
            this.hButtonCancel.BorderOffset = 10;
            this.hButtonCancel.ButtonColor = System.Drawing.Color.FromArgb(44, 44, 44);
            this.hButtonCancel.DisabledTextColor = System.Drawing.Color.FromArgb(193, 193, 193);
            this.hButtonCancel.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Bold);
            this.hButtonCancel.ForeColor = System.Drawing.Color.FromArgb(102, 102, 102);
            this.hButtonCancel.HoverColor = System.Drawing.Color.FromArgb(233, 93, 14);
            this.hButtonCancel.Location = new System.Drawing.Point(294, 4);
            this.hButtonCancel.Margin = new System.Windows.Forms.Padding(4);
            this.hButtonCancel.MaximumSize = new System.Drawing.Size(167, 41);
            this.hButtonCancel.MinimumSize = new System.Drawing.Size(130, 30);
            this.hButtonCancel.Name = "hButtonCancel";
            this.hButtonCancel.Size = new System.Drawing.Size(130, 33);
            this.hButtonCancel.TabIndex = 12;
            this.hButtonCancel.WithShadow = true;
            this.hButtonCancel.Click += new System.EventHandler(this.hButtonCancel_Click);
            // 
            // hButtonOkYes
            // 
            this.hButtonOkYes.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.hButtonOkYes.BackColor = System.Drawing.Color.Transparent;
            this.hButtonOkYes.BorderOffset = 10;
            this.hButtonOkYes.ButtonColor = System.Drawing.Color.FromArgb(44, 44, 44);
            this.hButtonOkYes.DisabledTextColor = System.Drawing.Color.FromArgb(193, 193, 193);
            this.hButtonOkYes.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Bold);
            this.hButtonOkYes.ForeColor = System.Drawing.Color.FromArgb(102, 102, 102);
            this.hButtonOkYes.HoverColor = System.Drawing.Color.FromArgb(233, 93, 14);
            this.hButtonOkYes.Location = new System.Drawing.Point(17, 4);
            this.hButtonOkYes.Margin = new System.Windows.Forms.Padding(5, 4, 5, 4);
            this.hButtonOkYes.MaximumSize = new System.Drawing.Size(167, 41);
            this.hButtonOkYes.MinimumSize = new System.Drawing.Size(130, 30);
            this.hButtonOkYes.Name = "hButtonOkYes";
            this.hButtonOkYes.Size = new System.Drawing.Size(130, 33);
            this.hButtonOkYes.TabIndex = 13;
            this.hButtonOkYes.WithShadow = true;
            this.hButtonOkYes.Click += new System.EventHandler(this.hButtonOkYes_Click);
            // 
            // feedLine
            // 
            this.feedLine.BackColor = System.Drawing.Color.Transparent;
            this.feedLine.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.feedLine.ForeColor = System.Drawing.Color.White;
            this.feedLine.Location = new System.Drawing.Point(0, 170);
            this.feedLine.Margin = new System.Windows.Forms.Padding(0);
            this.feedLine.Name = "feedLine";
            this.feedLine.Size = new System.Drawing.Size(428, 20);
            this.feedLine.TabIndex = 6;
            // 
            // flowLayoutPanel
            // 
            this.flowLayoutPanel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.flowLayoutPanel.Controls.Add(this.hButtonCancel);
            this.flowLayoutPanel.Controls.Add(this.hButtonNo);
            this.flowLayoutPanel.Controls.Add(this.hButtonOkYes);
            this.flowLayoutPanel.FlowDirection = System.Windows.Forms.FlowDirection.RightToLeft;
            this.flowLayoutPanel.Location = new System.Drawing.Point(0, 127);
            this.flowLayoutPanel.Name = "flowLayoutPanel";
            this.flowLayoutPanel.Size = new System.Drawing.Size(428, 40);
            this.flowLayoutPanel.TabIndex = 17;
            // 
            // hButtonNo
            // 
            this.hButtonNo.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.hButtonNo.BackColor = System.Drawing.Color.Transparent;
            this.hButtonNo.BorderOffset = 10;
            this.hButtonNo.ButtonColor = System.Drawing.Color.FromArgb(44, 44, 44);
            this.hButtonNo.DisabledTextColor = System.Drawing.Color.FromArgb(193, 193, 193);
            this.hButtonNo.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Bold);
            this.hButtonNo.ForeColor = System.Drawing.Color.FromArgb(102, 102, 102);
            this.hButtonNo.HoverColor = System.Drawing.Color.FromArgb(233, 93, 14);
            this.hButtonNo.Location = new System.Drawing.Point(156, 4);
            this.hButtonNo.Margin = new System.Windows.Forms.Padding(4);
            this.hButtonNo.MaximumSize = new System.Drawing.Size(167, 41);
            this.hButtonNo.MinimumSize = new System.Drawing.Size(130, 30);
            this.hButtonNo.Name = "hButtonNo";
            this.hButtonNo.Size = new System.Drawing.Size(130, 33);
            this.hButtonNo.TabIndex = 14;
            this.hButtonNo.WithShadow = true;
            this.hButtonNo.Click += new System.EventHandler(this.hButtonNo_Click);
            // 
            // treeViewInnerExceptions
            // 
            this.treeViewInnerExceptions.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.treeViewInnerExceptions.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.treeViewInnerExceptions.Location = new System.Drawing.Point(13, 97);
            this.treeViewInnerExceptions.Margin = new System.Windows.Forms.Padding(5);
            this.treeViewInnerExceptions.Name = "treeViewInnerExceptions";
            this.treeViewInnerExceptions.Size = new System.Drawing.Size(411, 27);
            this.treeViewInnerExceptions.TabIndex = 18;
            this.treeViewInnerExceptions.Visible = false;
            // 
            // MessageView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 17F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(253, 253, 253);
            this.ClientSize = new System.Drawing.Size(428, 190);
            this.Controls.Add(this.treeViewInnerExceptions);
            this.Controls.Add(this.flowLayoutPanel);
            this.Controls.Add(this.lblMessageContent);
            this.Controls.Add(this.feedLine);
            this.DoubleBuffered = true;
            this.Font = new System.Drawing.Font("Segoe UI Semibold", 9.75F);
            this.Margin = new System.Windows.Forms.Padding(4);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(MinWidth, 200);
            this.Name = "MessageView";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MessageView_FormClosing);
            this.flowLayoutPanel.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        private DorneMex.LayoutControls.HFeedLine feedLine;
        private DorneMex.LayoutControls.QuatenoButton hButtonOkYes;
        private DorneMex.LayoutControls.QuatenoButton hButtonCancel;
        private DorneMex.QuatenoForm.SkinningManager skinningManager;
        private System.Windows.Forms.Label lblMessageContent;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel;
        private DorneMex.LayoutControls.QuatenoButton hButtonNo;
        private System.Windows.Forms.TreeView treeViewInnerExceptions;
    }
}
