using System;
using System.Drawing;
using System.Windows.Forms;
using MSXData;
using MSXControls;

namespace MSXSpriteEditor
{
    // Work in progress: these members move into EditSprite.cs once they are written.
    public partial class EditSprite
    {
        /// <summary>
        /// Lists the recent files, newest first, or "(none)" when there are none; choosing one
        /// loads it.
        /// </summary>
        private void recentFilesToolStripMenuItem_DropDownOpening(object sender, EventArgs e)
        {
            recentFilesToolStripMenuItem.DropDownItems.Clear();
            if (_recentFileList.Count == 0)
            {
                recentFilesToolStripMenuItem.DropDownItems.Add(noneToolStripMenuItem);
                return;
            }
            foreach (string file in _recentFileList)
                recentFilesToolStripMenuItem.DropDownItems.Add(file, null, (s, a) => LoadFile(file));
        }
    }
}
