using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace BRASATEC.Forms.Controls
{
	/// <summary>
	/// Text box column whose cells hold numbers: double when AllowDecimal, int otherwise. A typed
	/// value that is not such a number, or is negative while AllowNegative is false, is not taken:
	/// the edit ends in the grid's DataError and the cell keeps its old value.
	/// </summary>
	public class DataGridViewNumericTextBoxColumn : DataGridViewTextBoxColumn
	{
		/// <summary>
		/// Text box cell that parses typed text into its column's kind of number.
		/// </summary>
		private class NumericTextBoxCell : DataGridViewTextBoxCell
		{
			/// <summary>
			/// Text that is not a number of the column's kind, or is negative while the column
			/// does not allow it, throws FormatException, which the grid reports in DataError.
			/// Empty text is parsed as usual.
			/// </summary>
			public override object ParseFormattedValue(object formattedValue, DataGridViewCellStyle cellStyle,
				TypeConverter formattedValueTypeConverter, TypeConverter valueTypeConverter)
			{
				DataGridViewNumericTextBoxColumn column = (DataGridViewNumericTextBoxColumn)OwningColumn;
				string strValue = formattedValue as string;
				if (string.IsNullOrEmpty(strValue))
					return base.ParseFormattedValue(formattedValue, cellStyle, formattedValueTypeConverter, valueTypeConverter);

				object oValue = column.AllowDecimal ? (object)double.Parse(strValue) : int.Parse(strValue);
				if (!column.AllowNegative && Convert.ToDouble(oValue) < 0)
					throw new FormatException("The value must not be negative.");

				return oValue;
			}
		}

		private bool bAllowDecimal;

		public DataGridViewNumericTextBoxColumn()
		{
			CellTemplate = new NumericTextBoxCell();
			AllowDecimal = true;
			AllowNegative = true;
		}

		/// <summary>
		/// Cells hold doubles when true and ints when false.
		/// </summary>
		[DefaultValue(true)]
		public bool AllowDecimal
		{
			get { return bAllowDecimal; }
			set
			{
				bAllowDecimal = value;
				ValueType = value ? typeof(double) : typeof(int);
			}
		}

		/// <summary>
		/// Whether cells take negative numbers.
		/// </summary>
		[DefaultValue(true)]
		public bool AllowNegative { get; set; }

		public override object Clone()
		{
			DataGridViewNumericTextBoxColumn column = (DataGridViewNumericTextBoxColumn)base.Clone();
			column.AllowDecimal = AllowDecimal;
			column.AllowNegative = AllowNegative;
			return column;
		}
	}
}
