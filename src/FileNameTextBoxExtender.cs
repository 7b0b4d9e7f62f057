using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using System.IO;

namespace BRASATEC.Forms
{
    /// <summary>
    /// Provides a WinForm extender for validating file names entered in textboxes.
    /// </summary>
    [ProvideProperty  ("ErrorColor",typeof(System.Windows.Forms.TextBox))]
    [ProvideProperty  ("Enabled",   typeof(System.Windows.Forms.TextBox))]
    [ProvideProperty  ("Extensions",typeof(System.Windows.Forms.TextBox))]
    public class FileNameTextBoxExtender : Component , IExtenderProvider
    {
        private class TextBoxProperties
        {
            public bool Enabled;
            public Color ForeColorCache = SystemColors.ControlText;
            public Color ErrorColor = Color.Red;
            public String[] Extensions  = new String[0];
        }

        //------------------------------------------------------
        // Constructors
        //------------------------------------------------------

        public FileNameTextBoxExtender(): base()
        {}

        /// <summary>
        /// Adding to the container ties this component's disposal to the form's components.
        /// </summary>
        public FileNameTextBoxExtender(IContainer  parent): this()
        {
            parent.Add(this);
        }

        #region IExtenderProvider Members 

        public bool CanExtend ( object extendee ) 
        {
            // The type is compared exactly, so classes derived from TextBox are not offered these
            // properties.
            if ( extendee.GetType() == typeof(System.Windows.Forms.TextBox) ) return true;
            return false;
        }
        #endregion

        private Hashtable hashProperties = new Hashtable ();
        private System.Windows.Forms.ToolTip toolTip = new System.Windows.Forms.ToolTip();

        /// <summary>
        /// Disposes the tooltip along with the extender.
        /// </summary>
        protected override void Dispose ( bool disposing )
        {
            if ( disposing ) toolTip.Dispose();
            base.Dispose ( disposing );
        }

        private TextBoxProperties EnsurePropertiesExist ( object key )
        {
            // Hashtable returns null for a missing key, so settings are created the first time any
            // getter or setter touches a box.
            TextBoxProperties props = (TextBoxProperties)hashProperties[key];
            if ( props == null ) 
            {
                props = new TextBoxProperties();
                hashProperties[key] = props;
            }
            return props;
        }

        /// <summary>
        /// A file textbox changed.
        /// </summary>
        private void box_FileNameTextChanged ( object sender , System.EventArgs e)
        {
            System.Windows.Forms.TextBox box = sender as System.Windows.Forms.TextBox;

            bool bMatchesExtension = false;
           
            foreach ( String str in EnsurePropertiesExist(box).Extensions ) 
            {
                // Path.GetExtension keeps the leading dot, so configured entries need it too;
                // ".jpg" matches "photo.JPG" because both sides are lower-cased. Text with
                // characters that no path may hold matches no extension, as GetExtension throws.
                if ( box.Text.IndexOfAny(Path.GetInvalidPathChars()) < 0 && str.ToLower() == System.IO.Path.GetExtension(box.Text).ToLower() ) 
                {
                    bMatchesExtension = true;
                    break;
                }
            }
                
            // if there are no extensions specified then all extensions are allowed
            if ( EnsurePropertiesExist(box).Extensions.Length == 0 ) 
            {
                bMatchesExtension = true;
            }
            
            // does the file exist
            if ( ( bMatchesExtension ) && (System.IO.File.Exists ( box.Text ) == false)  )
            {
                // the file doesn't exist and it needs to
                if ( box.ForeColor != EnsurePropertiesExist(box).ErrorColor ) 
                {
                    // cache original color so that it can be restored when file name is valid
                    EnsurePropertiesExist(box).ForeColorCache = box.ForeColor;
                }
                // change what the user sees
                box.ForeColor = EnsurePropertiesExist(box).ErrorColor;
                // File.Exists returns false for empty text, so an empty box is flagged whenever
                // its extension is accepted.
                toolTip.SetToolTip(box , "The specified file does not exist" );
            }
            else if ( !bMatchesExtension )
            {
                // the extension doesn't match
                if ( box.ForeColor != EnsurePropertiesExist(box).ErrorColor ) 
                {
                    // cache original color so that it can be restored when file name is valid
                    EnsurePropertiesExist(box).ForeColorCache = box.ForeColor;
                }

                if ( EnsurePropertiesExist(box).Extensions.Length == 1 )
                {
                    // change what the user sees
                    box.ForeColor = EnsurePropertiesExist(box).ErrorColor;
                    toolTip.SetToolTip(box ,String.Format("The file must have a '{0}' extension" , EnsurePropertiesExist(box).Extensions[0]) );
                }
                else if ( EnsurePropertiesExist(box).Extensions.Length > 1 )
                {
                    // change what the user sees
                    box.ForeColor = EnsurePropertiesExist(box).ErrorColor;
                    toolTip.SetToolTip(box ,String.Format("The file must have one of the following extensions: {0}" , String.Join("; ", EnsurePropertiesExist(box).Extensions ) ) );
                }
            }
            else
            {
                // The colour is restored only while the error colour is showing, so valid edits
                // leave other colour changes alone.
                if ( box.ForeColor == EnsurePropertiesExist(box).ErrorColor ) 
                {
                    // change what the user sees
                    box.ForeColor = EnsurePropertiesExist(box).ForeColorCache;
                    // An empty string removes the hint from the shared tooltip.
                    toolTip.SetToolTip(box , string.Empty );
                }
            }
        }

        [System.ComponentModel.DescriptionAttribute("This sets whether this is a numeric text box")]
        [System.ComponentModel.CategoryAttribute("FileNameTextBoxExtender")]
        public bool GetEnabled ( System.Windows.Forms.TextBox box  ) 
        {
            return EnsurePropertiesExist(box).Enabled;
        }
        /// <summary>
        /// Specify whether file name validation is enabled for the textbox.
        /// </summary>
        public void SetEnabled ( System.Windows.Forms.TextBox box , bool bEnabled )  
        {
            EnsurePropertiesExist(box).Enabled = bEnabled;

            if ( bEnabled ) 
            {
                // turn file name validation on for this file textbox
                box.TextChanged += new System.EventHandler(this.box_FileNameTextChanged);
            }
            else
            {
                box.TextChanged -= new System.EventHandler(this.box_FileNameTextChanged);
            }
        }

        [System.ComponentModel.CategoryAttribute("FileNameTextBoxExtender")]
        [System.ComponentModel.DescriptionAttribute("Specifies the color when the numeric text boxe value is out of range")]
        public Color GetErrorColor ( System.Windows.Forms.TextBox box ) 
        {
            return EnsurePropertiesExist(box).ErrorColor;
        }

        /// <summary>
        /// Specify the errorcolor-property.
        /// </summary>
        public void SetErrorColor ( System.Windows.Forms.TextBox box , Color cr ) 
        {
            EnsurePropertiesExist(box).ErrorColor = cr;
        }

        [System.ComponentModel.CategoryAttribute("FileNameTextBoxExtender")]
        [System.ComponentModel.DescriptionAttribute("Specifies what extension must be present")]
        public String  GetExtensions (System.Windows.Forms.TextBox box) 
        {
            if  ( EnsurePropertiesExist(box).Extensions.Length == 0 ) return string.Empty ;
            // Joined with "; " so that passing the result back to SetExtensions gives the same
            // list.
            return String.Join("; " , EnsurePropertiesExist(box).Extensions  );
        }
        /// <summary>
        /// Specify all file extensions that are allowed.
        ///
        /// Can be a semi-colon separated string ( eg  .jpg ; .jpeg ) or single item ( eg .jpg ) 
        /// </summary>
        public void SetExtensions ( System.Windows.Forms.TextBox box , String strExt ) 
        {
            // Blank input leaves the previous list in place, so this setter cannot clear the list
            // once it is set.
            if ( strExt.Trim().Length > 0 ) 
            {
                TextBoxProperties props = EnsurePropertiesExist(box);
                // Spaces are dropped before splitting, so " .jpg ; .jpeg " becomes ".jpg" and
                // ".jpeg". A trailing ';' gives an empty entry, which matches names with no
                // extension.
                props.Extensions = strExt.Replace( " " , string.Empty).Split (';');
            }
        }

        /// <summary>
        /// After an external call to change the textbox, call this method to validate
        /// </summary>
        public bool IsValid  ( System.Windows.Forms.TextBox box ) 
        {
            // Same rules as the TextChanged handler, but nothing on screen changes, and it runs
            // even when validation is not enabled for the box.
            bool bMatchesExtension = false;
            
            foreach ( String str in EnsurePropertiesExist(box).Extensions ) 
            {
                if ( box.Text.IndexOfAny(Path.GetInvalidPathChars()) < 0 && str.ToLower() == System.IO.Path.GetExtension(box.Text).ToLower() ) 
                {
                    bMatchesExtension = true;
                    break;
                }
            }

            // if no extensions are specified then all are allowed
            if ( EnsurePropertiesExist(box).Extensions.Length == 0 ) 
            {
                bMatchesExtension = true;
            }
            // if the extension is valid and the file doesnt exist then this is not valid
            if ( ( bMatchesExtension ) && (System.IO.File.Exists ( box.Text ) == false) )
            {
                return false;
            }
            // if the extension is not valid and extensions are specified then this is not valid
            else if ( !bMatchesExtension && EnsurePropertiesExist(box).Extensions.Length > 0  )
            {
                return false;
            }
            return true;
        }

    }

}
