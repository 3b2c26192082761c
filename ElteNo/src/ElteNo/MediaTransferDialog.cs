/*
 * Runs a three-tab dialog for radiology, multimedia and lab results. In each tab, files wait in an
 * untransferred grid until a subclass sends them through ApplyCallback, and they then appear in a
 * transferred grid, with a preview for each side. Each tab keeps two BindingLists behind its
 * grids. SetSentFiles replaces the sent list, drops matching entries from the unsent list and adds
 * new files named in a text file in the session folder. A grid selection change calls the tab's
 * Set...ControlsState, which picks the one selected file, fetches it from the server if needed,
 * shows it in a text, picture, browser or video viewer chosen by extension, and enables the
 * buttons. The form is hidden instead of closed so its lists survive between showings, and
 * prepareForNewPatient clears only the unsent side.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.IO;
using System.Windows.Forms;
using UnifiedTools_CS;
using Lleap.Ui;
using NetDataLib;
using NetClientLib;
using Lleap.Ui.Base.Bases.Forms;
using static Zalrevel.ScenarioFileLib.Enumerations;

namespace ElteNo
{
    public abstract partial class MediaTransferDialog : LleapBaseForm
    {
        /// <summary>
        /// Last full order string seen by UpdateOrderedXrays; prepareForNewPatient resets it to
        /// empty, so the next order after a reset is returned whole.
        /// </summary>
        private String orderedXrays = "";

        // Which side of a tab a state update covers (bits): the untransferred list, the transferred list, or both.
        private const int UPDATETYPE_UNTRANSFERRED = 1;
        private const int UPDATETYPE_TRANSFERRED = 2;
        /// <summary>
        /// Equals 1 | 2 = 3, so both the (whatToUpdate &amp; 1) and the (whatToUpdate &amp; 2)
        /// tests in the Set...PreviewsState methods pass for it.
        /// </summary>
        private const int UPDATETYPE_BOTH = UPDATETYPE_UNTRANSFERRED | UPDATETYPE_TRANSFERRED;
        public const int DEFAULT_DELAY = 0;

        /// <summary>
        /// Each tab has a pair of lists: the unsent one holds files the user picked or that were
        /// found in the session file, and the sent one is rebuilt by SetSentFiles. Create binds
        /// each list to its grid through its own BindingSource, so adding or removing items here
        /// updates the grid, and grid row index i is used as list index i.
        /// </summary>
        private System.ComponentModel.BindingList<MediaDataRadiology>
            radiologyUnsentBindingList =
                new System.ComponentModel.BindingList<MediaDataRadiology>();
        private System.ComponentModel.BindingList<MediaDataRadiology>
            radiologySentBindingList =
                new System.ComponentModel.BindingList<MediaDataRadiology>();
        private System.ComponentModel.BindingList<MediaDataMultimedia>
            multimediaUnsentBindingList =
                new System.ComponentModel.BindingList<MediaDataMultimedia>();
        private System.ComponentModel.BindingList<MediaDataMultimedia>
            multimediaSentBindingList =
                new System.ComponentModel.BindingList<MediaDataMultimedia>();
        private System.ComponentModel.BindingList<MediaDataLabresults>
            labresultsUnsentBindingList =
                new System.ComponentModel.BindingList<MediaDataLabresults>();
        private System.ComponentModel.BindingList<MediaDataLabresults>
            labresultsSentBindingList = new
                System.ComponentModel.BindingList<MediaDataLabresults>();

        /// <summary>
        /// Loaded from the resource strings in the first constructor; used as the display name of
        /// files added through the Add buttons and as the preset title of a new message.
        /// </summary>
        private string defaultRadiologyName;
        private string defaultMultimediaName;
        private string defaultLabName;
        
        /// <summary>
        /// Returns only the part of latestOrder that is new since the previous call, then stores
        /// latestOrder for the next call. Example: after "AB", a call with "ABC" returns "C"; a
        /// later call with "XY" does not start with "ABC", so "XY" is returned whole. Every string
        /// starts with "", so the first call after construction or prepareForNewPatient returns its
        /// input unchanged.
        /// </summary>
        public String UpdateOrderedXrays(String latestOrder)
        {
            String ret = latestOrder;

            if (latestOrder.StartsWith(orderedXrays))
            {
                ret = latestOrder.Substring(orderedXrays.Length);
            }

            // Stored even when the prefix did not match, so a restarted order becomes the base for
            // the next comparison.
            orderedXrays = latestOrder;

            return ret;
        }

        /// <summary>
        /// Builds the controls with empty sent lists, loads the three default names, and registers
        /// btnCancel together with the listed controls through the base form's
        /// GenericEventRegister.
        /// </summary>
        public MediaTransferDialog(Lleap.EventHub.Handler.Services.LleapEventHubHandler.LleapEventHubHandlerService lleapEventHubHandlerService) : base(lleapEventHubHandlerService)
        {
            Create();

            defaultRadiologyName = ElteNo.Properties.Resources.Radiology;
            defaultMultimediaName = ElteNo.Properties.Resources.Multimedia;
            defaultLabName = ElteNo.Properties.Resources.Lab_results;

            GenericEventRegister(
                btnCancel,
                new Control[]
                {
                    btnOK,
                    dgvRadiologyUnsent,
                    dgvRadiologySent,
                    btnRadiologyRemove,
                    btnRadiologyAddFiles,
                    btnRadiologyTransfer,
                    dgvMultimediaUnsent,
                    btnMultimediaTransfer,
                    btnMultimediaRemove,
                    btnMultimediaAddFiles,
                    dgvMultimediaSent,
                    dgvLabresultsUnsent,
                    dgvLabresultsSent,
                    btnLabresultsTransfer,
                    btnLabresultsRemove,
                    btnLabresultsAddFiles,
                    downloadForPreviewButton,
                    regionComboBox,
                    sendMessageButton
                }
            );
        }
        
        /// <summary>
        /// Builds the controls and fills the three sent lists in one step through Create(List,
        /// List, List), which also removes already-sent files from the unsent lists.
        /// </summary>
        public MediaTransferDialog(List<MediaDataRadiology> radiologySent,
                                   List<MediaDataMultimedia> multimediaSent,
                                   List<MediaDataLabresults> labresultsSent, Lleap.EventHub.Handler.Services.LleapEventHubHandler.LleapEventHubHandlerService lleapEventHubHandlerService) : base(lleapEventHubHandlerService)
        {
            Create(radiologySent, multimediaSent, labresultsSent);
        }

        /// <summary>
        /// Adds the given images to the radiology unsent list. A path that is not an existing file
        /// shows a message and is skipped, a path already in the list is skipped silently, and any
        /// other image is added with its Name as display name. Selecting the first row afterwards
        /// fires SelectionChanged, which refreshes the radiology preview and buttons.
        /// </summary>
        public void updateUnsentList(XRayManager.ImageStruct[] images)
        {
            for (int i = 0; i < images.Length; ++i)
            {
                if (!File.Exists(images[i].Src))
                {
                    MessageBox.Show(String.Format(Properties.Resources.couldNotBeOpenedFormat, images[i].Src));
                    continue;
                }

                // Compared by full path with case ignored, so passing the same image set again
                // adds no duplicates.
                if (ExistInList(radiologyUnsentBindingList, images[i].Src, true))
                    continue;

                radiologyUnsentBindingList.Add(
                    new MediaDataRadiology(images[i].Src, images[i].Name, null));
            }
            SelectFirst(dgvRadiologyUnsent);
        }

        /// <summary>
        /// Resets the dialog between patients: the three unsent lists are emptied, the previews
        /// hidden and the form hidden, while the sent lists are kept as they are.
        /// </summary>
        public void prepareForNewPatient()
        {
            // Detached so that clearing the lists and selections below does not run a preview
            // refresh for every change; they are attached again at the end of the method.
            dgvRadiologyUnsent.SelectionChanged -= dgvRadiologyUnsent_SelectionChanged;
            dgvLabresultsUnsent.SelectionChanged -= dgvLabresultsUnsent_SelectionChanged;
            dgvMultimediaUnsent.SelectionChanged -= dgvMultimediaUnsent_SelectionChanged;

            radiologyUnsentBindingList.Clear();
            labresultsUnsentBindingList.Clear();
            multimediaUnsentBindingList.Clear();

            previewPictureUntransferred.Hide();
            previewVideoUntransferred.Hide();
            previewHtmlUntransferred.Hide();
            previewTextUntransferred.Hide();

            // Hiding fires VisibleChanged, whose hidden branch stops and closes both video
            // players.
            Hide();

            dgvLabresultsSent.ClearSelection();
            dgvLabresultsUnsent.ClearSelection();
            dgvMultimediaSent.ClearSelection();
            dgvMultimediaUnsent.ClearSelection();
            dgvRadiologySent.ClearSelection();
            dgvRadiologyUnsent.ClearSelection();

            // Called by hand because the handlers are detached; otherwise the buttons and the
            // previews would still show the state from before the reset.
            SetRadiologyControlsState(UPDATETYPE_BOTH);
            SetLabresultsControlsState(UPDATETYPE_BOTH);
            SetMultimediaControlsState(UPDATETYPE_BOTH);

            dgvRadiologyUnsent.SelectionChanged += dgvRadiologyUnsent_SelectionChanged;
            dgvLabresultsUnsent.SelectionChanged += dgvLabresultsUnsent_SelectionChanged;
            dgvMultimediaUnsent.SelectionChanged += dgvMultimediaUnsent_SelectionChanged;

            this.orderedXrays = "";
        }

        /// <summary>
        /// Replaces all three sent lists, then refreshes only the tab that is currently selected,
        /// by calling frame_Selected with null arguments.
        /// </summary>
        public void SetSentFiles(System.Collections.Generic.List<MediaDataRadiology> radiologySent,
                                 System.Collections.Generic.List<MediaDataMultimedia> multimediaSent,
                                 System.Collections.Generic.List<MediaDataLabresults> labresultsSent)
        {
            SetSentFiles(radiologySent);
            SetSentFiles(multimediaSent);
            SetSentFiles(labresultsSent);

            frame_Selected(null, null);
        }

        /// <summary>
        /// Replaces the radiology sent list with radiologySent, removes matching entries from the
        /// unsent list, adds files named in the session's _Radiologies.txt that are in neither
        /// list, and finally selects the last sent row.
        /// </summary>
        public void SetSentFiles(System.Collections.Generic.List<MediaDataRadiology> radiologySent)
        {
            // The local delegate makes the -= here and the += below refer to the same method on
            // this instance; delegates compare by target and method, so the removal takes effect.
            // While the handler is off, clearing and refilling the list triggers no preview
            // refresh.
            EventHandler dgvRadiologySent_SelectionChanged = this.dgvRadiologySent_SelectionChanged;
            dgvRadiologySent.SelectionChanged -=
                dgvRadiologySent_SelectionChanged;
            radiologySentBindingList.Clear();
            foreach (MediaDataRadiology data in radiologySent)
            {
                radiologySentBindingList.Add(data);
            }
            
            // Besides returning new paths, this prunes from the unsent list every entry that
            // matches a sent one (see RemoveIfInList), so a file moves between grids instead of
            // showing in both.
            List<String> newRadiologies = UpdateUnsentFiles<MediaDataRadiology>(radiologySentBindingList,
                                                                                 radiologyUnsentBindingList,
                                                                                 "_Radiologies.txt");
            foreach (String radiology in newRadiologies)
            {
                // The display name is the bare file name: a path ending in \chest.jpg gets the
                // name chest.jpg.
                radiologyUnsentBindingList.Add(new MediaDataRadiology(radiology, Path.GetFileName(radiology), null));
            }

            dgvRadiologySent.ClearSelection();            
            dgvRadiologySent.SelectionChanged += dgvRadiologySent_SelectionChanged;

            // SelectLast fires SelectionChanged when a row exists. With no rows nothing changes
            // and no event fires, so the handler is called by hand to clear the transferred
            // preview and update the buttons.
            SelectLast(dgvRadiologySent);
            if (dgvRadiologySent.RowCount == 0)
            {
                dgvRadiologySent_SelectionChanged(null, null);
            }
        }

        /// <summary>
        /// Same steps as the radiology overload, applied to the multimedia lists and reading
        /// _Medias.txt from the session folder.
        /// </summary>
        public void SetSentFiles(System.Collections.Generic.List<MediaDataMultimedia> multimediaSent)
        {
            EventHandler dgvMultimediaSent_SelectionChanged = this.dgvMultimediaSent_SelectionChanged;
            dgvMultimediaSent.SelectionChanged -=
                dgvMultimediaSent_SelectionChanged;
            multimediaSentBindingList.Clear();
            foreach (MediaDataMultimedia data in multimediaSent)
            {
                multimediaSentBindingList.Add(data);
            }

            List<String> newMultimedia = UpdateUnsentFiles<MediaDataMultimedia>(multimediaSentBindingList,
                                                                                 multimediaUnsentBindingList,
                                                                                 "_Medias.txt");
            foreach (String multimedia in newMultimedia)
            {
                multimediaUnsentBindingList.Add(new MediaDataMultimedia(multimedia, Path.GetFileName(multimedia), null));
            }

            dgvMultimediaSent.ClearSelection();
            dgvMultimediaSent.SelectionChanged += dgvMultimediaSent_SelectionChanged;

            SelectLast(dgvMultimediaSent);
            if (dgvMultimediaSent.RowCount == 0)
            {
                dgvMultimediaSent_SelectionChanged(null, null);
            }
        }

        /// <summary>
        /// Same steps as the radiology overload, applied to the lab result lists and reading
        /// _Labs.txt from the session folder.
        /// </summary>
        public void SetSentFiles(System.Collections.Generic.List<MediaDataLabresults> labresultsSent)
        {
            EventHandler dgvLabresultsSent_SelectionChanged = this.dgvLabresultsSent_SelectionChanged;
            dgvLabresultsSent.SelectionChanged -=
                dgvLabresultsSent_SelectionChanged;
            labresultsSentBindingList.Clear();
            foreach (MediaDataLabresults data in labresultsSent)
            {
                labresultsSentBindingList.Add(data);
            }

            List<String> newLabresults = UpdateUnsentFiles<MediaDataLabresults>(labresultsSentBindingList,
                                                                                 labresultsUnsentBindingList,
                                                                                 "_Labs.txt");
            foreach (String labresults in newLabresults)
            {
                labresultsUnsentBindingList.Add(new MediaDataLabresults(labresults, Path.GetFileName(labresults), null));
            }

            dgvLabresultsSent.ClearSelection();
            dgvLabresultsSent.SelectionChanged += dgvLabresultsSent_SelectionChanged;

            SelectLast(dgvLabresultsSent);
            if (dgvLabresultsSent.RowCount == 0)
            {
                dgvLabresultsSent_SelectionChanged(null, null);
            }
        }

        /// <summary>
        /// Returns the full paths listed in the named file of the current session folder that are
        /// in neither list, after first pruning unsent of every entry matching a sent item. Each
        /// line is joined to the session folder with Path.Combine, so a line "scan1.png" becomes
        /// the session folder plus \scan1.png, while a rooted line is kept as it is. The checks use
        /// ExistInList with full paths, case ignored. The caller adds the returned paths to the
        /// unsent list itself.
        /// </summary>
        private List<String> UpdateUnsentFiles<T>(System.ComponentModel.BindingList<T> sent,
                                                  System.ComponentModel.BindingList<T> unsent,
                                                  String scenarioFilesName) where T : MediaDataFileBased
        {
            List<String> newRadiologies = new List<string>();
            bool newRad;
            String sessionFolder = ObsaVex.FolderManager.get().GetCurrentSessionFolder();

            // One call per sent item, and each call removes at most one unsent entry.
            foreach (T data in sent)
            {
                RemoveIfInList(unsent, data, sessionFolder);
            }

            List<String> lines = GetLinesFromFile(Path.Combine(sessionFolder, scenarioFilesName));
            foreach (String line in lines)
            {
                newRad = true;
                String radiology = Path.Combine(sessionFolder, line);
                if (ExistInList(sent, radiology, true) ||
                     ExistInList(unsent, radiology, true))
                {
                    newRad = false;
                }
                if (newRad)
                {
                    newRadiologies.Add(radiology);
                }
            }
            return newRadiologies;
        }

        /// <summary>
        /// Removes the first entry of list that matches sentItem and returns true, or returns false
        /// when none matches. An entry under baseDir matches only when its Pathname equals the sent
        /// one exactly. An entry elsewhere matches when both files exist locally with the same
        /// length and last-write time, whatever their names. Returning right after Remove keeps the
        /// foreach from going on over the changed list.
        /// </summary>
        private bool RemoveIfInList<T>(System.ComponentModel.BindingList<T> list, 
                                       T sentItem, 
                                       string baseDir)
               where T : MediaDataFileBased
        {
            foreach (T item in list)
            {
                // Entries outside the session folder never reach the path comparison below: each
                // either matches by file metadata or is skipped.
                if (!item.Pathname.StartsWith(baseDir))
                {
                    // Metadata can only be compared when both files are on local disk, so a URL or
                    // a missing file is treated as no match.
                    if (!File.Exists(item.Pathname) || !File.Exists(sentItem.Pathname))
                    {
                        continue;
                    }
                    FileInfo fiItem = new FileInfo(item.Pathname);
                    FileInfo fiSentItem = new FileInfo(sentItem.Pathname);
                    if ((fiItem.Length != fiSentItem.Length) ||
                        (fiItem.LastWriteTime != fiSentItem.LastWriteTime))
                    {
                        continue;
                    }
                    list.Remove(item);
                    return true;
                }
                
                // Ordinal comparison, so case matters here, unlike in ExistInList.
                if (item.Pathname == sentItem.Pathname) 
                {
                    list.Remove(item);
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Returns the file's lines, or an empty list when the file is missing or cannot be read.
        /// Any exception is swallowed, so a locked or unreadable file only means that no new
        /// entries are found.
        /// </summary>
        private List<String> GetLinesFromFile(String fileName)
        {
            try
            {
                if (File.Exists(fileName))
                {
                    return new List<string>(File.ReadAllLines(fileName));
                }
            }
            catch
            {
                
            }
            return new List<String>();
        }

        /// <summary>
        /// Switches the visible tab page; a change of tab raises the TabControl's Selected event,
        /// which runs frame_Selected. A value not in the switch leaves the tab as it was.
        /// </summary>
        public void SetSelectedTab(TabType t)
        {
            switch (t)
            {
                case TabType.TABTYPE_RADIOLOGY:
                    frame.SelectedTab = tabRadiology;
                    break;

                case TabType.TABTYPE_MULTIMEDIA:
                    frame.SelectedTab = tabMultimedia;
                    break;

                case TabType.TABTYPE_LABRESULTS:
                    frame.SelectedTab = tabLabresults;
                    break;

                default:
                    break;
            }
        }

        /// <summary>
        /// Builds the designer controls, hides every preview, rebinds the six grids to this class's
        /// lists and fills the three kinds of combo columns. Both constructors call it before
        /// anything else touches the controls.
        /// </summary>
        private void Create()
        {
            try
            {
                // Any failure here is rethrown as a plain Exception with a fixed message.
                InitializeComponent();
            }
            catch (Exception)
            {
                throw new Exception("Error happened during MediaTransferDialog component initializetion");
            }

            previewTextUntransferred.Hide();
            previewTextTransferred.Hide();
            previewVideoUntransferred.Hide();
            previewVideoTransferred.Hide();
            previewHtmlUntransferred.Hide();
            previewHtmlTransferred.Hide();
            previewPictureTransferred.Hide();
            previewPictureUntransferred.Hide();

            // A new BindingSource per grid replaces the designer's type-based source, which each
            // tab's sent and unsent grids shared. With separate sources, each grid has its own
            // list and its own current position.
            BindingSource temp = new BindingSource();
            temp.DataSource = radiologyUnsentBindingList;
            dgvRadiologyUnsent.DataSource = temp;

            temp = new BindingSource();
            temp.DataSource = radiologySentBindingList;
            dgvRadiologySent.DataSource = temp;

            // Disabled until a row is selected in the unsent grid; SetRadiologyButtonsState keeps
            // them in step from then on.
            btnRadiologyTransfer.Enabled = false;
            btnRadiologyRemove.Enabled = false;

            // The video player takes the picture box's size and place, so the two kinds of preview
            // share one area and only one of them is shown at a time.
            previewVideoUntransferred.Size = previewPictureUntransferred.Size;
            previewVideoUntransferred.Location = previewPictureUntransferred.Location;
            previewVideoTransferred.Size = previewPictureTransferred.Size;
            previewVideoTransferred.Location = previewPictureTransferred.Location;

            temp = new BindingSource();
            temp.DataSource = multimediaUnsentBindingList;
            dgvMultimediaUnsent.DataSource = temp;
            temp = new BindingSource();
            temp.DataSource = multimediaSentBindingList;
            dgvMultimediaSent.DataSource = temp;
            btnMultimediaTransfer.Enabled = false;
            btnMultimediaRemove.Enabled = false;

            temp = new BindingSource();
            temp.DataSource = labresultsUnsentBindingList;
            dgvLabresultsUnsent.DataSource = temp;

            temp = new BindingSource();
            temp.DataSource = labresultsSentBindingList;
            dgvLabresultsSent.DataSource = temp;

            btnLabresultsTransfer.Enabled = false;
            btnLabresultsRemove.Enabled = false;

            // Multimedia offers every shown size. Radiology and lab results get only the last two,
            // so controls only and normal cannot be chosen for them.
            var mediaSizeOption = new System.Collections.Generic.List<MediaSizeEnum>
            {
                MediaSizeEnum.CONTROLS_ONLY,
                MediaSizeEnum.NORMAL,
                MediaSizeEnum.FIT_TO_SCREEN,
                MediaSizeEnum.FULL_SCREEN,
            };
            var mediaSizeOptionForXrays = new System.Collections.Generic.List<MediaSizeEnum>
            {
                MediaSizeEnum.FIT_TO_SCREEN,
                MediaSizeEnum.FULL_SCREEN,
            };
            // Every value of PlayWhenEnum, in declaration order, is offered on all three tabs.
            var playWhenOption = Enum.GetValues(typeof(MediaData.PlayWhenEnum))
                .Cast<MediaData.PlayWhenEnum>()
                .ToList();

            // Each combo item is an anonymous object: the cell stores Value, the enum value,
            // through the bound property and shows Display, the translated enum name. ValueType is
            // set to the enum so that the cell value has the same type as the bound property.
            MediaSizeRadiology.ValueType = typeof(MediaSizeEnum);
            MediaSizeRadiology.ValueMember = "Value";
            MediaSizeRadiology.DisplayMember = "Display";
            MediaSizeRadiology.DataSource = mediaSizeOptionForXrays.Select(value => new { Value = value, Display = SapsCommonResources.Translator.gettextTranslate(value.ToString())}).ToList();

            MediaSizeMultimedia.ValueType = typeof(MediaSizeEnum);
            MediaSizeMultimedia.ValueMember = "Value";
            MediaSizeMultimedia.DisplayMember = "Display";
            MediaSizeMultimedia.DataSource = mediaSizeOption.Select(value => new { Value = value, Display = SapsCommonResources.Translator.gettextTranslate(value.ToString()) }).ToList();

            MediaSizeLabResults.ValueType = typeof(MediaSizeEnum);
            MediaSizeLabResults.ValueMember = "Value";
            MediaSizeLabResults.DisplayMember = "Display";
            MediaSizeLabResults.DataSource = mediaSizeOptionForXrays.Select(value => new { Value = value, Display = SapsCommonResources.Translator.gettextTranslate(value.ToString()) }).ToList();

            PlayWhenRadiology.ValueType = typeof(MediaData.PlayWhenEnum);
            PlayWhenRadiology.ValueMember = "Value";
            PlayWhenRadiology.DisplayMember = "Display";
            PlayWhenRadiology.DataSource = playWhenOption.Select(value => new { Value = value, Display = SapsCommonResources.Translator.gettextTranslate(value.ToString()) }).ToList();

            PlayWhenMultimedia.ValueType = typeof(MediaData.PlayWhenEnum);
            PlayWhenMultimedia.ValueMember = "Value";
            PlayWhenMultimedia.DisplayMember = "Display";
            PlayWhenMultimedia.DataSource = playWhenOption.Select(value => new { Value = value, Display = SapsCommonResources.Translator.gettextTranslate(value.ToString()) }).ToList();

            PlayWhenLabresults.ValueType = typeof(MediaData.PlayWhenEnum);
            PlayWhenLabresults.ValueMember = "Value";
            PlayWhenLabresults.DisplayMember = "Display";
            PlayWhenLabresults.DataSource = playWhenOption.Select(value => new { Value = value, Display = SapsCommonResources.Translator.gettextTranslate(value.ToString()) }).ToList();
        }

        /// <summary>
        /// Create must run before SetSentFiles, because filling and selecting the sent lists needs
        /// the grids and their binding sources.
        /// </summary>
        private void Create(List<MediaDataRadiology> radiologySent,
                            List<MediaDataMultimedia> multimediaSent,
                            List<MediaDataLabresults> labresultsSent)
        {
            Create();
            SetSentFiles(radiologySent, multimediaSent, labresultsSent);
        }

        /// <summary>
        /// Clears the selection of every row, then selects row 0 if there is one; on an empty grid
        /// it only clears.
        /// </summary>
        private void SelectFirst(DataGridView dgv)
        {
            for (int i = 0; i < dgv.RowCount; i++)
            {
                dgv.Rows[i].Selected = false;
            }
            if (dgv.RowCount > 0)
            {
                dgv.Rows[0].Selected = true;
            }
        }

        /// <summary>
        /// Clears every row but the last and then selects the last. With 4 rows, rows 0 to 2 are
        /// cleared and row 3 is selected. On an empty grid nothing happens, so no SelectionChanged
        /// fires.
        /// </summary>
        private void SelectLast(DataGridView dgv)
        {
            for (int i = 0; i < dgv.RowCount - 1; i++)
            {
                dgv.Rows[i].Selected = false;
            }
            if (dgv.RowCount > 0)
            {
                dgv.Rows[dgv.RowCount - 1].Selected = true;
            }
        }

        /// <summary>
        /// OK and Cancel both only hide the form; nothing is saved or undone here.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            Hide();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            Hide();
        }

        /// <summary>
        /// Closing is cancelled and the form is only hidden. The same instance is shown again
        /// later, and its lists are kept. An owner close, an application exit or a Windows
        /// shutdown closes it.
        /// </summary>
        private void MediaTransferDialog_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (e.CloseReason != CloseReason.FormOwnerClosing
                && e.CloseReason != CloseReason.ApplicationExitCall
                && e.CloseReason != CloseReason.WindowsShutDown)
            {
                e.Cancel = true;
                Hide();
            }
        }

        /// <summary>
        /// Shows the file of the single selected row of dgv in the matching viewer, or nothing when
        /// no row or several rows are selected. bindingList supplies the row's item by index, and
        /// unsentBindingList tells whether the file is a local one not yet sent, which is never
        /// downloaded. The untransferred callers pass the unsent copy as both lists, so they never
        /// trigger a download.
        /// </summary>
        private void SetPreviewState(DataGridView dgv,
                                     TextBox textBox,
                                     PictureBox pictureBox,
                                     MediaDisplayPanel htmlBox,
                                     AxWMPLib.AxWindowsMediaPlayer videoBox,
                                     System.ComponentModel.BindingList<MediaDataFileBased> bindingList,
                                     System.ComponentModel.BindingList<MediaDataFileBased> unsentBindingList)
        {
            int selected = -1;

            // Scans from the last row, and a second selected row resets selected to -1 and stops.
            // Example: with rows 2 and 5 selected, row 5 is found first, then row 2 resets to -1,
            // so no preview is shown.
            for (int i = dgv.RowCount - 1; i >= 0; --i)
            {
                if (dgv.Rows[i].Selected)
                {
                    if (selected >= 0)
                    {
                        selected = -1;
                        break;
                    }
                    selected = i;
                }
            }

            // All four viewers are hidden first, so the previous file never stays on screen beside
            // a new one or when nothing is selected.
            textBox.Hide();
            pictureBox.Hide();
            htmlBox.Hide();
            videoBox.Hide();
            // Stopping here also halts a playing preview when the new selection is not a video.
            videoBox.Ctlcontrols.stop();

            if (selected >= 0)
            {
                try
                {
                    // The grid row index is used directly as the list index.
                    String fileName = bindingList[selected].Pathname;
                    bool isInUnsent = false;
                    bool isMediaFile;

                    foreach (MediaDataFileBased item in unsentBindingList)
                    {
                        // Case is ignored, so paths that differ only in letter case count as the
                        // same file.
                        if (String.Equals(fileName, item.Pathname, StringComparison.OrdinalIgnoreCase))
                        {
                            isInUnsent = true;
                            break;
                        }
                    }

                    // A URL that contains CurrentSession\ is cut down to what follows that marker,
                    // so "...CurrentSession\scan.jpg" becomes "scan.jpg"; the extension tests
                    // below then work on that name.
                    bool isUrl = (fileName.IndexOf("://") >= 0);
                    if (isUrl && fileName.IndexOf("CurrentSession\\") >= 0)
                    {
                        // Strip the prefix
                        fileName = fileName.Substring(fileName.IndexOf("CurrentSession\\") + "CurrentSession\\".Length);
                    }

                    // Media files skip the blocking download below; loadVideoBox plays them only
                    // if they already exist locally or are URLs.
                    isMediaFile =
                        Path.GetExtension(fileName).Equals(".mpg", StringComparison.InvariantCultureIgnoreCase) ||
                        Path.GetExtension(fileName).Equals(".mpeg", StringComparison.InvariantCultureIgnoreCase) ||
                        Path.GetExtension(fileName).Equals(".wmv", StringComparison.InvariantCultureIgnoreCase) ||
                        Path.GetExtension(fileName).Equals(".avi", StringComparison.InvariantCultureIgnoreCase) ||
                        Path.GetExtension(fileName).Equals(".wav", StringComparison.InvariantCultureIgnoreCase) ||
                        Path.GetExtension(fileName).Equals(".wma", StringComparison.InvariantCultureIgnoreCase) ||
                        Path.GetExtension(fileName).Equals(".mp3", StringComparison.InvariantCultureIgnoreCase) ||
                        Path.GetExtension(fileName).Equals(".mp4", StringComparison.InvariantCultureIgnoreCase) ||
                        Path.GetExtension(fileName).Equals(".264", StringComparison.InvariantCultureIgnoreCase);

                    // A sent file that is neither a URL nor a media file is fetched from the
                    // server into fileName before display. downloadFileAndWait returns only when
                    // the download ends, so the UI thread waits meanwhile.
                    if (!isUrl && !isInUnsent && !isMediaFile)
                    {
                        String fileNameOnly = Path.GetFileName(fileName);
                        String serverFilename = ObsaVex.FolderManager.get().makeRelativeServerPath(fileNameOnly);
                        NetClientManager.sGet().downloadFileAndWait(serverFilename, fileName);
                    }

                    // The extension decides the viewer. An extension not listed in any branch
                    // leaves all viewers hidden.
                    if (Path.GetExtension(fileName).Equals(".htm", StringComparison.InvariantCultureIgnoreCase) ||
                        Path.GetExtension(fileName).Equals(".html", StringComparison.InvariantCultureIgnoreCase))
                    {
                        loadBrowser(fileName, htmlBox);
                    }
                    else if (Path.GetExtension(fileName).Equals(".pdf", StringComparison.InvariantCultureIgnoreCase)) 
                    {
                        // PDF files go to the same browser panel as HTML.
                        loadBrowser(fileName, htmlBox);
                    }
                    else if (Path.GetExtension(fileName).Equals(".txt", StringComparison.InvariantCultureIgnoreCase))
                    {
                        loadTextBox(fileName, textBox);
                    }
                    else if (Path.GetExtension(fileName).Equals(".jpg", StringComparison.InvariantCultureIgnoreCase) ||
                             Path.GetExtension(fileName).Equals(".jpeg", StringComparison.InvariantCultureIgnoreCase) ||
                             Path.GetExtension(fileName).Equals(".bmp", StringComparison.InvariantCultureIgnoreCase) ||
                             Path.GetExtension(fileName).Equals(".png", StringComparison.InvariantCultureIgnoreCase) ||
                             Path.GetExtension(fileName).Equals(".gif", StringComparison.InvariantCultureIgnoreCase) ||
                             Path.GetExtension(fileName).Equals(".tif", StringComparison.InvariantCultureIgnoreCase))
                    {
                        loadPictureBox(fileName, pictureBox);
                    }
                    else if (isMediaFile)
                    {
                        loadVideoBox(fileName, videoBox);
                    }
                }
                catch (Exception ex)
                {
                    // Any failure in the lookup, the download or the loading is reported and
                    // leaves every viewer hidden.
                    ClientWarningManager.get().reportException(ex, "MediaTransferDialog.SetPreviewState: " + ex.Message);
                    textBox.Hide();
                    pictureBox.Hide();
                    htmlBox.Hide();
                    videoBox.Hide();
                }
            }
        }

        /// <summary>
        /// Refreshes the radiology previews for the sides named in whatToUpdate, then the buttons,
        /// which always look at both grids.
        /// </summary>
        private void SetRadiologyControlsState(int whatToUpdate)
        {
            SetRadiologyPreviewsState(whatToUpdate);
            SetRadiologyButtonsState();
        }

        /// <summary>
        /// Copies the unsent items into a BindingList&lt;MediaDataFileBased&gt;, because
        /// SetPreviewState takes the base type and a BindingList&lt;MediaDataRadiology&gt; cannot
        /// be passed as one. The preview controls are shared by all three tabs, so they change only
        /// while the radiology tab is selected.
        /// </summary>
        private void SetRadiologyPreviewsState(int whatToUpdate)
        {
            System.ComponentModel.BindingList<MediaDataFileBased> temp =
                new System.ComponentModel.BindingList<MediaDataFileBased>();
            foreach (MediaDataRadiology item in radiologyUnsentBindingList)
            {
                temp.Add(item);               
            }
            if (((whatToUpdate & UPDATETYPE_UNTRANSFERRED) != 0) && (frame.SelectedTab == tabRadiology))
            {                
                SetPreviewState(dgvRadiologyUnsent,
                                previewTextUntransferred,
                                previewPictureUntransferred,
                                previewHtmlUntransferred,
                                previewVideoUntransferred,
                                temp,
                                temp);
            }


            // The transferred side gets the unsent copy as its second list, so a sent file that is
            // still in the unsent list counts as local and is not downloaded.
            if ((whatToUpdate & UPDATETYPE_TRANSFERRED) != 0)
            {
                System.ComponentModel.BindingList<MediaDataFileBased> sentTemp =
                    new System.ComponentModel.BindingList<MediaDataFileBased>();
                foreach (MediaDataRadiology item in radiologySentBindingList)
                {                    
                    sentTemp.Add(item);
                }

                if (frame.SelectedTab == tabRadiology)
                {                  
                    SetPreviewState(dgvRadiologySent, 
                                    previewTextTransferred,
                                    previewPictureTransferred,
                                    previewHtmlTransferred,
                                    previewVideoTransferred,
                                    sentTemp, temp);
                }
            }
        }

        /// <summary>
        /// Transfer and Remove are enabled when at least one unsent row is selected. The download
        /// button is shared by all tabs: it is hidden first and shown again only when the selected
        /// sent file has no local copy and is not a URL.
        /// </summary>
        private void SetRadiologyButtonsState()
        {
            bool selected = false;
            for (int i = 0; i < dgvRadiologyUnsent.RowCount; ++i)
            {
                if (dgvRadiologyUnsent.Rows[i].Selected)
                {
                    selected = true;
                }
            }
            btnRadiologyTransfer.Enabled = selected;
            btnRadiologyRemove.Enabled = selected;

            downloadForPreviewButton.Visible = false;
            if (dgvRadiologySent.SelectedRows.Count > 0)
            {
                // The first entry of SelectedRows is mapped to its row index, and that index to
                // the list item.
                String fileName = radiologySentBindingList[dgvRadiologySent.Rows.IndexOf(dgvRadiologySent.SelectedRows[0])].Pathname;
                if (!File.Exists(fileName) && (fileName.IndexOf("://") < 0))
                {
                    downloadForPreviewButton.Visible = true;
                    downloadForPreviewButton.Enabled = true;
                }
            }
        }

        /// <summary>
        /// Starts an asynchronous download of the selected sent file of the current tab into the
        /// session folder, with downloadForPreviewTransferCompleted as the completion callback.
        /// When the item's Filename is empty, the name is taken from its Pathname, so
        /// "...\chest.jpg" gives "chest.jpg". The server path comes from makeRelativeServerPath
        /// applied to that name.
        /// </summary>
        private void downloadForPreviewButton_Click(object sender, EventArgs e)
        {
            if (frame.SelectedTab == tabRadiology)
            {
                if(dgvRadiologySent.SelectedRows.Count > 0)
                {
                    String filename = radiologySentBindingList[dgvRadiologySent.Rows.IndexOf(dgvRadiologySent.SelectedRows[0])].Filename;
                    if (filename.Length == 0)
                    {
                        filename = Path.GetFileName(radiologySentBindingList[dgvRadiologySent.Rows.IndexOf(dgvRadiologySent.SelectedRows[0])].Pathname);
                    }
                    String path = ObsaVex.FolderManager.get().makeRelativeServerPath(filename);
                    String dest = Path.Combine(ObsaVex.FolderManager.get().GetCurrentSessionFolder(), filename);
                    NetClientProxy.get().getNetClient().downloadFile(path, dest, downloadForPreviewTransferCompleted, null);
                }
            }
            else if (frame.SelectedTab == tabMultimedia)
            {
                if (dgvMultimediaSent.SelectedRows.Count > 0)
                {
                    String filename = multimediaSentBindingList[dgvMultimediaSent.Rows.IndexOf(dgvMultimediaSent.SelectedRows[0])].Filename;
                    if (filename.Length == 0)
                    {
                        filename = Path.GetFileName(multimediaSentBindingList[dgvMultimediaSent.Rows.IndexOf(dgvMultimediaSent.SelectedRows[0])].Pathname);
                    }
                    String path = ObsaVex.FolderManager.get().makeRelativeServerPath(filename);
                    String dest = Path.Combine(ObsaVex.FolderManager.get().GetCurrentSessionFolder(), filename);
                    NetClientProxy.get().getNetClient().downloadFile(path, dest, downloadForPreviewTransferCompleted, null);
                }
            }
            else if (frame.SelectedTab == tabLabresults)
            {
                if (dgvLabresultsSent.SelectedRows.Count > 0)
                {
                    String filename = labresultsSentBindingList[dgvLabresultsSent.Rows.IndexOf(dgvLabresultsSent.SelectedRows[0])].Filename;
                    if (filename.Length == 0)
                    {
                        filename = Path.GetFileName(labresultsSentBindingList[dgvLabresultsSent.Rows.IndexOf(dgvLabresultsSent.SelectedRows[0])].Pathname);
                    }
                    String path = ObsaVex.FolderManager.get().makeRelativeServerPath(filename);
                    String dest = Path.Combine(ObsaVex.FolderManager.get().GetCurrentSessionFolder(), filename);
                    NetClientProxy.get().getNetClient().downloadFile(path, dest, downloadForPreviewTransferCompleted, null);
                }
            }
        }

        /// <summary>
        /// Completion callback for the downloads started above. BeginInvoke queues the refresh onto
        /// the form's UI thread and returns at once. success is passed along, but the refresh runs
        /// whatever its value.
        /// </summary>
        public void downloadForPreviewTransferCompleted(String file, object data, bool success)
        {
            BeginInvoke(new NetFileLib.Wcf.Client.FileTransferClient.FileTransferCompleteDelegate(
                            downloadForPreviewTransferCompletedGUIThread), 
                        file, data, success);
        }

        /// <summary>
        /// Redraws only the transferred preview and the buttons of the tab that is now selected.
        /// Once the file exists locally, SetPreviewState shows it and the button logic hides the
        /// download button.
        /// </summary>
        public void downloadForPreviewTransferCompletedGUIThread(String file, object data, bool success)
        {
            if (frame.SelectedTab == tabRadiology)
            {
                SetRadiologyPreviewsState(UPDATETYPE_TRANSFERRED);
                SetRadiologyButtonsState();
            }
            else if (frame.SelectedTab == tabMultimedia)
            {
                SetMultimediaPreviewsState(UPDATETYPE_TRANSFERRED);
                SetMultimediaButtonsState();
            }
            else if (frame.SelectedTab == tabLabresults)
            {
                SetLabresultsPreviewsState(UPDATETYPE_TRANSFERRED);
                SetLabresultsButtonsState();
            }
        }

        /// <summary>
        /// Lets the user pick files and adds each existing one to the radiology unsent list under
        /// the default radiology name. The folder of the last added file is saved in the
        /// RadiologyLastDir setting. The favorite-links window stays open while the file dialog is
        /// open and is hidden afterwards. The last unsent row is then selected and the window
        /// brought to the front, even when the dialog was cancelled.
        /// </summary>
        private void buttonRadiologyAddFiles_Click(object sender, EventArgs e)
        {
            OpenFileDialog diag = new OpenFileDialog();
            diag.Multiselect = true;
            diag.Filter = Properties.Resources.Image_files + " (*.jpg;*.jpeg;*.bmp;*.gif;*.tif;*.png)|*.jpg;*.jpeg;*.bmp;*.gif;*.tif;*.png|" +
                          "Text files (*.txt)|*.txt|" +
                          "All Files|*.*";
            String dir = Properties.ElteNoSettings.Default.RadiologyLastDir;
            // An empty setting falls back to the user's x-ray directory. The folder is created if
            // it is missing, and any error there is ignored so the file dialog still opens.
            if (dir == String.Empty)
            {
                dir = ObsaVex.FolderManager.get().getUserXRayDirectory();
            }
            diag.InitialDirectory = dir;

            try
            {
                if (!Directory.Exists(diag.InitialDirectory))
                {
                    Directory.CreateDirectory(diag.InitialDirectory);
                }
            }
            catch (Exception) { }

            ObsaVex.FavoriteLinks fl = new ObsaVex.FavoriteLinks(Properties.Resources.User_Radiology_Files, ObsaVex.FolderManager.get().getUserXRayDirectory(), Properties.Resources.radiology_files);
            fl.Show();

            if (diag.ShowDialog() == DialogResult.OK)
            {
                String latestItem = "";
                foreach (String fileName in diag.FileNames)
                {
                    if (!File.Exists(fileName))
                    {
                        MessageBox.Show(String.Format(Properties.Resources.couldNotBeOpenedFormat, fileName));
                        continue;
                    }
                    latestItem = fileName;
                    radiologyUnsentBindingList.Add(new MediaDataRadiology(fileName, defaultRadiologyName, null));
                }
                // latestItem stays "" when none of the picked files existed, and then the saved
                // folder is left unchanged.
                if (latestItem != "")
                {
                    dir = Path.GetDirectoryName(latestItem);
                    Properties.ElteNoSettings.Default.RadiologyLastDir = dir;
                    Properties.ElteNoSettings.Default.Save();
                }
            }

            fl.Hide();

            SelectLast(dgvRadiologyUnsent);
            // Refreshes even when SelectLast fired no event, for example after a cancelled dialog
            // on an empty grid.
            SetRadiologyControlsState(UPDATETYPE_UNTRANSFERRED);
            GetWindowToFront();
        }

        /// <summary>
        /// Walks from the last row down, so removing a row does not shift rows not yet visited.
        /// Removing a bound row also deletes its item from radiologyUnsentBindingList through the
        /// grid's BindingSource.
        /// </summary>
        private void buttonRadiologyRemove_Click(object sender, EventArgs e)
        {
            for (int i = dgvRadiologyUnsent.RowCount - 1; i >= 0; --i)
            {
                if (dgvRadiologyUnsent.Rows[i].Selected)
                {
                    dgvRadiologyUnsent.Rows.Remove(dgvRadiologyUnsent.Rows[i]);
                }
            }
            SelectLast(dgvRadiologyUnsent);
            SetRadiologyControlsState(UPDATETYPE_UNTRANSFERRED);
        }

        /// <summary>
        /// Passes the whole unsent list and the indices of the selected rows to ApplyCallback; the
        /// subclass picks the items by index and calls radiologyTransferComplete when done. Indices
        /// are read from the end of SelectedRows backward, so a collection holding rows 4 then 1
        /// gives the list [1, 4].
        /// </summary>
        private void buttonRadiologyTransfer_Click(object sender, EventArgs e)
        {
            System.Collections.Generic.List<MediaDataRadiology> radiologySelected =
                new System.Collections.Generic.List<MediaDataRadiology>();
            System.Collections.Generic.List<int> selectedRows = new System.Collections.Generic.List<int>();

            DataGridViewSelectedRowCollection rows = dgvRadiologyUnsent.SelectedRows;
            for (int i = rows.Count - 1; i >= 0; --i)
            {
                selectedRows.Add(rows[i].Index);
            }

            for (int i = 0; i < dgvRadiologyUnsent.Rows.Count; ++i)
            {
                radiologySelected.Add(radiologyUnsentBindingList[i]);
            }

            ApplyCallback(radiologySelected, selectedRows, radiologyTransferComplete, this);            
        }

        /// <summary>
        /// Rebuilds the sent list from ImplementedMediaTransferDialog.CreateMediaListRadiology.
        /// SetSentFiles also drops the newly sent files from the unsent list, after which the last
        /// unsent row is selected and both sides are redrawn.
        /// </summary>
        private void radiologyTransferComplete()
        {
            System.Collections.Generic.List<MediaDataRadiology> list =
                ImplementedMediaTransferDialog.CreateMediaListRadiology();
            SetSentFiles(list);
            SelectLast(dgvRadiologyUnsent);
            SetRadiologyControlsState(UPDATETYPE_BOTH);
        }

        /// <summary>
        /// Completion for a sent message. The message file was never in the unsent list, so only
        /// the sent side is refreshed and the unsent selection is left alone.
        /// </summary>
        private void msgRadiologyTransferComplete()
        {
            System.Collections.Generic.List<MediaDataRadiology> list =
                ImplementedMediaTransferDialog.CreateMediaListRadiology();
            SetSentFiles(list);            
            SetRadiologyControlsState(UPDATETYPE_TRANSFERRED);
        }

        /// <summary>
        /// A selection change redraws only its own side of the preview, while the buttons are
        /// always recomputed.
        /// </summary>
        private void dgvRadiologyUnsent_SelectionChanged(object sender, EventArgs e)
        {
            SetRadiologyControlsState(UPDATETYPE_UNTRANSFERRED);
        }

        private void dgvRadiologySent_SelectionChanged(object sender, EventArgs e)
        {
            SetRadiologyControlsState(UPDATETYPE_TRANSFERRED);
        }

        /// <summary>
        /// Multimedia counterpart of SetRadiologyControlsState: previews for the sides named in
        /// whatToUpdate, then buttons.
        /// </summary>
        private void SetMultimediaControlsState(int whatToUpdate)
        {
            SetMultimediaPreviewsState(whatToUpdate);
            SetMultimediaButtonsState();
        }

        /// <summary>
        /// Same as SetRadiologyPreviewsState, applied to the multimedia lists and tab.
        /// </summary>
        private void SetMultimediaPreviewsState(int whatToUpdate)
        {
            System.ComponentModel.BindingList<MediaDataFileBased> temp =
                new System.ComponentModel.BindingList<MediaDataFileBased>();
            foreach (MediaDataMultimedia item in multimediaUnsentBindingList)
            {
                temp.Add(item);
            }
            if (((whatToUpdate & UPDATETYPE_UNTRANSFERRED) != 0) && (frame.SelectedTab == tabMultimedia))
            {
                SetPreviewState(dgvMultimediaUnsent,
                                previewTextUntransferred,
                                previewPictureUntransferred,
                                previewHtmlUntransferred,
                                previewVideoUntransferred,
                                temp,
                                temp);
            }


            if ((whatToUpdate & UPDATETYPE_TRANSFERRED) != 0)
            {
                System.ComponentModel.BindingList<MediaDataFileBased> sentTemp =
                    new System.ComponentModel.BindingList<MediaDataFileBased>();
                foreach (MediaDataMultimedia item in multimediaSentBindingList)
                {
                    sentTemp.Add(item);
                }

                if (frame.SelectedTab == tabMultimedia)
                {
                    SetPreviewState(dgvMultimediaSent,
                                    previewTextTransferred,
                                    previewPictureTransferred,
                                    previewHtmlTransferred,
                                    previewVideoTransferred,
                                    sentTemp, temp);
                }
            }
        }

        /// <summary>
        /// Same rules as SetRadiologyButtonsState for the multimedia grids. The download button is
        /// shared, so the tab refreshed last decides whether it is visible.
        /// </summary>
        private void SetMultimediaButtonsState()
        {
            bool selected = false;
            for (int i = 0; i < dgvMultimediaUnsent.RowCount; ++i)
            {
                if (dgvMultimediaUnsent.Rows[i].Selected)
                {
                    selected = true;
                }
            }
            btnMultimediaTransfer.Enabled = selected;
            btnMultimediaRemove.Enabled = selected;

            downloadForPreviewButton.Visible = false;
            if (dgvMultimediaSent.SelectedRows.Count > 0)
            {
                String fileName = multimediaSentBindingList[dgvMultimediaSent.Rows.IndexOf(dgvMultimediaSent.SelectedRows[0])].Pathname;
                if (!File.Exists(fileName) && (fileName.IndexOf("://")) < 0)
                {
                    downloadForPreviewButton.Visible = true;
                    downloadForPreviewButton.Enabled = true;
                }
            }
        }

        /// <summary>
        /// Multimedia version of the Add handler: a media-file filter, the MediaLastDir setting,
        /// and the user media directory as fallback.
        /// </summary>
        private void buttonMultimediaAddFiles_Click(object sender, EventArgs e)
        {
            OpenFileDialog diag = new OpenFileDialog();
            diag.Multiselect = true;
            diag.Filter = Properties.Resources.Media_files + " (*.mpg;*.mpeg;*.wmv;*.avi;*.wav;*.wma;*.mp3;*.mp4;*.264)|*.mpg;*.mpeg;*.wmv;*.avi;*.wav;*.wma;*.mp3;*.mp4;*.264|" +
                          "Text files (*.txt)|*.txt|" +
                          "All Files|*.*";

            String dir = Properties.ElteNoSettings.Default.MediaLastDir;
            if (dir == String.Empty)
            {
                dir = ObsaVex.FolderManager.get().getUserMediaDirectory();
            }
            diag.InitialDirectory = dir;
            try
            {
                if (!Directory.Exists(diag.InitialDirectory))
                {
                    Directory.CreateDirectory(diag.InitialDirectory);
                }
            }
            catch (Exception) { }

            ObsaVex.FavoriteLinks fl = new ObsaVex.FavoriteLinks(Properties.Resources.User_Media_Files, ObsaVex.FolderManager.get().getUserMediaDirectory(), Properties.Resources.multimedia_files);
            fl.Show();

            if (diag.ShowDialog() == DialogResult.OK)
            {
                String latestItem = "";
                foreach (String fileName in diag.FileNames)
                {
                    if (!File.Exists(fileName))
                    {
                        MessageBox.Show(String.Format(Properties.Resources.couldNotBeOpenedFormat, fileName));
                        continue;
                    }
                    latestItem = fileName;
                    multimediaUnsentBindingList.Add(new MediaDataMultimedia(fileName, defaultMultimediaName, null));
                }
                if (latestItem != "")
                {
                    dir = Path.GetDirectoryName(latestItem);
                    Properties.ElteNoSettings.Default.MediaLastDir = dir;
                    Properties.ElteNoSettings.Default.Save();
                }
            }

            fl.Hide();

            SelectLast(dgvMultimediaUnsent);
            SetMultimediaControlsState(UPDATETYPE_UNTRANSFERRED);
            GetWindowToFront();
        }

        /// <summary>
        /// Same backward removal as the radiology Remove handler, applied to the multimedia grid
        /// and list.
        /// </summary>
        private void buttonMultimediaRemove_Click(object sender, EventArgs e)
        {
            for (int i = dgvMultimediaUnsent.RowCount - 1; i >= 0; --i)
            {
                if (dgvMultimediaUnsent.Rows[i].Selected)
                {
                    dgvMultimediaUnsent.Rows.Remove(dgvMultimediaUnsent.Rows[i]);
                }
            }
            SelectLast(dgvMultimediaUnsent);
            SetMultimediaControlsState(UPDATETYPE_UNTRANSFERRED);
        }

        /// <summary>
        /// As in the radiology handler, the full unsent list and the selected indices go to
        /// ApplyCallback, here with multimedaTransferCompleted as the completion.
        /// </summary>
        private void buttonMultimediaTransfer_Click(object sender, EventArgs e)
        {
            List<MediaDataMultimedia> multimediaSelected = new List<MediaDataMultimedia>();
            List<int> selectedRows = new List<int>();

            DataGridViewSelectedRowCollection rows = dgvMultimediaUnsent.SelectedRows;
            for (int i = rows.Count - 1; i >= 0; --i)
            {
                selectedRows.Add(rows[i].Index);
            }

            for (int i = 0; i < dgvMultimediaUnsent.Rows.Count; ++i)
            {
                multimediaSelected.Add(multimediaUnsentBindingList[i]);
            }

            ApplyCallback(multimediaSelected, selectedRows, multimedaTransferCompleted, this);
        }

        /// <summary>
        /// Rebuilds the multimedia sent list, which also prunes the newly sent items from the
        /// unsent list, then reselects and redraws both sides.
        /// </summary>
        private void multimedaTransferCompleted()
        {
            List<MediaDataMultimedia> list = 
                ImplementedMediaTransferDialog.CreateMediaListMultimedia();
            SetSentFiles(list);
            SelectLast(dgvMultimediaUnsent);
            SetMultimediaControlsState(UPDATETYPE_BOTH);
        }

        /// <summary>
        /// Message completion for the multimedia tab; refreshes only the sent side.
        /// </summary>
        private void msgMultimedaTransferCompleted()
        {
            List<MediaDataMultimedia> list =
                ImplementedMediaTransferDialog.CreateMediaListMultimedia();
            SetSentFiles(list);
            SetMultimediaControlsState(UPDATETYPE_TRANSFERRED);
        }

        private void dgvMultimediaUnsent_SelectionChanged(object sender, EventArgs e)
        {
            SetMultimediaControlsState(UPDATETYPE_UNTRANSFERRED);
        }

        private void dgvMultimediaSent_SelectionChanged(object sender, EventArgs e)
        {
            SetMultimediaControlsState(UPDATETYPE_TRANSFERRED);
        }

        /// <summary>
        /// Lab results counterpart of SetRadiologyControlsState.
        /// </summary>
        private void SetLabresultsControlsState(int whatToUpdate)
        {
            SetLabresultsPreviewsState(whatToUpdate);
            SetLabresultsButtonsState();
        }

        /// <summary>
        /// Same as SetRadiologyPreviewsState, applied to the lab result lists and tab.
        /// </summary>
        private void SetLabresultsPreviewsState(int whatToUpdate)
        {
            System.ComponentModel.BindingList<MediaDataFileBased> temp =
                new System.ComponentModel.BindingList<MediaDataFileBased>();
            foreach (MediaDataLabresults item in labresultsUnsentBindingList)
            {
                temp.Add(item);
            }
            if (((whatToUpdate & UPDATETYPE_UNTRANSFERRED) != 0) && (frame.SelectedTab == tabLabresults))
            {
                SetPreviewState(dgvLabresultsUnsent,
                                previewTextUntransferred,
                                previewPictureUntransferred,
                                previewHtmlUntransferred,
                                previewVideoUntransferred,
                                temp,
                                temp);
            }


            if ((whatToUpdate & UPDATETYPE_TRANSFERRED) != 0)
            {
                System.ComponentModel.BindingList<MediaDataFileBased> sentTemp =
                    new System.ComponentModel.BindingList<MediaDataFileBased>();
                foreach (MediaDataLabresults item in labresultsSentBindingList)
                {
                    sentTemp.Add(item);
                }

                if (frame.SelectedTab == tabLabresults)
                {
                    SetPreviewState(dgvLabresultsSent,
                                    previewTextTransferred,
                                    previewPictureTransferred,
                                    previewHtmlTransferred,
                                    previewVideoTransferred,
                                    sentTemp, temp);
                }
            }
        }

        /// <summary>
        /// Same rules as SetRadiologyButtonsState for the lab result grids, including the shared
        /// download button.
        /// </summary>
        private void SetLabresultsButtonsState()
        {
            bool selected = false;
            for (int i = 0; i < dgvLabresultsUnsent.RowCount; ++i)
            {
                if (dgvLabresultsUnsent.Rows[i].Selected)
                {
                    selected = true;
                }
            }
            btnLabresultsTransfer.Enabled = selected;
            btnLabresultsRemove.Enabled = selected;

            downloadForPreviewButton.Visible = false;
            if (dgvLabresultsSent.SelectedRows.Count > 0)
            {
                String fileName = labresultsSentBindingList[dgvLabresultsSent.Rows.IndexOf(dgvLabresultsSent.SelectedRows[0])].Pathname;
                if (!File.Exists(fileName) && (fileName.IndexOf("://") < 0))
                {
                    downloadForPreviewButton.Visible = true;
                    downloadForPreviewButton.Enabled = true;
                }
            }
        }

        /// <summary>
        /// Lab version of the Add handler, with a text, html and pdf filter and the LabsLastDir
        /// setting. Unlike the other two, it opens no favorite-links window.
        /// </summary>
        private void buttonLabresultsAddFiles_Click(object sender, EventArgs e)
        {
            OpenFileDialog diag = new OpenFileDialog();
            diag.Multiselect = true;
            diag.Filter = Properties.Resources.Text_files + " (*.txt;*.hml;*.htm;*.html;*.pdf)|*.txt;*.hml;*.htm;*.html;*.pdf|" +
                          "All Files|*.*";

            String dir = Properties.ElteNoSettings.Default.LabsLastDir;
            if (dir == String.Empty)
            {
                dir = ObsaVex.FolderManager.get().getUserLabsDirectory();
            }
            diag.InitialDirectory = dir;
            try
            {
                if (!Directory.Exists(diag.InitialDirectory))
                {
                    Directory.CreateDirectory(diag.InitialDirectory);
                }
            }
            catch (Exception) { }

            if (diag.ShowDialog() == DialogResult.OK)
            {
                String latestItem = "";
                foreach (String fileName in diag.FileNames)
                {
                    if (!File.Exists(fileName))
                    {
                        MessageBox.Show(String.Format(Properties.Resources.couldNotBeOpenedFormat, fileName));
                        continue;
                    }
                    latestItem = fileName;
                    labresultsUnsentBindingList.Add(new MediaDataLabresults(fileName, defaultLabName, null));
                }
                if (latestItem != "")
                {
                    dir = Path.GetDirectoryName(latestItem);
                    Properties.ElteNoSettings.Default.LabsLastDir = dir;
                    Properties.ElteNoSettings.Default.Save();

                }
            }
            SelectLast(dgvLabresultsUnsent);
            SetLabresultsControlsState(UPDATETYPE_UNTRANSFERRED);
            GetWindowToFront();
        }

        /// <summary>
        /// Same backward removal as the radiology Remove handler, applied to the lab result grid
        /// and list.
        /// </summary>
        private void buttonLabresultsRemove_Click(object sender, EventArgs e)
        {
            for (int i = dgvLabresultsUnsent.RowCount - 1; i >= 0; --i)
            {
                if (dgvLabresultsUnsent.Rows[i].Selected)
                {
                    dgvLabresultsUnsent.Rows.Remove(dgvLabresultsUnsent.Rows[i]);
                }
            }
            SelectLast(dgvLabresultsUnsent);
            SetLabresultsControlsState(UPDATETYPE_UNTRANSFERRED);
        }

        /// <summary>
        /// Sends the full lab unsent list with the selected indices, and
        /// labresultsTransferCompleted as completion.
        /// </summary>
        private void buttonLabresultsTransfer_Click(object sender, EventArgs e)
        {
            List<MediaDataLabresults> labresultsSelected = new List<MediaDataLabresults>();
            List<int> selectedRows = new List<int>();

            DataGridViewSelectedRowCollection rows = dgvLabresultsUnsent.SelectedRows;
            for (int i = rows.Count - 1; i >= 0; --i)
            {
                selectedRows.Add(rows[i].Index);
            }

            for (int i = 0; i < dgvLabresultsUnsent.Rows.Count; ++i)
            {
                labresultsSelected.Add(labresultsUnsentBindingList[i]);
            }

            ApplyCallback(labresultsSelected, selectedRows, labresultsTransferCompleted, this);
        }

        /// <summary>
        /// Rebuilds the lab sent list, which also prunes newly sent items from the unsent list,
        /// then reselects and redraws both sides.
        /// </summary>
        private void labresultsTransferCompleted()
        {
            List<MediaDataLabresults> list = 
                ImplementedMediaTransferDialog.CreateMediaListLabresults();
            SetSentFiles(list);
            SelectLast(dgvLabresultsUnsent);
            SetLabresultsControlsState(UPDATETYPE_BOTH);
        }

        private void msgLabresultsTransferCompleted()
        {
            List<MediaDataLabresults> list =
                ImplementedMediaTransferDialog.CreateMediaListLabresults();
            SetSentFiles(list);
            SetLabresultsControlsState(UPDATETYPE_TRANSFERRED);
        }

        private void dgvLabresultsUnsent_SelectionChanged(object sender, EventArgs e)
        {
            SetLabresultsControlsState(UPDATETYPE_UNTRANSFERRED);
        }

        private void dgvLabresultsSent_SelectionChanged(object sender, EventArgs e)
        {
            SetLabresultsControlsState(UPDATETYPE_TRANSFERRED);
        }

        /// <summary>
        /// Turns the chosen entry into a single bit, 2 to the power of its index (index 0 gives 1,
        /// index 3 gives 8), and passes it to MediaTransferManager.SetRadiologyRegions.
        /// </summary>
        private void regionComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            int index = regionComboBox.SelectedIndex;
            if (index >= 0)
            {
                MediaTransferManager.get().SetRadiologyRegions(Convert.ToInt32(Math.Pow((double)2, (double)index)));
                // Fires this handler again with index -1, which the test above ignores. The box is
                // left empty, so the same region can be chosen again.
                regionComboBox.SelectedIndex = -1;
            }
        }

        /// <summary>
        /// Shows the region picker only in patient case mode and the duration explanation only
        /// outside it, clearing any earlier region choice each time the visibility changes.
        /// </summary>
        private void MediaTransferDialog_VisibleChanged(object sender, EventArgs e)
        {
            bool isPatientCaseMode = Zalrevel.Startup.StartupLib.IsPatientCaseMode;
            regionLabel.Visible = isPatientCaseMode;
            regionComboBox.Visible = isPatientCaseMode;
            regionComboBox.SelectedIndex = -1;
            explainDurXray.Visible = !isPatientCaseMode;
            
            // On show, the selected tab is redrawn. On hide, both players are stopped, their URLs
            // cleared and the players closed, so nothing keeps playing while the form is hidden.
            if (Visible)
            {
                //Shows text and pictures (but in case of video there will be no start / end)
                frame_Selected(null, null);
            }
            else
            {
                //Typically the cleanup happens as we hide the window
                previewVideoTransferred.Ctlcontrols.stop();
                previewVideoUntransferred.Ctlcontrols.stop();

                previewVideoTransferred.URL = "";
                previewVideoUntransferred.URL = "";

                previewVideoTransferred.close();
                previewVideoUntransferred.close();
            }
        }

        /// <summary>
        /// Opens SendMessageForm with the current tab's default name as title. On OK, the message
        /// lines are written to a text file in the session folder, and that file is sent as a
        /// single item through the tab's ApplyCallback. TopMost is dropped so the modal form can
        /// appear above this dialog.
        /// </summary>
        private void sendMessageButton_Click(object sender, EventArgs e)
        {
            TopMost = false;

            SendMessageForm mess = new SendMessageForm(_lleapEventHubHandlerService);
            DateTime now = DateTime.Now;
            if (frame.SelectedTab == tabRadiology)
            {
                mess.titleTextBox.Text = defaultRadiologyName;
            }
            else if (frame.SelectedTab == tabMultimedia)
            {
                mess.titleTextBox.Text = defaultMultimediaName;
            }
            else if (frame.SelectedTab == tabLabresults)
            {
                mess.titleTextBox.Text = defaultLabName;
            }
            if (mess.ShowDialog() == DialogResult.OK)
            {
                String title = mess.titleTextBox.Text;
                // Uses the time taken when the button was pressed, to the second: at 14:05:09 the
                // file is Msg_14-05-09.txt. A second message within the same second overwrites the
                // first, because the writer opens with append false.
                String fileName = "Msg_" + now.ToString("HH-mm-ss") + ".txt";
                fileName = Path.Combine(ObsaVex.FolderManager.get().GetCurrentSessionFolder(), fileName);
                // Any failure in writing or sending is swallowed, and the user sees no message.
                try
                {
                    // Encoding.Unicode writes UTF-16 little-endian with a byte order mark.
                    using (StreamWriter sw = new StreamWriter(fileName, false, Encoding.Unicode))
                    {
                        foreach (String line in mess.messageTextBox.Lines)
                        {
                            sw.WriteLine(line);
                        }
                    }

                    if (frame.SelectedTab == tabRadiology)
                    {
                        List<MediaDataRadiology> radiologySelected = new List<MediaDataRadiology>();
                        List<int> selectedRows = new List<int>();
                        radiologySelected.Add(new MediaDataRadiology(fileName, title, null));
                        // The list holds only the new message, so index 0 selects it.
                        selectedRows.Add(0);
                        ApplyCallback(radiologySelected, selectedRows, msgRadiologyTransferComplete, this);
                    }
                    else if (frame.SelectedTab == tabMultimedia)
                    {
                        List<MediaDataMultimedia> multimediaSelected = new List<MediaDataMultimedia>();
                        List<int> selectedRows = new List<int>();
                        multimediaSelected.Add(new MediaDataMultimedia(fileName, title, null));
                        selectedRows.Add(0);
                        ApplyCallback(multimediaSelected, selectedRows, msgMultimedaTransferCompleted, this);
                    }
                    else if (frame.SelectedTab == tabLabresults)
                    {
                        List<MediaDataLabresults> labresultsSelected = new List<MediaDataLabresults>();
                        List<int> selectedRows = new List<int>();
                        labresultsSelected.Add(new MediaDataLabresults(fileName, title, null));
                        selectedRows.Add(0);
                        ApplyCallback(labresultsSelected, selectedRows, msgLabresultsTransferCompleted, this);
                    }
                }
                catch (Exception)
                { }
            }

            // Runs whether the message form was cancelled or the send failed, since the catch
            // above keeps exceptions from leaving the method.
            TopMost = true;
        }

        /// <summary>
        /// Shows the panel and navigates it to the path or URL; on failure it reports the error and
        /// hides the panel.
        /// </summary>
        private void loadBrowser(String fileName, MediaDisplayPanel browser)
        {
            try
            {
                browser.Show();
                browser.Navigate(fileName);
            }
            catch (Exception ex)
            {
                ClientWarningManager.get().reportException(ex, "MediaTransferDialog.loadBrowser: " + ex.Message);
                browser.Hide();
            }
        }

        /// <summary>
        /// Fills txtBox with the text of a local file or a URL and shows it; any failure is
        /// reported and leaves the box hidden.
        /// </summary>
        private void loadTextBox(String fileName, TextBox txtBox)
        {
            try
            {
                String preview = "";

                if (fileName.ToLower().StartsWith("file://"))
                {
                    fileName = fileName.Substring("file://".Length);
                }
                if (fileName.IndexOf("://")>=0)
                {
                    using (System.Net.WebClient webClient = new System.Net.WebClient())
                    {
                        preview = webClient.DownloadString(fileName);
                    }
                }
                else
                {
                    // Lines are joined again with "\r\n", the break a multi-line TextBox shows;
                    // the last line also gets one.
                    StringBuilder sb = new StringBuilder();

                    using (StreamReader streamReader = File.OpenText(fileName))
                    {
                        String line;
                        while ((line = streamReader.ReadLine()) != null)
                        {
                            sb.Append(line);
                            sb.Append("\r\n");
                        }
                    }
                    preview = sb.ToString();
                }

                // Don't have fonts on Adult to properly show
                txtBox.Text = preview.Replace('−', '-');
                // Enabled and shown only after the text was read, so a failed read leaves the box
                // hidden.
                txtBox.Enabled = true;
                txtBox.Show();
            }
            catch (Exception ex)
            {
                ClientWarningManager.get().reportException(ex, "MediaTransferDialog.loadTextBox: " + ex.Message);
                txtBox.Hide();
            }
        }

        private void loadPictureBox(String fileName, PictureBox pictureBox)
        {
            try
            {
                if (fileName.ToLower().StartsWith("file://"))
                {
                    fileName = fileName.Substring("file://".Length);
                }
                pictureBox.Load(fileName);
                pictureBox.Show();
            }
            catch (Exception ex)
            {
                ClientWarningManager.get().reportException(ex, "MediaTransferDialog.loadPictureBox: " + ex.Message+", "+fileName);
                pictureBox.Hide();
            }
        }

        /// <summary>
        /// The URL is set only for an existing local file or a URL; otherwise the player keeps
        /// whatever URL it had before. Stop is called right after, so the preview does not start
        /// playing by itself.
        /// </summary>
        private void loadVideoBox(String fileName,
                                   AxWMPLib.AxWindowsMediaPlayer videoBox)
        {
            try
            {
                if (File.Exists(fileName) ||   //File is in current session already
                   (fileName.IndexOf("://") >= 0)) // Share type at server, i.e. http://localhost:2221/third/isis_e09_1.m1v
                {
                    videoBox.URL = fileName;
                }
                videoBox.Ctlcontrols.stop();
                videoBox.Show();
            }
            catch (Exception ex)
            {
                ClientWarningManager.get().reportException(ex, "MediaTransferDialog.loadVideoBox: " + ex.Message);
                videoBox.Hide();
            }
        }

        /// <summary>
        /// Brings the first form in Application.OpenForms to the front, then puts this dialog above
        /// other windows. Called from another thread, it calls itself again on the UI thread
        /// through Invoke. A form without a handle or already disposed is skipped, and every
        /// exception is swallowed.
        /// </summary>
        protected void GetWindowToFront()
        {
            try
            {
                // InvokeRequired is true off the UI thread; the delegate then repeats the call
                // where the else branch can run.
                if (InvokeRequired)
                {
                    if (IsHandleCreated && !IsDisposed)
                    {
                        Invoke(new MethodInvoker(delegate
                        {
                            GetWindowToFront();
                        }));
                    }
                }
                else
                {
                    if (IsHandleCreated && !IsDisposed)
                    {
                        foreach (Form mainForm in System.Windows.Forms.Application.OpenForms)
                        {
                            if (mainForm.InvokeRequired)
                            {
                                mainForm.Invoke((Action) mainForm.BringToFront);
                            }
                            else
                            {
                                mainForm.BringToFront();
                            }
                            // Only the first open form is handled, because the loop breaks after
                            // one pass.
                            break;
                        }
                        // Setting TopMost off and then on again re-applies it, so this dialog
                        // rises above other topmost windows.
                        TopMost = false;
                        TopMost = true;
                    }
                }
            }
            catch { }
        }

        /// <summary>
        /// Returns true when an item matches srcName. With fullPath, the whole Pathname is
        /// compared; otherwise only the item's Filename is compared with the file-name part of
        /// srcName, so "C:\a\x.jpg" matches an item named "X.JPG". The comparison uses the current
        /// culture and ignores case; an empty list gives false.
        /// </summary>
        public bool ExistInList<T>(System.ComponentModel.BindingList<T> list,
                                   String srcName, bool fullPath) where T : MediaDataFileBased
        {
            String match = Path.GetFileName(srcName);
            foreach (T item in list)
            {
                if (fullPath)
                {
                    if (item.Pathname.Equals(srcName, StringComparison.CurrentCultureIgnoreCase))
                        return true;
                }
                else if (item.Filename.Equals(match, StringComparison.CurrentCultureIgnoreCase))
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Runs when the tab changes and when called with nulls. It redraws both preview sides and
        /// the buttons of the selected tab only, since all tabs share the preview controls.
        /// </summary>
        private void frame_Selected(object sender, TabControlEventArgs e)
        {
            if (frame.SelectedTab == tabRadiology)
            {
                SetRadiologyPreviewsState(UPDATETYPE_BOTH);
                SetRadiologyButtonsState();
            }
            else if (frame.SelectedTab == tabMultimedia)
            {
                SetMultimediaPreviewsState(UPDATETYPE_BOTH);
                SetMultimediaButtonsState();
            }
            else if (frame.SelectedTab == tabLabresults)
            {
                SetLabresultsPreviewsState(UPDATETYPE_BOTH);
                SetLabresultsButtonsState();
            }
        }

        /// <summary>
        /// Escape sets DialogResult to Cancel and hides the dialog, then the key is still passed to
        /// the base handler.
        /// </summary>
        protected override bool ProcessDialogKey(Keys keyData)
        {
            if (keyData == Keys.Escape)
            {
                DialogResult = DialogResult.Cancel;
                Hide();
            }
            return base.ProcessDialogKey(keyData);
        }

        #region abstract methods

        /// <summary>
        /// Implemented by subclasses to send the items of reports at the indices in selectedRows,
        /// calling mediaSentDelegate when done so the sent list is rebuilt. The Transfer buttons
        /// pass the whole unsent list, and the message sender passes a one-item list with index 0.
        /// </summary>
        public abstract void ApplyCallback(System.Collections.Generic.List<MediaDataRadiology> reports,
                                           System.Collections.Generic.List<int> selectedRows,
                                           ImplementedMediaTransferDialog.MediaHasBeenSentDelegate mediaSentDelegate,
                                           Form sender);

        /// <summary>
        /// Multimedia overload of ApplyCallback, with the same contract as the radiology one.
        /// </summary>
        public abstract void ApplyCallback(System.Collections.Generic.List<MediaDataMultimedia> reports,
                                           System.Collections.Generic.List<int> selectedRows,
                                           ImplementedMediaTransferDialog.MediaHasBeenSentDelegate mediaSentDelegate,
                                           Form sender);

        /// <summary>
        /// Lab results overload of ApplyCallback, with the same contract as the radiology one.
        /// </summary>
        public abstract void ApplyCallback(System.Collections.Generic.List<MediaDataLabresults> reports,
                                           System.Collections.Generic.List<int> selectedRows,
                                           ImplementedMediaTransferDialog.MediaHasBeenSentDelegate mediaSentDelegate,
                                           Form sender);

        #endregion

        #region Unused callbacks
        
        private void tabRadiology_Click(object sender, EventArgs e)
        {           
        }

        #endregion

        #region UnbelievabeFix

        /// <summary>
        /// Closes both video players without hiding the dialog or clearing their URLs.
        /// </summary>
        public void OnHideMainWindow()
        {
            previewVideoTransferred.close();
            previewVideoUntransferred.close();
        }

        #endregion

        #region Keying 

        /// <summary>
        /// Values accepted by SetSelectedTab, one for each tab page.
        /// </summary>
        public enum TabType { TABTYPE_RADIOLOGY, TABTYPE_MULTIMEDIA, TABTYPE_LABRESULTS };

        #endregion
    }
}
