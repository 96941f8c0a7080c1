namespace RendaTia
{
    public static class StringHelper
    {
        /// <summary>
        /// True only for a non-empty string made wholly of the hex digits 0-9, A-F and a-f.
        /// </summary>
        public static bool IsHexString(string value)
        {
            if (string.IsNullOrEmpty(value))
            {
                return false;
            }
            foreach (char c in value)
            {
                if (!((c >= '0' && c <= '9') || (c >= 'A' && c <= 'F') || (c >= 'a' && c <= 'f')))
                {
                    return false;
                }
            }
            return true;
        }
    }
}
