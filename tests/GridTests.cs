/*
 * Exercises the grid controls: the combo box helpers, the library's DataGridView with paste and
 * delete, and MatrixView and SquareMatrixView with their numeric columns. Type mimics typing into
 * a cell and then pressing Enter, or Escape when the grid refuses the text. Delete selects cells
 * and raises the Delete key. The alias makes DataGridView name the library's grid, while Type
 * takes the Windows Forms base class so it works on either grid.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using BRASATEC.Forms.Controls;
using Xunit;
using DataGridView = BRASATEC.Forms.Controls.DataGridView;

namespace BRASATEC.Forms.Tests
{
	public class GridTests
	{
		/// <summary>
		/// Circle carries a Description and Square does not, so the labels cover both the
		/// description and the plain member name.
		/// </summary>
		public enum Shape
		{
			[Description("Round shape")] Circle,
			Square
		}

		static DataGridView GridOf(Control view)
		{
			return view.Controls.OfType<DataGridView>().Single();
		}

		/// <summary>
		/// Types the text into the cell and ends the edit; a refused edit is then cancelled, as
		/// Escape does.
		/// </summary>
		static void Type(System.Windows.Forms.DataGridView grid, int iCol, int iRow, string strText)
		{
			grid.CurrentCell = grid[iCol, iRow];
			grid.BeginEdit(true);
			grid.EditingControl.Text = strText;
			// EndEdit returns false when the value is refused, for example when
			// ParseFormattedValue throws; CancelEdit then restores the old value and the second
			// EndEdit closes the edit.
			if (grid.EndEdit()) return;
			grid.CancelEdit();
			grid.EndEdit();
		}

		static void Delete(DataGridView grid, params DataGridViewCell[] aCells)
		{
			grid.ClearSelection();
			// Only the listed cells end up selected, because ClearSelection runs first.
			foreach (DataGridViewCell cell in aCells) cell.Selected = true;
			Ui.Raise(grid, "OnKeyDown", new KeyEventArgs(Keys.Delete));
		}

		[Fact]
		public void ComboBoxHelpersLabelEnumsByDescriptionAndValuesByText()
		{
			DataGridViewComboBoxColumn column = new DataGridViewComboBoxColumn();
			// The column is passed by ref. (Shape)7 has no named member, so its label falls back
			// to the number "7".
			DataGridViewComboBoxHelper<Shape>.CreateHelpers(ref column, new[] { Shape.Circle, Shape.Square, (Shape)7 });
			Assert.Equal(new[] { "Round shape", "Square", "7" },
				((System.Collections.Generic.List<DataGridViewComboBoxHelper<Shape>>)column.DataSource).Select(h => h.Label));

			Assert.Equal("Label", column.DisplayMember);

			DataGridViewComboBoxColumn columnInt = new DataGridViewComboBoxColumn();
			DataGridViewComboBoxHelper<int>.CreateHelpers(ref columnInt, new[] { 1, 20 });
			Assert.Equal(new[] { "1", "20" },
				((System.Collections.Generic.List<DataGridViewComboBoxHelper<int>>)columnInt.DataSource).Select(h => h.Label));
			Assert.Equal("Value", columnInt.ValueMember);
		}

		[Fact]
		public void GridPastesNumbersAndDeleteClearsCells()
		{
			using (DataGridView grid = new DataGridView { AllowUserToAddRows = false })
			using (Form form = Ui.Show(grid))
			{
				grid.Columns.Add(new DataGridViewNumericTextBoxColumn());
				grid.Columns.Add(new DataGridViewNumericTextBoxColumn { AllowNegative = false });
				grid.RowCount = 2;
				grid.CurrentCell = grid[0, 0];

				// Two rows of two tab-separated cells: "x" is not a number, and "-3" is negative
				// in the column that forbids negatives.
				Clipboard.SetText("1\t2\r\nx\t-3");
				Ui.Raise(grid, "OnKeyDown", new KeyEventArgs(Keys.Control | Keys.V));
				// The accepted cells are expected to hold the pasted text "1" and "2". Both
				// refused cells in the second row are expected to hold 0d.
				Assert.Equal(new object[] { "1", "2", 0d, 0d }, new[] { grid[0, 0].Value, grid[1, 0].Value, grid[0, 1].Value, grid[1, 1].Value });

				// The read-only cell is expected to keep its value through Delete, while the
				// editable cell becomes DBNull.
				grid[1, 1].ReadOnly = true;
				Delete(grid, grid[0, 0], grid[1, 1]);
				Assert.Equal(DBNull.Value, grid[0, 0].Value);
				Assert.Equal(0d, grid[1, 1].Value);
			}
		}

		[Fact]
		public void MatrixViewRestoresHiddenRowsAndReadsClearedCellsAsZero()
		{
			double[,] adMatrix = { { 1, 2 }, { 3, 4 }, { 5, 6 } };
			using (MatrixView view = new MatrixView())
			using (Form form = Ui.Show(view))
			{
				int nDimensionsChanged = 0;
				// Four changes follow, setting Matrix and three NumRows values, and the handler is
				// expected to have run three times.
				view.MatrixDimensionsChanged += (s, e) => nDimensionsChanged++;
				view.Matrix = adMatrix;
				Assert.Equal(adMatrix, view.Matrix);

				// Shrinking to one row drops rows 2 and 3 from Matrix, and growing back to three
				// brings back their old values instead of zeros.
				view.NumRows = 1;
				Assert.Equal(new double[,] { { 1, 2 } }, view.Matrix);
				view.NumRows = 2;
				view.NumRows = 3;
				Assert.Equal(adMatrix, view.Matrix);
				Assert.Equal(3, nDimensionsChanged);

				DataGridView grid = GridOf(view);
				// Letters are refused by the numeric column, so the matrix stays as it was.
				Type(grid, 1, 0, "abc");
				Assert.Equal(adMatrix, view.Matrix);

				// The cleared cell holds DBNull, which Matrix is expected to read as 0.
				Delete(grid, grid[0, 0]);
				Assert.Equal(0d, view.Matrix[0, 0]);
			}
		}

		[Fact]
		public void NumericColumnsRefuseWhatTheyDoNotAllow()
		{
			// The view's columns take AllowDecimal and AllowNegative from it, so "-4" and "2.5"
			// are both refused below.
			using (MatrixView view = new MatrixView { AllowDecimal = false, AllowNegative = false })
			using (Form form = Ui.Show(view))
			{
				view.Matrix = new double[,] { { 1, 2 } };
				DataGridView grid = GridOf(view);

				Type(grid, 0, 0, "-4");
				Type(grid, 1, 0, "2.5");
				Assert.Equal(new double[,] { { 1, 2 } }, view.Matrix);

				Type(grid, 1, 0, "7");
				// With AllowDecimal false the cell parses with int.Parse, so the stored value is
				// the int 7, not 7.0.
				Assert.Equal(7, grid[1, 0].Value);

				view.NumColumns = 3;
				// The third column appears when NumColumns grows. The column's Clone override must
				// copy both flags onto the copy.
				DataGridViewNumericTextBoxColumn column = (DataGridViewNumericTextBoxColumn)grid.Columns[2].Clone();
				Assert.False(column.AllowDecimal);
				Assert.False(column.AllowNegative);
			}
		}

		[Fact]
		public void SquareMatrixViewMirrorsEditsWhenSymmetric()
		{
			using (SquareMatrixView view = new SquareMatrixView { IsSymmetric = true })
			using (Form form = Ui.Show(view))
			{
				view.Matrix = new double[2, 2];
				DataGridView grid = GridOf(view);

				// The edit at row 0, column 1 is mirrored to row 1, column 0. That lower cell is
				// read-only, so only one half of the matrix can be edited.
				Type(grid, 1, 0, "7");
				Assert.Equal(new double[,] { { 0, 7 }, { 7, 0 } }, view.Matrix);
				Assert.True(grid[0, 1].ReadOnly);

				// A matrix that is not square is refused with ArgumentException.
				Assert.Throws<ArgumentException>(() => view.Matrix = new double[2, 3]);
			}
		}
	}
}
