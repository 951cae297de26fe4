namespace MSXSpriteEditor.Properties
{
    /// <summary>
    /// Strongly typed access to the images in Resources.resx.
    /// </summary>
    internal class Resources
    {
        private static System.Resources.ResourceManager resourceMan;

        internal static System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                    resourceMan = new System.Resources.ResourceManager("MSXSpriteEditor.Properties.Resources", typeof(Resources).Assembly);
                return resourceMan;
            }
        }

        internal static System.Drawing.Bitmap appbar_clipboard_paper => (System.Drawing.Bitmap)ResourceManager.GetObject("appbar_clipboard_paper");

        internal static System.Drawing.Bitmap appbar_clipboard_paste => (System.Drawing.Bitmap)ResourceManager.GetObject("appbar_clipboard_paste");

        internal static System.Drawing.Bitmap eye => (System.Drawing.Bitmap)ResourceManager.GetObject("eye");
    }
}
