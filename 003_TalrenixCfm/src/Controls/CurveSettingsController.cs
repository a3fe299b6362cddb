/*
 * Binds a curve display settings dialog to the CfmSettings singleton. The constructor fills each
 * field from the parent's child controls and loads the stored settings into the check boxes, radio
 * buttons and thickness box. It then applies translated texts. Save copies the control states back
 * into the same singleton, sets the parent form's DialogResult to OK and persists the settings.
 * The parent must be a Form for saving to work.
 */
using System;
using System.Globalization;
using System.Windows.Forms;
using Talrenix.Cfm.Library;
using Talrenix.Utilities;

namespace Talrenix.Cfm.Controls
{
	/// <summary>
	/// Controller class for controlling cycle curve settings controls
	/// </summary>
	public class CurveSettingsController : ITranslatable
	{
		#region Fields/Parent

		#region Buttons
		private Button _btnSave;
		private Button _btnCancel;
		#endregion

		#region GroupBoxes
		private GroupBox _groupX;
		private GroupBox _groupY;
		#endregion

		#region RadioButtons
		private RadioButton _rdoXAxisSamples;
		private RadioButton _rdoXAxisOff;
		private RadioButton _rdoXAxisPercent;
		private RadioButton _rdoYeu;
		private RadioButton _rdoYOff;
		private RadioButton _rdoYPercent;
		#endregion

		#region CheckBoxes
		private CheckBox _chkAlignmentHeight;
		private CheckBox _chkXAxisGrid;
		private CheckBox _chkYAxisGrid;
		private CheckBox _chkVRLines;
		private CheckBox _chkHRLines;
		private CheckBox _chkScaleHeight;
		#endregion

		#region NumericUpDown
		private NumericUpDown _numThickness;
		#endregion

		private Control _parent;
		#endregion

		public CurveSettingsController (Control parent)
		{
			//Populate fields using Field name == Control name
			ReflectionCache.SetFields (this, parent);
			// Kept so OnSave can set the form's DialogResult and Translate can set the window
			// title.
			_parent = parent;

			//init
			_btnSave.Click += OnSave;

			var settings = CfmSettings.Instance;

			_chkHRLines.Checked = settings.HRegionLines;
			_chkVRLines.Checked = settings.VRegionLines;

			// Off is checked first so that it stays selected when neither XAxisPercent nor
			// XAxisSamples is stored as true; the Y axis group below uses the same order.
			_rdoXAxisOff.Checked = true;
			_rdoXAxisPercent.Checked = settings.XAxisPercent;
			_rdoXAxisSamples.Checked = settings.XAxisSamples;

			_chkYAxisGrid.Checked = settings.YGrid;
			_chkXAxisGrid.Checked = settings.XGrid;

			_rdoYOff.Checked = true;
			_rdoYeu.Checked = settings.YAxisEuLegend;
			_rdoYPercent.Checked = settings.YAxisPercentLegend;

			_chkAlignmentHeight.Checked = settings.AlignmentHeight;
			_chkScaleHeight.Checked = settings.AutoScaleHeight;

			// Setting Value throws ArgumentOutOfRangeException if the stored thickness lies
			// outside the control's Minimum to Maximum range.
			_numThickness.Value = settings.LineThickness;

			Translate (CfmOps.RM, ResourceManager.CultureInfo);
		}

		private void OnSave(object sender, EventArgs e)
		{			
			var settings = CfmSettings.Instance;
			settings.HRegionLines = _chkHRLines.Checked;
			settings.VRegionLines = _chkVRLines.Checked;
			settings.AlignmentHeight = _chkAlignmentHeight.Checked;
			// Each axis flag is true only when its own radio button is checked and Off is not, so
			// choosing Off stores both flags as false; the Y legend flags below follow the same
			// rule.
			settings.XAxisSamples = _rdoXAxisSamples.Checked && (!_rdoXAxisOff.Checked);
			settings.XAxisPercent = _rdoXAxisPercent.Checked && (!_rdoXAxisOff.Checked);
			settings.YGrid = _chkYAxisGrid.Checked;
			settings.XGrid = _chkXAxisGrid.Checked;
			settings.YAxisEuLegend = _rdoYeu.Checked && (!_rdoYOff.Checked);
			settings.YAxisPercentLegend = _rdoYPercent.Checked && (!_rdoYOff.Checked);
			settings.AutoScaleHeight = _chkScaleHeight.Checked;
			// The cast truncates the decimal toward zero, so 2.7 would store 2.
			settings.LineThickness = (int)_numThickness.Value;

			// The values are all copied out of the controls by this point; the dialog closes and
			// its caller disposes it.
			(_parent as Form).DialogResult = DialogResult.OK;
			CfmSettings.Instance.Save();
		}

		/// <summary>
		/// Both Off radio buttons share the CD_Off key and both Percent buttons share CD_Percent;
		/// the parent window's title is set last.
		/// </summary>
		public void Translate(ResourceManager resources, CultureInfo culture)
		{
			_btnCancel.Text  = resources.GetString("CP_Cancel", culture);
			_btnSave.Text    = resources.GetString("PO_Apply");

			_chkAlignmentHeight.Text = resources.GetString("CD_AlignmentHeight");
			_chkHRLines.Text = resources.GetString("CD_HRLines");
			_chkVRLines.Text = resources.GetString("CD_VRLines");
			_chkXAxisGrid.Text = resources.GetString("CD_XAxisGrid");
			_chkYAxisGrid.Text = resources.GetString("CD_YAxisGrid");
			_chkScaleHeight.Text = resources.GetString("CD_ScaleHeight");

			_rdoXAxisOff.Text = resources.GetString("CD_Off");
			_rdoXAxisPercent.Text = resources.GetString ("CD_Percent");
			_rdoXAxisSamples.Text = resources.GetString ("CD_Samples");

			_rdoYeu.Text = resources.GetString("CD_YEngUnits");
			_rdoYOff.Text = resources.GetString("CD_Off");
			_rdoYPercent.Text = resources.GetString("CD_Percent");

			_groupX.Text = resources.GetString("CD_XAxis");
			_groupY.Text = resources.GetString("CD_YAxis");
			_parent.Text = resources.GetString("CD_CurveDisplaySettings");
		}
	}
}
