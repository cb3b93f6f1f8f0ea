/*
 * Returns a fixed sixteen-character string from a static accessor.
 */
namespace ELVATEC.Base.Helpers
{
	public class CryptKeyString
	{
		public static string GetValue()
		{
			return "YOUR_CRYPT_KEY16";
		}
	}
}
