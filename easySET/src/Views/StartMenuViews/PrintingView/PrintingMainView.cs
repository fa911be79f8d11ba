/*
 * Builds the printing screen: a caption, a print button, and a vertical splitter with a two-tab
 * control on the left and a print overview on the right. The two tabs hold printer settings and
 * content selection, each inside a scroll panel. The constructor runs the designer setup, creates
 * and wires the inner controls, applies translations, subscribes to settings changes and then
 * sizes everything. A shared strap width aligns the tab, both scroll panels and the print button.
 * Height events from the inner controls keep the scroll heights current, and resizes and language
 * changes redraw the splitter.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using easySET.Printings;
using DorneMex.LayoutControls;
using DorneMex.LayoutControls.QuatenoTab;
using TaldaLix.AbstractDataTypes;
using TaldaLix.Translation;
using DomainModel;
using DeviceLogs;

namespace easySET.Views.StartMenuViews.PrintingView
{
    public class PrintingMainView : UserControl
    {
        #region Controls

        private QuatenoTabPage _tabButtonPrinter;
        private QuatenoTabPage _tabButtonSelection;

        private PrinterSettingsDlg _printerSettings;

        private PrintContentSelection _printContentSelection;

        private System.ComponentModel.IContainer components;

        private VerticalSplitter _printingViewSplitter;

        private StartMnDialogCaption _printDlgCaption;

        private System.Windows.Forms.Panel _pnlPadding;

        private QuatenoTab _printingTab;

        private DorneMex.LayoutControls.QuatenoScrollBar.HScrollPanel _printingSelectionScrollPnl;

        private DorneMex.LayoutControls.QuatenoScrollBar.HScrollPanel _printerSettingsScrollPnl;

        private QuatenoButton _btnPrint;

        private PrintOverview _printOverview;

        #endregion

        #region properties

        /// <summary>
        /// Write-only pass-through to the content selection. The null check only matters before
        /// InitControls has created that control inside the constructor.
        /// </summary>
        public IDomainModel DeviceModel
        {
            set
            {
                if (_printContentSelection != null)
                {
                    _printContentSelection.DeviceModel = value;
                }
            }
        }

        public IDomainModel PatientModel
        {
            set
            {
                if (_printContentSelection != null)
                {
                    _printContentSelection.PatientModel = value;
                }
            }
        }

        public BaseDeviceLog DeviceLogs
        {
            set
            {
                if (_printContentSelection != null)
                {
                    _printContentSelection.DeviceLogs = value;
                }
            }
        }

        #endregion

        #region lifetime

        public PrintingMainView()
        {
            // Designer controls must exist before InitControls styles them and places them into
            // the tab and splitter.
            InitializeComponent();

            InitControls();

            // This must follow InitControls, because it writes to _tabButtonPrinter and
            // _tabButtonSelection, which are created in InitPrintingTab.
            UpdateTranslations();

            Properties.Settings.Default.PropertyChanged += On_Settings_PropertyChanged;

            // Runs last so that preferred widths, including the button's width for its text, are
            // measured after the translated texts are set.
            FitToContent();
        }

        #endregion

        #region private methods

        private void InitControls()
        {
            _printDlgCaption.Font = EasySetTheme.SegoeUiRegular18;
            _printDlgCaption.TextColor = EasySetTheme.White;

            _btnPrint.Font = EasySetTheme.SegoeUiRegular8;
            _btnPrint.ForeColor = EasySetTheme.White;
            _btnPrint.ButtonColor = EasySetTheme.DarkGrey;
            _btnPrint.HoverColor = EasySetTheme.Orange;
            _btnPrint.DisabledTextColor = EasySetTheme.LightGrey;

            _btnPrint.WithShadow = true;

            _btnPrint.SetButtonImages(new Dictionary<HControlImageName, Image>{
                { HControlImageName.Disabled, Properties.Resources.print_inactive },
                { HControlImageName.Default, Properties.Resources.print_normal },
                { HControlImageName.Focused, Properties.Resources.print_pressed },
                { HControlImageName.Pressed, Properties.Resources.print_pressed },
                { HControlImageName.Hover,Properties.Resources.print_mouseover }
            });

            // The settings dialog edits the print document of the shared Printer instance, and the
            // print button later prints through that same instance.
            _printerSettings = new PrinterSettingsDlg(BaseSingleton<Printer>.Instance.PrintDoc);
            // Keeps the settings scroll panel's content height in step when the dialog grows or
            // shrinks.
            _printerSettings.HeightChanged += On_PrinterSettingsHeightChanged;

            _printContentSelection = new PrintContentSelection();
            // Opening or closing a node changes the selection's preferred height, so the scroll
            // height is recomputed.
            _printContentSelection.NodeOpenClosed += On_ContentSelectionHeightChanged;

            // Both inner controls must already exist here, since InitPrintingTab puts them into
            // the scroll panels.
            InitPrintingTab();

            _printingViewSplitter.LeftPanelColor = Color.FromArgb(242, 242, 242);
            _printingViewSplitter.RightPanelColor = Color.FromArgb(242, 242, 242);
            _printingViewSplitter.LeftContent = _printingTab;
            // The splitter shows the tab control on the left and the overview on the right.
            _printingViewSplitter.RightContent = _printOverview;

        }

        private void InitPrintingTab()
        {
            _printerSettingsScrollPnl.ScrollContent = _printerSettings;
            // The initial height comes from Height, while later updates use PreferredSize.Height.
            _printerSettingsScrollPnl.ScrollContentHeight = _printerSettings.Height;

            _printingSelectionScrollPnl.ScrollContent = _printContentSelection;
            // Uses one pixel more than the preferred height. The same +1 is repeated in
            // On_ContentSelectionHeightChanged, so keep both in step.
            _printingSelectionScrollPnl.ScrollContentHeight = _printContentSelection.PreferredSize.Height+1;

            _printingTab.BorderDesign = QuatenoTab.BorderAppearance.RightAndLeftLines;
            _printerSettingsScrollPnl.ShowLeftBackgroundBorder = true;
            _printingSelectionScrollPnl.ShowLeftBackgroundBorder = true;

            // The enum name is the page key used by SelectTab. The initial caption is replaced in
            // UpdateTranslations with the lblPrintTab text.
            _tabButtonPrinter = _printingTab.AddTabPage(TranslationEntryId.tabPrinter.ToString(), TranslationProvider.GetTranslation(TranslationEntryId.tabPrinter),_printerSettingsScrollPnl);
            SetTabButtonDesign(_tabButtonPrinter);

            _tabButtonSelection = _printingTab.AddTabPage(TranslationEntryId.tabContentSelection.ToString(), TranslationProvider.GetTranslation(TranslationEntryId.tabContentSelection), _printingSelectionScrollPnl);
            SetTabButtonDesign(_tabButtonSelection);

            _printingTab.BackColor = Color.FromArgb(242, 242, 242);
            _printerSettingsScrollPnl.BackColor = Color.FromArgb(242, 242, 242);
            _printingSelectionScrollPnl.BackColor = Color.FromArgb(242, 242, 242);

            // The printer settings tab is the page shown first.
            _printingTab.SelectTab(_tabButtonPrinter.Key);
        }

        private void UpdateTranslations()
        {
            _btnPrint.Text = TranslationProvider.GetTranslation(TranslationEntryId.btnPrinting);
            _printDlgCaption.Text = TranslationProvider.GetTranslation(TranslationEntryId.lblPrintSettingsAndPreview);

            _tabButtonPrinter.Text = TranslationProvider.GetTranslation(TranslationEntryId.lblPrintTab);
            _tabButtonSelection.Text = TranslationProvider.GetTranslation(TranslationEntryId.lblContentSelection);

            // The child controls translate their own texts. Invalidate then repaints this view
            // with the new captions.
            _printerSettings.UpdateLanguage();
            _printContentSelection.UpdateLanguage();

            _printOverview.UpdateLanguage();
            Invalidate();
        }

        #endregion

        #region eventhandler

        private void On_PrintingMainView_Resize(object sender, EventArgs e)
        {
            RedrawSplitterControl();
        }

        /// <summary>
        /// Settings have been changed - if the language was changed update the translations
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void On_Settings_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Only a language change matters here, matched by comparing the property name with the
            // enum member's name.
            if (e.PropertyName == EasySetSettings.Language.ToString())
            {
                UpdateTranslations();
                // New texts change the preferred widths, so the strap width and splitter minimums
                // are recomputed.
                FitToContent();
            }
        }

        private void On_ContentSelectionHeightChanged(object sender, EventArgs e)
        {
            _printingSelectionScrollPnl.ScrollContentHeight = _printContentSelection.PreferredSize.Height + 1;
        }

        void On_PrinterSettingsHeightChanged(object sender, EventArgs e)
        {
            _printerSettingsScrollPnl.ScrollContentHeight = _printerSettings.PreferredSize.Height;
        }

        private void On_btnPrint_MouseClick(object sender, MouseEventArgs e)
        {
            // Prints using the document configured through _printerSettings, since both use the
            // same Printer instance.
            BaseSingleton<Printer>.Instance.Print();
        }

        private static void SetTabButtonDesign(QuatenoTabPage curTabButton)
        {
            curTabButton.SelectedFont = EasySetTheme.SegoeUiSemiBold10;
            curTabButton.DeselectedFont = EasySetTheme.SegoeUiRegular10;
            curTabButton.SelectedColor = EasySetTheme.Orange;
            curTabButton.DeselectedColor = EasySetTheme.DarkGrey;
        }

        #endregion

        #region WindowsForm.Designer - Generated Code

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // The designer container is disposed only on explicit disposal, not from a finalizer.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            _pnlPadding = new System.Windows.Forms.Panel();
            _printOverview = new PrintOverview();
            _btnPrint = new DorneMex.LayoutControls.QuatenoButton();
            _printingSelectionScrollPnl = new DorneMex.LayoutControls.QuatenoScrollBar.HScrollPanel();
            _printerSettingsScrollPnl = new DorneMex.LayoutControls.QuatenoScrollBar.HScrollPanel();
            _printingTab = new DorneMex.LayoutControls.QuatenoTab.QuatenoTab();
            _printingViewSplitter = new DorneMex.LayoutControls.VerticalSplitter();
            _printDlgCaption = new StartMnDialogCaption();
            _pnlPadding.SuspendLayout();
            this.SuspendLayout();
            // 
            // _pnlPadding
            // 
            _pnlPadding.Controls.Add(_printOverview);
            _pnlPadding.Controls.Add(_btnPrint);
            _pnlPadding.Controls.Add(_printingSelectionScrollPnl);
            _pnlPadding.Controls.Add(_printerSettingsScrollPnl);
            _pnlPadding.Controls.Add(_printingTab);
            _pnlPadding.Controls.Add(_printingViewSplitter);
            _pnlPadding.Dock = System.Windows.Forms.DockStyle.Fill;
            _pnlPadding.Location = new System.Drawing.Point(0, 70);
            _pnlPadding.Margin = new System.Windows.Forms.Padding(0);
            _pnlPadding.Name = "_pnlPadding";
            _pnlPadding.Padding = new System.Windows.Forms.Padding(15, 10, 0, 10);
            _pnlPadding.Size = new System.Drawing.Size(898, 334);
            _pnlPadding.TabIndex = 2;
            // 
            // _printOverview
            // 
            _printOverview.BackColor = System.Drawing.Color.White;
            _printOverview.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            _printOverview.Location = new System.Drawing.Point(296, 144);
            _printOverview.Margin = new System.Windows.Forms.Padding(0);
            _printOverview.Name = "_printOverview";
            _printOverview.Size = new System.Drawing.Size(336, 180);
            _printOverview.TabIndex = 5;
            // 
            // _btnPrint
            // 
            _btnPrint.BackColor = System.Drawing.Color.Transparent;
            _btnPrint.BorderOffset = 10;
            _btnPrint.ButtonColor = System.Drawing.Color.FromArgb(((int)(((byte)(44)))), ((int)(((byte)(44)))), ((int)(((byte)(44)))));
            _btnPrint.DisabledTextColor = System.Drawing.Color.FromArgb(((int)(((byte)(193)))), ((int)(((byte)(193)))), ((int)(((byte)(193)))));
            _btnPrint.ForeColor = System.Drawing.Color.White;
            _btnPrint.HoverColor = System.Drawing.Color.FromArgb(((int)(((byte)(233)))), ((int)(((byte)(93)))), ((int)(((byte)(15)))));
            _btnPrint.Location = new System.Drawing.Point(42, 21);
            _btnPrint.Name = "_btnPrint";
            _btnPrint.Size = new System.Drawing.Size(92, 30);
            _btnPrint.TabIndex = 4;
            _btnPrint.MouseClick += new System.Windows.Forms.MouseEventHandler(On_btnPrint_MouseClick);
            // 
            // _printingSelectionScrollPnl
            // 
            _printingSelectionScrollPnl.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            _printingSelectionScrollPnl.HorizontalScrolling = false;
            _printingSelectionScrollPnl.Location = new System.Drawing.Point(674, 21);
            _printingSelectionScrollPnl.Margin = new System.Windows.Forms.Padding(0);
            _printingSelectionScrollPnl.Name = "_printingSelectionScrollPnl";
            _printingSelectionScrollPnl.ScrollContent = null;
            _printingSelectionScrollPnl.ScrollContentHeight = 130;
            _printingSelectionScrollPnl.ScrollContentWidth = 100;
            _printingSelectionScrollPnl.ScrollHPosition = 0;
            _printingSelectionScrollPnl.ScrollingActive = true;
            _printingSelectionScrollPnl.ScrollVPosition = 0;
            _printingSelectionScrollPnl.Size = new System.Drawing.Size(118, 108);
            _printingSelectionScrollPnl.SmallHChange = 10;
            _printingSelectionScrollPnl.SmallVChange = 10;
            _printingSelectionScrollPnl.TabIndex = 3;
            // 
            // _printerSettingsScrollPnl
            // 
            _printerSettingsScrollPnl.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            _printerSettingsScrollPnl.HorizontalScrolling = false;
            _printerSettingsScrollPnl.Location = new System.Drawing.Point(528, 21);
            _printerSettingsScrollPnl.Margin = new System.Windows.Forms.Padding(0);
            _printerSettingsScrollPnl.Name = "_printerSettingsScrollPnl";
            _printerSettingsScrollPnl.ScrollContent = null;
            _printerSettingsScrollPnl.ScrollContentHeight = 130;
            _printerSettingsScrollPnl.ScrollContentWidth = 106;
            _printerSettingsScrollPnl.ScrollHPosition = 0;
            _printerSettingsScrollPnl.ScrollingActive = true;
            _printerSettingsScrollPnl.ScrollVPosition = 0;
            _printerSettingsScrollPnl.Size = new System.Drawing.Size(124, 108);
            _printerSettingsScrollPnl.SmallHChange = 10;
            _printerSettingsScrollPnl.SmallVChange = 10;
            _printerSettingsScrollPnl.TabIndex = 2;
            // 
            // _printingTab
            // 
            _printingTab.Location = new System.Drawing.Point(296, 21);
            _printingTab.Name = "_printingTab";
            _printingTab.Size = new System.Drawing.Size(185, 108);
            _printingTab.TabIndex = 1;
            // 
            // _printingViewSplitter
            // 
            _printingViewSplitter.BackColor = System.Drawing.Color.Transparent;
            _printingViewSplitter.LeftContent = null;
            _printingViewSplitter.LeftPanelRatio = 0.5F;
            _printingViewSplitter.Location = new System.Drawing.Point(42, 190);
            _printingViewSplitter.Name = "_printingViewSplitter";
            _printingViewSplitter.RightContent = null;
            _printingViewSplitter.Size = new System.Drawing.Size(230, 108);
            _printingViewSplitter.TabIndex = 0;
            // 
            // _printDlgCaption
            // 
            _printDlgCaption.CaptionImage = Properties.Resources.Drucker_Ribbonbar;
            _printDlgCaption.Dock = System.Windows.Forms.DockStyle.Top;
            _printDlgCaption.Font = new System.Drawing.Font("Microsoft Sans Serif", 18F);
            _printDlgCaption.Location = new System.Drawing.Point(0, 0);
            _printDlgCaption.Margin = new System.Windows.Forms.Padding(0);
            _printDlgCaption.Name = "_printDlgCaption";
            _printDlgCaption.Size = new System.Drawing.Size(898, 70);
            _printDlgCaption.TabIndex = 1;
            _printDlgCaption.TextColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            // 
            // PrintingMainView
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            Controls.Add(_pnlPadding);
            Controls.Add(_printDlgCaption);
            Name = "PrintingMainView";
            Size = new System.Drawing.Size(898, 404);
            Resize += new System.EventHandler(On_PrintingMainView_Resize);
            _pnlPadding.ResumeLayout(false);
            ResumeLayout(false);
        }
        #endregion

        #endregion

        #region private methods

        private void FitToContent()
        {
            // The strap width is set first. UpdateSplitterMinSize then reads the tab's preferred
            // width after its LeftSpace has been updated.
            FitStrapWidth();
            UpdateSplitterMinSize();
        }

        private void RedrawSplitterControl()
        {
            // With padding (15, 10, 0, 10) and a panel of 898x334, the splitter is placed at (15,
            // 10) with size 883x314.
            var paddingVert = _pnlPadding.Padding.Top + _pnlPadding.Padding.Bottom;
            var paddingHor = _pnlPadding.Padding.Left + _pnlPadding.Padding.Right;

            _printingViewSplitter.Redraw(new Point(_pnlPadding.Padding.Left, _pnlPadding.Padding.Top), new Size(_pnlPadding.Width - paddingHor, _pnlPadding.Height - paddingVert));
        }

        private void FitStrapWidth()
        {
            // The strap width is the largest of the settings strap, the selection strap and the
            // print button width. For example, 120, 140 and 92 give 140.
            var newWidth = _printerSettings.GetPreferredStrapWidth();
            var selectionWidth = _printContentSelection.GetPreferredStrapWidth();

            if (selectionWidth > newWidth)
                newWidth = selectionWidth;

            // The button is first shrunk or grown to its preferred width, so the comparison uses
            // its real size for the current text.
            _btnPrint.Width = _btnPrint.PreferredWidth;
            if (_btnPrint.Width > newWidth)
                newWidth = _btnPrint.Width;

            // Centres the button over the strap, offset by the left padding. With a strap of 140
            // and a button of 92, x = (140 - 92) / 2 + 15 = 39.
            _btnPrint.Location = new Point((newWidth - _btnPrint.Width)/2+_pnlPadding.Padding.Left, _btnPrint.Location.Y);

            // The tab control, both scroll panels and both inner controls all get the same width,
            // so their left columns line up.
            _printingTab.LeftSpace = newWidth;
            _printerSettingsScrollPnl.LeftSpace = newWidth;
            _printingSelectionScrollPnl.LeftSpace = newWidth;

            _printerSettings.StrapWidth = newWidth;
            _printContentSelection.StrapWidth = newWidth;

            Invalidate();
        }

        /// <summary>
        /// The printingTab will change size, thus we must adapt the splittersize.
        /// </summary>
        private void UpdateSplitterMinSize()
        {
            // This can be reached off the UI thread, so the call is re-run on the control's thread
            // and the current call returns.
            if (InvokeRequired)
            {
                Invoke(new MethodInvoker(UpdateSplitterMinSize));
                return;
            }

            // Each side's minimum width becomes its preferred width, and a height of 0 sets no
            // height limit. The splitter then resets its minimum sizes and is redrawn within the
            // current padded bounds.
            _printingTab.MinimumSize = new Size(_printingTab.PreferredWidth, 0);
            _printOverview.MinimumSize = new Size(_printOverview.PreferredWidth, 0);
            _printingViewSplitter.ResetMinSizes();
            RedrawSplitterControl();
        }

        #endregion
    }
}
