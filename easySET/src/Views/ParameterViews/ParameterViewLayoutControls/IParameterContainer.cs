/*
 * Contract for a view holding parameter controls: a preferred size, refreshing all content, and
 * redoing the layout.
 */
using System.Drawing;
using easySET.Views.ParameterViews.ParameterControls;

namespace easySET.Views.ParameterViews.ParameterViewLayoutControls
{
  public interface IParameterContainer
  {
    Size PreferredContainerSize { get; set; }

    void RefreshAllContent();

    void RefreshLayout();
  }
}
