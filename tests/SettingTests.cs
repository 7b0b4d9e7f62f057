/*
 * Tests NumberSetting's range check, key filter and translated tip, and StatusStripEx through the
 * IStatus and IProgressMeter interfaces. Input is given by setting the inner TextBox's Text or by
 * raising OnKeyPress. The decimal separator and minus sign come from the current culture, so the
 * key checks hold under any culture.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using BRASATEC.Application;
using BRASATEC.Forms.Controls;
using Xunit;

namespace BRASATEC.Forms.Tests
{
	public class SettingTests
	{
		[Fact]
		public void NumberSettingChecksTheRangeAndTakesTextsFromTheManager()
		{
			using (NumberSetting setting = new NumberSetting { Min = 0, Max = 10 })
			using (Form form = Ui.Show(setting))
			{
				TextBox box = setting.Controls.OfType<TextBox>().Single();
				box.Text = "5";
				Assert.Equal(5.0, setting.Value);
				Assert.Equal(setting.TextColor, box.ForeColor);

				// 12 lies outside the range 0 to 10, so the box turns ErrorColor and the tip fills
				// both bounds into the default text.
				box.Text = "12";
				Assert.Equal(setting.ErrorColor, box.ForeColor);
				Assert.Equal("This value must be between 0 and 10.", Ui.TipOf(setting, box));

				// Only one key is given, so reading any other key would throw from the dictionary.
				// The tip is expected to be rebuilt at once from the new format with the same
				// bounds.
				setting.GetGlobalizationInfo(new DictionaryGlobalizationManager { { "tagNumberSetting.OutOfRangeText", "Entre {0} et {1}." } });
				Assert.Equal("Entre {0} et {1}.", setting.OutOfRangeText);
				Assert.Equal("Entre 0 et 10.", Ui.TipOf(setting, box));

				// Text that does not parse is expected to give a Value of 0.0 instead of throwing.
				box.Text = "abc";
				Assert.Equal(0.0, setting.Value);
			}
		}

		[Fact]
		public void NumberSettingFiltersTypedKeys()
		{
			using (NumberSetting setting = new NumberSetting())
			{
				TextBox box = setting.Controls.OfType<TextBox>().Single();
				Func<char, bool> typed = c =>
				{
					KeyPressEventArgs e = new KeyPressEventArgs(c);
					Ui.Raise(box, "OnKeyPress", e);
					// A refused key is marked Handled, so the lambda returns true only for keys
					// let through.
					return !e.Handled;
				};
				char chSeparator = NumberFormatInfo.CurrentInfo.NumberDecimalSeparator[0];
				char chNegative = NumberFormatInfo.CurrentInfo.NegativeSign[0];

				Assert.True(typed('7'));
				Assert.True(typed('\b'));
				Assert.False(typed('a'));
				// By default neither decimals nor negatives are allowed, so the separator and the
				// minus sign are refused.
				Assert.False(typed(chSeparator));
				Assert.False(typed(chNegative));

				setting.AllowDecimal = true;
				setting.AllowNegative = true;
				Assert.True(typed(chSeparator));
				Assert.True(typed(chNegative));
				box.Text = "1" + chSeparator + "5";
				// A second separator is refused once the text already holds one.
				Assert.False(typed(chSeparator));
			}
		}

		[Fact]
		public void StatusStripShowsMessagesProgressAndCancel()
		{
			// DefaultIsLink is expected to make the default message clickable, raising LinkClicked
			// with that message as the link text.
			using (StatusStripEx strip = new StatusStripEx { DefaultIsLink = true })
			using (Form form = Ui.Show(strip))
			{
				IStatus status = strip;
				IProgressMeter meter = strip;
				string strLink = null;
				strip.LinkClicked += (s, e) => strLink = e.LinkText;

				status.SetMessage("{0} of {1}", 1, 2);
				Assert.Equal("1 of 2", status.GetMessage());
				status.SetDefaultMessage("Idle");
				status.RestoreDefaultMessage();
				strip.Items[0].PerformClick();
				Assert.Equal("Idle", strLink);

				int nCanceled = 0;
				strip.Canceled += (s, e) => nCanceled++;
				meter.Begin();
				// Range 0 to 10 with a step of 2: one increment moves the value from 0 to 2 and
				// shows "step".
				meter.SetParameters(0, 10, 2);
				meter.IncrementPosition("step");
				Assert.True(strip.ShowProgress);
				Assert.Equal(2, strip.ProgressValue);
				Assert.Equal("step", status.GetMessage());
				Assert.False(meter.CheckForCancel());

				// Clicking the third item is expected to raise Canceled once and set the flag that
				// CheckForCancel reads.
				strip.Items[2].PerformClick();
				Assert.Equal(1, nCanceled);
				Assert.True(meter.CheckForCancel());
				meter.End();
				Assert.False(strip.ShowProgress);
				// End hides the progress but keeps the cancel flag; only Begin clears it again.
				Assert.True(meter.CheckForCancel());
				meter.Begin();
				Assert.False(meter.CheckForCancel());
			}
		}
	}
}
