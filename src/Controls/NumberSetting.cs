/*
 * Shows a label beside a text box that lets only numeric keystrokes through and flags input that
 * falls outside a range. KeyPress filters each typed character. Every text change, and every set
 * of Value, Default, Min or Max, reruns the same check: IsValid parses the text, and the box is
 * painted in ErrorColor with a formatted OutOfRangeText tooltip, or in TextColor with an empty
 * tooltip. GetGlobalizationInfo reloads the tooltip template and repeats the check. The layout
 * properties place the box on the left or right edge and fit the label into the remaining width.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using BRASATEC.Application;
using BRASATEC.Application.Globalization;

namespace BRASATEC.Forms.Controls
{
	[DefaultEvent( "ValueChanged" )]
	public class NumberSetting : UserControl, ISupportGlobalization
	{
		public enum NumberFieldAlignment
		{
			Left,
			Right
		};

		/// <summary>
		/// Hooks the handler onto the control, the text box and the label, so a click on any of
		/// them reaches the subscriber; removal mirrors all three.
		/// </summary>
		public event MouseEventHandler MouseClick
		{
			add
			{
				base.MouseClick += value;
				txtValue.MouseClick += value;
				lblDescription.MouseClick += value;
			}
			remove
			{
				base.MouseClick -= value;
				txtValue.MouseClick -= value;
				lblDescription.MouseClick -= value;
			}
		}

		/// <summary>
		/// Subscribers are attached directly to the text box, so they fire on every edit, keystroke
		/// by keystroke, and also when Value is set.
		/// </summary>
		public new event EventHandler ValueChanged
		{
			add    { txtValue.TextChanged += value; }
			remove { txtValue.TextChanged -= value; }
		}

		public double Value
		{
			// An empty box reads as 0.0 here, while IsValid treats empty text as invalid.
			get { return txtValue.Text.Length == 0 ? 0.0 : SafeConvert.ToDouble( txtValue.Text ); }
			// Assigning Text raises TextChanged only when the text differs; the explicit call
			// refreshes colour and tooltip even when the same number is set again.
			set { txtValue.Text = value.ToString(); txtValue_TextChanged( this, EventArgs.Empty ); }
		}

		public double Default
		{
			get { return dDefault; }
			set { dDefault = value; txtValue_TextChanged( this, EventArgs.Empty ); }
		}

		/// <summary>
		/// Changing a bound re-checks the current text at once, so colour and tooltip follow the
		/// new range.
		/// </summary>
		public double Min
		{
			get { return dMin; }
			set { dMin = value; txtValue_TextChanged( this, EventArgs.Empty ); }
		}

		public double Max
		{
			get { return dMax; }
			set { dMax = value; txtValue_TextChanged( this, EventArgs.Empty ); }
		}

		public bool AllowDecimal
		{
			get { return bAllowDecimal; }
			set { bAllowDecimal = value; }
		}

		public bool AllowNegative
		{
			get { return bAllowNegative; }
			set { bAllowNegative = value; }
		}

		/// <summary>
		/// Format template filled with Min as {0} and Max as {1}; a template whose placeholders
		/// don't fit throws inside the check, and that throw is caught only in
		/// txtValue_TextChanged.
		/// </summary>
		public string OutOfRangeText
		{
			get { return strOutOfRangeText; }
			set { strOutOfRangeText = value; }
		}

		public Color TextColor
		{
			get { return crText; }
			set { crText = value; }
		}

		public Color ErrorColor
		{
			get { return crError; }
			set { crError = value; }
		}

		/// <summary>
		/// Redirects the control's Text to the label, so the designer's Text setting becomes the
		/// description rather than the number.
		/// </summary>
		[Bindable( true )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Visible )]
		[EditorBrowsable( EditorBrowsableState.Always )]
		[Browsable( true )]
		public override string Text
		{
			get { return lblDescription.Text; }
			set { lblDescription.Text = value; }
		}

		public int NumberFieldWidth
		{
			get { return txtValue.Width; }
			set 
			{ 
				// With Width 400, a field of 100 and margins of 3, right alignment gives a box at
				// 300 and a label 294 wide, as in the designer layout; left alignment puts the box
				// at 0 and the label at 106, filling the remaining 294.
				txtValue.Width = value;
				if( enumAlign == NumberFieldAlignment.Left )
				{
					txtValue.Left = 0;
					lblDescription.Left = 
						txtValue.Width + txtValue.Margin.Right + lblDescription.Margin.Left;
					lblDescription.Width = Width - lblDescription.Left;
				}
				else
				{
					txtValue.Left = Width - txtValue.Width;
					lblDescription.Width = 
						Width - txtValue.Width - lblDescription.Margin.Right - txtValue.Margin.Left;
				}
			}
		}

		public NumberFieldAlignment NumberFieldAlign
		{
			get { return enumAlign; }
			// Only anchors and positions change here; the label width is recomputed by
			// NumberFieldWidth, and the anchor keeps the box on its edge when the control is
			// resized.
			set
			{
				enumAlign = value;
				if( enumAlign == NumberFieldAlignment.Left )
				{
					txtValue.Anchor = AnchorStyles.Top | AnchorStyles.Left;
					txtValue.Left = 0;
					lblDescription.Left = 
						txtValue.Width + txtValue.Margin.Right + lblDescription.Margin.Left;
				}
				else
				{
					txtValue.Anchor = AnchorStyles.Top | AnchorStyles.Right;
					txtValue.Left = Width - txtValue.Width;
					lblDescription.Left = 0;
				}
			}
		}

		public ContentAlignment TextAlign
		{
			get { return lblDescription.TextAlign; }
			set { lblDescription.TextAlign = value; }
		}

		public new bool Enabled
		{
			get { return txtValue.Enabled; }
			set { txtValue.Enabled = value; }
		}

		private double             dDefault;
		/// <summary>
		/// Min and Max both start at 0.0, so until they are set only 0 passes IsValid.
		/// </summary>
		private double             dMin;
		private double             dMax;
		private bool               bAllowDecimal;
		private bool               bAllowNegative;
		private string             strOutOfRangeText = "This value must be between {0} and {1}.";
		private Color              crText            = SystemColors.ControlText;
		private Color              crError           = Color.Red;
		private NumberFieldAlignment enumAlign       = NumberFieldAlignment.Right;
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.TextBox txtValue;
		private System.Windows.Forms.Label lblDescription;
		private System.Windows.Forms.ToolTip toolTip;

		public NumberSetting()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Applies the same check as txtValue_TextChanged once at load, so the first display
		/// matches the current text and range.
		/// </summary>
		private void NumberSetting_Load( object sender, EventArgs e )
		{
			if( !IsValid() )
			{
				txtValue.ForeColor = ErrorColor;
				toolTip.SetToolTip( txtValue, String.Format( OutOfRangeText, Min, Max ) );
			}
			else
			{
				txtValue.ForeColor = TextColor;
				toolTip.SetToolTip( txtValue, string.Empty );
			}
		}

		private void txtValue_TextChanged( object sender, EventArgs e )
		{
			// Any exception, for instance a FormatException from the template, falls back to the
			// normal text colour and leaves the tooltip as it was.
			try
			{
				if( !IsValid() )
				{
					txtValue.ForeColor = ErrorColor;
					toolTip.SetToolTip( txtValue, string.Format( OutOfRangeText, Min, Max ) );
				}
				else
				{
					txtValue.ForeColor = TextColor;
					toolTip.SetToolTip( txtValue, string.Empty );
				}
			}
			catch
			{ txtValue.ForeColor = TextColor; } // Bad value
		}

		/// <summary>
		/// Paste and the Value setter don't pass through this filter, so IsValid still has to
		/// reject text that is not a number.
		/// </summary>
		private void txtValue_KeyPress( object sender, KeyPressEventArgs e )
		{
			// Control keys
			if( char.IsControl( e.KeyChar ) || char.IsDigit( e.KeyChar ) )
			{
				e.Handled = false;
				return;
			}

			if( AllowDecimal )
			{
				// The current culture's decimal separator is accepted only while the text holds
				// none, so in a culture using '.' a second '.' is dropped.
				if( System.Globalization.NumberFormatInfo.CurrentInfo.NumberDecimalSeparator.IndexOf( e.KeyChar ) >= 0 &&
				    txtValue.Text.IndexOf( System.Globalization.NumberFormatInfo.CurrentInfo.NumberDecimalSeparator ) == -1 )
				{
					e.Handled = false;
					return;
				}
			}
			if( AllowNegative )
			{
				// The current culture's negative sign is accepted only with the caret at position
				// 0 and no sign already in the text.
				if( System.Globalization.NumberFormatInfo.CurrentInfo.NegativeSign.IndexOf( e.KeyChar ) >= 0 &&
				    txtValue.SelectionStart == 0 && 
				    txtValue.Text.IndexOf( System.Globalization.NumberFormatInfo.CurrentInfo.NegativeSign ) == -1 )
				{
					e.Handled = false;
					return;
				}
			}

			e.Handled = true;
		}

		/// <summary>
		/// Uses double.TryParse under the current culture and an inclusive range: with Min 1 and
		/// Max 10, '10' passes while '12', 'abc' and empty text fail.
		/// </summary>
		public bool IsValid()
		{
			double dValue = 0.0;
			if( !double.TryParse( txtValue.Text, out dValue ) )
				return( false );

			return( dValue >= Min && dValue <= Max );
		}

		#region ISupportGlobalization Members

		public string GlobalizationTag
		{
			get { return strGlobalizationTag; }
			set { strGlobalizationTag = value; }
		}

		public void GetGlobalizationInfo( IGlobalizationManager IManager )
		{
			// Fetches the localized template stored under this control's tag and the key
			// OutOfRangeText, then reruns the check so the tooltip is rebuilt with it.
			strOutOfRangeText = IManager.GetTagText( strGlobalizationTag, "OutOfRangeText" );

			if( !IsValid() )
			{
				txtValue.ForeColor = ErrorColor;
				toolTip.SetToolTip( txtValue, String.Format( strOutOfRangeText, Min, Max ) );
			}
			else
			{
				txtValue.ForeColor = TextColor;
				toolTip.SetToolTip( txtValue, string.Empty );
			}
		}
		#endregion

		private string strGlobalizationTag = "tagNumberSetting";

		#region Component Designer generated code
		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// The tooltip was created in this container, so disposing the container also disposes
			// the tooltip.
			if( disposing && components != null )
				components.Dispose();
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.txtValue = new System.Windows.Forms.TextBox();
			this.lblDescription = new System.Windows.Forms.Label();
			this.toolTip = new System.Windows.Forms.ToolTip( this.components );
			this.SuspendLayout();
			// 
			// txtValue
			// 
			this.txtValue.Anchor = ( System.Windows.Forms.AnchorStyles ) ( System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right );
			this.txtValue.Location = new System.Drawing.Point( 300, 0 );
			this.txtValue.Name = "txtValue";
			this.txtValue.Size = new System.Drawing.Size( 100, 20 );
			this.txtValue.TabIndex = 0;
			this.txtValue.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.txtValue.KeyPress += new System.Windows.Forms.KeyPressEventHandler( this.txtValue_KeyPress );
			this.txtValue.TextChanged += new System.EventHandler( this.txtValue_TextChanged );
			// 
			// lblDescription
			// 
			this.lblDescription.Anchor = ( System.Windows.Forms.AnchorStyles ) ( ( System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left )
						| System.Windows.Forms.AnchorStyles.Right );
			this.lblDescription.Location = new System.Drawing.Point( 0, 0 );
			this.lblDescription.Name = "lblDescription";
			this.lblDescription.Size = new System.Drawing.Size( 294, 20 );
			this.lblDescription.TabIndex = 1;
			this.lblDescription.Text = "description";
			this.lblDescription.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// NumberSetting
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF( 6F, 13F );
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add( this.lblDescription );
			this.Controls.Add( this.txtValue );
			this.Name = "NumberSetting";
			this.Size = new System.Drawing.Size( 400, 20 );
			this.Load += new System.EventHandler( this.NumberSetting_Load );
			this.ResumeLayout( false );
			this.PerformLayout();
		}
		#endregion

		#endregion
	}
}
