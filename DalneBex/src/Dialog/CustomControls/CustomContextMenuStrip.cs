/*
 * Builds a context menu with no image or check margin whose background is painted plain white over
 * what the base class drew.
 */
using System.Windows.Forms;
using System.Windows.Forms.Design;
using System.ComponentModel.Design.Serialization;
using System.Drawing;


namespace DalneBex.Dialog.CustomControls
{
	public class CustomContextMenuStrip : ContextMenuStrip
	{
		public CustomContextMenuStrip()
		{
			ShowImageMargin = false;
			ShowCheckMargin = false;

		}

		protected override void OnPaintBackground(PaintEventArgs e)
		{
			base.OnPaintBackground(e);

		    //Fill the control using a SolidBrush.
		    SolidBrush shadedBrush = new SolidBrush(Color.White); 
		    // Only the clip rectangle is filled, so each repaint whitens just the area being
		    // redrawn.
		    e.Graphics.FillRectangle(shadedBrush, e.ClipRectangle);
		    // Cleanup.
		    if (shadedBrush != null) shadedBrush.Dispose();
		    shadedBrush = null;
		}		
	}
}
