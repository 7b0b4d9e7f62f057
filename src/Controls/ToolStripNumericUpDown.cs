/*
 * Hosts a NumericUpDown in a tool strip and exposes its range, step and value as integers, with
 * ValueChanged subscriptions passed straight to the hosted control.
 */
namespace BRASATEC.Forms.Controls
{
    using System.Windows.Forms;
    using System.Windows.Forms.Design;
    [ToolStripItemDesignerAvailability(ToolStripItemDesignerAvailability.All)] public class ToolStripNumericUpDown: ToolStripControlHost
    {
        public event System.EventHandler ValueChanged
        {
            add
            {
                NumericUpDown.ValueChanged += value;
            }
            remove
            {
                NumericUpDown.ValueChanged -= value;
            }
        }
        public System.Windows.Forms.NumericUpDown NumericUpDown
        {
            get
            {
                // Returns the control passed to the base constructor, cast back to NumericUpDown.
                return Control as System.Windows.Forms.NumericUpDown;
            }
        }
        public int Minimum
        {
            get
            {
                // Convert.ToInt32 rounds a fractional decimal to the nearest integer, ties to
                // even, and throws OverflowException outside the int range.
                return System.Convert.ToInt32(NumericUpDown.Minimum);
            }
            set
            {
                NumericUpDown.Minimum = value;
            }
        }
        public int Maximum
        {
            get
            {
                return System.Convert.ToInt32(NumericUpDown.Maximum);
            }
            set
            {
                NumericUpDown.Maximum = value;
            }
        }
        public int Increment
        {
            get
            {
                return System.Convert.ToInt32(NumericUpDown.Increment);
            }
            set
            {
                NumericUpDown.Increment = value;
            }
        }
        public int Value
        {
            get
            {
                return System.Convert.ToInt32(NumericUpDown.Value);
            }
            set
            {
                // The hosted control rejects values outside Minimum..Maximum with
                // ArgumentOutOfRangeException.
                NumericUpDown.Value = value;
            }
        }
        public ToolStripNumericUpDown(): base(new System.Windows.Forms.NumericUpDown())
        {
            NumericUpDown.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // Turned off so the item keeps the width it is given rather than sizing itself.
            AutoSize = false;
        }
    }
}
