/*
 * Lists placements for drawn content: near, centered, far, or stretched.
 */
namespace DorneMex.QuatenoForm.Painting
{
    internal enum DrawingAlign
    {
        Near,
        Center,
        Far,
        Stretch
    }
}
