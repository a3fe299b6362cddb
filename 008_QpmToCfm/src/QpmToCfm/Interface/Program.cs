using System;
using System.Windows.Forms;

namespace QpmToCfm.Interface {
  static class Program {
    /// <summary>
    /// The main entry point for the application.
    /// </summary>
    [STAThread]
    static void Main() {
      // Visual styles are enabled before any form or control is created.
      Application.EnableVisualStyles();
      Application.SetCompatibleTextRenderingDefault(false);
      Application.Run(new QpmTestForm());
    }
  }
}
