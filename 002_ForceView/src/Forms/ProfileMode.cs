/*
 * Defines four profile modes: advanced, modify, load and save.
 */
using System.Resources;
using System.Windows.Forms;
using Talrenix.Cfm.Library;
using Talrenix.Cfm.Protocol;
using ForceView.Controls;
using Talrenix.Cfm.Interface;

namespace ForceView.Forms
{
    public enum ProfileMode
    {
        Advanced,
        Modify,
        Load,
        Save
    }
}
