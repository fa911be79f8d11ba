/*
 * Groups an image with a destination rectangle and a source rectangle, all set once in the
 * constructor and exposed read-only, so they are passed around together.
 */
using System.Drawing;
using ExchangeData.Enums;
using ExchangeData.Objects;
using TaldaLix;

namespace easySET.Printings
{
    internal class PrintingImage
    {
        public Image PrintImage { get; }
        public RectangleF DestinationRect { get; }
        public RectangleF SourceRect { get; }

        public PrintingImage(Image image, RectangleF destinationRect, RectangleF sourceRect)
        {
            PrintImage = image;
            DestinationRect = destinationRect;
            SourceRect = sourceRect;
        }
    }
}
