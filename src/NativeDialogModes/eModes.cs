namespace NativeDialogModes
{
    /// <summary>
    /// Modes specifying how the native dialogs function.
    /// </summary>
    public enum eModes : int
    {
        /// <summary>
        /// Default mode that uses a webview to display the native dialog.
        /// </summary>
        WEBVIEW_DIALOG_MODE = 0,

        /// <summary>
        /// Non-default mode, a fast app switch share dialog.
        /// </summary>
        FAST_APP_SWITCH_SHARE_DIALOG = 1,
    }
}
