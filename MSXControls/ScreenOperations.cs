using System;
using System.Windows.Forms;

namespace MSXControls
{
    public static class ScreenOperations
    {
        /// <summary>
        /// Check if a window is displayed entirely in any available monitor's viewable area.
        /// If AutoAdjustWindow is true, the location of the window will also be changed.
        /// </summary>
        public static bool IsWindowOnAnyScreen(Form win, Int16 WindowSizeX, Int16 WindowSizeY, bool AutoAdjustWindow)
        { 
            // Checks only the screen holding most of the window, against its working area, which
            // excludes taskbars. Returns false even after adjusting.
            Screen s = Screen.FromHandle(win.Handle); 
            bool Left = false; bool Top = false; 
            bool Bottom = false; bool Right = false; 
            if (win.Left >= s.WorkingArea.Left) Left = true; 
            if (win.Top >= s.WorkingArea.Top) Top = true; 
            if ((win.Top + WindowSizeY) <= s.WorkingArea.Bottom) Bottom = true; 
            if ((win.Left + WindowSizeX) <= s.WorkingArea.Right) Right = true; 
            if ((Left == true) && (Top == true) && (Bottom == true) && (Right == true)) return true;

            if (AutoAdjustWindow)
            { 
                if (Left == false) win.Left -= (win.Left - s.WorkingArea.Left); 
                if (Top == false) win.Top -= (win.Top - s.WorkingArea.Top); 
                // Bottom and right are corrected after top and left, so a window larger than the
                // working area ends up aligned to its bottom or right edge.
                if (Bottom == false) win.Top -= ((win.Top + WindowSizeY) - s.WorkingArea.Bottom); 
                if (Right == false) win.Left -= ((win.Left + WindowSizeX) - s.WorkingArea.Right); 
            }

            return false;
        }
    }
}
