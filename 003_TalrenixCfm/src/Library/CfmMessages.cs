/*
 * Wraps WinForms message boxes so that each situation has its own named method and callers never
 * handle the message text. Most methods pass a catalogue key to ShowKey, which looks the text up
 * through CfmOps.RM and hands it to Show, which adds the fixed caption. Ask, Inform, Warn and
 * Error only fix the buttons and icon on top of ShowKey. Methods that put data into the text build
 * it themselves, by appending or with string.Format, and then call Show. MessageBox boxes are
 * modal, so each call blocks the calling thread until the user answers; questions return the
 * DialogResult and notices discard it.
 */
using System;
using System.Windows.Forms;

namespace Talrenix.Cfm.Library
{
    /// <summary>
    /// The message boxes the CFM library and ForceView show. Every text comes from the string
    /// catalogue (CfmOps.RM); every box carries the caption CaptionForceview3.
    /// </summary>
    public static class CfmMessages
    {
        /// <summary>
        /// The caption of every ForceView message box.
        /// </summary>
        public const string CaptionForceview3 = "ForceView3";

        /// <summary>
        /// This is the one place the fixed caption is applied; a caller that needs a different
        /// caption uses CustomMessageBox instead.
        /// </summary>
        private static DialogResult Show(string text, MessageBoxButtons buttons, MessageBoxIcon icon)
        {
            return MessageBox.Show(text, CaptionForceview3, buttons, icon);
        }

        /// <summary>
        /// The text is looked up on every call rather than cached, so each box shows whatever the
        /// catalogue holds for the key at that moment.
        /// </summary>
        private static DialogResult ShowKey(string key, MessageBoxButtons buttons, MessageBoxIcon icon)
        {
            return Show(CfmOps.RM.GetString(key), buttons, icon);
        }

        /// <summary>
        /// Questions always carry the Question icon, while the caller chooses the buttons and reads
        /// the result.
        /// </summary>
        private static DialogResult Ask(string key, MessageBoxButtons buttons)
        {
            return ShowKey(key, buttons, MessageBoxIcon.Question);
        }

        /// <summary>
        /// Inform, Warn and Error show only an OK button, so the result carries no choice and these
        /// three return nothing.
        /// </summary>
        private static void Inform(string key)
        {
            ShowKey(key, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        private static void Warn(string key)
        {
            ShowKey(key, MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }

        private static void Error(string key)
        {
            ShowKey(key, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        /// <summary>
        /// Shows a box with the caller's own text, caption, buttons and icon.
        /// </summary>
        public static DialogResult CustomMessageBox(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon)
        {
            // Neither the catalogue nor the fixed caption is applied here; the text and caption
            // are shown exactly as given.
            return MessageBox.Show(text, caption, buttons, icon);
        }

        /// <summary>
        /// Shows an unexpected exception with the name of the place it was caught.
        /// </summary>
        public static void ExceptionError(Exception ex, string context)
        {
            // Example: with context "SaveLog" and ex.Message "Disk full", the box shows the
            // catalogue text, then " (SaveLog):", a line break and "Disk full". ex must not be
            // null, because ex.Message is read directly.
            Show(string.Format("{0} ({1}):\n{2}", CfmOps.RM.GetString("msg_ExceptionError"), context, ex.Message),
                MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        /// <summary>
        /// The user lacks the privilege. From the tray menu the main window may be hidden, so the
        /// box then goes to the desktop.
        /// </summary>
        public static void Unauthorized(bool fromTray)
        {
            // MessageBox.Show is called directly because the options argument is only reachable
            // through the overload that also takes a default button. Casting 0 to
            // MessageBoxOptions means no options when the call does not come from the tray.
            MessageBox.Show(CfmOps.RM.GetString("msg_Unauthorized"), CaptionForceview3, MessageBoxButtons.OK, MessageBoxIcon.Warning,
                MessageBoxDefaultButton.Button1, fromTray ? MessageBoxOptions.DefaultDesktopOnly : 0);
        }

        public static void AccessDenied() { Warn("msg_AccessDenied"); }

        public static void CannotDeleteTiled() { Warn("msg_CannotDeleteTiled"); }

        public static void CannotWriteProfile() { Error("msg_CannotWriteProfile"); }

        public static void CannotWriteSettings() { Error("msg_CannotWriteSettings"); }

        public static void ChartInitializationError() { Error("msg_ChartInitializationError"); }

        public static DialogResult ClearCalibrationConfirm() { return Ask("msg_ClearCalibrationConfirm", MessageBoxButtons.YesNo); }

        public static DialogResult ClearCalibrationData() { return Ask("msg_ClearCalibrationData", MessageBoxButtons.YesNo); }

        public static DialogResult CopyToForceView() { return Ask("msg_CopyToForceView", MessageBoxButtons.YesNo); }

        public static DialogResult DeleteFiles() { return Ask("msg_DeleteFiles", MessageBoxButtons.YesNo); }

        public static DialogResult DisconnectCFM() { return Ask("msg_DisconnectCFM", MessageBoxButtons.YesNo); }

        /// <summary>
        /// This is a Yes/No question with the Warning icon, so it calls ShowKey directly, since Ask
        /// would set the Question icon. NoConnectProductUnknown, ResetAllDefaults and
        /// ResetParmsDefaults do the same.
        /// </summary>
        public static DialogResult EthernetIPChangeAlert() { return ShowKey("msg_EthernetIPChangeAlert", MessageBoxButtons.YesNo, MessageBoxIcon.Warning); }

        public static void FailedClearCalibrateData() { Error("msg_FailedClearCalibrateData"); }

        public static void FailedToCreatePath() { Warn("msg_FailedToCreatePath"); }

        public static void FailedUpdate() { Error("msg_FailedUpdate"); }

        public static void FileNotFound(string path)
        {
            // The path goes on its own line below the catalogue text.
            Show(CfmOps.RM.GetString("msg_FileNotFound") + "\n" + path, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        public static void FileSaveError() { Error("msg_FileSaveError"); }

        public static void IPAlreadyAssigned() { Warn("msg_IPAlreadyAssigned"); }

        public static void IncompatibleDevice(string productId)
        {
            // The product id is appended after a space rather than formatted into the text, so the
            // catalogue text must read as a lead-in to it. IncompatibleLog does the same with the
            // firmware version.
            Show(CfmOps.RM.GetString("msg_IncompatibleDevice") + " " + productId, MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }

        public static void IncompatibleLog(string firmwareVersion)
        {
            Show(CfmOps.RM.GetString("msg_IncompatibleLog") + " " + firmwareVersion, MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }

        public static DialogResult IncompatibleProtocolVer(string protocolVersion)
        {
            // Here the catalogue text is a format string with the version at {0}, and OK or Cancel
            // lets the caller decide whether to go on. Any braces in that text must form valid
            // placeholders, or string.Format throws a FormatException.
            return Show(string.Format(CfmOps.RM.GetString("msg_IncompatibleProtocolVer"), protocolVersion),
                MessageBoxButtons.OKCancel, MessageBoxIcon.Warning);
        }

        public static void InvalidFile() { Error("msg_InvalidFile"); }

        public static void InvalidIPFormat() { Warn("msg_InvalidIPFormat"); }

        public static void InvalidIP_OctetValue() { Warn("msg_InvalidIP_OctetValue"); }

        public static void InvalidNumber() { Warn("msg_InvalidNumber"); }

        /// <summary>
        /// This is asked as OK/Cancel rather than Yes/No, so callers compare the result with
        /// DialogResult.OK.
        /// </summary>
        public static DialogResult LearnAllCFMs() { return Ask("msg_LearnAllCFMs", MessageBoxButtons.OKCancel); }

        public static DialogResult NoConnectProductUnknown() { return ShowKey("msg_NoConnectProductUnknown", MessageBoxButtons.OKCancel, MessageBoxIcon.Warning); }

        public static void NoConnection() { Warn("msg_NoConnection"); }

        public static void NoEntries() { Inform("msg_NoEntries"); }

        public static void NoLearnSignal() { Warn("msg_NoLearnSignal"); }

        /// <summary>
        /// Yes overwrites the part on the device, No skips the file, Cancel stops.
        /// </summary>
        public static DialogResult PartNumberExists(string partName)
        {
            // The part name fills {0} of the catalogue text.
            return Show(string.Format(CfmOps.RM.GetString("msg_PartNumberExists"), partName),
                MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
        }

        /// <summary>
        /// The device's part table is full. The answer (OK) is never Yes, so no write follows.
        /// </summary>
        public static DialogResult PartNumberTableInSufficientSpace()
        {
            return ShowKey("msg_PartNumberTableInSufficientSpace", MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }

        public static void PassMismatchNew() { Warn("msg_PassMismatchNew"); }

        public static void PassMismatchOld() { Warn("msg_PassMismatchOld"); }

        public static void PathAlreadyInUse() { Warn("msg_PathAlreadyInUse"); }

        public static void PresetFileNotCreated() { Error("msg_PresetFileNotCreated"); }

        public static void ProfileWritten() { Inform("msg_ProfileWritten"); }

        public static DialogResult ResetAllDefaults() { return ShowKey("msg_ResetAllDefaults", MessageBoxButtons.YesNo, MessageBoxIcon.Warning); }

        public static DialogResult ResetParmsDefaults() { return ShowKey("msg_ResetParmsDefaults", MessageBoxButtons.YesNo, MessageBoxIcon.Warning); }

        public static void SettingsLoaded() { Inform("msg_SettingsLoaded"); }

        public static void SettingsSaved() { Inform("msg_SettingsSaved"); }

        public static DialogResult SureColorDefaults() { return Ask("msg_SureColorDefaults", MessageBoxButtons.YesNo); }

        public static DialogResult SurePurgeDevice() { return Ask("msg_SurePurgeDevice", MessageBoxButtons.YesNo); }

        public static DialogResult UpdateToleranceTo(string name, string value)
        {
            // The name fills {0} and the value fills {1} of the catalogue text; the Yes or No
            // answer is returned for the caller to act on.
            return Show(string.Format(CfmOps.RM.GetString("msg_UpdateToleranceTo"), name, value),
                MessageBoxButtons.YesNo, MessageBoxIcon.Question);
        }
    }
}
