/*
 * Plots one or more sampled data blocks that share a name as a line, within a time window and a
 * value range. UpdateDataDrawInformation sets the pixel-per-millisecond and pixel-per-value scales
 * and, when asked, recomputes for each block which sample indices and pixel columns fall in the
 * window. Resizing, adding data and setting the window rebuild those bounds, while changing the
 * value range only rescales vertically. ReDraw chooses per block between drawing every sample,
 * sampling one value per pixel, or filling a min–max rectangle when the data is very dense.
 * SetRegionOfInterest also finds the value extremes in the window and can adopt them as the value
 * range.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using ExchangeData;

namespace DorneMex.Plots.TimeDataPlot
{ 
  public class LineSeries
  {
    /// <summary>
    /// Milliseconds of data per pixel above which ReDraw fills a rectangle instead of drawing
    /// lines.
    /// </summary>
    private const int MIN_MS_PER_PIXEL = 2000;

    public string Name;
    private struct DrawInformation
    {
      public IContinuousData Data;
      public int FirstIndexToDraw;
      public int LastIndexToDraw;
      public int PixelOfFirstIndex;
      public int PixelOfLastIndex;

      public DrawInformation(IContinuousData data, int firstIndex, int lastIndex, int firstPixel, int lastPixel)
      {
        Data = data;
        FirstIndexToDraw = firstIndex;
        LastIndexToDraw = lastIndex;
        PixelOfFirstIndex = firstPixel;
        PixelOfLastIndex = lastPixel;
      }
    }
    private DateTimeRoi _regionOfInterest;
    private MinMaxPair _valueRange;
    private List<DrawInformation> _drawInformation;
    private float _pixelPerMS;
    private float _pixelPerValue;
    private List<IContinuousData> _data;
    private Size _size = new Size(50, 50);

    public Color ForeColor { get; set; }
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
        UpdateDataDrawInformation(true);
      }
    }
    public List<IContinuousData> Data
    {
      get
      {
        return _data;
      }
    }
    public string DataName
    {
      get
      {
        if (_data != null && _data.Count > 0)
          return _data[0].Name;
        return string.Empty;
      }
    }
    public MinMaxPair MinMaxPair
    {
      get
      {
        return _valueRange;
      }
      set
      {
        _valueRange = value;
        UpdateDataDrawInformation(false);
      }
    }
    public bool HasDataInRegionOfInterest
    {
      get
      {
        return _drawInformation.Count != 0;
      }    
    }

    /// <summary>
    /// Null when no block lies in the window, so ReDraw's rectangle branch then draws nothing.
    /// </summary>
    public MinMaxPair? MinMaxOfDataInRegionOfInterest { get; private set; } 

    public LineSeries(string name)
    {
      _drawInformation = new List<DrawInformation>();
      MinMaxOfDataInRegionOfInterest = null;

      Name = name;
    }

    public void ReDraw(Graphics g)
    {
      // Nothing is drawn while the value range is inverted or the window is shorter than one
      // second.
      if (_valueRange.Max < _valueRange.Min)
        return;
      if (_regionOfInterest.RoiTimeSpan.TotalSeconds < 1)
        return;

      var pen = new Pen(ForeColor, 1.0f);
      var valueRangeMin = _valueRange.Min;

      foreach (var drawInformation in _drawInformation)
      {
        // More pixels than samples: each sample pair becomes a segment, with x taken from the
        // sample offset times IntervalInMS and y measured up from the bottom edge.
        if ((drawInformation.PixelOfLastIndex - drawInformation.PixelOfFirstIndex) > (drawInformation.LastIndexToDraw - drawInformation.FirstIndexToDraw))
        {   
          // Praezise
          for (int i = drawInformation.FirstIndexToDraw; i < drawInformation.LastIndexToDraw - 1; i++)
          {
            g.DrawLine(pen, drawInformation.PixelOfFirstIndex + (i - drawInformation.FirstIndexToDraw) * drawInformation.Data.IntervalInMS * _pixelPerMS,
              (this.Height - (drawInformation.Data[i] - valueRangeMin) * _pixelPerValue),
              drawInformation.PixelOfFirstIndex + (i + 1 - drawInformation.FirstIndexToDraw) * drawInformation.Data.IntervalInMS * _pixelPerMS,
              (this.Height - (drawInformation.Data[i + 1] - valueRangeMin) * _pixelPerValue));
          }
        }
        else
        {
          // Performant
          if (drawInformation.PixelOfLastIndex - drawInformation.PixelOfFirstIndex == 0)
            continue;
          // Samples per pixel times 1000, kept as an integer. Example: 5000 samples over 500
          // pixels give 10000, and with a 500 ms interval 10000 * 500 exceeds 2000 * 1000, so the
          // rectangle is filled; with a 100 ms interval the per-pixel lines are drawn instead.
          var indexFactorPermille = ((long)drawInformation.LastIndexToDraw - (long)drawInformation.FirstIndexToDraw) * 1000 / (drawInformation.PixelOfLastIndex - drawInformation.PixelOfFirstIndex);
          if (indexFactorPermille * drawInformation.Data.IntervalInMS > MIN_MS_PER_PIXEL * 1000L)
          {
            // The rectangle spans from the maximum down to the minimum found across all visible
            // blocks, not just this block.
            if (MinMaxOfDataInRegionOfInterest.HasValue)
              g.FillRectangle(new SolidBrush(pen.Color), drawInformation.PixelOfFirstIndex, Height - (MinMaxOfDataInRegionOfInterest.Value.Max - valueRangeMin) * _pixelPerValue,
                drawInformation.PixelOfLastIndex - drawInformation.PixelOfFirstIndex, (MinMaxOfDataInRegionOfInterest.Value.Max - MinMaxOfDataInRegionOfInterest.Value.Min) * _pixelPerValue);
          }
          else
          {
            // Each pixel column takes the sample at FirstIndexToDraw plus its pixel offset scaled
            // by the permille factor, with integer division rounding down.
            for (int i = drawInformation.PixelOfFirstIndex; i < drawInformation.PixelOfLastIndex - 1; i++)
              g.DrawLine(pen, (float)i, (this.Height - (drawInformation.Data[(int)(drawInformation.FirstIndexToDraw + indexFactorPermille * (i - drawInformation.PixelOfFirstIndex) / 1000)] - valueRangeMin) * _pixelPerValue),
                (float)(i + 1), (this.Height - (drawInformation.Data[(int)(drawInformation.FirstIndexToDraw + indexFactorPermille * (i + 1 - drawInformation.PixelOfFirstIndex) / 1000)] - valueRangeMin) * _pixelPerValue));
          }
        }
      }

      pen.Dispose();
    }

    /// <summary>
    /// The first block is always taken; later blocks must match DataName, which is the first
    /// block's name rather than the Name field.
    /// </summary>
    public void AddData(IContinuousData newData)
    {
      if (_data == null)
        _data = new List<IContinuousData>();
      if (newData.Name == DataName || _data.Count == 0)
      {
        _data.Add(newData);
        UpdateDataDrawInformation(true);
      }
    }

    public void SetRegionOfInterest(DateTimeRoi region, bool autoZoom)
    {
      _regionOfInterest = region;
      // Bounds must be rebuilt first, because the min/max loop below only visits blocks that are
      // visible in the new window.
      UpdateDataDrawInformation(true);

      // Update MinMaxOfDataInRegionOfInterest
      var newMinMaxValue = new MinMaxPair(Int32.MaxValue, Int32.MinValue);
      foreach (var drawInformation in _drawInformation)
      {
        var currentMinMaxValue = new MinMaxPair(drawInformation.Data.GetMinAtRegionOfInterest(_regionOfInterest), drawInformation.Data.GetMaxAtRegionOfInterest(_regionOfInterest));
        if (currentMinMaxValue.Min < newMinMaxValue.Min)
          newMinMaxValue.Min = currentMinMaxValue.Min;
        if (currentMinMaxValue.Max > newMinMaxValue.Max)
          newMinMaxValue.Max = currentMinMaxValue.Max;
      }
      MinMaxOfDataInRegionOfInterest = (newMinMaxValue.Min <= newMinMaxValue.Max) ? newMinMaxValue : (MinMaxPair?)null;
      if (autoZoom && MinMaxOfDataInRegionOfInterest != null)
      {
        _valueRange = newMinMaxValue;
        // Only the vertical scale changes here, so the index and pixel bounds are kept.
        UpdateDataDrawInformation(false);
      }
    }

    private void UpdateDataDrawInformation(bool checkRegionOfInterest)
    {
      // A zero-length window keeps the previous horizontal scale.
      if (_regionOfInterest.RoiTimeSpan.TotalMilliseconds != 0)
        _pixelPerMS = (float)(this.Width / _regionOfInterest.RoiTimeSpan.TotalMilliseconds);

      if (checkRegionOfInterest)
      {
        _drawInformation.Clear();
        if (_data != null)
        {
          foreach (var currentData in _data)
          {
            // A block covers StartTime up to StartTime plus IntervalInMS times Length.
            if (_regionOfInterest.HasPartsInRegion(new DateTimeRoi(currentData.StartTime, currentData.StartTime.AddMilliseconds(currentData.IntervalInMS * currentData.Length))))
            {
              var firstIndex = 0;
              var lastIndex = currentData.Length;
              var firstPixel = 0;
              var lastPixel = 0;

              if (_regionOfInterest.Start > currentData.StartTime)
                firstIndex = (int)((long)(_regionOfInterest.Start - currentData.StartTime).TotalMilliseconds / currentData.IntervalInMS);
              else
                firstIndex = 0;

              var regionOfInterestEnd = _regionOfInterest.Start + _regionOfInterest.RoiTimeSpan;
              var dataEnd = currentData.StartTime.AddMilliseconds(currentData.Length * currentData.IntervalInMS);
              if (regionOfInterestEnd <= dataEnd)
                lastIndex -=(int) ((long)(dataEnd - regionOfInterestEnd).TotalMilliseconds / currentData.IntervalInMS);

              // Pixels are measured from the window start, so firstPixel can be slightly negative
              // and lastPixel can exceed Width.
              firstPixel = (int)((currentData.StartTime.AddMilliseconds(firstIndex * currentData.IntervalInMS) - _regionOfInterest.Start).TotalMilliseconds * _pixelPerMS);
              lastPixel = (int)((currentData.StartTime.AddMilliseconds(lastIndex * currentData.IntervalInMS) - _regionOfInterest.Start).TotalMilliseconds * _pixelPerMS);

              // Entries are kept only when both indices lie within 0 to Length.
              if (firstIndex >= 0 && firstIndex <= currentData.Length && lastIndex >= 0 && lastIndex <= currentData.Length)
                _drawInformation.Add(new DrawInformation(currentData, firstIndex, lastIndex, firstPixel, lastPixel));
            } 
          }
        }
      }
      
      // A zero-width value range keeps the previous vertical scale.
      if (_valueRange.Max - _valueRange.Min != 0)
        _pixelPerValue = this.Height / (float)(_valueRange.Max - _valueRange.Min);
    }
  }
}
