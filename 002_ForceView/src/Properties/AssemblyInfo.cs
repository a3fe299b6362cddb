using System.Reflection;

// The program's version, as the code names it ("3.4.4.1" in MdiParent, SettingsForm, MachConfigForm).
[assembly: AssemblyVersion("3.4.4.1")]
[assembly: AssemblyFileVersion("3.4.4.1")]
