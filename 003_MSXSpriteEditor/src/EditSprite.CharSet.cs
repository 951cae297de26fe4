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
        private void TileSetToDesign()
        {
        }

        private void TileDesignChanged(object sender)
        {
        }

        private void CharacterEdit_MouseDown(object sender, MouseEventArgs e)
        {
        }

        private void CharacterEdit_MouseMove(object sender, MouseEventArgs e)
        {
        }

        private void CharacterEdit_MouseUp(object sender, MouseEventArgs e)
        {
        }

        private void CharacterEdit_MouseEnter(object sender, EventArgs e)
        {
        }

        private void CharacterEdit_MouseLeave(object sender, EventArgs e)
        {
        }

        private void PbRowColoursLeft_Paint(object sender, PaintEventArgs e)
        {
        }

        private void PbRowColoursRight_Paint(object sender, PaintEventArgs e)
        {
        }

        private void PbRowColoursLeft_MouseClick(object sender, MouseEventArgs e)
        {
        }

        private void PbRowColoursRight_MouseClick(object sender, MouseEventArgs e)
        {
        }

        private void PbSample_Paint(object sender, PaintEventArgs e)
        {
        }

        private void pbCurrentPatterns_Paint(object sender, PaintEventArgs e)
        {
        }

        private void PbPasteBuffer_Paint(object sender, PaintEventArgs e)
        {
        }

        private void pbClipboardPreview_Paint(object sender, PaintEventArgs e)
        {
        }

        private void RbTile1_CheckedChanged(object sender, EventArgs e)
        {
        }

        private void TbTileTitle_TextChanged(object sender, EventArgs e)
        {
        }

        private void TbCharsetName_TextChanged(object sender, EventArgs e)
        {
        }

        private void BNextCharset_Click(object sender, EventArgs e)
        {
        }

        private void BPrevCharset_Click(object sender, EventArgs e)
        {
        }

        private void BSendToTable_Click(object sender, EventArgs e)
        {
        }

        private void BGetFromTable_Click(object sender, EventArgs e)
        {
        }

        private void MoveTilePatternLeft_Click(object sender, EventArgs e)
        {
        }

        private void MoveTilePatternRight_Click(object sender, EventArgs e)
        {
        }

        private void MoveTilePatternUp_Click(object sender, EventArgs e)
        {
        }

        private void MoveTilePatternDown_Click(object sender, EventArgs e)
        {
        }

        private void PcCopy1_Click(object sender, EventArgs e)
        {
        }

        private void PbPaste1_Click(object sender, EventArgs e)
        {
        }

        private void bClearCharSet_Click(object sender, EventArgs e)
        {
        }

        private void CharSetImportFromClipboard_Click(object sender, EventArgs e)
        {
        }

        private void charSetExportToClipboard_Click(object sender, EventArgs e)
        {
        }
    }
}
