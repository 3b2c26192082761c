/*
 * Runs a scenario or theme conversion and waits for its output. OnLoad picks a temp output path,
 * deletes any old copy, watches for the file to be created and opens a named pipe whose incoming
 * lines appear as status messages, then starts the converter. When the file appears, the form
 * waits until it can be opened and stops the status reader. It then reads the scenario info to
 * choose a default folder and moves the output to ForcedPath or to a path picked in a save dialog.
 * Callers set Scenario, and optionally ForcedPath, before showing the form; afterwards
 * ConvertedScenario holds the result and DialogResult shows success or cancel.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using System.Windows.Forms.Integration;
using ElteNoWPF.LoginManagers;
using System.IO.Pipes;
using System.Threading;
using LiquidTechnologies.Runtime;
using Zalrevel.ScenarioFileLib;
using ObsaVex;
using SapsCommonResources;

namespace ElteNo
{   
    public class WaitForConversionForm : Form
    {
        private FileSystemWatcher watcher;
        private NamedPipeServerStream pipe;
        private IAsyncResult asyncResult;

        /// <summary>
        /// Input file path; it must be set before the form loads.
        /// </summary>
        public string Scenario;
        /// <summary>
        /// Holds the temp output path while converting, then the saved file's path.
        /// </summary>
        public string ConvertedScenario;
        /// <summary>
        /// When this names an existing folder, the output is saved there without a dialog.
        /// </summary>
        public string ForcedPath;
        public bool isThemeConversion;

        private WaitForConversion_View eventView = null;
        private WaitForConversion_ViewModel vm = null;
        private ElementHost WPFHost = new ElementHost();
        
        /// <summary>
        /// Builds the WPF view with its view model, hosts it in the panel and subscribes to its
        /// cancel request; the watcher gets its folder and filter later, in OnLoad.
        /// </summary>
        public WaitForConversionForm()
        {
            InitializeComponent();

            if (eventView == null)
            {
                eventView = new WaitForConversion_View();
            }

            if (vm == null)
            {
                vm = new WaitForConversion_ViewModel();
            }

            eventView.DataContext = vm;
            vm.OnCancel += new WaitForConversion_ViewModel.CancelEventHandler(vm_OnCancel);
            WPFHost.Child = eventView;
            WPFHost.Dock = DockStyle.Fill;
            WPFHost.BackColor = Color.Transparent;
            pnlHost.Controls.Add(WPFHost);

            watcher = new FileSystemWatcher();
            watcher.Created += watcher_Created;
        }

        protected override void OnLoad(EventArgs e)
        {
            // A .thm input, in any letter case, is treated as a theme conversion.
            isThemeConversion = Path.GetExtension(Scenario).Equals(".thm", StringComparison.InvariantCultureIgnoreCase);

            // An input of "Demo.thm" gives "Demo.thx" in the temp folder; any other extension
            // gives a .scx name.
            ConvertedScenario = Path.Combine(Path.GetTempPath(), Path.GetFileNameWithoutExtension(Scenario) + (isThemeConversion ? ".thx" : ".scx"));
            try
            {
                if (File.Exists(ConvertedScenario))
                {
                    // Deleting an old output first means the watcher sees a fresh creation rather
                    // than a leftover file.
                    File.Delete(ConvertedScenario);
                }

                watcher.Path = Path.GetDirectoryName(ConvertedScenario);
                watcher.Filter = Path.GetFileName(ConvertedScenario);
                watcher.EnableRaisingEvents = true;

                // Reset on every load so disposeStatusUpdate only acts on a pipe opened by this
                // load.
                updateThreadStopped = null;
                pipe = null;
                asyncResult = null;

                // Pipe setup failures are swallowed; the conversion still runs without status
                // messages, and asyncResult stays null.
                try
                {
                    // A single inbound, message-mode server instance; statusUpdate runs once a
                    // client connects.
                    pipe = new NamedPipeServerStream("ScenarioConversionStatusPipe", PipeDirection.In, 1, PipeTransmissionMode.Message, PipeOptions.Asynchronous);

                    stopUpdateThread = false;
                    updateThreadStopped = new EventWaitHandle(false, EventResetMode.AutoReset);

                    asyncResult = pipe.BeginWaitForConnection(statusUpdate, pipe);
                }
                catch (Exception) { }
                
                // A failure starting the conversion, like one in the file setup above, shows a
                // message and cancels. base.OnLoad, and so the Load event, only runs on success.
                ApplicationExecuter.get().startAutoConversion(this.Scenario, this.ConvertedScenario);
                base.OnLoad(e);
            }
            catch (Exception)
            {
                MessageBox.Show("Scenario conversion failed.");
                vm_OnCancel(this, null);
            }
        }

        void watcher_Created(object sender, FileSystemEventArgs e)
        {
            // Turned off first so no further creation event starts another save. Invoke runs the
            // rest on the UI thread and holds the watcher's thread until it finishes.
            watcher.EnableRaisingEvents = false;

            this.Invoke(new Action(() =>
            {
                bool success = false;
                // Polls once a second, up to ten times, until the file opens; a converter still
                // writing for 2.5 s makes the tries at 1 s and 2 s fail and the one at 3 s
                // succeed.
                for (int i = 0; i < 10; i++)
                {
                    System.Threading.Thread.Sleep(1000);

                    try
                    {
                        var fs = File.OpenRead(this.ConvertedScenario);
                        success = true;
                        fs.Close();
                    }
                    catch (Exception) { continue; }

                    break;
                }

                if (!success)
                {
                    MessageBox.Show("Scenario conversion failed.");
                    vm_OnCancel(this, null);
                    disposeStatusUpdate();
                    return;
                }
                
                // The status reader is stopped before the save dialog opens.
                disposeStatusUpdate();
                
                string simulatorType = null;
                SerializationContext sc = new SerializationContext();
                sc.IgnoreUnknownAttributes = true;
                sc.IgnoreUnknownElements = true;
                ScenarioInfo scenarioInfo = null;
                try
                {
                    // Any failure reading the scenario info leaves simulatorType null for the
                    // folder lookups below.
                    byte[] scenarioInfoString = SessionResources.GetScenarioInfo(this.ConvertedScenario);
                    if (scenarioInfoString != null)
                    {
                        scenarioInfo = ( ScenarioInfo ) Zalrevel.ScenarioFile.ClassFactory.FromXml( scenarioInfoString, sc );
                    }
                }
                catch (Exception) { scenarioInfo = null; }
                if (scenarioInfo != null)
                {
                    simulatorType = scenarioInfo.TargetedManikin;
                }


                // Switching TopMost on and back raises the form above other windows while keeping
                // its previous setting.
                bool backup = this.TopMost;
                this.TopMost = true;
                this.TopMost = backup;

                this.BringToFront();

                // show save dialog
                SaveFileDialog sfd = new SaveFileDialog();
                sfd.Filter = (isThemeConversion ? NetParamLibCS.CultureConverter.translate("Theme files") + " |*.thx" : NetParamLibCS.CultureConverter.translate("Scenario files") + " |*.scx");
                sfd.InitialDirectory = (isThemeConversion ? FolderManager.get().getLocalThemesDirectory(simulatorType, true) : FolderManager.get().getLocalScenarioDirectory(simulatorType));
                sfd.FileName = Path.GetFileName(this.ConvertedScenario);

                if (this.ForcedPath != null && Directory.Exists(this.ForcedPath))
                {
                    sfd.InitialDirectory = this.ForcedPath;
                    sfd.FileName = Path.Combine(this.ForcedPath, Path.GetFileName(this.ConvertedScenario));
                }

                // The || short-circuits, so the save dialog only opens when there is no usable
                // ForcedPath.
                if ( (this.ForcedPath != null && Directory.Exists(this.ForcedPath)) || sfd.ShowDialog() == DialogResult.OK)
                {
                    try
                    {
                        // The existing target is deleted first because File.Move throws when the
                        // destination already exists.
                        File.Delete(sfd.FileName);
                        File.Move(this.ConvertedScenario, sfd.FileName);
                    }
                    catch (Exception)
                    {
                        MessageBox.Show("Scenario conversion failed.");
                        vm_OnCancel(this, null);
                        return;
                    }

                    // If the save dialog is cancelled, this keeps the temp path and the result is
                    // still OK.
                    this.ConvertedScenario = sfd.FileName;
                }

                // Setting DialogResult closes a form shown with ShowDialog.
                DialogResult = DialogResult.OK;
            }));
        }

        #region Conversion Status Update

        /// <summary>
        /// These are static, so every instance of the form shares them.
        /// </summary>
        static bool stopUpdateThread;
        static EventWaitHandle updateThreadStopped;

        /// <summary>
        /// Runs on a pool thread after a client connects, adding each non-empty line to the view
        /// model every 100 ms until stopUpdateThread is set. Any exception ends the loop, and
        /// finally always signals updateThreadStopped.
        /// </summary>
        private void statusUpdate(IAsyncResult result)
        {
            try
            {
                ((NamedPipeServerStream)result.AsyncState).EndWaitForConnection(result);

                using (StreamReader sr = new StreamReader((NamedPipeServerStream)result.AsyncState))
                {
                    while (!stopUpdateThread)
                    {
                        string l = sr.ReadLine();
                        if (!string.IsNullOrEmpty(l))
                        {
                            vm.AppendStatusMessage(l);
                        }
                        System.Threading.Thread.Sleep(100);
                    }
                }
            }
            catch(Exception) 
            {}
            finally
            {
                updateThreadStopped.Set();
            }
        }

        /// <summary>
        /// Does nothing when the pipe never started waiting. A pipe still waiting for a client is
        /// disposed so the wait ends, the flag stops the read loop, and the call waits up to 200 ms
        /// for the reader to signal.
        /// </summary>
        private void disposeStatusUpdate()
        {
            if (asyncResult != null)
            {
                if (!asyncResult.IsCompleted)
                {
                    pipe.Dispose();
                }
                stopUpdateThread = true;
                updateThreadStopped.WaitOne(200);
            }
        }

        #endregion

        #region events

        /// <summary>
        /// Stops watching and stops the status reader before setting Cancel, which closes a modal
        /// form.
        /// </summary>
        private void vm_OnCancel(object sender, EventArgs e)
        {
            watcher.EnableRaisingEvents = false;
            this.disposeStatusUpdate();
            DialogResult = DialogResult.Cancel;
        }
		#endregion

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Panel pnlHost;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout: a borderless, centered form whose single docked panel holds the WPF
        /// host.
        /// </summary>
        private void InitializeComponent()
        {
            this.pnlHost = new System.Windows.Forms.Panel();
            this.SuspendLayout();
            // 
            // pnlHost
            // 
            this.pnlHost.BackColor = System.Drawing.SystemColors.Control;
            this.pnlHost.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlHost.Location = new System.Drawing.Point(0, 0);
            this.pnlHost.Name = "pnlHost";
            this.pnlHost.Size = new System.Drawing.Size(400, 300);
            this.pnlHost.TabIndex = 1;
            // 
            // WaitForConversionForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(400, 300);
            this.Controls.Add(this.pnlHost);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "WaitForConversionForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "WaitForConversionForm";
            this.ResumeLayout(false);
        }
    }
}
