/*
 * Tests the file-name controls against two real temporary files, one ending in .txt and one in
 * .csv. The files are written in the constructor and deleted in Dispose, which xUnit runs around
 * each test. A missing file is made by appending a suffix to the .txt path. After a name is set,
 * the tests read validity, text colour, raised events and the tip held by the control's own
 * toolTip field.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using BRASATEC.Forms.Controls;
using Xunit;

namespace BRASATEC.Forms.Tests
{
	public class FileTests : IDisposable
	{
		/// <summary>
		/// Each path is a fresh temp name with an extension appended, so the two files differ in
		/// the extension the checks look at.
		/// </summary>
		readonly string strTxt = Path.GetTempFileName() + ".txt";
		readonly string strCsv = Path.GetTempFileName() + ".csv";

		public FileTests()
		{
			File.WriteAllText(strTxt, "text");
			File.WriteAllText(strCsv, "a,b");
		}

		public void Dispose()
		{
			File.Delete(strTxt);
			File.Delete(strCsv);
		}

		[Fact]
		public void FileNameExtenderFlagsMissingFilesAndWrongExtensions()
		{
			using (FileNameTextBoxExtender extender = new FileNameTextBoxExtender())
			using (TextBox box = new TextBox())
			{
				// Spaces surround the entries and the separator; GetExtensions later is expected
				// to give them back as ".txt; .log".
				extender.SetExtensions(box, " .txt ; .log ");
				extender.SetEnabled(box, true);
				// The box's own colour, which a valid name is expected to keep and to get back
				// after an invalid one.
				Color crText = box.ForeColor;

				box.Text = strTxt;
				Assert.True(extender.IsValid(box));
				Assert.Equal(crText, box.ForeColor);

				// The name still ends in .txt, so only the existence check can fail here and turn
				// the text red.
				box.Text = strTxt + ".missing.txt";
				Assert.False(extender.IsValid(box));
				Assert.Equal(Color.Red, box.ForeColor);

				box.Text = strTxt;
				Assert.Equal(crText, box.ForeColor);

				// The .csv file exists, so this name fails on its extension alone.
				box.Text = strCsv;
				Assert.False(extender.IsValid(box));
				Assert.Equal(Color.Red, box.ForeColor);
				Assert.Equal(".txt; .log", extender.GetExtensions(box));
			}
		}

		[Fact]
		public void FileBrowserChecksExistenceAndExtension()
		{
			// FileMustExist makes a missing file invalid, and the filter allows only *.txt.
			using (FileBrowser browser = new FileBrowser { FileFilter = "Text files|*.txt", FileMustExist = true })
			using (Form form = Ui.Show(browser))
			{
				TextBox box = browser.Controls.OfType<TextBox>().Single();
				string strChanged = null;
				// FileNameChanged hands over the new name, which is caught here to check that
				// setting FileName raises it.
				browser.FileNameChanged += str => strChanged = str;

				browser.FileName = strTxt;
				Assert.True(browser.IsValid);
				Assert.Equal(browser.TextColor, box.ForeColor);
				Assert.Equal(strTxt, strChanged);

				browser.FileName = strTxt + ".missing.txt";
				Assert.False(browser.IsValid);
				Assert.Equal(browser.ErrorColor, box.ForeColor);
				// The tip is read from the browser's non-public toolTip field through reflection.
				Assert.Equal(browser.FileNotFoundText, Ui.TipOf(browser, box));

				browser.FileName = strCsv;
				Assert.False(browser.IsValid);
				Assert.Equal(browser.InvalidExtensionText, Ui.TipOf(browser, box));

				// A filter whose description part is empty is expected to throw a plain Exception,
				// and Assert.Throws demands exactly that type.
				Assert.Throws<Exception>(() => browser.FileFilter = "|*.txt");
			}
		}

		[Fact]
		public void FileBrowserTakesItsTextsFromTheCallersManager()
		{
			using (FileBrowser browser = new FileBrowser { FileMustExist = true })
			{
				// Every key the browser reads must be present, because the dictionary indexer
				// throws KeyNotFoundException for a missing one.
				browser.GetGlobalizationInfo(new DictionaryGlobalizationManager
				{
					{ "tagFileBrowser.DefaultFileFilter", "Texte|*.txt" },
					{ "tagFileBrowser.BrowseText", "Parcourir..." },
					{ "tagFileBrowser.BrowseDialogTitle", "Ouvrir" },
					{ "tagFileBrowser.FileNotFound", "Introuvable." },
					{ "tagFileBrowser.InvalidExtension", "Mauvaise extension." },
				});

				Assert.Equal("Parcourir...", browser.BrowseButtonText);
				Assert.Equal("Ouvrir", browser.BrowseDialogTitle);
				// The .csv name breaks the filter taken from the manager, so the tip shows the
				// translated extension text.
				browser.FileName = strCsv;
				Assert.Equal("Mauvaise extension.", Ui.TipOf(browser, browser.Controls.OfType<TextBox>().Single()));
				Assert.Equal("Introuvable.", browser.FileNotFoundText);
			}
		}

		[Fact]
		public void BrowseSplitOpensTheMenuWithoutClick()
		{
			using (ContextMenuStrip menu = new ContextMenuStrip())
			using (FileBrowser browser = new FileBrowser { ShowContextMenuSplit = true, ContextMenuStrip = menu })
			using (Form form = Ui.Show(browser))
			{
				menu.Items.Add("Recent");
				DropDownButton button = browser.Controls.OfType<DropDownButton>().Single();
				int nClicks = 0;
				button.Click += (s, e) => nClicks++;

				// Five pixels from the right edge lies inside the 16-pixel split part of
				// DropDownButton, so the menu opens and Click is not raised.
				Ui.Click(button, button.Width - 5, 5);
				Assert.True(menu.Visible);
				Assert.Equal(0, nClicks);
				menu.Close();

				// A click beside the split opens the file dialog.
				string strDialog = null;
				// At x = 5 the click misses the split, so Click is raised and a modal file dialog
				// is expected to open. The action records the dialog's type name and closes it,
				// and WhileOpen returns once the dialog is gone.
				Ui.WhileOpen(() => { Ui.Click(button, 5, 5); return nClicks; }, dlg => { strDialog = dlg.GetType().Name; dlg.Close(); });
				Assert.Equal(1, nClicks);
				Assert.NotNull(strDialog);
			}
		}

		[Fact]
		public void RecentFileViewListsDatesAndPrefersTheBrowseField()
		{
			string strMissing = strTxt + ".missing";
			using (RecentFileView view = new RecentFileView())
			using (Form form = Ui.Show(view))
			{
				// The second entry does not exist, so its date column is expected to read "Not
				// found".
				view.RecentFiles = new[] { strTxt, strMissing };
				ListView list = view.Controls.OfType<ListView>().Single();

				Assert.Equal(File.GetLastWriteTime(strTxt).ToShortDateString(), list.Items[0].SubItems[1].Text);
				Assert.Equal("Not found", list.Items[1].SubItems[1].Text);

				string strSelected = null;
				view.RecentFileSelected += str => strSelected = str;
				list.Items[1].Selected = true;
				// Double-clicking the missing entry raises no RecentFileSelected; the path is put
				// into the browse field instead and read back through FileName.
				Ui.Raise(list, "OnMouseDoubleClick", Ui.Left(5, 5, 2));
				Assert.Null(strSelected);
				Assert.Equal(strMissing, view.FileName);

				view.FileName = strCsv;
				Assert.Equal(strCsv, view.FileName);
			}
		}
	}
}
