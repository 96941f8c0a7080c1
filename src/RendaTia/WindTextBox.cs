using System.Windows.Forms;

namespace RendaTia
{
    /// <summary>
    /// A text box of the upgrade tool.
    /// </summary>
    public class WindTextBox : TextBox
    {
    }
}
