/*
 * Extends the WinForms grid with five behaviours: row numbers painted into the row headers, a grey
 * wash over the control while it is disabled, spreadsheet-style pasting of tab- and line-separated
 * clipboard text starting at the first selected cell, clearing of editable selected cells with
 * Delete, and automatic opening of combo box lists when such a cell is entered. Each behaviour
 * overrides an event method and still calls the base implementation, so normal grid handling and
 * event subscribers keep working.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using System.Drawing;


namespace BRASATEC.Forms.Controls
{
	public class DataGridView : System.Windows.Forms.DataGridView
	{
		public DataGridView()
		{
			this.ClipboardCopyMode = DataGridViewClipboardCopyMode.EnableWithoutHeaderText;
			this.GridColor = SystemColors.Control;

			this.ShowRowNumbers = true;
		}

		[DefaultValue(true)]
		public bool ShowRowNumbers { get; set; }

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);

			// The translucent grey (alpha 150) is drawn after the base paint, so it covers
			// everything the grid has just rendered.
			if (!this.Enabled)
			{
				using (Brush bkBrush = new SolidBrush(Color.FromArgb(150, Color.Gray)))
					e.Graphics.FillRectangle(bkBrush, this.ClientRectangle);
			}
		}

		protected override void OnRowPostPaint(DataGridViewRowPostPaintEventArgs e)
		{
			if (ShowRowNumbers)
			{
				// paint the row header
				string str = (e.RowIndex + 1).ToString();
				// Measures a run of zeros as long as the row count's digit count, so every header
				// gets the same width; with 120 rows it measures "000".
				SizeF sz = e.Graphics.MeasureString(new string('0', RowCount.ToString().Length), this.Font);
				// The header is only ever widened, never narrowed, and gets 20 pixels of padding
				// beyond the widest number.
				if (RowHeadersWidth < (int)(sz.Width + 20f)) RowHeadersWidth = (int)(sz.Width + 20f);
				using (StringFormat sf = new StringFormat())
				{
					sf.Alignment = StringAlignment.Far;
					// The box is centred in the header horizontally and in the row vertically; far
					// alignment right-aligns shorter numbers inside it so the digits line up.
					RectangleF rect = new RectangleF(e.RowBounds.Location.X + (this.RowHeadersWidth - sz.Width) / 2, e.RowBounds.Location.Y + (e.RowBounds.Height - sz.Height) / 2, sz.Width, sz.Height);
					e.Graphics.DrawString(str, this.Font, SystemBrushes.ControlText, rect, sf);
				}
			}

			base.OnRowPostPaint(e);
		}

		protected override void OnKeyDown(KeyEventArgs e)
		{
			// paste from the clipboard
			if ((e.Shift && (e.KeyCode == Keys.Insert)) || (e.Control && (e.KeyCode == Keys.V)))
			{
				IDataObject o = Clipboard.GetDataObject();
				string str = o != null ? o.GetData(DataFormats.Text) as string : null;

				if (str != null && SelectedCells.Count > 0)
				{
					// Splitting on both CR and LF and dropping empty entries keeps CRLF pairs from
					// creating blank rows, but it also drops blank lines in the clipboard text.
					// Pasting starts at the row and column of SelectedCells[0] and stops at the
					// grid's last row or column, so extra data is discarded.
					string[] lines = str.Split(new char[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries);

					// parse lines
					for (int i = 0, row = SelectedCells[0].RowIndex;
						row < this.Rows.Count && i < lines.Length;
						i++, row++)
					{
						// parse tabs
						string[] values = lines[i].Split(new char[] { '\t' });
						// paste
						for (int col = SelectedCells[0].ColumnIndex, colIndex = 0;
							col < this.Columns.Count && colIndex < values.Length;
							col++, colIndex++)
						{
							// ignore readonly cells and combo box columns
							if (!this[col, row].ReadOnly &&
								!(this.Columns[col] is DataGridViewComboBoxColumn))
							{
								// check that the value is numeric
								if (Columns[col] is DataGridViewNumericTextBoxColumn)
								{
									// For numeric columns, text that fails to parse, or a negative
									// value where negatives are not allowed, is stored as zero
									// (double or int to match the column), and continue skips the
									// raw assignment below.
									DataGridViewNumericTextBoxColumn column = Columns[col] as DataGridViewNumericTextBoxColumn;
									if (column.AllowDecimal)
									{
										double dblResult = 0;
										if (!double.TryParse(values[colIndex], out dblResult))
										{
											this[col, row].Value = 0d;
											continue;
										}
										else if (!column.AllowNegative && dblResult < 0)
										{
											this[col, row].Value = 0d;
											continue;
										}
									}
									else
									{
										int intResult = 0;
										if (!int.TryParse(values[colIndex], out intResult))
										{
											this[col, row].Value = 0;
											continue;
										}
										else if (!column.AllowNegative && intResult < 0)
										{
											this[col, row].Value = 0;
											continue;
										}
									}
								}

								// Values that passed the numeric checks are still stored as the
								// original text, not as the parsed number.
								this[col, row].Value = values[colIndex];
							}
						}
					}
				}
			}

			// delete button
			if (e.KeyCode == Keys.Delete)
			{
				// Writes DBNull to every editable selected cell before the base class handles the
				// key.
				foreach (DataGridViewCell cell in this.SelectedCells)
				{
					if (!cell.ReadOnly) cell.Value = DBNull.Value;
				}
			}

			base.OnKeyDown(e);
		}

		protected override void OnCellEnter(DataGridViewCellEventArgs e)
		{
			// pop up the drop down list to make selection easier
			if (this.Columns[e.ColumnIndex].CellType == typeof(DataGridViewComboBoxCell))
			{
				// Editing starts only when at most one cell is selected. If it does not start,
				// EditingControl stays null and no list is dropped.
				if (SelectedCells.Count <= 1) this.BeginEdit(true);
				if (this.EditingControl != null)
				{
					ComboBox combo = this.EditingControl as ComboBox;
					combo.DroppedDown = true;
				}				
			}

			base.OnCellEnter(e);
		}
	}
}
