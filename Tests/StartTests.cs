using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace MSXSpriteEditor.Tests
{
    public class StartTests
    {
        [Fact]
        public void MainWindowShowsItsTabsAndTitle()
        {
            using (var form = Editor.Open())
            {
                var tabs = form.Get<TabControl>("tcTabs").TabPages.Cast<TabPage>().Select(t => t.Text).ToArray();
                Assert.Equal(new[] { "Sprites", "Character Sets", "Screen Layouts", "Music" }, tabs);
                Assert.StartsWith("MSX/Coleco Sprite & Character Set Editor", form.Text);
            }
        }

        [Fact]
        public void WindowSizeIsKeptForTheNextRun()
        {
            using (var form = Editor.Open())
            {
                form.Size = new Size(900, 650);
                form.Close();
            }
            var settings = (System.Configuration.ApplicationSettingsBase)System.Activator.CreateInstance(
                typeof(EditSprite).Assembly.GetType("MSXSpriteEditor.Properties.Settings"), true);
            Assert.Equal(new Size(900, 650), (Size)settings["MainWindowSize"]);
            using (var form = Editor.Open())
                Assert.Equal(new Size(900, 650), form.Size);
        }
    }
}
