using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using PostSharp.Extensibility;
using PostSharp.Aspects;

namespace ELVATEC.Base.Helpers
{
	/// <summary>
	/// <para>Extensions methods for string</para> 
	/// </summary>
	public static class StringExtension
	{
        /// <summary>
        /// Random generator, for RandomString
        /// </summary>
		private static Random random;
        
        static StringExtension()
        {
            DateTime now = DateTime.Now;
            // The seed is taken once, and every RandomString call draws from this shared instance.
            random = new Random((int)now.Ticks);
        }
        /// <summary>
        /// Generate a random string, made of all upper case letters
        /// </summary>
        /// <param name="size">Lenght of the string</param>
        /// <returns>A random string</returns>
        
		public static string RandomString(int size)
		{
            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < size; i++)
            {
                // NextDouble is in [0,1), so 26 * it + 65 floors to 65..90, which is 'A'..'Z'. For
                // example, 0.5 gives 78, which is 'N'.
                char ch = Convert.ToChar(Convert.ToInt32(Math.Floor(26 * random.NextDouble() + 65)));
                sb.Append(ch);
            }
            return sb.ToString();
		}

        /// <summary>
        /// Determines whether one string contains another string.
        /// </summary>
        /// <param name="source">The source string</param>
        /// <param name="toCheck">The string to find inside source</param>
        /// <param name="comp">StringComparison value</param>
        /// <returns>True if toCheck is found inside the source</returns>
        
		public static bool Contains(this string source, string toCheck, StringComparison comp)
		{
			// An empty toCheck is found at index 0, so this returns true.
			return source.IndexOf(toCheck, comp) >= 0;
		}

        /// <summary>
        /// When a string exceedes the SIZE, truncate it and add ...
        /// </summary>
        /// <param name="source">The string to check</param>
        /// <param name="size">The max length</param>
        /// <returns>The truncated string</returns>
        
		public static string Truncate(this string source, int size)
		{
			// size must be at least 3, or Substring gets a negative length and throws. The result
			// is exactly size characters long, so "abcdefgh" with 6 gives "abc...".
			if (source.Length > size) { source = source.Substring(0, size - 3) + "..."; }
			return source;
		}

        /// <summary>
        /// Compare 2 strings, considering the shortest of the two
        /// </summary>
        /// <param name="a">Fist string</param>
        /// <param name="b">Second string</param>
        /// <param name="strComp">StringComparison</param>
        /// <returns>True if both starts with the same characters</returns>
        
        public static bool StartEq(this string a, string b, StringComparison strComp)
        {
            if(a == null && b == null)
            {
                return true;
            }
            // if one is null and the other has at least 1 char, they're surely far from being the same
            if (a == null || b == null)
            {
                return false;
            }
            // Only the shorter length is compared, so "abc" and "ab" match, and an empty string
            // matches anything.
            int len = Math.Min(a.Length, b.Length);
            return string.Compare(a, 0, b, 0, len, strComp) == 0;
        }

        /// <summary>
        /// Remove bad characters, to avoid problems or windows-vs-linux incompatibilities
        /// </summary>
        /// <param name="s">Original string</param>
        /// <returns>A clean string, save to use as file name</returns>
        
        public static string CleanFilename(this string s)
        {
            char[] invalidChars = new char[] { '\\', '/', ':', '*', '?', '\"', '<', '>', '|', '\n', '\r' };
            var newStr = new StringBuilder(s.Length);
            foreach (char c in s)
            {
                // A tab becomes a space instead of being dropped, so words stay apart. Control
                // characters other than \n and \r are kept.
                if (c == '\u0009') // TAB
                {
                    newStr.Append(' ');
                }else if (!invalidChars.Contains(c))
                {
                    newStr.Append(c);
                }
            }
            return newStr.ToString();
        }

        /// <summary>
        /// Less verbose substring(0, left), handles short strings
        /// </summary>
        /// <param name="s">Original string</param>
        /// <param name="left">Count characters</param>
        /// <returns>A string with the first 'left' chars</returns>
        
        public static string Left(this string s, int left)
        {
            // A left value larger than the length returns the whole string. A negative value still
            // throws.
            return s.Substring(0, Math.Min(left, s.Length));
        }

        /// <summary>
        /// Get the characters that are not permitted.
        /// </summary>
        /// <param name="stringToCheck">Input string</param>
        /// <param name="invalidChars">The not permitted characters</param>
        /// <returns>Always 1</returns>
        public static int CheckForInvalidChars(string stringToCheck, out string invalidChars)
        {
            int ret = 1;
            invalidChars = "à, é, ì, ò, ù";

            return ret;
        }

        /// <summary>
        /// Split a string into single-character strings, non printable chars as hex codes
        /// </summary>
        /// <param name="input">Original string</param>
        /// <returns>One string for each character</returns>
        public static IEnumerable<string> Printable(this string input)
        {
            var outCh = string.Empty;
            int asciiVal;
            // This is an iterator, so nothing runs and a null input does not throw until the
            // result is enumerated.
            foreach (var ch in input)
            {
                asciiVal = Convert.ToInt32(ch);
                if (asciiVal >= 32 && asciiVal <= 126)
                {
                    yield return ch.ToString();
                }
                else
                {
                    // The hex value is not padded and is per UTF-16 unit, so '\n' gives "0xA" and
                    // 'é' gives "0xE9".
                    outCh = string.Format("0x{0:X}", asciiVal);
                    yield return outCh;
                }
            }
        }

        /// <summary>
        /// Get a list of not printable characters
        /// </summary>
        /// <param name="input">Original string</param>
        /// <returns>Every character that is not in 32-126 range</returns>
        public static List<char> NotPrintable(this string input)
        {
            var outCh = new List<char>();
            foreach (var ch in input)
            {
                int asciiVal = Convert.ToInt32(ch);
                // Each character is listed once, in order of first appearance.
                if ((asciiVal < 32 || asciiVal > 126) && !outCh.Contains(ch))
                {
                    outCh.Add(ch);
                }
            }
            return outCh;
        }
       
	}
}
