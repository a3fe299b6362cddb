using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Talrenix.Cfm.Library;

namespace Talrenix.Cfm.TerminalValidation.Data
{
    /// <summary>
    /// The file view's summary in place of the live curve: the log's name, its learn peak and, per
    /// kind of crimp, the samples found against the samples the study requires (green when enough).
    /// </summary>
    public class LogFileStats : UserControl
    {
        private readonly FormValidation _owner;
        private readonly Label _lblFile = new Label();
        private readonly Label _lblLearnPeak = new Label();
        private readonly Label[] _lblCounts = new Label[4];

        public LogFileStats(FormValidation owner)
        {
            _owner = owner;
            BackColor = Color.White;
            var table = new TableLayoutPanel { ColumnCount = 1, RowCount = 6, Dock = DockStyle.Fill };
            foreach (Label lbl in new[] { _lblFile, _lblLearnPeak })
                AddRow(table, lbl);
            for (int i = 0; i < _lblCounts.Length; i++)
                AddRow(table, _lblCounts[i] = new Label());
            _lblFile.Font = new Font("Trebuchet MS", 9.75F, FontStyle.Italic);
            Controls.Add(table);
        }

        private static void AddRow(TableLayoutPanel table, Label lbl)
        {
            table.RowStyles.Add(new RowStyle(SizeType.Percent, 100F / 6));
            lbl.Dock = DockStyle.Fill;
            lbl.Font = new Font("Trebuchet MS", 12F);
            lbl.TextAlign = ContentAlignment.MiddleLeft;
            table.Controls.Add(lbl);
        }

        /// <summary>
        /// Shows the counts of a replayed log; the learn peak comes from the study's learn step.
        /// </summary>
        public void UpdateFileStats(LogFileRecStats stats, List<TermProcess> steps)
        {
            _lblFile.Text = Path.GetFileName(_owner.LogFilePath ?? "");
            TermProcess learn = steps.Find(s => s.ProcessStep == Process.LearnCFM);
            _lblLearnPeak.Text = $"{CfmOps.RM.GetString("tmv_LearnPeak")}: {learn?.LearnPeak ?? 0}";
            ShowCount(_lblCounts[0], "tmv_EmptyCrimps", stats.NumEmpty, stats.ReqEmpty);
            ShowCount(_lblCounts[1], "tmv_GoodCrimps", stats.NumGood, stats.ReqGood);
            ShowCount(_lblCounts[2], "tmv_MissingCrimps", stats.NumMissing, stats.ReqMissing);
            ShowCount(_lblCounts[3], "tmv_InsulCrimps", stats.NumInsul, stats.ReqInsul);
        }

        private static void ShowCount(Label lbl, string key, int found, int required)
        {
            lbl.Text = $"{CfmOps.RM.GetString(key)}: {found} / {required}";
            lbl.ForeColor = found >= required ? Color.Green : Color.FromArgb(192, 0, 0);
        }
    }
}
