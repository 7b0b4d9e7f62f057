using System;
using System.Windows.Forms;
using BRASATEC.Forms;

namespace Example
{
	/// <summary>
	/// Shows the project wizard with the recent files given on the command line, then a report of
	/// what was chosen.
	/// </summary>
	static class Program
	{
		[STAThread]
		static void Main(string[] astrArgs)
		{
			using (ProjectWizard wizard = new ProjectWizard())
			{
				wizard.RecentFiles = astrArgs;
				if (wizard.ShowDialog() != DialogResult.OK) return;

				using (FormTextReport report = new FormTextReport())
				{
					report.Title = "Project Wizard";
					report.TextReport = string.Format("OpenType: {0}\nProjectToOpen: {1}", wizard.OpenType, wizard.ProjectToOpen);
					report.ShowDialog();
				}
			}
		}
	}
}
