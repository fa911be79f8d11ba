/*
 * Renders a multi-sheet report of device parameters, patient data, alarms and events, therapy
 * curves, box plot statistics, compliance and pressure evaluation, either onto a PrintDocument
 * page or onto a preview Graphics. Callers push models, logs, views and selections through
 * write-only properties; Print and PaintPreview then call InitAsinglePrintSession, which copies
 * the selections into working lists, and call DoAprintSession once per sheet. Each call draws
 * header and footer and hands the remaining body region to the first unfinished stage, which
 * trial-paints on a throwaway bitmap, draws for real only what fits, and removes it from its
 * working copy. Because tab flags, working lists and the event counter carry over from sheet to
 * sheet, sheets have to be rendered in order from the first. The total page count becomes known
 * only when a session finishes, through MaxPageNumber.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Drawing.Printing;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using DeviceLogs;
using DeviceLogs.Continuous;
using DeviceLogs.Discontinuous;
using DeviceLogs.Discontinuous.Entries;
using DomainModel;
using easySET.Facilities;
using easySET.LookupTablesXml;
using easySET.Properties;
using easySET.UserManagement;
using easySET.Views;
using easySET.Views.ContinuousDataViews;
using easySET.Views.DiscontinuousDataViews;
using easySET.Views.ParameterViews;
using easySET.Views.StatisticsViews;
using ExchangeData.DeviceIdentity;
using ExchangeData.Enums;
using ExchangeData.Objects;
using ExchangeData.TLV;
using TaldaLix;
using TaldaLix.AbstractDataTypes;
using TaldaLix.Translation;

namespace easySET.Printings
{
    /// <summary>
    /// A singleton built through BaseSingleton with a private constructor, so preview and printing
    /// share one set of fields. Each entry point resets the session state first, so a preview run
    /// and a print run do not see each other's progress.
    /// </summary>
    public sealed class Printer : BaseSingleton<Printer>
    {
        /// <summary>
        /// Raised by the selection setters only when the new value differs from the stored one; the
        /// preview can use it to re-render.
        /// </summary>
        public event EventHandler<EventArgs> PrintContentChanged;
        /// <summary>
        /// Raised on every PaperSize assignment, even when the size is unchanged.
        /// </summary>
        public event EventHandler<EventArgs> PageSizeChanged;
        /// <summary>
        /// Raised only when MaxPageNumber actually changes, which happens when a session reaches
        /// its last sheet.
        /// </summary>
        public event EventHandler<EventArgs> MaxPageNumberChanged;

        /// <summary>
        /// Created in the constructor, where its PrintPage event is wired to On_PrintPage; Print
        /// and GetPrintOutMargins read its printer settings.
        /// </summary>
        public PrintDocument PrintDoc { get; }

        /// <summary>
        /// Soft margins truncated to whole hundredths of an inch, which is the unit Margins uses.
        /// </summary>
        public Margins PageMargins => new Margins(((int) SoftMarginLeft), 
                                                  ((int) SoftMarginRight), 
                                                  ((int) SoftMarginTop), 
                                                  ((int) SoftMarginBottom));
        /// <summary>
        /// Write-only. Setting it also derives the device identity and the device-specific
        /// parameter arrangement, which header, parameter and patient painting rely on.
        /// </summary>
        public IDomainModel    DeviceModel
        {
            set
            {
                // Order matters: the identity is taken from the new model and the arrangement from
                // that identity. A null model clears both, and Print then returns without
                // printing.
                _deviceModel    = value;
                _deviceIdentity = _deviceModel?.DeviceIdentity;
                // The arrangement is read again from the XML lookup table on every assignment with
                // a non-null identity.
                _parameterArrangement = _deviceIdentity != null ? 
                    XmlLookupTableInOut.ReadDeviceSpecificParameterArrangement(_deviceIdentity) : null;
            }
        }

        /// <summary>
        /// Write-only. Setting it caches the patient name, id and birthday strings at once;
        /// PaintPatientDataColumn reads this model directly each time it paints.
        /// </summary>
        public IDomainModel    PatientModell
        {
            set
            {
                // Stored before ReadOutPatientData runs, since that method reads the field.
                _patientModel = value;
                ReadOutPatientData();
            }
        }

        /// <summary>
        /// Caches three patient strings; it runs only from the PatientModell setter, so the cache
        /// reflects the model at the time it was set.
        /// </summary>
        private void ReadOutPatientData()
        {
            _patNameData  = ParameterValueTransformation.GetCustomPatientStringOf(_patientModel, DataName.Patient_FirstName);
            _patIdData    = ParameterValueTransformation.GetCustomPatientStringOf(_patientModel, DataName.Patient_Id);
            _patBdayData  = ParameterValueTransformation.GetCustomPatientStringOf(_patientModel, DataName.Patient_Birthday);
        }

        /// <summary>
        /// Takes the statistic, discontinuous and compliance parts of one device log in a single
        /// assignment. StatisticLogs can later replace only the statistic part.
        /// </summary>
        public BaseDeviceLog     DeviceLogs      { set
        {
            // The statistic part feeds PrintStatistics and PaintStatistic; PrintStatistics prints
            // nothing when it is null.
            _statisticLogs   = value.Statistic;
            // The discontinuous part supplies the changed-parameter values that
            // PaintAlarmsAndEvents appends to data log entries.
            _discontinuousLogs = value.Discontinuous;
            // The compliance part only gates PrintCompliance; the drawing itself comes from the
            // compliance view.
            _complianceLogs  = value.Compliance;
        } }


        /// <summary>
        /// Replaces only the statistic log reference, leaving discontinuous and compliance logs
        /// untouched.
        /// </summary>
        public DeviceLogs.Statistic.IStatistic StatisticLogs
        {
            set => _statisticLogs = value;
        }

        /// <summary>
        /// Supplies the event list, the selected entry, the date range and the parameter snapshot
        /// used by the alarms and events stage.
        /// </summary>
        public DiscontinuousDataView DiscontinuousView { set => _discontinuousView = value; }
        /// <summary>
        /// Supplies the upper and ROI curve views plus set/mode and event bars for the curves
        /// stage.
        /// </summary>
        public ContinuousDataView    ContinuousView    { set => _continuousView    = value; }
        /// <summary>
        /// Supplies box plot views and the selected date for PaintStatistic.
        /// </summary>
        public StatisticsView        StatisticView     { set => _statisticView     = value; }
        /// <summary>
        /// Supplies the compliance date and the compliance drawing routine.
        /// </summary>
        public ComplianceView        CompliancesView   { set => _complianceView     = value; }
        /// <summary>
        /// Supplies the evaluation date and diagram drawing routine.
        /// </summary>
        public PressureEvaluationView   EvaluationView   { set => _evaluationView    = value; }

        /// <summary>
        /// Content changes raise PrintContentChanged only when the selection differs regardless of
        /// order, so reordering alone does not re-render.
        /// </summary>
        public List<PrintSelection> ContentSelection
        {
            set
            {
                // The stored list starts as null, so the first assignment always raises
                // PrintContentChanged.
                if (_contentSelection == null || !_contentSelection.ScrambledEquals(value))
                {
                    // The caller's list is stored by reference. InitAsinglePrintSession only reads
                    // it with Contains, so it is not changed here.
                    _contentSelection = value;
                    PrintContentChanged?.Invoke(this, new EventArgs());
                }
            }
        }

        /// <summary>
        /// Holds parameter set ids as strings; PrintParameterDocuments matches them against
        /// ParameterSet.Id.ToString().
        /// </summary>
        public List<string> ParameterSelection
        {
            set
            {
                // Unlike content selection, this field starts as an empty list, so assigning an
                // empty list first raises no event.
                if(_parameterSelection == null || !_parameterSelection.ScrambledEquals(value)) 
                { 
                    _parameterSelection = value;
                    PrintContentChanged?.Invoke(this, new EventArgs()); 
                }
            }
        }


        /// <summary>
        /// Curve order follows this list: PrintCurves walks it to keep the caller's order while it
        /// consumes a working copy.
        /// </summary>
        public List<DataName>             CurveSelection      
        { 
            set
            {
                // Same order-insensitive comparison as the other selections, written as an early
                // return; the field starts empty, so an empty first assignment raises nothing.
                if (_curveSelection != null && _curveSelection.ScrambledEquals(value))
                {
                    return;
                }

                _curveSelection = value;
                PrintContentChanged?.Invoke(this, new EventArgs());
            }
        }

        /// <summary>
        /// Order of box plots follows this list; PrintStatistics walks it while it consumes a
        /// working copy.
        /// </summary>
        public List<DataName>             StatisticSelection  
        { 
            set
            {
                // An equal selection in any order returns without storing or notifying.
                if (_statisticSelection != null && _statisticSelection.ScrambledEquals(value))
                {
                    return;
                }

                _statisticSelection = value;
                PrintContentChanged?.Invoke(this, new EventArgs());
            }
        }

        /// <summary>
        /// Compared with each ParameterSet.Id.ToString() while printing; the matching set gets the
        /// translated Active suffix after its name.
        /// </summary>
        public string                     ActiveSetEnum 
        { 
            set 
            { 
                // String comparison by value, so assigning the same text again raises nothing.
                if(_activeSetValue != value)
                {
                    _activeSetValue = value;
                    PrintContentChanged?.Invoke(this, new EventArgs());
                }
            }
        }
        
        /// <summary>
        /// Number of events around the selected entry. Null switches the alarms and events stage
        /// off, and a negative value prints every entry.
        /// </summary>
        public long?                      CountOfEventsBeforeAfter
        { 
            set 
            {
                // Comparison of nullable longs: null to null is equal, null to a number is not.
                if(_userSelCountOfEvents != value)
                {
                    _userSelCountOfEvents = value;
                    PrintContentChanged?.Invoke(this, new EventArgs());
                }
            }
        }
        
        /// <summary>
        /// Stored and announced only; the rendering code here takes its sizes from the region it is
        /// given, not from this value.
        /// </summary>
        public Size PaperSize
        {
            get => _paperSize;
            set
            {
                // No equality check here, so every assignment notifies PageSizeChanged.
                _paperSize = value;
                PageSizeChanged?.Invoke(this, new EventArgs());
            }
        }

        /// <summary>
        /// Shown as the total in every footer; DoAprintSession updates it after the last sheet of a
        /// session.
        /// </summary>
        public int MaxPageNumber
        {
            get => _maxPrintingPageNumber;
            set
            {
                // Equal values return early, so finishing several sessions with the same length
                // raises the event once.
                if (_maxPrintingPageNumber == value) { return; }
                _maxPrintingPageNumber = value;
                MaxPageNumberChanged?.Invoke(this, new EventArgs());
            }
        }

        /// <summary>
        /// 1-based. PaintPreview draws only this sheet to the supplied graphics, and a CurrentPage
        /// print range prints only this sheet.
        /// </summary>
        public int SelectedSheetNumber { get; set; }

        /// <summary>
        /// 1-based sheet numbers for a Selection print range. When null, the session's sheet list
        /// stays empty.
        /// </summary>
        public List<int> SelectedSheetNumbers { get; set; }
        
        public int PagesPerSheetSelection { get; set; } = 1;
        
        #region PRIVATE vars

        /// <summary>
        /// Incremented once per rendered sheet and reset to 0 per session; the footer shows it as
        /// the current page.
        /// </summary>
        private int _curPrintingPageNumber;
        /// <summary>
        /// Holds the sheet count of the last completed session, which is what the footer shows as
        /// the total.
        /// </summary>
        private int _maxPrintingPageNumber;

        private IDomainModel _deviceModel;
        private IDomainModel _patientModel;
        /// <summary>
        /// Rebuilt per session from the device identity; event lines get their value or enum text
        /// only when it is non-null.
        /// </summary>
        private IDomainModel _tempOfflineModelEventLogs;
        /// <summary>
        /// Taken from the device model when DeviceModel is set; the header, firmware text and
        /// connection type check read it.
        /// </summary>
        private IDeviceIdentity _deviceIdentity;

        private DeviceLogs.Discontinuous.BaseDiscontinuous _discontinuousLogs;
        private DeviceLogs.Statistic.IStatistic            _statisticLogs;
        private DeviceLogs.Compliance.TlvCompliance _complianceLogs;

        private DiscontinuousDataView _discontinuousView;
        private ContinuousDataView _continuousView;
        private StatisticsView _statisticView;
        private ComplianceView _complianceView;
        private PressureEvaluationView _evaluationView;

        /// <summary>
        /// Category, set and group layout for the connected device; it drives parameter, patient
        /// and header painting.
        /// </summary>
        private ParameterArrangement _parameterArrangement;

        /// <summary>
        /// The set id text that receives the Active suffix.
        /// </summary>
        private string                _activeSetValue;

        private List<PrintSelection> _contentSelection;
        private List<string>         _parameterSelection   = new List<string>();
        private List<DataName>       _curveSelection       = new List<DataName>();
        private List<DataName>       _statisticSelection   = new List<DataName>();

        /// <summary>
        /// Null turns off the alarms and events stage; negative selects all entries; otherwise it
        /// sets the window size around the selected entry.
        /// </summary>
        private long?                _userSelCountOfEvents;

        /// <summary>
        /// Sheet numbers still to be printed for CurrentPage or Selection ranges; On_PrintPage
        /// removes each one after printing it.
        /// </summary>
        private readonly List<int> _sheetNumbersOfCurrentPrintSession = new List<int>();
        /// <summary>
        /// 1-based index of the next sheet On_PrintPage will render; it is set to 1 per session.
        /// </summary>
        private int      _pageCountOfCurrentSession;

        /// <summary>
        /// Each tab flag makes its section tab appear once per session instead of on every sheet.
        /// InitAsinglePrintSession clears them all, and trial paints that set them reset them
        /// again.
        /// </summary>
        private bool _tabPatAlreadyPrinted;
        private bool _tabContiAlreadyPrinted;
        private bool _tabStatAlreadyPrinted;
        private bool _tabCompAlreadyPrinted;
        private bool _tabEvaluationAlreadyPrinted;
        private bool _tabDiscontiAlreadyPrinted;
        /// <summary>
        /// Keeps the alarms and events headline to the first sheet of that section.
        /// </summary>
        private bool _alertsEvensHeadlinePrinted;

        /// <summary>
        /// Inclusive window of indexes into the filtered event list as it stood at session start.
        /// </summary>
        private long _lastEventIndexToPrint;
        private long _firstEventIndexToPrint;
        /// <summary>
        /// Index of the next entry in that original order. The working list shrinks as entries are
        /// consumed, so this counter keeps window checks aligned.
        /// </summary>
        private long _curEventPrintCounter;

        /// <summary>
        /// Stage flags: true while that stage still has content. InitAsinglePrintSession overwrites
        /// each of them, so these initial values are replaced before any sheet is drawn.
        /// </summary>
        private bool _printAdditionalParameterDocument = true;
        private bool _printAdditionalAlarmsAndEvents = true;
        /// <summary>
        /// True while a parameter snapshot continues from an earlier sheet; it sends the next
        /// entries through the snapshot path.
        /// </summary>
        private bool _printAdditionalAlarmsAndEventsSnapshot = true;
        private bool _printAdditionalCurves = true;
        private bool _printAdditionalStatistics = true;

        /// <summary>
        /// Soft margins in hundredths of an inch. GetPrintOutMargins turns them into margins
        /// relative to the printer's printable area.
        /// </summary>
        private const    float         SoftMarginLeft   = 26f;
        private const    float         SoftMarginTop    = 51f;
        private const    float         SoftMarginRight  = 24f;
        private const    float         SoftMarginBottom = 39f;
        /// <summary>
        /// Working copy of the parameter set ids; printed sets are removed so the next sheet
        /// resumes with those left.
        /// </summary>
        private          List<string> _curParameterSelection;
        /// <summary>
        /// Working copy of curve names; printed curves are removed.
        /// </summary>
        private          List<DataName> _curCurveSelection;
        /// <summary>
        /// Working copy of statistic names; printed box plots are removed.
        /// </summary>
        private          List<DataName> _curStatisticSelection;
        /// <summary>
        /// True until compliance has been printed in this session.
        /// </summary>
        private          bool          _curComplianceSelection;
        /// <summary>
        /// True until pressure evaluation has been printed in this session.
        /// </summary>
        private          bool          _curEvaluationSelection;

        /// <summary>
        /// True until the patient data block has been printed in this session.
        /// </summary>
        private bool _curPatientDataSelection;
        private string _patNameData = string.Empty;
        private string _patIdData = string.Empty;
        private string _patBdayData = string.Empty;

        /// <summary>
        /// Working copy of events: reversed, filtered by user permission, and consumed while
        /// printing.
        /// </summary>
        private List<LogEntry>        _curDiscontiLogEntries;
        /// <summary>
        /// Working copy of the selected entry's parameter snapshot per group; printed parameters
        /// are removed from the inner dictionaries.
        /// </summary>
        private Dictionary<ParameterGroupName, Dictionary<DataName, Data>> _curDiscontiLogSnapshotEntries;

        /// <summary>
        /// Shared brushes and pen, reused by every paint call for the whole lifetime of the
        /// singleton.
        /// </summary>
        private readonly SolidBrush                          _printBrushBlack = new SolidBrush(Color.Black);
        private readonly SolidBrush                          _printBrushWhite = new SolidBrush(Color.White);
        private readonly Pen                                 _blackPen        = new Pen(Color.Black, 1);
        private          Size                                _paperSize;

        /// <summary>
        /// Category tab icons. Every category whose sets get printed needs an entry, since the
        /// dictionary indexer throws KeyNotFoundException for a missing key.
        /// </summary>
        private readonly Dictionary<ParameterCategoryName, Image>   _imageToCategoryDict   = new Dictionary<ParameterCategoryName, Image>
        {
            {ParameterCategoryName.ActiveTherapyParameterSet, Resources.Ausdruck_Symbol_Parameter},
            {ParameterCategoryName.AllTherapyParameterSets, Resources.Ausdruck_Symbol_Parameter},
            {ParameterCategoryName.OtherParameter, Resources.Ausdruck_Symbol_Systemeinstellungen}
        };
        /// <summary>
        /// Event group icons. The legend draws one item per key, and each group of every printed
        /// entry is looked up here with the indexer, so each such group needs a key.
        /// </summary>
        private readonly Dictionary<EventGroupName, Image>          _imageToDiscontiLogTypes  = new Dictionary<EventGroupName, Image>
        {
            {EventGroupName.Alarm,                   Resources.Ausdruck_Alarmsymbol_Technische_Alarme},
            {EventGroupName.Battery,                 Resources.Ausdruck_Alarmsymbol_Akku},
            {EventGroupName.Humidifier,              Resources.Ausdruck_Alarmsymbol_Anfeuchter},
            {EventGroupName.Ventilation,             Resources.Ausdruck_Alarmsymbol_Beatmungsalarme},
            {EventGroupName.DeviceOnOff,             Resources.Ausdruck_Alarmsymbol_Ein__Ausschaltvorgänge},
            {EventGroupName.ParameterChanged,        Resources.Ausdruck_Alarmsymbol_Parameteränderungen},
            {EventGroupName.Service,                 Resources.Ausdruck_Alarmsymbol_Service},
            {EventGroupName.KeyLock,                 Resources.Ausdruck_Alarmsymbol_Tastensperre},
            {EventGroupName.MeasureCarinaPoint,      Resources.Ausdruck_Alarmsymbol_Messpunkt},
            {EventGroupName.VentilationInformation,  Resources.Ausdruck_Alarmsymbol_Beamtungsinformationen},
            {EventGroupName.TreatmentInformation,    Resources.Ausdruck_Alarmsymbol_Complianceinformationen},
            {EventGroupName.DeviceError,             Resources.Ausdruck_Alarmsmbol_DeviceError},
            {EventGroupName.ManualOperation,         Resources.Ausdruck_Alarmsymbol_ManualOperations},
        };

        #endregion PRIVATE vars

        /// <summary>
        /// Private, so the only instance comes from BaseSingleton; the PrintPage handler is
        /// attached here once for the lifetime of that instance.
        /// </summary>
        private Printer()
        {
            if (PrintDoc == null) { PrintDoc = new PrintDocument(); }

            // Every page the document requests is produced by On_PrintPage.
            PrintDoc.PrintPage += On_PrintPage;
        }

        /// <summary>
        /// Returns without printing unless a device model with an identity has been set. The header
        /// and GetParaValuePrintText dereference both.
        /// </summary>
        public void Print()
        {
            if(_deviceModel == null || _deviceIdentity == null) { return; }

            // Page setup has to happen before the session is initialised and before PrintDoc.Print
            // raises the first PrintPage.
            DoAdditionalPageSetup();
            InitAsinglePrintSession();
            PrintDoc.Print();
        }

        /// <summary>
        /// Preview renders every sheet from the first one, because each sheet's content depends on
        /// what earlier sheets consumed. Only SelectedSheetNumber is drawn to the supplied
        /// graphics. Rendering stops after 499 sheets, or when content ends.
        /// </summary>
        public void PaintPreview(RectangleF paintRegion, Graphics graphics, float zoomFactor)
        {
            // 1-based, so it lines up with SelectedSheetNumber.
            int curSheetNumber = 1;
            // Resets the stage flags, working copies and counters, so each preview repaint starts
            // from the first sheet.
            InitAsinglePrintSession();
            // A zoom of zero or less would give zero-size fonts, so nothing is rendered at all.
            if (zoomFactor > 0)
            {
                bool printingDone;
                do
                {
                    // Only the chosen sheet reaches the caller's graphics; earlier and later
                    // sheets still run so that layout state advances and MaxPageNumber gets set.
                    if (SelectedSheetNumber == curSheetNumber)
                    {
                        printingDone = DoAprintSession(paintRegion, graphics, zoomFactor);
                    }
                    else { using (var fakeBitmap = new Bitmap(100, 100))
                    { using (Graphics fakeGraphics = Graphics.FromImage(fakeBitmap))
                    {
                        // Text is still measured with the zoomed fonts on the throwaway graphics,
                        // so the page breaks match the visible sheet.
                        printingDone = DoAprintSession(paintRegion, fakeGraphics, zoomFactor);
                    }}}     
                    // If SelectedSheetNumber lies beyond the last sheet, the loop ends when
                    // content runs out and nothing is drawn to the caller's graphics.
                    curSheetNumber++;
                } while (printingDone && curSheetNumber < 500);
            }
        }

        /// <summary>
        /// Converts the soft margins into margins relative to the printer's printable area.
        /// Example: a left hard margin of 18 gives a left margin of 26 - 18 = 8. A hard margin of
        /// 30 gives 0, because the soft margin is already exceeded. Right and bottom take the
        /// larger of the hard and soft margin, plus the left or top hard offset, since
        /// PrintableArea is positioned from the top-left.
        /// </summary>
        public Margins GetPrintOutMargins()
        {
            // Mono reports no printable area (the whole page): the soft margins apply as they are.
            if (PrintDoc.PrinterSettings.DefaultPageSettings.PrintableArea.IsEmpty) { return PageMargins; }

            // PrintableArea.Left is the printer's hard left margin in hundredths of an inch.
            float hardMarginLeft = PrintDoc.PrinterSettings.DefaultPageSettings.PrintableArea.Left;
            float marginLeft     = SoftMarginLeft > hardMarginLeft ? SoftMarginLeft - hardMarginLeft : 0.0f;
            
            float hardMarginTop = PrintDoc.PrinterSettings.DefaultPageSettings.PrintableArea.Top;
            float marginTop     = SoftMarginTop > hardMarginTop ? SoftMarginTop - hardMarginTop : 0.0f;
            
            // Page width minus the hard left margin minus the printable width is the hard right
            // margin. Example: width 827, left 18 and printable width 791 give 18.
            float calcRightMargin = PrintDoc.PrinterSettings.DefaultPageSettings.Bounds.Width - hardMarginLeft - PrintDoc.PrinterSettings.DefaultPageSettings.PrintableArea.Width;
            // With that hard right margin of 18, the soft margin of 24 is larger and wins; adding
            // the left offset of 18 then gives 42.
            float marginRight     = calcRightMargin > SoftMarginRight ? calcRightMargin : SoftMarginRight;
            marginRight = marginRight + hardMarginLeft;

            // Same derivation vertically: page height minus hard top minus printable height is the
            // hard bottom margin, compared with the soft bottom margin of 39.
            float calcBottomMargin = PrintDoc.PrinterSettings.DefaultPageSettings.Bounds.Height - hardMarginTop - PrintDoc.PrinterSettings.DefaultPageSettings.PrintableArea.Height;
            float marginBottom = calcBottomMargin > SoftMarginBottom ? calcBottomMargin : SoftMarginBottom;
            marginBottom = marginBottom + hardMarginTop;


            // Margins stores whole numbers, so each value is truncated; 8.7 becomes 8.
            return new Margins()
            {
                Left   = (int)marginLeft,
                Right  = (int)marginRight,
                Top    = (int)marginTop,
                Bottom = (int)marginBottom
            };
        }

        #region Print eventhandling

        /// <summary>
        /// PrintDocument raises this once per physical page. For CurrentPage or Selection ranges,
        /// the unwanted sheets are rendered onto throwaway bitmaps so that layout state still
        /// advances. Only the selected sheet numbers reach e.Graphics.
        /// </summary>
        private void On_PrintPage(object sender, PrintPageEventArgs e)
        {
            // Mono's printing graphics (one for all pages) draw text in points and shapes in the
            // page unit: both are put in points, and hundredths of an inch scaled onto them.
            if (Type.GetType("Mono.Runtime") != null)
            {
                e.Graphics.PageUnit = GraphicsUnit.Point;
                e.Graphics.Transform = new Matrix(0.72f, 0, 0, 0.72f, 0, 0);
            }

            // Only these two ranges pick single sheets; every other range prints the sheets in
            // sequence.
            if (PrintDoc.PrinterSettings.PrintRange == PrintRange.CurrentPage ||
                PrintDoc.PrinterSettings.PrintRange == PrintRange.Selection)
            {
                // Renders sheets until it reaches the next selected sheet number, which is then
                // drawn for real on this physical page.
                bool printingDone;
                do
                {
                    // _pageCountOfCurrentSession starts at 1, which matches the 1-based sheet
                    // numbers in SelectedSheetNumber or SelectedSheetNumbers.
                    if (_sheetNumbersOfCurrentPrintSession.Contains(_pageCountOfCurrentSession))
                    {
                        // The real page uses the printer's margin bounds and a zoom of 1, so sizes
                        // are in the same units as the page.
                        printingDone = DoAprintSession(e.MarginBounds, e.Graphics, 1);
                        // Removing the printed number lets HasMorePages tell whether other
                        // selected sheets remain.
                        _sheetNumbersOfCurrentPrintSession.Remove(_pageCountOfCurrentSession);
                        _pageCountOfCurrentSession++;
                        // HasMorePages stays false when content ran out before the remaining
                        // selected sheets were reached. This stops the job instead of asking for
                        // empty pages.
                        if (printingDone) { e.HasMorePages = _sheetNumbersOfCurrentPrintSession.Count != 0; }
                        // One PrintPage event produces one physical page, so the method returns
                        // after the real draw.
                        return;
                    }
                    // Sheets that were not selected are laid out on a 100 x 100 throwaway bitmap
                    // only to advance the stage state.
                    using (var fakeBitmap = new Bitmap(100, 100))
                    {
                        using (Graphics fakeGraphics = Graphics.FromImage(fakeBitmap))
                        {
                            printingDone = DoAprintSession(e.MarginBounds, fakeGraphics, 1);
                        }
                    }     
                    // If content ends or 50 sheets pass without a selected number, the loop exits
                    // with HasMorePages left at its default false, and the job ends after this
                    // page.
                    _pageCountOfCurrentSession++;
                } while (printingDone && _pageCountOfCurrentSession < 50);

                return;
            }

            // For all other ranges each PrintPage event renders the next sheet, and the job
            // continues while any stage has content.
            e.HasMorePages = DoAprintSession(e.MarginBounds, e.Graphics, 1);
        }

        #endregion

        /// <summary>
        /// Renders one sheet and reports whether more content remains. The four stages run in a
        /// fixed order: parameters, alarms and events, curves, then statistics. Only the first
        /// unfinished stage gets space on a given sheet. When a stage returns false, the next stage
        /// starts on the following sheet, not on the same one. The session is finished when all
        /// four flags are false; only then is MaxPageNumber set to the number of sheets counted.
        /// </summary>
        private bool DoAprintSession(RectangleF paintRegion, Graphics graphics, float zoomFactor)
        {
            // Counts every sheet rendered, including sheets skipped onto throwaway bitmaps. The
            // header therefore shows the true sheet index.
            _curPrintingPageNumber++;
            // Header and footer are drawn on every sheet before the body; the returned rectangle
            // is the body area that the stages share.
            RectangleF restPaintingRegion =  PrintHeadAndFeedLine(paintRegion, graphics, zoomFactor);

            // The else-if chain gives the whole body to one stage per sheet. A stage finishing
            // halfway down still leaves the rest of the sheet empty.
            if (_printAdditionalParameterDocument)
            {
                _printAdditionalParameterDocument = PrintParameterDocuments(ref restPaintingRegion, graphics, zoomFactor);
            }
            else if (_printAdditionalAlarmsAndEvents)
            {
                _printAdditionalAlarmsAndEvents = PrintAlarmsAndEvents(ref restPaintingRegion, graphics, zoomFactor);
            }
            else if (_printAdditionalCurves)
            {
                _printAdditionalCurves = PrintCurves(ref restPaintingRegion, graphics, zoomFactor);
            }
            else if (_printAdditionalStatistics)
            {
                _printAdditionalStatistics = PrintStatistics(ref restPaintingRegion, graphics, zoomFactor);
            }

            // Any pending stage asks for another sheet, even when that stage turns out to have
            // nothing left to draw.
            if (_printAdditionalParameterDocument || _printAdditionalAlarmsAndEvents || _printAdditionalCurves || _printAdditionalStatistics)
            { 
                return true;
            }

            // This is the only place MaxPageNumber is set, so the footer total reflects the last
            // session that ran to its end.
            MaxPageNumber = _curPrintingPageNumber;
            return false;
        }

        /// <summary>
        /// Picks the first A4 paper size the printer reports. If there is none, the printer's
        /// default paper is kept. Orientation is always forced to portrait.
        /// </summary>
        private void DoAdditionalPageSetup()
        {
            // Chooses the first A4 entry in the printer's list; other sizes are skipped.
            foreach (PaperSize curPaperSize in PrintDoc.PrinterSettings.PaperSizes)
            {
                if (curPaperSize.Kind != PaperKind.A4) continue;
                PrintDoc.DefaultPageSettings.PaperSize = curPaperSize;
                break;
            }

            PrintDoc.DefaultPageSettings.Landscape = false;
            // GetPrintOutMargins reads the printer's default page settings, so these margins come
            // from the printer's own page bounds and printable area.
            PrintDoc.DefaultPageSettings.Margins   = GetPrintOutMargins();
        }

        /// <summary>
        /// Resets all per-session state and takes copies of the selections and log entries.
        /// Printing consumes these copies by removing items, so the caller's lists stay untouched
        /// and every session starts complete.
        /// </summary>
        private void InitAsinglePrintSession()
        {
            // Starts at 0 because DoAprintSession increments it before drawing, which makes the
            // first sheet 1.
            _curPrintingPageNumber = 0;
            // Starts at 1 to match 1-based sheet numbers in On_PrintPage.
            _pageCountOfCurrentSession = 1;

            _tabPatAlreadyPrinted       = false;
            _tabDiscontiAlreadyPrinted  = false;
            _alertsEvensHeadlinePrinted = false;
            _tabContiAlreadyPrinted     = false;
            _tabStatAlreadyPrinted      = false;
            _tabCompAlreadyPrinted      = false;
            _tabEvaluationAlreadyPrinted = false;

            _curEventPrintCounter = 0;
            
            // Patient data counts as parameter content, so the parameter stage runs even when no
            // set is selected.
            _curPatientDataSelection = _contentSelection != null && _contentSelection.Contains(PrintSelection.PatientData);
            _curParameterSelection   = _parameterSelection != null ? new List<string>(_parameterSelection) : new List<string>();
            // The parameter stage starts only if there is a set or patient data to print.
            _printAdditionalParameterDocument = _curParameterSelection.Count > 0 || _curPatientDataSelection;

            _curCurveSelection = _curveSelection != null ? new List<DataName>(_curveSelection) : new List<DataName>();
            // The curves stage starts only with at least one selected curve.
            _printAdditionalCurves = _curCurveSelection.Count > 0;

            _curStatisticSelection = _statisticSelection != null ? new List<DataName>(_statisticSelection) : new List<DataName>();
            _curComplianceSelection = _contentSelection != null && _contentSelection.Contains(PrintSelection.Compliance);
            _curEvaluationSelection = _contentSelection != null && _contentSelection.Contains(PrintSelection.Evaluation);
            // Box plots, compliance and evaluation all run inside the statistics stage, so any one
            // of them activates it.
            _printAdditionalStatistics =
								_curStatisticSelection.Count > 0 ||
                                _curComplianceSelection ||
                                _curEvaluationSelection;

            // A fresh model per session; when there is no identity, the model from an earlier
            // session, if any, stays in place.
            if (_deviceIdentity != null)
            {
                _tempOfflineModelEventLogs = DomainFactory.CreateDeviceModel(_deviceIdentity, true);
            }

            // Copies the view's entries, so reversing and filtering here leave the view's own list
            // untouched.
            List<LogEntry> curEntries =  _discontinuousView != null
                                             ? _discontinuousView.LogEntries != null
                                                   ? new List<LogEntry>(_discontinuousView.LogEntries)
                                                   : new List<LogEntry>()
                                             : new List<LogEntry>();
            // The view's entries are reversed before filtering, so printing runs in the opposite
            // order from the view.
            curEntries.Reverse();
            // Only entries the current user may see are printed. The index window is computed
            // afterwards, on this filtered list.
            _curDiscontiLogEntries = EventPermissions.GetAllowedVisibleEntries(curEntries, BaseSingleton<UserManagement.UserManagement>.Instance.ActualUser);
            // Needs the filtered list, since the window is expressed as indexes into it.
            CalculateLastAndFirstEventIndex();

            // The stage also needs one of the two alarms and events selections and at least one
            // allowed entry.
            _printAdditionalAlarmsAndEvents = _curDiscontiLogEntries.Count > 0 && 
                                              _contentSelection != null             && 
                                              (_contentSelection.Contains(PrintSelection.AlertsEventsSelectedEvents) ||
                                              _contentSelection.Contains(PrintSelection.AlertsEventsSelectedPeriod));


            // The snapshot flag starts false. It becomes true only after a non-test snapshot paint
            // leaves parameters that did not fit.
            _printAdditionalAlarmsAndEventsSnapshot = false;
            // With no snapshot on the view, an empty dictionary is used, and the snapshot painter
            // returns its input region unchanged.
            if (_discontinuousView?.ParameterSnapShot != null)
            {
                // Copies each inner dictionary as well, because PaintParameterSnapshotOfSelection
                // removes the entries it has printed.
                _curDiscontiLogSnapshotEntries = new Dictionary<ParameterGroupName, Dictionary<DataName, Data>>(_discontinuousView.ParameterSnapShot);

                // A shallow copy of the outer dictionary would still share the inner ones with the
                // view; this loop replaces each inner one with its own copy.
                if (_discontinuousView.ParameterSnapShot.Keys.Count > 0)
                { 
                    foreach (ParameterGroupName curKey in _discontinuousView.ParameterSnapShot.Keys)
                    {
                        _curDiscontiLogSnapshotEntries[curKey] = new Dictionary<DataName, Data>(_discontinuousView.ParameterSnapShot[curKey]);
                    }
                }
            }
            else
            { 
                _curDiscontiLogSnapshotEntries = new Dictionary<ParameterGroupName, Dictionary<DataName, Data>>();
            }

            // Sheet numbers are collected only for CurrentPage or Selection ranges. For other
            // ranges the list stays empty and On_PrintPage never consults it.
            _sheetNumbersOfCurrentPrintSession.Clear();
            // CurrentPage prints just SelectedSheetNumber; Selection prints every number in
            // SelectedSheetNumbers.
            if (PrintDoc.PrinterSettings.PrintRange == PrintRange.CurrentPage)
            {
                _sheetNumbersOfCurrentPrintSession.Add(SelectedSheetNumber);
            }
            else if (PrintDoc.PrinterSettings.PrintRange == PrintRange.Selection && SelectedSheetNumbers != null)
            {
                _sheetNumbersOfCurrentPrintSession.AddRange(SelectedSheetNumbers);
            }
        }

        /// <summary>
        /// Computes the inclusive index window of events to print around the selected entry.
        /// Example with a count of 5 and the selected entry at index 1: the window is 1-3 to 1+2,
        /// that is -2..3. It is shifted to 0..5, then clamped to the last index. A null count
        /// leaves the old window in place. A negative count selects every entry.
        /// </summary>
        private void CalculateLastAndFirstEventIndex()
        {
            // The previous window stays in force, but the alarms stage does not run anyway while
            // the count is null.
            if (!_userSelCountOfEvents.HasValue) { return; }

            // Counts positions in the filtered list until the selected entry is found.
            long count = 0;
            _firstEventIndexToPrint = 0;
            _lastEventIndexToPrint = 0;
            if (_userSelCountOfEvents < 0) 
            {
                // With an empty list this gives 0..-1, so no index falls inside the window.
                _lastEventIndexToPrint = _curDiscontiLogEntries.Count - 1;
                return;
            }

            // Without a view, the window stays 0..0, so at most the first entry prints.
            if (_discontinuousView != null)
            {
                // If the selected entry is not in the filtered list, for example because the user
                // may not see it, the window stays 0..0.
                foreach (LogEntry curLogEntry in _curDiscontiLogEntries)
                {
                    if (_discontinuousView.SelectedLogEntry == curLogEntry)
                    {
                        // Ceiling before and floor after the selected entry. An odd count puts the
                        // extra event before it: a count of 3 around index 10 gives 8..11.
                        _firstEventIndexToPrint = count - (long)Math.Ceiling(_userSelCountOfEvents.Value / 2.0);
                        _lastEventIndexToPrint  = count + (long)Math.Floor(_userSelCountOfEvents.Value / 2.0);
                        break;
                    }
                    count++;
                }
                // If the window starts before index 0, it moves right by the overshoot, so the
                // count is kept where the list allows.
                if (_firstEventIndexToPrint < 0)
                {
                    // Shifting keeps the width: the existing example -2..3 moves right by 2 to
                    // 0..5.
                    _lastEventIndexToPrint += Math.Abs(_firstEventIndexToPrint);
                    _firstEventIndexToPrint = 0;
                }
                // If the window ends past the last entry, it moves left by the overshoot, and the
                // start is clamped to 0 for short lists.
                if (_lastEventIndexToPrint > _curDiscontiLogEntries.Count - 1)
                {
                    // Example: 11 entries (last index 10) and window 7..11: the overshoot is 1, so
                    // the window becomes 6..10.
                    _firstEventIndexToPrint -= _lastEventIndexToPrint - (_curDiscontiLogEntries.Count - 1);
                    if (_firstEventIndexToPrint < 0)
                    {
                        _firstEventIndexToPrint = 0;
                    }
                    _lastEventIndexToPrint = _curDiscontiLogEntries.Count - 1;
                }
            }
        }

        /// <summary>
        /// Returns true when the sheet is full and more parameter content is pending. Patient data
        /// always comes before the therapy sets.
        /// </summary>
        private bool PrintParameterDocuments(ref RectangleF paintRegion, Graphics g, float zoomFactor)
        {
            // Patient data comes first; if it does not fit, the whole sheet is left for it to try
            // again on the next one.
            if (_curPatientDataSelection && PrintPatientData(ref paintRegion, g, zoomFactor))
            {
                return true;
            }
            // With patient data done and no set left, the parameter stage ends.
            if (_curParameterSelection.Count == 0) { return false; }

            // Without an arrangement no set can be placed, so the method falls through to false
            // and the stage ends.
            if (_parameterArrangement != null)
            {
                // Sets print in the arrangement's category and set order, not in the order of the
                // selection list.
                foreach (ParameterCategory curCategory in _parameterArrangement.ParameterCategories)
                {
                    // Reset for each category on each sheet, so a category that continues on a new
                    // sheet gets its tab again.
                    bool tabPainted = false;
                    // Ribbon parameters are never printed.
                    if (curCategory.Id != ParameterCategoryName.RibbonParameter)
                        {
                        foreach (ParameterSet curPara in curCategory.ParameterSets)
                        {
                            // Selected ids that appear nowhere in the arrangement are never drawn;
                            // the stage still ends when the loop completes.
                            if (_curParameterSelection.Contains(curPara.Id.ToString()))
                            {
                                // The set name is translated from the enum id, while matching uses
                                // its ToString form.
                                string paintSetName = TranslationMapping.GetTranslation(curPara.Id);
                                if (curPara.Id.ToString() == _activeSetValue)
                                {
                                    paintSetName = paintSetName + " (" +
                                                   TranslationProvider.GetTranslation(TranslationEntryId.Active) + ")";
                                }

                                // Each set is first laid out on a throwaway bitmap. It is drawn
                                // for real only if the whole block fits. Otherwise the set moves
                                // to the next sheet, where its category tab is drawn again.
                                RectangleF testRestPaintingRegion;
                                using (var fakeBitmap = new Bitmap(100, 100))
                                {
                                    using (Graphics fakeGraphics = Graphics.FromImage(fakeBitmap))
                                    {
                                        if (!tabPainted)
                                        {
                                            string tabName = TranslationMapping.GetTranslation(curCategory.Id);
                                            // The trial includes the tab whenever the real paint
                                            // will draw one, so the fit test measures the same
                                            // height.
                                            testRestPaintingRegion = PaintTab(paintRegion, fakeGraphics, zoomFactor, _imageToCategoryDict[curCategory.Id], tabName, string.Empty);
                                        }                            
                                        else { testRestPaintingRegion = paintRegion; }                     
                                        testRestPaintingRegion = PaintSet(testRestPaintingRegion, fakeGraphics, zoomFactor, paintSetName, curPara.ParameterGroups);
                                    }
                                }
                                // Requires a positive rest height, so a parameter set is moved on
                                // at once, unlike the 40-unit overrun allowed for patient data,
                                // curves and box plots.
                                if (testRestPaintingRegion.Height > 0)
                                {
                                    if (!tabPainted)
                                    { 
                                        string tabName = TranslationMapping.GetTranslation(curCategory.Id);
                                        // The tab is drawn only before the first set of this
                                        // category on this sheet.
                                        paintRegion = PaintTab(paintRegion, g, zoomFactor, _imageToCategoryDict[curCategory.Id], tabName, string.Empty);
                                        tabPainted = true;
                                    }
                                    paintRegion = PaintSet(paintRegion, g, zoomFactor, paintSetName, curPara.ParameterGroups);
                                    // Removing the printed set is what lets the next sheet resume
                                    // with the sets that remain.
                                    _curParameterSelection.Remove(curPara.Id.ToString());
                                }
                                else
                                { 
                                    // The first set that does not fit ends the sheet; later sets
                                    // and categories wait for the next sheet too.
                                    return true;
                                }
                            }
                        }
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Unlike parameter sets, patient data may overrun the region by up to 40 units before it
        /// is moved to the next sheet.
        /// </summary>
        private bool PrintPatientData(ref RectangleF paintRegion, Graphics g, float zoomFactor)
        {
            // Trial paint on a throwaway bitmap, so the fit test does not draw on the real page.
            RectangleF testRestPaintingRegion;
            using (var fakeBitmap = new Bitmap(100, 100))
            {
                using (Graphics fakeGraphics = Graphics.FromImage(fakeBitmap))
                {
                    testRestPaintingRegion = PaintPatientData(paintRegion, fakeGraphics, zoomFactor);
                    // The trial paint set the tab flag. It is reset so the real paint draws the
                    // tab again.
                    _tabPatAlreadyPrinted = false;
                }
            }
            // Example: a trial rest height of -30 is still accepted, while -50 sends patient data
            // to the next sheet.
            if (testRestPaintingRegion.Height > -40)
            {
                paintRegion = PaintPatientData(paintRegion, g, zoomFactor);
                // Clearing the flag marks patient data as done, so later sheets go straight to the
                // parameter sets.
                _curPatientDataSelection = false;
            }
            else
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Lays the groups out as equal-width columns and returns the region below the tallest
        /// column. It assumes at least one group; an empty list would throw on the first group.
        /// </summary>
        private RectangleF PaintSet(RectangleF paintRegion, Graphics g, float zoomFactor, string name, List<ParameterGroup> curParaGroups)
        {
            // Every font size is multiplied by the zoom factor, so preview zoom and page layout
            // scale together.
            var headLineFont   = new Font(EasySetTheme.SegoeUiSemiBold11.FontFamily, EasySetTheme.SegoeUiSemiBold11.Size * zoomFactor, EasySetTheme.SegoeUiSemiBold11.Style);
            var groupFont      = new Font(EasySetTheme.SegoeUiSemiBold10.FontFamily, EasySetTheme.SegoeUiSemiBold10.Size * zoomFactor, EasySetTheme.SegoeUiSemiBold10.Style);
            var paraFont       = new Font(EasySetTheme.SegoeUiSemiLight9.FontFamily, EasySetTheme.SegoeUiSemiLight9.Size * zoomFactor, EasySetTheme.SegoeUiSemiLight9.Style);
            
            // Leaves 10 units (scaled) above the set name.
            float headlineTop           = paintRegion.Y + 10 * zoomFactor;
            g.DrawString(name, headLineFont, _printBrushBlack, paintRegion.Left, headlineTop);
            float curTextHeight         = headlineTop + TextRenderer.MeasureText(name, headLineFont).Height + 5 * zoomFactor;

            // Groups share the width equally: 700 units and 3 groups give columns of about 233.3.
            float columnWidth           = paintRegion.Width / curParaGroups.Count;
            float maxColumnHeight       = 0.0f;

            int curColumn               = 0;
            List<DataName> relevantDataNames = null;
            // For the respiration group, only parameters belonging to the therapy mode of its
            // first parameter are listed.
            if (curParaGroups[0].Id == ParameterGroupName.CaratRespirationParameter)
            {
                // The therapy mode is looked up from the id of the first parameter in the first
                // group, and only data names of that mode are kept for this set.
                relevantDataNames = _deviceModel.GetTherapyModeDataNames(curParaGroups[0].Parameters[0].Id, Domain.Therapy);
            }

            // Each group occupies one column, and all columns start at the same Y under the set
            // name.
            foreach (ParameterGroup curParaGroup in curParaGroups)
            {
                var groupLocation       = new PointF(paintRegion.Left + curColumn * columnWidth, curTextHeight);
                string curGroupName     = TranslationMapping.GetTranslation(curParaGroup.Id);
                g.DrawString(curGroupName, groupFont, _printBrushBlack, groupLocation.X, groupLocation.Y);
                // Parameter rows begin 3 units (scaled) below the group name.
                float curMaxParaPositionY = groupLocation.Y + TextRenderer.MeasureText(curGroupName, groupFont).Height + 3 *zoomFactor;
                float maxParaColumnWidth = 0.0f;

                // First pass measures the widest visible parameter name so that all values in this
                // group start at one X.
                foreach (Parameter curPara in curParaGroup.Parameters)
                {
                    if (relevantDataNames != null && !relevantDataNames.Contains(curPara.Id)) { continue; }
                    
                    // A parameter is listed only if it is valid for the device model and for the
                    // current user's type; the second pass applies the same two checks.
                    bool isParaValid         = ParameterPermissions.IsParaValid(curPara.Id, _deviceModel.GetAllParameters(), _deviceModel, true);
                    if (!isParaValid || !ParameterPermissions.IsParaWithUserTypeValid(curPara.Id, BaseSingleton<UserManagement.UserManagement>.Instance.ActualUser, _deviceModel)) { continue; }

                    float paraNameWidth = TextRenderer.MeasureText(TranslationMapping.GetTranslation(curPara.Id), paraFont).Width;
                    if (maxParaColumnWidth < paraNameWidth)
                    {
                        maxParaColumnWidth = paraNameWidth;
                    }
                }

                // Row height is taken from the height of one "M" in the parameter font.
                float paraValueVerticalOffset = TextRenderer.MeasureText("M", paraFont).Height;
                // The value column starts at least halfway across the group column, so short names
                // still give aligned values.
                if (maxParaColumnWidth < columnWidth/2)
                {
                    // Example: column width 233 and longest name 80 put the values at 116.5 from
                    // the column start.
                    maxParaColumnWidth = columnWidth/2;
                }

                // Second pass draws name and value pairs, skipping the same parameters as the
                // first pass.
                foreach (Parameter curPara in curParaGroup.Parameters)
                {
                    if (relevantDataNames != null && !relevantDataNames.Contains(curPara.Id)) { continue; }
                    
                    if (ParameterPermissions.IsParaValid(curPara.Id, _deviceModel.GetAllParameters(), _deviceModel, true) &&
                        ParameterPermissions.IsParaWithUserTypeValid(curPara.Id, BaseSingleton<UserManagement.UserManagement>.Instance.ActualUser, _deviceModel))
                    {
                        // A parameter with styles gets one row per style, each with the style's
                        // label and the value for that style.
                        if (curPara.ParameterStyles.Count > 0)
                        {
                            foreach (ParameterStyle curParaStyle in curPara.ParameterStyles)
                            {
                                string curParaView = TranslationMapping.GetTranslation(curParaStyle) + ":";
                                g.DrawString(curParaView, paraFont, _printBrushBlack, groupLocation.X, curMaxParaPositionY);
                                string curParaValue = GetParaValuePrintText(curPara.Id, curParaStyle);
                                g.DrawString(curParaValue,
                                             paraFont,
                                             _printBrushBlack,
                                             groupLocation.X + maxParaColumnWidth,
                                             curMaxParaPositionY);
                                // Each row advances Y by the fixed row height.
                                curMaxParaPositionY += paraValueVerticalOffset;
                            }
                        }
                        else
                        {
                            string curParaView = TranslationMapping.GetTranslation(curPara.Id) + ":";
                            g.DrawString(curParaView, paraFont, _printBrushBlack, groupLocation.X, curMaxParaPositionY);
                            string curParaValue = GetParaValuePrintText(curPara.Id);
                            g.DrawString(curParaValue,
                                         paraFont,
                                         _printBrushBlack,
                                         groupLocation.X + maxParaColumnWidth,
                                         curMaxParaPositionY);
                            curMaxParaPositionY += paraValueVerticalOffset;
                        }
                    }
                }
                // The set's height is set by its tallest column.
                if (maxColumnHeight < curMaxParaPositionY) { maxColumnHeight = curMaxParaPositionY; }
                curColumn++;
            }

            // A 5-unit (scaled) gap sits between the last row and the separator line.
            maxColumnHeight += 5 * zoomFactor;
            // The separator is drawn at an absolute Y value. This only works because the columns
            // were laid out from the region's top.
            g.DrawLine(_blackPen, (int) paintRegion.Left, (int) maxColumnHeight, (int) paintRegion.Right, (int) maxColumnHeight);
            float newTextTop = maxColumnHeight + 10 * zoomFactor;
            // The next block starts 10 units (scaled) below the separator and keeps the region's
            // original bottom.
            return new RectangleF
            {
                X      = paintRegion.Left,
                Y      = newTextTop,
                Height = paintRegion.Bottom - newTextTop,
                Width  = paintRegion.Width
            };
        }

        /// <summary>
        /// Splits the patient parameters into two columns. With an odd count, the extra parameter
        /// goes to the right column. For example, 7 parameters give 3 on the left and 4 on the
        /// right.
        /// </summary>
        private RectangleF PaintPatientData(RectangleF paintRegion, Graphics g, float zoomFactor)
        {
            // Drawn only once per session; PrintPatientData clears the flag after its trial so the
            // real paint draws the tab again.
            if (!_tabPatAlreadyPrinted)
            { 
                string tabName = TranslationProvider.GetTranslation(TranslationEntryId.Patientendaten);
                paintRegion = PaintTab(paintRegion, g, zoomFactor, Resources.Ausdruck_Symbol_Patientendaten, tabName, string.Empty);
                _tabPatAlreadyPrinted = true;
            }

            var paraFont                     = new Font(EasySetTheme.SegoeUiSemiLight9.FontFamily, EasySetTheme.SegoeUiSemiLight9.Size * zoomFactor, EasySetTheme.SegoeUiSemiLight9.Style);

            // Rows start 15 units (scaled) below the region top: 10 for the head gap plus 5.
            float columnHeadTop              = paintRegion.Y + 10 * zoomFactor;
            var paintPositionPatDataColumn0  = new PointF(paintRegion.Left, columnHeadTop + 5 * zoomFactor);
            // The right column starts at the horizontal middle of the region.
            var paintPositionPatDataColumn1  = new PointF(paintRegion.Left + paintRegion.Width / 2, columnHeadTop + 5 * zoomFactor);
            float columnWidth                = paintRegion.Width / 2;

            float maxColumnHeight            = 0;
            var allPatParas = new List<Parameter>();

            // Collects every parameter of the patient category in arrangement order, across all
            // its sets and groups.
            foreach (ParameterCategory curCategory in _parameterArrangement.ParameterCategories)
            {
                if (curCategory.Id == ParameterCategoryName.ParameterPatient)
                {
                    foreach (ParameterSet curSet in curCategory.ParameterSets)
                    {
                        foreach (ParameterGroup curGroup in curSet.ParameterGroups)
                        {
                            foreach (Parameter curPara in curGroup.Parameters)
                            {
                                allPatParas.Add(curPara);
                            }
                        }
                    }
                }
            }

            // With no patient parameters the bottom stays 0, so the separator and the returned
            // region are placed from Y 0 plus the gaps.
            if (allPatParas.Count > 0)
            {
                var relevantParameters = new List<DataName>();
                // The left column takes the first Count / 2 parameters, rounded down by integer
                // division.
                for (int i = 0; i < allPatParas.Count / 2; i++ )
                {
                    relevantParameters.Add(allPatParas[i].Id);
                }
                float patColumn0ComputedWidth = PaintPatientDataColumn(relevantParameters, g, paraFont, columnWidth, paintPositionPatDataColumn0, true, true);

                relevantParameters.Clear();
                // The right column takes the rest, starting at index Count / 2.
                for (int i = allPatParas.Count / 2; i < allPatParas.Count; i++)
                {
                    relevantParameters.Add(allPatParas[i].Id);
                }
                float patColumn1ComputedWidth = PaintPatientDataColumn(relevantParameters, g, paraFont, columnWidth, paintPositionPatDataColumn1, true, true);

                // The column painter returns the bottom Y, not a width, so this keeps the lower of
                // the two columns.
                maxColumnHeight = patColumn0ComputedWidth > patColumn1ComputedWidth ? patColumn0ComputedWidth : patColumn1ComputedWidth;
            }

            // Same 5-unit gap, separator and 10-unit gap as after a parameter set.
            maxColumnHeight += 5 * zoomFactor;
            g.DrawLine(_blackPen, (int)paintRegion.Left, (int)maxColumnHeight, (int)paintRegion.Right, (int)maxColumnHeight);
            float newTextTop = maxColumnHeight + 10 * zoomFactor;

            return new RectangleF
            {
                X = paintRegion.Left,
                Y = newTextTop,
                Height = paintRegion.Bottom - newTextTop,
                Width = paintRegion.Width
            };
        }

        /// <summary>
        /// Draws name and value pairs and returns the Y just below the last row. With stretchText,
        /// values start at half the column width, or at the full column width once any name is
        /// longer than that.
        /// </summary>
        private float PaintPatientDataColumn(List<DataName> curColumnParas, Graphics g, Font paraFont, float maxColumnWidth, PointF columnPosition, bool stretchText = true, bool colon = false)
        {
            // Y advances from the given top by one row height per parameter.
            float curColumnBottom    = columnPosition.Y;

            float curParaViewHeight = TextRenderer.MeasureText("M", paraFont).Height;
            // Measures the widest translated name to find where the values start.
            float curLongestParaPositionX = 0;
            foreach (DataName curPara in curColumnParas)
            {
                float paraNameWidth = TextRenderer.MeasureText(TranslationMapping.GetTranslation(curPara), paraFont).Width;
                if (curLongestParaPositionX < paraNameWidth)
                {
                    curLongestParaPositionX = paraNameWidth;
                }
            }
            if(stretchText) 
            { 
                // Example with stretchText and a column width of 350: a longest name of 120 gives
                // a value start of 175, and a name of 200 gives 350.
                curLongestParaPositionX = curLongestParaPositionX < maxColumnWidth / 2 ? maxColumnWidth / 2 : maxColumnWidth;
            }

            // Without stretchText, as in the header strip, values start right after the widest
            // name.
            foreach (DataName curPara in curColumnParas)
            {
                string curParaView = TranslationMapping.GetTranslation(curPara);
                curParaView = colon ? curParaView + ":" : curParaView;
                g.DrawString(curParaView, paraFont, _printBrushBlack, columnPosition.X, curColumnBottom);

                // The value is read from the patient model on every paint, so the printout shows
                // the model's current data.
                string curParaValue = ParameterValueTransformation.GetCustomPatientStringOf(_patientModel, curPara);
                g.DrawString(curParaValue, paraFont, _printBrushBlack, columnPosition.X + curLongestParaPositionX, curColumnBottom);
                curColumnBottom += curParaViewHeight;
            }
            // Returned as the bottom Y, which PaintPatientData compares between its two columns.
            return curColumnBottom;
        }

        /// <summary>
        /// Returns the display text for a device parameter. Stellar devices with the EoL-test flag
        /// off show EoL reference values in place of some set values.
        /// </summary>
        private string GetParaValuePrintText(DataName curParaDataName, ParameterStyle styleName = ParameterStyle.Default)
        {
            string curResult = string.Empty;
            // Without a device model there is nothing to look up, so an empty string is printed.
            if (_deviceModel == null) { return curResult; }

            // The cast requires the ShowTlvEolTest value to hold a bool when the device is a
            // Stellar. The variable is true only for a Stellar whose flag is false.
            bool showTlvEoLTest = (_deviceModel.DeviceIdentity.DeviceName == DeviceName.Stellar) &&
                                         !(bool) _deviceModel.GetParameterData(DataName.ShowTlvEolTest).Value;

            // Firmware comes from the identity, not from the parameter data, and is formatted here
            // directly.
            bool deviceFirmware = curParaDataName == DataName.DeviceFirmware;
            if (deviceFirmware)
            {
                if(_deviceIdentity == null) { return null; }
                // Firmware is stored in thousandths: 1234 prints as "1.234", with a point in every
                // culture.
                return (_deviceIdentity.FirmwareVersion / 1000.0f).ToString("0.000", CultureInfo.InvariantCulture);
            }

            // The default lookup, used unless the Stellar case below replaces it.
            Data curParameterData = _deviceModel.GetParameterData(curParaDataName);

            // Only BaseDeviceModel instances take the swap; other models keep the default lookup.
            if ((_deviceModel is BaseDeviceModel) && showTlvEoLTest)
            {
                IDomainModel tlvDeviceModel = _deviceModel;
                // Three set ids are replaced by their reference counterparts; every other id is
                // looked up again unchanged.
                switch (curParaDataName)
                {
                    case DataName.RiseTimeReferenceSet:
                        curParameterData = tlvDeviceModel.GetParameterData(DataName.RiseTimeReferenceEol);
                        break;
                    case DataName.BufferFlowRefereceSet:
                        curParameterData = tlvDeviceModel.GetParameterData(DataName.BufferFlowReferenceEol);
                        break;
                    case DataName.SetModelId:
                        curParameterData = tlvDeviceModel.GetParameterData(DataName.ModelReferenceId);
                        break;
                    default:
                        curParameterData = tlvDeviceModel.GetParameterData(curParaDataName);
                        break;
                }
            }
            // The third argument is true for Ethernet and newUsb connections and false otherwise;
            // the style selects the styled text for parameters that have styles.
            return ParameterValueTransformation.GetCustomStringOf(curParaDataName, curParameterData, _deviceIdentity.ConnectionType == ConnectionType.Ethernet || _deviceIdentity.ConnectionType == ConnectionType.newUsb, styleName);
        }

        /// <summary>
        /// Returns true while events or snapshot parameters still need another sheet. A null event
        /// count turns the whole section off.
        /// </summary>
        private bool PrintAlarmsAndEvents(ref RectangleF paintRegion, Graphics g, float zoomFactor)
        {
            // A null event count skips the whole section, even if events are selected in the
            // content selection.
            if (_userSelCountOfEvents == null) { return false; }

            RectangleF testRestPaintingRegion;
            RectangleF testRestEventsRegion;
            var nowString = string.Empty;
            // Without a discontinuous view, the tab shows no date range.
            if (_discontinuousView != null) { nowString = _discontinuousView.DateTimeStart.ToShortDateString() + " - " + _discontinuousView.DateTimeEnd.ToShortDateString(); }
            using (var fakeBitmap = new Bitmap(100, 100))
            {
                using (Graphics fakeGraphics = Graphics.FromImage(fakeBitmap))
                {
                    // The trial includes tab and legend only on the first alarms sheet, matching
                    // what the real paint will draw.
                    if (!_tabDiscontiAlreadyPrinted)
                    {
                        string tabName = TranslationProvider.GetTranslation(TranslationEntryId.AlarmeUndEreignisse);
                        // Devices in the Hmel group use a different section title; the same
                        // substitution is repeated for the real tab and the headline.
                        if (_deviceIdentity != null && _deviceIdentity.GroupName == DeviceGroupName.Hmel) { tabName = TranslationProvider.GetTranslation(TranslationEntryId.DiscontiName); }
                        testRestPaintingRegion = PaintTab(paintRegion, fakeGraphics, zoomFactor, Resources.Ausdruck_Symbol_Alarme_und_Ereignisse, tabName, nowString);
                        testRestPaintingRegion = PaintDiscontiLegend(testRestPaintingRegion, fakeGraphics, zoomFactor);
                    }
                    else { testRestPaintingRegion = paintRegion; }
                    // isTestPage true leaves the entry list, counter and snapshot untouched, so
                    // the real paint below starts from the same state.
                    testRestEventsRegion = PaintAlarmsAndEvents(testRestPaintingRegion, fakeGraphics, zoomFactor, true);
                }
            }
            // The trial run consumed no height although entries remain, meaning not even one event
            // fits. The whole section moves to the next sheet.
            if (_curDiscontiLogEntries.Count > 0 && Math.Abs(testRestPaintingRegion.Height - testRestEventsRegion.Height) < 0.001)
            {
                return true;
            }
            // With every entry consumed, PaintAlarmsAndEvents returns its input unchanged, so a
            // negative rest here comes only from the tab and legend overrunning.
            if(_curDiscontiLogEntries.Count == 0 && testRestEventsRegion.Height < 0) { return true; }

            // The real tab and legend are drawn only on the first alarms sheet; continuation
            // sheets begin directly with events.
            if (!_tabDiscontiAlreadyPrinted)
            {
                string tabName = TranslationProvider.GetTranslation(TranslationEntryId.AlarmeUndEreignisse);
                if (_deviceIdentity != null && _deviceIdentity.GroupName == DeviceGroupName.Hmel) { tabName = TranslationProvider.GetTranslation(TranslationEntryId.DiscontiName); }
                paintRegion = PaintTab(paintRegion, g, zoomFactor, Resources.Ausdruck_Symbol_Alarme_und_Ereignisse, tabName, nowString);
                paintRegion = PaintDiscontiLegend(paintRegion, g, zoomFactor);
                _tabDiscontiAlreadyPrinted = true;
            }

            // The real paint removes drawn and skipped entries and moves the counter forward.
            paintRegion = PaintAlarmsAndEvents(paintRegion, g, zoomFactor, false);

            // A negative rest height means content overran this sheet, so another one is needed.
            return paintRegion.Height < 0;
        }

        /// <summary>
        /// Draws the icon legend for the event groups the print has an icon for, each once. It uses
        /// 3 columns when each third of the width holds the widest item, otherwise 2 columns,
        /// otherwise 1.
        /// </summary>
        private RectangleF PaintDiscontiLegend(RectangleF paintRegion, Graphics g, float zoomFactor)
        {
            // Headline and description fonts scale with the zoom factor, like the other sections.
            var headLineFont = new Font(EasySetTheme.SegoeUiSemiBold10.FontFamily, EasySetTheme.SegoeUiSemiBold10.Size * zoomFactor, EasySetTheme.SegoeUiSemiBold10.Style);
            var descriptionFont = new Font(EasySetTheme.SegoeUiSemiLight9.FontFamily, EasySetTheme.SegoeUiSemiLight9.Size * zoomFactor, EasySetTheme.SegoeUiSemiLight9.Style);

            float headlineTop = paintRegion.Y + 10 * zoomFactor;
            string headline = TranslationProvider.GetTranslation(TranslationEntryId.Symbole);
            g.DrawString(headline, headLineFont, _printBrushBlack, paintRegion.Left, headlineTop);
            float curTextHeight = headlineTop + TextRenderer.MeasureText(headline, headLineFont).Height + 5 * zoomFactor;

            int curMaxItemWidth = 0;
            // First pass finds the widest item, that is, the icon scaled to a third of its pixel
            // width times zoom plus the translated group name.
            foreach (EventGroupName curEventGroup in _imageToDiscontiLogTypes.Keys)
            {
                switch (curEventGroup)
                {
                    // Invalid and SpecialEventOfDay get no legend item.
                    case EventGroupName.Invalid:
                        continue;
                    case EventGroupName.SpecialEventOfDay:
                        continue;
                    default:
                        int curEventIconWidth = (int)(_imageToDiscontiLogTypes[curEventGroup].Width * (zoomFactor /3.0f));
                        int curItemWidth      = curEventIconWidth + TextRenderer.MeasureText(TranslationMapping.GetTranslation(curEventGroup), descriptionFont).Width;
                        if(curMaxItemWidth < curItemWidth)
                        {
                            curMaxItemWidth = curItemWidth;
                        }

                        break;
                }
            }

            // Example: width 700 and a widest item of 200 give 700 / 3 = 233 > 200, so 3 columns;
            // a widest item of 300 fails the 3-column test but passes 350 > 300, so 2 columns.
            int curNumberOfColumns = paintRegion.Width / 3.0f > curMaxItemWidth ? 3 : paintRegion.Width / 2.0f > curMaxItemWidth ? 2 : 1;
            int curColumn          = 0;
            int curRow             = 0;
            float curColumnWidth   = paintRegion.Width / curNumberOfColumns;

            int totalCount          = _imageToDiscontiLogTypes.Count;
            // Math.Round rounds halves to even. With the 13 keys and 3 columns this gives
            // round(4.33) = 4 rows in the first column.
            int curPaintCountPerCol = (int) Math.Round((double) totalCount / curNumberOfColumns);
            

            // Every column starts at the same top, just below the Symbole headline.
            float firstRowTop = curTextHeight;
            float maxTextHeight = curTextHeight;
            foreach (EventGroupName curEventGroup in _imageToDiscontiLogTypes.Keys)
            {
                switch (curEventGroup)
                {
                    case EventGroupName.Invalid:
                        continue;
                    case EventGroupName.SpecialEventOfDay:
                        continue;
                    default:
                        var curIconPosition = new PointF(paintRegion.Left + curColumn * curColumnWidth, curTextHeight);

                        Image curEventIcon = _imageToDiscontiLogTypes[curEventGroup];
                        // Icons are drawn at a third of their pixel size times zoom.
                        var destRect = new RectangleF(curIconPosition.X, curIconPosition.Y, curEventIcon.Width * zoomFactor / 3.0f, curEventIcon.Height * zoomFactor / 3.0f);
                        var sourceRect = new RectangleF(0, 0, curEventIcon.Width, curEventIcon.Height);

                        g.DrawImage(curEventIcon, destRect, sourceRect, GraphicsUnit.Pixel);

                        string curTitleText = TranslationMapping.GetTranslation(curEventGroup);
                        // The group name starts 10 units (scaled) right of its icon.
                        g.DrawString(curTitleText, descriptionFont, _printBrushBlack, destRect.Right + 10 * zoomFactor, curIconPosition.Y);
                        curTextHeight = curTextHeight + TextRenderer.MeasureText(curTitleText, descriptionFont).Height + 3 * zoomFactor;
                        // The tallest column sets where the legend ends.
                        if(maxTextHeight < curTextHeight) { maxTextHeight = curTextHeight; }
                        curRow++;

                        // Traced with 13 keys and 3 columns: after 4 rows the next count is
                        // round(9 / 2) = 4, and after those 4 it is round(9 / 1) = 9, so the last
                        // 5 items fit in the third column.
                        if (curRow >= curPaintCountPerCol) 
                        {
                            curColumn++;
                            if(curColumn < curNumberOfColumns)
                            {
                                curTextHeight     = firstRowTop;
                                // The rows per column are recomputed from what is left, so the
                                // remaining columns stay balanced.
                                curPaintCountPerCol = (int) Math.Round((double) (totalCount - curRow) / (curNumberOfColumns - curColumn));
                            }
                            // curRow counts rows within the current column only, which is the
                            // value the recomputation above uses.
                            curRow = 0;
                        }
                        break;
                }
            }

            // The events part starts right below the tallest legend column, with no extra gap.
            return new RectangleF
            {
                X = paintRegion.Left,
                Y = maxTextHeight,
                Height = paintRegion.Bottom - maxTextHeight,
                Width = paintRegion.Width
            };
        }

        /// <summary>
        /// Draws the events of the index window until space runs out. With isTestPage true, nothing
        /// is consumed, so the same call can first measure on a throwaway bitmap. On a real page
        /// the drawn entries and those skipped before the window are removed, and the counter
        /// keeps the index position for the next sheet.
        /// </summary>
        private RectangleF PaintAlarmsAndEvents(RectangleF restPaintingRegion, Graphics g, float zoomFactor, bool isTestPage)
        {
            // No entries left means nothing to draw; the unchanged region tells callers that no
            // height was used.
            if (_curDiscontiLogEntries.Count == 0) { return restPaintingRegion; }   

            var headLineFont = new Font(EasySetTheme.SegoeUiSemiBold10.FontFamily, EasySetTheme.SegoeUiSemiBold10.Size * zoomFactor, EasySetTheme.SegoeUiSemiBold10.Style);
            var descriptionFont = new Font(EasySetTheme.SegoeUiSemiLight9.FontFamily, EasySetTheme.SegoeUiSemiLight9.Size * zoomFactor, EasySetTheme.SegoeUiSemiLight9.Style);

            float headlineTop = restPaintingRegion.Y + 10 * zoomFactor;
            float curTextHeight = headlineTop;
            // Works on a local counter, so a test page does not move the stored counter.
            long curLogEntryCount = _curEventPrintCounter;
            // Entries drawn on this sheet; on a real page they are removed after the loop.
            var usedLogEntryItems = new List<LogEntry>();
            // Entries before the window; on a real page they are removed too, so later sheets do
            // not pass over them again.
            var skippedLogEntryItems = new List<LogEntry>();

            // The headline appears once per session, even on a test page, because the flag is set
            // here.
            if (!_alertsEvensHeadlinePrinted)
            {
                string headline = TranslationProvider.GetTranslation(TranslationEntryId.AlarmeUndEreignisse);
                if (_deviceIdentity != null && _deviceIdentity.GroupName == DeviceGroupName.Hmel) { headline = TranslationProvider.GetTranslation(TranslationEntryId.DiscontiName); }
                g.DrawString(headline, headLineFont, _printBrushBlack, restPaintingRegion.Left, headlineTop);
                curTextHeight = headlineTop + TextRenderer.MeasureText(headline, headLineFont).Height + 3 * zoomFactor;
                _alertsEvensHeadlinePrinted = true;
            }

            // Entries after the window are neither drawn nor removed; only the counter advances
            // past them.
            foreach (LogEntry curDiscontiLog in _curDiscontiLogEntries)
            {
                // Stops when the next line would start below the region. If not even one entry
                // fit, the unchanged region is returned to tell the caller so.
                if (restPaintingRegion.Bottom - curTextHeight < 0)
                {
                    if (usedLogEntryItems.Count != 0)
                    {
                        break;
                    }

                    return restPaintingRegion;
                }

                // Inclusive bounds in the original index space: a window of 6..10 draws entries
                // whose counter is 6 through 10.
                if (_firstEventIndexToPrint <= curLogEntryCount && _lastEventIndexToPrint >= curLogEntryCount)
                {
                    // Icons are collected first and drawn later, because the selected entry draws
                    // them 5 units lower.
                    var curPaintingObjects = new List<PrintingImage>();
                    float                       iconLeftPosition = restPaintingRegion.Left;
                    foreach (EventGroupName curDiscontiLogType in curDiscontiLog.GroupNames)
                    {
                        Image curEventIcon = _imageToDiscontiLogTypes[curDiscontiLogType];
                        var destRect       = new RectangleF(iconLeftPosition, curTextHeight, curEventIcon.Width * zoomFactor / 3.0f, curEventIcon.Height * zoomFactor / 3.0f);
                        var sourceRect     = new RectangleF(0, 0, curEventIcon.Width, curEventIcon.Height);
                        curPaintingObjects.Add(new PrintingImage(curEventIcon, destRect, sourceRect));

                        // Icons sit side by side with a gap of 4 units times zoom / 3.
                        iconLeftPosition += destRect.Width + 4 * zoomFactor / 3.0f;
                    }                   
                    // Assumes every entry has at least one group. Otherwise LastOrDefault gives
                    // null and dereferencing it throws.
                    var lastIconPosition = curPaintingObjects.LastOrDefault().DestinationRect;
                    float eventDescriptionLeftPosition = lastIconPosition.Right + 10 * zoomFactor;

                    // Date in the short date format of the current culture, followed by a 24-hour
                    // time with seconds.
                    string descriptionText = curDiscontiLog.TimeStamp.ToShortDateString() + " - " + curDiscontiLog.TimeStamp.ToString("HH:mm:ss");

                    string curLogText  = TranslationMapping.GetTranslation(curDiscontiLog.Name);
                    // Parameters that belong to one of the three TLV parameter groups get the
                    // matching therapy set name as prefix, so equal parameter names from different
                    // sets can be told apart.
                    TlvParameterGroup? curTlvParameterGroup = TlvDataNameMapping.GetTlvParameterGroupFromDataName(curDiscontiLog.Name);
                    if (curTlvParameterGroup.HasValue)
                    {
                        if (curTlvParameterGroup.Value == TlvParameterGroup.Tlv1Parameters)
                        {
                            curLogText = TranslationMapping.GetTranslation(ParameterSetName.TherapySet_1) + " " +
                                         curLogText;
                        }
                        else if (curTlvParameterGroup.Value == TlvParameterGroup.Tlv2Parameters)
                        {
                            curLogText = TranslationMapping.GetTranslation(ParameterSetName.TherapySet_2) + " " +
                                         curLogText;
                        }
                        else if (curTlvParameterGroup.Value == TlvParameterGroup.Tlv3Parameters)
                        {
                            curLogText = TranslationMapping.GetTranslation(ParameterSetName.TherapySet_3) + " " +
                                         curLogText;
                        }
                    }

                    string curLogExtraText = string.Empty;
                    // Values and enum texts are added only when the per-session offline model
                    // exists.
                    if (_tempOfflineModelEventLogs != null)
                    {
                        // A data entry with a payload gets the changed value from the
                        // discontinuous logs; any other entry is tried as an enum entry.
                        var discontiDataLogEntry = curDiscontiLog as DataLogEntry;
                        if (discontiDataLogEntry != null && discontiDataLogEntry.Payload != null)
                        {
                            var curDiscontiDataEvent = _discontinuousLogs.GetDataOfParaChangedLog(discontiDataLogEntry);
                            if (curDiscontiDataEvent != null)
                            {
                                // The third argument is passed as true for every event value.
                                curLogExtraText = ": " + 
                                                  ParameterValueTransformation.GetCustomStringOf(discontiDataLogEntry.Name,
                                                                                                 curDiscontiDataEvent,
                                                                                                 true);
                            }
                        }
                        else
                        {
                            var enumLogEntry = curDiscontiLog as EnumLogEntry;
                            if (enumLogEntry != null)
                            {
                                // Enum entries append the translation of their value for their
                                // enum type.
                                curLogExtraText = ": " + TranslationMapping.GetTranslation(enumLogEntry.EnumType, enumLogEntry.Value);
                            }
                        }
                    }
                    if (!string.IsNullOrEmpty(curLogExtraText))
                    {
                        curLogText += curLogExtraText;
                    }

                    string paintText = descriptionText + " " + curLogText;
                    // The selected entry is drawn in bold, followed by its parameter snapshot. The
                    // snapshot path is also taken while a snapshot continues from an earlier
                    // sheet.
                    if (_discontinuousView != null && _discontinuousView.SelectedLogEntry == curDiscontiLog  || 
                        _printAdditionalAlarmsAndEventsSnapshot)
                    {
                        // The selected entry moves down 5 units (scaled) and is written in the
                        // bold headline font.
                        if (_discontinuousView != null && _discontinuousView.SelectedLogEntry == curDiscontiLog)
                        {
                            curTextHeight +=  5 * zoomFactor;
                            foreach (var curPaintingObject in curPaintingObjects)
                            {
                                var iconDestinationRect = curPaintingObject.DestinationRect;
                                iconDestinationRect.Y += 5 * zoomFactor;
                                g.DrawImage(curPaintingObject.PrintImage, iconDestinationRect, curPaintingObject.SourceRect, GraphicsUnit.Pixel);
                            }
                            g.DrawString(paintText, headLineFont, _printBrushBlack, eventDescriptionLeftPosition, curTextHeight);
                            curTextHeight = curTextHeight + TextRenderer.MeasureText(paintText, headLineFont).Height + 3 * zoomFactor;
                        }

                        // The snapshot starts at the description's X and just below the current
                        // line.
                        var testRestPaintingRegion = 
                            new RectangleF
                            {
                                X      = eventDescriptionLeftPosition,
                                Y      = curTextHeight,
                                Height = restPaintingRegion.Bottom - curTextHeight,
                                Width  = restPaintingRegion.Width
                            };

                        RectangleF testRestPaintingRegion2 = PaintParameterSnapshotOfSelection(testRestPaintingRegion, g, zoomFactor, isTestPage);
                        // The snapshot could not place any parameter here, so the loop stops and
                        // the rest goes to the next sheet.
                        if (_curDiscontiLogSnapshotEntries.Count > 0 && 
                            Math.Abs(testRestPaintingRegion2.Height - testRestPaintingRegion.Height) < 0.001)
                        {
                            // Leaving the loop before the entry is recorded as used keeps it in
                            // the list, so the next sheet draws it again ahead of the rest of its
                            // snapshot.
                            break;
                        }

                        // The next event line continues below the snapshot.
                        curTextHeight = testRestPaintingRegion2.Top;
                    }
                    else
                    {
                        foreach (PrintingImage curPaintingObject in curPaintingObjects)
                        {
                            g.DrawImage(curPaintingObject.PrintImage, curPaintingObject.DestinationRect, curPaintingObject.SourceRect, GraphicsUnit.Pixel);
                        }
                        // Unselected entries use the regular description font with a 3-unit
                        // (scaled) gap after each line.
                        g.DrawString(paintText, descriptionFont, _printBrushBlack, eventDescriptionLeftPosition, curTextHeight);
                        curTextHeight = curTextHeight + TextRenderer.MeasureText(paintText, descriptionFont).Height + 3 * zoomFactor;
                    }
                    // Recorded only after it was drawn, so an entry cut off by the snapshot break
                    // is not removed.
                    usedLogEntryItems.Add(curDiscontiLog);
                }
                else if (curLogEntryCount < _firstEventIndexToPrint)
                {
                    // Entries before the window leave the list too, so the counter matches the list on the next sheet.
                    skippedLogEntryItems.Add(curDiscontiLog);
                }
                curLogEntryCount++;              
            }  

            if (!isTestPage)
            {
                // The stored counter moves to the first entry not handled here, so the next
                // sheet's window checks continue from the right index.
                _curEventPrintCounter = curLogEntryCount;
                foreach (LogEntry curUsedLogEntryItem in usedLogEntryItems.Concat(skippedLogEntryItems))
                {
                    _curDiscontiLogEntries.Remove(curUsedLogEntryItem);
                }
            }
            // The caller compares this height: a negative value asks for another sheet.
            float bottomRest = restPaintingRegion.Bottom - curTextHeight;
            // A negative rest height is clamped to 0 when every event has been printed.
            // Overrunning the last line then does not ask for another sheet.
            if(bottomRest < 0 && _curDiscontiLogEntries.Count == 0)
            {
                bottomRest = 0;
            }

            return new RectangleF
            {
                X      = restPaintingRegion.Left,
                Y      = curTextHeight,
                Height = bottomRest,
                Width  = restPaintingRegion.Width
            };
        }

        /// <summary>
        /// Prints the snapshot as one column per group. On real pages the parameters that were
        /// printed are removed. The continuation flag is set again if any group still has
        /// parameters left for the next sheet.
        /// </summary>
        private RectangleF PaintParameterSnapshotOfSelection(RectangleF remainingPrintRectBeforeSnapshot, Graphics g, float zoomFactor, bool isTestPage)
        {
            // Cleared before drawing and set again below if a group still holds parameters, so a
            // finished snapshot stops the continuation path.
            if (!isTestPage)
            {
                _printAdditionalAlarmsAndEventsSnapshot = false;
            }

            // An empty snapshot returns the input unchanged; the caller's equal-height check then
            // does not break because the snapshot count is zero.
            if (_curDiscontiLogSnapshotEntries.Count == 0) { return remainingPrintRectBeforeSnapshot;}

            var headLineFont   = new Font(EasySetTheme.SegoeUiSemiBold10.FontFamily, EasySetTheme.SegoeUiSemiBold10.Size * zoomFactor, EasySetTheme.SegoeUiSemiBold10.Style);
            var descriptionFont = new Font(EasySetTheme.SegoeUiSemiLight9.FontFamily, EasySetTheme.SegoeUiSemiLight9.Size * zoomFactor, EasySetTheme.SegoeUiSemiLight9.Style);

            // 10 units (scaled) separate the event line from the snapshot group headings.
            float topPosition           = remainingPrintRectBeforeSnapshot.Y + 10 * zoomFactor;
            float snapshotTextTop       = topPosition;

            int curColumn               = 0;
            float maxPositionAllColumns = 0;
            // Width is split evenly among all groups, including those already emptied on an
            // earlier sheet.
            float curColumnWidth        = remainingPrintRectBeforeSnapshot.Width / _curDiscontiLogSnapshotEntries.Count;
            // One row height for names and values, taken from an "M" in the description font.
            float textHeight = TextRenderer.MeasureText("M", descriptionFont).Height;

            var usedLogEntryItems = new List<DataName>();
            // Each group becomes one column; columns share the same top.
            foreach (ParameterGroupName curSnapshotGroup in _curDiscontiLogSnapshotEntries.Keys)
            {
                var groupLocation   = new PointF(remainingPrintRectBeforeSnapshot.Left + curColumn * curColumnWidth, snapshotTextTop);
                string curGroupName = TranslationMapping.GetTranslation(curSnapshotGroup);
                g.DrawString(curGroupName, headLineFont, _printBrushBlack, groupLocation.X, groupLocation.Y);
                float curMaxParaPositionY =  groupLocation.Y + TextRenderer.MeasureText(curGroupName, headLineFont).Height + 3 * zoomFactor;
                // Remembered so the value pass can start again at the first row.
                float paraLineStartTop   = curMaxParaPositionY;

                float maxParaWidth = 0.0f;                
                // First pass draws names and records which parameters fit.
                foreach (DataName curSnapshotDataName in _curDiscontiLogSnapshotEntries[curSnapshotGroup].Keys)
                {
                    // The check uses this group's list only, since it is cleared after every
                    // group. A group that cannot place even one row returns the input region.
                    if (remainingPrintRectBeforeSnapshot.Bottom - curMaxParaPositionY < 0)
                    {
                        if (usedLogEntryItems.Count != 0)
                        {
                            break;
                        }

                        return remainingPrintRectBeforeSnapshot;
                    }
                    string curParaView = TranslationMapping.GetTranslation(curSnapshotDataName);
                    g.DrawString(curParaView, descriptionFont, _printBrushBlack, groupLocation.X, curMaxParaPositionY);
                    curMaxParaPositionY += textHeight;

                    float tempWidth = TextRenderer.MeasureText(curParaView, descriptionFont).Width;
                    if (maxParaWidth < tempWidth) { maxParaWidth = tempWidth; }

                    usedLogEntryItems.Add(curSnapshotDataName);
                }

                // Values are drawn in a second pass, because their X position depends on the
                // widest name in the group.
                curMaxParaPositionY = paraLineStartTop;
                // Values start at least halfway across the column, as in PaintSet.
                if (maxParaWidth < curColumnWidth / 2) { maxParaWidth = curColumnWidth / 2; }
                // Second pass draws the values of only the parameters whose names were drawn.
                foreach (DataName curSnapshotDataName in usedLogEntryItems)
                {
                    Data curValue = _curDiscontiLogSnapshotEntries[curSnapshotGroup][curSnapshotDataName];
                    string curParaValue = ParameterValueTransformation.GetCustomStringOf(curSnapshotDataName, curValue, true);
                    g.DrawString(curParaValue, descriptionFont, _printBrushBlack, groupLocation.X + maxParaWidth, curMaxParaPositionY);
                    curMaxParaPositionY += textHeight;
                }

                // The tallest column decides where the next content goes.
                if (maxPositionAllColumns < curMaxParaPositionY) { maxPositionAllColumns = curMaxParaPositionY; }
                curColumn++;

                // On real pages printed parameters are removed; empty inner dictionaries stay as
                // keys.
                if (!isTestPage)
                {
                    foreach (DataName curUsedLogEntryItem in usedLogEntryItems)
                    {
                        _curDiscontiLogSnapshotEntries[curSnapshotGroup].Remove(curUsedLogEntryItem);
                    }
                    _printAdditionalAlarmsAndEventsSnapshot = _printAdditionalAlarmsAndEventsSnapshot || _curDiscontiLogSnapshotEntries[curSnapshotGroup].Count > 0;
                }
                usedLogEntryItems.Clear();
            }

            // The next event line starts 10 units (scaled) below the tallest snapshot column.
            float newTextTop = maxPositionAllColumns + 10 * zoomFactor;
            return new RectangleF
            {
                X      = remainingPrintRectBeforeSnapshot.Left,
                Y      = newTextTop,
                Height = remainingPrintRectBeforeSnapshot.Bottom - newTextTop,
                Width  = remainingPrintRectBeforeSnapshot.Width
            };
        }

        /// <summary>
        /// Prints each selected curve that still fits. It returns true when a curve has to move to
        /// the next sheet or the region overran. The tab is drawn only once, on the first curves
        /// sheet.
        /// </summary>
        private bool PrintCurves(ref RectangleF paintRegion, Graphics g, float zoomFactor)
        {
            // No curves left ends the stage at once, without a tab.
            if (_curCurveSelection.Count <= 0) { return false; }

            string nowString = string.Empty;

            // The date range comes from the first upper curve view the dictionary yields.
            if (_continuousView != null && _continuousView.UpperCurveViewList.Count > 0)
            {
                CurveView top = _continuousView.UpperCurveViewList.Values.ToList()[0];
                nowString = top.LeftBorderTimeValue.ToShortDateString() + " - " + top.RightBorderTimeValue.ToShortDateString();
            }

            // The tab is drawn before any fit test and is not part of the trial, so it appears on
            // the first curves sheet even if the first curve then moves to the next sheet.
            if (!_tabContiAlreadyPrinted)
            {
                string tabName = TranslationProvider.GetTranslation(TranslationEntryId.TherapyData);
                tabName = tabName + " - " + TranslationProvider.GetTranslation(TranslationEntryId.TimeCurve);
                paintRegion = PaintTab(paintRegion, g, zoomFactor, Resources.Ausdruck_Symbol_Therapiedaten, tabName, nowString);
                _tabContiAlreadyPrinted = true;
            }

            // Walks the caller's list for order and checks the working copy, so removing from the
            // copy does not disturb this loop.
            foreach (DataName curCurveSelection in _curveSelection)
            {
                if (_curCurveSelection.Contains(curCurveSelection))
                {
                    RectangleF testRestPaintingRegion;
                    using (var fakeBitmap = new Bitmap(100, 100))
                    {
                        using (Graphics fakeGraphics = Graphics.FromImage(fakeBitmap))
                        {
                            // The trial uses the region as it stands after the tab, the same
                            // region the real paint receives.
                            testRestPaintingRegion = PaintTherapyCurveWithRoi(paintRegion, fakeGraphics, zoomFactor, curCurveSelection);
                        }
                    }
                    // A curve may overrun by up to 40 units before it is moved to the next sheet.
                    if (testRestPaintingRegion.Height > -40)
                    {
                        paintRegion = PaintTherapyCurveWithRoi(paintRegion, g, zoomFactor, curCurveSelection);
                        // Removal lets the next sheet resume with the curves that are left.
                        _curCurveSelection.Remove(curCurveSelection);
                    }
                    else
                    {
                        return true;
                    }
                }
            }

            // A curve that fit within the 40-unit overrun can still leave a negative height, which
            // asks for another sheet.
            return paintRegion.Height < 0;
        }


        /// <summary>
        /// Draws the full-range curve with the ROI shaded, then the ROI curve below it. Both share
        /// the time axis geometry. A curve missing from the view prints only its headline.
        /// </summary>
        private RectangleF PaintTherapyCurveWithRoi(RectangleF paintRegion, Graphics g, float zoomFactor, DataName curveName)
        {
            // Fonts scale with the zoom factor.
            var headLineFont = new Font(EasySetTheme.SegoeUiSemiBold10.FontFamily,  EasySetTheme.SegoeUiSemiBold10.Size * zoomFactor,  EasySetTheme.SegoeUiSemiBold10.Style);
            var descriptionFont = new Font(EasySetTheme.SegoeUiSemiLight9.FontFamily,  EasySetTheme.SegoeUiSemiLight9.Size * zoomFactor,  EasySetTheme.SegoeUiSemiLight9.Style);

            float headlineTop   = paintRegion.Y + 10 * zoomFactor;

            // The left label column is as wide as the widest name of all selected curves, so
            // diagrams on different sheets line up.
            int curParaNameWidth = 0;
            foreach (DataName curPara in _curveSelection)
            {
                int curWidth = curParaNameWidth;
                if (curWidth < TextRenderer.MeasureText(TranslationMapping.GetTranslation(curPara), headLineFont).Width)
                {
                    curParaNameWidth = TextRenderer.MeasureText(TranslationMapping.GetTranslation(curPara), headLineFont).Width;
                }
            }

            string headline     = TranslationMapping.GetTranslation(curveName);
            g.DrawString(headline, headLineFont, _printBrushBlack, paintRegion.Left, headlineTop);
            // For a curve the view does not hold, the input region is returned, so the caller's
            // fit test passes and the curve counts as printed with only its headline.
            if (_continuousView?.UpperCurveViewList == null || !_continuousView.UpperCurveViewList.Keys.Contains(curveName)) { return paintRegion; }

            CurveView curveToPrint      = _continuousView.UpperCurveViewList[curveName];
            float curTextHeight         = headlineTop + TextRenderer.MeasureText(headline, headLineFont).Height + 5 * zoomFactor;
            string diagramTextContent   = "[" + TranslationMapping.GetTranslation(curveToPrint.VisibleCurveDataUnit) + "]";
            // The unit is shown in brackets under the headline.
            g.DrawString(diagramTextContent, headLineFont, _printBrushBlack, paintRegion.Left, curTextHeight);
            curTextHeight       = curTextHeight + TextRenderer.MeasureText(diagramTextContent, headLineFont).Height + 10 * zoomFactor;
            // This line is the bottom of the time header band, and both diagrams use the same band
            // height.
            g.DrawLine(_blackPen, paintRegion.Left, curTextHeight, paintRegion.Right, curTextHeight);

            float diagramLeftBorderToPrint = paintRegion.Left + curParaNameWidth;
            // Frame lines on both sides of the diagram run from the region top down to the header
            // band line.
            g.DrawLine(_blackPen, diagramLeftBorderToPrint, paintRegion.Y, diagramLeftBorderToPrint, curTextHeight);


            float diagramRightBorderToPrint = paintRegion.Right;
            g.DrawLine(_blackPen, diagramRightBorderToPrint, paintRegion.Y, diagramRightBorderToPrint, curTextHeight);

            float timeTextWidth     = TextRenderer.MeasureText("00:00", descriptionFont).Width;
            // The time axis is inset by half a label width on each side, so centred "HH:mm" labels
            // stay inside the frame.
            diagramRightBorderToPrint -= timeTextWidth / 2f;
            diagramLeftBorderToPrint  += timeTextWidth / 2f;
            // The usable time line width after both half-label insets.
            float timeLineWidth        = diagramRightBorderToPrint - diagramLeftBorderToPrint;

            // The ROI view list is indexed with the same name, so it needs an entry for every
            // curve the upper list holds.
            CurveView roiCurveToPrint       = _continuousView.RoiCurveViewList[curveName];
            // Height covers the header band plus 140 units (scaled). Example: region top 100, band
            // line at 150 and zoom 1 give a height of 190.
            var diagramRectAbove = new RectangleF(diagramLeftBorderToPrint, paintRegion.Y, timeLineWidth, curTextHeight + 140 * zoomFactor - paintRegion.Y);
            PaintTherapyCurve(diagramRectAbove, g, zoomFactor, curveToPrint, _continuousView.CurveSetModeInfoViewTop, _continuousView.CurveEventInfoDevStateTop, timeTextWidth, curTextHeight, roiCurveToPrint);

            // Moves the band line down by the upper diagram's height plus the band's offset.
            // Example: bottom 290 plus 150 - 100 gives 340.
            curTextHeight = diagramRectAbove.Bottom + curTextHeight - paintRegion.Y;

            // The ROI diagram sits directly below and has the same height as the upper one.
            var diagramRectBelowBelow = new RectangleF(diagramLeftBorderToPrint, diagramRectAbove.Bottom, timeLineWidth, diagramRectAbove.Height);
            g.DrawLine(_blackPen, diagramRectBelowBelow.Left, curTextHeight, diagramRectBelowBelow.Right, curTextHeight);

            // No ROI argument is passed here, so the lower diagram gets no shading.
            PaintTherapyCurve(diagramRectBelowBelow, g, zoomFactor, roiCurveToPrint, _continuousView.CurveSetModeInfoViewRoi, _continuousView.CurveEventInfoDevStateRoi, timeTextWidth, curTextHeight);

            curTextHeight = diagramRectBelowBelow.Bottom + 10 * zoomFactor;
            using (var bold4Pen = new Pen(Color.Black, 2))
            {
                g.DrawLine(bold4Pen, paintRegion.Left, curTextHeight, paintRegion.Right, curTextHeight);
            }

            // 15 units (scaled) of space before the next block.
            curTextHeight = curTextHeight + 15 * zoomFactor;

            return new RectangleF
            {
                X      = paintRegion.Left,
                Y      = curTextHeight,
                Height = paintRegion.Bottom - curTextHeight,
                Width  = paintRegion.Width
            };
        }

        /// <summary>
        /// Paints the time axis, the Y grid, the set/mode bar, the optional event bar and the curve
        /// line. The curve itself is drawn only when the scale has more than two values.
        /// </summary>
        private void PaintTherapyCurve(RectangleF diagramRect, Graphics g, float zoomFactor, CurveView topCurveToPrint, CurveSetModeInfoView curveSetModeInfo, CurveEventInfoView curveEventInfo, float timeTextWidth, float bottomLineTimeAxisY, CurveView roiCurveToPrint = null)
        {
            var diagramTimeTextFont = new Font(EasySetTheme.SegoeUiSemiLight9.FontFamily,  EasySetTheme.SegoeUiSemiLight9.Size * zoomFactor,  EasySetTheme.SegoeUiSemiLight9.Style);
            var infoViewFont   = new Font(EasySetTheme.SegoeUiRegular8.FontFamily,       EasySetTheme.SegoeUiRegular8.Size * zoomFactor,       EasySetTheme.SegoeUiRegular8.Style);

            // Keys are pixel offsets from the diagram's left edge, added in ascending order;
            // values are the tick times.
            Dictionary<int, DateTime> timeAxisToPrint = GetTimeAxisToPrint(topCurveToPrint, timeTextWidth, diagramRect.Width);
            #region  TimeDiagram Painting 

            if (timeAxisToPrint.Count > 0)
            {
                // The date of the first tick; a date change between ticks draws a full-height
                // separator.
                DateTime curDate = timeAxisToPrint.Values.ToList()[0].Date;
                // Height of the time header band, from the diagram top to the band line.
                float smallLinesHeight = bottomLineTimeAxisY - diagramRect.Y;
                // Three text rows: the date near the top, times at mid-band, and short ticks in
                // the lowest quarter.
                float textVertPosDateRow = diagramRect.Y + 10 * zoomFactor;
                float textVertPosDay = bottomLineTimeAxisY - smallLinesHeight / 4f + 5 * zoomFactor;
                float textVertPosTime = bottomLineTimeAxisY - smallLinesHeight / 2f;
                float lastChangeDayXline = diagramRect.Left;
                float lastChangeDayXtext = diagramRect.Right;
                // Visits ticks left to right in the order GetTimeAxisToPrint added them.
                foreach (int curTimePosition in timeAxisToPrint.Keys)
                {
                    float curXposition = diagramRect.Left + curTimePosition;
                    // At the first tick of a new day, the previous date is centred between the
                    // last day boundary and this tick, and a full-height line marks the boundary.
                    if (curDate != timeAxisToPrint[curTimePosition].Date)
                    {

                        lastChangeDayXtext = curXposition;
                        PaintAutoEllipsisText(g, curDate.Date.ToString("dd. MMMM yyyy"), diagramTimeTextFont,  lastChangeDayXline, lastChangeDayXtext,  textVertPosDateRow);
                        lastChangeDayXline = curXposition;
                        lastChangeDayXtext = diagramRect.Right;

                        g.DrawLine(_blackPen, curXposition, diagramRect.Y, curXposition, bottomLineTimeAxisY);

                        curDate = timeAxisToPrint[curTimePosition].Date;
                    }
                    else
                    {
                        g.DrawLine(_blackPen, curXposition, textVertPosDay      , curXposition, bottomLineTimeAxisY);
                        // The time label is centred on its tick.
                        g.DrawString(timeAxisToPrint[curTimePosition].ToString(@"HH\:mm"), diagramTimeTextFont, _printBrushBlack, (curXposition - timeTextWidth / 2f), textVertPosTime);
                    }
                }
                
                // The last date spans from the last boundary to the diagram's right edge.
                PaintAutoEllipsisText(g, curDate.Date.ToString("dd. MMMM yyyy"), diagramTimeTextFont, lastChangeDayXline,  lastChangeDayXtext,  textVertPosDateRow);
            }
            #endregion

            float oneSetModeYHeight = 16 * zoomFactor;
            float distanceCurveSetModeBottomTillCurveYzeropoint = 2 * oneSetModeYHeight;
            // The Y scale gets the diagram height minus the header band and minus two set/mode bar
            // heights.
            float diagramHeightWithoutYxValues = diagramRect.Height - distanceCurveSetModeBottomTillCurveYzeropoint - (bottomLineTimeAxisY - diagramRect.Top);
            // The height of "0,0" is passed to the scale so labels can be spaced by text height.
            Size numberStringLength = TextRenderer.MeasureText("0,0", diagramTimeTextFont);
            // Scale coordinates are offsets measured from bottomScale, two bar heights below the
            // band line.
            List<XyScaleValue> yScaleValues = topCurveToPrint.GetScaleValues((int)diagramHeightWithoutYxValues, numberStringLength.Height);

            float curveTopSetModeBottom = bottomLineTimeAxisY + distanceCurveSetModeBottomTillCurveYzeropoint;
            float calcScaleTop = diagramRect.Top + diagramRect.Height;
            if (yScaleValues.Count > 0)
            {
                // The first scale value marks the top of the curve area.
                curveTopSetModeBottom = curveTopSetModeBottom + yScaleValues[0].XyAxisTextCoord;
            }
            if (yScaleValues.Count > 1)
            {
                // With at least two scale values, the last one marks the bottom of the curve area;
                // otherwise the diagram's bottom is used.
                calcScaleTop = bottomLineTimeAxisY + distanceCurveSetModeBottomTillCurveYzeropoint + yScaleValues[yScaleValues.Count - 1].XyAxisTextCoord;
            }

            #region RoiCurveViewShapePainting

            if (roiCurveToPrint != null)
            {
                // Maps the ROI start offset and its duration to pixels in proportion to the full
                // visible span. Example: the ROI starts 1h into a 24h span and lasts 2h, width
                // 480. That gives x = 20 and a width of 40.
                float roi_X_position = (float)(roiCurveToPrint.LeftBorderTimeValue.Subtract(topCurveToPrint.LeftBorderTimeValue).TotalSeconds * diagramRect.Width / topCurveToPrint.VisibleTimeSpan.TotalSeconds);
                float roi_X_width = (float)(roiCurveToPrint.VisibleTimeSpan.TotalSeconds * diagramRect.Width / topCurveToPrint.VisibleTimeSpan.TotalSeconds);

                using (var roiFillBrush = new SolidBrush(EasySetTheme.LightGrey))
                {
                    // The shaded band spans the curve area, from the first to the last scale
                    // coordinate.
                    g.FillRectangle(roiFillBrush, diagramRect.Left + roi_X_position, curveTopSetModeBottom, roi_X_width, calcScaleTop - curveTopSetModeBottom);
                }
            }
            #endregion RoiCurveViewShapePainting

            #region Paint Background Helper-Lines
            float bottomScale = bottomLineTimeAxisY + distanceCurveSetModeBottomTillCurveYzeropoint;
            foreach (XyScaleValue curYscaleValue in yScaleValues)
            {
                // Labels are right-aligned 14 units left of the diagram: 9 for the long tick plus
                // a 5-unit gap.
                int yUnitStringWidth      = (int)g.MeasureString(curYscaleValue.XyAxisText, diagramTimeTextFont).Width;
                float curYcoordForScaling = bottomScale + curYscaleValue.XyAxisTextCoord;
                g.DrawString(curYscaleValue.XyAxisText,
                             diagramTimeTextFont,
                             _printBrushBlack,
                             new Point((int)diagramRect.Left - 9 - yUnitStringWidth - 5, (int)(curYcoordForScaling - numberStringLength.Height / 2f)));

                // A solid line marks each labelled scale value, starting 9 units left of the
                // diagram.
                g.DrawLine(_blackPen, diagramRect.Left - 9, curYcoordForScaling, diagramRect.Right, curYcoordForScaling);

                // The pen draws 7 on and 10 off.
                using (var dashedGridPen = new Pen(Color.Black, 1) { DashPattern = new[] { 7f, 10f } })
                {
                    // Intermediate coordinates get a short 6-unit tick and a dashed grid line
                    // across the diagram.
                    foreach (float curScaleCoordinationYaxis in curYscaleValue.XyAxisCoords)
                    {
                        curYcoordForScaling = bottomScale + curScaleCoordinationYaxis;
                        g.DrawLine(_blackPen, diagramRect.Left - 6, curYcoordForScaling, diagramRect.Left, curYcoordForScaling);
                        g.DrawLine(dashedGridPen, diagramRect.Left, curYcoordForScaling, diagramRect.Right, curYcoordForScaling);
                    }
                }
            }
            #endregion

            #region setModeInfo           
            // Segments come from the view with X coordinates already mapped between the diagram's
            // left and right edges.
            List<CurveParaInfoPaintingData> usedCurveSetModeInfo = curveSetModeInfo.CalcSetModePaintingData(diagramRect.Left, diagramRect.Right);

            var setModeStringFormat    = new StringFormat { Trimming = StringTrimming.EllipsisCharacter, LineAlignment = StringAlignment.Near, Alignment = StringAlignment.Near };
            float bottom               = bottomLineTimeAxisY + oneSetModeYHeight;
            for (int curSetModeIndex = 0; curSetModeIndex < usedCurveSetModeInfo.Count; curSetModeIndex++)
            {
                // Segments are in ascending X, so the first one past the right edge ends the loop.
                if (usedCurveSetModeInfo[curSetModeIndex].Xcoord > diagramRect.Right) { break; }

                // An empty set name leaves just the mode name.
                string curComplexSetModeString  = usedCurveSetModeInfo[curSetModeIndex].SetName + " / " +usedCurveSetModeInfo[curSetModeIndex].ModeName;
                if (usedCurveSetModeInfo[curSetModeIndex].SetName == string.Empty)
                {
                    curComplexSetModeString = usedCurveSetModeInfo[curSetModeIndex].ModeName;
                }

                float curTextRectangleHeight = g.MeasureString(curComplexSetModeString, infoViewFont).Height;
                // A segment that starts left of the diagram is clamped to the left edge.
                float curSetModeLeft       = usedCurveSetModeInfo[curSetModeIndex].Xcoord - diagramRect.Left < 0 ? 
                                                 diagramRect.Left : 
                                                 usedCurveSetModeInfo[curSetModeIndex].Xcoord;
                float curSetModeWidth      = diagramRect.Right - curSetModeLeft;
                // The width runs to the next segment's start when that lies inside the diagram;
                // the last visible segment runs to the right edge.
                if(curSetModeIndex + 1 < usedCurveSetModeInfo.Count && usedCurveSetModeInfo[curSetModeIndex + 1].Xcoord < diagramRect.Right)
                {
                    curSetModeWidth = usedCurveSetModeInfo[curSetModeIndex + 1].Xcoord - curSetModeLeft;
                }

                 using (var setModeInfoBrush = new SolidBrush(Color.FromArgb(117, 157, 255)))
                 {                    
                     // The bar is one set/mode height, directly below the band line.
                     g.FillRectangle(setModeInfoBrush, curSetModeLeft, bottomLineTimeAxisY, curSetModeWidth, oneSetModeYHeight);                    
                 }

                g.DrawLine(_blackPen, curSetModeLeft, bottomLineTimeAxisY, curSetModeLeft, bottom);                
                if (curSetModeWidth > 0)
                {
                    // Text is clipped to the segment and trimmed with an ellipsis.
                    g.DrawString(curComplexSetModeString, infoViewFont, _printBrushBlack, new RectangleF(curSetModeLeft, bottomLineTimeAxisY, curSetModeWidth, curTextRectangleHeight), setModeStringFormat);
                }
            }
            g.DrawLine(_blackPen, (int)diagramRect.Left, (int)bottom, (int)diagramRect.Right, (int)bottom);
            string diagramTextContent = curveSetModeInfo.DiagramName;
            var diagramTextContentWidth = g.MeasureString(diagramTextContent, infoViewFont);
            // The bar's name sits 9 units left of the diagram and is centred on the bar's height.
            float setModeYLeftPosition  = diagramRect.Left - diagramTextContentWidth.Width - 9;
            float setModeYTopPosition   = bottomLineTimeAxisY + (oneSetModeYHeight - diagramTextContentWidth.Height) / 2;
            g.DrawString(diagramTextContent, infoViewFont, _printBrushBlack, setModeYLeftPosition, setModeYTopPosition);
            #endregion

            #region eventInfo

            if (curveEventInfo.Visible)
            {
                // Event bars fill from the bottom of the set/mode bar down to the top of the curve
                // area, with their name 9 units left of the diagram.
                PaintEventInfoBarDiagram(g, diagramRect, curveEventInfo, bottom, curveTopSetModeBottom, oneSetModeYHeight, 9, infoViewFont);
            }

            #endregion

            // With two or fewer scale values no curve is drawn, only axes, grid and bars.
            if (yScaleValues.Count > 2)
            {
                // The view returns point runs clipped to the X borders, then fits them to the Y
                // range of the curve area.
                List<List<PointF>> pointLists = topCurveToPrint.CalcPaintingPointListToXscaleBorders(diagramRect.Left, diagramRect.Right);
                pointLists = topCurveToPrint.FitPaintingPointListToYscaleBorders(pointLists, (decimal)curveTopSetModeBottom, (decimal)calcScaleTop);
                using (var curvePen = new Pen(EasySetTheme.Blue))
                {
                    foreach (List<PointF> curPointList in pointLists)
                    {
                        // A run with a single point cannot form a line and is skipped.
                        if (curPointList.Count > 1) { g.DrawLines(curvePen, curPointList.ToArray()); }
                    }
                }
            }
            // Side borders are drawn last, from the band line to the diagram's bottom, so they
            // stay on top.
            g.DrawLine(_blackPen, diagramRect.Left, bottomLineTimeAxisY, diagramRect.Left, diagramRect.Bottom);
            g.DrawLine(_blackPen, diagramRect.Right, bottomLineTimeAxisY, diagramRect.Right, diagramRect.Bottom);
        }

        private void PaintEventInfoBarDiagram(Graphics g, RectangleF diagramRect, CurveEventInfoView curveEventInfo, float curveSetModeBottom, float yScaleTop, float curveInfoHeight, int bigLineWidth, Font infoViewFont)
        {
            // Bars come from the view already mapped to X coordinates between the diagram edges.
            List<CurveEventInfoPaintingData> usedEventInfoBar = curveEventInfo.CalcPaintingData(diagramRect.Left, diagramRect.Right);
            using (var eventInfoBrush = new SolidBrush(EasySetTheme.Orange))
            {
                foreach (CurveEventInfoPaintingData curEventInfoBar in usedEventInfoBar)
                {
                    // Bars are in ascending order; the first one starting past the right edge ends
                    // the loop.
                    if (curEventInfoBar.XcoordFrom > diagramRect.Right) { break; }
                    // Both ends are clamped to the diagram, so a bar running past either edge is
                    // cut off.
                    float barLeft  = curEventInfoBar.XcoordFrom - diagramRect.Left < 0 ? diagramRect.Left : curEventInfoBar.XcoordFrom;
                    float barRight = diagramRect.Right - curEventInfoBar.XcoordTill < 0 ? diagramRect.Right : curEventInfoBar.XcoordTill;
                    var eventInfoBarRect = new RectangleF(barLeft, curveSetModeBottom, barRight - barLeft, yScaleTop - curveSetModeBottom);

                    g.FillRectangle(eventInfoBrush, eventInfoBarRect);
                }
            }
            
            string diagramTextContent            = curveEventInfo.DiagramName;
            var    diagramTextContentSize        = g.MeasureString(diagramTextContent, infoViewFont);
            float  yStartPosition                = diagramRect.Left - diagramTextContentSize.Width - bigLineWidth;
            // The name is centred vertically on a band of curveInfoHeight starting at
            // curveSetModeBottom.
            float  curveInHeight                 = curveSetModeBottom + (curveInfoHeight - diagramTextContentSize.Height) / 2;
            g.DrawString(diagramTextContent, infoViewFont, _printBrushBlack, yStartPosition, curveInHeight);
        }

        /// <summary>
        /// Picks the smallest tick step larger than the average step that fits the labels, capped
        /// at 5h. It then aligns the first tick to a multiple of that step in time of day. Example:
        /// a 6h span with 12 label slots averages about 1963s, so the step becomes 1800s and ticks
        /// land on half hours. The keys are pixel offsets; if two ticks round to the same pixel,
        /// Add throws.
        /// </summary>
        private static Dictionary<int, DateTime> GetTimeAxisToPrint(CurveView curveViewToPrint, float neededTextWidth, float timeLineWidth)
        {
            var timeAxisToPrint = new Dictionary<int, DateTime>();
            // How many labels of the needed width fit side by side. Example: 480 / 40 gives 12
            // slots.
            float matchingTimeAreas = timeLineWidth / neededTextWidth;
            double visibleTimeDurationSeconds = curveViewToPrint.VisibleTimeSpan.TotalSeconds;
            // With fewer than two label widths available, the divisor is zero or negative, so the
            // step falls back to 1s or to the cap.
            double avgDiffInSecOfPaintedTimePositions = visibleTimeDurationSeconds / (matchingTimeAreas-1);
            List<int> possibleTimeDiffs = new List<int>();

            // Candidate steps from 1 s to 5 h; the first one larger than the average step wins.
            possibleTimeDiffs.Add(1);
            possibleTimeDiffs.Add(2);
            possibleTimeDiffs.Add(5);
            possibleTimeDiffs.Add(10);
            possibleTimeDiffs.Add(30);
            possibleTimeDiffs.Add(60);
            possibleTimeDiffs.Add(60 * 2);
            possibleTimeDiffs.Add(60 * 5);
            possibleTimeDiffs.Add(60 * 10);
            possibleTimeDiffs.Add(60 * 30);
            possibleTimeDiffs.Add(60 * 60);
            possibleTimeDiffs.Add(60 * 60 * 2);
            possibleTimeDiffs.Add(60 * 60 * 5);

            int curNiceTimeDiff = 0;
            foreach (int timeDiff in possibleTimeDiffs)
            {
                if (avgDiffInSecOfPaintedTimePositions < timeDiff)
                {
                    curNiceTimeDiff = timeDiff;
                    break;
                }
            }

            // An average of 5 h or more finds no larger candidate and uses the 5-hour cap.
            if (curNiceTimeDiff == 0)
            {
                curNiceTimeDiff = 60 * 60 * 5;
            }


            // A left border at exact midnight is already aligned, so the search is skipped.
            long firstTime = (long)curveViewToPrint.LeftBorderTimeValue.TimeOfDay.TotalSeconds;
            int curSecDiff = 0;
            if (firstTime != 0)
            {
                // Moves forward one second at a time to the next time of day that is a multiple of
                // the step. Example: 08:17:00 is 29820 s; with a step of 1800 the next multiple is
                // 30600 (08:30), 780 s later.
                for (int i = 0; i <= visibleTimeDurationSeconds; i++)
                {
                    if (firstTime % curNiceTimeDiff == 0)
                    {
                        // If no multiple lies within the visible span, the offset stays 0 and the
                        // first tick is at the left border.
                        curSecDiff = i;
                        break;
                    }
                    firstTime++;
                }
            }

            DateTime curTimePoint = curveViewToPrint.LeftBorderTimeValue.AddSeconds(curSecDiff);
            do
            {
                // Pixel position in proportion to the span, truncated. Example: 6 h span, width
                // 480, offset 1800 s gives 40.
                int curPositionOnLine = (int)(curSecDiff * timeLineWidth / visibleTimeDurationSeconds);
                timeAxisToPrint.Add(curPositionOnLine, curTimePoint);
                curSecDiff += curNiceTimeDiff;
                curTimePoint = curveViewToPrint.LeftBorderTimeValue.AddSeconds(curSecDiff);
            } 
            while (curTimePoint < curveViewToPrint.RightBorderTimeValue);

            return timeAxisToPrint;
        }

        /// <summary>
        /// Prints the selected box plots first, then compliance, then pressure evaluation. Each
        /// part returns true when it has to move to the next sheet.
        /// </summary>
        private bool PrintStatistics(ref RectangleF paintRegion, Graphics g, float zoomFactor)
        {
            // Without statistic logs, box plots, compliance and evaluation are all skipped.
            if (_statisticLogs == null) { return false; }

            string nowString = string.Empty;
            List<DateTime> availableDays = _statisticLogs.GetAllDates();
            if (availableDays != null && availableDays.Count > 0)
            {
                // Sorted so the first and last entries give the date range shown on the tab.
                availableDays.Sort();
                nowString = availableDays[0].ToShortDateString() + " - " + availableDays[availableDays.Count - 1].ToShortDateString();
            }

            // The tab belongs to the box plots only; compliance and evaluation draw their own
            // tabs.
            if (!_tabStatAlreadyPrinted && _curStatisticSelection.Count > 0)
            {
                string tabName = TranslationProvider.GetTranslation(TranslationEntryId.HistogramsData);
                tabName = tabName + " - " + TranslationProvider.GetTranslation(TranslationEntryId.Days);
                paintRegion = PaintTab(paintRegion, g, zoomFactor, Resources.Ausdruck_Symbol_HistogrammDaten, tabName, nowString);
                _tabStatAlreadyPrinted = true;
            }

            // Walks the caller's list for order and checks the working copy, as PrintCurves does.
            foreach (DataName curStatisticSelection in _statisticSelection)
            {
                if (_curStatisticSelection.Contains(curStatisticSelection))
                {
                    RectangleF testRestPaintingRegion;
                    using (var fakeBitmap = new Bitmap(100, 100))
                    {
                        using (Graphics fakeGraphics = Graphics.FromImage(fakeBitmap))
                        {
                            // The trial uses the same available days and region as the real paint
                            // below.
                            testRestPaintingRegion = PaintStatistic(paintRegion, fakeGraphics, zoomFactor, curStatisticSelection, availableDays);
                        }
                    }
                    // A box plot may overrun by up to 40 units before it moves to the next sheet.
                    if (testRestPaintingRegion.Height > -40)
                    {
                        paintRegion = PaintStatistic(paintRegion, g, zoomFactor, curStatisticSelection, availableDays);
                        _curStatisticSelection.Remove(curStatisticSelection);
                    }
                    else
                    {
                        return true;
                    }
                }
            }

            // An overrun after the box plots sends compliance and evaluation to the next sheet.
            if(paintRegion.Height < 0) { return true; }

            if (_curComplianceSelection)
            {
                // Compliance comes before evaluation; if compliance moves to the next sheet,
                // evaluation waits as well.
                if (PrintCompliance(ref paintRegion, g, zoomFactor)) { return true; }
            }

            if (_curEvaluationSelection)
            {
                if (PrintEvaluation(ref paintRegion, g, zoomFactor)) { return true; }
            }
            return false;
        }

        /// <summary>
        /// Draws one box plot diagram with one column per day. The window is about 31 days around
        /// the selected day, plus a reference box for the 5/25/50/75/95 percentiles and the average
        /// legend.
        /// </summary>
        private RectangleF PaintStatistic(RectangleF paintRegion, Graphics g, float zoomFactor, DataName statisticName, List<DateTime> availableDays)
        {
            // Without days there is nothing to lay out, so the input region is returned unchanged.
            if (availableDays.Count == 0) { return paintRegion; }

            var headLineFont = new Font(EasySetTheme.SegoeUiSemiBold10.FontFamily,  EasySetTheme.SegoeUiSemiBold10.Size * zoomFactor,  EasySetTheme.SegoeUiSemiBold10.Style);
            var descriptionFont = new Font(EasySetTheme.SegoeUiSemiLight9.FontFamily,  EasySetTheme.SegoeUiSemiLight9.Size * zoomFactor,  EasySetTheme.SegoeUiSemiLight9.Style);

            // Fixed diagram height of 110 units (scaled).
            float diagramHeight = 110 * zoomFactor;

            float headlineTop   = paintRegion.Y + 10 * zoomFactor;

            // The label column is as wide as the widest selected statistic name, measured with
            // Graphics.MeasureString, and at least 140 units (scaled).
            float maxParaNameWidth = 0;
            foreach (DataName curPara in _statisticSelection)
            {
                float curWidth = maxParaNameWidth;
                if (curWidth < g.MeasureString(TranslationMapping.GetTranslation(curPara), headLineFont).Width)
                {
                    maxParaNameWidth = g.MeasureString(TranslationMapping.GetTranslation(curPara), headLineFont).Width;
                }
            }
            if (maxParaNameWidth < 140 * zoomFactor) { maxParaNameWidth = 140 * zoomFactor; }

            string diagramHeadline = TranslationMapping.GetTranslation(statisticName);
            g.DrawString(diagramHeadline, headLineFont, _printBrushBlack, paintRegion.Left, headlineTop);
            
            float curTextHeight    = headlineTop + TextRenderer.MeasureText(diagramHeadline, headLineFont).Height + 5 * zoomFactor;

            Unit? curStatisticUnit = _statisticLogs.GetUnit(statisticName);
            string curStatisticUnitText = TranslationMapping.GetTranslation(ParameterValueTransformation.GetCustomUnit(curStatisticUnit));
            // The bracketed unit is drawn only for a non-null unit.
            if (curStatisticUnit != null)
            {    
                g.DrawString("[" + curStatisticUnitText + "]", headLineFont, _printBrushBlack, paintRegion.Left, curTextHeight);    
            }

            curTextHeight += 10 * zoomFactor;
            // An empty unit text adds a fixed 20 units (scaled) instead of a measured text height.
            if(curStatisticUnitText != string.Empty)
            {
                curTextHeight += TextRenderer.MeasureText(curStatisticUnitText, headLineFont).Height;
            }
            else
            { 
                curTextHeight += 20 * zoomFactor;
            }

            float diagramRectLeftPosition = paintRegion.Left + maxParaNameWidth;
            float diagramRectRightPosition = paintRegion.Right;
            // A line under the label column marks the top of the diagram.
            g.DrawLine(_blackPen, paintRegion.Left, curTextHeight, diagramRectLeftPosition, curTextHeight);

            // The view's box plot provides the Y scale, the axis range and the drawing routine.
            BoxPlotView curBoxPlot               = _statisticView.GetBoxPlot(statisticName);
            SizeF numberStringLength        = g.MeasureString("0,0", descriptionFont);
            List<XyScaleValue> curBoxPlotYScale = curBoxPlot.GetScaleValues((int) diagramHeight, numberStringLength.Height);
            float calcStatisticTopPosition = curTextHeight;        
            float diagramBottomPosition    = calcStatisticTopPosition + diagramHeight;
            if (curBoxPlotYScale.Count > 0)
            {
                // The first and last scale coordinates mark the top and bottom of the box area.
                calcStatisticTopPosition           = curTextHeight + curBoxPlotYScale[0].XyAxisTextCoord;
                diagramBottomPosition = curTextHeight + curBoxPlotYScale[curBoxPlotYScale.Count - 1].XyAxisTextCoord;
            }

            g.DrawLine(_blackPen, diagramRectRightPosition, paintRegion.Y, diagramRectRightPosition, calcStatisticTopPosition);
            float diagramWidth = diagramRectRightPosition - diagramRectLeftPosition;

            // The rectangle spans from the region top to the fixed diagram height below the
            // headline and unit rows.
            var diagramRect = new RectangleF(diagramRectLeftPosition, paintRegion.Y, diagramWidth, curTextHeight + diagramHeight - paintRegion.Y);
            // Each day gets an 18-unit (scaled) column.
            float scalesLeftPositionXaxis = 18 * zoomFactor;
            float scaleMarkerLengthX      = 4  * zoomFactor;
            float distanceYlineNameNumber = 12 * zoomFactor;
            float scaleMarkerLengthY      = 9  * zoomFactor;

            foreach (XyScaleValue curXyScale in curBoxPlotYScale)
            {
                var xyScaleName      = g.MeasureString(curXyScale.XyAxisText, descriptionFont);
                int yScaleStringWidth = (int)xyScaleName.Width;
                // Labels are right-aligned left of the diagram, 12 units plus a 4-unit marker gap
                // away from it.
                g.DrawString(curXyScale.XyAxisText, descriptionFont, _printBrushBlack, new PointF(diagramRect.Left - distanceYlineNameNumber - yScaleStringWidth - scaleMarkerLengthX, curTextHeight + curXyScale.XyAxisTextCoord - numberStringLength.Height / 2));

                float posY = curTextHeight + curXyScale.XyAxisTextCoord;
                g.DrawLine(_blackPen, diagramRect.Left - distanceYlineNameNumber, posY, diagramRect.Right, posY);

                float dashValue = scalesLeftPositionXaxis / 2;
                System.Drawing.Pen dashedGridPen;
                using (Pen tempPen = new Pen(Color.Black, 1))
                {
                    // The dash length is half a day column.
                    tempPen.DashPattern = new[] { dashValue, dashValue };
                    dashedGridPen       = tempPen;

                    foreach (float curScaleCoordinationYaxis in curXyScale.XyAxisCoords)
                    {
                        posY = curTextHeight + curScaleCoordinationYaxis;
                        g.DrawLine(_blackPen, diagramRect.Left - scaleMarkerLengthY, posY, diagramRect.Left, posY);
                        // Dashed grid lines start a quarter day column inside the diagram.
                        g.DrawLine(dashedGridPen, diagramRect.Left + dashValue / 2, posY, diagramRect.Right, posY);
                    }
                    dashedGridPen.Dispose();
                }
            }

            DateTime firstDay           = availableDays[0];
            DateTime selectedDay        = _statisticView.SelectedDate;
            // Shows 15 days before the selected day when that much data exists. Near the end of
            // the data, the window starts 31 days before the last day, so the right edge is used.
            if (selectedDay.AddDays(-15) > availableDays[0])
            {
                firstDay = _statisticView.SelectedDate.AddDays(-15);
            }
            if (_statisticView.SelectedDate.AddDays(15) > availableDays.Last())
            {
                if (availableDays.Last().AddDays(-31)>availableDays[0])
                {
                    firstDay = availableDays.Last().AddDays(-31);
                }
            }
            float curLeft           = diagramRectLeftPosition;
            int   lastMonthPainted  = -1;
            DateTimeFormatInfo dateTimeInfo = CultureInfo.CurrentCulture.DateTimeFormat;
            // The day count depends on the width: a 560-unit diagram with 18-unit days gives 31
            // columns.
            while (curLeft + scalesLeftPositionXaxis < diagramRectRightPosition)
            {
                float halfScale = curLeft + scalesLeftPositionXaxis / 2;

                // Shortest weekday name of the current culture, above the two-digit day of month,
                // both centred in the column.
                string curDayOfWeekToPrint = dateTimeInfo.GetShortestDayName(firstDay.DayOfWeek);
                float dayOfWeekWidth       = g.MeasureString(curDayOfWeekToPrint, descriptionFont).Width;

                string curDayOfMonthToPrint = firstDay.Day.ToString("00");
                float dayOfMonthWidth       = g.MeasureString(curDayOfMonthToPrint, descriptionFont).Width;
                g.DrawString(curDayOfWeekToPrint, descriptionFont, _printBrushBlack, halfScale - dayOfWeekWidth / 2f, diagramRect.Top + 22 * zoomFactor);
                g.DrawString(curDayOfMonthToPrint, descriptionFont, _printBrushBlack, halfScale - dayOfMonthWidth / 2f, diagramRect.Top + 40 * zoomFactor);

                // A line runs through the centre of each day column down to the box area top.
                g.DrawLine(_blackPen, halfScale, curTextHeight, halfScale, calcStatisticTopPosition);

                if (lastMonthPainted != firstDay.Month)
                {
                    lastMonthPainted     = firstDay.Month;
                    string curMonthYear  = TranslationMapping.GetTranslation((EnumMonth) lastMonthPainted) + " " + firstDay.Year;
                    // The month label spans the remaining days of the month, cut off at the
                    // diagram edge.
                    float mothWidthLeft  = scalesLeftPositionXaxis * (DateTime.DaysInMonth(firstDay.Year, firstDay.Month) - firstDay.Day + 1);
                    float curScaleRightPosition = curLeft + mothWidthLeft;
                    if (curScaleRightPosition > diagramRectRightPosition)
                    {
                        curScaleRightPosition = diagramRectRightPosition;
                    }
                    PaintAutoEllipsisText(g, curMonthYear, descriptionFont, curLeft, curScaleRightPosition, diagramRect.Top + 4 * zoomFactor);
                    // A full-height line marks each month start, including the first column.
                    g.DrawLine(_blackPen, curLeft, paintRegion.Y, curLeft, calcStatisticTopPosition);
                }

                // Days without data get labels and lines but no box.
                if (availableDays.Contains(firstDay))
                {
                    DeviceLogs.Statistic.BoxPlot boxplotData = _statisticLogs.GetBoxPlot(firstDay, statisticName);
                    if (boxplotData != null)
                    {
                        var dataRec = new RectangleF(curLeft, calcStatisticTopPosition, scalesLeftPositionXaxis, diagramBottomPosition - calcStatisticTopPosition);
                        // The box is scaled to the axis labelling's start and end so all days
                        // share one scale.
                        curBoxPlot.DrawBoxPlot(g, boxplotData, dataRec, (double) curBoxPlot.NiceAxisLabeling.Start, (double) curBoxPlot.NiceAxisLabeling.End, StatisticsView.GetBoxPlotColor(statisticName));
                    }
                }

                curLeft  += scalesLeftPositionXaxis;
                firstDay = firstDay.AddDays(1);
            }

            // A reference box with fixed values 5, 25, 50, 75 and 95 on a 0..100 scale sits in the
            // label column to explain the percentile lines.
            DeviceLogs.Statistic.BoxPlot boxPlotInfoData = new DeviceLogs.Statistic.BoxPlot(5, 25, 50, 75, 95);
            var diagramPercentDescription = new RectangleF(paintRegion.Left + 5 * zoomFactor, curTextHeight + diagramHeight * 0.166f, scalesLeftPositionXaxis, diagramHeight * 0.660f);
            curBoxPlot.DrawBoxPlot(g, boxPlotInfoData, diagramPercentDescription, 0, 100, StatisticsView.GetBoxPlotColor(statisticName));

            var percentLines = new List<string> { "95% ", "75% ", TranslationProvider.GetTranslation(TranslationEntryId.MEDIAN_UPPER_CASE), "25% ", "5% " };
            // Five labels are spaced evenly from 5 % to 95 % of the reference box height.
            float percentLineStep = diagramPercentDescription.Height * 0.90f / 4;
            float percentLineTop = diagramPercentDescription.Top + diagramPercentDescription.Height * 0.05f - numberStringLength.Height / 2;
            foreach (string curPercentLine in percentLines)
            {
                g.DrawString(curPercentLine, descriptionFont, _printBrushBlack, diagramPercentDescription.Right + 5 * zoomFactor, percentLineTop);
                percentLineTop += percentLineStep;
            }

            // The legend line starts at the bottom of the diagram rectangle.
            curTextHeight = diagramRect.Bottom;

            string legendText = TranslationProvider.GetTranslation(TranslationEntryId.DESCRIPTION_Ues_LikeUeberSchrittZeit);
            string textDays = TranslationProvider.GetTranslation(TranslationEntryId.Days);

            SizeF tempSize = g.MeasureString(legendText, descriptionFont);
            g.DrawString(legendText, descriptionFont, _printBrushBlack,  diagramRectLeftPosition, curTextHeight);

            double leftAvg = 0;
            double medianAvg = 0;
            double rightAvg = 0;
            int allItems = 0;
            foreach (DateTime curDay in availableDays)
            {
                DeviceLogs.Statistic.BoxPlot curDayStatisticBoxPlot = _statisticLogs.GetBoxPlot(curDay, statisticName);
                if (curDayStatisticBoxPlot != null)
                {
                    // Averages the upper extreme, median and lower extreme over all days. They
                    // match the 95%, median and 5% legend entries in that order. With no days, all
                    // averages stay 0.
                    leftAvg += curDayStatisticBoxPlot.UpperExtreme;
                    medianAvg += curDayStatisticBoxPlot.Median;
                    rightAvg += curDayStatisticBoxPlot.LowerExtreme;
                    allItems++;
                }
            }
            if (allItems > 0)
            {
                leftAvg   /= allItems;
                medianAvg /= allItems;
                rightAvg  /= allItems;
            }
            var splitDecimalValues = new List<decimal>
                {
                    StatisticsView.ConvertUnitBasedValue(curStatisticUnit, (decimal) leftAvg),
                    StatisticsView.ConvertUnitBasedValue(curStatisticUnit,(decimal) medianAvg),
                    StatisticsView.ConvertUnitBasedValue(curStatisticUnit,(decimal) rightAvg)
                };

            // All three legend values use the largest number of decimal places, found after
            // rounding to 2 places, so they line up.
            ushort biggestDecimalPlaces = 0;
            foreach (var curStatisticValue in splitDecimalValues)
            {
                var tempBiggestDecimalPlaces = StatisticsView.GetDecimalPlaces(Math.Round(curStatisticValue, 2).RemoveTrailingZeros());
                if (tempBiggestDecimalPlaces > biggestDecimalPlaces)
                {
                    biggestDecimalPlaces = tempBiggestDecimalPlaces;
                }
            }

            var calculcatedStatisticsResults = new List<string>();
            foreach (decimal curResult in splitDecimalValues)
            {
                string decimalStringToPrint = StatisticsView.GetDecimalString(curResult, biggestDecimalPlaces) + " " +
                                              curStatisticUnitText;
                calculcatedStatisticsResults.Add(decimalStringToPrint);
            }

            // The X where the legend text ends; the three averages share the width to its right.
            float legendWidth = diagramRectLeftPosition + tempSize.Width;
            SizeF reiheSize;
            string reihe = percentLines[0] + " " + textDays + ": ";
            if (calculcatedStatisticsResults.Count > 0)
            {
                reihe += calculcatedStatisticsResults[0];
            }
            // Entries are centred at 1/6, 1/2 and 5/6 of that width. Example: legend end 300,
            // right edge 900: centres at 400, 600 and 800.
            float reiheLeftPosition = legendWidth + (diagramRectRightPosition - legendWidth) / 6f;
            reiheSize = g.MeasureString(reihe, descriptionFont);
            float legendEntryPosition = reiheLeftPosition - reiheSize.Width / 2f;
            g.DrawString(reihe, descriptionFont, _printBrushBlack,  legendEntryPosition, curTextHeight);

            // The middle entry uses the median label.
            reihe = percentLines[2] + " " + textDays + ": ";
            if (calculcatedStatisticsResults.Count > 1)
            {
                reihe += calculcatedStatisticsResults[1];
            }
            reiheLeftPosition = legendWidth + (diagramRectRightPosition - legendWidth) / 2f;
            reiheSize = g.MeasureString(reihe, descriptionFont);
            legendEntryPosition = reiheLeftPosition - reiheSize.Width / 2f;
            g.DrawString(reihe, descriptionFont, _printBrushBlack,  legendEntryPosition, curTextHeight);

            // The right entry uses the 5 % label, paired with the lower-extreme average.
            reihe = percentLines[4] + " " + textDays + ": ";
            if (calculcatedStatisticsResults.Count > 2)
            {
                reihe += calculcatedStatisticsResults[2];
            }
            reiheLeftPosition = diagramRectRightPosition - (diagramRectRightPosition - legendWidth) / 6f;
            reiheSize = g.MeasureString(reihe, descriptionFont);
            legendEntryPosition = reiheLeftPosition - reiheSize.Width / 2f;
            g.DrawString(reihe, descriptionFont, _printBrushBlack,  legendEntryPosition, curTextHeight);

            curTextHeight = curTextHeight + tempSize.Height + 5 * zoomFactor;
            using (Pen bold4Pen = new Pen(Color.Black, 2))
            {
                g.DrawLine(bold4Pen, paintRegion.Left, curTextHeight, paintRegion.Right, curTextHeight);
            }

            curTextHeight = curTextHeight + 15 * zoomFactor;

            return new RectangleF
            {
                X      = paintRegion.Left,
                Y      = curTextHeight,
                Height = paintRegion.Bottom - curTextHeight,
                Width  = paintRegion.Width
            };
        }

        /// <summary>
        /// Compliance is printed as one block. It moves to the next sheet if the trial overruns by
        /// more than 40 units.
        /// </summary>
        private bool PrintCompliance(ref RectangleF paintRegion, Graphics g, float zoomFactor)
        {           
            // No compliance log means compliance is skipped and the statistics stage can finish.
            if (_complianceLogs == null) { return false; }

            RectangleF testRestPaintingRegion;
            using (var fakeBitmap = new Bitmap(100, 100))
            {
                using (Graphics fakeGraphics = Graphics.FromImage(fakeBitmap))
                {
                    testRestPaintingRegion = PaintCompliance(paintRegion, fakeGraphics, zoomFactor);
                    // The trial paint set the tab flag, so it is reset here for the real paint to
                    // draw the tab.
                    _tabCompAlreadyPrinted = false;
                }
            }

            // Same 40-unit overrun allowance as box plots.
            if (testRestPaintingRegion.Height > -40)
            {
                paintRegion = PaintCompliance(paintRegion, g, zoomFactor);
                // Marks compliance as done for the session.
                _curComplianceSelection = false;
            }
            else
            {
                return true;
            }
            return paintRegion.Height < 0;
        }

        private RectangleF PaintCompliance(RectangleF paintRegion, Graphics g, float zoomFactor)
        {
            DateTime curComplianceDate = _complianceView.Date;
            // Tab text is the short date followed by 12:00 of that date in short time format.
            string nowString = curComplianceDate.ToShortDateString() + " - " + curComplianceDate.Date.AddHours(12).ToShortTimeString(); 
            // The tab appears only on the first paint after each reset.
            if (!_tabCompAlreadyPrinted)
            {
                string tabName = TranslationProvider.GetTranslation(TranslationEntryId.HistogramsData);
                tabName = tabName + " - " + TranslationProvider.GetTranslation(TranslationEntryId.ComplianceOfTheDay);
                paintRegion = PaintTab(paintRegion, g, zoomFactor, Resources.Ausdruck_Symbol_ComplianceDaten, tabName, nowString);
                _tabCompAlreadyPrinted = true;
            }

            float headlineTop = paintRegion.Y + 10 * zoomFactor;
            var complianceRect = new RectangleF
            {
                X = paintRegion.Left,
                Y = headlineTop,
                Height = paintRegion.Bottom - headlineTop,
                Width = paintRegion.Width
            };

            // The view draws into the region below the tab and returns the region left over.
            return _complianceView.DrawCompliances(g, complianceRect, FlowDirection.LeftToRight, zoomFactor, false);
        }

        private bool PrintEvaluation(ref RectangleF paintRegion, Graphics g, float zoomFactor)
        {           
            RectangleF testRestPaintingRegion;
            using (var fakeBitmap = new Bitmap(100, 100))
            {
                using (Graphics fakeGraphics = Graphics.FromImage(fakeBitmap))
                {
                    testRestPaintingRegion = PaintEvaluation(paintRegion, fakeGraphics, zoomFactor);
                    // The trial paint set the tab flag, so it is reset here for the real paint to
                    // draw the tab.
                    _tabEvaluationAlreadyPrinted = false;
                }
            }

            // Same 40-unit overrun allowance as compliance and box plots.
            if (testRestPaintingRegion.Height > -40)
            {
                paintRegion = PaintEvaluation(paintRegion, g, zoomFactor);
                // Marks evaluation as done for the session.
                _curEvaluationSelection = false;
            }
            else
            {
                return true;
            }
            return paintRegion.Height < 0;
        }

        private RectangleF PaintEvaluation(RectangleF paintRegion, Graphics g, float zoomFactor)
        {
            DateTime curComplianceDate = _evaluationView.Date;
            // Tab text is the short date followed by 12:00 of that date in short time format, as
            // for compliance.
            string nowString = curComplianceDate.ToShortDateString() + " - " + curComplianceDate.Date.AddHours(12).ToShortTimeString();
            if (!_tabEvaluationAlreadyPrinted)
            {
                string tabName = TranslationProvider.GetTranslation(TranslationEntryId.HistogramsData);
                tabName = tabName + " - " + TranslationProvider.GetTranslation(TranslationEntryId.DruckAufzeichnung);
                paintRegion = PaintTab(paintRegion, g, zoomFactor, Resources.Ausdruck_Symbol_PressEvaluation, tabName, nowString);
                _tabEvaluationAlreadyPrinted = true;
            }

            float headlineTop = paintRegion.Y + 10 * zoomFactor;
            var evaluationRect = new RectangleF
            {
                X = paintRegion.Left,
                Y = headlineTop,
                Height = paintRegion.Bottom - headlineTop,
                Width = paintRegion.Width
            };

            // The view draws its diagrams below the tab and returns the region left over.
            return _evaluationView.DrawDiagrams(g, evaluationRect, FlowDirection.LeftToRight, zoomFactor, true);
        }

        /// <summary>
        /// Draws the header: logo and version, optional customer logo, patient strip, and the
        /// device/serial/software bar. It then draws the footer with date and "page x of y".
        /// Returns the body region between them, inset by 30 units at the left, right and bottom.
        /// </summary>
        private RectangleF PrintHeadAndFeedLine(RectangleF paintRegion, Graphics graphics, float zoomFactor)
        {
            // Both fonts are disposed at the end of this method.
            var headlineFont = new Font(EasySetTheme.SegoeUiSemiBold11.FontFamily, EasySetTheme.SegoeUiSemiBold11.Size * zoomFactor, EasySetTheme.SegoeUiSemiBold11.Style);
            var descriptionFont = new Font(EasySetTheme.SegoeUiRegular9.FontFamily, EasySetTheme.SegoeUiRegular9.Size * zoomFactor, EasySetTheme.SegoeUiRegular9.Style);

            float pageLeft   = paintRegion.Left;
            float pageRight  = paintRegion.Right;
            float pageTop    = paintRegion.Top;
            float pageBottom = paintRegion.Bottom;

            Image easySetLogo = Resources.Ausdruck_easySET_Logo_mit_Schrift;
            // The header height equals the logo's height at a third of its pixel size times zoom:
            // a 270-pixel logo gives 90 units at zoom 1.
            float headHeight = easySetLogo.Height * zoomFactor / 3;
            // Because the header height equals the logo height, the vertical offset is 0 and the
            // logo sits at the page top.
            var easySETRect = new RectangleF(pageLeft, pageTop + (headHeight - (easySetLogo.Height) * zoomFactor / 3f) / 2, easySetLogo.Width * zoomFactor / 3f, easySetLogo.Height * zoomFactor / 3f);
            var sourceRectEasySet = new RectangleF(0, 0, easySetLogo.Width, easySetLogo.Height);
            graphics.DrawImage(easySetLogo, easySETRect, sourceRectEasySet, GraphicsUnit.Pixel);
            string easySetWithVersion = EasySetVersion.GetVersion();
            var easySetSize = (SizeF)TextRenderer.MeasureText(easySetWithVersion, descriptionFont);
            // The version text is bottom-aligned beside the logo, 5 units (scaled) above its lower
            // edge.
            graphics.DrawString(easySetWithVersion, descriptionFont, _printBrushBlack, easySETRect.Right, easySETRect.Bottom - easySetSize.Height - 5 * zoomFactor);

            var smallLogoSize = new SizeF(0, 0);
            if (_contentSelection != null && _contentSelection.Contains(PrintSelection.Logo))
            {    
                // The customer logo is drawn only when the Logo content selection is set,
                // right-aligned at the page edge.
                Image smallLogo = PictureHelper.LoadLogoImage();
                var smallLogoDestSize = new SizeF(smallLogo.Width * zoomFactor / 3f, smallLogo.Height * zoomFactor / 3f);
                
                smallLogoSize = new SizeF(smallLogoDestSize);
                // An oversized customer logo is scaled down to the header height, keeping its
                // aspect ratio.
                if(smallLogoDestSize.Height > headHeight)
                {
                    smallLogoSize.Height = headHeight;
                    // Example: a 600 x 300-pixel logo becomes 200 x 100 at zoom 1; with a header
                    // height of 90 it shrinks to 180 x 90.
                    smallLogoSize.Width = smallLogoSize.Height * smallLogoDestSize.Width / smallLogoDestSize.Height;
                }
                var sourceRectSmallLogo = new RectangleF(pageRight - smallLogoSize.Width, pageTop + (headHeight - (smallLogoSize.Height)) / 2, smallLogoSize.Width, smallLogoSize.Height);
                var sourceRectEasySetsmall = new RectangleF(0, 0, smallLogo.Width, smallLogo.Height);
                graphics.DrawImage(smallLogo, sourceRectSmallLogo, sourceRectEasySetsmall, GraphicsUnit.Pixel);
            }

            float patientHeadlineSpaceHeight = 50 * zoomFactor;
            // The patient strip is 50 units (scaled) tall and ends at the logo's bottom, starting
            // 5 units right of the version text.
            var patientHeadlineSpaceTopLeft = new PointF(easySETRect.Right + easySetSize.Width + 5 * zoomFactor, easySETRect.Bottom - patientHeadlineSpaceHeight);
            // It stretches up to the customer logo, or to the page edge when no logo is drawn.
            float patientHeadlineSpaceWidth = pageRight - smallLogoSize.Width - patientHeadlineSpaceTopLeft.X;
            var patientHeadlineSpace = new RectangleF(patientHeadlineSpaceTopLeft, new SizeF(patientHeadlineSpaceWidth, patientHeadlineSpaceHeight));
            PaintHeadlinePatientData(graphics, patientHeadlineSpace, zoomFactor);

            Image easySETHeadline = Resources.Ausdruck_Kopf_Hintergrund;
            var headlinePositionX = (int)pageLeft;
            var headlinePositionY = (int)(pageTop + headHeight + 10 * zoomFactor);
            var headlineBackgroundRect = new Rectangle(headlinePositionX, headlinePositionY, (int)(pageRight - pageLeft), (int)(easySETHeadline.Height * zoomFactor / 3f));
            using (var imageAttributes = new ImageAttributes())
            {
                // The band image is tiled and flipped to fill the page width.
                imageAttributes.SetWrapMode(WrapMode.TileFlipXY);
                graphics.DrawImage(easySETHeadline, headlineBackgroundRect, 0, 0, easySETHeadline.Width, easySETHeadline.Height, GraphicsUnit.Pixel, imageAttributes);
            }

            float height;
            if(_deviceIdentity != null) 
            { 
                string nameDeviceString     = TranslationProvider.GetTranslation(TranslationEntryId.device_text) + ":";
                var nameDeviceStringWidth   = (SizeF)TextRenderer.MeasureText(nameDeviceString, headlineFont);            
                string nameDevice           = _deviceIdentity.DeviceNameExtern;
                var nameDeviceWidth         = (SizeF)TextRenderer.MeasureText(nameDevice, headlineFont);
                string serialNumberString   = TranslationProvider.GetTranslation(TranslationEntryId.serial_number_text) + ":";
                var serialNumberStringWidth = (SizeF)TextRenderer.MeasureText(serialNumberString, headlineFont);
                string serialNumber         = _deviceIdentity.SerialNumber;
                var serialNumberWidth       = (SizeF)TextRenderer.MeasureText(serialNumber, headlineFont);
                string softwareString       = TranslationProvider.GetTranslation(TranslationEntryId.software_text) + ":";
                var softwareStringWidth     = (SizeF)TextRenderer.MeasureText(softwareString, headlineFont);

                string firmwareVersion;
                var tlvDeviceIdentity = _deviceIdentity as ITlvDeviceIdentity;
                if (tlvDeviceIdentity == null)
                {
                    // Non-TLV devices store firmware in thousandths. TLV devices supply their own
                    // version text.
                    float version   = _deviceIdentity.FirmwareVersion / 1000.0f;
                    firmwareVersion = version.ToString("0.000", CultureInfo.InvariantCulture);
                }
                else
                {
                    firmwareVersion = tlvDeviceIdentity.DistributionVersion;
                }

                var firmwareVersionWidth = (SizeF)TextRenderer.MeasureText(firmwareVersion, headlineFont);

                height = nameDeviceStringWidth.Height;
                if (nameDeviceWidth.Height > height) { height = nameDeviceWidth.Height; }
                if (serialNumberStringWidth.Height > height) { height = serialNumberStringWidth.Height; }
                if (serialNumberWidth.Height > height) { height = serialNumberWidth.Height; }
                if (softwareStringWidth.Height > height) { height = softwareStringWidth.Height; }
                if (firmwareVersionWidth.Height > height) { height = firmwareVersionWidth.Height; }

                // Text bottoms are aligned: each string is drawn at this line minus its own
                // height, and the band is centred on the tallest string.
                float deviceTextTop     = headlineBackgroundRect.Bottom - (headlineBackgroundRect.Height - height) / 2;
                float deviceTextLeft    = headlineBackgroundRect.X + 10 * zoomFactor;
                graphics.DrawString(nameDeviceString, headlineFont, _printBrushWhite, deviceTextLeft, deviceTextTop - nameDeviceStringWidth.Height);
                graphics.DrawString(nameDevice, headlineFont, _printBrushWhite, deviceTextLeft + nameDeviceStringWidth.Width, deviceTextTop - nameDeviceWidth.Height);

                // The serial number pair is centred horizontally in the band.
                deviceTextLeft = headlineBackgroundRect.X + (headlineBackgroundRect.Width - serialNumberStringWidth.Width - serialNumberWidth.Width) / 2;
                graphics.DrawString(serialNumberString, headlineFont, _printBrushWhite, deviceTextLeft, deviceTextTop - serialNumberStringWidth.Height);
                graphics.DrawString(serialNumber, headlineFont, _printBrushWhite, deviceTextLeft + serialNumberStringWidth.Width, deviceTextTop - serialNumberWidth.Height);

                // The software pair is right-aligned 10 units (scaled) from the band's right edge.
                deviceTextLeft = headlineBackgroundRect.Right - 10 * zoomFactor - softwareStringWidth.Width - firmwareVersionWidth.Width;
                graphics.DrawString(softwareString, headlineFont, _printBrushWhite, deviceTextLeft, deviceTextTop - softwareStringWidth.Height);
                graphics.DrawString(firmwareVersion, headlineFont, _printBrushWhite, deviceTextLeft + softwareStringWidth.Width, deviceTextTop - firmwareVersionWidth.Height);
            }

            string printingDateTimeString = TranslationProvider.GetTranslation(TranslationEntryId.date_text) + ":";
            var printingDateTimeWidth = (SizeF)TextRenderer.MeasureText(printingDateTimeString, descriptionFont);
            // The localised print date template is filled with the current short date and short
            // time.
            string printingTimeString = TranslationProvider.Replace(
                    TranslationProvider.GetTranslation(TranslationEntryId.DruckDatum),
                    new List<string> { DateTime.Now.ToShortDateString(), DateTime.Now.ToShortTimeString() }
                );
            var printingDateTimeStringWidth = (SizeF)TextRenderer.MeasureText(printingTimeString, descriptionFont);

            string pageNumberString = TranslationProvider.GetTranslation(TranslationEntryId.page_text) + ":";
            var pageNumberStringWidth = (SizeF)TextRenderer.MeasureText(pageNumberString, descriptionFont);
            // The total page count is only known after a full session has run, so preview and
            // print show the count from the last completed session.
            string printingPageNumberString = TranslationProvider.Replace(TranslationProvider.GetTranslation(TranslationEntryId.DruckSeite),
                                                                          new List<string>
                                                                              {
                                                                                  _curPrintingPageNumber.ToString(),
                                                                                  _maxPrintingPageNumber.ToString()
                                                                              });

            var printingPageNumberStringWidth = (SizeF)TextRenderer.MeasureText(printingPageNumberString, descriptionFont);

            height = printingDateTimeWidth.Height;
            if (printingDateTimeStringWidth.Height > height) { height = printingDateTimeStringWidth.Height; }
            if (pageNumberStringWidth.Height > height) { height = pageNumberStringWidth.Height; }
            if (printingPageNumberStringWidth.Height > height) { height = printingPageNumberStringWidth.Height; }

            // Footer text is bottom-aligned to the bottom of the page region.
            float descriptionTextTop    = pageBottom;
            float descriptionTextLeft   = headlineBackgroundRect.X + 10 * zoomFactor;
            graphics.DrawString(printingDateTimeString, descriptionFont, _printBrushBlack, descriptionTextLeft, descriptionTextTop - printingDateTimeWidth.Height);
            graphics.DrawString(printingTimeString, descriptionFont, _printBrushBlack, descriptionTextLeft + printingDateTimeWidth.Width, descriptionTextTop - printingDateTimeStringWidth.Height);

            descriptionTextLeft     = headlineBackgroundRect.Right - 10 * zoomFactor - pageNumberStringWidth.Width - printingPageNumberStringWidth.Width;
            graphics.DrawString(pageNumberString, descriptionFont, _printBrushBlack, descriptionTextLeft, descriptionTextTop - pageNumberStringWidth.Height);
            graphics.DrawString(printingPageNumberString, descriptionFont, _printBrushBlack, descriptionTextLeft + pageNumberStringWidth.Width, descriptionTextTop - printingPageNumberStringWidth.Height);

            // The separator above the footer sits 10 units (scaled) above its tallest text.
            float topLineForFreePageSpace = pageBottom - height - 10 * zoomFactor;
            graphics.DrawLine(_blackPen, (int)pageLeft, (int)topLineForFreePageSpace, (int)pageRight, (int)topLineForFreePageSpace);

            headlineFont.Dispose();
            descriptionFont.Dispose();

            // The body is inset 30 units (scaled) on the left.
            float curPageLeft = pageLeft + 30 * zoomFactor;

            float curPageTop    = headlineBackgroundRect.Bottom + 20 * zoomFactor;
            
            // The body starts 20 units below the device band and ends 30 units above the footer
            // separator; its width leaves 30 units on the right.
            return new RectangleF
            {
                X = curPageLeft,
                Y = curPageTop,
                Height = topLineForFreePageSpace - curPageTop - 30 * zoomFactor,
                Width = pageRight - curPageLeft - 30 * zoomFactor
            };
        }

        /// <summary>
        /// The header patient strip lists only name, ID and birthday. It is drawn only if the
        /// arrangement has a patient category.
        /// </summary>
        private void PaintHeadlinePatientData(Graphics g, RectangleF patientHeadlineSpace, float zoomFactor)
        {
            var paraFont = new Font(EasySetTheme.SegoeUiSemiLight9.FontFamily, 
                                    EasySetTheme.SegoeUiSemiLight9.Size * zoomFactor, 
                                    EasySetTheme.SegoeUiSemiLight9.Style);
            
            var relevantPara = new List<DataName>();
            // The three header fields are added once for each patient category in the arrangement.
            foreach (ParameterCategory curCategory in _parameterArrangement.ParameterCategories)
            {
                if (curCategory.Id == ParameterCategoryName.ParameterPatient)
                {
                    relevantPara.Add(DataName.Patient_FirstName);
                    relevantPara.Add(DataName.Patient_Id);
                    relevantPara.Add(DataName.Patient_Birthday);
                }
            }

            if (relevantPara.Count > 0)
            {
                // A vertical line separates the strip from the version text.
                g.DrawLine(_blackPen, (int)patientHeadlineSpace.Left, (int)patientHeadlineSpace.Top, (int)patientHeadlineSpace.Left, (int)patientHeadlineSpace.Bottom);
                // No stretching, so values start right after the longest label; labels get a
                // colon.
                PaintPatientDataColumn(relevantPara, g, paraFont, patientHeadlineSpace.Width,new PointF(patientHeadlineSpace.X + 3 * zoomFactor, patientHeadlineSpace.Y), false, true);
            }
        }

        /// <summary>
        /// Draws a section tab at least 300 units wide, grown to fit the icon, name and extra text.
        /// Returns the region below the tab.
        /// </summary>
        private RectangleF PaintTab(RectangleF paintRegion, Graphics g, float zoomFactor, Image icon, string tabName, string additionalText)
        {
            var nameFont = new Font(EasySetTheme.SegoeUiRegular13.FontFamily, EasySetTheme.SegoeUiRegular13.Size * zoomFactor, EasySetTheme.SegoeUiRegular13.Style);
            var tabTextTextFont = new Font(EasySetTheme.SegoeUiRegular9.FontFamily, EasySetTheme.SegoeUiRegular9.Size * zoomFactor, EasySetTheme.SegoeUiRegular9.Style);

            // The tab begins 15 units (scaled) below the region top.
            float tabTop = paintRegion.Y + 15 * zoomFactor;

            Image tabLeftImage = Resources.Ausdruck_Reiter_Hintergrund_Left;
            Image tabRightImage = Resources.Ausdruck_Reiter_Hintergrund_Right;
            Image tabMiddleImage = Resources.Ausdruck_Reiter_Hintergrund;

            var tabNameSize     = (SizeF) TextRenderer.MeasureText(tabName, nameFont);
            var extraTextSize   = (SizeF) TextRenderer.MeasureText(additionalText, tabTextTextFont);

            // All three tab images take the middle image's height so the pieces line up.
            var tabLeftRect = new Rectangle((int) paintRegion.X,
                                            (int)tabTop,
                                            (int) (tabLeftImage.Width  * zoomFactor / 3.0f) ,
                                            (int)(tabMiddleImage.Height * zoomFactor / 3.0f));
            var tabLeftSourceRect = new Rectangle(0,
                                                  0,
                                                  tabLeftImage.Width,
                                                  tabLeftImage.Height);
            g.DrawImage(tabLeftImage, tabLeftRect, tabLeftSourceRect ,GraphicsUnit.Pixel);          

            
            // Width is the name plus extra text plus the scaled icon plus a fixed 30, and at least
            // 300 units (scaled).
            float neededWidth = tabNameSize.Width + extraTextSize.Width + (icon.Width * zoomFactor / 3.0f) + 30;
            if (neededWidth < 300 * zoomFactor) { neededWidth = 300 * zoomFactor; }
            var tabMiddleRect = new Rectangle(tabLeftRect.Right,
                                              (int)tabTop,
                                              (int)neededWidth,
                                              (int)(tabMiddleImage.Height * zoomFactor / 3.0f));
            using (var imageAttributes = new ImageAttributes())
            {
                imageAttributes.SetWrapMode(WrapMode.TileFlipXY);
                // The middle piece is tiled and flipped to fill the width the text needs.
                g.DrawImage(tabMiddleImage, tabMiddleRect, 0, 0, tabMiddleImage.Width, tabMiddleImage.Height, GraphicsUnit.Pixel, imageAttributes);
            }

            var tabRightRect = new Rectangle(tabMiddleRect.Right,
                                             (int) tabTop,
                                             (int) (tabRightImage.Width * zoomFactor /  3.0f),
                                             (int) (tabMiddleImage.Height * zoomFactor /  3.0f));
            var tabRightSourceRect = new Rectangle(0,0,tabRightImage.Width,tabRightImage.Height);
            g.DrawImage(tabRightImage, tabRightRect, tabRightSourceRect, GraphicsUnit.Pixel);

            // A line along the tab's bottom runs the full region width.
            g.DrawLine(_blackPen, (int) paintRegion.Left, tabRightRect.Bottom, paintRegion.Right, tabRightRect.Bottom);

            // The icon sits 10 units in from the region's left and is centred on the tab's height.
            var tabIconRect = new RectangleF(paintRegion.X + 10 * zoomFactor,
                                                  tabTop + (tabMiddleRect.Height - icon.Height * zoomFactor / 3.0f) / 2,
                                                  icon.Width  * zoomFactor / 3.0f,
                                                  icon.Height * zoomFactor / 3.0f);
            var tabIconSourceRect = new RectangleF(0, 0, icon.Width, icon.Height);
            g.DrawImage(icon, tabIconRect, tabIconSourceRect, GraphicsUnit.Pixel);

            float tabTextTop  = tabMiddleRect.Bottom - (tabMiddleRect.Height - tabNameSize.Height)/2f;
            // The name is white, 10 units right of the icon, and raised 23 units (scaled) from its
            // centred position.
            g.DrawString(tabName, nameFont, _printBrushWhite, tabIconRect.Right + 10 * zoomFactor, tabTextTop - 23 * zoomFactor);
            
            // The extra text, such as a date range, follows the name.
            if(additionalText != string.Empty) { g.DrawString(additionalText, tabTextTextFont, _printBrushWhite, tabIconRect.Right + tabNameSize.Width + 10 * zoomFactor, tabTextTop - 18 * zoomFactor); }

            // Content continues 10 units (scaled) below the tab.
            float restPrintheight = tabRightRect.Bottom + 10 * zoomFactor;
            return new RectangleF
            {
                X      = paintRegion.Left,
                Y      = restPrintheight,
                Height = paintRegion.Bottom - restPrintheight,
                Width  = paintRegion.Width
            };
        }

        /// <summary>
        /// Centres the text between the borders. If it is too wide, it starts at the left border
        /// and is trimmed with an ellipsis.
        /// </summary>
        private void PaintAutoEllipsisText(Graphics g, string curText, Font curFont,  float leftBorder, float rightBorder, float yPosText)
        {
            var stringFormat      = new StringFormat { Trimming = StringTrimming.EllipsisCharacter, LineAlignment = StringAlignment.Near, Alignment = StringAlignment.Near };
            SizeF textSize        = TextRenderer.MeasureText(curText, curFont);
            float testLineWidth   = rightBorder - leftBorder;
            // Example: borders 100 and 300 with an 80-wide text put it at 160; a 250-wide text
            // gives 75, so it starts at 100 and is trimmed to 200.
            float dateStringLeft  = leftBorder + (testLineWidth - textSize.Width) / 2.0f;
            if (dateStringLeft < leftBorder) { dateStringLeft = leftBorder; }
            // The layout rectangle is as wide as the border span, which is what makes the ellipsis
            // trimming apply.
            g.DrawString(curText, curFont, _printBrushBlack, new RectangleF(dateStringLeft, yPosText,testLineWidth, textSize.Height), stringFormat);
        }
	}
}
