using System.Collections.Generic;

namespace easySET.Views.ContinuousDataViews
{
    /// <summary>
    /// One label of a value axis: its text, its coordinate on the axis and the coordinates of the
    /// minor ticks that follow it (none until they are set).
    /// </summary>
    public class XyScaleValue
    {
        public XyScaleValue(string xyAxisText, int xyAxisTextCoord)
        {
            XyAxisText = xyAxisText;
            XyAxisTextCoord = xyAxisTextCoord;
            XyAxisCoords = new List<float>();
        }

        public string XyAxisText { get; private set; }

        public int XyAxisTextCoord { get; private set; }

        public List<float> XyAxisCoords { get; set; }
    }
}
