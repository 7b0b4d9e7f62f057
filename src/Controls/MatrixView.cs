/*
 * Edits a matrix of doubles in a grid whose size is set by two numeric up-downs in the toolstrip
 * above it. The Matrix setter rebuilds every row and column from an array. Changing either up-down
 * only hides, re-shows or appends trailing rows and columns, so values in hidden cells survive a
 * shrink and come back on a grow. The Matrix getter reads only the leading block given by the
 * up-downs, which is the visible block because hiding starts from the end. The bSettingMatrix flag
 * is held during both kinds of rebuild, so MatrixValueChanged and a nested resize do not fire
 * partway through.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using BRASATEC.Application;

namespace BRASATEC.Forms.Controls
{
    public partial class MatrixView : UserControl
    {
        /// <summary>
        /// Raised after a cell edit, except while the matrix is being set or resized.
        /// </summary>
        public event EventHandler MatrixValueChanged;
        /// <summary>
        /// Raised once after an up-down change that altered the visible row or column count; the
        /// Matrix setter does not raise it.
        /// </summary>
        public event EventHandler MatrixDimensionsChanged;

        /// <summary>
        /// True while the grid is being rebuilt or resized; both grid and up-down handlers return
        /// early while it is set.
        /// </summary>
        bool bSettingMatrix;

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public Double[,] Matrix
        {
            get
            {
                // The size comes from the up-downs, not the grid, so hidden trailing rows and
                // columns are left out of the result.
                int nRows = toolStripNumRows.Value;
                int nCols = toolStripNumColumns.Value;

                Double[,] adDist = new Double[nRows, nCols];
                adDist.Initialize();

                for (int i = 0; i < nRows; i++)
                    for (int j = 0; j < nCols; j++)
                        if (gridMatrix[j, i].Value != null)
                            adDist[i, j] = SafeConvert.ToDouble(gridMatrix[j, i].Value);

                return adDist;
            }
            set
            {
                // A null array leaves the grid and the up-downs unchanged.
                if (value == null)
                    return;

                // Stops each copied value from raising MatrixValueChanged, and keeps the up-down
                // updates below from running the resize handler.
                bSettingMatrix = true;

                int nRows = value.GetLength(0);
                int nCols = value.GetLength(1);

                // Clearing discards hidden rows and columns kept from earlier shrinks, so
                // afterwards the grid holds exactly the array's size.
                gridMatrix.Rows.Clear();
                gridMatrix.Columns.Clear();

                // Headers are one-based, so a 3-column array gets headers 1, 2 and 3. AllowDecimal
                // and AllowNegative are read now, so later changes to them affect only columns
                // added afterwards.
                for (int j = 1; j <= nCols; j++)
                {
                    DataGridViewNumericTextBoxColumn col = new DataGridViewNumericTextBoxColumn();
                    col.AllowDecimal = AllowDecimal;
                    col.AllowNegative = AllowNegative;
                    col.HeaderText = j.ToString();
                    col.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleRight;
                    col.SortMode = DataGridViewColumnSortMode.NotSortable;
                    col.Width = 50;
                    gridMatrix.Columns.Add(col);
                }

                gridMatrix.RowCount = nRows;

                for (int i = 0; i < nRows; i++)
                    for (int j = 0; j < nCols; j++)
                        gridMatrix[j, i].Value = value[i, j];

                // The up-downs are synced last, while the flag is still set.
                toolStripNumRows.Value = nRows;
                toolStripNumColumns.Value = nCols;

                bSettingMatrix = false;
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [Browsable(true)]
        [Bindable(true)]
        public override string Text
        {
            get
            {
                return toolStripLabelTitle.Text;
            }
            set
            {
                toolStripLabelTitle.Text = value;
            }
        }

        /// <summary>
        /// Writes go to the rows up-down; the grid itself is resized only by the value-change
        /// handler.
        /// </summary>
        [DefaultValue(1)]
        public int NumRows
        {
            get
            {
                return toolStripNumRows.Value;
            }
            set
            {
                toolStripNumRows.Value = value;
            }
        }

        /// <summary>
        /// The label and its up-down are hidden together; the getter reports the label's
        /// visibility.
        /// </summary>
        [DefaultValue(true)]
        public bool ShowRows
        {
            get
            {
                return toolStripLabelRows.Visible;
            }
            set
            {
                toolStripLabelRows.Visible = value;
                toolStripNumRows.Visible = value;
            }
        }

        [DefaultValue("Rows")]
        public string RowText
        {
            get
            {
                return toolStripLabelRows.Text;
            }
            set
            {
                toolStripLabelRows.Text = value;
            }
        }

        [DefaultValue(1)]
        public int NumColumns
        {
            get
            {
                return toolStripNumColumns.Value;
            }
            set
            {
                toolStripNumColumns.Value = value;
            }
        }

        [DefaultValue(true)]
        public bool ShowColumns
        {
            get
            {
                return toolStripLabelColumns.Visible;
            }
            set
            {
                toolStripLabelColumns.Visible = value;
                toolStripNumColumns.Visible = value;
            }
        }

        [DefaultValue("Columns")]
        public string ColumnText
        {
            get
            {
                return toolStripLabelColumns.Text;
            }
            set
            {
                toolStripLabelColumns.Text = value;
            }
        }

        /// <summary>
        /// Copied into each column as it is created; existing columns keep the settings they were
        /// built with.
        /// </summary>
        [DefaultValue(true)]
        public bool AllowDecimal { get; set; }

        [DefaultValue(true)]
        public bool AllowNegative { get; set; }

        /// <summary>
        /// Initializes the component.
        /// </summary>

        public MatrixView()
        {
            InitializeComponent();

            // Columns are built in code, so auto-generation is turned off.
            gridMatrix.AutoGenerateColumns = false;
            gridMatrix.CellValueChanged += new DataGridViewCellEventHandler(gridMatrix_CellValueChanged);

            // Both up-downs share one handler, which reconciles rows and columns on every change.
            toolStripNumRows.NumericUpDown.ValueChanged += new EventHandler(NumericUpDown_ValueChanged);
            toolStripNumColumns.NumericUpDown.ValueChanged += new EventHandler(NumericUpDown_ValueChanged);

            // These match the DefaultValue attributes above.
            AllowDecimal = true;
            AllowNegative = true;
        }

        /// <summary>
        /// Resizes the grid to the up-down values by hiding, re-showing or appending trailing rows
        /// and columns, so nothing is deleted.
        /// </summary>
        void NumericUpDown_ValueChanged(object sender, EventArgs e)
        {
            if (bSettingMatrix)
                return;

            bSettingMatrix = true;

            bool changed = false;

            // Rows

            int prevRows = GetVisibleRows();
            // The up-down already holds the new value, so the visible count stands for the
            // previous size.
            int currRows = toolStripNumRows.Value;

            if (currRows < prevRows)
            {
                // Shrinking hides rows from the new count upward and keeps their values for a
                // later grow.
                for (int i = currRows; i < prevRows; i++)
                    gridMatrix.Rows[i].Visible = false;

                changed = true;
            }
            else if (currRows > prevRows)
            {
                // Example: 5 rows with 3 visible and 6 asked for: rows 3 and 4 are shown again,
                // then RowCount rises to 6, adding one new row.
                for (int i = prevRows; i < Math.Min(gridMatrix.RowCount, currRows); i++)
                    gridMatrix.Rows[i].Visible = true;

                // Max keeps existing hidden rows instead of truncating the grid.
                gridMatrix.RowCount = Math.Max(gridMatrix.RowCount, currRows);
                changed = true;
            }

            // Columns

            int nPreviousVisibleCols = GetVisibleColumns();
            int nCurrentVisibleCols = toolStripNumColumns.Value;

            if (nCurrentVisibleCols < nPreviousVisibleCols)
            {
                for (int j = nCurrentVisibleCols; j < nPreviousVisibleCols; j++)
                    gridMatrix.Columns[j].Visible = false;

                changed = true;
            }
            else if (nCurrentVisibleCols > nPreviousVisibleCols)
            {
                for (int j = nPreviousVisibleCols; j < Math.Min(gridMatrix.ColumnCount, nCurrentVisibleCols); j++)
                    gridMatrix.Columns[j].Visible = true;

                // Only columns beyond the grid's current count are appended; the header j + 1
                // matches the setter's one-based headers.
                for (int j = gridMatrix.ColumnCount; j < nCurrentVisibleCols; j++)
                {
                    DataGridViewNumericTextBoxColumn col = new DataGridViewNumericTextBoxColumn();
                    col.AllowDecimal = AllowDecimal;
                    col.AllowNegative = AllowNegative;
                    col.HeaderText = string.Format("{0}", j + 1);
                    col.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleRight;
                    col.SortMode = DataGridViewColumnSortMode.NotSortable;
                    col.Width = 50;
                    gridMatrix.Columns.Add(col);
                }

                changed = true;
            }

            // The flag is cleared before the event, so handler changes made by subscribers are
            // processed normally.
            bSettingMatrix = false;

            if (changed && MatrixDimensionsChanged != null)
                MatrixDimensionsChanged(this, EventArgs.Empty);
        }

        #region Events

        private void gridMatrix_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            if (bSettingMatrix)
                return;  // Don't need to be throwing MatrixValueChanged events while we're still initting.

            if (MatrixValueChanged != null)
                MatrixValueChanged(this, EventArgs.Empty);
        }

        /// <summary>
        /// Swallows grid data errors: the event is marked cancelled and no exception is thrown.
        /// </summary>
        private void gridMatrix_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
            e.Cancel = true;
            e.ThrowException = false;
        }

        #endregion

        #region Helpers

        /// <summary>
        /// Counts every visible row; the resize handler relies on hidden rows forming a trailing
        /// block.
        /// </summary>
        private int GetVisibleRows()
        {
            int nVisibleRows = 0;

            for (int i = 0; i < gridMatrix.RowCount; i++)
            {
                if (gridMatrix.Rows[i].Visible)
                    nVisibleRows++;
            }

            return nVisibleRows;
        }

        /// <summary>
        /// Counts every visible column, under the same trailing-block assumption as the row count.
        /// </summary>
        private int GetVisibleColumns()
        {
            int nVisibleColumns = 0;

            for (int i = 0; i < gridMatrix.ColumnCount; i++)
            {
                if (gridMatrix.Columns[i].Visible)
                    nVisibleColumns++;
            }

            return nVisibleColumns;
        }

        #endregion
    }
}
