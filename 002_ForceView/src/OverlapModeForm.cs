/*
 * Collects force curves from a CfmChannel into colored groups, then displays and analyzes them on
 * an OverlappedCurve surface. In capture mode, OnObjectParsed draws each incoming curve response
 * with MsgIndex '4', and the group controls act like radio buttons to pick the incoming group. In
 * view mode, every change to a checkbox, radio button or some number fields calls
 * OnGroupListCheckedChanged, which rebuilds a DrawParameters from the UI and redraws the checked
 * groups. Groups can be saved to or loaded from a .curvegroups file, or built from a .fvdb log;
 * both loads switch to view mode for good. _ctclist is the shared state: its order sets the order
 * of the groups passed to Draw, and each control's Tag holds its group key.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;
using Talrenix.Cfm.Library;
using Talrenix.Cfm.Imaging;
using Talrenix.Cfm.Protocol;
using Talrenix.Communications.Logging;

namespace ForceView
{
    public class OverlapModeForm : Form
    {
        /// <summary>
        /// Supplies the fixed good color and a cycling palette of bad colors. _index is static, so
        /// every form instance shares one cycle. It starts at 0 and is incremented before the read,
        /// so the first call returns Orange, not Red. After Snow (index 7) comes (7+1)%8 = 0, which
        /// is Red.
        /// </summary>
        private static class Colors
        {
            /// <summary>
            /// Also marks the good group on load: LoadGroups titles a group by comparing its color
            /// to this value, and OnLoadLog puts the group with this color first.
            /// </summary>
            public static readonly Color Good = Color.SpringGreen;
            private static int _index;

            private static readonly Color[] _badcolors = new Color[]
            {
                Color.Red,
                Color.Orange,
                Color.Magenta,
                Color.Peru,
                Color.LightSalmon,
                Color.Orchid,
                Color.Gainsboro,
                Color.Snow,
            };

            public static Color NextBadColor()
            {
                _index = (_index + 1) % _badcolors.Length;
                return _badcolors[_index];
            }
        }

        /// <summary>
        /// _listening and _isviewmode are always opposites, both set only by SwitchToView. _ctclist
        /// holds live group controls in draw order, and each control's Tag is the int key returned
        /// by InitializeCurveSet.
        /// </summary>
        CfmChannel _channel;
        bool _listening, _isviewmode;
        CurveTypeControl _ctcGood;
        List<CurveTypeControl> _ctclist = new List<CurveTypeControl>();

        /// <summary>
        /// Starts in capture mode with the good group as the only group control, so incoming curves
        /// have a group to go to.
        /// </summary>
        public OverlapModeForm(CfmChannel channel)
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
            Program.SetIcon(this, Properties.Resources.chart_curve);

            CancelButton = _btnClose;

            // Data bindings enable the From Left/From Right choice only while Align is checked.
            _rdoAlignFromLeft.DataBindings.Add("Enabled", _chkAlign, "Checked");
            _rdoAlignFromRight.DataBindings.Add("Enabled", _chkAlign, "Checked");

            _channel = channel;

            // Redraws after a curve is removed; in capture mode this does nothing, because the
            // handler gets a null sender.
            _curve.CurveRemoved += new EventHandler(OnCurveRemoved);
            _curve.BackColor = Color.Black;
            _curve.ClearSurface(true);

            _ctcGood = new CurveTypeControl();
            _ctcGood.BackColor = Colors.Good;

            this.AddCurveTypeControl(_ctcGood, "Good Group", "");

            SwitchToView(false);
        }

        #region Context Menus

        /// <summary>
        /// Follows the chain set up at creation: the clicked item's Owner is the ContextMenuStrip,
        /// whose Tag is the CurveTypeControl, whose Tag is the group key. The group is looked up at
        /// click time, so the current contents are used.
        /// </summary>
        private CurveGroup CurveGroupOf(object sender)
        {
            int groupkey = (int)((sender as ToolStripItem).Owner.Tag as CurveTypeControl).Tag;
            return _curve.CurveGroups[groupkey];
        }

        /// <summary>
        /// Builds a separate menu for each group control. Each Calculate item shows min/max/avg
        /// results for that control's group in a message box.
        /// </summary>
        private ContextMenuStrip GenerateContextMenuBringToFront(CurveTypeControl ctc)
        {
            ContextMenuStrip menu = new ContextMenuStrip() { Tag = ctc };
            ToolStripMenuItem item;

            item = new ToolStripMenuItem("Bring to Front");
            item.Image = Properties.Resources.application_tile_horizontal;
            item.Click += new EventHandler(OnBringToFrontCurveTypeControl);
            menu.Items.Add(item);
            menu.Items.Add(new ToolStripSeparator());

            item = new ToolStripMenuItem("Calculate peak force info...");
            item.Click += (sender, e) =>
            {
                int min, max, avg;
                Calculate.PeakForce(CurveGroupOf(sender), out min, out max, out avg);
                MessageBox.Show(string.Format("Peak Force:\n\nMinimum: {0}\nMaximum: {1}\nAverage: {2}", min, max, avg), "ForceView", MessageBoxButtons.OK, MessageBoxIcon.Information);
            };
            menu.Items.Add(item);

            // The 20 and 40 passed to Calculate.SampleCount match the percent heights shown in the
            // item texts.
            item = new ToolStripMenuItem("Calculate sample count info (20% height)...");
            item.Click += (sender, e) =>
            {
                CurveGroup group = CurveGroupOf(sender);

                int min, max, avg;
                Calculate.SampleCount(group.Curves, group, 20, out min, out max, out avg);
                MessageBox.Show(string.Format("Sample Count @ 20% Height:\n\nMinimum: {0}\nMaximum: {1}\nAverage: {2}", min, max, avg), "ForceView", MessageBoxButtons.OK, MessageBoxIcon.Information);
            };
            menu.Items.Add(item);

            item = new ToolStripMenuItem("Calculate sample count info (40% height)...");
            item.Click += (sender, e) =>
            {
                CurveGroup group = CurveGroupOf(sender);

                int min, max, avg;
                Calculate.SampleCount(group.Curves, group, 40, out min, out max, out avg);
                MessageBox.Show(string.Format("Sample Count @ 40% Height:\n\nMinimum: {0}\nMaximum: {1}\nAverage: {2}", min, max, avg), "ForceView", MessageBoxButtons.OK, MessageBoxIcon.Information);
            };
            menu.Items.Add(item);

            return menu;
        }

        #endregion

        #region Events

        private void OnCurveRemoved(object sender, EventArgs e)
        {
            OnGroupListCheckedChanged(null, null);
        }

        /// <summary>
        /// Every parsed object except a curve response with MsgIndex '4' is ignored.
        /// </summary>
        private void OnObjectParsed(object sender, object obj)
        {
            ICurveResponse curve = obj as ICurveResponse;
            if (curve != null && curve.MsgIndex == '4')
            {
                _curve.DrawCurve(curve);
            }
        }

        /// <summary>
        /// Allocates a curve set on _curve for the control's color and stores the returned key in
        /// Tag, which all later group lookups depend on. The CheckedChanged handler is attached
        /// before Checked is set, so a change notification from that assignment reaches it. The
        /// Disposed handler keeps _ctclist free of disposed controls. 170 is the unselected width;
        /// OnGroupListSelected widens the selected control to 180.
        /// </summary>
        private void AddCurveTypeControl(CurveTypeControl type, string title, string description)
        {
            int key = _curve.InitializeCurveSet(type.BackColor);
            type.Title = title;
            type.Description = description;
            type.ContextMenuStrip = this.GenerateContextMenuBringToFront(type);
            type.Tag = key;
            type.Width = 170;
            type.Height = 55;
            type.Parent = _flowGroups;
            type.CheckedChanged += new EventHandler(OnGroupListCheckedChanged);
            type.Click += new EventHandler(OnGroupListSelected);
            type.Checked = true;
            type.Disposed += (sender, e) => _ctclist.Remove(sender as CurveTypeControl);
            _ctclist.Add(type);
        }

        /// <summary>
        /// Marks the selection only by width: every control is reset to 170, then the clicked one
        /// is set to 180.
        /// </summary>
        private void OnGroupListSelected(object sender, EventArgs e)
        {
            foreach (CurveTypeControl ctci in _ctclist)
            {
                ctci.Width = 170;
            }
            (sender as CurveTypeControl).Width = 180;
        }

        /// <summary>
        /// Used by both modes. In view mode it redraws the checked groups in _ctclist order.
        /// Highlighting is on only when All Curves is checked and Align is not. In capture mode,
        /// checking a control unchecks all the others and calls InitializeCurveSet for its color,
        /// so only one group is selected. Unchecking does nothing, and a null sender (a redraw
        /// request) does nothing either.
        /// </summary>
        private void OnGroupListCheckedChanged(object sender, EventArgs e)
        {
            this.Cursor = Cursors.WaitCursor;
            if (_isviewmode)
            {
                _curve.ClearSurface(false);
                _curve.HighlightEnabled = _chkAllCurves.Checked && !_chkAlign.Checked;

                List<CurveGroup> groups = new List<CurveGroup>();
                foreach (CurveTypeControl ctc in _ctclist)
                {
                    if (ctc.Checked)
                    {
                        int key = (int)ctc.Tag;
                        CurveGroup group = _curve.CurveGroups[key];
                        // Keys whose group is null are skipped, so Draw receives only real groups.
                        if (group != null) groups.Add(group);
                    }
                }

                // Starts with no flags; each checked box ORs in its flag. For example, Average and
                // Area checked give Average | Area.
                Calculation calc = 0;

                if (_chkAverage.Checked) calc |= Calculation.Average;
                if (_chkHDiff.Checked) calc |= Calculation.HeightDiff;
                if (_chkAlign.Checked) calc |= Calculation.Align;
                if (_chkAllCurves.Checked) calc |= Calculation.All;
                if (_chkArea.Checked) calc |= Calculation.Area;
                if (_chkSlope.Checked) calc |= Calculation.Slope;
                if (_chkCalculateRegions.Checked) calc |= Calculation.CalculateRegions;
                if (_chkAverageArea.Checked) calc |= Calculation.AverageArea;
                if (_chkAlignPeak.Checked) calc |= Calculation.AlignPeak;
                if (_chkSampleCount.Checked) calc |= Calculation.SampleCountRegion;
                if (_chkPeakSampleRatio.Checked) calc |= Calculation.PeakSampleRatio;
                if (_chkPeakSampleArea.Checked) calc |= Calculation.PeakSampleArea;
                if (_chkPartialPeakSample.Checked) calc |= Calculation.PartialPeakSample;

                DrawParameters parameters = new DrawParameters();
                parameters.Fill = _chkFillMinMax.Checked;
                parameters.MinMax = _chkMinMax.Checked;
                parameters.CurveGroups = groups.ToArray();
                parameters.Calculations = calc;
                // The decimals are cast to int inside the designer ranges: Align 5–75, height
                // interval 1–50, slope amplify 1–10, peak sample ratio from 1 up to the
                // NumericUpDown default maximum of 100.
                parameters.AlignPercentage = (int)_numAlign.Value;
                parameters.AlignFromRight = _rdoAlignFromRight.Checked;
                parameters.HeightDiffInterval = (int)_numHeightInterval.Value;
                parameters.SlopeAmplify = (int)_numSlopeAmp.Value;
                parameters.PeakSampleRatioPercent = (int)_numPeakSampleRatio.Value;

                _curve.Draw(parameters);
            }
            else
            {
                CurveTypeControl ctclicked = sender as CurveTypeControl;
                if (ctclicked != null && ctclicked.Checked)
                {
                    foreach (CurveTypeControl ctc in _ctclist)
                    {
                        if (ctc != ctclicked) ctc.Checked = false;
                    }
                    _curve.InitializeCurveSet(ctclicked.BackColor);
                }
            }
            this.Cursor = Cursors.Default;
        }

        /// <summary>
        /// Empties only the current group, then redraws every group with default DrawParameters,
        /// whether or not its control is checked.
        /// </summary>
        private void OnClearCurrent(object sender, EventArgs e)
        {
            _curve.CurveGroups[_curve.CurrentGroupKey].Clear();
            _curve.ClearSurface(true);

            List<CurveGroup> groups = new List<CurveGroup>();
            groups.AddRange(_curve.CurveGroups.Values);
            DrawParameters parameters = new DrawParameters();
            parameters.CurveGroups = groups;
            _curve.Draw(parameters);
        }

        private void OnClose(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }

        /// <summary>
        /// Copies each control's description into its group before serializing, so the file holds
        /// the descriptions shown on the controls.
        /// </summary>
        private void OnSaveGroups(object sender, EventArgs e)
        {
            if (_sfd.ShowDialog() == DialogResult.OK)
            {
                foreach (CurveTypeControl ctc in _ctclist)
                {
                    int key = (int)ctc.Tag;
                    _curve.CurveGroups[key].Description = ctc.Description;
                }
                CurveGroup.Serialize(_curve.CurveGroups.Values, _sfd.FileName);
            }
        }

        /// <summary>
        /// Asks for confirmation only while capturing; answering No or Cancel leaves the form as it
        /// is.
        /// </summary>
        private void OnLoadGroups(object sender, EventArgs e)
        {
            if (_ofd.ShowDialog() == DialogResult.OK)
            {
                DialogResult dg = _listening ? MessageBox.Show("Loading this file will prevent any further curves from the CFM to be parsed.  Continue?", "ForceView", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question) : DialogResult.Yes;
                if (dg == DialogResult.Yes)
                {
                    IEnumerable<CurveGroup> groups = CurveGroup.Deserialize(_ofd.FileName);
                    LoadGroups(groups);
                }
            }
        }

        /// <summary>
        /// Loading is one-way: the switch button is disabled so capture cannot resume. The panel
        /// and _ctclist are cleared before _ctcGood is disposed, so its Disposed handler has
        /// nothing left to remove. SwitchToView has already run on an empty list, so each new
        /// control gets IsCheckBox set here.
        /// </summary>
        private void LoadGroups(IEnumerable<CurveGroup> groups)
        {
            this.SwitchToView(true);

            _btnSwitch.Enabled = false;
            _flowGroups.Controls.Clear();
            _ctclist.Clear();
            _curve.SetCurves(groups);
            _ctcGood.Dispose();
            foreach (int key in _curve.CurveGroups.Keys)
            {
                CurveGroup group = _curve.CurveGroups[key];
                CurveTypeControl ctc = new CurveTypeControl();
                ctc.BackColor = group.Color;
                ctc.IsCheckBox = true;
                this.AddCurveTypeControl(ctc, group.Color == Colors.Good ? "Good Group" : "Bad Group", group.Description);
            }
        }

        /// <summary>
        /// Always unsubscribes first, then subscribes again only for capture, so OnObjectParsed is
        /// never attached twice. Removing a newly built delegate works because delegates with the
        /// same target and method compare equal.
        /// </summary>
        private void SwitchToView(bool viewmode)
        {
            _channel.ObjectParsedInvoked -= new Talrenix.Communications.TypedEventHandler<object>(OnObjectParsed);

            _isviewmode = viewmode;
            _listening = !viewmode;

            _btnClearIncoming.Enabled = !viewmode;
            _grpDisplayMode.Enabled = viewmode;
            _curve.HighlightEnabled = viewmode;
            _btnAddBad.Enabled = !viewmode;
            foreach (CurveTypeControl ctc in _ctclist)
            {
                ctc.IsCheckBox = viewmode;
            }

            if (viewmode)
            {
                _lblSelectIncoming.Text = "Curve Groups:";
            }
            else
            {
                _channel.ObjectParsedInvoked += new Talrenix.Communications.TypedEventHandler<object>(OnObjectParsed);

                _lblSelectIncoming.Text = "Incoming Curve Group:";
            }
        }

        /// <summary>
        /// Clears the highlight when All Curves is off, then redraws through the shared handler.
        /// </summary>
        private void OnDisplayModeChanged(object sender, EventArgs e)
        {
            if (!_chkAllCurves.Checked) _curve.ClearHighlight();
            this.OnGroupListCheckedChanged(null, null);
        }

        /// <summary>
        /// The text is chosen from the mode before the switch, so it names the mode the button will
        /// lead to next. When returning to capture, the good group is checked again and sent
        /// through the handler, which leaves it as the only checked group.
        /// </summary>
        private void OnSwitchMode(object sender, EventArgs e)
        {
            if (_isviewmode)
            {
                _btnSwitch.Text = "Switch to Viewing";
            }
            else
            {
                _btnSwitch.Text = "Switch to Capture";
            }
            _btnSwitch.TextAlign = ContentAlignment.MiddleRight;

            this.SwitchToView(!_isviewmode);
            foreach (CurveTypeControl ctc in _ctclist) ctc.Checked = true;

            if (!_isviewmode)
            {
                _ctcGood.Checked = true;
                this.OnGroupListCheckedChanged(_ctcGood, null);
            }
        }

        /// <summary>
        /// Groups log entries by comment. Comments containing "ignore" are skipped. A comment
        /// containing "&gt;&gt;" opens a span named by the comment without "&gt;&gt;". Later
        /// entries join that span until one containing "&lt;&lt;", which also joins it and closes
        /// it. For example, "A&gt;&gt;", "", "x", "&lt;&lt;" all go under "A". An empty comment
        /// outside a span gives the key "", which becomes the good group.
        /// </summary>
        private void OnLoadLog(object sender, EventArgs e)
        {
            DialogResult dg = MessageBox.Show("Loading this file will prevent any further curves from the CFM to be parsed.  Continue?", "ForceView", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
            if (dg == DialogResult.Yes)
            {
                using (OpenFileDialog ofd = new OpenFileDialog())
                {
                    ofd.Filter = "ForceView Log File|*.fvdb";
                    if (ofd.ShowDialog() == DialogResult.OK)
                    {
                        Dictionary<string, List<ICurveResponse>> dict;
                        dict = new Dictionary<string, List<ICurveResponse>>();
                        // Starts at int.MinValue so the first entry's length replaces it; with no
                        // entries it stays below 600, so the fill prompt still appears.
                        int maxCurve = int.MinValue;
                        LogHeader header;
                        int warnings;
                        List<CfmLogEntry> logs = CfmLogger.Read(ofd.FileName, true, out header, out warnings);
                        string parentGood = null;
                        foreach (CfmLogEntry entry in logs)
                        {
                            string comment = entry.Comment == null ? "" : entry.Comment;
                            if (comment.Contains("ignore")) continue;
                            if (comment.Contains("<<"))
                            {
                                comment = parentGood ?? comment;
                                parentGood = null;
                            }
                            else if (comment.Contains(">>"))
                            {
                                parentGood = comment.Replace(">>", "");
                                comment = parentGood;
                            }
                            else if (parentGood != null)
                            {
                                comment = parentGood;
                            }
                            if (!dict.ContainsKey(comment))
                                dict[comment] = new List<ICurveResponse>();
                            dict[comment].Add(entry.RunCurve);
                            if (entry.RunCurve.Data.Length > maxCurve)
                                maxCurve = entry.RunCurve.Data.Length;
                        }

                        // If the longest curve has fewer than 600 samples, the user is offered
                        // fill, which is passed to UShortToInt for every curve.
                        bool fill = false;
                        if (maxCurve < 600)
                            fill = MessageBox.Show("The curves in this log file have very short sample counts.  Would you like to auto-fill in values in between?", "ForceView", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes;

                        List<CurveGroup> groups = new List<CurveGroup>();
                        foreach (KeyValuePair<string, List<ICurveResponse>> kvp in dict)
                        {
                            // Setup color
                            Color color;
                            if (String.IsNullOrEmpty(kvp.Key))
                                color = Colors.Good;
                            else
                                color = Colors.NextBadColor();
                            CurveGroup group = new CurveGroup(color);
                            group.Description = kvp.Key;
                            this._curve.InitializeCurveSet(color);

                            // Parse in all the curves
                            foreach (ICurveResponse res in kvp.Value)
                            {
                                // Each curve is parsed with its own height from
                                // CurveImage.ActualHeight, together with its converted sample
                                // data.
                                int height = (int)CurveImage.ActualHeight(res);
                                group.Parse(OverlappedCurve.UShortToInt(res.Data, fill), height);
                            }

                            // Add it to the groups
                            if (color == Colors.Good)
                                groups.Insert(0, group);
                            else
                                groups.Add(group);
                        }
                        this.LoadGroups(groups);
                    }
                }
            }
        }

        /// <summary>
        /// Takes the next palette color, so repeated clicks cycle through Orange, Magenta and
        /// onward. The button is enabled only in capture mode.
        /// </summary>
        private void OnAddBadGroup(object sender, EventArgs e)
        {
            CurveTypeControl ctc = new CurveTypeControl();
            ctc.BackColor = Colors.NextBadColor();
            this.AddCurveTypeControl(ctc, "Bad Group", "");
        }

        /// <summary>
        /// Moves the control to the end of _ctclist, which sets its group's position in the next
        /// CurveGroups array, then redraws.
        /// </summary>
        private void OnBringToFrontCurveTypeControl(object sender, EventArgs e)
        {
            CurveTypeControl ctc = (sender as ToolStripItem).Owner.Tag as CurveTypeControl;
            _ctclist.Remove(ctc);
            _ctclist.Add(ctc);
            this.OnGroupListCheckedChanged(null, null);
        }

        #endregion

        #region Disposing

        /// <summary>
        /// Unsubscribes from the channel whatever the disposing flag is, so the channel no longer
        /// calls into a disposed form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            _channel.ObjectParsedInvoked -= new Talrenix.Communications.TypedEventHandler<object>(OnObjectParsed);

            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #endregion

        #region Designer Generated Forms

        private System.ComponentModel.IContainer components;
        private OverlappedCurve _curve;
        private System.Windows.Forms.Button _btnClose;
        private System.Windows.Forms.Label _lblSelectIncoming;
        private FlowLayoutPanel _flowGroups;
        private System.Windows.Forms.Button _btnClearIncoming;

        /// <summary>
        /// Most display checkboxes and the radio buttons call OnGroupListCheckedChanged. Average,
        /// All Curves, Fill Min/Max and Min/Max call OnDisplayModeChanged. _numSlopeAmp and
        /// _numHeightInterval have no ValueChanged handler, so their values take effect only at the
        /// next redraw. _grpDisplayMode starts disabled until SwitchToView(true).
        /// </summary>
        private void InitializeComponent()
        {
            this._lblSelectIncoming = new System.Windows.Forms.Label();
            this._flowGroups = new System.Windows.Forms.FlowLayoutPanel();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this._tsSystem = new System.Windows.Forms.ToolStripDropDownButton();
            this._tsSystemClose = new System.Windows.Forms.ToolStripMenuItem();
            this._tsSaveGroups = new System.Windows.Forms.ToolStripButton();
            this._tsLoadGroups = new System.Windows.Forms.ToolStripButton();
            this._tsLoadLog = new System.Windows.Forms.ToolStripButton();
            this._ofd = new System.Windows.Forms.OpenFileDialog();
            this._sfd = new System.Windows.Forms.SaveFileDialog();
            this._grpDisplayMode = new System.Windows.Forms.GroupBox();
            this._numPeakSampleRatio = new System.Windows.Forms.NumericUpDown();
            this._chkPeakSampleArea = new System.Windows.Forms.CheckBox();
            this._chkPeakSampleRatio = new System.Windows.Forms.CheckBox();
            this._chkSampleCount = new System.Windows.Forms.CheckBox();
            this._chkAlignPeak = new System.Windows.Forms.CheckBox();
            this._chkAverageArea = new System.Windows.Forms.CheckBox();
            this._chkCalculateRegions = new System.Windows.Forms.CheckBox();
            this._numSlopeAmp = new System.Windows.Forms.NumericUpDown();
            this._numHeightInterval = new System.Windows.Forms.NumericUpDown();
            this._chkHDiff = new System.Windows.Forms.CheckBox();
            this._chkSlope = new System.Windows.Forms.CheckBox();
            this._chkArea = new System.Windows.Forms.CheckBox();
            this._lblGlobal = new System.Windows.Forms.Label();
            this._numAlign = new System.Windows.Forms.NumericUpDown();
            this._chkAlign = new System.Windows.Forms.CheckBox();
            this._chkMinMax = new System.Windows.Forms.CheckBox();
            this._chkAllCurves = new System.Windows.Forms.CheckBox();
            this._chkAverage = new System.Windows.Forms.CheckBox();
            this._chkFillMinMax = new System.Windows.Forms.CheckBox();
            this._panelAlign = new System.Windows.Forms.Panel();
            this._rdoAlignFromRight = new System.Windows.Forms.RadioButton();
            this._rdoAlignFromLeft = new System.Windows.Forms.RadioButton();
            this._btnClose = new System.Windows.Forms.Button();
            this._btnSwitch = new System.Windows.Forms.Button();
            this._btnAddBad = new System.Windows.Forms.Button();
            this._btnClearIncoming = new System.Windows.Forms.Button();
            this._curve = new Talrenix.Cfm.Imaging.OverlappedCurve();
            this._chkPartialPeakSample = new System.Windows.Forms.CheckBox();
            System.Windows.Forms.ToolStripSeparator tsSep1 = new System.Windows.Forms.ToolStripSeparator();
            System.Windows.Forms.ToolStripSeparator tsSep2 = new System.Windows.Forms.ToolStripSeparator();
            System.Windows.Forms.Label lblSlopeAmp = new System.Windows.Forms.Label();
            this.toolStrip1.SuspendLayout();
            this._grpDisplayMode.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._numPeakSampleRatio)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._numSlopeAmp)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._numHeightInterval)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._numAlign)).BeginInit();
            this._panelAlign.SuspendLayout();
            this.SuspendLayout();
            // 
            // tsSep1
            // 
            tsSep1.Name = "tsSep1";
            tsSep1.Size = new System.Drawing.Size(6, 25);
            // 
            // tsSep2
            // 
            tsSep2.Name = "tsSep2";
            tsSep2.Size = new System.Drawing.Size(6, 25);
            // 
            // lblSlopeAmp
            // 
            lblSlopeAmp.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            lblSlopeAmp.AutoSize = true;
            lblSlopeAmp.Location = new System.Drawing.Point(99, 79);
            lblSlopeAmp.Name = "lblAmp";
            lblSlopeAmp.Size = new System.Drawing.Size(15, 18);
            lblSlopeAmp.TabIndex = 30;
            lblSlopeAmp.Text = "x";
            // 
            // _lblSelectIncoming
            // 
            this._lblSelectIncoming.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this._lblSelectIncoming.AutoSize = true;
            this._lblSelectIncoming.Location = new System.Drawing.Point(802, 29);
            this._lblSelectIncoming.Name = "_lblSelectIncoming";
            this._lblSelectIncoming.Size = new System.Drawing.Size(144, 18);
            this._lblSelectIncoming.TabIndex = 29;
            this._lblSelectIncoming.Text = "Select Incoming Group:";
            // 
            // _flowGroups
            // 
            this._flowGroups.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this._flowGroups.AutoScroll = true;
            this._flowGroups.Location = new System.Drawing.Point(805, 47);
            this._flowGroups.Margin = new System.Windows.Forms.Padding(0);
            this._flowGroups.Name = "_flowGroups";
            this._flowGroups.Size = new System.Drawing.Size(182, 528);
            this._flowGroups.TabIndex = 30;
            // 
            // toolStrip1
            // 
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this._tsSystem,
            tsSep1,
            this._tsSaveGroups,
            this._tsLoadGroups,
            tsSep2,
            this._tsLoadLog});
            this.toolStrip1.Location = new System.Drawing.Point(0, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(998, 25);
            this.toolStrip1.TabIndex = 37;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // _tsSystem
            // 
            this._tsSystem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this._tsSystemClose});
            this._tsSystem.Image = Properties.Resources.server;
            this._tsSystem.ImageTransparentColor = System.Drawing.Color.Magenta;
            this._tsSystem.Name = "_tsSystem";
            this._tsSystem.Size = new System.Drawing.Size(74, 22);
            this._tsSystem.Text = "System";
            // 
            // _tsSystemClose
            // 
            this._tsSystemClose.Image = Properties.Resources.door_open;
            this._tsSystemClose.Name = "_tsSystemClose";
            this._tsSystemClose.Size = new System.Drawing.Size(103, 22);
            this._tsSystemClose.Text = "Close";
            this._tsSystemClose.Click += new System.EventHandler(this.OnClose);
            // 
            // _tsSaveGroups
            // 
            this._tsSaveGroups.Image = Properties.Resources.chart_curve_edit;
            this._tsSaveGroups.ImageTransparentColor = System.Drawing.Color.Magenta;
            this._tsSaveGroups.Name = "_tsSaveGroups";
            this._tsSaveGroups.Size = new System.Drawing.Size(126, 22);
            this._tsSaveGroups.Text = "Save Curve Groups";
            this._tsSaveGroups.Click += new System.EventHandler(this.OnSaveGroups);
            // 
            // _tsLoadGroups
            // 
            this._tsLoadGroups.Image = Properties.Resources.chart_curve_go;
            this._tsLoadGroups.ImageTransparentColor = System.Drawing.Color.Magenta;
            this._tsLoadGroups.Name = "_tsLoadGroups";
            this._tsLoadGroups.Size = new System.Drawing.Size(128, 22);
            this._tsLoadGroups.Text = "Load Curve Groups";
            this._tsLoadGroups.Click += new System.EventHandler(this.OnLoadGroups);
            // 
            // _tsLoadLog
            // 
            this._tsLoadLog.Image = Properties.Resources.book_open;
            this._tsLoadLog.ImageTransparentColor = System.Drawing.Color.Magenta;
            this._tsLoadLog.Name = "_tsLoadLog";
            this._tsLoadLog.Size = new System.Drawing.Size(97, 22);
            this._tsLoadLog.Text = "Load Log File";
            this._tsLoadLog.Click += new System.EventHandler(this.OnLoadLog);
            // 
            // _ofd
            // 
            this._ofd.Filter = "Curve Groups File|*.curvegroups";
            // 
            // _sfd
            // 
            this._sfd.Filter = "Curve Groups File|*.curvegroups";
            // 
            // _grpDisplayMode
            // 
            this._grpDisplayMode.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this._grpDisplayMode.Controls.Add(this._numPeakSampleRatio);
            this._grpDisplayMode.Controls.Add(this._chkPartialPeakSample);
            this._grpDisplayMode.Controls.Add(this._chkPeakSampleArea);
            this._grpDisplayMode.Controls.Add(this._chkPeakSampleRatio);
            this._grpDisplayMode.Controls.Add(this._chkSampleCount);
            this._grpDisplayMode.Controls.Add(this._chkAlignPeak);
            this._grpDisplayMode.Controls.Add(this._chkAverageArea);
            this._grpDisplayMode.Controls.Add(this._chkCalculateRegions);
            this._grpDisplayMode.Controls.Add(this._numSlopeAmp);
            this._grpDisplayMode.Controls.Add(this._numHeightInterval);
            this._grpDisplayMode.Controls.Add(this._chkHDiff);
            this._grpDisplayMode.Controls.Add(this._chkSlope);
            this._grpDisplayMode.Controls.Add(this._chkArea);
            this._grpDisplayMode.Controls.Add(this._lblGlobal);
            this._grpDisplayMode.Controls.Add(this._numAlign);
            this._grpDisplayMode.Controls.Add(this._chkAlign);
            this._grpDisplayMode.Controls.Add(this._chkMinMax);
            this._grpDisplayMode.Controls.Add(this._chkAllCurves);
            this._grpDisplayMode.Controls.Add(this._chkAverage);
            this._grpDisplayMode.Controls.Add(this._chkFillMinMax);
            this._grpDisplayMode.Controls.Add(this._panelAlign);
            this._grpDisplayMode.Controls.Add(lblSlopeAmp);
            this._grpDisplayMode.Enabled = false;
            this._grpDisplayMode.Location = new System.Drawing.Point(640, 29);
            this._grpDisplayMode.Name = "_grpDisplayMode";
            this._grpDisplayMode.Size = new System.Drawing.Size(156, 546);
            this._grpDisplayMode.TabIndex = 38;
            this._grpDisplayMode.TabStop = false;
            this._grpDisplayMode.Text = "Display Mode";
            // 
            // _numPeakSampleRatio
            // 
            this._numPeakSampleRatio.Location = new System.Drawing.Point(59, 289);
            this._numPeakSampleRatio.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this._numPeakSampleRatio.Name = "_numPeakSampleRatio";
            this._numPeakSampleRatio.Size = new System.Drawing.Size(40, 23);
            this._numPeakSampleRatio.TabIndex = 36;
            this._numPeakSampleRatio.Value = new decimal(new int[] {
            20,
            0,
            0,
            0});
            this._numPeakSampleRatio.ValueChanged += new System.EventHandler(this.OnGroupListCheckedChanged);
            // 
            // _chkPeakSampleArea
            // 
            this._chkPeakSampleArea.AutoSize = true;
            this._chkPeakSampleArea.Location = new System.Drawing.Point(6, 253);
            this._chkPeakSampleArea.Name = "_chkPeakSampleArea";
            this._chkPeakSampleArea.Size = new System.Drawing.Size(132, 22);
            this._chkPeakSampleArea.TabIndex = 38;
            this._chkPeakSampleArea.Text = "Peak Sample Area";
            this._chkPeakSampleArea.UseVisualStyleBackColor = true;
            this._chkPeakSampleArea.CheckedChanged += new System.EventHandler(this.OnGroupListCheckedChanged);
            // 
            // _chkPeakSampleRatio
            // 
            this._chkPeakSampleRatio.AutoSize = true;
            this._chkPeakSampleRatio.Location = new System.Drawing.Point(6, 236);
            this._chkPeakSampleRatio.Name = "_chkPeakSampleRatio";
            this._chkPeakSampleRatio.Size = new System.Drawing.Size(136, 22);
            this._chkPeakSampleRatio.TabIndex = 37;
            this._chkPeakSampleRatio.Text = "Peak Sample Ratio";
            this._chkPeakSampleRatio.UseVisualStyleBackColor = true;
            this._chkPeakSampleRatio.CheckedChanged += new System.EventHandler(this.OnGroupListCheckedChanged);
            // 
            // _chkSampleCount
            // 
            this._chkSampleCount.AutoSize = true;
            this._chkSampleCount.Location = new System.Drawing.Point(6, 208);
            this._chkSampleCount.Name = "_chkSampleCount";
            this._chkSampleCount.Size = new System.Drawing.Size(113, 22);
            this._chkSampleCount.TabIndex = 35;
            this._chkSampleCount.Text = "Sample Counts";
            this._chkSampleCount.UseVisualStyleBackColor = true;
            this._chkSampleCount.CheckedChanged += new System.EventHandler(this.OnGroupListCheckedChanged);
            // 
            // _chkAlignPeak
            // 
            this._chkAlignPeak.AutoSize = true;
            this._chkAlignPeak.Location = new System.Drawing.Point(3, 503);
            this._chkAlignPeak.Name = "_chkAlignPeak";
            this._chkAlignPeak.Size = new System.Drawing.Size(88, 22);
            this._chkAlignPeak.TabIndex = 34;
            this._chkAlignPeak.Text = "Align Peak";
            this._chkAlignPeak.UseVisualStyleBackColor = true;
            this._chkAlignPeak.CheckedChanged += new System.EventHandler(this.OnGroupListCheckedChanged);
            // 
            // _chkAverageArea
            // 
            this._chkAverageArea.AutoSize = true;
            this._chkAverageArea.Location = new System.Drawing.Point(6, 134);
            this._chkAverageArea.Name = "_chkAverageArea";
            this._chkAverageArea.Size = new System.Drawing.Size(106, 22);
            this._chkAverageArea.TabIndex = 32;
            this._chkAverageArea.Text = "Average Area";
            this._chkAverageArea.UseVisualStyleBackColor = true;
            this._chkAverageArea.CheckedChanged += new System.EventHandler(this.OnGroupListCheckedChanged);
            // 
            // _chkCalculateRegions
            // 
            this._chkCalculateRegions.AutoSize = true;
            this._chkCalculateRegions.Location = new System.Drawing.Point(6, 326);
            this._chkCalculateRegions.Name = "_chkCalculateRegions";
            this._chkCalculateRegions.Size = new System.Drawing.Size(130, 22);
            this._chkCalculateRegions.TabIndex = 31;
            this._chkCalculateRegions.Text = "Calculate Regions";
            this._chkCalculateRegions.UseVisualStyleBackColor = true;
            this._chkCalculateRegions.CheckedChanged += new System.EventHandler(this.OnGroupListCheckedChanged);
            // 
            // _numSlopeAmp
            // 
            this._numSlopeAmp.Location = new System.Drawing.Point(74, 77);
            this._numSlopeAmp.Maximum = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this._numSlopeAmp.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this._numSlopeAmp.Name = "_numSlopeAmp";
            this._numSlopeAmp.Size = new System.Drawing.Size(40, 23);
            this._numSlopeAmp.TabIndex = 12;
            this._numSlopeAmp.Value = new decimal(new int[] {
            5,
            0,
            0,
            0});
            // 
            // _numHeightInterval
            // 
            this._numHeightInterval.Location = new System.Drawing.Point(59, 179);
            this._numHeightInterval.Maximum = new decimal(new int[] {
            50,
            0,
            0,
            0});
            this._numHeightInterval.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this._numHeightInterval.Name = "_numHeightInterval";
            this._numHeightInterval.Size = new System.Drawing.Size(40, 23);
            this._numHeightInterval.TabIndex = 7;
            this._numHeightInterval.Value = new decimal(new int[] {
            20,
            0,
            0,
            0});
            // 
            // _chkHDiff
            // 
            this._chkHDiff.AutoSize = true;
            this._chkHDiff.Location = new System.Drawing.Point(6, 162);
            this._chkHDiff.Name = "_chkHDiff";
            this._chkHDiff.Size = new System.Drawing.Size(92, 22);
            this._chkHDiff.TabIndex = 4;
            this._chkHDiff.Text = "Height Diff";
            this._chkHDiff.UseVisualStyleBackColor = true;
            this._chkHDiff.CheckedChanged += new System.EventHandler(this.OnGroupListCheckedChanged);
            // 
            // _chkSlope
            // 
            this._chkSlope.AutoSize = true;
            this._chkSlope.Location = new System.Drawing.Point(6, 78);
            this._chkSlope.Name = "_chkSlope";
            this._chkSlope.Size = new System.Drawing.Size(58, 22);
            this._chkSlope.TabIndex = 11;
            this._chkSlope.Text = "Slope";
            this._chkSlope.UseVisualStyleBackColor = true;
            this._chkSlope.CheckedChanged += new System.EventHandler(this.OnGroupListCheckedChanged);
            // 
            // _chkArea
            // 
            this._chkArea.AutoSize = true;
            this._chkArea.Location = new System.Drawing.Point(6, 106);
            this._chkArea.Name = "_chkArea";
            this._chkArea.Size = new System.Drawing.Size(54, 22);
            this._chkArea.TabIndex = 10;
            this._chkArea.Text = "Area";
            this._chkArea.UseVisualStyleBackColor = true;
            this._chkArea.CheckedChanged += new System.EventHandler(this.OnGroupListCheckedChanged);
            // 
            // _lblGlobal
            // 
            this._lblGlobal.AutoSize = true;
            this._lblGlobal.Font = new System.Drawing.Font("Trebuchet MS", 9.75F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._lblGlobal.Location = new System.Drawing.Point(3, 366);
            this._lblGlobal.Name = "_lblGlobal";
            this._lblGlobal.Size = new System.Drawing.Size(49, 18);
            this._lblGlobal.TabIndex = 8;
            this._lblGlobal.Text = "Global:";
            // 
            // _numAlign
            // 
            this._numAlign.Location = new System.Drawing.Point(56, 386);
            this._numAlign.Maximum = new decimal(new int[] {
            75,
            0,
            0,
            0});
            this._numAlign.Minimum = new decimal(new int[] {
            5,
            0,
            0,
            0});
            this._numAlign.Name = "_numAlign";
            this._numAlign.Size = new System.Drawing.Size(40, 23);
            this._numAlign.TabIndex = 6;
            this._numAlign.Value = new decimal(new int[] {
            20,
            0,
            0,
            0});
            this._numAlign.ValueChanged += new System.EventHandler(this.OnGroupListCheckedChanged);
            // 
            // _chkAlign
            // 
            this._chkAlign.AutoSize = true;
            this._chkAlign.Location = new System.Drawing.Point(3, 387);
            this._chkAlign.Name = "_chkAlign";
            this._chkAlign.Size = new System.Drawing.Size(56, 22);
            this._chkAlign.TabIndex = 5;
            this._chkAlign.Text = "Align";
            this._chkAlign.UseVisualStyleBackColor = true;
            this._chkAlign.CheckedChanged += new System.EventHandler(this.OnGroupListCheckedChanged);
            // 
            // _chkMinMax
            // 
            this._chkMinMax.AutoSize = true;
            this._chkMinMax.Checked = true;
            this._chkMinMax.CheckState = System.Windows.Forms.CheckState.Checked;
            this._chkMinMax.Location = new System.Drawing.Point(3, 475);
            this._chkMinMax.Name = "_chkMinMax";
            this._chkMinMax.Size = new System.Drawing.Size(79, 22);
            this._chkMinMax.TabIndex = 3;
            this._chkMinMax.Text = "Min/Max";
            this._chkMinMax.UseVisualStyleBackColor = true;
            this._chkMinMax.CheckedChanged += new System.EventHandler(this.OnDisplayModeChanged);
            // 
            // _chkAllCurves
            // 
            this._chkAllCurves.AutoSize = true;
            this._chkAllCurves.Location = new System.Drawing.Point(6, 50);
            this._chkAllCurves.Name = "_chkAllCurves";
            this._chkAllCurves.Size = new System.Drawing.Size(85, 22);
            this._chkAllCurves.TabIndex = 2;
            this._chkAllCurves.Text = "All Curves";
            this._chkAllCurves.UseVisualStyleBackColor = true;
            this._chkAllCurves.CheckedChanged += new System.EventHandler(this.OnDisplayModeChanged);
            // 
            // _chkAverage
            // 
            this._chkAverage.AutoSize = true;
            this._chkAverage.Location = new System.Drawing.Point(6, 22);
            this._chkAverage.Name = "_chkAverage";
            this._chkAverage.Size = new System.Drawing.Size(113, 22);
            this._chkAverage.TabIndex = 1;
            this._chkAverage.Text = "Average Curve";
            this._chkAverage.UseVisualStyleBackColor = true;
            this._chkAverage.CheckedChanged += new System.EventHandler(this.OnDisplayModeChanged);
            // 
            // _chkFillMinMax
            // 
            this._chkFillMinMax.AutoSize = true;
            this._chkFillMinMax.Location = new System.Drawing.Point(3, 447);
            this._chkFillMinMax.Name = "_chkFillMinMax";
            this._chkFillMinMax.Size = new System.Drawing.Size(100, 22);
            this._chkFillMinMax.TabIndex = 0;
            this._chkFillMinMax.Text = "Fill Min/Max";
            this._chkFillMinMax.UseVisualStyleBackColor = true;
            this._chkFillMinMax.CheckedChanged += new System.EventHandler(this.OnDisplayModeChanged);
            // 
            // _panelAlign
            // 
            this._panelAlign.Controls.Add(this._rdoAlignFromRight);
            this._panelAlign.Controls.Add(this._rdoAlignFromLeft);
            this._panelAlign.Location = new System.Drawing.Point(20, 403);
            this._panelAlign.Margin = new System.Windows.Forms.Padding(0);
            this._panelAlign.Name = "_panelAlign";
            this._panelAlign.Size = new System.Drawing.Size(94, 41);
            this._panelAlign.TabIndex = 9;
            // 
            // _rdoAlignFromRight
            // 
            this._rdoAlignFromRight.AutoSize = true;
            this._rdoAlignFromRight.Checked = true;
            this._rdoAlignFromRight.Font = new System.Drawing.Font("Trebuchet MS", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._rdoAlignFromRight.Location = new System.Drawing.Point(3, 19);
            this._rdoAlignFromRight.Margin = new System.Windows.Forms.Padding(0);
            this._rdoAlignFromRight.Name = "_rdoAlignFromRight";
            this._rdoAlignFromRight.Size = new System.Drawing.Size(80, 20);
            this._rdoAlignFromRight.TabIndex = 1;
            this._rdoAlignFromRight.TabStop = true;
            this._rdoAlignFromRight.Text = "From Right";
            this._rdoAlignFromRight.UseVisualStyleBackColor = true;
            this._rdoAlignFromRight.CheckedChanged += new System.EventHandler(this.OnGroupListCheckedChanged);
            // 
            // _rdoAlignFromLeft
            // 
            this._rdoAlignFromLeft.AutoSize = true;
            this._rdoAlignFromLeft.Font = new System.Drawing.Font("Trebuchet MS", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._rdoAlignFromLeft.Location = new System.Drawing.Point(3, 3);
            this._rdoAlignFromLeft.Margin = new System.Windows.Forms.Padding(0);
            this._rdoAlignFromLeft.Name = "_rdoAlignFromLeft";
            this._rdoAlignFromLeft.Size = new System.Drawing.Size(75, 20);
            this._rdoAlignFromLeft.TabIndex = 0;
            this._rdoAlignFromLeft.Text = "From Left";
            this._rdoAlignFromLeft.UseVisualStyleBackColor = true;
            this._rdoAlignFromLeft.CheckedChanged += new System.EventHandler(this.OnGroupListCheckedChanged);
            // 
            // _btnClose
            // 
            this._btnClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this._btnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this._btnClose.Font = new System.Drawing.Font("Trebuchet MS", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._btnClose.Image = global::ForceView.Properties.Resources.door_open;
            this._btnClose.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this._btnClose.Location = new System.Drawing.Point(893, 620);
            this._btnClose.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this._btnClose.Name = "_btnClose";
            this._btnClose.Size = new System.Drawing.Size(93, 33);
            this._btnClose.TabIndex = 27;
            this._btnClose.Text = "Close";
            this._btnClose.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this._btnClose.UseVisualStyleBackColor = true;
            this._btnClose.Click += new System.EventHandler(this.OnClose);
            // 
            // _btnSwitch
            // 
            this._btnSwitch.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right))));
            this._btnSwitch.Image = Properties.Resources.arrow_refresh_small;
            this._btnSwitch.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this._btnSwitch.Location = new System.Drawing.Point(640, 581);
            this._btnSwitch.Name = "_btnSwitch";
            this._btnSwitch.Size = new System.Drawing.Size(156, 33);
            this._btnSwitch.TabIndex = 39;
            this._btnSwitch.Text = "Switch to Viewing";
            this._btnSwitch.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this._btnSwitch.UseVisualStyleBackColor = true;
            this._btnSwitch.Click += new System.EventHandler(this.OnSwitchMode);
            // 
            // _btnAddBad
            // 
            this._btnAddBad.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this._btnAddBad.Image = Properties.Resources.cross;
            this._btnAddBad.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this._btnAddBad.Location = new System.Drawing.Point(805, 580);
            this._btnAddBad.Name = "_btnAddBad";
            this._btnAddBad.Size = new System.Drawing.Size(182, 33);
            this._btnAddBad.TabIndex = 41;
            this._btnAddBad.Text = "Add Bad Group";
            this._btnAddBad.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this._btnAddBad.UseVisualStyleBackColor = true;
            this._btnAddBad.Click += new System.EventHandler(this.OnAddBadGroup);
            // 
            // _btnClearIncoming
            // 
            this._btnClearIncoming.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this._btnClearIncoming.Image = Properties.Resources.control_equalizer_blue;
            this._btnClearIncoming.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this._btnClearIncoming.Location = new System.Drawing.Point(12, 619);
            this._btnClearIncoming.Name = "_btnClearIncoming";
            this._btnClearIncoming.Size = new System.Drawing.Size(164, 33);
            this._btnClearIncoming.TabIndex = 34;
            this._btnClearIncoming.Text = "Clear Incoming";
            this._btnClearIncoming.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this._btnClearIncoming.UseVisualStyleBackColor = true;
            this._btnClearIncoming.Click += new System.EventHandler(this.OnClearCurrent);
            // 
            // _curve
            // 
            this._curve.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this._curve.HighlightEnabled = false;
            this._curve.Location = new System.Drawing.Point(14, 29);
            this._curve.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this._curve.Name = "_curve";
            this._curve.Size = new System.Drawing.Size(620, 585);
            this._curve.TabIndex = 0;
            this._curve.Text = "overlappedCurve1";
            // 
            // _chkPartialPeakSample
            // 
            this._chkPartialPeakSample.AutoSize = true;
            this._chkPartialPeakSample.Location = new System.Drawing.Point(6, 270);
            this._chkPartialPeakSample.Name = "_chkPartialPeakSample";
            this._chkPartialPeakSample.Size = new System.Drawing.Size(132, 22);
            this._chkPartialPeakSample.TabIndex = 39;
            this._chkPartialPeakSample.Text = "Partial Peak Ratio";
            this._chkPartialPeakSample.UseVisualStyleBackColor = true;
            this._chkPartialPeakSample.CheckedChanged += new System.EventHandler(this.OnGroupListCheckedChanged);
            // 
            // OverlapModeForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(998, 666);
            this.Controls.Add(this._grpDisplayMode);
            this.Controls.Add(this.toolStrip1);
            this.Controls.Add(this._btnSwitch);
            this.Controls.Add(this._btnAddBad);
            this.Controls.Add(this._flowGroups);
            this.Controls.Add(this._btnClearIncoming);
            this.Controls.Add(this._lblSelectIncoming);
            this.Controls.Add(this._curve);
            this.Controls.Add(this._btnClose);
            this.Font = new System.Drawing.Font("Trebuchet MS", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.Name = "OverlapModeForm";
            this.Text = "Overlap Mode";
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this._grpDisplayMode.ResumeLayout(false);
            this._grpDisplayMode.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this._numPeakSampleRatio)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._numSlopeAmp)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._numHeightInterval)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._numAlign)).EndInit();
            this._panelAlign.ResumeLayout(false);
            this._panelAlign.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        #region Designer Generated Properties

        /// <summary>
        /// _ofd and _sfd both filter for *.curvegroups, the format that OnSaveGroups writes and
        /// OnLoadGroups reads.
        /// </summary>
        private OpenFileDialog _ofd;
        private SaveFileDialog _sfd;
        private System.Windows.Forms.GroupBox _grpDisplayMode;
        private System.Windows.Forms.CheckBox _chkAllCurves;
        private System.Windows.Forms.CheckBox _chkAverage;
        private System.Windows.Forms.CheckBox _chkFillMinMax;
        private System.Windows.Forms.Button _btnSwitch;
        private System.Windows.Forms.ToolStripButton _tsLoadLog;
        private System.Windows.Forms.CheckBox _chkMinMax;
        private System.Windows.Forms.Button _btnAddBad;
        private CheckBox _chkHDiff;
        private CheckBox _chkAlign;
        private NumericUpDown _numAlign;
        private NumericUpDown _numHeightInterval;
        private Label _lblGlobal;
        private ToolStrip toolStrip1;
        private ToolStripDropDownButton _tsSystem;
        private ToolStripMenuItem _tsSystemClose;
        private ToolStripButton _tsSaveGroups;
        private ToolStripButton _tsLoadGroups;
        private Panel _panelAlign;
        private RadioButton _rdoAlignFromLeft;
        private RadioButton _rdoAlignFromRight;
        private CheckBox _chkArea;
        private CheckBox _chkSlope;
        private NumericUpDown _numSlopeAmp;
        private CheckBox _chkCalculateRegions;
        private CheckBox _chkAverageArea;
        private CheckBox _chkAlignPeak;
        private CheckBox _chkSampleCount;
        private NumericUpDown _numPeakSampleRatio;
        private CheckBox _chkPeakSampleRatio;
        private CheckBox _chkPeakSampleArea;
        private CheckBox _chkPartialPeakSample;

        #endregion
    }
}
