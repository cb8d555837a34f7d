/*
 * Shows a LogDocument as a tree with one top-level node per converted file. Each file node has
 * fixed Source Info, Destination Info and Log Items children. SetDocument builds the tree from the
 * document's XML snapshot and subscribes to its events. The event handlers then add file nodes,
 * swap status icons, append messages and update info lines, switching to the UI thread first. Each
 * top-level node carries a NodeFileInfo tag holding the document's item ID and current status,
 * which both ID lookup and filtering read. A file node's visibility is recomputed from the four
 * status toggles and the search text whenever either changes, and whenever that node's status
 * changes.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Seltano.Tools.ElricInterop;
using Seltano.Tools.Elric.Classes.Logging;

using Crownwood.DotNetMagic.Common;
using Crownwood.DotNetMagic.Controls;

using System.Text;
using System.Collections.Generic;

namespace Seltano.Tools.Elric.Controls
{
	public class LogViewer : System.Windows.Forms.UserControl
	{
		private LogDocument log = null;

		private System.Windows.Forms.CheckBox _chkSkipped;
		private System.Windows.Forms.CheckBox _chkWarnings;
		private System.Windows.Forms.CheckBox _chkErrors;
		private System.Windows.Forms.CheckBox _chkOk;
		private System.Windows.Forms.TextBox _txtSearch;
		private System.Windows.Forms.Label _litFileName;
		/// <summary>
		/// Indexed by the integer value of ConversionStatus, so the order of images in the bitmap
		/// strip must follow the order of the enum.
		/// </summary>
		private ImageList statusIcons;
		private TreeControl _tcData;
		/// <summary>
		/// Tags of the three group nodes under each file node, which GetNodeByTag uses to find a
		/// group. The info lines beneath a group carry string tags instead.
		/// </summary>
		private const int sourceInfoIDC = 0;
		private const int destinationInfoIDC = 1;
		private const int logItemIDC = 2;

		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;


		/// <summary>
		/// Tag object of every top-level file node. ID is fixed at creation and is compared with
		/// the IDs the document passes to its events. Status changes over time and decides which
		/// filter toggle governs the node.
		/// </summary>
		private class NodeFileInfo
		{
			public readonly int ID;
			public FileLogItem.ConversionStatus Status;

			public NodeFileInfo(int aID, FileLogItem.ConversionStatus aStatus)
			{
				ID = aID;
				Status = aStatus;
			}
		}

		public LogViewer()
		{
			InitializeComponent();

			_tcData.SetTreeControlStyle(TreeControlStyles.Office2003);

			// Splits the embedded bitmap into 16x16 images. CreateFileInfoNode reads this list, so
			// it must be filled before any file node is built.
			statusIcons = ResourceHelper.LoadBitmapStrip(typeof(LogViewer), "Seltano.Tools.Elric.Resources.StatusIcons.bmp",
				new Size(16, 16), new Point(0,0));

			_chkErrors.CheckedChanged += new EventHandler(Filter_CheckedChanged);
			_chkWarnings.CheckedChanged += new EventHandler(Filter_CheckedChanged);
			_chkSkipped.CheckedChanged += new EventHandler(Filter_CheckedChanged);
			_chkOk.CheckedChanged += new EventHandler(Filter_CheckedChanged);

			_txtSearch.TextChanged += new EventHandler(_txtSearch_TextChanged);
			_tcData.ContextMenu = new ContextMenu(new MenuItem[]
				{
					new MenuItem("Copy", new EventHandler(ContextCopy_Click), Shortcut.CtrlC)
				});
		}

		/// <summary>
		/// Unsubscribes from the previous document and clears the tree before switching, so events
		/// from the old log no longer reach this view. The initial contents come from the ToXML
		/// snapshot, and live changes come through the events registered next.
		/// </summary>
		public void SetDocument(LogDocument aLog)
		{
			if (log != null)
			{
				UnregisterForChanges();
				_tcData.Nodes.Clear();
			}
			log = aLog;

			// Register events.
			RegisterForChanges();

			// Now fill the logview.
			LogDocumentXML xmlDoc  = log.ToXML();
			// IDs are assigned by position starting at 0, so the third file log gets ID 2. A later
			// StatusChanged event carrying ID 2 is then matched to that node by GetNodeByID.
			int nCurID = 0;
			foreach (FileLogItemXML curLog in xmlDoc.FileLogs)
			{
				// Find out what the source name is.
				TagValueItem curItem = curLog.SourceInfo.Find(delegate(Seltano.Tools.Elric.Classes.Logging.TagValueItem item) 
					{ 
						return item.Tag == "Filename"; 
					});

				// The Filename entry of the source info becomes the node label. A file log with no
				// such entry is labelled "<unknown>".
				Node curNode = CreateFileInfoNode(curItem != null ? curItem.Value : "<unknown>", nCurID, curLog.CurStatus);
				// Add the source info.
				Node sourceInfo = GetNodeByTag<int>(curNode.Nodes, sourceInfoIDC);
				foreach (TagValueItem curTag in curLog.SourceInfo)
					sourceInfo.Nodes.Add(GenerateInfoNode(curTag.Tag, curTag.Value));

				Node destinationInfo = GetNodeByTag<int>(curNode.Nodes, destinationInfoIDC);
				foreach (TagValueItem curTag in curLog.DestinationInfo)
					destinationInfo.Nodes.Add(GenerateInfoNode(curTag.Tag, curTag.Value));

				Node logItems = GetNodeByTag<int>(curNode.Nodes, logItemIDC);
				foreach (LogItemXML curItem2 in curLog.LogItems)
					logItems.Nodes.Add(GenerateMessageNode(curItem2.MessageType, curItem2.MessageText));

				_tcData.Nodes.Add(curNode);

				// Current filters apply at once, so a node added while its status toggle is off
				// starts hidden.
				UpdateVisibilityForItem(curNode);
				nCurID++;
			}
		}

		/// <summary>
		/// Copies each selected node's text on its own line, including group and message nodes.
		/// With no selection the clipboard is left untouched.
		/// </summary>
		public void CopySelectedNodes()
		{
			if (_tcData.SelectedNodes != null)
			{
				StringBuilder sb = new StringBuilder();

				foreach (Node curNode in _tcData.SelectedNodes)
					sb.AppendLine(curNode.Text);

				if (sb.Length > 0)
					System.Windows.Forms.Clipboard.SetText(sb.ToString(), TextDataFormat.Text);
			}
		}

		/// <summary>
		/// A node is shown when its status toggle is checked and, if the search box is non-empty,
		/// its label contains the search text. Statuses without a toggle, such as Converting, pass
		/// the status check. For example, searching "ab" matches "Tab.doc", but a Skipped node
		/// stays hidden while Skipped is unchecked, whatever the search.
		/// </summary>
		private void UpdateVisibilityForItem(Node aItem)
		{
			bool bVisible = true;
			NodeFileInfo nodeInfo = (NodeFileInfo)aItem.Tag;
			switch (nodeInfo.Status)
			{
				case FileLogItem.ConversionStatus.ConvertedOkay:
					bVisible = _chkOk.Checked;
					break;
				case FileLogItem.ConversionStatus.HadErrors:
					bVisible = _chkErrors.Checked;
					break;
				case FileLogItem.ConversionStatus.HadWarnings:
					bVisible = _chkWarnings.Checked;
					break;
				case FileLogItem.ConversionStatus.Skipped:
					bVisible = _chkSkipped.Checked;
					break;
			}

			// The search is tested only on nodes that pass the status filter. Lower-casing both
			// sides makes the match case-insensitive.
			if (bVisible && _txtSearch.Text != string.Empty)
				bVisible = aItem.Text.ToLower().Contains(_txtSearch.Text.ToLower());

			aItem.Visible = bVisible;
		}

		/// <summary>
		/// Only top-level file nodes are filtered; their children are never hidden on their own.
		/// </summary>
		private void UpdateNodes()
		{
			foreach (Node curItem in _tcData.Nodes)
				UpdateVisibilityForItem(curItem);
		}

		private void Filter_CheckedChanged(object aSender, EventArgs aArgs)
		{
			UpdateNodes();
		}

		private void _txtSearch_TextChanged(object aSender, EventArgs aArgs)
		{
			UpdateNodes();
		}

		private void ContextCopy_Click(object aSender, EventArgs aArgs)
		{
			CopySelectedNodes();
		}

		#region Events
		private void RegisterForChanges()
		{
			log.ConversionStarted += new LogDocument.StartConversionDelegate(LogConversionStarted);
			log.StatusChanged += new LogDocument.StatusChangedDelegate(LogStatusChanged);
			log.MessageLogged += new LogDocument.LogMessageDelegate(LogMessageLogged);
			log.SourceInfoChanged += new LogDocument.InfoChangedDelegate(LogSourceInfoChanged);
			log.DestinationInfoChanged += new LogDocument.InfoChangedDelegate(LogDestinationInfoChanged);
			log.LogCleared += new LogDocument.LogClearedDelegate(LogCleared);
		}

		/// <summary>
		/// Fresh delegates remove the handlers added earlier, because delegate equality compares
		/// the target object and the method.
		/// </summary>
		private void UnregisterForChanges()
		{
			log.ConversionStarted -= new LogDocument.StartConversionDelegate(LogConversionStarted);
			log.StatusChanged -= new LogDocument.StatusChangedDelegate(LogStatusChanged);
			log.MessageLogged -= new LogDocument.LogMessageDelegate(LogMessageLogged);
			log.SourceInfoChanged -= new LogDocument.InfoChangedDelegate(LogSourceInfoChanged);
			log.DestinationInfoChanged -= new LogDocument.InfoChangedDelegate(LogDestinationInfoChanged);
			log.LogCleared -= new LogDocument.LogClearedDelegate(LogCleared);
		}

		/// <summary>
		/// Document events may arrive on another thread. Each handler here reposts itself with
		/// BeginInvoke and returns, so the tree is only changed on the UI thread and the raising
		/// thread is not blocked.
		/// </summary>
		private void LogConversionStarted(LogDocument aSender, int aID, string aSourceFilename)
		{
			if (InvokeRequired)
			{
				BeginInvoke(new LogDocument.StartConversionDelegate(LogConversionStarted), new object[] { aSender, aID, aSourceFilename });
				return;
			}

			// A new file starts in Converting status under the ID the document supplies. Later
			// events for that file use this ID to find the node.
			Node fileNode = CreateFileInfoNode(aSourceFilename, aID, FileLogItem.ConversionStatus.Converting);
			// Add it to the list.
			_tcData.Nodes.Add(fileNode);
			UpdateVisibilityForItem(fileNode);
		}

		private void LogStatusChanged(LogDocument aSender, int aID, FileLogItem.ConversionStatus aStatus)
		{
			if (InvokeRequired)
			{
				BeginInvoke(new LogDocument.StatusChangedDelegate(LogStatusChanged), new object[] { aSender, aID, aStatus });
				return;
			}

			// Events for an ID with no node, for example after the tree was cleared, are ignored.
			Node curNode = GetNodeByID(aID);
			if (curNode != null)
			{
				((NodeFileInfo)curNode.Tag).Status = aStatus;
				// The icon follows the new status, then visibility is recomputed, since the new
				// status may be filtered out.
				curNode.Image = statusIcons.Images[(int)aStatus];
				UpdateVisibilityForItem(curNode);
			}
		}

		private void LogMessageLogged(LogDocument aSender, int aID, InfoType aType, string aMessage)
		{
			if (InvokeRequired)
			{
				BeginInvoke(new LogDocument.LogMessageDelegate(LogMessageLogged), new object[] {aSender, aID, aType, aMessage});
				return;
			}

			Node curNode = GetNodeByID(aID);
			if (curNode != null)
			{
				Node logItems = GetNodeByTag(curNode.Nodes, logItemIDC);
				logItems.Nodes.Add(GenerateMessageNode(aType, aMessage));
			}
		}

		private void LogSourceInfoChanged(LogDocument aSender, int aID, string aTag, string aValue)
		{
			if (InvokeRequired)
			{
				BeginInvoke(new LogDocument.InfoChangedDelegate(LogSourceInfoChanged), new object[] { aSender, aID, aTag, aValue });
				return;
			}

			InfoChanged(aID, sourceInfoIDC, aTag, aValue);
		}

		private void LogDestinationInfoChanged(LogDocument aSender, int aID, string aTag, string aValue)
		{
			if (InvokeRequired)
			{
				BeginInvoke(new LogDocument.InfoChangedDelegate(LogDestinationInfoChanged), new object[] { aSender, aID, aTag, aValue });
				return;
			}

			InfoChanged(aID, destinationInfoIDC, aTag, aValue);
		}

		/// <summary>
		/// Clears the tree but keeps the event subscriptions, so conversions started later on the
		/// same document still appear.
		/// </summary>
		private void LogCleared(LogDocument aSender)
		{
			if (InvokeRequired)
			{
				BeginInvoke(new LogDocument.LogClearedDelegate(LogCleared), new object[] { aSender });
				return;
			}

			_tcData.Nodes.Clear();
		}

		/// <summary>
		/// Updates or adds one tag line under the chosen group. A line with the same tag has its
		/// text rewritten; otherwise a new line is appended. For example, Size=10 followed by
		/// Size=12 leaves the single line "Size: 12".
		/// </summary>
		private void InfoChanged(int aID, int aInfoID, string aTag, string aValue)
		{
			Node curNode = GetNodeByID(aID);
			if (curNode != null)
			{
				Node infoNode = GetNodeByTag(curNode.Nodes, aInfoID);
				Node targetTag = GetNodeByTag(infoNode.Nodes, aTag);
				if (targetTag != null)
					targetTag.Text = GenerateInfoNodeText(aTag, aValue);
				else
					infoNode.Nodes.Add(GenerateInfoNode(aTag, aValue));
			}
		}

		#endregion

		#region Utility functions

		/// <summary>
		/// Linear scan of the top-level nodes that returns the first node with a matching ID, or
		/// null.
		/// </summary>
		private Node GetNodeByID(int aID)
		{
			Node target = null;
			foreach (Node curNode in _tcData.Nodes)
			{
				if (((NodeFileInfo)curNode.Tag).ID == aID)
				{
					target = curNode;
					break;
				}
			}
			return target;
		}

		/// <summary>
		/// Returns the first node in the collection whose Tag equals aTag, or null. Each tag is
		/// cast to T, so T must match the tag type stored in that collection: int for groups,
		/// string for info lines.
		/// </summary>
		private static Node GetNodeByTag<T>(NodeCollection aNodes, T aTag)
		{
			Node target = null;
			foreach (Node curNode in aNodes)
			{
				if (EqualityComparer<T>.Default.Equals((T)curNode.Tag, aTag))
				{
					target = curNode;
					break;
				}
			}
			return target;
		}

		private static Node GenerateMessageNode(InfoType aType, string aMessage)
		{
			// The label is the InfoType's ToString value followed by ": " and the message.
			return new Node(String.Format("{0}: {1}", aType, aMessage));
		}

		private static string GenerateInfoNodeText(string aTag, string aValue)
		{
			return String.Format("{0}: {1}", aTag, aValue);
		}

		private static Node GenerateInfoNode(string aTag, string aValue)
		{
			Node curNode = new Node(GenerateInfoNodeText(aTag, aValue));
			// The raw tag is stored, not the display text, so InfoChanged can still find this line
			// after its value changes.
			curNode.Tag = aTag;
			return curNode;
		}

		/// <summary>
		/// Builds a file node and its three group children in a fixed order, each child tagged with
		/// its group constant, for GetNodeByTag to find.
		/// </summary>
		private Node CreateFileInfoNode(string aSourceFilename, int aID, FileLogItem.ConversionStatus aStatus)
		{
			// Add it to the list.
			Node fileNode = new Node(aSourceFilename);
			fileNode.Tag = new NodeFileInfo(aID, aStatus);
			fileNode.Image = statusIcons.Images[(int)aStatus];

			// Create the info nodes
			Node sourceInfo = new Node("Source Info");
			sourceInfo.Tag = sourceInfoIDC;
			fileNode.Nodes.Add(sourceInfo);
			Node destInfo = new Node("Destination Info");
			destInfo.Tag = destinationInfoIDC;
			fileNode.Nodes.Add(destInfo);
			Node logItems = new Node("Log Items");
			logItems.Tag = logItemIDC;
			fileNode.Nodes.Add(logItems);

			return fileNode;
		}
		#endregion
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
			this._chkSkipped = new System.Windows.Forms.CheckBox();
			this._chkWarnings = new System.Windows.Forms.CheckBox();
			this._chkErrors = new System.Windows.Forms.CheckBox();
			this._chkOk = new System.Windows.Forms.CheckBox();
			this._txtSearch = new System.Windows.Forms.TextBox();
			this._litFileName = new System.Windows.Forms.Label();
			this._tcData = new Crownwood.DotNetMagic.Controls.TreeControl();
			this.SuspendLayout();
			// 
			// _chkSkipped
			// 
			this._chkSkipped.Appearance = System.Windows.Forms.Appearance.Button;
			this._chkSkipped.AutoSize = true;
			this._chkSkipped.Checked = true;
			this._chkSkipped.CheckState = System.Windows.Forms.CheckState.Checked;
			this._chkSkipped.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this._chkSkipped.Location = new System.Drawing.Point(40, 3);
			this._chkSkipped.Name = "_chkSkipped";
			this._chkSkipped.Size = new System.Drawing.Size(56, 23);
			this._chkSkipped.TabIndex = 1;
			this._chkSkipped.Text = "Skipped";
			this._chkSkipped.UseVisualStyleBackColor = true;
			// 
			// _chkWarnings
			// 
			this._chkWarnings.Appearance = System.Windows.Forms.Appearance.Button;
			this._chkWarnings.AutoSize = true;
			this._chkWarnings.Checked = true;
			this._chkWarnings.CheckState = System.Windows.Forms.CheckState.Checked;
			this._chkWarnings.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this._chkWarnings.Location = new System.Drawing.Point(102, 3);
			this._chkWarnings.Name = "_chkWarnings";
			this._chkWarnings.Size = new System.Drawing.Size(62, 23);
			this._chkWarnings.TabIndex = 2;
			this._chkWarnings.Text = "Warnings";
			this._chkWarnings.UseVisualStyleBackColor = true;
			// 
			// _chkErrors
			// 
			this._chkErrors.Appearance = System.Windows.Forms.Appearance.Button;
			this._chkErrors.AutoSize = true;
			this._chkErrors.Checked = true;
			this._chkErrors.CheckState = System.Windows.Forms.CheckState.Checked;
			this._chkErrors.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this._chkErrors.Location = new System.Drawing.Point(170, 3);
			this._chkErrors.Name = "_chkErrors";
			this._chkErrors.Size = new System.Drawing.Size(44, 23);
			this._chkErrors.TabIndex = 3;
			this._chkErrors.Text = "Errors";
			this._chkErrors.UseVisualStyleBackColor = true;
			// 
			// _chkOk
			// 
			this._chkOk.Appearance = System.Windows.Forms.Appearance.Button;
			this._chkOk.AutoSize = true;
			this._chkOk.Checked = true;
			this._chkOk.CheckState = System.Windows.Forms.CheckState.Checked;
			this._chkOk.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this._chkOk.Location = new System.Drawing.Point(3, 3);
			this._chkOk.Name = "_chkOk";
			this._chkOk.Size = new System.Drawing.Size(32, 23);
			this._chkOk.TabIndex = 4;
			this._chkOk.Text = "OK";
			this._chkOk.UseVisualStyleBackColor = true;
			// 
			// _txtSearch
			// 
			this._txtSearch.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this._txtSearch.Location = new System.Drawing.Point(295, 5);
			this._txtSearch.Name = "_txtSearch";
			this._txtSearch.Size = new System.Drawing.Size(141, 20);
			this._txtSearch.TabIndex = 5;
			// 
			// _litFileName
			// 
			this._litFileName.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this._litFileName.AutoSize = true;
			this._litFileName.Location = new System.Drawing.Point(263, 8);
			this._litFileName.Name = "_litFileName";
			this._litFileName.Size = new System.Drawing.Size(26, 13);
			this._litFileName.TabIndex = 6;
			this._litFileName.Text = "File:";
			// 
			// _tcData
			// 
			this._tcData.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
				| System.Windows.Forms.AnchorStyles.Left)
				| System.Windows.Forms.AnchorStyles.Right)));
			this._tcData.FocusNode = null;
			this._tcData.HotBackColor = System.Drawing.Color.Empty;
			this._tcData.HotForeColor = System.Drawing.Color.Empty;
			this._tcData.Location = new System.Drawing.Point(3, 30);
			this._tcData.Name = "_tcData";
			this._tcData.SelectedNode = null;
			this._tcData.SelectedNoFocusBackColor = System.Drawing.SystemColors.Control;
			this._tcData.SelectMode = Crownwood.DotNetMagic.Controls.SelectMode.SelectByNodeIndicatorClick;
			this._tcData.Size = new System.Drawing.Size(433, 370);
			this._tcData.TabIndex = 0;
			this._tcData.Text = "LogViewer";
			// 
			// LogViewer
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this._litFileName);
			this.Controls.Add(this._txtSearch);
			this.Controls.Add(this._chkOk);
			this.Controls.Add(this._chkErrors);
			this.Controls.Add(this._chkWarnings);
			this.Controls.Add(this._chkSkipped);
			this.Controls.Add(this._tcData);
			this.MinimumSize = new System.Drawing.Size(439, 400);
			this.Name = "LogViewer";
			this.Size = new System.Drawing.Size(439, 403);
			this.ResumeLayout(false);
			this.PerformLayout();

		}
	}
}
