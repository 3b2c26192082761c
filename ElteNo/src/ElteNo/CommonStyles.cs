/*
 * Keeps the application's shared look and settings in static members: colours, fonts, gradient
 * brush factories, a registry path and XML tag names. Most colours are private static fields
 * behind public get/set properties, so an assignment changes the value for every later reader in
 * the process. The three brush factories each read their start and end colours at call time,
 * together with the one shared DialogGradientMode. The remaining values are public static fields
 * or constants, which callers read directly.
 */
using System;
using System.Drawing;
using System.Web;
using System.Windows.Forms;
using System.Drawing.Drawing2D;

namespace ElteNo
{
    /// <summary>
    /// Every member is static, so instances carry no state of their own.
    /// </summary>
    public class CommonStyles{
        public static Color SAPSBlack = Color.FromArgb(51,51,51);
        
        /// <summary>
        /// Has no backing field and no setter, so it always returns whatever PopupNormalColor
        /// currently holds; assigning PopupNormalColor also changes the disabled colour.
        /// </summary>
        public static Color PopupDisabledColor { get { return PopupNormalColor; } }
        private static Color popupDisabledForeColor = Color.FromArgb(192, 192, 192);
        public static Color PopupDisabledForeColor 
        {
            get { return popupDisabledForeColor; } 
            set { popupDisabledForeColor = value; }
        }

        private static Color popupActiveColor = Color.FromArgb(255, 199, 64);
        public static Color PopupActiveColor 
        {
            get { return popupActiveColor; }
            set { popupActiveColor = value; }
        }
        private static Color popupActiveForeColor = Color.FromArgb(199, 141, 0);
        public static Color PopupActiveForeColor 
        { 
            get { return popupActiveForeColor; }
            set { popupActiveForeColor = value; }
        }

        private static Color popupNormalColor = Color.White;
        public static Color PopupNormalColor 
        {
            get { return popupNormalColor; }
            set { popupNormalColor = value; }
        }
        private static Color popupNormalForeColor = Color.Black;
        public static Color PopupNormalForeColor 
        {
            get { return popupNormalForeColor; } 
            set { popupNormalForeColor = value; }
        }

        private static Color dialogGradientColorStart = Color.FromArgb(226, 226, 226);
        private static Color dialogGradientColorEnd = Color.FromArgb(214, 218, 224);
        /// <summary>
        /// A single mode serves all three factories below, so setting DialogGradientMode changes
        /// the direction of the default, olive and dark gray brushes alike.
        /// </summary>
        private static LinearGradientMode dialogGradientMode = LinearGradientMode.Vertical;
        public static Color DialogGradientColorStart
        {
            get { return dialogGradientColorStart; }
            set { dialogGradientColorStart = value; }
        }
        public static Color DialogGradientColorEnd
        {
            get { return dialogGradientColorEnd; }
            set { dialogGradientColorEnd = value; }
        }
        public static LinearGradientMode DialogGradientMode
        {
            get { return dialogGradientMode; }
            set { dialogGradientMode = value; }
        }
        /// <summary>
        /// Builds a new brush on every call from the current property values, so setters take
        /// effect from the next call. LinearGradientBrush is IDisposable and the caller owns it. A
        /// rectangle with zero width or height makes the constructor throw ArgumentException.
        /// </summary>
        public static LinearGradientBrush getDialogBrush(Rectangle rect)
        {
           return new LinearGradientBrush(rect, DialogGradientColorStart, DialogGradientColorEnd, DialogGradientMode);
        }

        private static Color dialogGradientColorStartOlive = Color.FromArgb(150, 170, 150);
        private static Color dialogGradientColorEndOlive = Color.FromArgb(90, 110, 90);
        public static Color DialogGradientColorStartOlive
        {
            get { return dialogGradientColorStartOlive; }
            set { dialogGradientColorStartOlive = value; }
        }
        public static Color DialogGradientColorEndOlive
        {
            get { return dialogGradientColorEndOlive; }
            set { dialogGradientColorEndOlive = value; }
        }
        /// <summary>
        /// Same as getDialogBrush but with the olive colour pair; the mode is still the shared
        /// DialogGradientMode.
        /// </summary>
        public static LinearGradientBrush getDialogBrushOlive(Rectangle rect)
        {
            return new LinearGradientBrush(rect, DialogGradientColorStartOlive, DialogGradientColorEndOlive, DialogGradientMode);
        }

        private static Color dialogGradientColorStartDarkGray = Color.FromArgb(146, 146, 146);
        private static Color dialogGradientColorEndDarkGray = Color.FromArgb(95, 95, 95);
        public static Color DialogGradientColorStartDarkGray
        {
            get { return dialogGradientColorStartDarkGray; }
            set { dialogGradientColorStartDarkGray = value; }
        }
        public static Color DialogGradientColorEndDarkGray
        {
            get { return dialogGradientColorEndDarkGray; }
            set { dialogGradientColorEndDarkGray = value; }
        }
        /// <summary>
        /// Same as getDialogBrush but with the dark gray pair, for example 146,146,146 at the start
        /// running to 95,95,95 at the end.
        /// </summary>
        public static LinearGradientBrush getDialogBrushDarkGray(Rectangle rect)
        {
            return new LinearGradientBrush(rect, DialogGradientColorStartDarkGray, DialogGradientColorEndDarkGray, DialogGradientMode);
        }

        /// <summary>
        /// These are plain public fields rather than properties, so any code can overwrite them.
        /// </summary>
        public static Color DarkGrayText = Color.FromArgb(80, 80, 80);

        public static Color PauseBackgroundColor = Color.FromArgb(90, 90, 90);
        
        public static Color DefaultBackgroundColor = Color.Black;
        public static Color DefaultWhiteForeColor = Color.WhiteSmoke;
        public static Color DisabledWhiteForeColor = SystemColors.GrayText;
        
        public static Color DefaultForeColor = SystemColors.ControlText;
        public static Color DisabledForeColor = SystemColors.GrayText;

        public static Color simulationControlGrayDark = Color.DimGray;
        public static Color simulationControlGrayLight = Color.DarkGray;
        public static Color simulationControlBaseColor = Color.FromArgb(160, 160, 160);

        public static Color instructorsMonitorBaseColor = Color.DarkGreen;

        public static Color ManikinMenuBackColor = Color.FromArgb(246, 244, 239);

        /// <summary>
        /// Each Font is created once when the type initializes and is shared by every user.
        /// Disposing one breaks all later users. generalFont and generalFontSmalNormal have
        /// identical settings but are separate instances.
        /// </summary>
        public static Font generalFont = new Font("Segoe UI", 9, FontStyle.Regular, GraphicsUnit.Point, 0);
        public static Font generalFontLargeNormal = new Font("Segoe UI", 10.5f, FontStyle.Regular, GraphicsUnit.Point, 0);
        public static Font generalFontSmalNormal = new Font("Segoe UI", 9.0f, FontStyle.Regular, GraphicsUnit.Point, 0);
        public static Font generalFontSmalBold = new Font("Segoe UI", 9.0f, FontStyle.Bold, GraphicsUnit.Point, 0);

        /// <summary>
        /// A shared non-generic list: items come back as object and must be cast, and ArrayList
        /// itself is not synchronized.
        /// </summary>
        public static System.Collections.ArrayList warningDialogs = new System.Collections.ArrayList();

        /// <summary>
        /// The doubled backslashes are C# escapes, so the real subkey path uses single backslash
        /// separators.
        /// </summary>
        public static string registryName = "Software\\Zalrevel\\userdata";

        /// <summary>
        /// Const values are copied into calling code at compile time, so changing one here only
        /// reaches other assemblies after they are recompiled.
        /// </summary>
        public const string XMLSummaryTag = "Summary";
        public const string XMLVersionTag = "Version";
        public const string XMLSessionStartedTag = "SessionStarted";
        public const string XMLTimeElapsedTag = "TimeElapsed";
        public const string XMLSavedRestorePointTag = "SavedRestorePoint";
        public const string XMLInstructorCrewTag = "InstructorCrew";
        public const string XMLStudentsTag = "Students";
        public const string XMLCommentsTag = "Comments";
    }
}
