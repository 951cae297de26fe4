using System;
using System.Drawing;
using System.IO;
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
        public void AboutShowsNameVersionAndCopyright()
        {
            using (var form = Editor.Open())
            {
                string text = null;
                // The handler gathers every control's text and then closes the dialog, so the
                // click can return and text is filled in before the asserts run.
                using (Editor.WhenDialogShows(dialog => { text = string.Join("\n", dialog.Controls.Cast<Control>().Select(c => c.Text)); dialog.Close(); }))
                    form.Raise("AboutToolStripMenuItem_Click", "aboutToolStripMenuItem");
                Assert.Contains("MSX/Coleco Sprite & Character Set Editor", text);
                Assert.Contains(form.Get<ToolStripStatusLabel>("tsVersion").Text, text);
                Assert.Contains(form.Get<ToolStripStatusLabel>("tsCopyright").Text, text);
            }
        }

        [Fact]
        public void StatusBarLinkHandsItsAddressToTheBrowser()
        {
            var folder = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Path.GetRandomFileName())).FullName;
            var opened = Path.Combine(folder, "opened");
            // The fake script writes its first argument to the "opened" file, which lets the test
            // read the address that was launched.
            File.WriteAllText(Path.Combine(folder, "xdg-open"), "#!/bin/sh\necho \"$1\" > " + opened + "\n");
            System.Diagnostics.Process.Start("chmod", "+x " + Path.Combine(folder, "xdg-open")).WaitForExit();
            var path = Environment.GetEnvironmentVariable("PATH");
            // Prepending the folder with ':' makes this script found before any other xdg-open,
            // which assumes a Unix-style PATH.
            Environment.SetEnvironmentVariable("PATH", folder + ":" + path);
            try
            {
                using (var form = Editor.Open())
                {
                    form.Raise("tsPatreon_Click", "tsPatreon");
                    // Polls up to 50 times at 100 ms, about five seconds, since the launch may
                    // finish after Raise returns.
                    for (int i = 0; i < 50 && !File.Exists(opened); i++)
                        System.Threading.Thread.Sleep(100);
                    Assert.Equal(form.Get<ToolStripStatusLabel>("tsPatreon").Text, File.ReadAllText(opened).Trim());
                }
            }
            finally
            {
                // Restores PATH even when the assert fails.
                Environment.SetEnvironmentVariable("PATH", path);
            }
        }

        [Fact]
        public void WindowSizeOfOneRunIsReadByTheNext()
        {
            using (var form = Editor.Open())
            {
                // The size must survive Close so that the second Open reads 900x650.
                form.Size = new Size(900, 650);
                form.Close();
            }
            using (var form = Editor.Open())
                Assert.Equal(new Size(900, 650), form.Size);
        }
    }
}
