/*
 * Covers a parent control with a still picture of itself overlaid by the lightning resource image.
 * Show captures the parent's on-screen pixels with CopyFromScreen, draws the resource stretched
 * over the whole capture, and adds the result as a PictureBox tagged "light.box" at the top of the
 * parent's z-order. Hide removes every child carrying that tag and disposes each one and its
 * image. Show with no ParentControl does nothing, and Hide does nothing until Show has run.
 */
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Drawing;

namespace DalneBex.Dialog.CustomControls
{
	[ComVisible(false)]
	public class CustomLightBox
	{
		private PictureBox _pictureBox;
		public Control ParentControl;

		public CustomLightBox() { }

		public CustomLightBox(Control parentControl)
		{
			ParentControl = parentControl;
		}

		public void Show()
		{
			if (ParentControl == null)
				return;

			// The capture is what the screen shows at this moment, so any window lying over the
			// parent appears in the picture.
			Bitmap snapshot = takeSnapshot(ParentControl);
			Graphics gr = Graphics.FromImage(snapshot);
			Rectangle rect = new Rectangle(0, 0, snapshot.Width, snapshot.Height);
			gr.DrawImage(Properties.Resources.lightning, rect);
			gr.Dispose();

			_pictureBox = new PictureBox {Tag = "light.box", Size = ParentControl.Size, Location = new Point(0, 0), Image = snapshot};

			ParentControl.Controls.Add(_pictureBox);
			_pictureBox.BringToFront();
		}

		public void Hide()
		{
			if (_pictureBox == null)
				return;

			var removeControls = new List<Control>();

			// Matching on the tag removes every overlay, including those from earlier Show calls
			// whose PictureBox was replaced in _pictureBox without being removed.
			foreach (Control ctrl in ParentControl.Controls)
			{
				if (ctrl.Tag != null && ctrl.Tag.ToString() == "light.box")
					removeControls.Add(ctrl);
			    
			}

			// Removal runs over a separate list because Controls cannot be changed while it is
			// being enumerated.
			foreach (Control ctrl in removeControls)
			{
			    ParentControl.Controls.Remove(ctrl);
			    ctrl.Dispose();
			    ((PictureBox)ctrl).Image.Dispose();
			}

			_pictureBox = null;
		}

		private Bitmap takeSnapshot(Control ctl)
		{
			Bitmap windowShot;
			Graphics graphicsShot;
			windowShot = new Bitmap(ctl.Size.Width, ctl.Size.Height);
			graphicsShot = Graphics.FromImage(windowShot);
			graphicsShot.CopyFromScreen(ctl.PointToScreen(ctl.ClientRectangle.Location),
										new Point(0, 0), ctl.ClientRectangle.Size);
			graphicsShot.Dispose();
			return windowShot;
		}
	}
}
