using System;
using System.Linq;
using System.Windows.Forms;
using BRASATEC.Forms;
using Xunit;

namespace BRASATEC.Forms.Tests
{
	public class DialogTests
	{
		[Fact]
		public void ChoiceMessageBoxReturnsTheClickedChoice()
		{
			Timer timer = new Timer { Interval = 200 };
			timer.Tick += (s, e) =>
			{
				Form dlg = System.Windows.Forms.Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Text == "Caption");
				if (dlg == null) return;
				timer.Stop();
				dlg.Controls.OfType<Button>().Single(b => b.Text == "No").PerformClick();
			};
			timer.Start();
			ChoiceMessageBox.ChoiceMessageBoxResult result = ChoiceMessageBox.Show("Keep it?", "Caption", "Yes", "No");
			timer.Dispose();
			Assert.Equal(ChoiceMessageBox.ChoiceMessageBoxResult.ChoiceB, result);
		}
	}
}
