/*
 * Shows a print preview: a caption bar with page and zoom controls sits above a scroll panel that
 * holds the rendered page. The constructor builds the caption bar, then subscribes to user changes
 * and to the shared Printer's content, page size and page count events, each of which repaints or
 * resizes the page view. The selected page always passes through SelecetedPageNumber, which keeps
 * it in range, writes it to Printer.Instance.SelectedSheetNumber and the text box, and repaints.
 * Zoom flows from the slider's ValueChanged event to SetPreviewPageToZoomValue, which sizes the
 * scroll content from the paper size. The auto-fit button only sets the slider value and lets that
 * event do the rest.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using DorneMex.LayoutControls;
using DorneMex.LayoutControls.QuatenoScrollBar;
using TaldaLix;
using TaldaLix.AbstractDataTypes;
using TaldaLix.Translation;
using easySET.Printings;
using easySET.Properties;
using easySET.UserManagement;
using Color = System.Drawing.Color;
using Point = System.Drawing.Point;
using Size = System.Drawing.Size;
using System.Drawing;
using System.Windows.Forms;

namespace easySET.Views.StartMenuViews.PrintingView
{
    public partial class PrintOverview : UserControl
    {
        #region Fields


        /// <summary>
        /// Set by the key-down handler and read by the key-press handler that follows for the same
        /// key; true means the character is kept out of the page text box.
        /// </summary>
        private bool _noNumberEntered;


        /// <summary>
        /// Held so the constructor can subscribe to UserChanged; the page is repainted whenever the
        /// user changes.
        /// </summary>
        private UserManagement.UserManagement _userManagement;


        #endregion

        #region Properties


        /// <summary>
        /// The setter rejects values outside 1..MaxPageNumber by keeping the current page. For
        /// example, with 3 pages and page 3 shown, incrementing gives 4, which is out of range, so
        /// page 3 stays while the printer, text box and view are still updated.
        /// </summary>
        private int SelecetedPageNumber {
            get { return _previewNumber; }
            set {
                var newPreviewNumber = value;

                if (newPreviewNumber <= 0 || newPreviewNumber > Printer.Instance.MaxPageNumber)
                {
                    newPreviewNumber = _previewNumber;
                }

                _previewNumber = newPreviewNumber;

                Printer.Instance.SelectedSheetNumber = _previewNumber;

                // This also runs when a value was rejected, so invalid text typed into the box is
                // overwritten with the page still in force.
                _hTBoxPrevNumber.Text = _previewNumber.ToString();

                Refresh();
                // Mono's Refresh repaints the direct children only; the page lies in the scroll panel.
                _overviewPage.Refresh();
            }
        }


        /// <summary>
        /// Taken from the caption bar's preferred size, which includes the controls that
        /// InitControls docks into it.
        /// </summary>
        public int PreferredWidth
        {
            get { return _hCaption.PreferredSize.Width; }
        }


        #endregion

        #region Constructors


        /// <summary>
        /// Order matters here: InitializeComponent creates the child controls that the theme and
        /// InitControls configure. InitControls sets the first page and the zoom before any printer
        /// or user event handler is attached.
        /// </summary>
        public PrintOverview()
        {
            InitializeComponent();

            _userManagement = UserManagement.UserManagement.Instance;
            _userManagement.UserChanged += On_UserManagement_UserChanged;

            InitStyleguideTheme();
            InitControls();

            Printer.Instance.PrintContentChanged += On_SelectionContentChanged;
            Printer.Instance.PageSizeChanged += On_PageSizeChanged;

            Printer.Instance.MaxPageNumberChanged += On_MaxPageNumberChanged;
        }

        private void InitStyleguideTheme()
        {
            _hTBoxPrevNumber.EnabledTextColor = EasySetTheme.White;
            _hTBoxPrevNumber.DisabledTextColor = EasySetTheme.White;
            _hTBoxPrevNumber.Font = EasySetTheme.SegoeUiRegular10;

            _hCaption.CaptionFont = EasySetTheme.SegoeUiRegular10;
            _lblPageTill.Font = EasySetTheme.SegoeUiRegular10;
        }

        /// <summary>
        /// The current page number, counted from 1. It is only assigned in the SelecetedPageNumber
        /// setter, which keeps it within 1..MaxPageNumber.
        /// </summary>
        private int _previewNumber = 1;


        /// <summary>
        /// Fills the caption bar: the page controls dock left and the zoom controls dock right, and
        /// the scroll panel is given the page control.
        /// </summary>
        private void InitControls()
        {
            //Left-Arrow Button
            _btnArrowLeft.BackgroundImage = null;
            _btnArrowLeft.SetButtonImages(new Dictionary<HControlImageName, Image>
                                          {
                                              {HControlImageName.ButtonNormal,   Resources.Druckvorschau_Pfeil_links_normal},
                                              {HControlImageName.ButtonDisabled, Resources.Druckvorschau_Pfeil_links_inactive},
                                              {HControlImageName.ButtonPress,    Resources.Druckvorschau_Pfeil_links_active},
                                              {HControlImageName.ButtonHover,    Resources.Druckvorschau_Pfeil_links_hover},
                                          });


            //Right-Arrow Button
            _btnArrowRight.BackgroundImage = null;
            _btnArrowRight.SetButtonImages(new Dictionary<HControlImageName, Image>
                                           {
                                               {HControlImageName.ButtonNormal,   Resources.Druckvorschau_Pfeil_rechts_normal},
                                               {HControlImageName.ButtonDisabled, Resources.Druckvorschau_Pfeil_rechts_inactive},
                                               {HControlImageName.ButtonPress,    Resources.Druckvorschau_Pfeil_rechts_active},
                                               {HControlImageName.ButtonHover,    Resources.Druckvorschau_Pfeil_rechts_hover},
                                           });

            _hTBoxPrevNumber.SetBackGroundImages(new Dictionary<HControlImageName, Image>
                                                 {
                                                     { HControlImageName.TextBoxLeftMarkerNormal   , Resources.PrintPreviewBubbleLeft },
                                                     { HControlImageName.TextBoxBodyMarkerNormal   , Resources.PrintPreviewBubbleCenter},
                                                     { HControlImageName.TextBoxRightMarkerNormal  , Resources.PrintPreviewBubbleRight },
                                                     { HControlImageName.TextBoxLeftMarkerDisabled , Resources.PrintPreviewBubbleLeft },
                                                     { HControlImageName.TextBoxBodyMarkerDisabled , Resources.PrintPreviewBubbleCenter},
                                                     { HControlImageName.TextBoxRightMarkerDisabled, Resources.PrintPreviewBubbleRight },
                                                 }
                                                );

            _hCaption.Controls.Add(_btnArrowLeft);
            _hCaption.Controls.Add(_hTBoxPrevNumber);
            _hCaption.Controls.Add(_lblPageTill);
            _hCaption.Controls.Add(_btnArrowRight);

            _btnArrowLeft.Dock = DockStyle.Left;
            _hTBoxPrevNumber.Dock = DockStyle.Left;
            _lblPageTill.Dock = DockStyle.Left;
            _btnArrowRight.Dock = DockStyle.Left;

            // WinForms docks controls from the back of the z-order first. Bringing these to front
            // in this order therefore lays them out left to right as left arrow, number box,
            // page-count label, right arrow.
            _btnArrowLeft.BringToFront();
            _hTBoxPrevNumber.BringToFront();
            _lblPageTill.BringToFront();
            _btnArrowRight.BringToFront();

            // This goes through the setter, so the printer's selected sheet and the text box both
            // start at page 1.
            SelecetedPageNumber = 1;

            // KeyDown decides whether a key is a digit, KeyPress then drops any other character,
            // and Leave commits the typed number.
            _hTBoxPrevNumber.TextBox.KeyDown += On_PrevTextBox_KeyDown;
            _hTBoxPrevNumber.TextBox.KeyPress += On_PrevTextBox_KeyPress;
            _hTBoxPrevNumber.TextBox.Leave += On_PrevTextBox_Leave;

            _hSliderZoom.SetBackGroundImages(new Dictionary<HControlImageName, Image>
                                             {
                                                 { HControlImageName.SliderLeftMarkerNormal   , Resources.PreviewZoomSliderLeft },
                                                 { HControlImageName.SliderBodyMarkerNormal   , Resources.PreviewZoomSliderCenter},
                                                 { HControlImageName.SliderRightMarkerNormal  , Resources.PreviewZoomSliderRight },
                                                 { HControlImageName.SliderLeftMarkerDisabled , Resources.PreviewZoomSliderLeft },
                                                 { HControlImageName.SliderBodyMarkerDisabled , Resources.PreviewZoomSliderCenter},
                                                 { HControlImageName.SliderRightMarkerDisabled, Resources.PreviewZoomSliderRight },

                                                 { HControlImageName.SliderCursorNormal,          Resources.PreviewZoomSliderCursor_normal},
                                                 { HControlImageName.SliderCursorPressed,         Resources.PreviewZoomSliderCursor_active},
                                                 { HControlImageName.SliderCursorDisabled,        Resources.PreviewZoomSliderCursor_normal},
                                                 { HControlImageName.SliderCursorHover,           Resources.PreviewZoomSliderCursor_hover},
                                                 { HControlImageName.SliderActionButtonLeftNormal, Resources.Zoom_Minus_normal},
                                                 { HControlImageName.SliderActionButtonLeftPressed, Resources.Zoom_Minus_active},
                                                 { HControlImageName.SliderActionButtonLeftDisabled, Resources.Zoom_Minus_normal},
                                                 { HControlImageName.SliderActionButtonLeftHover, Resources.Zoom_Minus_hover},
                                                 { HControlImageName.SliderActionButtonRightNormal, Resources.Zoom_Plus_normal },
                                                 { HControlImageName.SliderActionButtonRightPressed, Resources.Zoom_Plus_active },
                                                 { HControlImageName.SliderActionButtonRightDisabled, Resources.Zoom_Plus_normal },
                                                 { HControlImageName.SliderActionButtonRightHover, Resources.Zoom_Plus_hover }
                                             }
                                            );

            // Zoom is in percent: 10 to 210, with large steps of 10, starting at 100, where the
            // page is drawn at PaperSize unscaled.
            _hSliderZoom.Minimum = 10;
            _hSliderZoom.Maximum = 210;
            _hSliderZoom.LargeChange = 10;
            _hSliderZoom.Value = 100;

            _hCaption.Controls.Add(_hSliderZoom);
            _hSliderZoom.Dock = DockStyle.Right;
            _hSliderZoom.BringToFront();
            _hSliderZoom.ValueChanged += On_hSliderZoom_ValueChanged;

            _hCaption.Controls.Add(_pnlPlaceholder);
            _pnlPlaceholder.Dock = DockStyle.Right;
            _pnlPlaceholder.SendToBack();

            _btnAutoZoomButton.BackgroundImage = null;
            _btnAutoZoomButton.SetButtonImages(new Dictionary<HControlImageName, Image>
                                               {
                                                   { HControlImageName.ButtonNormal, Resources.Auto_fit_normal},
                                                   { HControlImageName.ButtonDisabled, Resources.Auto_fit_normal},
                                                   { HControlImageName.ButtonPress, Resources.Auto_fit_press },
                                                   { HControlImageName.ButtonHover, Resources.Auto_fit_hover }
                                               });

            // SendToBack makes a control dock first. The auto-zoom button, sent back last,
            // therefore sits at the far right, with the placeholder panel between it and the
            // slider.
            _hCaption.Controls.Add(_btnAutoZoomButton);
            _btnAutoZoomButton.Dock = DockStyle.Right;
            _btnAutoZoomButton.SendToBack();

            // The page control becomes the scroll panel's content, drawn centred and also
            // scrollable horizontally.
            _overViewScrollPanel.HorizontalScrolling = true;
            _overViewScrollPanel.PaintCentered = true;
            _overViewScrollPanel.ScrollContent = _overviewPage;

            // This call is needed because the slider's ValueChanged handler was attached only
            // after Value was set to 100, so that assignment did not size the content.
            SetPreviewPageToZoomValue(_hSliderZoom.Value);

        }

        /// <summary>
        /// Updates the language of the usercontrol, used to translate after languagechange
        /// </summary>
        public void UpdateLanguage()
        {
            _hCaption.Text = TranslationProvider.GetTranslation(TranslationEntryId.ComponentCaption_PrintingVorschau);

            // The page-count label is built from a translated template; Replace gets an empty
            // string and the page count, the same values that On_MaxPageNumberChanged uses.
            _lblPageTill.Text = TranslationProvider.Replace(TranslationProvider.GetTranslation(TranslationEntryId.UiVariable_PageTill),
                new List<string> { String.Empty, Printer.Instance.MaxPageNumber.ToString() });
        }


        #endregion

        #region Methodes for Methodes for Export Overview

        /// <summary>
        /// Returns the Size (in pixel) of an zoomed A4 Imag
        /// </summary>
        /// <param name="zoomInPercent">Zoom in percent</param>
        /// <returns></returns>
        private static Size GetZoomedA4SizeInPixel(int zoomInPercent)
        {
            // Scales the paper size by zoom/100 and truncates. For example, paper of 794 × 1123 px
            // at 50 % gives 397 × 561.
            var h = (int)(Printer.Instance.PaperSize.Height * (zoomInPercent / 100.0f));
            return new Size((int)(Printer.Instance.PaperSize.Width * (zoomInPercent / 100.0f)), h);
        }

        private void SetPreviewPageToZoomValue(int zoomValue)
        {
            // Both scroll dimensions come from the same zoomed size, and the overview page
            // receives the percentage itself.
            _overViewScrollPanel.ScrollContentHeight = GetZoomedA4SizeInPixel(zoomValue).Height;
            _overViewScrollPanel.ScrollContentWidth = GetZoomedA4SizeInPixel(zoomValue).Width;

            _overviewPage.ZoomValue = zoomValue;
            Refresh();
        }
        #endregion

        #region Private Methodes

        /// <summary>
        /// Resizes the page-image to fit in overview window width
        /// </summary>
        private void AutoFitOverview()
        {
            // An integer percent that fits the paper height into the panel height; for example, a
            // 560 px panel and 1120 px paper give 50. If the page is then wider than the panel,
            // the width-based percent is used instead. For example, a 300 px wide panel and 792 px
            // paper give 30000 / 792 = 37.
            var fitOverview = _overViewScrollPanel.Size.Height * 100 / Printer.Instance.PaperSize.Height;

            var newSize = GetZoomedA4SizeInPixel(fitOverview);

            if (_overViewScrollPanel.Size.Width < newSize.Width)
            {
                fitOverview = _overViewScrollPanel.Size.Width * 100 / Printer.Instance.PaperSize.Width;
            }
            _hSliderZoom.Value = fitOverview; //Aktion im Event On_hSliderZoom_ValueChanged
        }
        #endregion

        #region Event Handling

        /// <summary>
        /// Method which handles the sliders events, which notifies certain methods to update the page view
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void On_hSliderZoom_ValueChanged(object sender, EventArgs e)
        {
            SetPreviewPageToZoomValue(_hSliderZoom.Value);
        }

        private void On_btnAutoZoomButton_MouseClick(object sender, MouseEventArgs e)
        {
            AutoFitOverview();
        }

        private void On_btnAutoZoomButton_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            AutoFitOverview();
        }

        /// <summary>
        /// Is called when PrintSizeChangedEvent is fired
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void On_PageSizeChanged(object sender, EventArgs e)
        {
            // A paper size change only resizes the scroll content at the current zoom; the zoom
            // percent stays the same.
            SetPreviewPageToZoomValue(_hSliderZoom.Value);
        }

        private void On_SelectionContentChanged(object sender, EventArgs e)
        {
            // Only the page is repainted; its size and the selected page stay unchanged.
            _overviewPage.Refresh();
        }

        /// <summary>
        /// Is called when MaxPageNumber changed
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void On_MaxPageNumberChanged(object sender, EventArgs e)
        {
            // Refreshes the page-count label and, if the current page no longer exists, moves to
            // the new last page. For example, page 5 of a document that shrinks to 3 pages becomes
            // page 3.
            var maxPageNumber = Printer.Instance.MaxPageNumber;
            _lblPageTill.Text = TranslationProvider.Replace(TranslationProvider.GetTranslation(TranslationEntryId.UiVariable_PageTill),
                new List<string> { String.Empty, maxPageNumber.ToString() });

            if (SelecetedPageNumber > maxPageNumber)
            {
                SelecetedPageNumber = maxPageNumber;
            }
        }

        /// <summary>
        /// Method which handles the PreviewPageNumber textbox's event that occures when a key gets pressed
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void On_PrevTextBox_KeyDown(object sender, KeyEventArgs e)
        {
            // Reset on every key so that only the latest key decides the KeyPress that follows it.
            _noNumberEntered = false;

            // Top-row digits, keypad digits and Backspace are let through; any other key, Enter
            // included, is blocked from the text.
            if ((e.KeyCode < Keys.D0 || e.KeyCode > Keys.D9) && (e.KeyCode < Keys.NumPad0 || e.KeyCode > Keys.NumPad9) && e.KeyCode != Keys.Back)
            {
                _noNumberEntered = true;
            }

            if (e.KeyCode == Keys.Enter)
            {
                // Moving focus away raises Leave on the text box, which commits the number.
                _btnArrowRight.Focus();
            }
        }

        private void On_PrevTextBox_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (_noNumberEntered)
            {
                // Stop the character from being entered into the control
                e.Handled = true;
            }
        }

        private void On_PrevTextBox_Leave(object sender, EventArgs e)
        {
            int enteredNumber;
            // Text that doesn't parse, such as an empty box, keeps the current page. A parsed
            // number still goes through the setter's range check, so 99 in a 10-page document
            // keeps the old page.
            SelecetedPageNumber = Int32.TryParse(_hTBoxPrevNumber.Text, out enteredNumber) ? enteredNumber : _previewNumber;
        }

        private void On_btnArrowRight_MouseClick(object sender, MouseEventArgs e)
        {
            // Each ++ or -- reads the current page and sets it to one more or one less; at the
            // first or last page the setter ignores the step.
            SelecetedPageNumber++;
        }

        private void On_btnArrowRight_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            // A double click is handled like a click, so it moves one further page.
            SelecetedPageNumber++;
        }

        private void On_btnArrowLeft_MouseClick(object sender, MouseEventArgs e)
        {
            SelecetedPageNumber--;
        }

        private void On_btnArrowLeft_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            SelecetedPageNumber--;
        }

        private void On_UserManagement_UserChanged(object sender, UserChangedArgs e)
        {
            // The page is repainted for the new user only if the page control exists.
            if (_overviewPage != null)
                _overviewPage.Refresh();
        }
        #endregion
    }
}
