/*
 * Draws the enabled time spans of discontinuous data items as half-transparent horizontal bars
 * across a strip, one bar per item that touches the current time window. Adding data, setting the
 * region of interest and resizing each rebuild a cached list of pixel spans through
 * UpdateDrawInformation, and ReDraw only paints that cache. Until a region is set, the series has
 * no window to map data against, so a region should be set before drawing.
 */
using System.Collections.Generic;
using System.Drawing;
using ExchangeData;

namespace DorneMex.Plots.TimeDataPlot
{
  public class DiscontinuousSeries
  {
    private struct DrawInformation
    {
      public int StartPixel;
      public int Width;

      public DrawInformation(int startPixel, int width)
      {
        StartPixel = startPixel;
        Width = width;
      }
    }
    public string DataName { get; private set; }
    public int Width
    {
      get
      {
        return Size.Width;
      }
      set
      {
        Size = new Size(value, Height);
      }
    }
    public int Height
    {
      get
      {
        return Size.Height;
      }
      set
      {
        Size = new Size(Width, value);
      }
    }
    public Size Size
    {
      get
      {
        return _size;
      }
      set
      {
        _size = value;
        UpdateDrawInformation();
      }
    }
    public Color ForeColor { get; set; }
    public bool HasDataInRegionOfInterest
    {
      get
      {
        return _drawInformation.Count != 0;
      }
    }
    private List<IDiscontinuousData> _data = new List<IDiscontinuousData>();
    private Size _size = new Size(50, 50);
    private const int HEIGHT_OF_DRAWAREA = 10;
    private List<DrawInformation> _drawInformation = new List<DrawInformation>();
    private DateTimeRoi _regionOfInterest;

    public DiscontinuousSeries(string name)
    {
      DataName = name;
    }

    public void AddData(IDiscontinuousData newData)
    {
      // The first item is taken whatever its name; every later item must have a name equal to the
      // name given to the constructor.
      if (newData != null && (_data.Count == 0 || newData.Name == DataName))
      {
        _data.Add(newData);
        UpdateDrawInformation();
      }
    }

    public void ReDraw(Graphics g)
    {
      var brush = new SolidBrush(Color.FromArgb(128, ForeColor));
      // Centers the 10-pixel bar vertically, for example Height 50 gives top 20 and a bar from 20
      // to 30.
      var top = Height / 2 - 5;

      foreach (var item in _drawInformation)
        g.FillRectangle(brush, item.StartPixel, top, item.Width, HEIGHT_OF_DRAWAREA);
    }

    public void SetRegionOfInterest(DateTimeRoi region)
    {
      _regionOfInterest = region;
      UpdateDrawInformation();
    }

    private void UpdateDrawInformation()
    {
      _drawInformation.Clear();
      // A zero-length window leaves the scale at one pixel per millisecond.
      float pixelPerMs = 1;
      if (_regionOfInterest.RoiTimeSpan.TotalMilliseconds != 0)
        pixelPerMs = (float)(Width / _regionOfInterest.RoiTimeSpan.TotalMilliseconds);

      foreach (var data in _data)
      {
        if (_regionOfInterest.HasPartsInRegion(data.EnabledRegion))
        {
          DrawInformation information;

          // Example: Width 200 and a 10 s window give 0.02 px/ms, so a span starting 2 s into the
          // window starts at pixel 40; a span starting before the window is clamped to 0.
          information.StartPixel = data.EnabledRegion.Start <= _regionOfInterest.Start ? 0 : (int)((data.EnabledRegion.Start - _regionOfInterest.Start).TotalMilliseconds * pixelPerMs);
          // A span reaching past the window end fills to the right edge, so in the example above
          // the width is 200 - 40 = 160.
          information.Width = data.EnabledRegion.End >= _regionOfInterest.End ? Width - information.StartPixel : (int)((data.EnabledRegion.End - _regionOfInterest.Start).TotalMilliseconds * pixelPerMs)
            - information.StartPixel;
          _drawInformation.Add(information);
        }
      }
    }
  }
}
