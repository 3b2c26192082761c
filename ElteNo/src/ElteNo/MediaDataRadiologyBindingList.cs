/*
 * Adds a lookup to a bindable list of radiology media. It reports whether any item matches a
 * source, either by full path or by file name alone, ignoring case under the current culture.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace ElteNo
{
    // List of radiology media items.
    class MediaDataRadiologyBindingList : BindingList<MediaDataRadiology>
    {
        public bool Exist(string srcName, bool fullPath)
        {
            // When fullPath is false, a source of C:\scans\A.PNG matches an item whose file name
            // is a.png.
            string filename = System.IO.Path.GetFileName(srcName);

            foreach (MediaDataRadiology m in this)
            {
                if (fullPath)
                {
                    if (m.Pathname.Equals(srcName, StringComparison.CurrentCultureIgnoreCase))
                        return true;
                }
                else
                {
                    if (m.Filename.Equals(filename, StringComparison.CurrentCultureIgnoreCase))
                        return true;
                }
            }

            return false;
        }
    }
}
