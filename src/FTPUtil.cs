using System.Windows.Forms;
using NationalInstruments.TestStand;

namespace NationalInstruments.TestStand.StepTypeControls
{
    /// <summary>
    /// Container for identifiers and keys used on all ftp-related code.
    /// </summary>
    internal static class FTPUtil
    {
        // Ids used on ftp-related code
        #region Ids

        public const int ID_DIRECTION = 1;
        /// <summary>
        /// Identifiers are distinct small integers, one per FTP setting.
        /// </summary>
        public const int ID_LOCAL_PATH = 2;
        public const int ID_OVERWRITE = 3;
        public const int ID_REMOTE_PATH = 4;

        #endregion

        // Keys used on ftp-related code
        #region Keys

        public const string LS_FILES_TO_FTP = "FilesToFTP";
        /// <summary>
        /// These keys are exact text and must keep their spelling and case wherever they are used
        /// for lookups.
        /// </summary>
        public const string LS_DOWNLOAD = "Download";
        public const string LS_LOCAL_PATH = "LocalPath";
        public const string LS_OVERWRITE_EXISTING = "OverwriteExisting";
        public const string LS_REMOTE_PATH = "RemotePath";

        #endregion

        /// <summary>
        /// A shared mutable image list; nothing here assigns it, so it stays null until some other
        /// code sets it.
        /// </summary>
        public static ImageList sImageList;
    }
}
