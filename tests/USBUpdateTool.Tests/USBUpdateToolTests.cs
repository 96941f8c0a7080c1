using System;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using RendaTia;
using Xunit;

namespace USBUpdateTool.Tests
{
    public class USBUpdateToolTests
    {
        [Fact]
        public void LoadResourceFileReadsShippedFiles()
        {
            // These expected values are those of the resource files shipped with the tool.
            LiteResourcesManager.LoadResourceFile();
            Assert.Equal(new Point(20, 180), LiteResourcesManager.ProgressLocation);
            Assert.Equal("USB Upgrade Tool", LiteResourcesManager.CaptionText);
            Assert.Equal(Color.FromArgb(0, 128, 0).ToArgb(), LiteResourcesManager.ProgressColorValue);
            Assert.Equal(DEVICE_TYPE.Keyboard, LiteResourcesManager.FileType);
            Assert.Equal(0x25A7, LiteResourcesManager.CustomVid);
            Assert.Equal(0xFAA8, LiteResourcesManager.CustomPid);
            Assert.Equal(new Size(480, 320), LiteResourcesManager.BackgroundImage.Size);
            Assert.NotNull(LiteResourcesManager.icon);
        }

        [Fact]
        public void HoveredControlShowsGuidesUntilLeft()
        {
            // Settings are static and shared, so each form test reloads them before building the
            // form.
            LiteResourcesManager.LoadResourceFile();
            using (FormMakeUpgradeTool form = new FormMakeUpgradeTool())
            {
                WindTextBox caption = form.Controls.OfType<WindTextBox>().First(c => c.Text == LiteResourcesManager.CaptionText);
                Assert.Equal(LiteResourcesManager.CaptionLocation, caption.Location);
                Assert.Equal(LiteResourcesManager.ProgressLocation, form.Controls.OfType<WindProgress>().Single().Location);

                // Calling the protected On methods fires the events without a real mouse.
                Raise(caption, "OnMouseEnter", EventArgs.Empty);
                // More than 20 changed pixels in the caption's column show that guides were drawn.
                Assert.True(GuidePixels(form, caption.Left) > 20);
                Raise(caption, "OnMouseLeave", EventArgs.Empty);
                Assert.Equal(0, GuidePixels(form, caption.Left));
            }
        }

        [Fact]
        public void DraggedControlMovesAndGuidesFollow()
        {
            LiteResourcesManager.LoadResourceFile();
            using (FormMakeUpgradeTool form = new FormMakeUpgradeTool())
            {
                WindProgress progress = form.Controls.OfType<WindProgress>().Single();
                // As in Control_MouseMove: 20 + 35 - 5 = 50 and 180 + 25 - 5 = 200.
                Raise(progress, "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, 5, 5, 0));
                Raise(progress, "OnMouseMove", new MouseEventArgs(MouseButtons.Left, 0, 35, 25, 0));
                Assert.Equal(new Point(50, 200), progress.Location);
                Assert.True(GuidePixels(form, 50) > 20);

                // A move with no button pressed must not drag.
                Raise(progress, "OnMouseMove", new MouseEventArgs(MouseButtons.None, 0, 60, 60, 0));
                Assert.Equal(new Point(50, 200), progress.Location);
            }
        }

        private static void Raise(Control control, string method, EventArgs e)
        {
            typeof(Control).GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(control, new object[] { e });
        }

        /// <summary>
        /// Counts the pixels of column x, below the coordinate label, that differ from the plain background.
        /// </summary>
        private static int GuidePixels(FormMakeUpgradeTool form, int x)
        {
            // Both casts assume the images are Bitmaps, which GetPixel needs.
            Bitmap plain = (Bitmap)LiteResourcesManager.BackgroundImage;
            Bitmap shown = (Bitmap)form.customBackImage;
            // Rows 240 to 319 fit the 320-pixel-high background, and x must be below its 480-pixel
            // width.
            return Enumerable.Range(240, 80).Count(y => shown.GetPixel(x, y) != plain.GetPixel(x, y));
        }
    }
}
