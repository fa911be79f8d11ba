/*
 * Builds a ribbon from a button strip docked at the top and a set of pages that fill the space
 * below; once a page is selected, only that page stays visible. AddPage puts each page's button
 * into the strip and the page into this control. It also hooks the button, so a click flows
 * through OnPageSelectedClicked into SelectedPage and then raises SelectedPageChanged. The start
 * button switches the ribbon between the collapsed height from MinimumSize (23) and the full
 * height from MaximumSize (113), and clears the selected tab's highlight while collapsed. Text
 * colors and Font are kept on the ribbon, pushed to buttons already added and copied onto later
 * buttons by AddPage, so they can be set before or after pages are added.
 */
#region

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

#endregion

namespace DorneMex.LayoutControls.QuatenoRibbon
{
    /// <summary>
    /// HRibbon Control, welches mehrere Ribbon Pages vereint
    /// </summary>
    public class HRibbon : UserControl
    {
        //Member
        private readonly List<HRibbonPage> _ribbonPageList;             //Alle anderen RibbonPages
        private HRibbonPage _selectedPage;                              //Aktuell Angezeigtes HRibbonPage
        private HRibbonPageButton _startButton;                         //Start Button

        /// <summary>
        /// Bei Auswahl einer Page;SelectedPageChanged Event
        /// </summary>
        public event EventHandler<EventArgs> SelectedPageChanged;

        /// <summary>
        /// StartButtonClick Event, falls Start Button ausgewählt wird
        /// </summary>
        public event EventHandler<EventArgs> StartButtonClick;

        #region Properties

        /// <summary>
        /// Backing value for NormalTextColor. AddPage reads it through the property, so pages added
        /// later get the same color.
        /// </summary>
        private Color _normalTextColor;
        
        [EditorBrowsable(EditorBrowsableState.Always), Browsable(true), DefaultValue(false)]
        [Category("Appearance")]
        [Description("Normale Schriftfarbe.")]
        public Color NormalTextColor
        {
            get
            {
                return _normalTextColor;
            }
            set
            {
                _normalTextColor = value;
                // The null check covers calls made before the constructor assigns the list at its
                // end. With no pages, the value is only stored.
                if (_ribbonPageList != null && _ribbonPageList.Count >0)
                {
                    foreach (var page in _ribbonPageList)
                    {
                        page.Button.NormalTextColor = _normalTextColor;
                    }
                }
            }
        }
        private Color _selectedTextColor;

        [EditorBrowsable(EditorBrowsableState.Always), Browsable(true), DefaultValue(false)]
        [Category("Appearance")]
        [Description("Schriftfarbe wenn ausgewählt")]
        public Color SelectedTextColor
        {
            get { return _selectedTextColor; }
            set
            {
                _selectedTextColor = value;
                if (_ribbonPageList != null && _ribbonPageList.Count > 0)
                {
                    foreach (var page in _ribbonPageList)
                    {
                        page.Button.SelectedTextColor = _selectedTextColor;
                    }
                }
            }
        }

        /// <summary>
        /// Overridden so a font change reaches every page button. base.Font is read back, so
        /// setting null gives the buttons the inherited ambient font rather than null.
        /// </summary>
        public override Font Font
        {
            get { return base.Font; }
            set
            {
                base.Font = value;
                if (_ribbonPageList != null && _ribbonPageList.Count > 0)
                {
                    foreach (var page in _ribbonPageList)
                    {
                        page.Button.Font = base.Font;
                    }
                }
            }
        }

        /// <summary>
        /// Setting this resizes the ribbon the same way a click on the start button does, but it
        /// raises no StartButtonClick.
        /// </summary>
        public bool IsStartButtonSelected
        {
            get { return _startButton.IsSelected; }
            set
            {
                _startButton.IsSelected = value;
                ChangeStartButtonDependentLook();
            }
        }

        public HRibbonPage SelectedPage
        {
            get { return _selectedPage; }
            set
            {
                // A null value is ignored and the previous selection stays.
                if (value == null)
                    return;

                // The page is stored even if it was never added. In that case the first loop finds
                // nothing and the second hides and deselects every listed page.
                _selectedPage = value;
                foreach (var drawingPage in _ribbonPageList)
                {
                    if (drawingPage == _selectedPage)
                    {
                        drawingPage.Visible = true;
                        drawingPage.Button.IsSelected = true;
                    }
                }
                // Runs after the show pass, so the selected page is made visible before the others
                // are hidden.
                foreach (var drawingPage in _ribbonPageList)
                {
                    if (drawingPage != _selectedPage)
                    {
                        drawingPage.Visible = false;
                        drawingPage.Button.IsSelected = false;
                    }
                }
            }
        }

        #endregion Properties

        /// <summary>
        /// Konstruktor
        /// </summary>
        public HRibbon()
        {
            // InitializeComponent must run first because it creates _pnlRibbonButtons, which
            // InitStartButton adds the start button to.
            InitializeComponent();
            SetStyle(ControlStyles.ResizeRedraw, true);
            SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            SetStyle(ControlStyles.DoubleBuffer, true);
            // Width 0 leaves the width unlimited. Height 113 equals the designer height and is the
            // expanded height used by ChangeStartButtonDependentLook.
            MaximumSize = new Size(0, 113);
            InitStartButton();
            _ribbonPageList = new List<HRibbonPage>();
        }
       
        /// <summary>
        /// Initialisiert den Button zum Verstecken des Ribbons
        /// </summary>
        private void InitStartButton()
        {
            // The start button is built without a page, and its PageSelected event goes to
            // OnStartButtonCklicked instead of to page selection.
            _startButton = new HRibbonPageButton();
            var imgDict = new Dictionary<HControlImageName, Image>
            {
                {HControlImageName.InactiveLeft, Properties.Resources.Start_button_inactive_LeftPart},
                {HControlImageName.InactiveCenter, Properties.Resources.Start_button_inactive_CenterPart},
                {HControlImageName.InactiveRight, Properties.Resources.Start_button_inactive_RightPart},
                {HControlImageName.ActiveLeft, Properties.Resources.Start_button_active_LeftPart},
                {HControlImageName.ActiveCenter, Properties.Resources.Start_button_active_CenterPart},
                {HControlImageName.ActiveRight, Properties.Resources.Start_button_active_RightPart},
                {HControlImageName.HoverLeft, Properties.Resources.Start_button_hover_LeftPart},
                {HControlImageName.HoverCenter, Properties.Resources.Start_button_hover_CenterPart},
                {HControlImageName.HoverRight, Properties.Resources.Start_button_hover_RightPart},
            };
            _startButton.SetBackGroundImages(imgDict);
            // Added before any page button. Later buttons are brought to front, and Dock.Left lays
            // out controls from back to front, so the start button stays at the far left.
            _pnlRibbonButtons.Controls.Add(_startButton);
            _startButton.Dock = DockStyle.Left;
            _startButton.Padding = new Padding(0, 0, 16, 0);
            _startButton.PageSelected += OnStartButtonCklicked;
            _startButton.SelectedTextColor = Color.White;
            _startButton.NormalTextColor = Color.White;
        }

        /// <summary>
        /// Setzt die Schriftfarbe des Startbuttons
        /// </summary>
        /// <param name="color"></param>
        public void SetStartButtonTextColor(Color color)
        {
            _startButton.NormalTextColor = color;
            _startButton.SelectedTextColor = color;
        }

        /// <summary>
        /// Änndert den Text auf dem StartButton
        /// </summary>
        /// <param name="startButtonText"></param>
        public void SetStartButtonText(string startButtonText)
        {
            _startButton.SetButtonText(startButtonText);
        }

        /// <summary>
        /// Fügt eine Page zum Ribbon hinzu
        /// Erstzt die Usercontrols bei Bedarf
        /// </summary>
        /// <param name="ribbonPage">Pagereference</param>
        public void AddPage(HRibbonPage ribbonPage)
        {
            // Null pages are ignored. Adding the same page twice stores it twice and hooks its
            // button twice, so one click then runs OnPageSelectedClicked twice.
            if (ribbonPage == null)
                return;

            _ribbonPageList.Add(ribbonPage);
            ribbonPage.Button.PageSelected += OnPageSelectedClicked;
            _pnlRibbonButtons.Controls.Add(ribbonPage.Button);
            ribbonPage.Button.Dock = DockStyle.Left;
            // With Dock.Left the frontmost control is docked last, so each new button lands right
            // of the previous ones and tabs appear in the order they were added.
            ribbonPage.Button.BringToFront();
            // Copies the ribbon's current font and colors here, because the property setters only
            // reach buttons already in the list.
            ribbonPage.Button.Font = Font;
            ribbonPage.Button.NormalTextColor = NormalTextColor;
            ribbonPage.Button.SelectedTextColor = SelectedTextColor;
            
            // The page is not hidden here. Until SelectedPage is set, every added page stays
            // visible, with the latest one in front.
            Controls.Add(ribbonPage);
            ribbonPage.Dock = DockStyle.Fill;
            
            // A Fill-docked control takes only the space left by the others when it is docked
            // after them, which bringing it to front ensures. This also puts the newest page on
            // top.
            ribbonPage.BringToFront();
        }

        /// <summary>
        /// Event der bei Auswahl einer Page aufgerufen wird.
        /// Blendet die jeweilige Seite ein
        /// </summary>
        /// <param name="sender">Sender</param>
        /// <param name="e">RibbonPageSelectedEventArg EventArgs</param>
        private void OnPageSelectedClicked(object sender, RibbonPageSelectedEventArg e)
        {
            // Goes through the SelectedPage setter, so visibility and button highlights are
            // updated before listeners are told.
            SelectedPage = e.SelectedRibbonPage;
            SelectedPageChanged?.Invoke(this, new EventArgs());
        }

        /// <summary>
        /// Bei Auswahl des Startbutton, wird das Ribbon minimiert
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnStartButtonCklicked(object sender, RibbonPageSelectedEventArg e)
        {
            // Selected start button means collapsed ribbon; each click flips the state.
            _startButton.IsSelected = !_startButton.IsSelected;
            // StartButtonClick is raised before the height changes. When the click expands the
            // ribbon (the button is now deselected), it is raised a second time after the resize.
            StartButtonClick?.Invoke(this, new EventArgs());
            ChangeStartButtonDependentLook();
            if (!_startButton.IsSelected)
            {
                StartButtonClick?.Invoke(this, new EventArgs());
            }
        }

        /// <summary>
        /// Ändert die Höhe, bei Minimierung oder Maximierung des Ribbons
        /// </summary>
        private void ChangeStartButtonDependentLook()
        {
            // Example: selected gives MinimumSize.Height 23, deselected gives MaximumSize.Height
            // 113, as set by the designer code and the constructor.
            Height = _startButton.IsSelected ? MinimumSize.Height : MaximumSize.Height;
            if(_selectedPage!= null)
                _selectedPage.Button.IsSelected = !_startButton.IsSelected;
        }

        /// <summary>
        /// Event,das beim Größen änderungen aufgerufen wird. Sorgt dafür, das die gesamte Form neu gezeichnet wird.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e">EventArgs</param>
        private void HRibbon_Resize(object sender, EventArgs e)
        {
            // Repaints the whole control after a size change, for example when the start button
            // collapses or expands it.
            Invalidate();
        }

        #region Component Designer generated code

        private IContainer components;
        private HRibbonButtonPanel _pnlRibbonButtons;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
                components.Dispose();

            base.Dispose(disposing);
        }

        /// <summary>
        /// Sets MinimumSize height 23, the collapsed height, and the 24 px button strip docked at
        /// the top.
        /// </summary>
        private void InitializeComponent()
        {
            _pnlRibbonButtons = new HRibbonButtonPanel();
            SuspendLayout();
            // 
            // _pnlRibbonButtons
            // 
            _pnlRibbonButtons.BackColor = Color.Transparent;
            _pnlRibbonButtons.Dock = DockStyle.Top;
            _pnlRibbonButtons.Location = new Point(0, 0);
            _pnlRibbonButtons.Margin = new Padding(0);
            _pnlRibbonButtons.Name = "_pnlRibbonButtons";
            _pnlRibbonButtons.Size = new Size(233, 24);
            _pnlRibbonButtons.TabIndex = 0;
            // 
            // HRibbon
            // 
            AutoScaleDimensions = new SizeF(96F, 96F);
            AutoScaleMode = AutoScaleMode.Dpi;
            BackColor = Color.White;
            BackgroundImageLayout = ImageLayout.Stretch;
            Controls.Add(_pnlRibbonButtons);
            DoubleBuffered = true;
            Margin = new Padding(0);
            MinimumSize = new Size(0, 23);
            Name = "HRibbon";
            Size = new Size(233, 113);
            Resize += HRibbon_Resize;
            ResumeLayout(false);
        }

        #endregion Component Designer generated code
    }
}
