using System;
using System.IO;
using System.Security.Principal;
using System.Text;

namespace ELVATEC.Base.Helpers {
	public static class FileHelper {
		/// <summary>
		/// Returns 0 on success, 1 when access is denied, and 2 on any other failure. The message
		/// for 1 names the current Windows account so the missing permission can be granted. Never
		/// throws.
		/// </summary>
		public static int FileWriteAllText(string filepath, string content, out string errMsg) {
			errMsg = string.Empty;
			try {
				File.WriteAllText(filepath, content);
				return 0;
			} catch (UnauthorizedAccessException e) {
				var msg = WindowsIdentity.GetCurrent().Name;
				errMsg = string.Format(Resources.Can_not_change_the_file_0_Plea, filepath, msg, e.Message);
				return 1;
			} catch (Exception e) {
				errMsg = string.Format(Resources.Cannot_change_the_file_0_Error, filepath, e.Message);
				return 2;
			}
		}

		/// <summary>
		/// Copy a file
		/// </summary>
		public static int FileCopy(string src, string dst, bool overwrite, ref string errMsg) {
			errMsg = string.Empty;
			try {
				File.Copy(src, dst, overwrite);
				return 0;
			} catch (UnauthorizedAccessException e) {
				var msg = WindowsIdentity.GetCurrent().Name;
				errMsg = string.Format(Resources.Unable_to_copy_file_0_to_1_Ple, src, dst, msg, e.Message);
				return 1;
			} catch (Exception e) {
				errMsg = string.Format(Resources.Unable_to_copy_file_0_to_1_Err, src, dst, e.Message);
				return 2;
			}
		}

		/// <summary>
		/// Get the content of the file
		/// </summary>
		public static string GetFileContent(string filePath) {
			// Get the file bytes
			var fileBytes = ReadFile(filePath);
			// Return converted to an ASCII string
			return Encoding.ASCII.GetString(fileBytes);
		}

		/// <summary>
		/// Read file and return the bytes.
		/// </summary>
		/// <param name="filePath">File Path</param>
		/// <returns>Bytes</returns>
		public static byte[] ReadFile(string filePath) {
			var fi = new FileStream(filePath, FileMode.Open, FileAccess.Read);
			try {
				// A file of 2 GB or more does not fit the int length.
				var length = (int)fi.Length;
				var bytRead = new byte[length];
				var toRead = length;
				int len;
				// Loops because Read may return fewer bytes than requested. It stops once the
				// buffer is full or the stream ends.
				while ((len = fi.Read(bytRead, length - toRead, toRead)) > 0) {
					toRead -= len;
				}
				return bytRead;
			} finally {
				fi.Close();
			}
		}

		/// <summary>
		/// Verify if file is readable
		/// </summary>
		/// <param name="filePath">File Path to be verified</param>
		/// <returns>true - file readable; false - file not readable</returns>
		public static bool FileIsReadable(string filePath) {
			// Throws for a missing or locked file rather than returning false. An empty file
			// returns false.
			using (var sr = new StreamReader(filePath)) {
				return sr.ReadLine() != null;
			}
		}
	}
}
