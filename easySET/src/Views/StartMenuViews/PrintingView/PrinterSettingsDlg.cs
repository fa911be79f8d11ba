/*
 * Builds a printer settings panel whose controls write into the PrinterSettings of the
 * PrintDocument given to the constructor, and into paper size, sheet numbers and pages per sheet
 * on the shared Printer.Instance. The constructor runs the designer setup and then InitControls,
 * which fills the printer list, preselects the saved printer and, through
 * InitChangedPrinterSettings, shows the print-style row only for printers that can duplex and then
 * recomputes the height. After that, each event handler pushes a control change straight into the
 * settings. The typed page range is parsed only when its text box loses focus.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using DorneMex.LayoutControls;
using DorneMex.LayoutControls.QuatenoRadioGroup;
using DorneMex.LayoutControls.RenbelioCombo;
using TaldaLix;
using easySET.Printings;
using easySET.Properties;
using TaldaLix.Translation;
using TaldaLix.AbstractDataTypes;

namespace easySET.Views.StartMenuViews.PrintingView
{
  public partial class PrinterSettingsDlg : UserControl
  {
    #region PropertyGrid

    /// <summary>
    /// Raised by InitChangedPrinterSettings after Height has been recomputed, because switching
    /// printers can show or hide the print-style row.
    /// </summary>
    public event EventHandler<EventArgs> HeightChanged;


    /// <summary>
    /// Lower bound for the label column. It is used both as the starting width and as the floor for
    /// StrapWidth and GetPreferredStrapWidth.
    /// </summary>
    private const int MinStrapWidth = 138;
    /// <summary>
    /// Lower bound for the content column width that FitToContent applies to every row.
    /// </summary>
    private const int MinContentWidth = 350;    
    private int _strapWidth;
    /// <summary>
    /// Write-only. It sets one common label-column width on all five rows so their content columns
    /// line up, for example with a value from GetPreferredStrapWidth.
    /// </summary>
    public int StrapWidth
    {
      set
      {
        _strapWidth = value;
        // Clamps small values, so setting 100 yields 138.
        if (_strapWidth < MinStrapWidth)
        {
          _strapWidth = MinStrapWidth;
        }
        _pnlStrapPrinter.Width = _strapWidth;
        _pnlStrapCopies.Width = _strapWidth;
        _pnlStrapPrintRange.Width = _strapWidth;
        _pnlStrapPrintLayout.Width = _strapWidth;
        _pnlStrapPagesPerSheet.Width = _strapWidth;
      }
    }

    /// <summary>
    /// The document that all setting changes are written into. The constructor rejects null before
    /// InitControls uses it.
    /// </summary>
    private PrintDocument _printDoc;

    #region PrintRange

    /// <summary>
    /// These values become the item values of the page-range radio group, and
    /// On_hRadioGroupPrintRange_SelectedValueChanged casts SelectedValue back to this type.
    /// </summary>
    private enum PrintRangeSelection
    {
      All,
      CurrentPage,
      UserDefined
    }
    private DorneMex.LayoutControls.QuatenoRadioGroup.HRadioGroupButton _printRangeRadioBtnAllPages;
    private DorneMex.LayoutControls.QuatenoRadioGroup.HRadioGroupButton _printRangeRadioBtnCurrentPage;
    private DorneMex.LayoutControls.QuatenoRadioGroup.HRadioGroupButton _printRangeRadioBtnUserDefined;

    #endregion PrintRange

    #region PrintStyle

    /// <summary>
    /// The item values are true for one-sided and false for the other choice.
    /// On_hRadioGrpPrintSyle_SelectedValueChanged maps true to Duplex.Simplex and false to
    /// Duplex.Vertical.
    /// </summary>
    private DorneMex.LayoutControls.QuatenoRadioGroup.HRadioGroupButton _printStyleRadioBtnOneSide;
    private DorneMex.LayoutControls.QuatenoRadioGroup.HRadioGroupButton _printStyleRadioBtnBothSide;
    #endregion PrintStyle

    public PrinterSettingsDlg(PrintDocument printDoc)
    {
      // The designer controls exist before the null check, and _printDoc must be assigned before
      // InitControls, because UpdatePrinterCombo writes the printer name into it.
      InitializeComponent();
      _strapWidth = MinStrapWidth;
      if (printDoc == null)
      {

        throw new Exception("Fehler: Das übergebene print document darf nicht null sein.");
      }
      _printDoc = printDoc;
      InitControls();
    }

    /// <summary>
    /// Re-reads every caption from the translation provider and adds a colon to the row labels.
    /// FitToContent then runs because translated radio texts change the preferred widths of the
    /// radio groups. The height is not recomputed here.
    /// </summary>
    public void UpdateLanguage()
    {      
      _strapPrinter.Text = TranslationProvider.GetTranslation(TranslationEntryId.Drucker) + ":";
      _strapCopies.Text = TranslationProvider.GetTranslation(TranslationEntryId.Kopien) + ":";
      _strapPrintRange.Text = TranslationProvider.GetTranslation(TranslationEntryId.Seitenbereich) + ":";
      _strapPrintLayout.Text = TranslationProvider.GetTranslation(TranslationEntryId.Ausrichtung) + ":";
      _strapPagesPerSheet.Text = TranslationProvider.GetTranslation(TranslationEntryId.SeitenProBlatt) + ":";
      _lblPrinterProperties.Text = TranslationProvider.GetTranslation(TranslationEntryId.WindowsDruckereigenschaften);
      _printRangeRadioBtnAllPages.Text = TranslationProvider.GetTranslation(TranslationEntryId.Alle);
      _printRangeRadioBtnCurrentPage.Text = TranslationProvider.GetTranslation(TranslationEntryId.SichtbareSeiten);
      _printRangeRadioBtnUserDefined.Text = TranslationProvider.GetTranslation(TranslationEntryId.Seite);
      _lblPages.Text = TranslationProvider.GetTranslation(TranslationEntryId.Seiten) + ":";
      _printStyleRadioBtnOneSide.Text = TranslationProvider.GetTranslation(TranslationEntryId.Hochformat);
      _printStyleRadioBtnBothSide.Text = TranslationProvider.GetTranslation(TranslationEntryId.Querformat);
      FitToContent();
      Invalidate();
    }

    #endregion

    /// <summary>
    /// The height always counts the printer, copies and range rows, and counts the print-style and
    /// pages-per-sheet rows only while they are Visible. With the designer heights and the
    /// pages-per-sheet row hidden, that gives 86 + 57 + 151 + 55 = 349. The width is the content
    /// maximum plus the current label width, for example 350 + 138 = 488.
    /// </summary>
    public Size PreferredSize
    {
      get
      {
        int preferredHeight = _pnlOptionPrinter.Height;
        preferredHeight += _pnlOptionCopies.Height;
        preferredHeight += _pnlOptionPrintRange.Height;
        if (_pnlOptionPrintLayout.Visible)
        {
          preferredHeight += _pnlOptionPrintLayout.Height;
        }
        if (_pnlOptionPagesPerSheet.Visible)
        {
          preferredHeight += _pnlOptionPagesPerSheet.Height;
        }
        return new Size(_pnlContentPrinter.MaximumSize.Width + _strapWidth, preferredHeight);
      }
    }

    /// <summary>
    /// Returns the largest PreferredWidth among the five row labels, never less than MinStrapWidth.
    /// For labels wanting 120, 150 and 90 it returns 150. Nothing is applied here, so the caller
    /// has to feed the result to StrapWidth.
    /// </summary>
    public int GetPreferredStrapWidth()
    {
      var strapWidth = MinStrapWidth;
      if (_strapPrinter.PreferredWidth > strapWidth)
      {
        strapWidth = _strapPrinter.PreferredWidth;
      }
      if (_strapCopies.PreferredWidth > strapWidth)
      {
        strapWidth = _strapCopies.PreferredWidth;
      }
      if (_strapPrintRange.PreferredWidth > strapWidth)
      {
        strapWidth = _strapPrintRange.PreferredWidth;
      }
      if (_strapPrintLayout.PreferredWidth > strapWidth)
      {
        strapWidth = _strapPrintLayout.PreferredWidth;
      }
      if (_strapPagesPerSheet.PreferredWidth > strapWidth)
      {
        strapWidth = _strapPagesPerSheet.PreferredWidth;
      }
      return strapWidth;
    }


    /// <summary>
    /// Styles the controls and rebuilds both radio groups in code, which replaces the designer
    /// items with typed values. The same combo images serve both combos and the same radio images
    /// serve both groups.
    /// </summary>
    private void InitControls()
    {
      var comboButtonImages = new Dictionary<HControlImageName, Image>
      {
        { HControlImageName.DISABLED, Resources.comboRounded_disabled},
        { HControlImageName.DOWN, Resources.comboRounded_rollover},
        { HControlImageName.ROLLOVER, Resources.comboRounded_rollover},
        { HControlImageName.UP, Resources.comboRounded_normal}
      };

      _hComboPrinter.SetBackGroundImages(comboButtonImages);
      _hComboPrinter.EnabledTextColor = Color.FromArgb(44, 44, 44);
      _hComboPrinter.TextAlign = ContentAlignment.MiddleRight;
      _hComboPrinter.Font = EasySetTheme.SegoeUiRegular10;
      _hComboPrinter.ForeColor = EasySetTheme.DarkGrey;
      // This runs before the copies and range controls are set up. It already sets the printer
      // name on the document and may raise HeightChanged.
      UpdatePrinterCombo();
      
      _lblPrinterProperties.Font = EasySetTheme.SegoeUiRegular8;
      _lblPrinterProperties.ForeColor = EasySetTheme.DarkGrey;

      _hNumericUpDown.EnabledTextColor = EasySetTheme.DarkGrey;
      _hNumericUpDown.TextAlign = HorizontalAlignment.Right;
      _hNumericUpDown.Font = EasySetTheme.SegoeUiRegular10;
      _hNumericUpDown.ForeColor = EasySetTheme.DarkGrey;
      // 32767 is Int16.MaxValue, which keeps the (Int16) cast in On_hNumericUpDown_ValueChanged in
      // range. The minimum of 1 prevents zero copies.
      _hNumericUpDown.Maximum = 32767;
      _hNumericUpDown.Minimum = 1;
      _hNumericUpDown.ValueChanged += On_hNumericUpDown_ValueChanged;

      #region PrintRange RadioButtons
      _hRadioGroupPages.TopDownAlignment = true;
      // ClearItems runs before AddButton, so calling this again does not duplicate the items. The
      // returned buttons are kept so that UpdateLanguage can retranslate them and the handlers can
      // select them by Index.
      _hRadioGroupPages.ClearItems();
      var radioBtnImages = new Dictionary<HControlImageName, Image>
      {
        { HControlImageName.DISABLED, Resources.Radiobutton_inactive},
        { HControlImageName.DOWN, Resources.Radiobutton_active},
        { HControlImageName.UP, Resources.Radiobutton_normal}
      };
      _hRadioGroupPages.SetButtonImages(radioBtnImages);
      _printRangeRadioBtnAllPages = _hRadioGroupPages.AddButton(PrintRangeSelection.All, TranslationProvider.GetTranslation(TranslationEntryId.Alle));
      _printRangeRadioBtnCurrentPage = _hRadioGroupPages.AddButton(PrintRangeSelection.CurrentPage, TranslationProvider.GetTranslation(TranslationEntryId.SichtbareSeiten));
      _printRangeRadioBtnUserDefined = _hRadioGroupPages.AddButton(PrintRangeSelection.UserDefined, TranslationProvider.GetTranslation(TranslationEntryId.Seite));
      _hRadioGroupPages.SelectedValueChanged += On_hRadioGroupPrintRange_SelectedValueChanged;
      _hRadioGroupPages.Font = EasySetTheme.SegoeUiRegular10;
      _hRadioGroupPages.ForeColor = EasySetTheme.DarkGrey;
      _hRadioGroupPages.ItemsColor = EasySetTheme.DarkGrey;
      _lblPages.Font = EasySetTheme.SegoeUiRegular10;
      _lblPages.ForeColor = EasySetTheme.DarkGrey;
      _hTextBoxPrintRange.Font = EasySetTheme.SegoeUiRegular10;
      _hTextBoxPrintRange.ForeColor = EasySetTheme.DarkGrey;
      _hTextBoxPrintRange.EnabledTextColor = EasySetTheme.DarkGrey;
      // Key filtering and text tracking hook the inner TextBox, while the Leave handler set by the
      // designer sits on the wrapper control.
      _hTextBoxPrintRange.TextBox.KeyDown += On_textBox_KeyDown;
      _hTextBoxPrintRange.TextBox.KeyPress += On_textBox_KeyPress;
      _hTextBoxPrintRange.TextBox.TextChanged += On_textBox_TextChanged;
      #endregion PrintRange RadioButtons

      #region PrintStyle RadioButtons
      _hRadioGrpPrintSyle.Font = EasySetTheme.SegoeUiRegular10;
      _hRadioGrpPrintSyle.ForeColor = EasySetTheme.DarkGrey;
      _hRadioGrpPrintSyle.ItemsColor = EasySetTheme.DarkGrey;
      _hRadioGrpPrintSyle.TopDownAlignment = false;
      _hRadioGrpPrintSyle.ClearItems();
      _hRadioGrpPrintSyle.SetButtonImages(radioBtnImages);
      _printStyleRadioBtnOneSide = _hRadioGrpPrintSyle.AddButton(true, TranslationProvider.GetTranslation(TranslationEntryId.Hochformat));
      _printStyleRadioBtnBothSide = _hRadioGrpPrintSyle.AddButton(false, TranslationProvider.GetTranslation(TranslationEntryId.Querformat));
      _hRadioGrpPrintSyle.SelectedValueChanged += On_hRadioGrpPrintSyle_SelectedValueChanged;
      #endregion PrintStyle RadioButtons

      #region Pages per sheet
      _hComboPagesPerSheet.Font = EasySetTheme.SegoeUiRegular10;
      _hComboPagesPerSheet.ForeColor = EasySetTheme.DarkGrey;
      _hComboPagesPerSheet.SetBackGroundImages(comboButtonImages);
      _hComboPagesPerSheet.EnabledTextColor = EasySetTheme.DarkGrey;
      _hComboPagesPerSheet.TextAlign = ContentAlignment.MiddleRight;
      UpdatePrinterPagePerSheetCombo();
      #endregion Pages per sheet
      // The defaults are all pages and one-sided. The handlers are already attached, so if these
      // assignments raise SelectedValueChanged, the document's PrintRange and Duplex follow the
      // defaults.
      _hRadioGroupPages.SelectedIndex = _printRangeRadioBtnAllPages.Index;
      _hRadioGrpPrintSyle.SelectedIndex = _printStyleRadioBtnOneSide.Index;
    }

    /// <summary>
    /// Sizes each radio group to its preferred size and then sets one shared content width on every
    /// row: the largest of 350 and the two group widths. For a range group 380 wide and a style
    /// group 219 wide, all five rows get 380.
    /// </summary>
    private void FitToContent()
    {
      _hRadioGroupPages.Size = _hRadioGroupPages.PreferredSize;
      _hRadioGrpPrintSyle.Size = _hRadioGrpPrintSyle.PreferredSize;
      int maxWidth = MinContentWidth;
      if (maxWidth < _hRadioGroupPages.Size.Width)
      {
        maxWidth = _hRadioGroupPages.Size.Width;
      }
      if (maxWidth < _hRadioGrpPrintSyle.Size.Width)
      {
        maxWidth = _hRadioGrpPrintSyle.Size.Width;
      }
      _pnlContentPrinter.MaximumSize = new Size(maxWidth, 0);
      _pnlContentCopies.MaximumSize = new Size(maxWidth, 0);
      _pnlContentPrintRange.MaximumSize = new Size(maxWidth, 0);
      _pnlContentPrintLayout.MaximumSize = new Size(maxWidth, 0);
      _pnlContentPagesPerSheet.MaximumSize = new Size(maxWidth, 0);
    }

    [DllImport("kernel32.dll", ExactSpelling = true)]
    private static extern IntPtr GlobalLock(IntPtr hMem);

    [DllImport("kernel32.dll", ExactSpelling = true)]
    private static extern bool GlobalUnlock(IntPtr hMem);

    [DllImport("kernel32.dll", ExactSpelling = true)]
    private static extern bool GlobalFree(IntPtr hMem);

    [DllImport("winspool.Drv", EntryPoint = "DocumentPropertiesW", SetLastError = true, ExactSpelling = true, CallingConvention = CallingConvention.StdCall)]
    private static extern int DocumentProperties(IntPtr hwnd, IntPtr hPrinter, [MarshalAs(UnmanagedType.LPWStr)] string pDeviceName, IntPtr pDevModeOutput, IntPtr pDevModeInput, int fMode);

    /// <summary>
    /// These flags are combined as 8 | 2 | 4 = 14. The input DEVMODE is read, the edited one is
    /// written to the output buffer, and the driver's property dialog is shown.
    /// </summary>
    private const int DM_PROMPT = 4;
    private const int DM_OUT_BUFFER = 2;
    private const int DM_IN_BUFFER = 8;

    /// <summary>
    /// Lists the installed printers by name, using the name as both text and value. It preselects
    /// the saved printer when it is in the list and otherwise the first one. The handler is
    /// detached during this selection so that it is neither saved back nor followed by a second
    /// InitChangedPrinterSettings. When no printers are installed, the handler stays detached and
    /// the document's printer is left as it was.
    /// </summary>
    private void UpdatePrinterCombo()
    {
      var printers = PrinterSettings.InstalledPrinters
        .Cast<string>()
        .Select(printerName => new ComboBoxItem(printerName, printerName))
        .ToList();
      _hComboPrinter.SetItems(printers);
      _hComboPrinter.SelectedValueChanged -= On_hComboPrinter_SelectedValueChanged;
      if (printers.Count > 0)
      {
        var selectedPrinterName = _hComboPrinter.IndexOf(Settings.Default.Printer) == -1 ? printers[0].Value.ToString() : Settings.Default.Printer;
        _hComboPrinter.SelectedIndex = _hComboPrinter.IndexOf(selectedPrinterName);
        _hComboPrinter.SelectedValueChanged += On_hComboPrinter_SelectedValueChanged;
        _printDoc.PrinterSettings.PrinterName = selectedPrinterName;
        InitChangedPrinterSettings();
      }
    }

    /// <summary>
    /// Querying a printer that cannot be resolved throws InvalidPrinterException. In that case the
    /// print-style row is hidden and a fixed paper size is used instead of the printer's default.
    /// CanDuplex printers are reset to Simplex on every switch.
    /// </summary>
    private void InitChangedPrinterSettings()
    {
      try
      {
        _pnlOptionPrintLayout.Visible = _printDoc.PrinterSettings.CanDuplex;
        if (_printDoc.PrinterSettings.CanDuplex)
        {
          _printDoc.PrinterSettings.Duplex = Duplex.Simplex;
        }
        Printer.Instance.PaperSize = new Size(_printDoc.PrinterSettings.DefaultPageSettings.PaperSize.Width, _printDoc.PrinterSettings.DefaultPageSettings.PaperSize.Height);

      }
      catch (InvalidPrinterException)
      {
        _pnlOptionPrintLayout.Visible = false;        
        Printer.Instance.PaperSize = new Size(827, 1169);
      }
      // Runs on both the success and the exception path, so the host always learns the new height.
      // The null check covers the call from the constructor, when no subscriber exists yet.
      Height = PreferredSize.Height;
      if (HeightChanged != null)
      {
        HeightChanged(this, new EventArgs());
      }
    }

    /// <summary>
    /// Offers 1, 2, 4, 6, 8 and 16 pages per sheet, each with a light and a dark image, and the
    /// integer stored as the item value. The initial selection comes from
    /// Printer.Instance.PagesPerSheetSelection. As with the printer combo, the handler is detached
    /// while that selection is made.
    /// </summary>
    private void UpdatePrinterPagePerSheetCombo()
    {
      var pagesPerSheet = new Dictionary<int, HImagePair>
      {
        { 1, new HImagePair(Resources._1_Seite_hell, Resources._1_Seite_dunkel) },
        { 2, new HImagePair(Resources._2_Seiten_hell, Resources._2_Seiten_dunkel) },
        { 4, new HImagePair(Resources._4_Seiten_hell, Resources._4_Seiten_dunkel) },
        { 6, new HImagePair(Resources._6_Seiten_hell, Resources._6_Seiten_dunkel) },
        { 8, new HImagePair(Resources._8_Seiten_hell, Resources._8_Seiten_dunkel) },
        { 16, new HImagePair(Resources._16_Seiten_hell, Resources._16_Seiten_dunkel) }
      };

      var pagesPerSheetSelection = pagesPerSheet.Keys
        .Select(value => new ComboBoxItem(pagesPerSheet[value], value.ToString(), value))
        .ToList();

      _hComboPagesPerSheet.SetItems(pagesPerSheetSelection);
      _hComboPagesPerSheet.SelectedValueChanged -= On_hComboPagesPerSheet_SelectedValueChanged;
      if (pagesPerSheetSelection.Count > 0)
      {
        if (_hComboPagesPerSheet.IndexOf(1) != -1)
        {
          _hComboPagesPerSheet.SelectedIndex = _hComboPagesPerSheet.IndexOf(Printer.Instance.PagesPerSheetSelection);
        }
        _hComboPagesPerSheet.SelectedValueChanged += On_hComboPagesPerSheet_SelectedValueChanged;
      }

    }

    /// <summary>
    /// Detaching TextChanged matters here. Otherwise clearing the text would make
    /// On_textBox_TextChanged select "all pages", which would override a "current page" choice.
    /// </summary>
    private void ClearPrintRangeTextBox()
    {
      _hTextBoxPrintRange.TextBox.TextChanged -= On_textBox_TextChanged;
      _hTextBoxPrintRange.TextBox.Text = string.Empty;
      _hTextBoxPrintRange.TextBox.TextChanged += On_textBox_TextChanged;
    }

    /// <summary>
    /// Splits on commas and turns each group into either a single number or an ascending inclusive
    /// range. "1,3-5,x,7-6" yields [1, 3, 4, 5], because "x" fails to parse and 7-6 is descending.
    /// Duplicates are kept. A group like "2-4-9" uses only its first two parts. A leading '-'
    /// leaves an empty first part, so that group is dropped. Empty text yields an empty list.
    /// </summary>
    private static List<int> ParsePageNumbers(string text)
    {
      var pageNumbers = new List<int>();
      var groups = text.Split(new[] { ',' });
      foreach (var group in groups)
      {
        if (!string.IsNullOrEmpty(group))
        {
          var items = group.Split(new[] { '-' });
          if (items.Length == 1)
          {
            int number;
            if (int.TryParse(items[0], out number))
            {
              pageNumbers.Add(number);
            }
          }
          else
          {
            int part1;
            int part2;
            if (items.Length > 1 && int.TryParse(items[0], out part1) && int.TryParse(items[1], out part2) && part2 >= part1)
            {
              for (int i = part1; i <= part2; i++)
              {
                pageNumbers.Add(i);
              }
            }
          }
        }
      }
      return pageNumbers;
    }

    #region EventHandler

    /// <summary>
    /// When the driver dialog returns OK, copies and duplex are read back into the controls so they
    /// show the driver's choices. Setting the numeric value writes Copies again through its
    /// ValueChanged handler.
    /// </summary>
    private void On_LblPrintProps_Click(object sender, EventArgs e)
    {
      if (ShowEditPrinterSettings(_printDoc.PrinterSettings) == DialogResult.OK)
      {
        _hNumericUpDown.Value = _printDoc.PrinterSettings.Copies;
        _hRadioGrpPrintSyle.SelectedIndex = _hRadioGrpPrintSyle.GetIndexOf(_printDoc.PrinterSettings.Duplex == Duplex.Simplex);
      }
    }

    private void On_lblPrinterProperties_MouseEnter(object sender, EventArgs e)
    {
      // Hover highlight color. MouseLeave restores black.
      _lblPrinterProperties.ForeColor = Color.FromArgb(233, 93, 15);
    }

    private void On_lblPrinterProperties_MouseLeave(object sender, EventArgs e)
    {
      _lblPrinterProperties.ForeColor = Color.Black;
    }

    /// <summary>
    /// Ignores a cleared selection. Saving to Settings makes UpdatePrinterCombo preselect this
    /// printer the next time the control is built.
    /// </summary>
    private void On_hComboPrinter_SelectedValueChanged(object sender, EventArgs e)
    {
      if (_hComboPrinter.SelectedIndex != -1)
      {
        _printDoc.PrinterSettings.PrinterName = _hComboPrinter.SelectedItem.Value.ToString();
        Settings.Default.Printer = _printDoc.PrinterSettings.PrinterName;
        Settings.Default.Save();
        InitChangedPrinterSettings();
      }
    }


    private void On_hComboPagesPerSheet_SelectedValueChanged(object sender, EventArgs e)
    {
      if (_hComboPagesPerSheet.SelectedIndex != -1)
      {
        // The item value is the boxed integer from UpdatePrinterPagePerSheetCombo, so for example
        // 4 round-trips through "4" back to 4.
        Printer.Instance.PagesPerSheetSelection = Int32.Parse(_hComboPagesPerSheet.SelectedItem.Value.ToString());
      }
    }

    private void On_hRadioGroupPrintRange_SelectedValueChanged(object sender, EventArgs e)
    {
      switch ((PrintRangeSelection)_hRadioGroupPages.SelectedValue)
      {
        case PrintRangeSelection.All:
          _printDoc.PrinterSettings.PrintRange = PrintRange.AllPages;
          ClearPrintRangeTextBox();
          break;
        case PrintRangeSelection.CurrentPage:
          _printDoc.PrinterSettings.PrintRange = PrintRange.CurrentPage;
          ClearPrintRangeTextBox();
          break;
        // A user-defined range is stored as PrintRange.Selection. Focus moves to the text box so
        // the pages can be typed at once, and its text is kept.
        case PrintRangeSelection.UserDefined:
          _printDoc.PrinterSettings.PrintRange = PrintRange.Selection;
          _hTextBoxPrintRange.TextBox.Focus();
          break;
        default:
          break;
      }
    }

    private void On_hRadioGrpPrintSyle_SelectedValueChanged(object sender, EventArgs e)
    {
      if ((bool)_hRadioGrpPrintSyle.SelectedValue)
      {
        _printDoc.PrinterSettings.Duplex = Duplex.Simplex;
      }
      else
      {
        _printDoc.PrinterSettings.Duplex = Duplex.Vertical;
      }
    }

    /// <summary>
    /// Set on every KeyDown when the key is outside the allowed set, and read by the following
    /// KeyPress to swallow the character.
    /// </summary>
    private bool _noGuiltyKeyEntered;

    private void On_textBox_KeyDown(object sender, KeyEventArgs e)
    {
      _noGuiltyKeyEntered = false;
      // Allowed keys are the top-row and numpad digits, Backspace, Decimal, Subtract, Separator
      // and the key values 188 and 189. Keys that produce no character, such as arrows, never
      // reach KeyPress and so are unaffected.
      if ((e.KeyCode < Keys.D0 || e.KeyCode > Keys.D9) && (e.KeyCode < Keys.NumPad0 || e.KeyCode > Keys.NumPad9) && e.KeyCode != Keys.Back && e.KeyCode != Keys.Decimal && e.KeyValue != 188 && e.KeyCode != Keys.Subtract && e.KeyValue != 189 && e.KeyCode != Keys.Separator)
      {
        _noGuiltyKeyEntered = true;
      }
    }

    private void On_textBox_KeyPress(object sender, KeyPressEventArgs e)
    {
      if (_noGuiltyKeyEntered)
      {
        e.Handled = true;
      }
    }

    private void On_textBox_TextChanged(object sender, EventArgs e)
    {
      // Typing anything selects the user-defined item, and emptying the box selects "all pages",
      // so the radio choice tracks the text.
      _hRadioGroupPages.SelectedIndex = _hTextBoxPrintRange.TextBox.Text == string.Empty ? _printRangeRadioBtnAllPages.Index : _printRangeRadioBtnUserDefined.Index;
    }

    private void On_hTextBoxPrintRange_Leave(object sender, EventArgs e)
    {
      // Parsing happens only here, on Leave. If the text yields no page numbers, for example
      // "abc", it is cleared and the range falls back to all pages, while the empty list stays
      // stored.
      Printer.Instance.SelectedSheetNumbers = ParsePageNumbers(_hTextBoxPrintRange.TextBox.Text);
      if (_hTextBoxPrintRange.TextBox.Text == string.Empty || Printer.Instance.SelectedSheetNumbers.Count == 0)
      {
        _hTextBoxPrintRange.TextBox.Text = string.Empty;
        _hRadioGroupPages.SelectedIndex = _printRangeRadioBtnAllPages.Index;
      }
    }

    private void On_hNumericUpDown_ValueChanged(object sender, EventArgs e)
    {
      // The cast is safe because Maximum is 32767.
      _printDoc.PrinterSettings.Copies = (Int16)_hNumericUpDown.Value;
    }

    #endregion EventHandler

    /// <summary>
    /// Shows the printer driver's own properties dialog on a copy of the current DEVMODE and writes
    /// the result back into both the printer and the default page settings only on OK. Any other
    /// result returns Cancel and leaves the settings unchanged.
    /// </summary>
    private DialogResult ShowEditPrinterSettings(PrinterSettings printerSettings)
    {
      DialogResult result = DialogResult.Cancel;
      IntPtr hDevmode;
      try
      {
        // GetHdevmode returns a global memory handle that the caller owns, which is why it is
        // locked here and unlocked and freed below.
        hDevmode = printerSettings.GetHdevmode(printerSettings.DefaultPageSettings);
      }
      catch (NotImplementedException)
      {
        // Mono has no device mode (nor winspool): its managed print dialog edits the settings.
        using (var printDialog = new PrintDialog { PrinterSettings = printerSettings })
        {
          return printDialog.ShowDialog(this);
        }
      }
      var pDevmode = GlobalLock(hDevmode);
      // Called with fMode 0, DocumentProperties returns the size in bytes that the output DEVMODE
      // needs, and that size is what gets allocated for pImpl.
      var pImpl = Marshal.AllocHGlobal(DocumentProperties(Handle, IntPtr.Zero, printerSettings.PrinterName, IntPtr.Zero, pDevmode, 0));
      var retVal = DocumentProperties(Handle, IntPtr.Zero, printerSettings.PrinterName, pImpl, pDevmode, DM_IN_BUFFER | DM_OUT_BUFFER | DM_PROMPT);
      // 1 is the dialog's OK result. Only then is the edited DEVMODE in pImpl copied into the
      // settings.
      if (retVal == 1)
      {
        result = DialogResult.OK;
        printerSettings.SetHdevmode(pImpl);
        printerSettings.DefaultPageSettings.SetHdevmode(pImpl);
      }
      // The handle is unlocked before it is freed. The unmanaged output buffer is released after
      // SetHdevmode has copied from it.
      GlobalUnlock(hDevmode);
      GlobalFree(hDevmode);
      Marshal.FreeHGlobal(pImpl);
      return result;
    }
  }
}
