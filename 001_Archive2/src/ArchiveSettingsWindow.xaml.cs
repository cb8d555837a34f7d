/*
 * Holds the archive build settings as notifying properties bound to the dialog's controls, with
 * the window as its own data context. The constructor fills every property from its arguments,
 * then checks one split radio button, choosing size mode when the archive count is zero. The radio
 * and format handlers keep the controls consistent: picking size mode zeroes the count, and any
 * format other than General enables the mip chunk area boxes. The XBoxDDS format also forces XBox
 * compression and locks its dropdown. OK sets the dialog result so the caller can read the
 * properties back.
 */
using System;
using System.Windows;
using System.Windows.Controls;

using System.ComponentModel;
using System.Security.AccessControl;

using Archive2Interop;

namespace Archive2
{
    public partial class ArchiveSettingsWindow : Window, INotifyPropertyChanged
    {
        /// <summary>
        ///  PROPERTIES
        /// </summary>
		#region Properties
        public event PropertyChangedEventHandler PropertyChanged;

		private FileFormat eFormat;
        private CompressionType fileCompression;
        /// <summary>
        /// Held in megabytes, matching the MB label on its text box.
        /// </summary>
        private ulong uiMaxArchiveSize;
        /// <summary>
        /// Zero marks size-based splitting, and both the constructor and MaxArchiveSizeRadioChecked
        /// treat it that way.
        /// </summary>
        private uint uiArchiveCount;
        private uint uiMaxChunks;
        private uint uiSingleMipChunkAreaX;
        private uint uiSingleMipChunkAreaY;
        private bool bSaveStringTable;
        public FileFormat Format { get { return eFormat; } set { eFormat = value; NotifyPropertyChanged("Format"); } }
        public CompressionType FileCompression { get { return fileCompression; } set { fileCompression = value; NotifyPropertyChanged("FileCompression"); } }
        public ulong MaxArchiveSize { get { return uiMaxArchiveSize; } set { uiMaxArchiveSize = value; NotifyPropertyChanged("MaxArchiveSize"); } }
        public uint ArchiveCount { get { return uiArchiveCount; } set { uiArchiveCount = value; NotifyPropertyChanged("ArchiveCount"); } }
        public uint MaxChunks { get { return uiMaxChunks; } set { uiMaxChunks = value; NotifyPropertyChanged("MaxChunks"); } }
        public uint SingleMipChunkAreaX { get { return uiSingleMipChunkAreaX; } set { uiSingleMipChunkAreaX = value; NotifyPropertyChanged("SingleMipChunkAreaX"); } }
        public uint SingleMipChunkAreaY { get { return uiSingleMipChunkAreaY; } set { uiSingleMipChunkAreaY = value; NotifyPropertyChanged("SingleMipChunkAreaY"); } }
        public bool SaveStringTable { get { return bSaveStringTable; } set { bSaveStringTable = value; NotifyPropertyChanged("SaveStringTable"); } }
        #endregion

        #region Constructor

        // Constructor
        public ArchiveSettingsWindow(FileFormat aFormat, CompressionType aCompression, UInt64 aMaxArchiveSizeMB, UInt32 aArchiveCount, UInt32 aMaxChunks, UInt32 aSingleMipChunkAreaX, UInt32 aSingleMipChunkAreaY, bool aSaveStringTable)
        {
            InitializeComponent();

			// Set before the properties are assigned, so each setter's change notification reaches
			// the bindings and fills the controls.
			DataContext = this;

			// Set our values
			Format = aFormat;
			FileCompression = aCompression;
			MaxArchiveSize = aMaxArchiveSizeMB;
			ArchiveCount = aArchiveCount;
            MaxChunks = aMaxChunks;
            SingleMipChunkAreaX = aSingleMipChunkAreaX;
            SingleMipChunkAreaY = aSingleMipChunkAreaY;
            SaveStringTable = aSaveStringTable;

            // Checking a radio button raises its Checked handler, which enables the matching text
            // box. For example, a count of 0 checks size mode, and that handler writes 0 back to
            // ArchiveCount.
            if(ArchiveCount == 0)
            {
                MaxArchiveSizeRadio.IsChecked = true;
            }
            else
            {
                ArchiveCountRadio.IsChecked = true;
            }
        }

        #endregion

        #region Misc Functions

        // Format change
        private void FormatSelectionChanged(object aSender, SelectionChangedEventArgs aArgs)
        {
            // Reads the bound Format property rather than the event args, so any value other than
            // General counts as a texture format.
            bool bIsTextureFormat = (Format != FileFormat.General);

			SingleMipChunkAreaXEdit.IsEnabled = bIsTextureFormat;
			SingleMipChunkAreaYEdit.IsEnabled = bIsTextureFormat;

			if(Format == FileFormat.XBoxDDS)
			{
                // Set through the property so the dropdown shows XBox before it is disabled.
                FileCompression = CompressionType.XBox;
                CompressionDropdown.IsEnabled = false;
			}
			else
			{
				CompressionDropdown.IsEnabled = true;
			}
		}

        // OK button pushed
        private void OKClicked(object aSender, RoutedEventArgs aArgs)
        {
			// Closes a dialog opened with ShowDialog and makes that call return true.
			DialogResult = true;
		}

        private void MaxArchiveSizeRadioChecked(object aSender, RoutedEventArgs aArgs)
        {
			ArchiveCountEdit.IsEnabled = false;
			MaxArchiveSizeEdit.IsEnabled = true;
			// Clearing the count lets the caller tell size mode from count mode.
			ArchiveCount = 0;
		}

		private void ArchiveCountRadioChecked(object aSender, RoutedEventArgs aArgs)
		{
			ArchiveCountEdit.IsEnabled = true;
			// MaxArchiveSize keeps its value here, and only the count box becomes editable.
			MaxArchiveSizeEdit.IsEnabled = false;
		}

		// Notify view that we've changed
		private void NotifyPropertyChanged(String asPropertyName)
        {
            // Null when no binding or listener has subscribed.
            if( PropertyChanged != null )
            {
                PropertyChanged(this, new PropertyChangedEventArgs(asPropertyName));
            }
        }

		#endregion
	}
}
