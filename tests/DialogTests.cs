/*
 * Drives the library's modal dialogs the way a user would. Each test opens a dialog through
 * Ui.WhileOpen and acts on the open form from a timer tick. It then checks the value the dialog
 * returned and the state left behind. Buttons are found by their text and clicked with
 * PerformClick, while key and mouse input goes through Ui.Raise.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using BRASATEC.Forms.Controls;
using Xunit;

namespace BRASATEC.Forms.Tests
{
	public class DialogTests
	{
		/// <summary>
		/// Single throws when no button, or more than one, carries the text, so a renamed or
		/// duplicated button fails the test here instead of clicking the wrong one. Only the form's
		/// direct child buttons are searched.
		/// </summary>
		static void Click(Form dlg, string strText)
		{
			dlg.Controls.OfType<Button>().Single(b => b.Text == strText).PerformClick();
		}

		[Fact]
		public void ChoiceMessageBoxReturnsTheClickedChoice()
		{
			// The overload without an owner: clicking the second choice, "No", is expected to give
			// ChoiceB.
			Assert.Equal(ChoiceMessageBox.ChoiceMessageBoxResult.ChoiceB, Ui.WhileOpen(
				() => ChoiceMessageBox.Show("Keep it?", "Caption", "Yes", "No"), dlg => Click(dlg, "No")));

			using (Form parent = Ui.Show())
			{
				// With an owner form shown, clicking the first choice, "Yes", is expected to give
				// ChoiceA.
				Assert.Equal(ChoiceMessageBox.ChoiceMessageBoxResult.ChoiceA, Ui.WhileOpen(
					() => ChoiceMessageBox.Show(parent, "Keep it?", "Caption", "Yes", "No"), dlg => Click(dlg, "Yes")));
			}
		}

		[Fact]
		public void TextReportShowsTheTextRaisesHelpOnF1AndCloses()
		{
			using (FormTextReport report = new FormTextReport())
			{
				int nHelp = 0;
				report.OnlineHelpRequested += (s, e) => nHelp++;
				report.Title = "  Report ";
				report.TextReport = "line 1\nline 2\n";

				DialogResult result = Ui.WhileOpen(() => report.ShowDialog(), dlg =>
				{
					// F1 arrives through OnKeyUp, so the help handler is expected to run once
					// before Close ends the dialog with OK.
					Ui.Raise(dlg, "OnKeyUp", new KeyEventArgs(Keys.F1));
					Click(dlg, "Close");
				});

				Assert.Equal(DialogResult.OK, result);
				Assert.Equal(1, nHelp);
				Assert.Equal("Report", report.Text);
				Assert.Equal("line 1\nline 2", report.Controls.OfType<RichTextBox>().Single().Text);
			}
		}

		[Fact]
		public void ProjectWizardOpensARecentFileOrCreatesNew()
		{
			// GetTempFileName creates the file, so the recent entry names a file that exists, and
			// the finally block deletes it even when an assert fails.
			string strFile = Path.GetTempFileName();
			try
			{
				using (ProjectWizard wizard = new ProjectWizard())
				{
					bool bOpenExistingChecked = false;
					wizard.RecentFiles = new[] { strFile };
					wizard.OpenType = ProjectWizard.OpenTypes.OpenExisting;

					DialogResult result = Ui.WhileOpen(() => wizard.ShowDialog(), dlg =>
					{
						// Read while the dialog is open, to check that the OpenType set before
						// ShowDialog checks the matching panel.
						bOpenExistingChecked = Panel(dlg, "Open").Checked;
						// The list sits inside a RecentFileView inside one of the RadioPanels, and
						// Single fails the test if that nesting yields more than one list.
						ListView list = dlg.Controls.OfType<RadioPanel>().SelectMany(p => p.Controls.OfType<RecentFileView>())
							.Single().Controls.OfType<ListView>().Single();
						list.Items[0].Selected = true;
						// A left double click (click count 2) on the selected item is expected to
						// end the wizard with OK and that file as ProjectToOpen, without pressing
						// Continue.
						Ui.Raise(list, "OnMouseDoubleClick", Ui.Left(10, 10, 2));
					});

					Assert.True(bOpenExistingChecked);
					Assert.Equal(DialogResult.OK, result);
					Assert.Equal(ProjectWizard.OpenTypes.OpenExisting, wizard.OpenType);
					Assert.Equal(strFile, wizard.ProjectToOpen);
				}

				using (ProjectWizard wizard = new ProjectWizard())
				{
					wizard.OpenType = ProjectWizard.OpenTypes.OpenExisting;
					DialogResult result = Ui.WhileOpen(() => wizard.ShowDialog(), dlg =>
					{
						// Checking the "Create" panel overrides the OpenExisting set before
						// showing, so OpenType comes back as CreateNew and ProjectToOpen stays
						// null.
						Panel(dlg, "Create").Checked = true;
						Click(dlg, "Continue");
					});

					Assert.Equal(DialogResult.OK, result);
					Assert.Equal(ProjectWizard.OpenTypes.CreateNew, wizard.OpenType);
					Assert.Null(wizard.ProjectToOpen);
				}
			}
			finally
			{
				File.Delete(strFile);
			}
		}

		/// <summary>
		/// Matches on the start of the panel text, so a longer header still matches, but Single
		/// still demands exactly one match.
		/// </summary>
		static RadioPanel Panel(Form dlg, string strStart)
		{
			return dlg.Controls.OfType<RadioPanel>().Single(p => p.Text.StartsWith(strStart));
		}
	}
}
