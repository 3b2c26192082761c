/*
 * Saves and restores the main window's AvalonDock layout as XML files. Each file is named from a
 * layout name, the parent's current layout categories and a layout kind, and sits in either a
 * factory resource folder or the user layouts directory. Load requests try the most specific
 * category name first and work towards the least specific. Most loaders end with an empty factory
 * layout, and all report failures instead of throwing. Saving a user layout, or loading a user or
 * factory one, first stores the current layout as the back-to-last file, which BackToLastLayout
 * later swaps back onto the screen. Remote pane commands are marshalled onto the UI thread.
 */
using RelayCommand = Zalrevel.Startup.RelayCommand;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Input;
using System.Windows.Controls;
using System.Windows;
using ObsaVex;
using NetRpcLib.Wcf;
using Xceed.Wpf.AvalonDock.Layout.Serialization;
using Xceed.Wpf.AvalonDock.Layout;
using Xceed.Wpf.AvalonDock;
using System.IO;
using NetDataLib;

namespace InstructorApplication
{
    /// <summary>
    /// One entry in the list of saved user layouts. It holds the name without category or suffix
    /// parts, and a command that loads that name through the owning LayoutManager.
    /// </summary>
    class LayoutItem
    {
        public string Name { get { return name; } }

        private string name;
        private LayoutManager layoutManager;
        private RelayCommand loadCommand;

        public LayoutItem(LayoutManager layoutManager, string name)
        {
            this.layoutManager = layoutManager;
            this.name = name;
        }

        /// <summary>
        /// The command is created on first access and reused afterwards; its parameter is ignored
        /// and the item's own name is loaded.
        /// </summary>
        public ICommand LoadCommand
        {
            get
            {
                if (loadCommand == null)
                {
                    loadCommand = new RelayCommand(p => OnLoad(p));
                }

                return loadCommand;
            }
        }

        private void OnLoad(object parameter)
        {
            layoutManager.LoadUserLayout(name);                  
        }
    }

    class LayoutManager
    {
        public LayoutManager(ILayoutManagerParent parent)
        {
            this.parent = parent;
        }
        
        /// <summary>
        /// Each value except BackToLast becomes the lowercase word in the file name. BackToLast
        /// reuses Last's word, and both resolve to the user directory, so for the same name they
        /// point to the same file.
        /// </summary>
        enum LayoutType { User, Last, Factory, BackToLast }
        /// <summary>
        /// FileSaveFailed only comes from the temporary save done for a BackToLast load.
        /// </summary>
        enum LayoutFileResult { FileLoaded, FileMissing, FileCorrupt, FileSaveFailed }
                  
        public static string GetPath(bool factory)
        {
            return GetPath(factory ? LayoutType.Factory : LayoutType.User);
        }

        /// <summary>
        /// Every kind other than Factory, including Last and BackToLast, lives in the user layouts
        /// directory.
        /// </summary>
        static string GetPath(LayoutType type)
        {
            if (type == LayoutType.Factory)
            {
                return FolderManager.get().getAbsolutePath(FactoryLayoutLocation);
            }

            return FolderManager.get().getUserWindowLayoutsDirectory();
        }

        /// <summary>
        /// Finds user layouts for the current categories through a wildcard pattern. With
        /// categories SimMan3G and Adult the pattern is *.SimMan3G.Adult.userlayout.xml. A found
        /// file dir\Mine.SimMan3G.Adult.userlayout.xml loses the pattern's length minus one
        /// (everything after the star) from its end, then the directory plus separator from its
        /// start, leaving Mine.
        /// </summary>
        public IEnumerable<LayoutItem> ListUserLayouts()
        {
            var categories = parent.GetLayoutCategories().ToList();
            categories.Insert(0, "*");
            var asterisk = string.Join(Separator, categories);
            var pattern = GetLayoutName(asterisk, LayoutType.User);
            var path = GetPath(LayoutType.User);
            var files = Directory.GetFiles(path, pattern, SearchOption.TopDirectoryOnly);
            // Select is lazy, so each LayoutItem is built only when the caller enumerates the
            // result.
            return files.Select(a =>
            {
                var complete = a.Substring(0, a.Length - pattern.Length + 1);
                complete = complete.Substring(path.Length + 1, complete.Length - path.Length - 1);
                var li = new LayoutItem(this, complete);
                return li;
            });
        }

        const string EmptyName = "empty";
        const string FactoryLayoutLocation = @"Resources\Layouts";
        /// <summary>
        /// There is no leading dot, so the kind word runs straight into it, giving suffixes such as
        /// userlayout.xml.
        /// </summary>
        const string Ext = "layout.xml";
        const string Separator = ".";

        /// <summary>
        /// Example: name A.B with User gives A.B.userlayout.xml, and with BackToLast gives
        /// A.B.lastlayout.xml.
        /// </summary>
        static string GetLayoutName(string name, LayoutType type)
        {
            return name + Separator + (type == LayoutType.BackToLast ? LayoutType.Last : type).ToString().ToLower() + Ext;
        }

        static string GetLayoutPath(string name, LayoutType type)
        {
            var directory = GetPath(type);
            return directory + "\\" + GetLayoutName(name, type);
        }

        /// <summary>
        /// Null when there is no running application or no main window; otherwise the main window
        /// is cast to MainWindow, so any other window type would throw here.
        /// </summary>
        static DockingManager DockingManager
        {
            get
            {
                if (Application.Current == null)
                {
                    return null;
                }

                if (Application.Current.MainWindow == null)
                {
                    return null;
                }

                return ((MainWindow)Application.Current.MainWindow).DockingManager;
            }
        }

        /// <summary>
        /// Returns the first LayoutContent whose Title equals the id, or null if none matches;
        /// other element kinds are skipped, and the id must not be null because Equals is called on
        /// it.
        /// </summary>
        LayoutContent GetLayoutContent(IEnumerable<ILayoutElement> aEle, string aWindowId)
        {
            LayoutContent lRes = null;
            foreach (ILayoutElement lEle in aEle)
            {
                if (lEle is LayoutContent)
                {
                    lRes = lEle as LayoutContent;
                    if (aWindowId.Equals(lRes.Title))
                        return lRes;
                }
            }
            return null;
        }

        /// <summary>
        /// Runs synchronously on the UI thread because remote commands may arrive on other threads.
        /// TRUE, FALSE and TOGGLE only act when the state would change, while FORCETRUE and FORCEFALSE
        /// always set it. Only anchorables can be hidden.
        /// </summary>
        public void SetPaneProperties(string aWindowId, SetWindowPropertyEnum aVisible, SetWindowPropertyEnum aFloating, SetWindowPropertyEnum aActive, SetWindowPropertyEnum aEnabled, SetWindowPropertyEnum aSelected)
        {
            Application.Current.Dispatcher.Invoke(new Action(() =>
                {
                    if (DockingManager == null)
                    {
                        return;
                    }

                    IEnumerable<ILayoutElement> lEle = DockingManager.Layout.Descendents();
                    LayoutContent lLayoutContent = GetLayoutContent(lEle, aWindowId);
                    if (lLayoutContent != null)
                    {
                        // AllowLayout is forced on while the properties change and then set back
                        // to the value it had before.
                        bool original = Global.MainWindowLib.AllowLayout;
                        Global.MainWindowLib.AllowLayout = true;
                        if (lLayoutContent is LayoutAnchorable)
                        {
                            LayoutAnchorable lLayoutAnchorable = lLayoutContent as LayoutAnchorable;
                            switch (aVisible)
                            {
                                case SetWindowPropertyEnum.TOGGLE: lLayoutAnchorable.IsVisible = !lLayoutAnchorable.IsVisible; break;
                                case SetWindowPropertyEnum.FALSE: if (lLayoutAnchorable.IsVisible == true) lLayoutAnchorable.IsVisible = false; break;
                                case SetWindowPropertyEnum.TRUE: if (lLayoutAnchorable.IsVisible == false) lLayoutAnchorable.IsVisible = true; break;
                                case SetWindowPropertyEnum.FORCEFALSE: lLayoutAnchorable.IsVisible = false; break;
                                case SetWindowPropertyEnum.FORCETRUE: lLayoutAnchorable.IsVisible = true; break;
                                case SetWindowPropertyEnum.IGNORE: break;
                            }
                        }

                        // Floating is changed through Dock and Float calls rather than by setting
                        // IsFloating; TOGGLE docks a floating pane and floats a docked one.
                        switch (aFloating)
                        {
                            case SetWindowPropertyEnum.FALSE: if (lLayoutContent.IsFloating == true) lLayoutContent.Dock(); break;
                            case SetWindowPropertyEnum.TRUE: if (lLayoutContent.IsFloating == false) lLayoutContent.Float(); break;
                            case SetWindowPropertyEnum.FORCEFALSE: lLayoutContent.Dock(); break;
                            case SetWindowPropertyEnum.FORCETRUE: lLayoutContent.Float(); break;
                            case SetWindowPropertyEnum.TOGGLE: if (lLayoutContent.IsFloating == true) lLayoutContent.Dock(); else lLayoutContent.Float(); break;
                            case SetWindowPropertyEnum.IGNORE: break;
                        }
                        switch (aActive)
                        {
                            case SetWindowPropertyEnum.FALSE: if (lLayoutContent.IsActive == true) lLayoutContent.IsActive = false; break;
                            case SetWindowPropertyEnum.TRUE: if (lLayoutContent.IsActive == false) lLayoutContent.IsActive = true; break;
                            case SetWindowPropertyEnum.FORCEFALSE: lLayoutContent.IsActive = false; break;
                            case SetWindowPropertyEnum.FORCETRUE: lLayoutContent.IsActive = true; break;
                            case SetWindowPropertyEnum.TOGGLE: lLayoutContent.IsActive = !lLayoutContent.IsActive; break;
                            case SetWindowPropertyEnum.IGNORE: break;
                        }
                        switch (aSelected)
                        {
                            case SetWindowPropertyEnum.FALSE: if (lLayoutContent.IsSelected == true) lLayoutContent.IsSelected = false; break;
                            case SetWindowPropertyEnum.TRUE: if (lLayoutContent.IsSelected == false) lLayoutContent.IsSelected = true; break;
                            case SetWindowPropertyEnum.FORCEFALSE: lLayoutContent.IsSelected = false; break;
                            case SetWindowPropertyEnum.FORCETRUE: lLayoutContent.IsSelected = true; break;
                            case SetWindowPropertyEnum.TOGGLE: lLayoutContent.IsSelected = !lLayoutContent.IsSelected; break;
                            case SetWindowPropertyEnum.IGNORE: break;
                        }
                        Global.MainWindowLib.AllowLayout = original;
                    }
                }));

        }

        /// <summary>
        /// Blocks the caller until FindAndLoadLayout has run on the UI thread; its boolean result
        /// is discarded.
        /// </summary>
        public void SetPanesLayout(string aXmlFile)
        {
            Application.Current.Dispatcher.Invoke(new Action(() =>FindAndLoadLayout(aXmlFile)));            
        }

        /// <summary>
        /// Hides every pane of the parent, then lets the serializer callback show each pane the
        /// file restores, so panes the file does not name stay hidden. Returns false with nothing
        /// loaded when there is no DockingManager, and also when the file leaves every pane hidden.
        /// </summary>
        bool LoadFileRaw(string name)
        {
            if (DockingManager == null)
            {
                return false;
            }

            foreach (var pane in parent.Panes)
            {
                pane.IsVisible = false;
            }
            
            var serializer = new XmlLayoutSerializer(DockingManager);
            serializer.LayoutSerializationCallback += (s, e) =>
            {
				// An exception for one pane is reported and swallowed so the rest of the file
				// keeps loading.
				try
				{
                	var pane = e.Content as PaneBase;
                	if (pane != null)
					{
                    	pane.IsVisible = true;
					}
				}
				catch (Exception ex)
				{
					ClientWarningManager.get().reportException(ex, "LoadFileRaw: Loading layout failed in LayoutSerializationCallback");
				}
            };

            serializer.Deserialize(name);

            var allHidden = true;
            foreach (var pane in parent.Panes)
            {
                if (pane.IsVisible)
                {
                    allHidden = false;
                    break;
                }
            }
            if (allHidden)
            {
                return false;
            }
            
            return true;
        }

        LayoutFileResult LoadFile(string name, LayoutType type)
        {
            var path = GetLayoutPath(name, type);
            // A missing file is reported as FileMissing before anything on screen changes.
            if (!File.Exists(path))
            {
                return LayoutFileResult.FileMissing;
            }
           
            if (type == LayoutType.BackToLast)
            {
                //This is a bit special, since we tend to alter the "back to last"-layout
                //We saved it into a temporary file which we resave into the path

                var tmp = path + ".temp";
                // The current layout must be saved before the load replaces it. Afterwards the
                // saved copy overwrites the file just loaded, so the next back-to-last call
                // returns to the layout shown before this one.
                if (!SaveFileRaw(tmp))
                {
                    return LayoutFileResult.FileSaveFailed;
                }

                if (!LoadFileRaw(path))
                {
                    return LayoutFileResult.FileCorrupt;
                }

                File.Copy(tmp, path, true);
                File.Delete(tmp);
            }
            else if(!LoadFileRaw(path))
            {
                return LayoutFileResult.FileCorrupt;
            }

            // A Last file for one of these simulators that lacks the CPRHistory pane is replaced
            // by the Factory layout of the same name, and that load's result is returned. The dots
            // around each name match whole name segments in the path.
            if (type == LayoutType.Last)
            {
                var simulatorNames = new List<string>() 
                { 
                    ".SimMan3G.", ".SimMan3GEssential.", ".SimMan3GMystic.", ".SimNewB."
                };

                simulatorNames.Add(".SimManALS.");

                if (simulatorNames.Where(p => path.Contains(p)).Count() > 0)
                {
                    var doc = File.ReadAllText(path);                
                    var hasCPRMeter = doc.Contains("CPRHistory");
                    if (!hasCPRMeter)
                    {
                        return LoadFile(name, LayoutType.Factory);
                    }
                }
            }

            return LayoutFileResult.FileLoaded;
        }

        /// <summary>
        /// Only forbidden characters are checked, so an empty string returns true.
        /// </summary>
        public static bool IsValidFileName(string fileName)
        {
            var invalidFileNameChars = Path.GetInvalidFileNameChars();
            foreach (var c in invalidFileNameChars)
            {
                if (fileName.Contains(c))
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Writes the current layout to the given path; returns false only when there is no
        /// DockingManager.
        /// </summary>
        bool SaveFileRaw(string name)
        {
            if (DockingManager == null)
            {
                return false;
            }

            var serializer = new XmlLayoutSerializer(DockingManager as DockingManager);
            serializer.Serialize(name);
            return true;
        }

        bool SaveFile(string name, LayoutType type)
        {
            // After a successful write the parent is told to refresh its list of user layouts.
            if (!SaveFileRaw(GetLayoutPath(name, type)))
            {
                return false;
            }

            parent.UpdateUserLayouts();
            return true;
        }

        /// <summary>
        /// Before a Factory or User load, the current layout is saved as the back-to-last file
        /// named by the categories alone. The requested file is the name followed by the
        /// categories; for example, Mine with category SimMan3G gives Mine.SimMan3G.
        /// </summary>
        LayoutFileResult LoadCategorized(string name, LayoutType type)
        {
            var categories = parent.GetLayoutCategories().ToList();

            if (type == LayoutType.Factory || type == LayoutType.User)
            {
                SaveFile(string.Join(Separator, categories), LayoutType.BackToLast);
            }

            categories.Insert(0, name);
            return LoadFile(string.Join(Separator, categories), type);
        }

        /// <summary>
        /// A null name, as SaveLastLayout passes, saves under the categories alone. A User save
        /// first also writes the current layout to the back-to-last file.
        /// </summary>
        bool SaveCategorized(string name, LayoutType type)
        {
            var categories = parent.GetLayoutCategories().ToList();

            if (type == LayoutType.User)
            {
                SaveFile(string.Join(Separator,categories), LayoutType.BackToLast);
            }
            
            if (name != null)
            {
                categories.Insert(0, name);
            }
            
            return SaveFile(string.Join(Separator, categories), type);
        }

        /// <summary>
        /// Writes the current layout to the categories-only last file, which is the same file
        /// BackToLastLayout reads.
        /// </summary>
        public bool SaveLastLayout()
        {
            try
            {
                return SaveCategorized(null, LayoutType.Last);
            }
            catch (Exception e)
            {
                ClientWarningManager.get().reportException(e, "Unable to save last layout");
                return false;
            }
        }

        public bool SaveUserLayout(string name)
        {
            try
            {
                return SaveCategorized(name, LayoutType.User);
            }
            catch (Exception e)
            {
                ClientWarningManager.get().reportException(e, string.Format("Unable to save user layout for name '{0}'", name));
                return false;
            }
        }
        
        /// <summary>
        /// Builds names from most to least specific: categories A, B, C give A.B.C, A.B, A. No
        /// categories give an empty list.
        /// </summary>
        List<string> GetCategorizedNameList()
        {
            var cats = parent.GetLayoutCategories();
            var names = new List<string>();
            var soFar = new List<string>();
            foreach (var cat in cats)
            {
                soFar.Add(cat);
                names.Add(string.Join(".", soFar.ToArray()));
            }

            names.Reverse();
            return names;
        }

        /// <summary>
        /// Tries the factory file for each name from GetCategorizedNameList, reporting corrupt
        /// files and passing silently over missing ones, then falls back to the empty factory
        /// layout.
        /// </summary>
        public bool LoadFactoryLayout()
        {
            // load for the scenariotype
            try
            {
                var names = GetCategorizedNameList();
                foreach (var fileName in names)
                {
                    var res = LoadFile(fileName, LayoutType.Factory);
                    if (res == LayoutFileResult.FileLoaded)
                    {
                        return true;
                    }
                    else if (res == LayoutFileResult.FileCorrupt)
                    {
                        ClientWarningManager.get().reportError(string.Format("Failed to load layout for '{0}'", fileName));
                    }
                }

                return LoadFile(EmptyName, LayoutType.Factory) == LayoutFileResult.FileLoaded;
            }
            catch (Exception e)
            {
                ClientWarningManager.get().reportException(e, "Unable to load factory layout");
                return false;
            }
        }

        /// <summary>
        /// Any result other than FileLoaded, including a missing file, returns false without a
        /// report.
        /// </summary>
        public bool LoadUserLayout(string name)
        {
            try
            {
                return LoadCategorized(name, LayoutType.User) == LayoutFileResult.FileLoaded;
            }
            catch (Exception e)
            {
                ClientWarningManager.get().reportException(e, string.Format("Unable to load user layout for name '{0}'", name));
                return false;
            }
        }

        /// <summary>
        /// Unlike the other loaders, this has no empty-layout fallback; it returns false when no
        /// level has a back-to-last file that loads.
        /// </summary>
        public bool BackToLastLayout()
        {
            try
            {
                var names = GetCategorizedNameList();
                foreach (var fileName in names)
                {
                    if (LoadFile(fileName , LayoutType.BackToLast) == LayoutFileResult.FileLoaded)
                    {
                        return true;
                    }
                }
                return false;
            }
            catch (Exception e)
            {
                ClientWarningManager.get().reportException(e, "Unable to go back to last layout");
                return false;
            }
        }

        /// <summary>
        /// At each category level the last layout is tried before the factory one, so a narrower
        /// factory layout wins over a saved layout for a broader level.
        /// </summary>
        public bool LoadLastLayout()
        {
            try
            {
                var names = GetCategorizedNameList();
                foreach (var fileName in names)
                {
                    switch (LoadFile(fileName, LayoutType.Last))
                    {
                        case LayoutFileResult.FileLoaded:
                            return true;
                        case LayoutFileResult.FileCorrupt:
                            ClientWarningManager.get().reportError(string.Format("Failed to read last layout for '{0}'", fileName));
                            break;
                    }

                    switch (LoadFile(fileName, LayoutType.Factory))
                    {
                        case LayoutFileResult.FileLoaded:
                            return true;
                        case LayoutFileResult.FileCorrupt:
                            ClientWarningManager.get().reportError(string.Format("Failed to read factory layout for '{0}'", fileName));
                            break;
                    }
                }
                return LoadFile(EmptyName, LayoutType.Factory) == LayoutFileResult.FileLoaded;
            }
            catch (Exception e)
            {
                ClientWarningManager.get().reportException(e, "Unable to load last layout");
                return false;
            }
        }

        /// <summary>
        /// Loads the given path directly, with no name building, categories or back-to-last save.
        /// </summary>
        public bool LoadBrowseLayout(string filePath)
        {
            try
            {
                return LoadFileRaw(filePath);
            }
            catch (Exception e)
            {
                ClientWarningManager.get().reportException(e, string.Format("Unable to load layout browsed for: '{0}'", filePath));
                return false;
            }
        }

        /// <summary>
        /// Search order is the argument as given, then the unpacked scenario folder, the user
        /// layouts directory and the factory folder; the first file that exists is loaded.
        /// </summary>
        public bool FindAndLoadLayout(string fileNameOrPath)
        {
            var path = fileNameOrPath;
            if (!File.Exists(path))
            {
                path = FolderManager.get().GetUnpackedScenarioFolder() + "\\" + fileNameOrPath;
            }
            if (!File.Exists(path))
            {
                path = LayoutManager.GetPath(false) + "\\" + fileNameOrPath;
            }
            if (!File.Exists(path))
            {
                path = LayoutManager.GetPath(true) + "\\" + fileNameOrPath;
            }
            if (!File.Exists(path))
            {                      
                ClientWarningManager.get().reportError(string.Format("Unable to find and load layout file: '{0}'", fileNameOrPath));
                return false;
            }

            return LoadBrowseLayout(path);
        }

        /// <summary>
        /// Supplies the layout categories, the panes to show or hide, and the refresh after saving;
        /// it is set only by the constructor.
        /// </summary>
        ILayoutManagerParent parent;
    }
}
