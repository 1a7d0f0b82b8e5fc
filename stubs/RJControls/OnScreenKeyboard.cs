// Stand-in for the outside RJCodeAdvance.RJControls library, which no package registry serves.
// Only the member the program calls: Show() starts the on-screen keyboard, here Debian's xvkbd.
using System.Diagnostics;

namespace RJCodeAdvance.RJControls
{
    public static class OnScreenKeyboard
    {
        public static void Show()
        {
            Process.Start(new ProcessStartInfo("xvkbd") { UseShellExecute = false });
        }
    }
}
