/*
 * Holds Win32 constants as typed enums: window message identifiers, style bits, system command
 * codes and activation states. Their values match the Windows headers, so they compare directly
 * with raw message fields.
 */
namespace DorneMex.QuatenoForm
{
    public enum Win32Messages : uint
    {
        SIZE                = 5u,
        ACTIVATE            = 6u,
        SHOWWINDOW          = 24u,
        ACTIVATEAPP         = 28u,
        GETMINMAXINFO       = 36u,
        WINDOWPOSCHANGING   = 70u,
        WINDOWPOSCHANGED    = 71u,
        STYLECHANGED        = 125u,
        NCCALCSIZE          = 131u,
        NCHITTEST           = 132u,
        NCPAINT             = 133u,
        NCACTIVATE          = 134u,
        NCMOUSEMOVE         = 160u,
        NCLBUTTONDOWN       = 161u,
        NCLBUTTONUP         = 162u,
        SYSCOMMAND          = 274u,
        LBUTTONDOWN         = 513u,
        MDIACTIVATE         = 546u,
        MOUSELEAVE          = 675u,
        NCMOUSELEAVE        = 674u,
        MOUSEHOVER          = 673u
    }

    public enum WindowStyles : uint
    {
        /// <summary>
        /// WS_CAPTION 0xC00000 contains the WS_BORDER bit 0x800000, so a nonzero test against
        /// WS_CAPTION also passes for a window that only has a border.
        /// </summary>
        WS_CAPTION      = 0xC00000,
        WS_BORDER       = 0x800000,

    }

    public enum SysCommand : int
    {
        SC_NONE     = 0x0,
        SC_CLOSE    = 0xF060,
        SC_MAXIMIZE = 0xF030,
        SC_MINIMIZE = 0xF020,
        SC_RESTORE  = 0xF120
    }

    public enum WAFlags : int
    {
        /// <summary>
        /// These are WM_ACTIVATE low-word values; zero, inactive, has no member.
        /// </summary>
        WA_ACTIVE       = 1,
        WA_CLICKACTIVE  = 2
    }
}
