using System.IO;
using System.Windows.Forms;
using DorneMex.Properties;

namespace DorneMex.Cursors
{
    /// <summary>
    /// Cursors made from the cursor files in the resources, loaded once on first use.
    /// </summary>
    public static class QuatenoCursors
    {
        private static Cursor _hand;
        private static Cursor _grab;

        public static Cursor Hand => _hand ?? (_hand = new Cursor(new MemoryStream(Resources.hand)));

        public static Cursor Grab => _grab ?? (_grab = new Cursor(new MemoryStream(Resources.grab)));
    }
}
