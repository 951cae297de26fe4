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
        private void BPlayMusic_Click(object sender, EventArgs e)
        {
        }

        private void TSound_Tick(object sender, EventArgs e)
        {
        }

        private void PbDrawSound_Paint(object sender, PaintEventArgs e)
        {
        }

        private void PbDrawSound_MouseDown(object sender, MouseEventArgs e)
        {
        }
    }
}
