using System;
using System.Collections.Generic;
using System.Reflection;
using System.Windows.Forms;
using BRASATEC.Application.Globalization;

namespace BRASATEC.Forms.Tests
{
	/// <summary>
	/// Ways for tests to reach a control the way the window system does.
	/// </summary>
	internal static class Ui
	{
		/// <summary>
		/// Calls a control's protected On... method, as its message handling does for real input.
		/// </summary>
		public static void Raise(Control control, string strMethod, EventArgs e)
		{
			MethodInfo method = control.GetType().GetMethod(strMethod,
				BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, new[] { e.GetType() }, null);
			method.Invoke(control, new object[] { e });
		}

		/// <summary>
		/// Sends a left click at x, y to the control's window procedure: move, button down, button
		/// up.
		/// </summary>
		public static void Click(Control control, int x, int y)
		{
			MethodInfo method = typeof(Control).GetMethod("WndProc", BindingFlags.Instance | BindingFlags.NonPublic);
			foreach (int iMsg in new[] { 0x200, 0x201, 0x202 })
			{
				Message m = Message.Create(control.Handle, iMsg, (IntPtr)(iMsg == 0x201 ? 1 : 0), (IntPtr)((y << 16) | x));
				method.Invoke(control, new object[] { m });
			}
		}

		/// <summary>
		/// Returns the tip that the control's own "toolTip" shows for target.
		/// </summary>
		public static string TipOf(Control control, Control target)
		{
			FieldInfo field = control.GetType().GetField("toolTip", BindingFlags.Instance | BindingFlags.NonPublic);
			return ((ToolTip)field.GetValue(control)).GetToolTip(target);
		}

		public static MouseEventArgs Left(int x, int y, int nClicks = 1)
		{
			return new MouseEventArgs(MouseButtons.Left, nClicks, x, y, 0);
		}

		/// <summary>
		/// Calls show, which opens a modal dialog, and calls act with that dialog once it is open.
		/// An exception in act closes the dialog and is thrown again.
		/// </summary>
		public static T WhileOpen<T>(Func<T> show, Action<Form> act)
		{
			Exception error = null;
			Timer timer = new Timer { Interval = 100 };
			timer.Tick += (s, e) =>
			{
				FormCollection forms = System.Windows.Forms.Application.OpenForms;
				Form dlg = forms.Count > 0 ? forms[forms.Count - 1] : null;
				if (dlg == null || !dlg.Modal) return;
				timer.Stop();
				try { act(dlg); }
				catch (Exception ex) { error = ex; dlg.Close(); }
			};
			timer.Start();
			T result = show();
			timer.Dispose();
			if (error != null) throw error;
			return result;
		}

		/// <summary>
		/// Shows the controls on a new form; the caller disposes the form.
		/// </summary>
		public static Form Show(params Control[] aControls)
		{
			Form form = new Form { Width = 700, Height = 500 };
			form.Controls.AddRange(aControls);
			form.Show();
			System.Windows.Forms.Application.DoEvents();
			return form;
		}
	}

	/// <summary>
	/// Globalization manager of a caller, holding its texts as "tag.key" entries.
	/// </summary>
	internal class DictionaryGlobalizationManager : Dictionary<string, string>, IGlobalizationManager
	{
		public string GetTagText(string strTag, string strKey)
		{
			return this[strTag + "." + strKey];
		}
	}
}
