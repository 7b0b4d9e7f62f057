namespace BRASATEC.Application
{
	/// <summary>
	/// Signature for handlers told the file name a field now holds.
	/// </summary>
	public delegate void FileNameChangedHandler(string strFileName);
}
