/*
 * Describes a control that shows one parameter as a name label, a data control and other controls,
 * with sizing limits and flags for visibility, editing and reset. It also carries colors and fonts
 * for the name, value and unit. Position tells whether the name sits left of or below the data,
 * and KindOfChildControl sorts child controls into these roles.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using ExchangeData.Enums;
using ExchangeData.Objects;

namespace easySET.Views.ParameterViews.ParameterControls
{
  public interface IParameterControl
  {
    int MaxLabelWidth { get; set; }
    int MinLabelWidth { get; set; }

    int MinDataControlWidth { get; set; }
    Size NameSize { get; }

    Size DataControlSize { get; }

    Size OtherControlsSize { get; set; }
    Position NamePosition { get; }

    bool IsWidthFixed { get; }

    bool IsVisible { get; }
    bool IsEditable { get; }
    bool IsResettable { get; }
    bool ParameterChanged { get; }

    bool HasUnit { get; }

    void RefreshContent();
    void CheckForChangesAndUpdate(Dictionary<DataName, Data> curParameterChanges);


    Color DataNameColor { get; set; }
    Font DataNameFont { get; set; }

    Color ValueColor { get; set; }
    Font ValueFont { get; set; }

    Color UnitColor { get; set; }
    Font UnitFont { get; set; }
  }

  public enum Position
  {
    /// <summary>
    /// Default value before any name position is set.
    /// </summary>
    Undefined,
    Left,
    Bottom
  }

  public enum KindOfChildControl
  {
    Name,
    DataControl,
    Other,
    Ignore
  }
}
