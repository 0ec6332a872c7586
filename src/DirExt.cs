using System.IO;
using System.Linq;

namespace Image2Text
{
    public static class DirExt
    {
        /// <summary>
        /// Returns the full paths of the folder's files whose extension is exactly one of the given
        /// spellings; the comparison is case-sensitive.
        /// </summary>
        public static string[] GetFilesByExtensions(DirectoryInfo dir, params string[] extensions)
        {
            return dir.GetFiles().Where(f => extensions.Contains(f.Extension)).Select(f => f.FullName).ToArray();
        }
    }
}
