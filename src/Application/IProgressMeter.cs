namespace BRASATEC.Application
{
	/// <summary>
	/// Reports the progress of a long task and tells the task when the user asks to cancel it.
	/// </summary>
	public interface IProgressMeter
	{
		/// <summary>
		/// Shows the meter and clears an earlier cancel.
		/// </summary>
		void Begin();

		/// <summary>
		/// Hides the meter.
		/// </summary>
		void End();

		/// <summary>
		/// True shows the position; false shows activity only.
		/// </summary>
		void EnableVisualProgress(bool bEnable);

		/// <summary>
		/// Lets the user cancel or not, and returns the previous setting.
		/// </summary>
		bool EnableCancel(bool bEnable);

		/// <summary>
		/// Sets the range of positions.
		/// </summary>
		void SetParameters(int iMin, int iMax);

		/// <summary>
		/// Sets the range of positions and the step that IncrementPosition takes.
		/// </summary>
		void SetParameters(int iMin, int iMax, int iIncrement);

		/// <summary>
		/// Moves the meter to a position.
		/// </summary>
		void SetPosition(int iPosition);

		/// <summary>
		/// Moves the meter to a position and shows a message.
		/// </summary>
		void SetPosition(int iPosition, string strMsg);

		/// <summary>
		/// Moves the meter one step on.
		/// </summary>
		void IncrementPosition();

		/// <summary>
		/// Moves the meter one step on and shows a message.
		/// </summary>
		void IncrementPosition(string strMsg);

		/// <summary>
		/// Returns true once the user has asked to cancel.
		/// </summary>
		bool CheckForCancel();
	}
}
