using System;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Reflection;
using System.ComponentModel;

namespace BRASATEC.Forms
{
	/// <summary>
	/// Required because DataGridViewComboBox requires classes for its entries and
	/// enums are not classes...
	/// </summary>
	/// <typeparam name="T"></typeparam>
	public class DataGridViewComboBoxHelper<T>
	{
		private T t;
		private string str;

		/// <summary>
		/// Value and Label must keep these names to match the ValueMember and DisplayMember strings
		/// set below.
		/// </summary>
		public T Value
		{
			get
			{
				return t;
			}
		}
		public string Label
		{
			get
			{
				return str;
			}
		}

		/// <summary>
		/// Private, so entries come only from CreateHelpers.
		/// </summary>
		private DataGridViewComboBoxHelper(T t, string str)
		{
			this.t = t;
			this.str = str;
		}

		/// <summary>
		/// Utility to provide these DataGridViewComboBoxHelper classes that can be
		/// hooked to DataGridViewComboBoxColumns to provide enum drop lists for
		/// datagridviews.
		/// </summary>
		/// <typeparam name="T">Type of the enum</typeparam>
		/// <param name="column">Returns with its DataSource set to a list of this class,
		/// and the Data/Value members set to Value and Label</param>
		/// <param name="aoValues">An IEnumerable that provides the set of valid Ts.</param>
		public static void CreateHelpers(ref DataGridViewComboBoxColumn column, IEnumerable<T> aoValues)
		{
			List<DataGridViewComboBoxHelper<T>> oList = new List<DataGridViewComboBoxHelper<T>>();

			if (typeof(T).IsEnum)
			{
				string strDescription;
				Type oType;
				MemberInfo[] oMemberInfo;
				Object[] oAttributes;

				foreach (T oT in aoValues)
				{
					strDescription = oT.ToString();
					oType = oT.GetType();
					// For an undefined value or a flag combination, ToString gives no single
					// member name. No member is then found, and that text itself becomes the
					// label.
					oMemberInfo = oType.GetMember(oT.ToString());

					if ((oMemberInfo != null) && (oMemberInfo.Length > 0))
					{
						oAttributes = oMemberInfo[0].GetCustomAttributes(typeof(DescriptionAttribute), false);

						if ((oAttributes != null) && (oAttributes.Length > 0))
							strDescription = ((DescriptionAttribute)oAttributes[0]).Description;
					}

					oList.Add(new DataGridViewComboBoxHelper<T>(oT, strDescription));
				}
			}
			else if (typeof(System.IConvertible).IsAssignableFrom(typeof(T)))
			{
				foreach (T oT in aoValues)
				{
                    oList.Add(new DataGridViewComboBoxHelper<T>((T)Convert.ChangeType(oT, typeof (T)), oT.ToString()));
				}
			}

			// The members are set before DataSource so the binding uses them as soon as the list
			// is attached.
			column.ValueMember = "Value";
			column.DisplayMember = "Label";
			column.DataSource = oList;
		}
	}
}
