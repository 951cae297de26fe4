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
        private void recentFilesToolStripMenuItem_DropDownOpening(object sender, EventArgs e)
        {
        }
    }
}
