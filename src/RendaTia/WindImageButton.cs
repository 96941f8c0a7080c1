using System.Windows.Forms;

namespace RendaTia
{
    /// <summary>
    /// An image button of the upgrade tool.
    /// </summary>
    public class WindImageButton : Button
    {
    }
}
