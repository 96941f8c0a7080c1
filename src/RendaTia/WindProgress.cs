/*
 * Draws a segmented progress bar as a user control. Value, clamped to MaxValue, decides how many
 * of the cells counted by GetMaxGrid are filled, and each cell is a StepImage or a StepColor
 * rectangle. OnPaint and AddOneStep both turn Value into a cell count with Value * cells /
 * MaxValue. So MaxValue must be nonzero, and GridWidth plus IntervalWidth (or the image width plus
 * IntervalWidth) must be positive. Only Value and StepColor repaint the control when set; changes
 * to the other layout properties show at the next repaint.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace RendaTia
{
    public partial class WindProgress : UserControl
    {
        [Category("自定义"), Description("自定义：最大值")]
        public int MaxValue
        {
            get { return m_MaxValue; }
            set { m_MaxValue = value; }
        }
        [Category("自定义"), Description("自定义：当前值")]
        public int Value
        {
            get { return m_Value; }
            set
            {
                // Repaints only on a real change. Only the upper bound is clamped: a value of 150
                // with MaxValue 100 stores 100, and a negative value is stored as given and draws
                // no cells.
                if (m_Value != value)
                {
                    if (value > this.MaxValue)
                    {
                        m_Value = MaxValue;
                    }
                    else
                    {
                        m_Value = value;
                    }
                    this.Invalidate();
                }
            }
        }
        [Category("自定义"), Description("自定义：进度条内每个小格的宽度")]
        public int GridWidth
        {
            get { return m_GridWidth; }
            set
            {
                m_GridWidth = value;
            }
        }
        [Category("自定义"), Description("自定义：进度条内每个小格之间宽度")]
        public int IntervalWidth
        {
            get
            {
                return m_IntervalWidth;
            }
            set
            {
                m_IntervalWidth = value;
            }
        }
        [Category("自定义"), Description("自定义：进度条内每个小格距离顶部的距离")]
        public int MarginTop
        {
            get
            {
                return m_MarginTop;
            }
            set
            {
                m_MarginTop = value;
            }
        }

        private Image m_StepImage;
        [Category("自定义"), Description("自定义：进度条内小格图片")]
        public Image StepImage
        {
            get { return m_StepImage; }
            set { m_StepImage = value; }
        }

        private Color m_StepColor = Color.Green;
        [Category("自定义"), Description("自定义：无图片时进度颜色")]
        public Color StepColor
        {
            get { return m_StepColor; }
            set
            {
                m_StepColor = value;
                this.Invalidate();
            }
        }

        private int m_MaxValue = 100;
        private int m_Value = 50;
        private int m_GridWidth = 8;
        private int m_IntervalWidth = 8;
        private int m_MarginTop = 8;




        public WindProgress()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Counts whole cells that fit; with width 237 and the default 8+8 this is 14. When a
        /// StepImage is set, its width replaces GridWidth.
        /// </summary>
        public int GetMaxGrid()
        {
            if (this.StepImage != null)
            {
                return this.Width / (this.StepImage.Width + this.IntervalWidth);
            }
            return this.Width / (this.GridWidth + this.IntervalWidth);

        }


        /// <summary>
        /// Advances the value to the start of the next filled cell, rounding up so the bar grows by
        /// exactly one segment. With max 100 and 14 cells, a value of 50 is cell 7 and becomes
        /// 100*8/14 = 57.1, rounded up to 58.
        /// </summary>
        public void AddOneStep()
        {
            int maxGrid = this.GetMaxGrid();
            int ValueGrid = this.Value * maxGrid / this.MaxValue;
            int NextGridValue = (this.MaxValue * (ValueGrid + 1) + maxGrid - 1) / maxGrid;
            // At a full bar the next start overshoots, so it is held at MaxValue. For example,
            // value 100 with 14 cells gives 1513 / 14 = 108, which is capped to 100.
            if (NextGridValue > this.MaxValue)
            {
                NextGridValue = this.MaxValue;
            }
            this.Value = NextGridValue;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Graphics g = e.Graphics;
            GraphicsHelper.SetGDIHigh(g);
            //背景
            if (this.BackgroundImage == null)//无背景，画一个框框
            {
                // Without a background image the control becomes transparent and only a frame in
                // StepColor is drawn. The frame is sized Width - 1 by Height - 1 so its right and
                // bottom edges stay inside the control.
                if (this.BackColor != Color.Transparent)
                {
                    this.BackColor = Color.Transparent;
                }
                using (Pen pen = new Pen(this.StepColor))
                {
                    g.DrawRectangle(pen, 0, 0, this.Width - 1, this.Height - 1);
                }
            }
            else
            {
                g.DrawImage(this.BackgroundImage, new PointF(0, 0));
            }
            // STEP
            int maxGrid = this.GetMaxGrid();


            // Cells are drawn from x = IntervalWidth + 2, each one a cell width plus IntervalWidth
            // further along. With the defaults and Value 50 that is 7 cells starting at 10, 26,
            // ..., 106. A full bar of 14 cells ends at 226, inside the 237-pixel width.
            int ValueGrid = this.Value * maxGrid / this.MaxValue;
            int x = this.IntervalWidth + 2;
            // Rectangle cells fill the height minus MarginTop at both top and bottom, which is 39
            // - 16 = 23 at the default size. Image cells keep the image's own height instead.
            int height = this.Height - (this.MarginTop * 2);
            for (int index = 0; index < ValueGrid; index++)
            {
                if (this.StepImage == null)//如果没有设置图片，使用进度颜色填充
                {
                    using (SolidBrush brush = new SolidBrush(this.StepColor))
                    {
                        g.FillRectangle(brush, new Rectangle(x, this.MarginTop, this.GridWidth, height));
                    }
                    x = x + this.IntervalWidth + this.GridWidth;
                }
                else
                {
                    g.DrawImage(this.StepImage, x, this.MarginTop, this.StepImage.Width, this.StepImage.Height);
                    x = x + this.IntervalWidth + this.StepImage.Width;
                }
            }
        }
    }
}
