/*
 * Button clipped to an ellipse and outlined with a 2-pixel black pen; the clip region is rebuilt
 * on every paint.
 */
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace eZReportor
{
	public class CircleButton : Button
	{
		protected override void OnPaint(PaintEventArgs pevent)
		{
			base.OnPaint(pevent);
			GraphicsPath grahpath = new GraphicsPath();
			// The ellipse starts 2 pixels in and is 6 pixels smaller, e.g. width 50 spans x 2 to
			// 46.
			grahpath.AddEllipse(2, 2, this.Width - 6, this.Height - 6);
			Graphics g = pevent.Graphics;
			g.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;
            g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
			using (Pen pen = new Pen(Color.Black, 2f))
				g.DrawEllipse(pen, 2, 2, this.Width - 6, this.Height - 6);
			this.Region = new Region(grahpath);
			grahpath.Dispose();
		}
	}
}
