/*
 * Creates seven WPF routed UI commands once, in the static constructor, and exposes each through a
 * read-only static property that returns that same instance on every access. The commands carry
 * only display text, a name and optional key gestures. As routed commands they run nothing
 * themselves and are handled wherever the element tree binds them.
 */
using System.Linq;
using System.Windows.Input;

namespace Archive2
{
    public static class ArchiveCommands
    {
        /// <summary>
        /// Runs once before the first property read, so every caller sees fully built commands; the
        /// third argument names the owning type, and the first becomes the command's Text shown by
        /// menus.
        /// </summary>
        static ArchiveCommands()
        {
            addFilesCommand = new RoutedUICommand("Add files to the archive", "AddFiles", typeof(ArchiveCommands));

            addFolderCommand = new RoutedUICommand("Add a folder to the archive", "AddFolder", typeof(ArchiveCommands));

            addSourceFileCommand = new RoutedUICommand("Add the contents of a source file to the archive", "AddSourceFile", typeof(ArchiveCommands));

            // A gesture collection passed to the constructor becomes the command's InputGestures,
            // so pressing Delete raises RemoveFiles on the focused element's route.
            var gc0 = new InputGestureCollection();
            gc0.Add(new KeyGesture(Key.Delete));
            removeFilesCommand = new RoutedUICommand("Remove selected files from the archive", "RemoveFiles", typeof(ArchiveCommands), gc0);

            // Ctrl+Shift+E and Ctrl+E share the E key but differ in modifiers, so each maps to one
            // command: with Shift it is Extract for all entries, without it ExtractSelected.
            var gc1 = new InputGestureCollection();
            gc1.Add(new KeyGesture(Key.E, ModifierKeys.Control | ModifierKeys.Shift));
            extractCommand = new RoutedUICommand("Extract all files from the archive", "Extract", typeof(ArchiveCommands), gc1);

            var gc2 = new InputGestureCollection();
            gc2.Add(new KeyGesture(Key.E, ModifierKeys.Control));
            extractSelectedCommand = new RoutedUICommand("Extract selected files from the archive", "ExtractSelected", typeof(ArchiveCommands), gc2);

            settingsCommand = new RoutedUICommand("Change archive settings", "Settings", typeof(ArchiveCommands));
        }

        /// <summary>
        /// Readonly and set only in the static constructor, so the same instances last for the
        /// whole app domain and bindings matched by reference keep working.
        /// </summary>
        static readonly RoutedUICommand addFilesCommand;
        static readonly RoutedUICommand addFolderCommand;
        static readonly RoutedUICommand addSourceFileCommand;
        static readonly RoutedUICommand removeFilesCommand;
        static readonly RoutedUICommand extractCommand;
        static readonly RoutedUICommand extractSelectedCommand;
        static readonly RoutedUICommand settingsCommand;

        public static RoutedUICommand AddFiles
        {
            get
            {
                return addFilesCommand;
            }
        }

        public static RoutedUICommand AddFolder
        {
            get
            {
                return addFolderCommand;
            }
        }

        public static RoutedUICommand AddSourceFile
        {
            get
            {
                return addSourceFileCommand;
            }
        }

        public static RoutedUICommand RemoveFiles
        {
            get
            {
                return removeFilesCommand;
            }
        }

        public static RoutedUICommand Extract
        {
            get
            {
                return extractCommand;
            }
        }

        public static RoutedUICommand ExtractSelected
        {
            get
            {
                return extractSelectedCommand;
            }
        }

        /// <summary>
        /// Settings, like the three add commands, gets no key gesture here, so no keyboard shortcut
        /// raises it.
        /// </summary>
        public static RoutedUICommand Settings
        {
            get
            {
                return settingsCommand;
            }
        }
    }
}
