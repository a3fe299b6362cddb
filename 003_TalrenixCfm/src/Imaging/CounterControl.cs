/*
 * Shows a block of production counters: pass, gross-fail and sigma-fail counts with their
 * percentages, a total and a CPK value, under a localized header. UpdateCounters turns incoming
 * curve responses into display strings, ClearCounters resets them and Translate reloads the
 * labels; each then calls UpdateBitmap, which redraws everything onto an off-screen bitmap.
 * OnResize creates that bitmap, its Graphics and the fonts sized from the control height, and
 * OnPaint only copies the bitmap to the screen. Until the first resize to a non-zero size there is
 * no bitmap, so UpdateBitmap does nothing and OnPaint fills the control with the counters
 * background colour.
 */
using System;
using System.Drawing;
using System.Data;
using System.Windows.Forms;
using System.Globalization;
using System.Text;

using Talrenix.Cfm.Protocol;
using Talrenix.Cfm.Library;
using Talrenix.Imaging;
using Talrenix.Utilities;

using ResourceManager = Talrenix.Utilities.ResourceManager;

namespace Talrenix.Cfm.Imaging
{
	public class CounterControl : Control , ITranslatable 
	{
		#region Private Member Variables

		//localized strings from .resx file (may be empty if culture not loaded)
		private string _lblGrossFail;
		private string _lblHeader;
		private string _lblHighInsulationFail;
		private string _lblPass;
		private string _lblSigmaFail;
		private string _lblTotal;
        private string _lblCounters;
		private string _lblCpk;

		//counter strings in bottom block (upper right corner)
		private string _vPass;
		private string _vGross;
		private string _vSigma;
		private string _vHI;
		private string _vCpk;
		/// <summary>
		/// Starts as "0" so the total row shows a number before the first update; the other value
		/// strings stay null until UpdateCounters or ClearCounters sets them.
		/// </summary>
		private string _vTotal = "0";
        
		private string _vPercentGross;
		private string _vPercentHI;
		private string _vPercentPass;
		private string _vPercentSigma;

		/// <summary>
		/// Reused by UpdateBitmap for each text block and emptied before each block is built.
		/// </summary>
		private StringBuilder _sb = new StringBuilder();

		/// <summary>
		/// bitmap used to draw counter control onto
		/// </summary>
		private Bitmap _bm;

		/// <summary>
		/// graphics object used to draw on the bitmap
		/// </summary>
		private Graphics _g;

        /// <summary>
        /// Bold underlined header font, replaced on every resize; null until the first resize with
        /// a positive size.
        /// </summary>
        private Font _boldedfont;

        public Font BoldedFont { get { return _boldedfont; } }

        public void IsHolding(bool isholding)
        {
        }
		#endregion

		public CounterControl()
		{
			// maintain localized resources
			if (CfmOps.RM != null)
			{
				// Labels load only when resources exist; the UpdateBitmap call inside Translate
				// has no effect here because no Graphics exists yet.
				Translate(CfmOps.RM,ResourceManager.CultureInfo);
			}

			this.Resize += new EventHandler(OnResize);
			this.Paint += new PaintEventHandler(OnPaint);
		}

		protected override void Dispose(bool disposing)
		{
			base.Dispose (disposing);
			// The bitmap and its Graphics are created in OnResize and owned by this control, so
			// they are released here.
			if (_bm != null)
			{
				_bm.Dispose();
			}
			if (_g != null)
			{
				_g.Dispose();
			}

		}
		
		public void UpdateCounters(Protocol.ICurveResponse c)
		{
			if (c==null) return;
			_vPass = c.CtrPass.ToString();
			_vGross = c.CtrFailGross.ToString();
			_vSigma = c.CtrFailSigma.ToString();

            // A CPK of zero is shown as a localized calculating message instead of a number.
            if (c.CPK == 0)
            {
                _vCpk = CfmOps.RM.GetString("CC_Calculating") + " ...";
            }
            else
            {
                // The response value is divided by ten, so 133 becomes 13.3 and is shown as
                // "13.3".
                double cpk = Math.Round(c.CPK / 10.0, 1);
                _vCpk = string.Format("{0:F1}", cpk);
            }

            // The total counts only pass, gross and sigma results; 3 pass, 1 gross and 0 sigma
            // give 4, so the percentages become 75.00, 25.00 and 0.00.
            uint total = (uint)c.CtrPass + (uint)c.CtrFailGross + (uint)c.CtrFailSigma;
			_vTotal = total.ToString();
			// A zero total would divide by zero, so the percentages are set to 0.00 instead.
			if (total>0)
			{
				_vPercentGross = GetPadded(Math.Round(((double)(c.CtrFailGross)*100)/total,2));
                _vPercentPass = GetPadded(Math.Round(((double)(c.CtrPass)*100)/total,2));
                _vPercentSigma = GetPadded(Math.Round(((double)(c.CtrFailSigma)*100)/total,2));
			}
			else
			{
				_vPercentGross = GetPadded(0);
				_vPercentHI = GetPadded(0);
				_vPercentPass = GetPadded(0);
				_vPercentSigma = GetPadded(0);
			}
			UpdateBitmap();
		}

		/// <summary>
		/// pad values with ".0" or ".00" if necessary
		/// </summary>
		private static string GetPadded(double value)
		{
			//if no decimal places whatsoever, pad with ".00";
			if (value==(int)value)
			{
				// Whole numbers get two zeros, so 40 becomes "40.00"; a one-decimal value such as
				// 12.5 fails this test but passes the next and becomes "12.50"; 33.33 is returned
				// unchanged.
				return value.ToString() + ".00";
			}
			//if only one decimal place, pad with just one "0"
			else if (value*10 == (int)(value*10))
			{
				return value.ToString() + "0";
			}

			return value.ToString();
		}

		public void ClearCounters()
		{
			_vTotal		= "0";
			_vSigma		= "0";
			// Percentages are reset to a bare "0" here, not the padded "0.00" that UpdateCounters
			// produces.
			_vPercentPass	= "0";
			_vPercentGross	= "0";
			_vPercentSigma	= "0";
			_vCpk	= "0";
			_vPass	= "0";
            _vHI = "0";
			_vGross = "0";
			UpdateBitmap();
		}
		
		#region ITranslatable Members
		public void Translate(ResourceManager resources, CultureInfo culture)
		{
            _lblGrossFail = resources.GetString("IO_OutputModeGrossFailOutput");
            _lblHeader = resources.GetString("CC_Parameter");
            _lblHighInsulationFail = resources.GetString("CC_HighInsulationFail");
            _lblPass = resources.GetString("IO_RelayFunctionPass");
            _lblSigmaFail = resources.GetString("CC_SigmaFail");
            _lblTotal = resources.GetString("CC_Total");
            _lblCounters = resources.GetString("CC_Counters");
            _lblCpk = resources.GetString("CC_CPK");

			UpdateBitmap();
		}
		#endregion

		private void OnResize(object sender, EventArgs e)
		{
			// A zero width or height would make the Bitmap constructor throw, so the old bitmap is
			// kept until a usable size arrives.
			if ((Width>0) && (Height>0))
			{
				if (_bm!=null)
				{
					_bm.Dispose();
				}
				if (_g!=null)
				{
					_g.Dispose();
				}

                // Font size follows the control height, so a height of 140 gives 10-point text;
                // the regular body font reuses the same face and size.
                _boldedfont = new Font("Trebuchet MS",(float)Height/14, FontStyle.Bold | FontStyle.Underline);
                this.Font = new Font(_boldedfont.Name, _boldedfont.Size, FontStyle.Regular);
				_bm = new Bitmap(Width,Height);
				_g = Graphics.FromImage(_bm);

				UpdateBitmap();
			}
		}

		/// <summary>
		/// Skipping the default background erase keeps the control from being cleared before
		/// OnPaint draws the full-size bitmap over it.
		/// </summary>
		protected override void OnPaintBackground(PaintEventArgs pevent)
		{
			return;
		}

		private void OnPaint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
			if (_bm!=null)
			{
                e.Graphics.DrawImage(_bm, 0, 0);
			}
			else
			{
				e.Graphics.Clear(CfmColorRegistry.CurveColors.Counters);
			}
		}

		public void UpdateBitmap()
		{
			// Needs the Graphics created in OnResize; calls made before the first resize just
			// return.
			if (_g==null) return;

			Brush brushCommStatus = new SolidBrush(CfmColorRegistry.CurveColors.CommStatus);
			Brush brushInv = new SolidBrush(Util.Invert(CfmColorRegistry.CurveColors.Counters));
			Pen pen = new Pen(Util.Invert(CfmColorRegistry.CurveColors.Counters));
			
			_g.Clear(CfmColorRegistry.CurveColors.Counters);

            
			_g.DrawString(_lblCounters, _boldedfont, brushCommStatus, 0, 0);
			SizeF headerSize = _g.MeasureString(_lblCounters, _boldedfont);
			// Body text starts one header height plus ten percent below the top.
			float yOffset = headerSize.Height + headerSize.Height*.1f;

            _sb.Remove(0, _sb.Length);
            _sb.Append("  ");
            _sb.Append(_lblPass);
            _sb.Append("\r\n  ");
            _sb.Append(_lblGrossFail);
            _sb.Append("\r\n  ");
            _sb.Append(_lblSigmaFail);
            _sb.Append("\r\n\r\n  ");
            _sb.Append(_lblTotal);

			// Labels and values are built with the same line breaks, including the blank line
			// before the total, so each value lands on its label's row.
			_g.DrawString(_sb.ToString(), this.Font, brushInv, 0, yOffset);

            _sb.Remove(0, _sb.Length);
            _sb.Append(_vPass);
            _sb.Append(" / ");
            _sb.Append(_vPercentPass);
            _sb.Append("%\r\n");
            _sb.Append(_vGross);
            _sb.Append(" / ");
            _sb.Append(_vPercentGross);
            _sb.Append("%\r\n");
            _sb.Append(_vSigma);
            _sb.Append(" / ");
            _sb.Append(_vPercentSigma);
            _sb.Append("%\r\n\r\n");
            _sb.Append(_vTotal);

            // Values are drawn in the area below the header using the ImagingOps.TopRight format,
            // sharing rows with the left-hand labels.
            _g.DrawString(_sb.ToString(), this.Font, brushInv, new RectangleF(0,yOffset,_bm.Width,_bm.Height-yOffset), ImagingOps.TopRight);
			SizeF sizert = _g.MeasureString(_sb.ToString(), this.Font);

			// The measured height of the value block puts the separator line and the CPK row
			// directly below it.
			_g.DrawLine(pen, 0, yOffset + sizert.Height, _bm.Width, yOffset + sizert.Height);

            _sb.Remove(0, _sb.Length);
            _sb.Append(_lblCpk);
            _sb.Append(":  ");
            _sb.Append(_vCpk);

			_g.DrawString(_sb.ToString(), this.Font, brushInv, 0, yOffset + sizert.Height);
			brushInv.Dispose();
			brushCommStatus.Dispose();
			pen.Dispose();

			// Requests a repaint so OnPaint copies the new bitmap to the screen.
			Invalidate();
		}
	}
}
