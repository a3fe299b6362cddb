/*
 * A modal options dialog that edits the validation settings held in an Information object: four
 * sample counts, a minimum CDA CPK, headroom, peak distribution, peak tolerance and the Peak/CDA
 * choice. The constructor builds the controls, widens their ranges, loads values from the given
 * object and then translates the captions. OK copies every control back into that same object and
 * closes the dialog. Cancel closes without writing anything back. Factory Defaults calls
 * ResetToDefaults on the shared object itself, not on a copy, and then reloads the controls from
 * it.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using Talrenix.Cfm.Library;
using Talrenix.Cfm.TerminalValidation.Properties;
using Talrenix.Utilities;
using static Talrenix.Cfm.TerminalValidation.Validation;

namespace Talrenix.Cfm.TerminalValidation
{
	public class FormOptions : Form
	{
		private IContainer components;

		private GroupBox groupBox1;
		private RadioButton _radPeak;
		private RadioButton _radCDA;
		private NumericUpDown _numGood;
		private Label _lblNumGood;
		private Label _lblNumEmpty;
		private NumericUpDown _numEmpty;
		private Label _lblNumMissing;
		private NumericUpDown _numMissing;
		private Label _lblNumInsul;
		private NumericUpDown _numInsul;
		private Button _cmdCancel;
		private Button _cmdOK;
		private Button _cmdDefaults;
		private Label _lblMaxPeakDist;
		private NumericUpDown _numDistMax;
		private Label _lblMinHeadroom;
		private NumericUpDown _numHeadMin;
		private Label _lblMinCPK;
		private NumericUpDown _numCPKMin;
		private Label _lblPeakTol;
		private NumericUpDown _numPeakTol;
		/// <summary>
		/// The bounds 0 to 500 are applied to the four count spinners in the constructor.
		/// </summary>
		private const decimal MINVAL = 0M;
		private const decimal MAXVAL = 500M;
		private const decimal MINTOL = 1M;
		private const decimal MAXTOL = 100M;

		public Information ValidationInfo { get; set; }

		#region Constructors
		/// <summary>
		/// Initializes a new instance of the <see cref="FormOptions"/> class.
		/// </summary>
		/// <param name="validInfo">The valid info.</param>
		public FormOptions(Information validInfo)
		{
			InitializeComponent();
			// The ranges must be set before UpdateControls runs. Assigning a NumericUpDown Value
			// outside Minimum..Maximum throws, and the default Maximum is 100, so a stored count
			// of 250 would fail without this widening.
			_numGood.Minimum = MINVAL;
			_numGood.Maximum = MAXVAL;

			_numEmpty.Minimum = MINVAL;
			_numEmpty.Maximum = MAXVAL;

			_numInsul.Minimum = MINVAL;
			_numInsul.Maximum = MAXVAL;

			_numMissing.Minimum = MINVAL;
			_numMissing.Maximum = MAXVAL;

			// The designer gives this spinner two decimal places and a 0.01 increment, so 0.3 to
			// 2.0 moves in hundredths.
			_numCPKMin.Minimum = 0.3M;
			_numCPKMin.Maximum = 2.0M;

			_numHeadMin.Maximum = 100.0M;
			_numHeadMin.Minimum = 1.0M;

			_numDistMax.Maximum = 100.0M;
			_numDistMax.Minimum = 1.0M;

			_numPeakTol.Maximum = 100.00M;
			_numPeakTol.Minimum = 1.00M;

			ValidationInfo = validInfo;
			UpdateControls(validInfo);
			// The captions are translated after the values are loaded. Only the title passes the
			// culture explicitly.
			Translate(CfmOps.RM, ResourceManager.CultureInfo);
		}
		#endregion
		#region Methods
		private void Translate(ResourceManager rm, System.Globalization.CultureInfo culture)
		{
			Text = rm.GetString("RT_Options", culture);
			_lblNumGood.Text = rm.GetString("tmv_GoodCrimpSamples");
			_lblNumEmpty.Text = rm.GetString("tmv_EmptySamples");
			_lblNumMissing.Text = rm.GetString("tmv_MissingSamples");
			_lblNumInsul.Text = rm.GetString("tmv_InsulCrimps");
			_lblMinCPK.Text = rm.GetString("tmv_MinCPK");
			// A "(%)" suffix is added after translation, so the resource strings carry no unit.
			_lblMinHeadroom.Text = rm.GetString("tmv_MinHeadroom") + " (%)";
			_lblMaxPeakDist.Text = rm.GetString("tmv_MaxPeakDist") + " (%)";
			_lblPeakTol.Text = rm.GetString("tmv_PeakTolerance") + " (%)";
			_cmdOK.Text = rm.GetString("RD_OK");
			_cmdCancel.Text = rm.GetString("CP_Cancel");
			_cmdDefaults.Text = rm.GetString("form_Factory");
		}

		/// <summary>
		/// Updates the controls.
		/// </summary>
		/// <param name="validInfo">The valid info.</param>
		public void UpdateControls(Information validInfo)
		{
			// With null input the controls keep their designer values.
			if (validInfo != null)
			{
				_numGood.Value = validInfo.CountsGood;
				_numEmpty.Value = validInfo.CountsEmpty;
				_numMissing.Value = validInfo.CountsMissing;
				_numInsul.Value = validInfo.CountsInsul;
				// The stored floats are cast to decimal. A value outside the spinner's range
				// throws here.
				_numCPKMin.Value = (decimal)validInfo.CdaCPKMin;
				_numDistMax.Value = (decimal)validInfo.PeakDistMax;
				_numHeadMin.Value = (decimal)validInfo.HeadroomTolMin;
				_numPeakTol.Value = (decimal)validInfo.PeakTolerance;
				// A true PeakCDA selects the Peak button and a false one selects CDA. Both buttons
				// sit in groupBox1, which the designer hides.
				_radCDA.Checked = validInfo.PeakCDA == false;
				_radPeak.Checked = validInfo.PeakCDA == true;
			}
		}

		/// <summary>
		/// Gets the control data.
		/// </summary>
		/// <param name="validInfo">The valid info.</param>
		public void GetControlData(Information validInfo)
		{
			if (validInfo != null)
			{
				// The (int) cast truncates. The count spinners have no decimal places, so no
				// fraction is lost.
				validInfo.CountsGood = (int)_numGood.Value;
				validInfo.CountsEmpty = (int)_numEmpty.Value;
				validInfo.CountsMissing = (int)_numMissing.Value;
				validInfo.CountsInsul = (int)_numInsul.Value;
				validInfo.CdaCPKMin = (float)_numCPKMin.Value;
				validInfo.PeakDistMax = (float)_numDistMax.Value;
				validInfo.HeadroomTolMin = (float)_numHeadMin.Value;
				validInfo.PeakTolerance = (float)_numPeakTol.Value;
				// Only _radPeak is read, so PeakCDA is false whenever Peak is unchecked.
				validInfo.PeakCDA = _radPeak.Checked;
			}
		}

		private void OnOK(object sender, EventArgs e)
		{
			GetControlData(ValidationInfo);
			// Setting DialogResult closes the modal dialog. The Cancel button and the Escape key
			// return Cancel without calling GetControlData.
			DialogResult = DialogResult.OK;
		}

		private void OnResetDefaults(object sender, EventArgs e)
		{
			ValidationInfo.ResetToDefaults();
			UpdateControls(ValidationInfo);
		}

		private void OnEnter(object sender, EventArgs e)
		{
			// Selecting the whole text lets typing replace the value. Only the count, headroom and
			// distance spinners are wired to this handler.
			var num = sender as NumericUpDown;
			if (num != null)
				num.Select(0, num.Text.Length);
		}

		private void OnLeave(object sender, EventArgs e)
		{
			var num = sender as NumericUpDown;
			// Leaving the spinner clears the selection so it doesn't stay highlighted.
			if (num != null)
				num.Select(0, 0);
		}
		#endregion

		#region Protected Methods

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		#endregion Protected Methods
		#region Components Generated Code

		/// <summary>
		/// Designer layout code. The Peak/CDA group is hidden here, and the peak tolerance spinner
		/// starts at 1, which matches its constructor minimum.
		/// </summary>
		private void InitializeComponent()
		{
			var resources = new System.ComponentModel.ComponentResourceManager(typeof(FormOptions));
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this._radPeak = new System.Windows.Forms.RadioButton();
			this._radCDA = new System.Windows.Forms.RadioButton();
			this._numGood = new System.Windows.Forms.NumericUpDown();
			this._lblNumGood = new System.Windows.Forms.Label();
			this._lblNumEmpty = new System.Windows.Forms.Label();
			this._numEmpty = new System.Windows.Forms.NumericUpDown();
			this._lblNumMissing = new System.Windows.Forms.Label();
			this._numMissing = new System.Windows.Forms.NumericUpDown();
			this._lblNumInsul = new System.Windows.Forms.Label();
			this._numInsul = new System.Windows.Forms.NumericUpDown();
			this._cmdOK = new System.Windows.Forms.Button();
			this._cmdCancel = new System.Windows.Forms.Button();
			this._cmdDefaults = new System.Windows.Forms.Button();
			this._lblMaxPeakDist = new System.Windows.Forms.Label();
			this._numDistMax = new System.Windows.Forms.NumericUpDown();
			this._lblMinHeadroom = new System.Windows.Forms.Label();
			this._numHeadMin = new System.Windows.Forms.NumericUpDown();
			this._lblMinCPK = new System.Windows.Forms.Label();
			this._numCPKMin = new System.Windows.Forms.NumericUpDown();
			this._lblPeakTol = new System.Windows.Forms.Label();
			this._numPeakTol = new System.Windows.Forms.NumericUpDown();
			this.groupBox1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this._numGood)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this._numEmpty)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this._numMissing)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this._numInsul)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this._numDistMax)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this._numHeadMin)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this._numCPKMin)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this._numPeakTol)).BeginInit();
			this.SuspendLayout();
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this._radPeak);
			this.groupBox1.Controls.Add(this._radCDA);
			this.groupBox1.Location = new System.Drawing.Point(12, 361);
			this.groupBox1.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Padding = new System.Windows.Forms.Padding(3, 4, 3, 4);
			this.groupBox1.Size = new System.Drawing.Size(316, 69);
			this.groupBox1.TabIndex = 17;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "Select Analysis Option";
			this.groupBox1.Visible = false;
			// 
			// _radPeak
			// 
			this._radPeak.AutoSize = true;
			this._radPeak.Font = new System.Drawing.Font("Trebuchet MS", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this._radPeak.Location = new System.Drawing.Point(163, 27);
			this._radPeak.Name = "_radPeak";
			this._radPeak.Size = new System.Drawing.Size(75, 30);
			this._radPeak.TabIndex = 0;
			this._radPeak.Text = "Peak";
			this._radPeak.UseVisualStyleBackColor = true;
			// 
			// _radCDA
			// 
			this._radCDA.AutoSize = true;
			this._radCDA.Font = new System.Drawing.Font("Trebuchet MS", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this._radCDA.Location = new System.Drawing.Point(32, 27);
			this._radCDA.Name = "_radCDA";
			this._radCDA.Size = new System.Drawing.Size(69, 30);
			this._radCDA.TabIndex = 0;
			this._radCDA.Text = "CDA";
			this._radCDA.UseVisualStyleBackColor = true;
			// 
			// _numGood
			// 
			this._numGood.Location = new System.Drawing.Point(240, 54);
			this._numGood.Name = "_numGood";
			this._numGood.Size = new System.Drawing.Size(88, 26);
			this._numGood.TabIndex = 3;
			this._numGood.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this._numGood.Enter += new System.EventHandler(this.OnEnter);
			this._numGood.Leave += new System.EventHandler(this.OnLeave);
			// 
			// _lblNumGood
			// 
			this._lblNumGood.Location = new System.Drawing.Point(12, 56);
			this._lblNumGood.Name = "_lblNumGood";
			this._lblNumGood.Size = new System.Drawing.Size(216, 22);
			this._lblNumGood.TabIndex = 2;
			this._lblNumGood.Text = "Good Crimps Samples";
			// 
			// _lblNumEmpty
			// 
			this._lblNumEmpty.Location = new System.Drawing.Point(12, 27);
			this._lblNumEmpty.Name = "_lblNumEmpty";
			this._lblNumEmpty.Size = new System.Drawing.Size(216, 22);
			this._lblNumEmpty.TabIndex = 0;
			this._lblNumEmpty.Text = "Empty Crimp Samples";
			// 
			// _numEmpty
			// 
			this._numEmpty.Location = new System.Drawing.Point(240, 25);
			this._numEmpty.Name = "_numEmpty";
			this._numEmpty.Size = new System.Drawing.Size(88, 26);
			this._numEmpty.TabIndex = 1;
			this._numEmpty.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this._numEmpty.Enter += new System.EventHandler(this.OnEnter);
			this._numEmpty.Leave += new System.EventHandler(this.OnLeave);
			// 
			// _lblNumMissing
			// 
			this._lblNumMissing.Location = new System.Drawing.Point(12, 85);
			this._lblNumMissing.Name = "_lblNumMissing";
			this._lblNumMissing.Size = new System.Drawing.Size(216, 22);
			this._lblNumMissing.TabIndex = 4;
			this._lblNumMissing.Text = "Missing Strands Crimps";
			// 
			// _numMissing
			// 
			this._numMissing.Location = new System.Drawing.Point(240, 83);
			this._numMissing.Name = "_numMissing";
			this._numMissing.Size = new System.Drawing.Size(88, 26);
			this._numMissing.TabIndex = 5;
			this._numMissing.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this._numMissing.Enter += new System.EventHandler(this.OnEnter);
			this._numMissing.Leave += new System.EventHandler(this.OnLeave);
			// 
			// _lblNumInsul
			// 
			this._lblNumInsul.Location = new System.Drawing.Point(12, 114);
			this._lblNumInsul.Name = "_lblNumInsul";
			this._lblNumInsul.Size = new System.Drawing.Size(216, 22);
			this._lblNumInsul.TabIndex = 6;
			this._lblNumInsul.Text = "Insulation Crimps";
			// 
			// _numInsul
			// 
			this._numInsul.Location = new System.Drawing.Point(240, 112);
			this._numInsul.Name = "_numInsul";
			this._numInsul.Size = new System.Drawing.Size(88, 26);
			this._numInsul.TabIndex = 7;
			this._numInsul.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this._numInsul.Enter += new System.EventHandler(this.OnEnter);
			this._numInsul.Leave += new System.EventHandler(this.OnLeave);
			// 
			// _cmdOK
			// 
			this._cmdOK.Image = global::Talrenix.Cfm.TerminalValidation.Properties.Resources.tick;
			this._cmdOK.Location = new System.Drawing.Point(122, 329);
			this._cmdOK.Name = "_cmdOK";
			this._cmdOK.Size = new System.Drawing.Size(100, 38);
			this._cmdOK.TabIndex = 16;
			this._cmdOK.Text = "OK";
			this._cmdOK.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this._cmdOK.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
			this._cmdOK.UseVisualStyleBackColor = true;
			this._cmdOK.Click += new System.EventHandler(this.OnOK);
			// 
			// _cmdCancel
			// 
			this._cmdCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this._cmdCancel.Image = ((global::System.Drawing.Image)(resources.GetObject("_cmdCancel.Image")));
			this._cmdCancel.Location = new System.Drawing.Point(228, 329);
			this._cmdCancel.Name = "_cmdCancel";
			this._cmdCancel.Size = new System.Drawing.Size(100, 38);
			this._cmdCancel.TabIndex = 17;
			this._cmdCancel.Text = "Cancel";
			this._cmdCancel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this._cmdCancel.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
			this._cmdCancel.UseVisualStyleBackColor = true;
			// 
			// _cmdDefaults
			// 
			this._cmdDefaults.Image = global::Talrenix.Cfm.TerminalValidation.Properties.Resources.ImportExport;
			this._cmdDefaults.Location = new System.Drawing.Point(16, 277);
			this._cmdDefaults.Name = "_cmdDefaults";
			this._cmdDefaults.Size = new System.Drawing.Size(206, 29);
			this._cmdDefaults.TabIndex = 18;
			this._cmdDefaults.Text = "Factory Defaults";
			this._cmdDefaults.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this._cmdDefaults.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
			this._cmdDefaults.UseVisualStyleBackColor = true;
			this._cmdDefaults.Click += new System.EventHandler(this.OnResetDefaults);
			// 
			// _lblMaxPeakDist
			// 
			this._lblMaxPeakDist.Location = new System.Drawing.Point(13, 211);
			this._lblMaxPeakDist.Name = "_lblMaxPeakDist";
			this._lblMaxPeakDist.Size = new System.Drawing.Size(216, 22);
			this._lblMaxPeakDist.TabIndex = 12;
			this._lblMaxPeakDist.Text = "Maximum Peak Distribution (%)";
			// 
			// _numDistMax
			// 
			this._numDistMax.Location = new System.Drawing.Point(240, 209);
			this._numDistMax.Name = "_numDistMax";
			this._numDistMax.Size = new System.Drawing.Size(88, 26);
			this._numDistMax.TabIndex = 13;
			this._numDistMax.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this._numDistMax.Enter += new System.EventHandler(this.OnEnter);
			this._numDistMax.Leave += new System.EventHandler(this.OnLeave);
			// 
			// _lblMinHeadroom
			// 
			this._lblMinHeadroom.Location = new System.Drawing.Point(13, 182);
			this._lblMinHeadroom.Name = "_lblMinHeadroom";
			this._lblMinHeadroom.Size = new System.Drawing.Size(216, 22);
			this._lblMinHeadroom.TabIndex = 10;
			this._lblMinHeadroom.Text = "Minimum Headroom (%)";
			// 
			// _numHeadMin
			// 
			this._numHeadMin.Location = new System.Drawing.Point(240, 180);
			this._numHeadMin.Name = "_numHeadMin";
			this._numHeadMin.Size = new System.Drawing.Size(88, 26);
			this._numHeadMin.TabIndex = 11;
			this._numHeadMin.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this._numHeadMin.Enter += new System.EventHandler(this.OnEnter);
			this._numHeadMin.Leave += new System.EventHandler(this.OnLeave);
			// 
			// _lblMinCPK
			// 
			this._lblMinCPK.Location = new System.Drawing.Point(13, 153);
			this._lblMinCPK.Name = "_lblMinCPK";
			this._lblMinCPK.Size = new System.Drawing.Size(216, 22);
			this._lblMinCPK.TabIndex = 8;
			this._lblMinCPK.Text = "Minimum CDA CPK";
			// 
			// _numCPKMin
			// 
			this._numCPKMin.DecimalPlaces = 2;
			this._numCPKMin.Increment = new decimal(new int[] {
            1,
            0,
            0,
            131072});
			this._numCPKMin.Location = new System.Drawing.Point(240, 151);
			this._numCPKMin.Name = "_numCPKMin";
			this._numCPKMin.Size = new System.Drawing.Size(88, 26);
			this._numCPKMin.TabIndex = 9;
			this._numCPKMin.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// _lblPeakTol
			// 
			this._lblPeakTol.Location = new System.Drawing.Point(13, 240);
			this._lblPeakTol.Name = "_lblPeakTol";
			this._lblPeakTol.Size = new System.Drawing.Size(216, 22);
			this._lblPeakTol.TabIndex = 14;
			this._lblPeakTol.Text = "Peak Tolerance";
			// 
			// _numPeakTol
			// 
			this._numPeakTol.Location = new System.Drawing.Point(240, 238);
			this._numPeakTol.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
			this._numPeakTol.Name = "_numPeakTol";
			this._numPeakTol.Size = new System.Drawing.Size(88, 26);
			this._numPeakTol.TabIndex = 15;
			this._numPeakTol.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this._numPeakTol.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
			// 
			// FormOptions
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(9F, 22F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this._cmdCancel;
			this.ClientSize = new System.Drawing.Size(348, 377);
			this.Controls.Add(this._lblPeakTol);
			this.Controls.Add(this._numPeakTol);
			this.Controls.Add(this._lblMinCPK);
			this.Controls.Add(this._numCPKMin);
			this.Controls.Add(this._lblMaxPeakDist);
			this.Controls.Add(this._numDistMax);
			this.Controls.Add(this._lblMinHeadroom);
			this.Controls.Add(this._numHeadMin);
			this.Controls.Add(this._cmdDefaults);
			this.Controls.Add(this._cmdOK);
			this.Controls.Add(this._cmdCancel);
			this.Controls.Add(this._lblNumInsul);
			this.Controls.Add(this._numInsul);
			this.Controls.Add(this._lblNumMissing);
			this.Controls.Add(this._numMissing);
			this.Controls.Add(this._lblNumEmpty);
			this.Controls.Add(this._numEmpty);
			this.Controls.Add(this._lblNumGood);
			this.Controls.Add(this._numGood);
			this.Controls.Add(this.groupBox1);
			this.Font = new System.Drawing.Font("Trebuchet MS", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
			this.Name = "FormOptions";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Options";
			this.groupBox1.ResumeLayout(false);
			this.groupBox1.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this._numGood)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this._numEmpty)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this._numMissing)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this._numInsul)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this._numDistMax)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this._numHeadMin)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this._numCPKMin)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this._numPeakTol)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion
	}
}
