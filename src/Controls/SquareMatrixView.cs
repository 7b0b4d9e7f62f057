using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace BRASATEC.Forms.Controls
{
  public partial class SquareMatrixView : UserControl
  {
    #region Events

    /// <summary>Event fires when the value of a cell in the matrix has changed.</summary>
    public event EventHandler MatrixValueChanged;
    
    /// <summary>Event fires when the number of variables the view accepts has changed.</summary>
    public event EventHandler MatrixDimensionsChanged;

    #endregion

    /// <summary>
    /// While true, cell edits are neither mirrored nor reported, and spinner changes do not resize
    /// the grid.
    /// </summary>
    private bool bSettingMatrix;

    #region Properties

    /// <summary>
    /// Gets or sets the value in the DataGridView as a square matrix of doubles.
    /// </summary>
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    [Browsable(false)]
    public double[,] Matrix
    {
      get
      {
        // Hidden rows beyond the spinner value are ignored. The grid indexer takes [column, row],
        // so m[i, j] is row i, column j. Empty cells stay 0.
        int n = toolStripNumVariables.Value;
        double[,] m = new double[n, n];
        m.Initialize();

        for (int i = 0; i < n; i++)
        {
          for (int j = 0; j < n; j++)
          {
            if (gridMatrix[j, i].Value != null)
              m[i, j] = BRASATEC.Application.SafeConvert.ToDouble(gridMatrix[j, i].Value);
          }
        }

        return m;
      }
      set
      {
        // Null is ignored. A non-square array throws before the grid is touched.
        if (value == null) return;
        if (value.GetLength(0) != value.GetLength(1))
          throw new ArgumentException("The matrix is not square.");

        bSettingMatrix = true;
        int newDims = value.GetLength(0);
        
        // Ensure there are enough columns to show the values in the matrix.
        gridMatrix.Rows.Clear();
        // The grid is rebuilt from scratch, so hidden rows are discarded. New columns take the
        // current AllowDecimal and AllowNegative values.
        gridMatrix.Columns.Clear();
        for (int i = 1; i <= newDims; i++)
        {
          DataGridViewNumericTextBoxColumn col = new DataGridViewNumericTextBoxColumn();
          col.AllowDecimal = this.AllowDecimal;
          col.AllowNegative = this.AllowNegative;
          col.HeaderText = i.ToString();
          col.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleRight;
          col.SortMode = DataGridViewColumnSortMode.NotSortable;
          col.Width = 50;
          gridMatrix.Columns.Add(col);
        }
        gridMatrix.RowCount = newDims;

        for (int i = 0; i < newDims; i++)
        {
          for (int j = 0; j < newDims; j++)
          {
            gridMatrix[j, i].Value = value[i, j];
          }
        }

        // The spinner handler returns early because of the flag, so this setter never raises
        // MatrixDimensionsChanged.
        toolStripNumVariables.Value = newDims;
        SetSymmetricStyles();
        bSettingMatrix = false;
      }
    }

    /// <summary>
    /// The title of the view.
    /// </summary>
    [Bindable (true)]
    [Browsable (true)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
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
    /// The dimension of the grid, i.e. the number of variables.
    /// </summary>
    [DefaultValue(1)]
    public int NumVariables
    {
      get { return toolStripNumVariables.Value; }
      set { toolStripNumVariables.Value = value; }
    }

    /// <summary>
    /// Determines whether the number of variables can be changed.
    /// </summary>
    [DefaultValue(true)]
    public bool ShowVariables
    {
      get { return toolStripNumVariables.Visible; }
      set
      {
        toolStripNumVariables.Visible = value;
        toolStripLabelVariables.Visible = value;
      }
    }

    /// <summary>
    /// Gets or sets the text of the control displaying variables.
    /// </summary>
    [DefaultValue("Variables")]
    public string VariableText
    {
      get { return toolStripLabelVariables.Text; }
      set { toolStripLabelVariables.Text = value; }
    }

    /// <summary>
    /// Gets or sets whether the view uses decimal or integer values.
    /// </summary>
    [DefaultValue(true)]
    public bool AllowDecimal { get; set; }

    /// <summary>
    /// Gets or sets whether the view accepts negative (and zero) values.
    /// </summary>
    [DefaultValue(true)]
    public bool AllowNegative { get; set; }

    /// <summary>
    /// Gets or sets whether the matrix is symmetric (and the user should only see one half of the matrix).
    /// </summary>
    [DefaultValue(false)]
    public bool IsSymmetric { get; set; }

    #endregion

    public SquareMatrixView()
    {
      InitializeComponent();

      // initialize columns
      gridMatrix.AutoGenerateColumns = false;

      // handle events
      gridMatrix.CellValueChanged += new DataGridViewCellEventHandler(gridMatrix_CellValueChanged);
      toolStripNumVariables.NumericUpDown.ValueChanged += new EventHandler(NumericUpDown_ValueChanged);

      AllowDecimal = true;
      AllowNegative = true;
      IsSymmetric = false;
    }

    #region Methods

    /// <summary>
    /// Shrinking hides rows and columns instead of deleting them, so their values return when the
    /// size grows back. Example: 5 to 3 hides indices 3 and 4, and back to 5 shows them again with
    /// their old values.
    /// </summary>
    private void NumericUpDown_ValueChanged(object sender, EventArgs e)
    {
      if (bSettingMatrix) return;
      bSettingMatrix = true;

      // Simply hide rows if the value is decreased.
      bool bChanged = false;
      int nVisibleRows = GetVisibleRows();
      int newDims = toolStripNumVariables.Value;
      if (newDims < nVisibleRows)
      {
        for (int i = newDims; i < nVisibleRows; i++)
        {
          gridMatrix.Rows[i].Visible = false;
          gridMatrix.Columns[i].Visible = false;
        }
        bChanged = true;
      }
      // Add rows if the value was increased
      else if (newDims > nVisibleRows)
      {
        // First, make hidden rows visible
        for (int i = nVisibleRows; i < Math.Min(gridMatrix.RowCount, newDims); i++)
        {
          gridMatrix.Rows[i].Visible = true;
          gridMatrix.Columns[i].Visible = true;
        }
        // Next, create new rows, if necessary
        for (int i = gridMatrix.RowCount; i < newDims; i++)
        {
          DataGridViewNumericTextBoxColumn col = new DataGridViewNumericTextBoxColumn();
          col.AllowDecimal = this.AllowDecimal;
          col.AllowNegative = this.AllowNegative;
          col.HeaderText = string.Format("{0}", i + 1);
          col.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleRight;
          col.SortMode = DataGridViewColumnSortMode.NotSortable;
          col.Width = 50;
          gridMatrix.Columns.Add(col);
          // The column is added before the row so the new row gets a cell for every column.
          this.gridMatrix.RowCount++;
        }
        bChanged = true;
      }

      SetSymmetricStyles();

      // The flag is cleared before the event so handlers can set values.
      bSettingMatrix = false;
      if (bChanged)
      {
        if (MatrixDimensionsChanged != null) MatrixDimensionsChanged(this, EventArgs.Empty);
      }
    }

    private void gridMatrix_CellValueChanged(object sender, DataGridViewCellEventArgs e)
    {
      if (bSettingMatrix) return;

      if (IsSymmetric)
      {
        // Only edits in the editable half are copied to the mirrored cell. The copy lands in a
        // read-only cell, so it raises no further copy. Header indices (-1) and the diagonal are
        // skipped.
        if (e.RowIndex >= 0 && e.ColumnIndex >= 0 && e.RowIndex != e.ColumnIndex && !gridMatrix[e.ColumnIndex, e.RowIndex].ReadOnly)
        {
          gridMatrix[e.RowIndex, e.ColumnIndex].Value = gridMatrix[e.ColumnIndex, e.RowIndex].Value;
        }
      }

      if (MatrixValueChanged != null)
      {
        MatrixValueChanged(this, EventArgs.Empty);
      }
    }

    /// <summary>
    /// The visible count is the current dimension, since shrinking only hides rows.
    /// </summary>
    private int GetVisibleRows()
    {
      int count = 0;

      for (int i = 0; i < this.gridMatrix.RowCount; i++)
      {
        if (gridMatrix.Rows[i].Visible) count++;
      }

      return count;
    }

    /// <summary>
    /// Cells below the diagonal become read-only and greyed. The rest copy the style of cell [0,0].
    /// Nothing changes when IsSymmetric is false.
    /// </summary>
    private void SetSymmetricStyles()
    {
      if (IsSymmetric)
      {
        for (int i = 0; i < gridMatrix.RowCount; i++)
        {
          for (int j = 0; j < gridMatrix.ColumnCount; j++)
          {
            if (j < i)
            {
              gridMatrix[j, i].Style.BackColor = SystemColors.Control;
              gridMatrix[j, i].Style.ForeColor = SystemColors.ControlDark;
              gridMatrix[j, i].Style.SelectionBackColor = SystemColors.ControlDark;
              gridMatrix[j, i].Style.SelectionForeColor = SystemColors.ControlDarkDark;
              gridMatrix[j, i].ReadOnly = true;
            }
            else
            {
              gridMatrix[j, i].Style.BackColor = gridMatrix[0, 0].Style.BackColor;
              gridMatrix[j, i].Style.ForeColor = gridMatrix[0, 0].Style.ForeColor;
              gridMatrix[j, i].Style.SelectionBackColor = gridMatrix[0, 0].Style.SelectionBackColor;
              gridMatrix[j, i].Style.SelectionForeColor = gridMatrix[0, 0].Style.SelectionForeColor;
              gridMatrix[j, i].ReadOnly = false;
            }
          }
        }
      }
    }

    #endregion

    /// <summary>
    /// An invalid cell value cancels the edit without an exception dialog.
    /// </summary>
    private void gridMatrix_DataError(object sender, DataGridViewDataErrorEventArgs e)
    {
      e.Cancel = true;
      e.ThrowException = false;
    }
  }
}
