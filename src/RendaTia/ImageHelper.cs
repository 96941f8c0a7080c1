using System.Drawing;
using System.IO;

namespace RendaTia
{
    public static class ImageHelper
    {
        /// <summary>
        /// The image that the bytes encode; its stream stays open, as the image needs it.
        /// </summary>
        public static Image GetImageFromBytes(byte[] bytes)
        {
            return Image.FromStream(new MemoryStream(bytes));
        }
    }
}
