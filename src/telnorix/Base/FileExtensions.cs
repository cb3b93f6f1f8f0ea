using System.Collections;
using System.Collections.Generic;
using System.IO;

namespace telnorix.Base
{
    /// <summary>
    /// Reading text files.
    /// </summary>
    public static class FileExtensions
    {
        /// <summary>
        /// Gets the whole content of the file at this path.
        /// </summary>
        public static string FileToStr(this string path)
        {
            return File.ReadAllText(path);
        }
    }

    /// <summary>
    /// The lines of a text file, last line first (e.g. to search a log from its end).
    /// </summary>
    public class ReverseLineReader : IEnumerable<string>
    {
        private readonly string m_path;

        public ReverseLineReader(string path)
        {
            m_path = path;
        }

        public IEnumerator<string> GetEnumerator()
        {
            string[] lines = File.ReadAllLines(m_path);
            for (int i = lines.Length - 1; i >= 0; i--)
            {
                yield return lines[i];
            }
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}
