/*
 * Edits one Validation.Information's optimization flags and burst-window alignment. The
 * constructor stores the object. When the form is shown, UpdateControls copies its values into the
 * controls. OK writes them back into that same object through GetControlData and closes with
 * DialogResult.OK. Cancel closes without writing anything.
 */
using System;
using System.Windows.Forms;
using Talrenix.Cfm.Library;
using Talrenix.Cfm.Protocol;

namespace Talrenix.Cfm.TerminalValidation
{
	public partial class FormOptimizer : Form
	{
		#region Construction and Destruction

		public FormOptimizer(Validation.Information validInfo)
		{
			InitializeComponent();

			#region Event Hooking

			Shown += OnFormOptimizer_Shown;

			#endregion

			ValidationInfo = validInfo;
			Translate(CfmOps.RM, Talrenix.Utilities.ResourceManager.CultureInfo);
		}

		#endregion

		#region Properties

		public Validation.Information ValidationInfo
		{
			get;
			set;
		}

		#endregion

		#region Protected Method

		private void OnFormOptimizer_Shown(object sender, EventArgs e)
		{
			// Posted through BeginInvoke so the controls are filled after the Shown handler
			// returns.
			BeginInvoke(new MethodInvoker(() =>
				{
					UpdateControls(ValidationInfo);
				}));
		}

		#endregion

		#region Method

		private void Translate(Talrenix.Utilities.ResourceManager rM, System.Globalization.CultureInfo cultureInfo)
		{
		}

		public void UpdateControls(Validation.Information validInfo)
		{
			if (validInfo != null)
			{
				#region spectrum

				// These six boxes sit in group boxes the designer hides, yet their states are
				// still copied both ways.
				_chkLoop1.Checked = validInfo.OptimizeER1;
				_chkLoop2.Checked = validInfo.OptimizeR1L;
				_chkLoop3.Checked = validInfo.OptimizeER2;
				_chkLoop4.Checked = validInfo.OptimizeR2L;
				_chkLoop5.Checked = validInfo.OptimizeER3;
				_chkLoop6.Checked = validInfo.OptimizeR3L;

				#endregion

				#region burst window period

				_chkCDALimit.Checked = validInfo.OptimizeCDAL;

				#endregion

				#region burst window alignment

				// An alignment outside these three unchecks all three buttons, and GetControlData
				// then stores FallingEdge.
				_radAlignPeak.Checked = validInfo.Alignment == AlignmentSlope.SlopePeak;
				_radAlignRise.Checked = validInfo.Alignment == AlignmentSlope.RisingEdge;
				_radAlignFall.Checked = validInfo.Alignment == AlignmentSlope.FallingEdge;

				_numAlignment.Enabled = (validInfo.Alignment != AlignmentSlope.SlopePeak);
				// The range is set before SetValue so clamping uses 1..95: a stored 0 shows as 1,
				// and 120 shows as 95.
				_numAlignment.Minimum = 1;
				_numAlignment.Maximum = 95;

				SetValue(_numAlignment, (decimal)validInfo.AlignmentValue);


				#endregion
			}
		}

		public void GetControlData(Validation.Information validInfo)
		{
			if (validInfo != null)
			{
				#region spectrum

				validInfo.OptimizeER1 = _chkLoop1.Checked;
				validInfo.OptimizeR1L = _chkLoop2.Checked;
				validInfo.OptimizeER2 = _chkLoop3.Checked;
				validInfo.OptimizeR2L = _chkLoop4.Checked;
				validInfo.OptimizeER3 = _chkLoop5.Checked;
				validInfo.OptimizeR3L = _chkLoop6.Checked;

				#endregion

				#region burst window period

				validInfo.OptimizeCDAL = _chkCDALimit.Checked;

				#endregion

				#region burst window alignment

				// Falling edge is the fallback whenever neither peak nor rising is checked.
				if (_radAlignPeak.Checked)
				{
					validInfo.Alignment = AlignmentSlope.SlopePeak;
				}
				else if (_radAlignRise.Checked)
				{
					validInfo.Alignment = AlignmentSlope.RisingEdge;
				}
				else
				{
					validInfo.Alignment = AlignmentSlope.FallingEdge;
				}
				// Stored even when peak disables the control, so the last percentage survives.
				validInfo.AlignmentValue = (ushort)_numAlignment.Value;

				#endregion
			}
		}


		#endregion

		#region Event Handles

		/// <summary>
		/// The caller reads the edits from the same object it passed in.
		/// </summary>
		private void OnOK(object sender, EventArgs e)
		{
			GetControlData(ValidationInfo);
			DialogResult = DialogResult.OK;
		}

		private void OnCancel(object sender, EventArgs e)
		{
			DialogResult = DialogResult.Cancel;
		}

		/// <summary>
		/// Clamps first, since NumericUpDown throws ArgumentOutOfRangeException for a Value outside
		/// Minimum..Maximum.
		/// </summary>
		private void SetValue(NumericUpDown numericCtrl, decimal value)
		{
			if (value > numericCtrl.Maximum)
			{
				numericCtrl.Value = numericCtrl.Maximum;
			}
			else if (value < numericCtrl.Minimum)
			{
				numericCtrl.Value = numericCtrl.Minimum;
			}
			else
			{
				numericCtrl.Value = value;
			}
		}

		private void OnAlignmentChanged(object sender, EventArgs e)
		{
			RadioButton rb = sender as RadioButton;
			if (rb != null)
			{
				// Uses the Tag strings set in the designer: only "peak" disables the percentage,
				// while "rising" and "falling" enable it.
				_numAlignment.Enabled = (rb.Tag.ToString().Equals("peak")) ? false : true;
			}
		}
		#endregion

	}
}
