namespace BRASATEC.Application.Globalization
{
	/// <summary>
	/// Source of translated texts, handed in by the caller.
	/// </summary>
	public interface IGlobalizationManager
	{
		/// <summary>
		/// Returns the text held for a key under a tag.
		/// </summary>
		string GetTagText(string strTag, string strKey);
	}
}
