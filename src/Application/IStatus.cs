namespace BRASATEC.Application
{
	/// <summary>
	/// A place that shows one status message at a time, with a default message to fall back on.
	/// </summary>
	public interface IStatus
	{
		/// <summary>
		/// Sets the message that RestoreDefaultMessage shows.
		/// </summary>
		void SetDefaultMessage(string strMsg);

		/// <summary>
		/// Shows the default message again.
		/// </summary>
		void RestoreDefaultMessage();

		/// <summary>
		/// Returns the message shown now.
		/// </summary>
		string GetMessage();

		/// <summary>
		/// Shows a message.
		/// </summary>
		void SetMessage(string strMsg);

		/// <summary>
		/// Shows a message formatted as string.Format does.
		/// </summary>
		void SetMessage(string strFormat, params object[] oParams);
	}
}
