/*
 * Mixes two colors channel by channel, weighting the first by amount and the second by one minus
 * amount.
 */
using System.Drawing;

namespace DorneMex {
    public static class Extensions {
        public static Color Blend(this Color color1, Color color2, double amount, bool alpha = false) {
            var A = (byte)255;
            if (alpha)
                A = (byte) (color1.A*amount + color2.A*(1 - amount));
            // For example, R values 200 and 100 at amount 0.25 give 50 + 75 = 125.
            var R = (byte)(color1.R*amount + color2.R*(1 - amount));
            var G = (byte)(color1.G*amount + color2.G*(1 - amount));
            var B = (byte)(color1.B*amount + color2.B*(1 - amount));
            return Color.FromArgb(A, R, G, B);
        }
    }
}
