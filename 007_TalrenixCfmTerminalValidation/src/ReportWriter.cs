/*
 * Builds a landscape Letter PDF validation report with PdfSharp, one page per loop pass in
 * CreateReport. Every page gets the same framed layout: a three-column header of device, cable and
 * machine data, a footer with date, page count and signature line, and two logo bars under the
 * frame. The page index chooses the body: title text with a summary image, four chart pages each
 * with a legend, and a page of channel parameters. Images are read from the path properties and
 * skipped when missing. Layout fields are shared state that InitializeBoundaries and the
 * Init...PositionSize methods rewrite before each page or image is drawn, so call order matters.
 */
using System;
using System.Drawing;
using System.IO;

using PdfSharp;
using PdfSharp.Drawing;
using PdfSharp.Pdf;

using Transitions;

using Talrenix.Cfm.Library;
using Talrenix.Cfm.Protocol;

namespace Talrenix.Cfm.TerminalValidation
{
  /// <summary>
  /// Holds one set of layout fields that is reused for every page. CreateReport is the public entry
  /// point, and the image path properties must be set before calling it for those images to appear.
  /// </summary>
  public class ReportWriter : IDisposable
  {
    /// <summary>
    /// Gap in points used as the title-page title height, as the left indent of parameter rows and
    /// as the offset of several images from the border or header.
    /// </summary>
    private const Single PAGE_MARGIN = 20f;
    /// <summary>
    /// Header band depth below the border top; InitializeBoundaries adds it to get _headerBottom,
    /// and the title page also reuses it as the 70-point gap between its text groups.
    /// </summary>
    private const Single HEADER_HEIGHT = 70f;
    /// <summary>
    /// Footer band depth above the border bottom; it sets _footerTop and the height of the footer
    /// text rectangle.
    /// </summary>
    private const Single FOOTER_HEIGHT = 25f;

    /// <summary>
    /// Whole page in integer points; the header dividers are placed at one third and two thirds of
    /// its width.
    /// </summary>
    private Rectangle _recPage;
    /// <summary>
    /// Framed area inset 20 points from the left, top and right, with 60 points left under it for
    /// the logo bars. For a page 792 by 612 this is (20, 20, 752, 532), so Right is 772 and Bottom
    /// is 552.
    /// </summary>
    private Rectangle _recBoarder;
    /// <summary>
    /// Border top + 70 (90 in the example above) and border bottom − 25 (527); both are recomputed
    /// for each page by InitializeBoundaries.
    /// </summary>
    private Single _headerBottom;
    private Single _footerTop;

    /// <summary>
    /// Source of all header, footer and title-page text; AddHeaderFooterData skips all of its text
    /// when this is null.
    /// </summary>
    private Validation.Information _applicationInfo;
    /// <summary>
    /// Values for the parameter page; AddCfmChannelParameters draws nothing when this is null.
    /// </summary>
    private IChannelSettings _channelSettings;
    private bool _isDataOptimzed;
    /// <summary>
    /// Fonts are built once per writer and shared by every page, all in the Trebuchet family at
    /// sizes 8 to 14.
    /// </summary>
    private XFont _font8Regular = new XFont("Trebuchet", 8, XFontStyle.Regular);
    private XFont _font10Regular = new XFont("Trebuchet", 10, XFontStyle.Regular);
    private XFont _font10Bold = new XFont("Trebuchet", 10, XFontStyle.Bold);
    private XFont _font12Bold = new XFont("Trebuchet", 12, XFontStyle.Bold);
    private XFont _font14Bold = new XFont("Trebuchet", 14, XFontStyle.Bold);
    /// <summary>
    /// Colour used for the frame, the header dividers and both horizontal rules.
    /// </summary>
    private XColor _colorBoarder = XColor.FromKnownColor(XKnownColor.Black);

    // Image Data

    private Point _imageLocPeakDistChart = new Point(30, 130);
    /// <summary>
    /// These positions and sizes are defaults; before CreateReport draws an image it calls the
    /// matching Init...PositionSize method, which overwrites them from the current page layout.
    /// </summary>
    private Size _imageSizePeakDistChart = new Size(500, 400);
    private Point _imageLocPeakScatterChart = new Point(30, 130);
    private Size _imageSizePeakScatterChart = new Size(1000, 400);
    private Point _imageLocCdaDistChart = new Point(30, 130);
    private Size _imageSizeCdaDistChart = new Size(500, 400);
    private Point _imageLocCdaScatterChart = new Point(30, 130);
    private Size _imageSizeCdaScatterChart = new Size(1000, 400);
    private Point _imageLocLegendPeak = new Point(30, 130);
    private Size _imageSizeLegendPeak = new Size(500, 400);
    private Point _imageLocLegendCda = new Point(30, 130);
    private Size _imageSizeLegendCda = new Size(500, 400);
    private Point _imageLocLegendCdaScatter = new Point(30, 130);
    private Size _imageSizeLegendCdaScatter = new Size(500, 400);
    private Point _imageLocLegendPeakScatter = new Point(30, 130);
    private Size _imageSizeLegendPeakScatter = new Size(500, 400);
    private Point _imageLocLogo = new Point(20, 130);
    private Size _imageSizeLogo = new Size(200, 400);
    private Point _imageLocLogo2 = new Point(20, 130);
    private Size _imageSizeLogo2 = new Size(200, 400);
    private Point _imageLocLogoBarLeft = new Point(20, 130);
    private Size _imageSizeLogoBarLeft = new Size(100, 400);
    private Point _imageLocLogoBarRight = new Point(20, 130);
    private Size _imageSizeLogoBarRight = new Size(100, 400);
    private Point _imageLocAppInfo = new Point(30, 130);
    private Size _imageSizeAppInfo = new Size(400, 500);
    private Point _imageLocResultSum = new Point(30, 130);
    private Size _imageSizeResultSum = new Size(400, 500);

    #region Event Declarations

    public event EventHandler DocumentSaved;

    #endregion

    #region Properties

    /// <summary>
    /// Paths to image files; a null, empty or non-existent path makes AddGraphicImage leave that
    /// image out instead of failing.
    /// </summary>
    public String ImageFilePeakChartDist { get; set; }
    public String ImageFilePeakChartScatter { get; set; }
    public String ImageFileCdaChartDist { get; set; }
    public String ImageFileCdaChartScatter { get; set; }
    public String ImageFileLegendPeak { get; set; }
    public String ImageFileLegendCda { get; set; }
    public String ImageFileLegendCdaScatter { get; set; }
    public String ImageFileLegendPeakScatter { get; set; }
    public String ImageFileLogo { get; set; }
    public String ImageFileLogo2 { get; set; }
    public String ImageFileLogoBarLeft { get; set; }
    public String ImageFileLogoBarRight { get; set; }
    public String ImageFileAppInfo { get; set; }
    public String ImageFileResultSum { get; set; }

    #endregion

    #region Constructors

    /// <summary>
    /// Only stores its arguments; nothing is drawn until CreateReport runs.
    /// </summary>
    public ReportWriter(Validation.Information applicationInfo, IChannelSettings channelSettings, bool isDataOptimzed = false)
    {
      _applicationInfo = applicationInfo;
      _channelSettings = channelSettings;
      _isDataOptimzed = isDataOptimzed;
    }

    public void Dispose()
    {
    }

    #endregion

    #region Public Functions

    /// <summary>
    /// Draws numPages pages and saves them to filePath, returning true only after the save
    /// completes. Any exception from drawing, image loading or saving is caught, stored in err and
    /// reported as false; err is null on success.
    /// </summary>
    public Boolean CreateReport(String filePath, Int32 numPages, out Exception err)
    {
      err = null;

      try
      {
        using (PdfDocument document = new PdfDocument())
        {
          // The index i selects the page body in the switch below. Indices 0 to 5 have content, so
          // with numPages = 8 the seventh and eighth pages carry only the frame, header, footer
          // and logo bars. The footer shows i + 1 of numPages.
          for (Int32 i = 0; i < numPages; i++)
          {
            PdfPage currPage = document.AddPage();
            currPage.Size = PageSize.Letter;
            currPage.Orientation = PageOrientation.Landscape;

            // Replace discards any content the page already has; the page is new here, so drawing
            // starts on a blank page.
            XGraphics graph = XGraphics.FromPdfPage(currPage, XGraphicsPdfPageOptions.Replace);

            // Must run first: the frame, header, footer and every Init...PositionSize method read
            // the _recPage, _recBoarder, _headerBottom and _footerTop values computed here.
            InitializeBoundaries(currPage);
            CreateBoarder(graph);
            CreateHeaderFooter(graph);

            AddHeaderFooterData(graph, i + 1, numPages);

            // Logo bars are drawn with stretch off, so the computed size is not applied; each
            // image keeps its own dimensions and is placed by its top-left point just below the
            // frame.
            InitLogoBarLeftPositionSize();
            AddGraphicImage(graph, ImageFileLogoBarLeft, _imageLocLogoBarLeft, _imageSizeLogoBarLeft, false);

            InitLogoBarRightPositionSize();
            AddGraphicImage(graph, ImageFileLogoBarRight, _imageLocLogoBarRight, _imageSizeLogoBarRight, false);

            switch (i)
            {
              // Title page: a centred text column in the left 40% of the border, and the result
              // summary image starting at that 40% line.
              case 0:
                InsertReportTitlePageInformation(graph);

                // Add Summary Result

                InitResultsSumPositionSize();
                // Stretched into 400 × 380 points at (border left + 40% of width, header bottom +
                // 20), which is (320, 110) with the example border.
                AddGraphicImage(graph, ImageFileResultSum, _imageLocResultSum, _imageSizeResultSum, true);

                break;

              // Each chart page puts the chart at (border left + 5, header bottom + 40) as 500 ×
              // 380 and its 200 × 300 legend flush to the chart's right edge, 40 points lower. The
              // chart's Init call has to come first because the legend position is computed from
              // the chart fields.
              case 1:

                // Add CDA Dist Chart

                InitChartCdaDistPositionSize();
                AddGraphicImage(graph, ImageFileCdaChartDist, _imageLocCdaDistChart, _imageSizeCdaDistChart);

                // Add CDA Legend

                InitLegendCdaPositionSize();
                AddGraphicImage(graph, ImageFileLegendCda, _imageLocLegendCda, _imageSizeLegendCda);

                break;

              // Same layout as the previous page, using the CDA scatter chart and its legend.
              case 2:

                // Add CDA Scatter Chart

                InitChartCdaScatterPositionSize();
                AddGraphicImage(graph, ImageFileCdaChartScatter, _imageLocCdaScatterChart, _imageSizeCdaScatterChart);

                // Add CDA Scatter Legend

                InitLegendCdaScatterPositionSize();
                AddGraphicImage(graph, ImageFileLegendCdaScatter, _imageLocLegendCdaScatter, _imageSizeLegendCdaScatter);

                break;

              // Same chart-and-legend layout, using the peak distribution images.
              case 3:

                // Add Dist Peak Chart

                InitChartPeakDistPositionSize();
                AddGraphicImage(graph, ImageFilePeakChartDist, _imageLocPeakDistChart, _imageSizePeakDistChart);

                // Add Dist Legend

                InitLegendPeakPositionSize();
                AddGraphicImage(graph, ImageFileLegendPeak, _imageLocLegendPeak, _imageSizeLegendPeak);

                break;

              // Same chart-and-legend layout, using the peak scatter images.
              case 4:

                // Add Scatter Peak Chart

                InitChartPeakScatterPositionSize();
                AddGraphicImage(graph, ImageFilePeakChartScatter, _imageLocPeakScatterChart, _imageSizePeakScatterChart);

                // Add Scatter Legend

                InitLegendPeakScatterPositionSize();
                AddGraphicImage(graph, ImageFileLegendPeakScatter, _imageLocLegendPeakScatter, _imageSizeLegendPeakScatter);

                break;

              // Text only: the channel settings laid out in four blocks.
              case 5:

                // Add Channel Settings

                AddCfmChannelParameters(graph);

                break;
            }
          }

          // Writes the PDF to disk; a failure here also ends in the catch and returns false.
          document.Save(filePath);
          document.Close();
          document.Dispose();
        }

        return true;
      }
      catch (Exception exc)
      {
        err = exc;
      }

      return false;
    }

    #endregion

    #region Private Functions

    /// <summary>
    /// Draws the title-page column: a title row, who ran the test, the company and plant, and two
    /// program versions. Each rectangle is placed from the previous one's Bottom, so a row's offset
    /// is the gap added to that Bottom; all text is centred in a box 40% of the border width.
    /// </summary>
    private void InsertReportTitlePageInformation(XGraphics graph)
    {
      // With the example border this first box is at x 20, y 145 (90 + 55), 300.8 wide and 20
      // high.
      var recLeft1 = new RectangleF(_recBoarder.Left, _headerBottom + 55, _recBoarder.Width * .4f, PAGE_MARGIN);
      var rowMsg = String.Format("CrimpAbility {0}", CfmOps.RM.GetString("tmv_TermValidReport"));
      graph.DrawString(rowMsg, _font14Bold, XBrushes.Black, recLeft1, XStringFormats.Center);

      // A 20-point gap after the title, then 10-high rows 10 points apart: the tester label at 185
      // and the name at 205 in the example.
      recLeft1 = new RectangleF(recLeft1.Left, recLeft1.Bottom + PAGE_MARGIN, recLeft1.Width, 10);
      rowMsg = String.Format("{0}:", CfmOps.RM.GetString("tmv_TestBy"));
      graph.DrawString(rowMsg, _font10Bold, XBrushes.Black, recLeft1, XStringFormats.Center);

      recLeft1 = new RectangleF(recLeft1.Left, recLeft1.Bottom + 10, recLeft1.Width, 10);
      rowMsg = String.Format("{0}", _applicationInfo.PerformedBy);
      graph.DrawString(rowMsg, _font10Bold, XBrushes.Black, recLeft1, XStringFormats.Center);

      // HEADER_HEIGHT serves here only as a 70-point gap between groups, so the location label
      // lands at 285 in the example, followed by company and plant at 305 and 325.
      recLeft1 = new RectangleF(recLeft1.Left, recLeft1.Bottom + HEADER_HEIGHT, recLeft1.Width, 10);
      rowMsg = String.Format("{0}:", CfmOps.RM.GetString("tmv_TestLocation"));
      graph.DrawString(rowMsg, _font10Bold, XBrushes.Black, recLeft1, XStringFormats.Center);

      recLeft1 = new RectangleF(recLeft1.Left, recLeft1.Bottom + 10, recLeft1.Width, 10);
      graph.DrawString(_applicationInfo.CompanyName, _font10Bold, XBrushes.Black, recLeft1, XStringFormats.Center);

      recLeft1 = new RectangleF(recLeft1.Left, recLeft1.Bottom + 10, recLeft1.Width, 10);
      graph.DrawString(_applicationInfo.PlantLocation, _font10Bold, XBrushes.Black, recLeft1, XStringFormats.Center);

      recLeft1 = new RectangleF(recLeft1.Left, recLeft1.Bottom + HEADER_HEIGHT, recLeft1.Width, 10);
      rowMsg = String.Format("CrimpAbility ver. {0}", _applicationInfo.CFM_ValidationVer);
      graph.DrawString(rowMsg, _font10Bold, XBrushes.Black, recLeft1, XStringFormats.Center);

      // The second product name is a literal label; the version printed with it is
      // CFM_SoftwareVer, the same field the header shows for devices that are not CPM5000.
      var temp = "ForceView3";
      recLeft1 = new RectangleF(recLeft1.Left, recLeft1.Bottom + 10, recLeft1.Width, 10);
      rowMsg = String.Format("{0} ver. {1}", temp, _applicationInfo.CFM_SoftwareVer);
      graph.DrawString(rowMsg, _font10Bold, XBrushes.Black, recLeft1, XStringFormats.Center);
    }

    /// <summary>
    /// Loads an image file and draws it with its top-left corner at location. With stretch true it
    /// is scaled into the size box; with stretch false the size is ignored and the image keeps its
    /// own dimensions. Errors while reading or decoding are not caught here and reach
    /// CreateReport's catch.
    /// </summary>
    private void AddGraphicImage(XGraphics graph, String imageFile, Point location, Size size, bool stretch = true)
    {
      if (String.IsNullOrEmpty(imageFile))
        return;

      if (File.Exists(imageFile) == false)
        return;

      // The whole file is read into a byte array and copied to a MemoryStream, so the image is
      // decoded from memory rather than from the file stream.
      var dataLen = new System.IO.FileInfo(imageFile).Length;
      var data = new Byte[dataLen];

      using (System.IO.MemoryStream stream = new System.IO.MemoryStream())
      {
        using (System.IO.FileStream fs = new System.IO.FileStream(imageFile, System.IO.FileMode.Open, System.IO.FileAccess.Read))
        {
          fs.Read(data, 0, (Int32)dataLen);
          stream.Write(data, 0, (Int32)dataLen);
          // Rewinds after writing; without it FromStream would begin reading at the end of the
          // stream and find no data.
          stream.Position = 0;

          using (XImage img = XImage.FromStream(stream))
          {
            // This rectangle only carries location and size as the destination on the page; it
            // does not crop the source image.
            Rectangle recSrc = new Rectangle(location, size);
            if (stretch == true)
            {
              graph.DrawImage(img, recSrc);
            }
            else
            {
              graph.DrawImage(img, recSrc.X, recSrc.Y);
            }
          }
        }
      }
    }

    /// <summary>
    /// Recomputes the page-wide layout from the given page; all later drawing and positioning on
    /// that page depend on the four fields set here.
    /// </summary>
    private void InitializeBoundaries(PdfPage pdfPage)
    {
      // Page Boundary

      _recPage = new Rectangle(0, 0, (Int32)pdfPage.Width.Point, (Int32)pdfPage.Height);

      // Boarder

      _recBoarder = new Rectangle(20, 20, (Int32)(pdfPage.Width.Point - 40), (Int32)(pdfPage.Height.Point - 80));

      // Header/Footer

      _headerBottom = (Single)(_recBoarder.Top + HEADER_HEIGHT);
      // The header band runs from border top to _headerBottom and the footer band from _footerTop
      // to border bottom, both inside the frame.
      _footerTop = (Single)(_recBoarder.Bottom - FOOTER_HEIGHT);
    }

    /// <summary>
    /// Logo slot 20 points in from the border and 10 below the footer rule, 100 × 50; (40, 537)
    /// with the example layout.
    /// </summary>
    private void InitLogoPositionSize()
    {
      _imageLocLogo = new Point((Int32)(_recBoarder.Left + PAGE_MARGIN), (Int32)(_footerTop + 10));
      _imageSizeLogo = new Size(100, 50);
    }

    /// <summary>
    /// Centres the slot in the middle header cell with 30 points spare on each side: for a 792-wide
    /// page the cell runs from 264 to 528, giving (294, 27) and 204 × 15. The divisions are on an
    /// integer width and truncate before becoming Single.
    /// </summary>
    private void InitLogo2PositionSize()
    {
      Single w1 = _recPage.Width / 3;
      Single w2 = _recPage.Width * 2 / 3;
      _imageLocLogo2 = new Point((Int32)(w1 + 30), (Int32)(_recBoarder.Top + 7));
      _imageSizeLogo2 = new Size((Int32)(w2 - w1 - 60), 15);
    }

    /// <summary>
    /// Left bar sits 5 points left of the border and 5 below it, half the border wide: (15, 557)
    /// and 376 × 35 in the example. The size only takes effect when the image is drawn with stretch
    /// on.
    /// </summary>
    private void InitLogoBarLeftPositionSize()
    {
      _imageLocLogoBarLeft = new Point(_recBoarder.Left - 5, (Int32)(_recBoarder.Bottom + 5));
      _imageSizeLogoBarLeft = new Size((Int32)(_recBoarder.Width * .5f), 35);
    }

    /// <summary>
    /// Right bar starts at the border's horizontal midpoint minus 12, which is (384, 557) in the
    /// example, with the same half-border width and 35-point height.
    /// </summary>
    private void InitLogoBarRightPositionSize()
    {
      _imageLocLogoBarRight = new Point(_recBoarder.Left - 12 + (Int32)(_recBoarder.Width * .5f), (Int32)(_recBoarder.Bottom + 5));
      _imageSizeLogoBarRight = new Size((Int32)(_recBoarder.Width * .5f), 35);
    }

    /// <summary>
    /// Chart box 5 in from the border and 40 below the header, 500 × 380; (25, 130) with the
    /// example. Every chart Init uses these same numbers, so all four chart pages share one layout.
    /// </summary>
    private void InitChartPeakDistPositionSize()
    {
      _imageLocPeakDistChart = new Point((Int32)(_recBoarder.Left + 5), (Int32)(_headerBottom + 40));
      _imageSizePeakDistChart = new Size(500, 380);
    }

    /// <summary>
    /// Legend sits flush against the chart's right edge and 40 lower: X = 25 + 500 = 525, Y = 170,
    /// 200 × 300, ending at 725 inside a border right of 772. It reads the chart fields, so
    /// InitChartPeakDistPositionSize must run first.
    /// </summary>
    private void InitLegendPeakPositionSize()
    {
      _imageLocLegendPeak = new Point(_imageLocPeakDistChart.X + _imageSizePeakDistChart.Width, (Int32)(_imageLocPeakDistChart.Y + 40));
      _imageSizeLegendPeak = new Size(200, 300);
    }

    /// <summary>
    /// Same box as the distribution chart, so the scatter chart is drawn at 500 × 380 as well.
    /// </summary>
    private void InitChartPeakScatterPositionSize()
    {
      _imageLocPeakScatterChart = new Point((Int32)(_recBoarder.Left + 5), (Int32)(_headerBottom + 40));
      _imageSizePeakScatterChart = new Size(500, 380);
    }

    /// <summary>
    /// Reads the peak scatter chart fields, so InitChartPeakScatterPositionSize must run first.
    /// </summary>
    private void InitLegendPeakScatterPositionSize()
    {
      _imageLocLegendPeakScatter = new Point(_imageLocPeakScatterChart.X + _imageSizePeakScatterChart.Width, (Int32)(_imageLocPeakScatterChart.Y + 40));
      _imageSizeLegendPeakScatter = new Size(200, 300);
    }

    /// <summary>
    /// App-info box 20 in from the border and 20 below the header, 300 × 380; (40, 110) with the
    /// example.
    /// </summary>
    private void InitChartAppInfoPositionSize()
    {
      _imageLocAppInfo = new Point((Int32)(_recBoarder.Left + PAGE_MARGIN), (Int32)(_headerBottom + PAGE_MARGIN));
      _imageSizeAppInfo = new Size(300, 380);
    }

    /// <summary>
    /// Starts at 40% of the border width, next to the title column drawn by
    /// InsertReportTitlePageInformation, and 20 below the header: (320, 110) in the example, with
    /// the fractional X truncated by the Int32 cast.
    /// </summary>
    private void InitResultsSumPositionSize()
    {
      _imageLocResultSum = new Point((Int32)(_recBoarder.Left + _recBoarder.Width * .4), (Int32)(_headerBottom + PAGE_MARGIN));
      _imageSizeResultSum = new Size(400, 380);
    }

    /// <summary>
    /// Same box as the other chart Init methods.
    /// </summary>
    private void InitChartCdaDistPositionSize()
    {
      _imageLocCdaDistChart = new Point((Int32)(_recBoarder.Left + 5), (Int32)(_headerBottom + 40));
      _imageSizeCdaDistChart = new Size(500, 380);
    }

    /// <summary>
    /// Same box as the other chart Init methods.
    /// </summary>
    private void InitChartCdaScatterPositionSize()
    {
      _imageLocCdaScatterChart = new Point((Int32)(_recBoarder.Left + 5), (Int32)(_headerBottom + 40));
      _imageSizeCdaScatterChart = new Size(500, 380);
    }

    /// <summary>
    /// Reads the CDA distribution chart fields, so InitChartCdaDistPositionSize must run first.
    /// </summary>
    private void InitLegendCdaPositionSize()
    {
      _imageLocLegendCda = new Point(_imageLocCdaDistChart.X + _imageSizeCdaDistChart.Width, (Int32)(_imageLocCdaDistChart.Y + 40));
      _imageSizeLegendCda = new Size(200, 300);
    }

    /// <summary>
    /// Reads the CDA scatter chart fields, so InitChartCdaScatterPositionSize must run first.
    /// </summary>
    private void InitLegendCdaScatterPositionSize()
    {
      _imageLocLegendCdaScatter = new Point(_imageLocCdaScatterChart.X + _imageSizeCdaScatterChart.Width, (Int32)(_imageLocCdaScatterChart.Y + 40));
      _imageSizeLegendCdaScatter = new Size(200, 300);
    }

    /// <summary>
    /// Draws the outer frame with a 2-point pen, which is centred on the rectangle edge, so one
    /// point of the line falls outside _recBoarder.
    /// </summary>
    private void CreateBoarder(XGraphics graph)
    {
      // Boarder

      var rec = new RectangleF(_recBoarder.Left, _recBoarder.Top, _recBoarder.Width, _recBoarder.Height);
      var pen = new XPen(_colorBoarder, 2);
      graph.DrawRectangle(pen, rec);
    }

    /// <summary>
    /// The header dividers are placed at one third and two thirds of the page width rather than the
    /// border, from border top down to _headerBottom; with a 792-wide page that is x 264 and 528.
    /// The rules at _headerBottom and _footerTop span the border width.
    /// </summary>
    private void CreateHeaderFooter(XGraphics graph)
    {
      // Header

      var pen = new XPen(_colorBoarder, 2);
      graph.DrawLine(pen, _recPage.Width / 3, _recBoarder.Top, _recPage.Width / 3, _headerBottom);
      graph.DrawLine(pen, _recPage.Width * 2 / 3, _recBoarder.Top, _recPage.Width * 2 / 3, _headerBottom);

      graph.DrawLine(pen, _recBoarder.Left, _headerBottom, _recBoarder.Right, _headerBottom);

      // Footer

      graph.DrawLine(pen, _recBoarder.Left, _footerTop, _recBoarder.Right, _footerTop);
    }

    /// <summary>
    /// Writes the three header columns and the footer text. Each column starts 20 points right of
    /// its divider or the border and ends at the next divider; the first row is a 10-point bold
    /// title at top + 5 and the others are 8-point detail rows. Returns without drawing text when
    /// _applicationInfo is null, leaving the frame empty.
    /// </summary>
    private void AddHeaderFooterData(XGraphics graph, Int32 pageNo, Int32 pageTot)
    {
      if (_applicationInfo == null)
        return;

      // Header Left

      String strMessage;

      Single w1 = _recBoarder.Left + 20;
      Single w2 = _recPage.Width / 3;

      RectangleF recLeft1 = new RectangleF(w1, _recBoarder.Top + 5, w2 - w1, 10);
      strMessage = CfmOps.RM.GetString("tmv_CrimpMonitor");
      graph.DrawString(strMessage, _font10Bold, XBrushes.Black, recLeft1, XStringFormats.CenterLeft);

      recLeft1 = new RectangleF(w1 + 10, _recBoarder.Top + 20, w2 - w1, 10);
      strMessage = CfmOps.RM.GetString("tmv_Manufacturer");
      graph.DrawString(String.Format("{0}: {1}", strMessage, _applicationInfo.CFM_Manufacturer), _font8Regular, XBrushes.Black, recLeft1, XStringFormats.CenterLeft);

      recLeft1 = new RectangleF(w1 + 10, _recBoarder.Top + 32, w2 - w1, 10);
      strMessage = CfmOps.RM.GetString("tmv_CFMType");
      graph.DrawString(String.Format("{0}: {1}", strMessage, _applicationInfo.CFM_Type), _font8Regular, XBrushes.Black, recLeft1, XStringFormats.CenterLeft);

      // CPM5000 devices show the LogExport.dll and CPM5000 versions in the last two rows; other
      // devices show firmware and software versions instead.
      if (_applicationInfo.IsCPM5000)
      {
        recLeft1 = new RectangleF(w1 + 10, _recBoarder.Top + 44, w2 - w1, 10);
        graph.DrawString(String.Format("LogExport.dll: {0}", _applicationInfo.CFM_LogExportVer), _font8Regular, XBrushes.Black, recLeft1, XStringFormats.CenterLeft);

        recLeft1 = new RectangleF(w1 + 10, _recBoarder.Top + 56, w2 - w1, 10);
        strMessage = CfmOps.RM.GetString("LV_Software");
        graph.DrawString(String.Format("{0}: {1}", strMessage, _applicationInfo.CFM_CPM5000Ver), _font8Regular, XBrushes.Black, recLeft1, XStringFormats.CenterLeft);
      }
      else
      {
        recLeft1 = new RectangleF(w1 + 10, _recBoarder.Top + 44, w2 - w1, 10);
        strMessage = CfmOps.RM.GetString("LC_Firmware");
        graph.DrawString(String.Format("{0}: {1}", strMessage, _applicationInfo.CFM_FirmwareVer), _font8Regular, XBrushes.Black, recLeft1, XStringFormats.CenterLeft);

        recLeft1 = new RectangleF(w1 + 10, _recBoarder.Top + 56, w2 - w1, 10);
        strMessage = CfmOps.RM.GetString("LV_Software");
        graph.DrawString(String.Format("{0}: {1}", strMessage, _applicationInfo.CFM_SoftwareVer), _font8Regular, XBrushes.Black, recLeft1, XStringFormats.CenterLeft);
      }

      // Header Center

      w1 = _recPage.Width / 3 + 20;
      // Centre column rows are 10 points apart instead of 12 so that six rows fit: the last, at
      // top + 55, ends at top + 65, inside the 70-point band.
      w2 = _recPage.Width * 2 / 3;

      recLeft1 = new RectangleF(w1, _recBoarder.Top + 5, w2 - w1, 10);
      strMessage = CfmOps.RM.GetString("tmv_CableManufacturer");
      graph.DrawString(String.Format("{0}: {1}", strMessage, _applicationInfo.Cable_Manufufacturer), _font10Bold, XBrushes.Black, recLeft1, XStringFormats.CenterLeft);

      recLeft1 = new RectangleF(w1 + 10, _recBoarder.Top + 15, w2 - w1, 10);
      strMessage = CfmOps.RM.GetString("tmv_ManufactPartNo");
      graph.DrawString(String.Format("{0}: {1}", strMessage, _applicationInfo.Cable_ManuPartNo), _font8Regular, XBrushes.Black, recLeft1, XStringFormats.CenterLeft);

      recLeft1 = new RectangleF(w1 + 10, _recBoarder.Top + 25, w2 - w1, 10);
      strMessage = CfmOps.RM.GetString("tmv_CustomerPartNo");
      graph.DrawString(String.Format("{0}: {1}", strMessage, _applicationInfo.Cable_CustPartNo), _font8Regular, XBrushes.Black, recLeft1, XStringFormats.CenterLeft);

      recLeft1 = new RectangleF(w1 + 10, _recBoarder.Top + 35, w2 - w1, 10);
      strMessage = CfmOps.RM.GetString("tmv_TypeModel");
      graph.DrawString(String.Format("{0}: {1}", strMessage, _applicationInfo.Cable_Type), _font8Regular, XBrushes.Black, recLeft1, XStringFormats.CenterLeft);

      recLeft1 = new RectangleF(w1 + 10, _recBoarder.Top + 45, w2 - w1, 10);
      strMessage = CfmOps.RM.GetString("tmv_BatchLotCode");
      graph.DrawString(String.Format("{0}: {1}", strMessage, _applicationInfo.Cable_BatchCode), _font8Regular, XBrushes.Black, recLeft1, XStringFormats.CenterLeft);

      recLeft1 = new RectangleF(w1 + 10, _recBoarder.Top + 55, w2 - w1, 10);
      strMessage = CfmOps.RM.GetString("tmv_CrossSection");
      graph.DrawString(String.Format("{0} (mm2): {1}", strMessage, _applicationInfo.Cable_CrossSec), _font8Regular, XBrushes.Black, recLeft1, XStringFormats.CenterLeft);

      // Header Right

      w1 = _recPage.Width * 2 / 3 + 20;
      // The right column ends at the border's right edge rather than at a third of the page.
      w2 = _recBoarder.Right;

      recLeft1 = new RectangleF(w1, _recBoarder.Top + 5, w2 - w1, 10);
      strMessage = CfmOps.RM.GetString("tmv_MachineData");
      graph.DrawString(strMessage, _font10Bold, XBrushes.Black, recLeft1, XStringFormats.CenterLeft);

      recLeft1 = new RectangleF(w1 + 10, _recBoarder.Top + 20, w2 - w1, 10);
      strMessage = CfmOps.RM.GetString("tmv_Manufacturer");
      graph.DrawString(String.Format("{0}: {1}", strMessage, _applicationInfo.Mach_Manufacturer), _font8Regular, XBrushes.Black, recLeft1, XStringFormats.CenterLeft);

      recLeft1 = new RectangleF(w1 + 10, _recBoarder.Top + 32, w2 - w1, 10);
      strMessage = CfmOps.RM.GetString("tmv_TypeModel");
      graph.DrawString(String.Format("{0}: {1}", strMessage, _applicationInfo.Mach_ModelType), _font8Regular, XBrushes.Black, recLeft1, XStringFormats.CenterLeft);

      recLeft1 = new RectangleF(w1 + 10, _recBoarder.Top + 44, w2 - w1, 10);
      strMessage = CfmOps.RM.GetString("tmv_MachineID");
      graph.DrawString(String.Format("{0}: {1}", strMessage, _applicationInfo.Mach_ID), _font8Regular, XBrushes.Black, recLeft1, XStringFormats.CenterLeft);

      recLeft1 = new RectangleF(w1 + 10, _recBoarder.Top + 56, w2 - w1, 10);
      strMessage = CfmOps.RM.GetString("tmv_ApplicatorID");
      graph.DrawString(String.Format("{0}: {1}", strMessage, _applicationInfo.Mach_Applicator_ID), _font8Regular, XBrushes.Black, recLeft1, XStringFormats.CenterLeft);

      // Footer

      RectangleF recFooter = new RectangleF(_recBoarder.Left + 20, _footerTop, _recBoarder.Width - 20, FOOTER_HEIGHT);

      // DateOfValidation is formatted with the DateFormat string carried in the same info object.
      var dateFormat = _applicationInfo.DateOfValidation.ToString(_applicationInfo.DateFormat);
      strMessage = String.Format("{0}: {1}", CfmOps.RM.GetString("tmv_ReportDate"), dateFormat);
      // Date, page number and signature line share one footer rectangle and are kept apart only by
      // alignment: left, centre and right.
      graph.DrawString(strMessage, _font10Bold, XBrushes.Black, recFooter, XStringFormats.CenterLeft);

      strMessage = CfmOps.RM.GetString("tmv_Page");
      graph.DrawString(String.Format("{0}: {1} / {2}", strMessage, pageNo, pageTot), _font10Bold, XBrushes.Black, recFooter, XStringFormats.Center);

      strMessage = CfmOps.RM.GetString("tmv_Signature");
      graph.DrawString(strMessage + " __________________________________", _font10Regular, XBrushes.Black, recFooter, XStringFormats.CenterRight);
    }

    /// <summary>
    /// Draws the parameter page as four blocks in a 2 × 2 grid: learning (left) and capture (right)
    /// on top, analysis (left) and advanced analysis (right) below. Each row draws its label
    /// left-aligned and its value right-aligned in the same 250-wide rectangle. Returns without
    /// drawing when _channelSettings is null.
    /// </summary>
    private void AddCfmChannelParameters(XGraphics graph)
    {
      if (_channelSettings == null)
        return;

      // posY is advanced with += inside each RectangleF call, so the increment happens before the
      // rectangle uses it: the title lands at header + 40 (130 in the example), then one row every
      // 15 points.
      var posY = _headerBottom;
      // posX is an integer here; the right-hand blocks later use _recBoarder.Right / 2, an integer
      // halving (772 becomes 386).
      var posX = _recBoarder.Left + 40;
      var width = 250f;

      // CFM Signal Learning Parms

      var rec = new RectangleF(posX, posY += 40, width, 12);
      var rowMsg = CfmOps.RM.GetString("tmv_SigLearnParms") + ":";
      graph.DrawString(rowMsg, _font12Bold, XBrushes.Black, rec, XStringFormats.CenterLeft);

      rec = new RectangleF(posX + PAGE_MARGIN, posY += 15, width, 10);
      rowMsg = CfmOps.RM.GetString("set_LP_LearnTolerance") + " (%)";
      graph.DrawString(rowMsg, _font10Regular, XBrushes.Black, rec, XStringFormats.CenterLeft);
      // This setting is stored in tenths and printed with one decimal: a stored 125 appears as
      // 12.5.
      graph.DrawString(String.Format("{0:0.0}", (Single)_channelSettings.LearnTolerance / 10.0f), _font10Regular, XBrushes.Black, rec, XStringFormats.CenterRight);

      rec = new RectangleF(posX + PAGE_MARGIN, posY += 15, width, 10);
      rowMsg = CfmOps.RM.GetString("set_LP_MinCycles");
      graph.DrawString(rowMsg, _font10Regular, XBrushes.Black, rec, XStringFormats.CenterLeft);
      graph.DrawString(String.Format("{0}", _channelSettings.LearnCyclesMin), _font10Regular, XBrushes.Black, rec, XStringFormats.CenterRight);

      rec = new RectangleF(posX + PAGE_MARGIN, posY += 15, width, 10);
      rowMsg = CfmOps.RM.GetString("set_LP_MaxCycles");
      graph.DrawString(rowMsg, _font10Regular, XBrushes.Black, rec, XStringFormats.CenterLeft);
      graph.DrawString(String.Format("{0}", _channelSettings.LearnCyclesMax), _font10Regular, XBrushes.Black, rec, XStringFormats.CenterRight);

      rec = new RectangleF(posX + PAGE_MARGIN, posY += 15, width, 10);
      rowMsg = CfmOps.RM.GetString("set_LP_TargetRecalculate") + " (" + CfmOps.RM.GetString("CD_Samples") + ")";
      graph.DrawString(rowMsg, _font10Regular, XBrushes.Black, rec, XStringFormats.CenterLeft);
      graph.DrawString(String.Format("{0}", _channelSettings.ATR_Rate), _font10Regular, XBrushes.Black, rec, XStringFormats.CenterRight);

      rec = new RectangleF(posX + PAGE_MARGIN, posY += 15, width, 10);
      rowMsg = CfmOps.RM.GetString("set_LP_RecalcLimit") + " (%)";
      graph.DrawString(rowMsg, _font10Regular, XBrushes.Black, rec, XStringFormats.CenterLeft);
      // Also stored in tenths, like the learn tolerance above.
      graph.DrawString(String.Format("{0:0.0}", (Single)_channelSettings.ART_Recalc_Limit / 10.0f), _font10Regular, XBrushes.Black, rec, XStringFormats.CenterRight);

      rec = new RectangleF(posX + PAGE_MARGIN, posY += 15, width, 10);
      rowMsg = CfmOps.RM.GetString("set_MC_MaxDev") + " (%)";
      graph.DrawString(rowMsg, _font10Regular, XBrushes.Black, rec, XStringFormats.CenterLeft);
      // Also stored in tenths and printed with one decimal.
      graph.DrawString(String.Format("{0:0.0}", (Single)_channelSettings.MaxProcDev / 10.0f), _font10Regular, XBrushes.Black, rec, XStringFormats.CenterRight);

      // CFM Signal Capture

      posY = _headerBottom;
      posX = _recBoarder.Right / 2;
      width = 250;

      rec = new RectangleF(posX, posY += 40, width, 12);
      rowMsg = CfmOps.RM.GetString("tmv_SigCapParms") + ":";
      graph.DrawString(rowMsg, _font12Bold, XBrushes.Black, rec, XStringFormats.CenterLeft);

      rec = new RectangleF(posX + PAGE_MARGIN, posY += 15, width, 10);
      rowMsg = CfmOps.RM.GetString("set_SC_StartLevel") + " (" + CfmOps.RM.GetString("set_CS_SensorRange").ToLower() + " %)";
      graph.DrawString(rowMsg, _font10Regular, XBrushes.Black, rec, XStringFormats.CenterLeft);
      graph.DrawString(String.Format("{0}", _channelSettings.TrigIntStartLevel), _font10Regular, XBrushes.Black, rec, XStringFormats.CenterRight);

      rec = new RectangleF(posX + PAGE_MARGIN, posY += 15, width, 10);
      rowMsg = CfmOps.RM.GetString("set_SC_Filter") + " (ms)";
      graph.DrawString(rowMsg, _font10Regular, XBrushes.Black, rec, XStringFormats.CenterLeft);
      graph.DrawString(String.Format("{0}", _channelSettings.TrigIntFilter), _font10Regular, XBrushes.Black, rec, XStringFormats.CenterRight);

      rec = new RectangleF(posX + PAGE_MARGIN, posY += 15, width, 10);
      rowMsg = CfmOps.RM.GetString("RT_PreTrigger") + " (ms)";
      graph.DrawString(rowMsg, _font10Regular, XBrushes.Black, rec, XStringFormats.CenterLeft);
      graph.DrawString(String.Format("{0}", _channelSettings.TrigPreTrigTime), _font10Regular, XBrushes.Black, rec, XStringFormats.CenterRight);

      rec = new RectangleF(posX + PAGE_MARGIN, posY += 15, width, 10);
      rowMsg = CfmOps.RM.GetString("set_MI_Duration") + " (ms)";
      graph.DrawString(rowMsg, _font10Regular, XBrushes.Black, rec, XStringFormats.CenterLeft);
      graph.DrawString(String.Format("{0}", _channelSettings.TrigDurationTime), _font10Regular, XBrushes.Black, rec, XStringFormats.CenterRight);

      rec = new RectangleF(posX + PAGE_MARGIN, posY += 15, width, 10);
      rowMsg = CfmOps.RM.GetString("set_SA_Alignment") + " (%)";
      graph.DrawString(rowMsg, _font10Regular, XBrushes.Black, rec, XStringFormats.CenterLeft);
      graph.DrawString(String.Format("{0}", _channelSettings.AlignmentHeight), _font10Regular, XBrushes.Black, rec, XStringFormats.CenterRight);

      rec = new RectangleF(posX + PAGE_MARGIN, posY += 15, width, 10);
      rowMsg = CfmOps.RM.GetString("set_SA_Alignment") + " " + CfmOps.RM.GetString("set_SA_Slope");
      graph.DrawString(rowMsg, _font10Regular, XBrushes.Black, rec, XStringFormats.CenterLeft);
      graph.DrawString(String.Format("{0}", _channelSettings.AlignmentSlope.ToString()), _font10Regular, XBrushes.Black, rec, XStringFormats.CenterRight);

      // CFM Signal Analysis

      var newPosY = posY + 50;
      posY = newPosY;
      posX = _recBoarder.Left + 40;
      width = 250;

      rec = new RectangleF(posX, posY += 40, width, 12);
      rowMsg = CfmOps.RM.GetString("tmv_SigAnalysisParms") + ":";
      graph.DrawString(rowMsg, _font12Bold, XBrushes.Black, rec, XStringFormats.CenterLeft);

      rec = new RectangleF(posX + PAGE_MARGIN, posY += 15, width, 10);
      rowMsg = CfmOps.RM.GetString("tmv_CDALimit");
      graph.DrawString(rowMsg, _font10Regular, XBrushes.Black, rec, XStringFormats.CenterLeft);
      // Stored in tenths and printed with one decimal.
      graph.DrawString(String.Format("{0:0.0}", (Single)_channelSettings.TolGcdaLimit / 10.0f), _font10Regular, XBrushes.Black, rec, XStringFormats.CenterRight);

      rec = new RectangleF(posX + PAGE_MARGIN, posY += 15, width, 10);
      rowMsg = CfmOps.RM.GetString("tmv_VerticalRegion") + " 1 (%)";
      graph.DrawString(rowMsg, _font10Regular, XBrushes.Black, rec, XStringFormats.CenterLeft);
      graph.DrawString(String.Format("{0}", _channelSettings.VRegion1), _font10Regular, XBrushes.Black, rec, XStringFormats.CenterRight);

      rec = new RectangleF(posX + PAGE_MARGIN, posY += 15, width, 10);
      rowMsg = CfmOps.RM.GetString("tmv_VerticalRegion") + " 2 (%)";
      graph.DrawString(rowMsg, _font10Regular, XBrushes.Black, rec, XStringFormats.CenterLeft);
      graph.DrawString(String.Format("{0}", _channelSettings.VRegion2), _font10Regular, XBrushes.Black, rec, XStringFormats.CenterRight);

      rec = new RectangleF(posX + PAGE_MARGIN, posY += 15, width, 10);
      rowMsg = CfmOps.RM.GetString("tmv_VerticalRegion") + " 3 (%)";
      graph.DrawString(rowMsg, _font10Regular, XBrushes.Black, rec, XStringFormats.CenterLeft);
      graph.DrawString(String.Format("{0}", _channelSettings.VRegion3), _font10Regular, XBrushes.Black, rec, XStringFormats.CenterRight);

      // CFM Signal Analysis Advanced

      posY = newPosY;
      posX = _recBoarder.Right / 2;
      width = 250;

      rec = new RectangleF(posX, posY += 40, width, 12);
      rowMsg = CfmOps.RM.GetString("tmv_SigAnalysisAdv") + ":";
      graph.DrawString(rowMsg, _font12Bold, XBrushes.Black, rec, XStringFormats.CenterLeft);

      rec = new RectangleF(posX + PAGE_MARGIN, posY += 15, width, 10);
      rowMsg = "CDA-L " + CfmOps.RM.GetString("set_SA_ERegion") + " 1 (%)";
      graph.DrawString(rowMsg, _font10Regular, XBrushes.Black, rec, XStringFormats.CenterLeft);
      graph.DrawString(String.Format("{0}", _channelSettings.Cda_L_Weight_R1), _font10Regular, XBrushes.Black, rec, XStringFormats.CenterRight);

      rec = new RectangleF(posX + PAGE_MARGIN, posY += 15, width, 10);
      rowMsg = "CDA-L " + CfmOps.RM.GetString("set_SA_ERegion") + " 2 (%)";
      graph.DrawString(rowMsg, _font10Regular, XBrushes.Black, rec, XStringFormats.CenterLeft);
      graph.DrawString(String.Format("{0}", _channelSettings.Cda_L_Weight_R2), _font10Regular, XBrushes.Black, rec, XStringFormats.CenterRight);

      rec = new RectangleF(posX + PAGE_MARGIN, posY += 15, width, 10);
      rowMsg = "CDA-L " + CfmOps.RM.GetString("set_SA_ERegion") + " 3 (%)";
      graph.DrawString(rowMsg, _font10Regular, XBrushes.Black, rec, XStringFormats.CenterLeft);
      graph.DrawString(String.Format("{0}", _channelSettings.Cda_L_Weight_R3), _font10Regular, XBrushes.Black, rec, XStringFormats.CenterRight);

      rec = new RectangleF(posX + PAGE_MARGIN, posY += 15, width, 10);
      rowMsg = CfmOps.RM.GetString("set_SA_Compensation") + " R1L";
      graph.DrawString(rowMsg, _font10Regular, XBrushes.Black, rec, XStringFormats.CenterLeft);
      // The compensation factors for all three regions are stored in tenths and printed with one
      // decimal.
      graph.DrawString(String.Format("{0:0.0}", (Single)_channelSettings.Cda_L_CompFact_R1 / 10.0f), _font10Regular, XBrushes.Black, rec, XStringFormats.CenterRight);

      rec = new RectangleF(posX + PAGE_MARGIN, posY += 15, width, 10);
      rowMsg = CfmOps.RM.GetString("set_SA_Compensation") + " R2L";
      graph.DrawString(rowMsg, _font10Regular, XBrushes.Black, rec, XStringFormats.CenterLeft);
      graph.DrawString(String.Format("{0:0.0}", (Single)_channelSettings.Cda_L_CompFact_R2 / 10.0f), _font10Regular, XBrushes.Black, rec, XStringFormats.CenterRight);

      rec = new RectangleF(posX + PAGE_MARGIN, posY += 15, width, 10);
      rowMsg = CfmOps.RM.GetString("set_SA_Compensation") + " R3L";
      graph.DrawString(rowMsg, _font10Regular, XBrushes.Black, rec, XStringFormats.CenterLeft);
      graph.DrawString(String.Format("{0:0.0}", (Single)_channelSettings.Cda_L_CompFact_R3 / 10.0f), _font10Regular, XBrushes.Black, rec, XStringFormats.CenterRight);

      rec = new RectangleF(posX + PAGE_MARGIN, posY += 15, width, 10);
      rowMsg = CfmOps.RM.GetString("tmv_MismatchEnabled");
      graph.DrawString(rowMsg, _font10Regular, XBrushes.Black, rec, XStringFormats.CenterLeft);
      // The flag is printed as the literal YES or NO rather than a resource string.
      graph.DrawString(String.Format("{0}", _channelSettings.CMM_Enabled ? "YES" : "NO"), _font10Regular, XBrushes.Black, rec, XStringFormats.CenterRight);

      // Three extra CMM weight rows appear only when enabled, which moves vertical region 4 from
      // 430 to 475 in the example; the block still ends above the footer rule at 527.
      if (_channelSettings.CMM_Enabled)
      {
        rec = new RectangleF(posX + PAGE_MARGIN, posY += 15, width, 10);
        rowMsg = "CMM " + CfmOps.RM.GetString("set_SA_ERegion") + " 1";
        graph.DrawString(rowMsg, _font10Regular, XBrushes.Black, rec, XStringFormats.CenterLeft);
        graph.DrawString(String.Format("{0}", _channelSettings.CMM_Weight_R1), _font10Regular, XBrushes.Black, rec, XStringFormats.CenterRight);

        rec = new RectangleF(posX + PAGE_MARGIN, posY += 15, width, 10);
        rowMsg = "CMM " + CfmOps.RM.GetString("set_SA_ERegion") + " 2";
        graph.DrawString(rowMsg, _font10Regular, XBrushes.Black, rec, XStringFormats.CenterLeft);
        graph.DrawString(String.Format("{0}", _channelSettings.CMM_Weight_R2), _font10Regular, XBrushes.Black, rec, XStringFormats.CenterRight);

        rec = new RectangleF(posX + PAGE_MARGIN, posY += 15, width, 10);
        rowMsg = "CMM " + CfmOps.RM.GetString("set_SA_ERegion") + " 3";
        graph.DrawString(rowMsg, _font10Regular, XBrushes.Black, rec, XStringFormats.CenterLeft);
        graph.DrawString(String.Format("{0}", _channelSettings.CMM_Weight_R3), _font10Regular, XBrushes.Black, rec, XStringFormats.CenterRight);
      }

      rec = new RectangleF(posX + PAGE_MARGIN, posY += 15, width, 10);
      rowMsg = CfmOps.RM.GetString("tmv_VerticalRegion") + " 4 (%)";
      graph.DrawString(rowMsg, _font10Regular, XBrushes.Black, rec, XStringFormats.CenterLeft);
      graph.DrawString(String.Format("{0}", _channelSettings.VRegion4), _font10Regular, XBrushes.Black, rec, XStringFormats.CenterRight);
    }

    #endregion
  }
}
