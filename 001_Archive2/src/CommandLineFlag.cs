/*
 * Marks a CommandLineArgs field as a command-line setting: the aliases it is given by, matched
 * without regard to case, and the help text printed for it.
 */
using System;

namespace Archive2 {
    [AttributeUsage(AttributeTargets.Field)]
    public class CommandLineFlag : Attribute {
        public readonly string[] sFlags;
        public readonly string sDescription;

        public CommandLineFlag(string[] asFlags, string asDescription) {
            sFlags = asFlags;
            sDescription = asDescription;
        }
    }

    /// <summary>
    /// A command-line argument that could not be parsed or applied; its message says which.
    /// </summary>
    public class InvalidCommandLineArgumentException : Exception {
        public InvalidCommandLineArgumentException(string asMessage) : base(asMessage) {
        }
    }
}
