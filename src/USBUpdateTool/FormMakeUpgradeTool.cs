using System.Drawing;
using System.Windows.Forms;

using RendaTia;

namespace USBUpdateTool
{
    /// <summary>
    /// Shows the controls of one upgrade tool over its background picture, where they can be
    /// dragged to a new place while ControlLocation marks their coordinates.
    /// </summary>
    public class FormMakeUpgradeTool : Form
    {
        /// <summary>
        /// Drawn by OnPaint at LocationOffset; kept separate from config.BackgroundImage so the
        /// plain picture stays available to compare against.
        /// </summary>
        public Image customBackImage;
        /// <summary>
        /// A new ApplicationConfig has a zero LocationOffset, so the tests find controls exactly at
        /// their resource locations.
        /// </summary>
        private ApplicationConfig config = new ApplicationConfig();
        private ControlLocation controlLocation;
        private Point mouseDownPoint;

        public FormMakeUpgradeTool()
        {
            // The colour values must be set before NewTextBox and NewButton run, because both read
            // them from config.
            this.config.BackgroundImage = LiteResourcesManager.BackgroundImage;
            this.config.exeIcon = LiteResourcesManager.icon;
            this.config.TextColorValue = LiteResourcesManager.TextColorValue;
            this.config.ProgressColorValue = LiteResourcesManager.ProgressColorValue;
            this.config.ButtonBackColorValue = LiteResourcesManager.ButtonBackColorValue;

            this.config.wTextBox_caption = this.NewTextBox(LiteResourcesManager.CaptionLocation, LiteResourcesManager.CaptionText);
            this.config.wTextBox_curFwVersion = this.NewTextBox(LiteResourcesManager.CurrentFWversionLocation, LiteResourcesManager.CurrentFWversionText);
            this.config.wTextBox_newFwVersion = this.NewTextBox(LiteResourcesManager.NewFWversionLocation, LiteResourcesManager.NewFWversionText);
            this.config.wTextBox_ToolVersion = this.NewTextBox(LiteResourcesManager.ToolVersionLocation, LiteResourcesManager.ToolVersionText);
            this.config.wibutton_StartUpgrade = this.NewButton(LiteResourcesManager.UpgradeButtonLocation);
            this.config.wiButton_custom_mini = this.NewButton(LiteResourcesManager.MiniButtonLocation);
            this.config.wiButton_custom_close = this.NewButton(LiteResourcesManager.CloseButtonLocation);
            this.config.progress = new WindProgress();
            this.config.progress.Location = this.OffsetPoint(LiteResourcesManager.ProgressLocation);
            // The progress bar is built here rather than by a helper, so its offset and step
            // colour are set by hand.
            this.config.progress.StepColor = Color.FromArgb(this.config.ProgressColorValue);

            // The whole background is repainted on every Invalidate, so double buffering avoids
            // flicker while dragging.
            this.DoubleBuffered = true;
            // Drawing into this copy leaves the loaded background untouched; GuidePixels in the
            // tests relies on that.
            this.customBackImage = new Bitmap(this.config.BackgroundImage);
            // The client area covers the offset plus the picture, matching where OnPaint draws it.
            this.ClientSize = new Size(this.config.LocationOffset.X + this.customBackImage.Width, this.config.LocationOffset.Y + this.customBackImage.Height);
            if (this.config.exeIcon != null)
            {
                this.Icon = this.config.exeIcon;
            }

            // ControlLocation gets the plain background, not the copy, as its picture.
            this.controlLocation = new ControlLocation(this, this.config.LocationOffset);
            this.controlLocation.SetBackImage(this.config.BackgroundImage);
            Control[] controls = new Control[] { this.config.wTextBox_caption, this.config.wTextBox_curFwVersion, this.config.wTextBox_newFwVersion, this.config.wTextBox_ToolVersion, this.config.wibutton_StartUpgrade, this.config.wiButton_custom_mini, this.config.wiButton_custom_close, this.config.progress };
            foreach (Control control in controls)
            {
                // The drag handlers come first, so the guides are drawn at the control's new place.
                control.MouseDown += new MouseEventHandler(this.Control_MouseDown);
                control.MouseMove += new MouseEventHandler(this.Control_MouseMove);
                // Registered after the drag handlers, so its own mouse handlers run after the
                // control has moved.
                this.controlLocation.AddControl(control);
                this.Controls.Add(control);
            }
        }

        /// <summary>
        /// Repaints the form so changes made to customBackImage become visible.
        /// </summary>
        public void UpdateImage()
        {
            this.Invalidate();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            e.Graphics.DrawImage(this.customBackImage, new Rectangle(this.config.LocationOffset, this.customBackImage.Size));
        }

        private Point OffsetPoint(Point location)
        {
            // Resource locations are relative to the background picture, and the picture sits at
            // LocationOffset inside the form.
            return new Point(this.config.LocationOffset.X + location.X, this.config.LocationOffset.Y + location.Y);
        }

        private WindTextBox NewTextBox(Point location, string text)
        {
            WindTextBox textBox = new WindTextBox();
            textBox.Location = this.OffsetPoint(location);
            textBox.Text = text;
            textBox.ForeColor = Color.FromArgb(this.config.TextColorValue);
            return textBox;
        }

        private WindImageButton NewButton(Point location)
        {
            WindImageButton button = new WindImageButton();
            button.Location = this.OffsetPoint(location);
            button.BackColor = Color.FromArgb(this.config.ButtonBackColorValue);
            return button;
        }

        /// <summary>
        /// A single grab point serves every control, since only one can be dragged at a time.
        /// </summary>
        private void Control_MouseDown(object sender, MouseEventArgs e)
        {
            this.mouseDownPoint = e.Location;
        }

        private void Control_MouseMove(object sender, MouseEventArgs e)
        {
            // Moves with no button held, as in plain hovering, leave the control in place.
            if (e.Button == MouseButtons.Left)
            {
                Control control = (Control)sender;
                // e.X and e.Y are relative to the control, so the grab point stays under the
                // cursor. For example, at (20,180), grabbed at (5,5) and moved to (35,25), the
                // control goes to (50,200).
                control.Location = new Point(control.Left + e.X - this.mouseDownPoint.X, control.Top + e.Y - this.mouseDownPoint.Y);
            }
        }
    }
}
