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
        private void InitSprite()
        {
        }

        private void SpriteDesignChanged(Rectangle changed)
        {
        }

        private void MarkChange()
        {
        }

        private void UpdateSpriteList()
        {
        }

        private void UpdateGroupList()
        {
        }

        public string[] UpdateHexDisplay(Options options)
        {
            return new string[0];
        }

        private void ShiftUp_Click(object sender, EventArgs e)
        {
        }

        private void ShiftDown_Click(object sender, EventArgs e)
        {
        }

        private void ShiftLeft_Click(object sender, EventArgs e)
        {
        }

        private void ShiftRight_Click(object sender, EventArgs e)
        {
        }

        private void RotateRight_Click(object sender, EventArgs e)
        {
        }

        private void RotateLeft_Click(object sender, EventArgs e)
        {
        }

        private void Hex_KeyUp(object sender, KeyEventArgs e)
        {
        }

        private void CbSpriteGroup_TextChanged(object sender, EventArgs e)
        {
        }

        private void UpAnimationTiming_ValueChanged(object sender, EventArgs e)
        {
        }

        private void CopyOutput_Click(object sender, EventArgs e)
        {
        }

        private void invertSprite_Click(object sender, EventArgs e)
        {
        }

        private void prevSpriteSet_Click(object sender, EventArgs e)
        {
        }

        private void spriteSet_TextChanged(object sender, EventArgs e)
        {
        }

        private void nextSpriteSet_Click(object sender, EventArgs e)
        {
        }

        private void pbMultiPreview_Paint(object sender, PaintEventArgs e)
        {
        }

        private void pbMultiPreview_MouseDown(object sender, MouseEventArgs e)
        {
        }

        private void PbAnimation_Paint(object sender, PaintEventArgs e)
        {
        }

        private void preview_Paint(object sender, PaintEventArgs e)
        {
        }

        private void DesignMode1_CheckedChanged(object sender, EventArgs e)
        {
        }

        private void Sprite_Paint(object sender, PaintEventArgs e)
        {
        }

        private void Sprite_MouseDown(object sender, MouseEventArgs e)
        {
        }

        private void sprite_MouseMove(object sender, MouseEventArgs e)
        {
        }

        private void Sprite_MouseUp(object sender, MouseEventArgs e)
        {
        }

        private void AnimationTimer_Tick(object sender, EventArgs e)
        {
        }

        private void colourSelectionBackground_ColourChanged(object sender, ColourSelection.ColourClickedEventArgs e)
        {
        }
    }
}
