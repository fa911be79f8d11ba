/*
 * Lists zoom modes: one axis, both axes, or measuring.
 */
namespace DorneMex.Plots.TimeDataPlot
{
    public enum ZoomConfiguration
    {
        XOnly,
        YOnly,
        Both,
        Measure
    }
}
