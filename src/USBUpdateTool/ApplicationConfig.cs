/*
 * Holds the settings and on-window controls of the upgrade tool: target device type, chosen IC,
 * language, firmware bytes and file names, custom VID and PID, icon, background image, text boxes,
 * image buttons and progress bar. Colours are kept as ARGB integers rather than Color values.
 */
using System.Drawing;
using System.Windows.Forms;

using RendaTia;

namespace USBUpdateTool
{
    public class ApplicationConfig
    {
        public DEVICE_TYPE deviceType;
        public int selected_ic;
        public int Language;
        public byte[] binFileArray;
        public Icon exeIcon;
        public Image BackgroundImage;  //背景图
        public WindTextBox wTextBox_caption;  //标题
        public WindTextBox wTextBox_curFwVersion;  //当前固件版本
        public WindTextBox wTextBox_newFwVersion;  //最新固件版本
        public WindTextBox wTextBox_ToolVersion;    //工具版本
        public WindImageButton wibutton_StartUpgrade;  //更新按钮
        public WindImageButton wiButton_custom_mini;   //最小化按钮
        public WindImageButton wiButton_custom_close;  //关闭按钮
        public WindProgress progress;  //进度条控件
        /// <summary>
        /// Empty by default, so these strings can be read without a null check until they are set.
        /// </summary>
        public string customVid = "";
        public string customPid = "";
        public string binFileName = "";
        public string exeFileName = "";
        public Point LocationOffset = new Point(0, 0);
        public int TextColorValue = Color.Black.ToArgb();
        public int ProgressColorValue = Color.Green.ToArgb();
        public int ButtonBackColorValue = Color.DarkGreen.ToArgb();
        public int ButtonFailBackColorValue = Color.Red.ToArgb();
    }
}
