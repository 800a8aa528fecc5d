namespace Quasaren.Forms.FileDialog
{
    /// <summary>Settings shared by the product's file dialogs.</summary>
    public static class Utils
    {
        /// <summary>
        /// Set for users who may not delete files from a file dialog (everyone but administrators).
        /// The system dialogs the N dialogs show offer no delete command under Mono, so no file can
        /// be deleted from them either way.
        /// </summary>
        public static bool DisableDeleting { get; set; }
    }
}
