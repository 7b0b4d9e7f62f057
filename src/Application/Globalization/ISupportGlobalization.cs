namespace BRASATEC.Application.Globalization
{
	/// <summary>
	/// A control whose texts a globalization manager can replace.
	/// </summary>
	public interface ISupportGlobalization
	{
		/// <summary>
		/// The tag under which the manager holds this control's texts.
		/// </summary>
		string GlobalizationTag { get; set; }

		/// <summary>
		/// Reads this control's texts from the manager.
		/// </summary>
		void GetGlobalizationInfo(IGlobalizationManager IManager);
	}
}
