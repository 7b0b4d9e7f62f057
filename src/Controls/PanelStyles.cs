/*
 * Declares two public enums, each with the values Normal and Header.
 */
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;

namespace BRASATEC.Forms.Controls
{
    public enum RadioPanelStyle { Normal, Header };
    public enum CheckBoxPanelStyle { Normal, Header };

}
