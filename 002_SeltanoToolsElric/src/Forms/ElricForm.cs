/*
 * Elric's main window. It reads the config file and the -Type.Setting=Value arguments into the
 * mesh converter, texture converter and Elric options, shows those settings for editing, and
 * converts the source folder (ElricOptions.ConvertTarget) into the destination folder
 * (ElricOptions.OutputDirectory) with a DirectoryConverter on a ConverterThread, showing progress
 * and the log as it goes. A setting that can't be applied is reported, on standard error and in
 * the window, and the rest still apply. On close, when SaveConfigOnClose is set, the settings are
 * written back to the config file named on the command line.
 */
using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Serialization;
using Seltano.Tools.Elric.Classes;
using Seltano.Tools.Elric.Classes.Logging;
using Seltano.Tools.Elric.Controls;
using Seltano.Tools.ElricInterop;

namespace Seltano.Tools.Elric.Forms
{
    /// <summary>
    /// The form holds the three settings objects for the whole session. The property grid edits
    /// them in place, and ApplySetting, SaveConfig and StartConversion read and write those same
    /// instances.
    /// </summary>
    public class ElricForm : Form
    {
        private MeshConverter meshConverter = new MeshConverter();
        private TextureConverter textureConverter = new TextureConverter();
        private ElricOptions elricOptions = new ElricOptions();
        /// <summary>
        /// A single worker is used for every conversion; it is disposed on close together with the
        /// two converters.
        /// </summary>
        private readonly ConverterThread converterThread = new ConverterThread();
        /// <summary>
        /// A new document replaces this one at each conversion. The View Log button and
        /// ConversionFinished use whichever document is current.
        /// </summary>
        private LogDocument log = new LogDocument();
        /// <summary>
        /// Null when no config file was named. That turns off both reading the file here and saving
        /// it on close.
        /// </summary>
        private readonly string sConfig;

        private readonly TextBox _txtSource = new TextBox();
        private readonly TextBox _txtDest = new TextBox();
        private readonly ComboBox _cmbOptions = new ComboBox();
        private readonly PropertyGrid _pgOptions = new PropertyGrid();
        private readonly ProgressBar _pbProgress = new ProgressBar();
        private readonly Button _btnConvert = new Button();
        private readonly Button _btnViewLog = new Button();
        private readonly Label _lblStatus = new Label();
        private readonly LogViewer _lvLog = new LogViewer();

        public ElricForm(string[] aArgsA)
        {
            // The config file is read before the arguments are applied, so a -Type.Setting=Value
            // argument overrides the same setting from the file.
            sConfig = CommandLine.ParseForConfig(aArgsA);
            if (sConfig != null)
            {
                try
                {
                    // The three objects are passed by ref, so the fields hold whatever instances
                    // the reader leaves in them.
                    TextureConversionUtils.ReadOptionsFile(sConfig, ref textureConverter, ref meshConverter, ref elricOptions);
                }
                catch (Exception ex)
                {
                    // The status label already exists as a field, so setting its text before
                    // InitializeComponent is fine; the message shows once the window appears.
                    ReportError(string.Format("Could not read config file {0}: {1}", sConfig, ex.Message));
                }
            }
            foreach (string sArg in aArgsA)
            {
                // Every argument that starts with '-' goes to ApplySetting. Any setting it can't
                // apply is reported there, and the loop carries on.
                if (sArg.StartsWith("-"))
                    ApplySetting(sArg);
            }

            // The window is built after all settings are applied, so the folder boxes and the
            // auto-start check see the final values.
            InitializeComponent();
            _lvLog.SetDocument(log);
        }

        /// <summary>
        /// Applies one -Type.Setting=Value argument; Type is MeshConverter, TextureConverter or
        /// ElricOptions, and each further dotted name steps into a property of the one before.
        /// </summary>
        private void ApplySetting(string asArg)
        {
            try
            {
                CommandLine.CommandLineSetting lSetting = CommandLine.ParseSetting(asArg);
                object lTarget = null;
                foreach (object lOptions in new object[] { meshConverter, textureConverter, elricOptions })
                {
                    // The setting names its target by the exact class name followed by a dot,
                    // compared with case. If no class matches, the setting is reported as bad.
                    if (lSetting.SubSettingCount > 0 && lSetting.Name.StartsWith(lOptions.GetType().Name + "."))
                        lTarget = lOptions;
                }
                if (lTarget == null)
                    throw new ArgumentException("no such settings type");

                // After the type part is consumed, each loop pass reads the property named before
                // the next dot and steps into its value. The last remaining part is the property
                // that gets set.
                lSetting.GetSubSetting();
                while (lSetting.SubSettingCount > 0)
                {
                    lTarget = GetProperty(lTarget, lSetting.Name.Substring(0, lSetting.Name.IndexOf('.'))).GetValue(lTarget, null);
                    lSetting.GetSubSetting();
                }
                System.Reflection.PropertyInfo lProperty = GetProperty(lTarget, lSetting.Name);
                // The text goes through the property type's TypeConverter with the invariant
                // culture. Numbers therefore use '.' as the decimal mark whatever the machine's
                // locale.
                lProperty.SetValue(lTarget, TypeDescriptor.GetConverter(lProperty.PropertyType).ConvertFromInvariantString(lSetting.Value), null);
            }
            catch (Exception ex)
            {
                // Reflection wraps an exception thrown by a property setter in a
                // TargetInvocationException, so the inner message is the one shown.
                ReportError(string.Format("Bad setting {0}: {1}", asArg, ex.InnerException != null ? ex.InnerException.Message : ex.Message));
            }
        }

        private static System.Reflection.PropertyInfo GetProperty(object aTarget, string asName)
        {
            // Type.GetProperty with only a name finds public properties and matches case. For
            // example, a lowercase spelling of a property name is rejected.
            System.Reflection.PropertyInfo lProperty = aTarget.GetType().GetProperty(asName);
            if (lProperty == null)
                throw new ArgumentException(string.Format("{0} has no setting {1}", aTarget.GetType().Name, asName));
            return lProperty;
        }

        private void ReportError(string asMessage)
        {
            Console.Error.WriteLine(asMessage);
            // Only the latest error stays visible in the window; earlier ones remain on standard
            // error.
            _lblStatus.Text = asMessage;
        }

        /// <summary>
        /// Setting SelectedIndex to 0 raises the change handler, which puts the mesh settings in
        /// the grid at start. The fill-docked log viewer is added first and the bottom panel last,
        /// so the docked panels take their edges and the log fills the rest. Auto-start waits for
        /// Shown, so the window is visible before conversion begins.
        /// </summary>
        private void InitializeComponent()
        {
            Text = "Elric";
            Icon = Properties.Resources.AppIcon;
            ClientSize = new Size(760, 560);

            Panel lFolders = new Panel { Dock = DockStyle.Top, Height = 64 };
            AddFolderRow(lFolders, "Source:", _txtSource, elricOptions.ConvertTarget, 8);
            AddFolderRow(lFolders, "Destination:", _txtDest, elricOptions.OutputDirectory, 36);

            _cmbOptions.Dock = DockStyle.Top;
            _cmbOptions.DropDownStyle = ComboBoxStyle.DropDownList;
            _cmbOptions.Items.AddRange(new object[] { "Mesh conversion", "Texture conversion", "Elric options" });
            _cmbOptions.SelectedIndexChanged += (s, e) =>
                _pgOptions.SelectedObject = new object[] { meshConverter, textureConverter, elricOptions }[_cmbOptions.SelectedIndex];
            _pgOptions.Dock = DockStyle.Fill;
            Panel lOptions = new Panel { Dock = DockStyle.Left, Width = 300 };
            lOptions.Controls.Add(_pgOptions);
            lOptions.Controls.Add(_cmbOptions);
            _cmbOptions.SelectedIndex = 0;

            Panel lBottom = new Panel { Dock = DockStyle.Bottom, Height = 36 };
            _btnConvert.Text = "Convert";
            _btnConvert.SetBounds(8, 6, 90, 24);
            _btnConvert.Click += (s, e) => StartConversion();
            _btnViewLog.Text = "View Log";
            _btnViewLog.SetBounds(104, 6, 90, 24);
            _btnViewLog.Click += (s, e) => new ViewLogDialog(elricOptions.LogFile ?? "Log", log).Show(this);
            _pbProgress.SetBounds(200, 8, 200, 20);
            _lblStatus.SetBounds(408, 10, 340, 20);
            lBottom.Controls.AddRange(new Control[] { _btnConvert, _btnViewLog, _pbProgress, _lblStatus });

            _lvLog.Dock = DockStyle.Fill;
            Controls.Add(_lvLog);
            Controls.Add(lOptions);
            Controls.Add(lFolders);
            Controls.Add(lBottom);

            Shown += (s, e) =>
            {
                if (elricOptions.AutoStartConversion)
                    StartConversion();
            };
        }

        /// <summary>
        /// Places a label, the text box and a Browse button at the height aiTop. The box starts
        /// with asValue. The folder dialog opens at the box's current text and writes back only
        /// when the user presses OK.
        /// </summary>
        private static void AddFolderRow(Panel aPanel, string asLabel, TextBox aText, string asValue, int aiTop)
        {
            Label lLabel = new Label { Text = asLabel };
            lLabel.SetBounds(8, aiTop + 3, 80, 20);
            aText.Text = asValue;
            aText.SetBounds(90, aiTop, 560, 20);
            Button lBrowse = new Button { Text = "Browse..." };
            lBrowse.SetBounds(656, aiTop - 1, 90, 23);
            lBrowse.Click += (s, e) =>
            {
                using (FolderBrowserDialog lDialog = new FolderBrowserDialog { SelectedPath = aText.Text })
                {
                    if (lDialog.ShowDialog() == DialogResult.OK)
                        aText.Text = lDialog.SelectedPath;
                }
            };
            aPanel.Controls.AddRange(new Control[] { lLabel, aText, lBrowse });
        }

        private void StartConversion()
        {
            // The folder boxes decide the folders: they are copied into the options here, so any
            // edit of these two settings in the grid is overwritten.
            elricOptions.ConvertTarget = _txtSource.Text;
            elricOptions.OutputDirectory = _txtDest.Text;
            // The destination only needs to be named, because it is created just below. The source
            // must already exist.
            if (!Directory.Exists(elricOptions.ConvertTarget) || string.IsNullOrEmpty(elricOptions.OutputDirectory))
            {
                ReportError("Pick an existing source folder and a destination folder");
                return;
            }
            Directory.CreateDirectory(elricOptions.OutputDirectory);

            // Each run gets a fresh log, so the previous run's log is no longer shown or saved.
            log = new LogDocument();
            _lvLog.SetDocument(log);
            DirectoryConverter lConverter = new DirectoryConverter(elricOptions.ConvertTarget, elricOptions.OutputDirectory,
                elricOptions.DoSubdirectories, elricOptions.ForceOverwrite, elricOptions.OverwriteIfNewer, meshConverter, textureConverter, log);
            if (elricOptions.UseFilterScript)
            {
                // If the filter script has compile errors, each one is reported and nothing
                // starts; the new, empty log stays shown.
                FilterScript lFilter = new FilterScript(elricOptions.FilterScript, Application.ExecutablePath);
                if (lFilter.HasErrors)
                {
                    foreach (CompilerError lError in lFilter.Errors)
                        ReportError(lError.ToString());
                    return;
                }
                lConverter.FilterScript = lFilter;
            }

            // At least 1, so the bar still has a range when lConverter.Length is 0.
            _pbProgress.Maximum = Math.Max(lConverter.Length, 1);
            _pbProgress.Value = 0;
            // FileProcessed and ConversionFinished are raised off the window's thread, so
            // BeginInvoke moves the UI updates onto it. Math.Min keeps Value from passing Maximum
            // if more files are reported than Length counted.
            lConverter.FileProcessed += asFile => BeginInvoke((Action)(() => _pbProgress.Value = Math.Min(_pbProgress.Value + 1, _pbProgress.Maximum)));
            lConverter.ConversionFinished += () => BeginInvoke((Action)ConversionFinished);
            // The button stays disabled until ConversionFinished, so a second run can't start
            // while one is going.
            _btnConvert.Enabled = false;
            _lblStatus.Text = "Converting...";
            converterThread.Process(lConverter);
        }

        private void ConversionFinished()
        {
            _btnConvert.Enabled = true;
            // Fills the bar even when fewer files were reported than Length counted.
            _pbProgress.Value = _pbProgress.Maximum;
            _lblStatus.Text = "Finished";
            if (elricOptions.SaveLog && !string.IsNullOrEmpty(elricOptions.LogFile))
            {
                log.Save(elricOptions.LogFile);
                // Remembers the log's folder in the user settings. GetFullPath comes first so that
                // a relative LogFile still yields a real folder.
                Properties.Settings.Default.LastLogFileDir = Path.GetDirectoryName(Path.GetFullPath(elricOptions.LogFile));
            }
            if (elricOptions.CloseWhenFinished)
                Close();
        }

        /// <summary>
        /// Writes the settings, with the folders shown in the window, to the config file in the
        /// form TextureConversionUtils.ReadOptionsFile reads: an ElricOptionsFile root holding the
        /// three serialized sections.
        /// </summary>
        private void SaveConfig()
        {
            // As in StartConversion, the folders saved are the ones in the boxes, even when no
            // conversion was run.
            elricOptions.ConvertTarget = _txtSource.Text;
            elricOptions.OutputDirectory = _txtDest.Text;
            try
            {
                // Any failure while writing is reported rather than thrown, so closing the window
                // still goes on.
                using (XmlTextWriter writer = new XmlTextWriter(sConfig, Encoding.UTF8) { Formatting = Formatting.Indented })
                {
                    writer.WriteStartDocument();
                    writer.WriteStartElement("ElricOptionsFile");
                    new XmlSerializer(typeof(MeshConverter)).Serialize(writer, meshConverter);
                    new XmlSerializer(typeof(TextureConverter)).Serialize(writer, textureConverter);
                    new XmlSerializer(typeof(ElricOptions)).Serialize(writer, elricOptions);
                    writer.WriteEndElement();
                }
            }
            catch (Exception ex)
            {
                ReportError(string.Format("Could not save config file {0}: {1}", sConfig, ex.Message));
            }
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            // Saving comes before the disposals below, so the converters' settings are read while
            // they are still live.
            if (elricOptions.SaveConfigOnClose && sConfig != null)
                SaveConfig();
            converterThread.Dispose();
            meshConverter.Dispose();
            textureConverter.Dispose();
            base.OnFormClosed(e);
        }
    }
}
