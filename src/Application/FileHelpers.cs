using System.IO;

namespace BRASATEC.Application
{
	/// <summary>
	/// Checks on file names.
	/// </summary>
	public static class FileHelpers
	{
		/// <summary>
		/// Returns false when the path holds an invalid path character or its file-name part holds
		/// an invalid file-name character. Path characters are checked first, because
		/// Path.GetFileName throws on them.
		/// </summary>
		public static bool IsValidFileName(string strFileName)
		{
			if (strFileName.IndexOfAny(Path.GetInvalidPathChars()) >= 0)
				return false;

			return Path.GetFileName(strFileName).IndexOfAny(Path.GetInvalidFileNameChars()) < 0;
		}
	}
}
