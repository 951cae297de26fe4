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
        private void UpdateScreenLayout()
        {
        }

        private void pbScreenLayout_Paint(object sender, PaintEventArgs e)
        {
        }

        private void pbScreenLayout_MouseDown(object sender, MouseEventArgs e)
        {
        }

        private void pbScreenLayout_MouseMove(object sender, MouseEventArgs e)
        {
        }

        private void pbTilePreview_Paint(object sender, PaintEventArgs e)
        {
        }

        private void lvCurrentCharacterSet_DrawItem(object sender, DrawListViewItemEventArgs e)
        {
        }

        private void lbScreenLayouts_SelectedIndexChanged(object sender, EventArgs e)
        {
        }

        private void tbScreenLayoutName_TextChanged(object sender, EventArgs e)
        {
        }

        private void bAddScreenLayout_Click(object sender, EventArgs e)
        {
        }

        private void bDelScreenLayout_Click(object sender, EventArgs e)
        {
        }

        private void cbTilesetBlock0_SelectedIndexChanged(object sender, EventArgs e)
        {
        }

        private void cbTilesetBlock1_SelectedIndexChanged(object sender, EventArgs e)
        {
        }

        private void cbTilesetBlock2_SelectedIndexChanged(object sender, EventArgs e)
        {
        }

        private void cbDisplayScreenLayoutGrid_CheckedChanged(object sender, EventArgs e)
        {
        }

        private void bMoveScreenUp_Click(object sender, EventArgs e)
        {
        }

        private void bMoveScreenDown_Click(object sender, EventArgs e)
        {
        }

        private void bMoveScreenLeft_Click(object sender, EventArgs e)
        {
        }

        private void bMoveScreenRight_Click(object sender, EventArgs e)
        {
        }

        private void bScreenLayoutImport_Click(object sender, EventArgs e)
        {
        }

        private void bFullScreenEditor_Click(object sender, EventArgs e)
        {
        }

        private void exportScreenShot_Click(object sender, EventArgs e)
        {
        }

        private void ImportICVGMFile_Click(object sender, EventArgs e)
        {
        }
    }
}
