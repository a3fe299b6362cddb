/*
 * Shows a histogram window for one measured quantity: a ChartDirector bar chart of sample counts
 * per bucket, with a mean mark, ±3 std marks and a normal curve, beside a panel of pass, fail,
 * total, scrap, Cp and Cpk values. The constructor sizes one XYChart to the viewer control and
 * localizes captions. InititializeChart then fills that same chart from the raw data, using
 * Bucketize for the counts and Normalize for the curve heights, and renders it into the viewer.
 * UpdateStatsPanel fills the side panel from an SpcStatistics object, apart from the chart.
 * RangeUnits should be set before both calls, since each appends it to a title.
 */
using ChartDirector;
using Talrenix.Cfm.Library;
using Talrenix.Utilities;

using System;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;

namespace ForceView
{
  public class FormHistogram: Form
  {
    /// <summary>
    /// Built once in the constructor and filled by InititializeChart, so its pixel size is fixed to
    /// the viewer's size at construction.
    /// </summary>
    private XYChart _chart;
    /// <summary>
    /// Appended in parentheses to the x-axis title only when non-empty, but always appended to the
    /// peak title in UpdateStatsPanel, giving " ()" when empty or null.
    /// </summary>
    public string RangeUnits { get; set; }
    private string _xAxisTitle;

    private IContainer components;
    private Label _lblScrap;
    private Label _lblSum;
    private Label _lblFail;
    private Label _lblPass;
    private PictureBox pictureBox4;
    private PictureBox pictureBox3;
    private PictureBox pictureBox2;
    private PictureBox pictureBox1;
    private Label _lblCpkVal;
    private Label _lblCpVal;
    private Label _lblCpk;
    private Label _lblCp;
    private Label _lblStdVal;
    private Label _lblMeanVal;
    private Label _lblStd;
    private Label _lblMean;
    private Label _lblMaxVal;
    private Label _lblMax;
    private Label _lblMinVal;
    private Label _lblMin;
    private Label _lblTitle;
    private Panel panel1;
    private Button _cmdClose;
    private WinChartViewer _chartViewer;

    public FormHistogram(string xAxisTitle)
    {
      Chart.setLicenseCode("CHARTDIRECTOR-LICENSE-CODE");
      InitializeComponent();
      _xAxisTitle = xAxisTitle;

      _chartViewer.ChartSizeMode = WinChartSizeMode.Fixed;
      _chart = new XYChart(_chartViewer.Width, _chartViewer.Height, 0xeeeeff, 0x000000, 1);
      _chart.setPlotArea(55, 20, _chartViewer.Width - 100, _chartViewer.Height - 100, 0xFFFFFF, -1, -1,
          0xCCCCCC, 0xCCCCCC);
      _chart.setClipping();
      _chart.setRoundedFrame();
      _chart.setDefaultFonts("Arial");

      // Must follow InitializeComponent, because it writes into label controls created there.
      Translate(Program.RM, ResourceManager.CultureInfo);
    }

    /// <summary>
    /// Replaces the designer text of the Mean, Min, Max and Std captions and the window title with
    /// resource strings; the Cp and Cpk captions keep their designer text.
    /// </summary>
    private void Translate(ResourceManager resourceManager, CultureInfo cultureInfo)
    {
      _lblMean.Text = resourceManager.GetString("SPC_Adv_Mean"); //Mean:
      _lblMin.Text = resourceManager.GetString("SPC_Adv_Minimum"); //Min:
      _lblMax.Text = resourceManager.GetString("SPC_Adv_Maximum"); //Max:
      _lblStd.Text = resourceManager.GetString("SPC_Adv_StdDeviation"); //Std Dev:

      Text = resourceManager.GetString("Hst_Histogram");
    }

    private void OnClose(object sender, EventArgs e)
    {
      Close();
    }

    internal bool InititializeChart(double[] data, float mean, float stdev, float min, float max)
    {
      try
      {
        const int numBuckets = 16;
        string[] xlabels = new string[numBuckets];

        // Sorts the caller's array in place.
        Array.Sort(data);
        int x, xMin;

        // x becomes the upper edge and xMin the lower edge of the plotted range: each starts at
        // the truncated mean and is widened to mean ± 4.5 std, rounded, and xMin is lowered
        // further to the data minimum. Example: mean 100, std 10, min 60 gives x = 145, xMin = 55.
        x = xMin = (int)(mean);
        int tmp = (int)Math.Round(mean + (stdev * 4.5f));
        if (x < tmp) x = tmp;
        tmp = (int)Math.Round(mean - (stdev * 4.5f));
        if (xMin > tmp) xMin = tmp;
        if (xMin > min)
        {
          xMin = (int)min;
        }

        int totalBuckets = numBuckets;
        float bucketSize = stdev / 3.0f;
        // The starting bucket width is a third of a std; if that needs more than 15 buckets, or
        // std is not positive, the range is split into 14 equal buckets. Example: 90 / 3.33 = 27
        // buckets, so bucketSize = 90 / 14 ≈ 6.43; std 0.1 around mean 100 gives x = xMin = 100
        // and keeps 16 buckets.
        if ((int)((x - xMin) / bucketSize) > (numBuckets - 1) || bucketSize <= 0.0f) // more than 16 buckets needed to cover range.
        {
          bucketSize = (x - xMin) / (numBuckets - 2.0f);
          totalBuckets = 14;
        }
        float offset = bucketSize / 2.0f;

        double[] buckets = new double[totalBuckets];
        float actualBucketSize;
        // Bucketize returns totalBuckets + 1 counts; the extra last slot holds values at or above
        // x.
        buckets = Bucketize(data, totalBuckets, xMin, x, out actualBucketSize);
        float xLabel = xMin;
        double[] xaxisValues = new double[numBuckets];
        // Sixteen labels are placed at xMin + i * bucketSize whatever totalBuckets is; a negative
        // label is the absolute value behind an escaped minus sign.
        for (int i = 0; i < numBuckets; i++)
        {
          xaxisValues[i] = xLabel;
          if (xLabel < 0)
          {
            xlabels[i] = string.Format(@"\-{0:F0}", Math.Abs(xLabel));
          }
          else
          {
            xlabels[i] = string.Format("{0:F0}", xLabel);
          }
          _chart.xAxis().addLabel(xLabel, xlabels[i]);
          xLabel += bucketSize;
        }

        BarLayer layer = _chart.addBarLayer(buckets, 0x4f81bd);
        layer.setBarGap(Chart.TouchBar);
        // Bars are spread evenly from xMin + offset to x + offset; in the 14-bucket case the 15
        // bars are one bucketSize apart, each centered between its lower label and the next.
        layer.setXData(xMin + offset, x + offset);

        // The axis spans 16 buckets, starting half a bucket before xMin.
        _chart.xAxis().setLinearScale(xMin - offset, xMin + (bucketSize * 16.0f) - offset, Chart.NoValue);

        var strMean = Program.RM.GetString("SPC_Adv_Mean"); //Mean
        Mark _meanLine = _chart.xAxis().addMark(mean, 0, strMean);
        _meanLine.setAlignment(Chart.TopRight);
        _meanLine.setLineWidth(2);

        int plus3Stddev = _chart.dashLineColor(0x4f81bd, Chart.DashLine);
        Mark _3stdLine = _chart.xAxis().addMark(mean + (stdev * 3.0f), plus3Stddev, "+3 std");
        _3stdLine.setAlignment(Chart.TopRight);
        _3stdLine.setLineWidth(2);
        Mark _neg3stdLine = _chart.xAxis().addMark(mean - (stdev * 3.0f), plus3Stddev, "-3 std");
        _neg3stdLine.setAlignment(Chart.TopRight);
        _neg3stdLine.setLineWidth(2);

        // The bell curve is fitted to the 16 label positions, not to the data; their mean is xMin
        // + 7.5 * bucketSize.
        ArrayMath meanArray = new ArrayMath(xaxisValues);
        double xMean = meanArray.avg();
        double xStdDev = meanArray.stdDev();

        int sampleSize = xaxisValues.Length;
        double[] xx = new double[sampleSize];
        double[] yy = new double[sampleSize];
        double calcVal = 0.0000000;
        // xx runs from xMean - 4 * xStdDev in 16 equal steps of 8 * xStdDev / 16, and yy below
        // holds the normal density at each point.
        xx[0] = xMean + -(4 * xStdDev);
        for (int i = 1; i < sampleSize; ++i)
        {
          calcVal = xx[i - 1] + (((xMean + ((4 * xStdDev)) - (xMean + -(4 * xStdDev))) / sampleSize));
          xx[i] = calcVal;
        }

        for (int i = 0; i < sampleSize; ++i)
        {
          double x0 = this.Normalize(xx[i], xMean, xStdDev);
          yy[i] = x0;
        }

        // With b = bucketSize, diff = (xMin + 7.5b) - (xMin + 9b) + 0.5b = -b, so each curve point
        // is drawn at xaxisValues[i] - b, one bucket left of its label.
        double diff = (xMean - xaxisValues[(sampleSize / 2) + 1]);
        diff = diff + (offset);
        double[] xx2 = new double[sampleSize];
        for (int i = 0; i < sampleSize; i++)
        {
          xx2[i] = xaxisValues[i] + diff;
        }
        SplineLayer splineLayer = _chart.addSplineLayer(yy, 0x100011BD);
        // Densities are far smaller than counts, so the curve uses the secondary y-axis, whose
        // labels are blanked.
        splineLayer.setUseYAxis2();
        splineLayer.setXData(xx2);
        _chart.yAxis2().setLabelFormat("");

        string NumberOfSamplesTitle = Program.RM.GetString("Hst_NumSamples");
        _chart.yAxis().setTitle(NumberOfSamplesTitle).setFontAngle(90, false);
        // A minimum tick step of 1 keeps the count axis on whole numbers.
        _chart.yAxis().setMinTickInc(1.0);
        _chart.yAxis().setWidth(2);

        string xAxisTitle = _xAxisTitle;
        if (!string.IsNullOrEmpty(RangeUnits))
          xAxisTitle += " (" + RangeUnits + ")";
        ChartDirector.TextBox xAxisTitleTextbox = _chart.xAxis().setTitle(xAxisTitle);
        xAxisTitleTextbox.setFontStyle("bold");
        xAxisTitleTextbox.setFontSize(10);
        _chart.xAxis().setWidth(2);

        _chartViewer.Image = _chart.makeImage();

        return true;
      }
      catch (Exception)
      {
        // Any exception while building or rendering the chart is reported through CfmMessages and
        // ends in a false return.
        CfmMessages.ChartInitializationError();
      }

      return false;
    }

    /// <summary>
    /// creates X Y coordinates of Normalized Bell Curve
    /// </summary>
    /// <param name="bellX">Is the x axis value from the histogram that we want to correspond with the bell curve.</param>
    /// <param name="peakMean">Mean of the bell curve.</param>
    /// <param name="peakStd">Standard deviation of the bell curve.</param>
    private double Normalize(double bellX, double peakMean, double peakStd)
    {
      double bellY;

      // Evaluates 1 / (sqrt(2π)·σ) · exp(-(x - μ)² / (2σ²)); at x = μ with σ = 1 this is about
      // 0.3989, and a σ of 0 yields infinity or NaN rather than an exception.
      double x1 = Math.Sqrt(2 * Math.PI) * peakStd;
      x1 = 1 / x1;
      x1 *= Math.Exp(-Math.Pow(bellX - peakMean, 2) / (2 * (Math.Pow(peakStd, 2))));
      bellY = x1;

      return bellY;
    }

    /// <summary>
    /// The slot index is (d - min) / bucketSize truncated, clamped to 0 below and to the extra last
    /// slot at or above max. Example: min 0, max 10, 5 buckets gives width 2; 3.9 goes to slot 1,
    /// 10 to slot 5, -1 to slot 0. When max equals min, every value lands in slot 0.
    /// </summary>
    public static double[] Bucketize(double[] data, int totalBuckets, float min, float max, out float bucketSize)
    {
      double[] buckets = new double[totalBuckets + 1];

      bucketSize = (max - min) / totalBuckets;

      // Go through all values in the dataset and put them into the (N)th bucket.
      foreach (double d in data)
      {
        int bucket = 0;
        if (bucketSize > 0.0f)
        {
          bucket = (int)((d - min) / bucketSize);
          if (bucket >= totalBuckets)
          {
            bucket = totalBuckets;
          }
          else if (bucket < 0)
          {
            bucket = 0;
          }
        }
        buckets[bucket]++;
      }
      return buckets;
    }

    /// <summary>
    /// isPeakData selects the peak fields, with a localized title plus RangeUnits; otherwise the
    /// CDA-E fields are shown under a fixed title. Peak min and max show no decimals, CDA-E ones
    /// show one, and the total is pass plus fail.
    /// </summary>
    internal void UpdateStatsPanel(SpcStatistics _spcStats, bool isPeakData)
    {
      _lblFail.Text = _spcStats.TotalFail.ToString();
      _lblPass.Text = _spcStats.TotalPass.ToString();
      _lblSum.Text = (_spcStats.TotalPass + _spcStats.TotalFail).ToString();
      _lblScrap.Text = string.Format("{0:F1}%", _spcStats.Scrap);

      if (isPeakData)
      {
        _lblTitle.Text = Program.RM.GetString("Hst_TitlePeak") + " (" + RangeUnits + ")";
        _lblMaxVal.Text = string.Format("{0:F0}", _spcStats.MaxPeak);
        _lblMinVal.Text = string.Format("{0:F0}", _spcStats.MinPeak);
        _lblMeanVal.Text = string.Format("{0:F1}", _spcStats.MeanPeak);
        _lblStdVal.Text = string.Format("{0:F1}", _spcStats.SigmaPeak);
        _lblCpVal.Text = string.Format("{0:F1}", _spcStats.CpPeak);
        _lblCpkVal.Text = string.Format("{0:F1}", _spcStats.CpkPeak);
      }
      else
      {
        _lblTitle.Text = @"CDA-E";
        _lblMaxVal.Text = string.Format("{0:F1}", _spcStats.MaxCdaE);
        _lblMinVal.Text = string.Format("{0:F1}", _spcStats.MinCdaE);
        _lblMeanVal.Text = string.Format("{0:F1}", _spcStats.MeanCdaE);
        _lblStdVal.Text = string.Format("{0:F1}", _spcStats.SigmaCdaE);
        _lblCpVal.Text = string.Format("{0:F1}", _spcStats.CpCdaE);
        _lblCpkVal.Text = string.Format("{0:F1}", _spcStats.CpkCdaE);
      }
    }

    protected override void Dispose(bool disposing)
    {
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    /// <summary>
    /// The chart viewer fills the left side and stretches with the form, while the statistics panel
    /// is anchored to the right edge. The close button is also the form's CancelButton, so Esc
    /// closes the form as well as a click routed to OnClose.
    /// </summary>
    private void InitializeComponent()
    {
      ComponentResourceManager resources = new ComponentResourceManager(typeof(FormHistogram));
      this._lblScrap = new Label();
      this._lblSum = new Label();
      this._lblFail = new Label();
      this._lblPass = new Label();
      this.pictureBox4 = new PictureBox();
      this.pictureBox3 = new PictureBox();
      this.pictureBox2 = new PictureBox();
      this.pictureBox1 = new PictureBox();
      this._lblCpkVal = new Label();
      this._lblCpVal = new Label();
      this._lblCpk = new Label();
      this._lblCp = new Label();
      this._lblStdVal = new Label();
      this._lblMeanVal = new Label();
      this._lblStd = new Label();
      this._lblMean = new Label();
      this._lblMaxVal = new Label();
      this._lblMax = new Label();
      this._lblMinVal = new Label();
      this._lblMin = new Label();
      this._lblTitle = new Label();
      this.panel1 = new Panel();
      this._cmdClose = new Button();
      this._chartViewer = new WinChartViewer();
      ((ISupportInitialize)(this.pictureBox4)).BeginInit();
      ((ISupportInitialize)(this.pictureBox3)).BeginInit();
      ((ISupportInitialize)(this.pictureBox2)).BeginInit();
      ((ISupportInitialize)(this.pictureBox1)).BeginInit();
      this.panel1.SuspendLayout();
      ((ISupportInitialize)(this._chartViewer)).BeginInit();
      this.SuspendLayout();
      // 
      // _lblScrap
      // 
      this._lblScrap.AutoSize = true;
      this._lblScrap.Font = new Font("Trebuchet MS", 14.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
      this._lblScrap.ForeColor = Color.Red;
      this._lblScrap.Location = new Point(64, 167);
      this._lblScrap.Name = "_lblScrap";
      this._lblScrap.Size = new Size(52, 24);
      this._lblScrap.TabIndex = 6;
      this._lblScrap.Text = "0.0%";
      // 
      // _lblSum
      // 
      this._lblSum.AutoSize = true;
      this._lblSum.Font = new Font("Trebuchet MS", 14.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
      this._lblSum.Location = new Point(64, 119);
      this._lblSum.Name = "_lblSum";
      this._lblSum.Size = new Size(21, 24);
      this._lblSum.TabIndex = 7;
      this._lblSum.Text = "0";
      // 
      // _lblFail
      // 
      this._lblFail.AutoSize = true;
      this._lblFail.Font = new Font("Trebuchet MS", 14.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
      this._lblFail.Location = new Point(64, 71);
      this._lblFail.Name = "_lblFail";
      this._lblFail.Size = new Size(21, 24);
      this._lblFail.TabIndex = 8;
      this._lblFail.Text = "0";
      // 
      // _lblPass
      // 
      this._lblPass.AutoSize = true;
      this._lblPass.Font = new Font("Trebuchet MS", 14.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
      this._lblPass.Location = new Point(64, 23);
      this._lblPass.Name = "_lblPass";
      this._lblPass.Size = new Size(21, 24);
      this._lblPass.TabIndex = 9;
      this._lblPass.Text = "0";
      // 
      // pictureBox4
      // 
      this.pictureBox4.Image = Properties.Resources.Scrap;
      this.pictureBox4.Location = new Point(18, 157);
      this.pictureBox4.Margin = new Padding(3, 4, 3, 4);
      this.pictureBox4.Name = "pictureBox4";
      this.pictureBox4.Size = new Size(40, 40);
      this.pictureBox4.SizeMode = PictureBoxSizeMode.Zoom;
      this.pictureBox4.TabIndex = 2;
      this.pictureBox4.TabStop = false;
      // 
      // pictureBox3
      // 
      this.pictureBox3.Image = Properties.Resources.ProdTot;
      this.pictureBox3.Location = new Point(18, 109);
      this.pictureBox3.Margin = new Padding(3, 4, 3, 4);
      this.pictureBox3.Name = "pictureBox3";
      this.pictureBox3.Size = new Size(40, 40);
      this.pictureBox3.SizeMode = PictureBoxSizeMode.Zoom;
      this.pictureBox3.TabIndex = 3;
      this.pictureBox3.TabStop = false;
      // 
      // pictureBox2
      // 
      this.pictureBox2.Image = Properties.Resources.ProdFail;
      this.pictureBox2.Location = new Point(18, 61);
      this.pictureBox2.Margin = new Padding(3, 4, 3, 4);
      this.pictureBox2.Name = "pictureBox2";
      this.pictureBox2.Size = new Size(40, 40);
      this.pictureBox2.SizeMode = PictureBoxSizeMode.Zoom;
      this.pictureBox2.TabIndex = 4;
      this.pictureBox2.TabStop = false;
      // 
      // pictureBox1
      // 
      this.pictureBox1.Image = Properties.Resources.ProdPass;
      this.pictureBox1.Location = new Point(18, 13);
      this.pictureBox1.Margin = new Padding(3, 4, 3, 4);
      this.pictureBox1.Name = "pictureBox1";
      this.pictureBox1.Size = new Size(40, 40);
      this.pictureBox1.SizeMode = PictureBoxSizeMode.Zoom;
      this.pictureBox1.TabIndex = 5;
      this.pictureBox1.TabStop = false;
      // 
      // _lblCpkVal
      // 
      this._lblCpkVal.AutoSize = true;
      this._lblCpkVal.Font = new Font("Trebuchet MS", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
      this._lblCpkVal.Location = new Point(97, 371);
      this._lblCpkVal.Name = "_lblCpkVal";
      this._lblCpkVal.Size = new Size(18, 22);
      this._lblCpkVal.TabIndex = 10;
      this._lblCpkVal.Text = "0";
      // 
      // _lblCpVal
      // 
      this._lblCpVal.AutoSize = true;
      this._lblCpVal.Font = new Font("Trebuchet MS", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
      this._lblCpVal.Location = new Point(97, 349);
      this._lblCpVal.Name = "_lblCpVal";
      this._lblCpVal.Size = new Size(18, 22);
      this._lblCpVal.TabIndex = 11;
      this._lblCpVal.Text = "0";
      // 
      // _lblCpk
      // 
      this._lblCpk.AutoSize = true;
      this._lblCpk.Font = new Font("Trebuchet MS", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
      this._lblCpk.Location = new Point(11, 371);
      this._lblCpk.Name = "_lblCpk";
      this._lblCpk.Size = new Size(43, 22);
      this._lblCpk.TabIndex = 12;
      this._lblCpk.Text = "Cpk:";
      // 
      // _lblCp
      // 
      this._lblCp.AutoSize = true;
      this._lblCp.Font = new Font("Trebuchet MS", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
      this._lblCp.Location = new Point(11, 349);
      this._lblCp.Name = "_lblCp";
      this._lblCp.Size = new Size(35, 22);
      this._lblCp.TabIndex = 13;
      this._lblCp.Text = "Cp:";
      // 
      // _lblStdVal
      // 
      this._lblStdVal.AutoSize = true;
      this._lblStdVal.Font = new Font("Trebuchet MS", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
      this._lblStdVal.Location = new Point(97, 327);
      this._lblStdVal.Name = "_lblStdVal";
      this._lblStdVal.Size = new Size(18, 22);
      this._lblStdVal.TabIndex = 14;
      this._lblStdVal.Text = "0";
      // 
      // _lblMeanVal
      // 
      this._lblMeanVal.AutoSize = true;
      this._lblMeanVal.Font = new Font("Trebuchet MS", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
      this._lblMeanVal.Location = new Point(97, 305);
      this._lblMeanVal.Name = "_lblMeanVal";
      this._lblMeanVal.Size = new Size(18, 22);
      this._lblMeanVal.TabIndex = 15;
      this._lblMeanVal.Text = "0";
      // 
      // _lblStd
      // 
      this._lblStd.AutoSize = true;
      this._lblStd.Font = new Font("Trebuchet MS", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
      this._lblStd.Location = new Point(11, 327);
      this._lblStd.Name = "_lblStd";
      this._lblStd.Size = new Size(78, 22);
      this._lblStd.TabIndex = 16;
      this._lblStd.Text = "Std. Dev:";
      // 
      // _lblMean
      // 
      this._lblMean.AutoSize = true;
      this._lblMean.Font = new Font("Trebuchet MS", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
      this._lblMean.Location = new Point(11, 305);
      this._lblMean.Name = "_lblMean";
      this._lblMean.Size = new Size(52, 22);
      this._lblMean.TabIndex = 17;
      this._lblMean.Text = "Mean:";
      // 
      // _lblMaxVal
      // 
      this._lblMaxVal.AutoSize = true;
      this._lblMaxVal.Font = new Font("Trebuchet MS", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
      this._lblMaxVal.Location = new Point(97, 283);
      this._lblMaxVal.Name = "_lblMaxVal";
      this._lblMaxVal.Size = new Size(18, 22);
      this._lblMaxVal.TabIndex = 18;
      this._lblMaxVal.Text = "0";
      // 
      // _lblMax
      // 
      this._lblMax.AutoSize = true;
      this._lblMax.Font = new Font("Trebuchet MS", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
      this._lblMax.Location = new Point(11, 283);
      this._lblMax.Name = "_lblMax";
      this._lblMax.Size = new Size(43, 22);
      this._lblMax.TabIndex = 19;
      this._lblMax.Text = "Max:";
      // 
      // _lblMinVal
      // 
      this._lblMinVal.AutoSize = true;
      this._lblMinVal.Font = new Font("Trebuchet MS", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
      this._lblMinVal.Location = new Point(97, 261);
      this._lblMinVal.Name = "_lblMinVal";
      this._lblMinVal.Size = new Size(18, 22);
      this._lblMinVal.TabIndex = 20;
      this._lblMinVal.Text = "0";
      // 
      // _lblMin
      // 
      this._lblMin.AutoSize = true;
      this._lblMin.Font = new Font("Trebuchet MS", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
      this._lblMin.Location = new Point(11, 261);
      this._lblMin.Name = "_lblMin";
      this._lblMin.Size = new Size(40, 22);
      this._lblMin.TabIndex = 21;
      this._lblMin.Text = "Min:";
      // 
      // _lblTitle
      // 
      this._lblTitle.AutoSize = true;
      this._lblTitle.Font = new Font("Trebuchet MS", 15.75F, FontStyle.Bold | FontStyle.Underline, GraphicsUnit.Point, ((byte)(0)));
      this._lblTitle.Location = new Point(10, 221);
      this._lblTitle.Name = "_lblTitle";
      this._lblTitle.Size = new Size(56, 27);
      this._lblTitle.TabIndex = 22;
      this._lblTitle.Text = "Title";
      // 
      // panel1
      // 
      this.panel1.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Right;
      this.panel1.BorderStyle = BorderStyle.FixedSingle;
      this.panel1.Controls.Add(this._cmdClose);
      this.panel1.Controls.Add(this.pictureBox1);
      this.panel1.Controls.Add(this._lblTitle);
      this.panel1.Controls.Add(this._lblCpkVal);
      this.panel1.Controls.Add(this._lblMinVal);
      this.panel1.Controls.Add(this.pictureBox2);
      this.panel1.Controls.Add(this._lblMax);
      this.panel1.Controls.Add(this._lblCpVal);
      this.panel1.Controls.Add(this._lblMin);
      this.panel1.Controls.Add(this.pictureBox3);
      this.panel1.Controls.Add(this._lblMaxVal);
      this.panel1.Controls.Add(this._lblCpk);
      this.panel1.Controls.Add(this._lblMean);
      this.panel1.Controls.Add(this.pictureBox4);
      this.panel1.Controls.Add(this._lblScrap);
      this.panel1.Controls.Add(this._lblCp);
      this.panel1.Controls.Add(this._lblStd);
      this.panel1.Controls.Add(this._lblPass);
      this.panel1.Controls.Add(this._lblSum);
      this.panel1.Controls.Add(this._lblStdVal);
      this.panel1.Controls.Add(this._lblMeanVal);
      this.panel1.Controls.Add(this._lblFail);
      this.panel1.Location = new Point(771, 47);
      this.panel1.MinimumSize = new Size(187, 455);
      this.panel1.Name = "panel1";
      this.panel1.Size = new Size(190, 455);
      this.panel1.TabIndex = 3;
      // 
      // _cmdClose
      // 
      this._cmdClose.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
      this._cmdClose.Cursor = Cursors.Hand;
      this._cmdClose.DialogResult = DialogResult.Cancel;
      this._cmdClose.FlatAppearance.BorderSize = 0;
      this._cmdClose.FlatAppearance.MouseOverBackColor = Color.Transparent;
      this._cmdClose.FlatStyle = FlatStyle.Flat;
      this._cmdClose.Image = Properties.Resources.Close48;
      this._cmdClose.Location = new Point(121, 397);
      this._cmdClose.Margin = new Padding(3, 4, 3, 4);
      this._cmdClose.Name = "_cmdClose";
      this._cmdClose.Size = new Size(64, 52);
      this._cmdClose.TabIndex = 23;
      this._cmdClose.UseVisualStyleBackColor = false;
      this._cmdClose.Click += new EventHandler(this.OnClose);
      // 
      // _chartViewer
      // 
      this._chartViewer.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
      this._chartViewer.Location = new Point(46, 47);
      this._chartViewer.Name = "_chartViewer";
      this._chartViewer.Size = new Size(706, 452);
      this._chartViewer.TabIndex = 4;
      this._chartViewer.TabStop = false;
      // 
      // FormHistogram
      // 
      this.AutoScaleDimensions = new SizeF(6F, 13F);
      this.AutoScaleMode = AutoScaleMode.Font;
      this.AutoScroll = true;
      this.BackColor = Color.White;
      this.CancelButton = this._cmdClose;
      this.ClientSize = new Size(973, 540);
      this.Controls.Add(this._chartViewer);
      this.Controls.Add(this.panel1);
      this.Icon = ((Icon)(resources.GetObject("$this.Icon")));
      this.Name = "FormHistogram";
      this.Text = "Histogram";
      ((ISupportInitialize)(this.pictureBox4)).EndInit();
      ((ISupportInitialize)(this.pictureBox3)).EndInit();
      ((ISupportInitialize)(this.pictureBox2)).EndInit();
      ((ISupportInitialize)(this.pictureBox1)).EndInit();
      this.panel1.ResumeLayout(false);
      this.panel1.PerformLayout();
      ((ISupportInitialize)(this._chartViewer)).EndInit();
      this.ResumeLayout(false);
    }
  }
}
