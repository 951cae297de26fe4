/*
 * Declares, inside the partial EditSprite form, a private enum listing four file kinds.
 */
using MSXData;
using MSXControls;
using System.Windows.Forms;

namespace MSXSpriteEditor
{
    public partial class EditSprite : Form
    {

        private enum FileType
        {

            Normal,
            Asm,
            C,
            CVBasic

        }
    }
}
