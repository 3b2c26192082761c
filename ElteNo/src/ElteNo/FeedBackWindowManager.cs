/*
 * Declares Win32 interop types: numeric constants for messages, notifications, view modes and
 * dialog control identifiers, plus sequential-layout structs that mirror native memory. The
 * structs hold no behaviour. Their field order and field sizes set the memory layout, so they must
 * match the native definitions exactly.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;
using SapsCommonResources;
using NetClientLib;

namespace ElteNo
{
    /// <summary>
    /// Bit values combined with bitwise OR; CWP_ALL is zero and skips nothing, while
    /// CWP_SKIPINVISIBLE | CWP_SKIPDISABLED gives 3.
    /// </summary>
    public enum ChildFromPointFlags
    {
        CWP_ALL = 0x0000,
        CWP_SKIPINVISIBLE = 0x0001,
        CWP_SKIPDISABLED = 0x0002,
        CWP_SKIPTRANSPARENT = 0x0004,
    }

    [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential)]
    public struct NCCALCSIZE_PARAMS
    {
        public RECT rgrc1;
        public RECT rgrc2;
        public RECT rgrc3;
        public IntPtr lppos;
    }

    #region Dialogbox constructions

    [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential)]
    public struct NMHDR
    {
        public IntPtr hwndFrom;
        /// <summary>
        /// Pointer-sized, so the fields take 12 bytes in a 32-bit process and 24 with padding in a
        /// 64-bit one.
        /// </summary>
        public UIntPtr idFrom;
        public UInt32 code;
    }

    [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential)]
    public struct OFNOTIFY
    {
        public NMHDR hdr;
        public IntPtr OPENFILENAME;
        public IntPtr fileNameShareViolation;
    }

    #endregion Dialogbox constructions

    #region Dialogs

    /// <summary>
    /// Each value is a negative code wrapped to 32 bits, so 0 - 601 becomes 4294966695. The long
    /// base type keeps it positive, so it compares equal to NMHDR.code after widening.
    /// </summary>
    public enum DialogChangeStatus : long
    {
        /// <summary>
        /// CDN_FIRST and CDN_INITDONE share one value, so turning that value back into a name
        /// cannot tell them apart.
        /// </summary>
        CDN_FIRST = unchecked((UInt32)(0 - 601)),
        CDN_INITDONE = unchecked((UInt32)(0 - 601)),
        CDN_SELCHANGE = unchecked((UInt32)(0 - 602)),
        CDN_FOLDERCHANGE = unchecked((UInt32)(0 - 603)),
        CDN_SHAREVIOLATION = unchecked((UInt32)(0 - 604)),
        CDN_HELP = unchecked((UInt32)(0 - 605)),
        CDN_FILEOK = unchecked((UInt32)(0 - 606)),
        CDN_TYPECHANGE = unchecked((UInt32)(0 - 607))
    }

    public enum DialogChangeProperties
    {
        /// <summary>
        /// 1024 + 100 gives 1124, and later members count up from it, so CDM_SETDEFEXT is 1130.
        /// </summary>
        CDM_FIRST = 1024 + 100,
        CDM_GETSPEC = CDM_FIRST + 0x0000,
        CDM_GETFILEPATH = CDM_FIRST + 0x0001,
        CDM_GETFOLDERPATH = CDM_FIRST + 0x0002,
        CDM_GETFOLDERIDLIST = CDM_FIRST + 0x0003,
        CDM_SETCONTROLTEXT = CDM_FIRST + 0x0004,
        CDM_HIDECONTROL = CDM_FIRST + 0x0005,
        CDM_SETDEFEXT = CDM_FIRST + 0x0006
    }

    public enum FolderViewMode
    {
        Default = 0x7000,
        Icon = 0x7001,
        SmallIcon = 0x7002,
        List = 0x7003,
        Details = 0x7004,
        Thumbnails = 0x7005,
        Title = 0x7006,
        Thumbstrip = 0x7007
    }

    public enum DefaultViewType
    {
        Icons = 0x7029,
        List = 0x702B,
        Details = 0x702C,
        Thumbnails = 0x702D,
        Tiles = 0x702E
    }

    public enum ControlsID
    {
        ButtonOpen = 1,
        ButtonCancel = 2,
        ButtonHelp = 1038,
        GroupFolder = 1088,
        LabelFileType = 1089,
        LabelFileName = 1090,
        LabelLookIn = 1091,
        DefaultView = 1121,
        LeftToolBar = 1184,
        ComboFileName = 1148,
        ComboFileType = 1136,
        ComboFolder = 1137,
        CheckBoxReadOnly = 1040
    }

    #endregion Dialogs
}
