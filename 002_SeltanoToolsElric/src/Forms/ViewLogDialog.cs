/*
 * Shows a log viewer control in its own window, titled with the log file's name, and adds File and
 * Edit menus around it. The dialog and the viewer hold the same LogDocument. Loading a file
 * replaces both references together, so a later save writes the document currently on screen. Copy
 * hands off to the viewer's current selection.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

using Seltano.Tools.Elric.Classes.Logging;

namespace Seltano.Tools.Elric.Forms
{
	public class ViewLogDialog : System.Windows.Forms.Form
	{
		private Seltano.Tools.Elric.Controls.LogViewer _lvView;
		private Seltano.Tools.Elric.Classes.Logging.LogDocument _Log;

		private System.ComponentModel.IContainer components = null;

		public ViewLogDialog(string asFileName, Seltano.Tools.Elric.Classes.Logging.LogDocument aLog)
		{
			InitializeComponent();
			Icon = Seltano.Tools.Elric.Properties.Resources.AppIcon;
			// Only the file name is kept, without its directory, so "C:\logs\run.elf" gives the
			// title "run.elf".
			Text = System.IO.Path.GetFileName(asFileName);

			// The viewer and _Log must refer to the same document, so that Save writes what the
			// viewer shows.
			_lvView.SetDocument(aLog);
			_Log = aLog;

			// File and Edit menus.
			Menu = new MainMenu(
				new MenuItem[]  
				{
					new MenuItem("&File", 
						new MenuItem[] 
						{
							new MenuItem("&Load Log...", new EventHandler(File_LoadLog), Shortcut.CtrlO),
							new MenuItem("&Save Log As...", new EventHandler(File_SaveLog), Shortcut.CtrlS)
						}
					),
					new MenuItem("&Edit",             
						new MenuItem[] 
						{
							new MenuItem("&Copy", new EventHandler(Edit_Copy), Shortcut.CtrlC)
						}
					)
				}
			);
		}

		protected void File_LoadLog(object sender, EventArgs e)
		{
			OpenFileDialog dlgFind = new OpenFileDialog();
			dlgFind.CheckFileExists = true;
			dlgFind.Filter = "Elric Log Files (*.elf)|*.elf|Text Files (*.txt)|*.txt|All Files (*.*)|*.*";
			dlgFind.Multiselect = false;

			// A remembered folder goes through FindClosestDirectory. With no remembered folder,
			// the dialog instead restores the process's current directory when it closes.
			if (Elric.Properties.Settings.Default.LastLogFileDir != null)
				dlgFind.InitialDirectory = Elric.Classes.FileUtils.FindClosestDirectory(Elric.Properties.Settings.Default.LastLogFileDir);
			else
				dlgFind.RestoreDirectory = true;

		    if (dlgFind.ShowDialog(this) == DialogResult.OK)
		    {
		        // A null result is treated as an unreadable file. The error box is shown and the
		        // document already on screen stays in place.
		        LogDocument l = LogDocument.Load(dlgFind.FileName);
				if (l != null)
				{
					// The field and the viewer are updated together so that Save targets the newly
					// loaded log.
					_Log = l;
					_lvView.SetDocument(l);
				}
				else
					MessageBox.Show(this, "There was a problem reading the log file.  Make sure that it was created with this version of Elric.", "Error reading file.", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}
		protected void File_SaveLog(object sender, EventArgs e)
		{
			SaveFileDialog dlgSave = new SaveFileDialog();
			dlgSave.CheckPathExists = true;
			// If the user types a name without an extension, the extension of the selected filter
			// is appended.
			dlgSave.AddExtension = true;
			dlgSave.Filter = "Elric Log Files (*.elf)|*.elf|Text Files (*.txt)|*.txt|All Files (*.*)|*.*";
			if (Elric.Properties.Settings.Default.LastLogFileDir != null)
				dlgSave.InitialDirectory = Elric.Classes.FileUtils.FindClosestDirectory(Elric.Properties.Settings.Default.LastLogFileDir);
			else
				dlgSave.RestoreDirectory = true;

		    if (dlgSave.ShowDialog(this) == DialogResult.OK)
		    {
		        // Any exception from Save is caught and reported in a message box naming the
		        // chosen path, and the dialog returns normally.
		        try
		        {
		            _Log.Save(dlgSave.FileName);
		        }
		        catch
		        {
		            MessageBox.Show(this, "Error attempting to save log file " + dlgSave.FileName + ".  Please check that the file name is correct and that you have permission to write to this location.", "Error saving log.", MessageBoxButtons.OK);
		        }
		    }
		}

		protected void Edit_Copy(object sender, EventArgs e)
		{
			_lvView.CopySelectedNodes();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		private void InitializeComponent()
		{
            this._lvView = new Seltano.Tools.Elric.Controls.LogViewer();
            this.SuspendLayout();
            // 
            // _lvView
            // 
            this._lvView.Dock = System.Windows.Forms.DockStyle.Fill;
            this._lvView.Location = new System.Drawing.Point(0, 0);
            this._lvView.MinimumSize = new System.Drawing.Size(439, 400);
            this._lvView.Name = "_lvView";
            this._lvView.Size = new System.Drawing.Size(439, 555);
            this._lvView.TabIndex = 0;
            // 
            // ViewLogDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(439, 555);
            this.Controls.Add(this._lvView);
            this.Name = "ViewLogDialog";
            this.Text = "ViewLogDialog";
            this.ResumeLayout(false);

		}
	}
}
