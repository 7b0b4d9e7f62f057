/*
 * Delegate for handlers told a height changed, given a pixel count.
 */
using System.Windows.Forms;

namespace BRASATEC.Forms {
	public delegate void HeightChangedHandler(object sender, int iNumPixels);
}
