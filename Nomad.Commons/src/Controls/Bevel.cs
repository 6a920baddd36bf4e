using System.Drawing;
using System.Windows.Forms;

namespace Nomad.Commons.Controls
{
	/// <summary>A line along the chosen sides of its bounds.</summary>
	public class Bevel : Control
	{
		private Border3DSide _Sides = Border3DSide.All;
		private Border3DStyle _Style = Border3DStyle.Etched;

		/// <summary>Creates a bevel that takes no focus and repaints whole on each resize.</summary>
		public Bevel()
		{
			this.SetStyle(ControlStyles.Selectable, false);
			this.SetStyle(ControlStyles.ResizeRedraw, true);
		}

		/// <summary>The sides the line is drawn along.</summary>
		public Border3DSide Sides
		{
			get { return this._Sides; }
			set { this._Sides = value; this.Invalidate(); }
		}

		/// <summary>The look of the line; Flat draws it in <see cref="Control.ForeColor"/>.</summary>
		public Border3DStyle Style
		{
			get { return this._Style; }
			set { this._Style = value; this.Invalidate(); }
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			Rectangle r = this.ClientRectangle;
			if (this._Style != Border3DStyle.Flat)
			{
				ControlPaint.DrawBorder3D(e.Graphics, r, this._Style, this._Sides);
				return;
			}
			using (Pen pen = new Pen(this.ForeColor))
			{
				if ((this._Sides & Border3DSide.Top) != 0) e.Graphics.DrawLine(pen, r.Left, r.Top, r.Right - 1, r.Top);
				if ((this._Sides & Border3DSide.Bottom) != 0) e.Graphics.DrawLine(pen, r.Left, r.Bottom - 1, r.Right - 1, r.Bottom - 1);
				if ((this._Sides & Border3DSide.Left) != 0) e.Graphics.DrawLine(pen, r.Left, r.Top, r.Left, r.Bottom - 1);
				if ((this._Sides & Border3DSide.Right) != 0) e.Graphics.DrawLine(pen, r.Right - 1, r.Top, r.Right - 1, r.Bottom - 1);
			}
		}
	}
}
