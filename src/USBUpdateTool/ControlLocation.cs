/*
 * Gives the tool's window a placement aid. Each control passed to AddControl gets mouse handlers;
 * while the pointer is over the control, they replace the form's customBackImage with a copy of
 * the background marked by dashed blue lines through the control's corner, plus its coordinates.
 * Leaving restores an unmarked copy, and pressing shows a hand cursor until release. SetBackImage
 * must run before any handler fires, and customBackImage must already exist, since each redraw
 * disposes it first.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace USBUpdateTool
{
    public class ControlLocation
    {
        // --------------------- 字段定义 -------------------- //
        private FormMakeUpgradeTool toolForm;
        private Image backImage;
        /// <summary>
        /// Subtracted from control locations so lines and labels land in background-image
        /// coordinates rather than form coordinates.
        /// </summary>
        private Point imageOffset;
        private Font font = new Font("微软雅黑", 9f, FontStyle.Regular, GraphicsUnit.Point, 134);

        // --------------------- 构造函数 -------------------- //
        public ControlLocation(FormMakeUpgradeTool _form, Point _imageOffset)
        {
            this.toolForm = _form;
            this.imageOffset = _imageOffset;
        }

        // --------------------- 公共方法 -------------------- //
        public void AddControl(Control control)  //添加控件
        {
            control.MouseEnter += new System.EventHandler(Control_MouseEnter);     //移到控件上方时
            control.MouseDown += new System.Windows.Forms.MouseEventHandler(Control_MouseDown);   //按下控件时
            control.MouseMove += new System.Windows.Forms.MouseEventHandler(Control_MouseMove);   //移动控件时
            control.MouseUp += new System.Windows.Forms.MouseEventHandler(Control_MouseUp);       //松开控件时
            control.MouseLeave += new System.EventHandler(Control_MouseLeave);    //移出控件时
        }

        private void Control_MouseEnter(object sender, System.EventArgs e)
        {
            // The old bitmap is disposed before the new one is assigned, so repeated redraws do
            // not pile up undisposed bitmaps.
            toolForm.customBackImage.Dispose();
            toolForm.customBackImage = DrawImage(backImage, imageOffset, (Control)sender);   //绘制背景图像
            toolForm.UpdateImage();
        }

        private void Control_MouseDown(object sender, MouseEventArgs e)
        {
            toolForm.Cursor = Cursors.Hand;
        }

        private void Control_MouseMove(object sender, MouseEventArgs e)
        {
            toolForm.customBackImage.Dispose();
            toolForm.customBackImage = DrawImage(backImage, imageOffset, (Control)sender);   //绘制背景图像
            toolForm.UpdateImage();
        }

        private void Control_MouseUp(object sender, MouseEventArgs e)
        {
            toolForm.Cursor = Cursors.Default;
        }

        private void Control_MouseLeave(object sender, System.EventArgs e)
        {
            toolForm.customBackImage.Dispose();
            // A fresh copy is needed because the form's image is disposed on the next enter or
            // move, which must not destroy backImage.
            toolForm.customBackImage = new Bitmap(backImage);   //重载背景图像
            toolForm.UpdateImage();
        }
        public void SetBackImage(Image image)  //将工具窗体的背景图像复制一份出来
        {
            backImage = new Bitmap(image);
        }

        /// <summary>
        /// Returns a new bitmap for the caller to own and leaves image itself untouched. For a
        /// control at (120,80) with point (20,30), the lines run at y=50 and x=100, and "(100,50)"
        /// is drawn at (102,34), just above and to the right of the corner.
        /// </summary>
        public Image DrawImage(Image image, Point point, Control control)
        {
            Image dstImage = new Bitmap(image);   //新建存储图像

            Graphics g = Graphics.FromImage(dstImage);

            int width = 1;
            float[] dashValue = new float[2] { 4F, 4F };  //线条类型

            Pen pen = new Pen(Color.Blue, width);
            pen.DashPattern = dashValue;
            AdjustableArrowCap cap = new AdjustableArrowCap(4, 4, true);
            pen.CustomStartCap = cap;
            pen.CustomEndCap = cap;

            //绘制十字架
            g.DrawLine(pen, new Point(0, control.Location.Y - point.Y), new Point(image.Width, control.Location.Y - point.Y));
            g.DrawLine(pen, new Point(control.Location.X - point.X, 0), new Point(control.Location.X - point.X, image.Height));

            //标出坐标
            int controlX = control.Location.X - point.X, controlY = control.Location.Y - point.Y;
            Point controlP = new Point(controlX + 2, controlY - 16);
            string str = "(" + controlX.ToString() + "," + controlY.ToString() + ")";

            g.DrawString(str, font, Brushes.Blue, controlP);

            // Pen, cap and Graphics are released here, while dstImage is returned undisposed for
            // the form to hold.
            cap.Dispose();
            pen.Dispose();
            g.Dispose();
            return dstImage;
        }
    }
}
