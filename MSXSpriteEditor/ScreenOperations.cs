using System.Windows.Forms;

namespace MSXSpriteEditor
{
  public static class ScreenOperations
  {
    /// <summary>
    /// Tests if the supplied window will be visible on one of the available screens.
    /// </summary>
    /// <param name="win">The window to test.</param>
    /// <param name="WindowSizeX">Normally the Width property of the window.</param>
    /// <param name="WindowSizeY">Normally the Height property of the window.</param>
    /// <param name="AutoAdjustWindow">Whether to make minor position adjustment to make the window fit entirely on the screen.</param>
    /// <returns>true, if the entire window is on one of the windows; false otherwise.</returns>
    public static bool IsWindowOnAnyScreen(Form win, short WindowSizeX, short WindowSizeY, bool AutoAdjustWindow)
    {
        // Only the working area of the screen returned by Screen.FromHandle is tested, not all
        // screens together.
        Screen screen = Screen.FromHandle(win.Handle);
        bool FitsLeft = false, FitsTop = false, FitsBottom = false, FitsRight = false;

        if (win.Left >= screen.WorkingArea.Left)
            FitsLeft = true;
        if (win.Top >= screen.WorkingArea.Top)
            FitsTop = true;
        if ((win.Top + WindowSizeY) <= screen.WorkingArea.Bottom)
            FitsBottom = true;
        if (((win.Left + WindowSizeX) <= screen.WorkingArea.Right))
            FitsRight = true;

        if (FitsLeft && FitsTop && FitsBottom && FitsRight)
            return true;

        // optionally, do minimal fix-up to make the window fit the screen
        if (AutoAdjustWindow)
        {
            // Each shift puts the edge exactly on the working-area edge: Left -30 against an area
            // left of 0 becomes 0. The method still returns false after adjusting.
            if (!FitsLeft)
                win.Left -= (win.Left - screen.WorkingArea.Left);
            if (!FitsTop)
                win.Top -= (win.Top - screen.WorkingArea.Top);
            // The bottom fix runs after the top fix, so a window taller than the working area ends
            // bottom-aligned with its top off screen; width behaves the same with the right edge.
            if (!FitsBottom)
                win.Top -= (win.Top + WindowSizeY - screen.WorkingArea.Bottom);
            if (!FitsRight)
                win.Left -= (win.Left + WindowSizeX - screen.WorkingArea.Right);
        }

        // Did not fit on the actual screen
        return false;
    }
  }
}
