/*
 * Builds a vertical stack of parameter editing controls, one or more per parameter, and lines them
 * up to common widths. The first constructor turns each parameter id into a control kind through a
 * switch (text box, combo, radio group, date or time pickers with an optional reset button, icon,
 * serial number, info label). The second constructor builds read-only info labels from a
 * dictionary of values. Every added control docks to the top and is brought to the front, so
 * controls stack top to bottom in the order they are added. RefreshLayout measures the name, data
 * and other widths over all children, then writes shared widths and label limits back into them
 * and sets this control's MinimumSize.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DomainModel;
using easySET.LookupTablesXml;
using easySET.Views.ParameterViews.ParameterControls;
using ExchangeData.Enums;
using ExchangeData.Objects;
using DorneMex.LayoutControls;
using Parameter = easySET.LookupTablesXml.Parameter;

namespace easySET.Views.ParameterViews.ParameterViewLayoutControls
{
  public class ParameterContainer : UserControl, IParameterContainer
  {
    /// <summary>
    /// Null when built from the dictionary constructor; only the parameter-list path reads it,
    /// including the firmware check.
    /// </summary>
    private readonly IDomainModel _deviceModel;
    /// <summary>
    /// Widest parameter name found by RefreshLayout, which writes the field directly and so skips
    /// the refresh that the setter triggers.
    /// </summary>
    private int _maxParameterNameWidth;

    /// <summary>
    /// True when every IParameterControl child has a fixed width, and also when there are no such
    /// children at all.
    /// </summary>
    public bool IsNonResizable { get; private set; }

    public int MaxParameterNameWidth
    {
      get
      {
        return this._maxParameterNameWidth;
      }
      set
      {
        this._maxParameterNameWidth = value;
        // Setting a new width makes every child redraw its content.
        this.RefreshAllContent();
      }
    }

    /// <summary>
    /// Recounted from the children on each read and never cached.
    /// </summary>
    public int CountOfChangedParameters
    {
      get
      {
        return this.GetCountOfChangedParameters();
      }
    }

    /// <summary>
    /// Not assigned anywhere in this class.
    /// </summary>
    public Size PreferredContainerSize { get; set; }

    /// <summary>
    /// The model must be stored before Init because every Add method on this path receives it;
    /// CheckForFixedWidth must come after Init because it inspects the controls Init created.
    /// </summary>
    public ParameterContainer(IEnumerable<Parameter> parameters, IDomainModel deviceModel)
    {
      this.InitializeComponent();
      this._deviceModel = deviceModel;
      this.Init(parameters);
      this.CheckForFixedWidth();
    }

    /// <summary>
    /// No device model exists on this path, so _deviceModel stays null and only value labels are
    /// built.
    /// </summary>
    public ParameterContainer(Dictionary<DataName, Data> parameters)
    {
      this.InitializeComponent();
      this.Init(parameters);
      this.CheckForFixedWidth();
    }

    private void Init(IEnumerable<Parameter> parameters)
    {
      this.SuspendLayout();

      foreach (Parameter curParameter in parameters)
      {
        switch (curParameter.Id)
        {
          #region Case von Info
          // Shown as a read-only info label.
          case DataName.NodeDescription:
            this.AddLabelControl(curParameter.Id, this._deviceModel);
            break;
          #endregion

          #region Case von Info-RadioGroup
          // Radio group with the default top-down layout.
          case DataName.ExecutionProgramState:
            this.AddRadioGroupControl(curParameter.Id, this._deviceModel);
            break;
          #endregion

          #region Case Text-Felder
          case DataName.CircuitName:
          case DataName.DataPreProcessingName1N:
          case DataName.DataPreProcessingName2N:
          case DataName.DataPreProcessingName3N:
          case DataName.DataSetName1:
          case DataName.DataSetName2:
          case DataName.DataSetName3:
          case DataName.DataSetName4:
          case DataName.ParameterSetName1:
          case DataName.ParameterSetName2:
          case DataName.ParameterSetName3:
          case DataName.ParameterSetName4:
          case DataName.RowFilterName1:
          case DataName.PatientId:
          case DataName.FirstName:
          case DataName.LastName:
            this.AddTextBoxControl(curParameter.Id, this._deviceModel, Position.Left);
            break;
          #endregion

          case DataName.DeviceSerialNumber:
            this.AddSerialNumberControl(curParameter.Id, this._deviceModel, Position.Left);
            break;

          #region Case RadioGroup-Felder
          // Uses the parameter's own flow direction; LeftToRight gives a horizontal group.
          case DataName.TypeOfRadiation:
            this.AddRadioGroupControl(curParameter.Id, this._deviceModel, curParameter.FlowDirection);
            break;
          #endregion

          #region Case von Date
          // Date-only picker with the unit hidden.
          case DataName.DateTime:
          case DataName.Birthday:
            this.AddDateTimePicker(curParameter.Id, this._deviceModel, ParameterStyle.Date, showUnit: false);
            break;
          #endregion

          #region Case von DateTime
          // One picker per configured style, or a single default picker when there are none,
          // followed by a reset button placed below the pickers.
          case DataName.FirmwareDateTime:
            // es soll aber sowohl die Zeit, als auch das Datum geändert werden können
            // deshalb erzeugen wir zuerst das TimePicker-Steuerelement...
            if (curParameter.ParameterStyles.Count > 0)
            {
              foreach (var style in curParameter.ParameterStyles)
              {
                this.AddDateTimePicker(curParameter.Id, this._deviceModel, style);
              }
            }

            else
            {
              this.AddDateTimePicker(curParameter.Id, this._deviceModel, ParameterStyle.Default);
            }

            //... und fügen noch den Button zum Löschen hinzu
            this.AddDateTimeResetButton(curParameter.Id, this._deviceModel);
            break;
          #endregion

          #region Case weitere Text-Felder
          case DataName.DeviceLocation:
          case DataName.InfoText1:
          case DataName.InfoText2:
          case DataName.InfoText3:
          case DataName.InfoText4:
          case DataName.OperatorName1:
          case DataName.OperatorName2:
          case DataName.UserDefinedText1:
          case DataName.UserDefinedText2:
          case DataName.UserDefinedText3:
          case DataName.UserDefinedText4:
          case DataName.UserDefinedText5:
          case DataName.UserDefinedText6:
          case DataName.DeviceDescription:
          case DataName.ServiceNote:
          case DataName.NoteText1:
          case DataName.NoteText2:
          case DataName.NoteText3:
            this.AddTextBoxControl(curParameter.Id, this._deviceModel, Position.Left);
            break;
          #endregion

          #region Case von Icon
          case DataName.DeviceIcon:
            this.AddIconControl(curParameter.Id, this._deviceModel);
            break;
          #endregion

          #region Case von DateTime ohne Löschen
          // Same picker logic as FirmwareDateTime but with no reset button.
          case DataName.NextServiceDateTime:
            if (curParameter.ParameterStyles.Count > 0)
            {
              foreach (var style in curParameter.ParameterStyles)
              {
                this.AddDateTimePicker(curParameter.Id, this._deviceModel, style);
              }
            }
            else
            {
              this.AddDateTimePicker(curParameter.Id, this._deviceModel, ParameterStyle.Default);
            }
            break;
          #endregion

          #region Combos erst ab Firmware 2.3
          case DataName.ExtendedSetting1:
          case DataName.ExtendedSetting2:
          case DataName.ExtendedSetting3:
          case DataName.ExtendedSetting4:
            // Only firmware 2.3 or later gets these combos; on 2.2, for example, nothing is added
            // for these ids.
            if (this._deviceModel.DeviceIdentity.FirmwareVersion >= 2.3)
            {
              this.AddComboControl(curParameter.Id, this._deviceModel);
            }
            break;
          #endregion

          #region Tempolösung: darf am GT nicht anzeigen
          // These ids produce no control at all.
          case DataName.SensorID: // Tempolösung: darf am GT nicht anzeigen
          case DataName.DetectorMonitoringCntMax: // Tempolösung: darf am GT nicht anzeigen
          case DataName.DetectorMonitoringCntMin: // Tempolösung: darf am GT nicht anzeigen
            break;
          #endregion

          // Any id not listed above becomes a combo with units.
          default:
            // bei allen anderen Parametern handelt es sich um Combos mit Einheiten.
            this.AddComboControl(curParameter.Id, this._deviceModel);
            break;
        }
      }

      this.ResumeLayout();
    }

    private void Init(Dictionary<DataName, Data> parameters)
    {
      this.SuspendLayout();

      // One label per key, in the dictionary's enumeration order.
      foreach (DataName curParameter in parameters.Keys)
      {
        this.AddLabelControl(curParameter, parameters[curParameter]);
      }

      this.ResumeLayout();
    }

    #region Methoden die die einzelnen Steuerelemente anlegen

    private void AddLabelControl(DataName curParameterId, IDomainModel curDomainModel)
    {
      // The label is bound to the live device model.
      ParameterInfo curControl = new ParameterInfo(curParameterId, curDomainModel);
      this.Controls.Add(curControl);
      curControl.Dock = DockStyle.Top;
      curControl.BringToFront();
    }

    private void AddLabelControl(DataName curParameterId, Data curData)
    {
      // The label shows a fixed Data value, not the model.
      ParameterInfo curControl = new ParameterInfo(curParameterId, curData);
      this.Controls.Add(curControl);
      curControl.Dock = DockStyle.Top;
      curControl.BringToFront();
    }

    private void AddRadioGroupControl(DataName curParameterId, IDomainModel curDomainModel, FlowDirection curParameterFlowDirection = FlowDirection.TopDown)
    {
      // Every flow direction except LeftToRight gives the vertical layout.
      ParameterRadioGroup curControl = new ParameterRadioGroup(curParameterId, curDomainModel)
      {
        TopDownAlignment = curParameterFlowDirection != FlowDirection.LeftToRight,
      };
      this.Controls.Add(curControl);
      curControl.Dock = DockStyle.Top;
      curControl.BringToFront();
    }

    private void AddComboControl(DataName curParameterId, IDomainModel curDomainModel)
    {
      ParameterCombo curControl = new ParameterCombo(curParameterId, curDomainModel, false);
      // A combo that is not connected to the model is dropped and never added.
      if (curControl.IsConnectedToModel == false)
      {
        return;
      }
      // The container is refreshed while the combo is visible, then the combo's own visibility is
      // restored, so a combo that started hidden stays hidden.
      var oldVisibilityState = curControl.Visible;
      curControl.Visible = true;
      this.Controls.Add(curControl);
      curControl.Dock = DockStyle.Top;
      curControl.BringToFront();
      this.Refresh();
      curControl.Visible = oldVisibilityState;
    }

    private void AddTextBoxControl(DataName curParameterId, IDomainModel curDomainModel, Position namePosition)
    {
      ParameterTextBox curControl = new ParameterTextBox(curParameterId, curDomainModel, namePosition);
      this.Controls.Add(curControl);
      curControl.Dock = DockStyle.Top;
      curControl.BringToFront();
    }

    private void AddIconControl(DataName curParameterId, IDomainModel curDomainModel)
    {
      ParameterIcon curControl = new ParameterIcon(curParameterId, curDomainModel);
      this.Controls.Add(curControl);
      curControl.Dock = DockStyle.Top;
      curControl.BringToFront();
    }

    private void AddSerialNumberControl(DataName curParameterId, IDomainModel curDomainModel, Position namePosition)
    {
      ParameterSerialNumber curControl = new ParameterSerialNumber(curParameterId, curDomainModel, namePosition);
      this.Controls.Add(curControl);
      curControl.Dock = DockStyle.Top;
      curControl.BringToFront();
    }

    private void AddDateTimePicker(DataName curParameterId, IDomainModel deviceModel, ParameterStyle styleName, bool showUnit = true)
    {
      // Date, Time and TimeWithoutSecond map one to one; any other style, Default included, uses
      // the built-in picker style.
      DorneMex.LayoutControls.QuatenoDateTimePicker.DateTimePickerStyle curStyle = DorneMex.LayoutControls.QuatenoDateTimePicker.DateTimePickerStyle.DefaultBuildIn;
      switch (styleName)
      {
        case ParameterStyle.Date:
          curStyle = DorneMex.LayoutControls.QuatenoDateTimePicker.DateTimePickerStyle.Date;
          break;
        case ParameterStyle.Time:
          curStyle = DorneMex.LayoutControls.QuatenoDateTimePicker.DateTimePickerStyle.Time;
          break;
        case ParameterStyle.TimeWithoutSecond:
          curStyle = DorneMex.LayoutControls.QuatenoDateTimePicker.DateTimePickerStyle.TimeWithoutSecond;
          break;
        default:
          curStyle = DorneMex.LayoutControls.QuatenoDateTimePicker.DateTimePickerStyle.DefaultBuildIn;
          break;
      }
      ParameterDateTime curControl = new ParameterDateTime(curParameterId, deviceModel, curStyle, showUnit);

      this.Controls.Add(curControl);
      curControl.Dock = DockStyle.Top;
      curControl.BringToFront();
    }

    /// <summary>
    /// Adds the reset button for the date/time pickers added just before it.
    /// </summary>
    private void AddDateTimeResetButton(DataName curParameterId, IDomainModel deviceModel)
    {
      ParameterDateTimeResetButton curControl = new ParameterDateTimeResetButton(curParameterId, deviceModel);
      this.Controls.Add(curControl);
      curControl.Dock = DockStyle.Top;
      curControl.BringToFront();
    }
    #endregion

    private void CheckForFixedWidth()
    {
      bool allControlsHaveFixedWidth = true;
      // Children that are not IParameterControl are ignored and do not affect the result.
      foreach (Control curControl in this.Controls)
      {
        IParameterControl curParameterControl = curControl as IParameterControl;
        if (curParameterControl != null && !curParameterControl.IsWidthFixed)
        {
          allControlsHaveFixedWidth = false;
        }
      }
      this.IsNonResizable = allControlsHaveFixedWidth;
    }

    private int GetCountOfChangedParameters()
    {
      // Counts only children that implement IParameterControl and report a change.
      return this.Controls.OfType<IParameterControl>().Count(curIParaControl => curIParaControl.ParameterChanged);
    }

    #region Interface-Member

    /// <summary>
    /// Each child gets the whole dictionary and finds its own entry.
    /// </summary>
    public void SetParameterChanges(Dictionary<DataName, Data> newParameterValues)
    {
      foreach (Control curContolChild in this.Controls)
      {
        IParameterControl curIParameterControl = curContolChild as IParameterControl;
        if (curIParameterControl != null)
        {
          curIParameterControl.CheckForChangesAndUpdate(newParameterValues);
        }
      }
    }
    /// <summary>
    /// Only children that implement IParameterControl reload their content.
    /// </summary>
    public void RefreshAllContent()
    {
      foreach (Control curContolChild in this.Controls)
      {
        IParameterControl curIParameterControl = curContolChild as IParameterControl;
        if (curIParameterControl != null)
        {
          curIParameterControl.RefreshContent();
        }
      }
    }

    /// <summary>
    /// Aktualisiert die Parameter die eingelesen worden.
    /// Alle Parameter haben gleichmässigen Abstand und die Textfelder haben alle die gleiche Breite).
    /// </summary>
    public void RefreshLayout()
    {
      // The first pass only gathers maximum widths; the second pass writes them back into the
      // children.
      int nameWidthMax = 0;
      int maxWidthOfDataControl = 0;
      int maxWidthOfOtherControl = 0;
      int curHeightOfPanel = 0;
      // Reset to 0 so the widest name can get smaller when longer names are gone.
      this._maxParameterNameWidth = 0;


      // Stays true only when no child places its name on the left.
      bool nameWithBottomStyle = true;

      foreach (Control curControl in this.Controls)
      {
        IParameterControl curIParaControl = curControl as IParameterControl;
        if (curIParaControl != null)
        {
          // Maximale Feldgröße eines Parameter ermitteln...
          if (this._maxParameterNameWidth < curIParaControl.NameSize.Width)
          {
            this._maxParameterNameWidth = curIParaControl.NameSize.Width;
          }
          // ...grössen neu gesetzt
          if (maxWidthOfDataControl < curIParaControl.DataControlSize.Width)
          {
            maxWidthOfDataControl = curIParaControl.DataControlSize.Width;
          }
          // ...grössen neu gesetzt
          if (maxWidthOfOtherControl < curIParaControl.OtherControlsSize.Width)
          {
            maxWidthOfOtherControl = curIParaControl.OtherControlsSize.Width;
          }

          if (curIParaControl.NamePosition == Position.Left)
          {
            nameWithBottomStyle = false;
          }
        }
      }

      int allParameterWidth = 0;

      if (nameWithBottomStyle == true)
      {
        // Names below the data: width = max(name/2, data) + other. Example: name 200, data 80,
        // other 30 gives 100 > 80, so 130.
        if (this._maxParameterNameWidth / 2 > maxWidthOfDataControl)
        {
          allParameterWidth = (this._maxParameterNameWidth / 2) + maxWidthOfOtherControl;
        }
        else
        {
          allParameterWidth = (maxWidthOfDataControl + maxWidthOfOtherControl);
        }
      }
      else
      {
        // Names on the left: the same figures give 100 + 80 + 30 = 210.
        allParameterWidth = (this._maxParameterNameWidth / 2) + maxWidthOfDataControl + maxWidthOfOtherControl;
      }

      // Alle Steuerelemente auf die gleiche Breite einstellen
      foreach (Control curControl in this.Controls)
      {
        // Every child, reset buttons included, gets the same width.
        curControl.Width = allParameterWidth;

        // abhängig von der Position des Namens wird die Namensbreite neu gesetzt.
        IParameterControl curIParaControl = curControl as IParameterControl;

        ParameterDateTimeResetButton dateTimeResetButton = curControl as ParameterDateTimeResetButton;

        if (curIParaControl != null)
        {
          // Left names get the full widest-name width and bottom names get 0; any other position
          // keeps its current value.
          switch (curIParaControl.NamePosition)
          {
            case Position.Left:
              curIParaControl.MaxLabelWidth = this._maxParameterNameWidth;
              break;

            case Position.Bottom:
              curIParaControl.MaxLabelWidth = 0;
              break;
          }
          // Half the widest name, e.g. 100 for 200.
          curIParaControl.MinLabelWidth = this._maxParameterNameWidth / 2;
          curIParaControl.MinDataControlWidth = maxWidthOfDataControl;
          // Only visible controls add to the panel height.
          if (curIParaControl.IsVisible)
          {
            curHeightOfPanel += curControl.Height;
          }

          // Keeps each child's own height and widens only its width to the shared maximum.
          curIParaControl.OtherControlsSize = new Size(maxWidthOfOtherControl, curIParaControl.OtherControlsSize.Height);
        }
        else if (dateTimeResetButton != null)
        {
          // Reset buttons are not parameter controls but still add their height when visible.
          if (dateTimeResetButton.IsVisible)
          {
            curHeightOfPanel += curControl.Height;
          }
        }
      }

      // die Gesamtbreite des Panels wird gesetzt
      this.MinimumSize = new Size(allParameterWidth, curHeightOfPanel + 10);
    }

    #endregion

    #region Vom Designer generiert

    /// <summary> 
    /// Erforderliche Designervariable.
    /// </summary>
    private System.ComponentModel.IContainer components;

    /// <summary> 
    /// Die verwendeten Ressourcen bereinigen.
    /// </summary>
    /// <param name="disposing">True, wenn verwaltete Ressourcen gelöscht werden sollen; andernfalls False.</param>
    protected override void Dispose(bool disposing)
    {
      if (disposing && (this.components != null))
      {
        this.components.Dispose();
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
      this.SuspendLayout();
      // 
      // ParameterContainer
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
      this.BackColor = System.Drawing.Color.White;
      this.Margin = new System.Windows.Forms.Padding(0);
      this.Name = "ParameterContainer";
      this.Size = new System.Drawing.Size(182, 98);
      this.ResumeLayout(false);

    }

    #endregion
    #endregion
  }
}
