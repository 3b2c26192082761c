/*
 * Adds and removes a shortcut to a target folder among the user's favourite places, using one of
 * two mechanisms chosen by the Windows version. On major version 6 or later, Show writes the icon
 * to a temporary .ico path and saves a .lnk shortcut under the profile's Links folder. On older
 * systems it instead stores the target as a numbered "Place" value under the ComDlg32 PlacesBar
 * policy key. Hide undoes whichever branch was taken; on older systems it uses the placeIndex that
 * Show chose, so both must be called on the same instance. Both methods return false instead of
 * throwing when any step fails.
 */
using System;
using Microsoft.Win32;
using System.IO;
using vbAccelerator.Components.Shell;
using System.Drawing;

namespace ObsaVex
{
    public class FavoriteLinks
    {
        private const string ComDlg32RegKey = @"Software\Microsoft\Windows\CurrentVersion\Policies\ComDlg32";
        private const string PlacesBarRegKey = "PlacesBar";
        private const string PlacesBarValue = "Place";

        private int placeIndex;
        private string linkName;
        private string targetPath;
        private string iconPath;
        private int iconIndex;
        private bool isVistaOrLater;
        private string linkPath;
        private Icon icon;

        public FavoriteLinks(string linkName, string targetPath, Icon icon)
        {
            // Major version 6 and above takes the shortcut branch, and 5.x and below take the
            // registry branch.
            isVistaOrLater = Environment.OSVersion.Version.Major > 5;

            placeIndex = 0;
            this.linkName = linkName;
            this.targetPath = targetPath;
            // The icon file name is a fresh temporary name with ".ico" appended, so each instance
            // writes its own icon file.
            iconPath = Path.GetTempFileName() + ".ico";
            iconIndex = 0;
            this.icon = icon;
            // On older systems linkPath stays the bare profile folder and is never used. If
            // USERPROFILE is unset, it is null, and the shortcut branches of Show and Hide return
            // false.
            linkPath = Environment.GetEnvironmentVariable("USERPROFILE");
            if (linkPath != null && isVistaOrLater)
            {
                linkPath = linkPath + @"\Links\" + this.linkName + ".lnk";
            }
        }

        public bool Show()
        {
            try
            {
                if (isVistaOrLater)
                {
                    if (linkPath == null)
                    {
                        return false;
                    }

                    // The icon has to be on disk before the shortcut is saved, because the
                    // shortcut only refers to iconPath.
                    StreamWriter streamWriter = new StreamWriter(iconPath);
                    icon.Save(streamWriter.BaseStream);
                    streamWriter.Close();

                    using (ShellLink shortcut = new ShellLink())
                    {
                        shortcut.Target = targetPath;
                        // The working directory is set to the target folder itself.
                        shortcut.WorkingDirectory = shortcut.Target;
                        shortcut.Description = linkName;
                        shortcut.IconIndex = iconIndex;
                        shortcut.IconPath = iconPath;
                        shortcut.DisplayMode = ShellLink.LinkDisplayMode.edmNormal;
                        shortcut.Save(linkPath);
                    }
                }
                else
                {
                    // Get a list of free place indices.
                    RegistryKey rkyPlaceBar = Registry.CurrentUser.CreateSubKey(ComDlg32RegKey).CreateSubKey(PlacesBarRegKey);
                    // Starting at -1 makes the first value written "Place0" when the key has no
                    // values yet.
                    placeIndex = -1;
                    foreach (string value in rkyPlaceBar.GetValueNames())
                    {
                        int index = -1;
                        // Each value name is expected to start with "Place", and its suffix is
                        // parsed as a number; a non-numeric suffix leaves index 0. A name shorter
                        // than five characters makes Substring throw, which ends in the catch
                        // below and a false result. For example, existing Place0 and Place2 give
                        // placeIndex 2, so the new value is Place3.
                        Int32.TryParse(value.Substring(PlacesBarValue.Length), out index);

                        if (index > placeIndex)
                        {
                            placeIndex = index;
                        }
                    }

                    // Take a new place index and store the link.
                    placeIndex++;
                    rkyPlaceBar.SetValue(PlacesBarValue + placeIndex.ToString(), targetPath);
                }
            }
            catch (Exception)
            {
                return false;
            }
            return true;
        }

        public bool Hide()
        {
            try
            {
                if (isVistaOrLater)
                {
                    if (linkPath == null)
                    {
                        return false;
                    }

                    if (File.Exists(linkPath))
                    {
                        File.Delete(linkPath);
                    }
                    if (File.Exists(iconPath))
                    {
                        File.Delete(iconPath);
                    }
                }
                else
                {
                    RegistryKey rkyPlacesBar = Registry.CurrentUser.CreateSubKey(@"Software\Microsoft\Windows\CurrentVersion\Policies\ComDlg32\PlacesBar");
                    // Removes only the value Show created; passing false means a value that is
                    // already gone is not an error.
                    rkyPlacesBar.DeleteValue(PlacesBarValue + placeIndex.ToString(), false);
                    // Once the last place value is gone, the empty PlacesBar key itself is
                    // deleted.
                    if (rkyPlacesBar.GetValueNames().Length == 0)
                    {
                        RegistryKey rkyComDlg32 = Registry.CurrentUser.CreateSubKey(ComDlg32RegKey);
                        rkyComDlg32.DeleteSubKey(PlacesBarRegKey, false);
                    }
                }
            }
            catch (Exception)
            {
                return false;
            }
            return true;
        }
    }
}
