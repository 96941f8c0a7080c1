using System.IO;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace RendaTia
{
    public static class FileHelper
    {
        /// <summary>
        /// The manifest resource stream of exactly that name in the calling assembly, or null where
        /// it has none.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static Stream GetResourceStream(string name)
        {
            return Assembly.GetCallingAssembly().GetManifestResourceStream(name);
        }
    }
}
