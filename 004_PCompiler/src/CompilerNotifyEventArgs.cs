/*
 * Carries one stdout or stderr line from the child assembler to handlers of the wrapper's notify
 * and error events; the message is fixed at construction and cannot be reassigned afterwards, and
 * it may be any non-empty line.
 */
namespace PCompiler
{
    /// <summary>
    /// Stores information about the notifications sent during the assembling process.
    /// </summary>
    public class CompilerNotifyEventArgs
    {
        #region Public Fields

        /// <summary>
        /// Stores the actual message.
        /// </summary>
        public readonly string sMessage;

        #endregion

        #region Constructors

        /// <summary>
        /// The public constructor.
        /// Sets the public field.
        /// </summary>
        /// <param name="asMessage">
        /// Contains the notification message.
        /// </param>
        public CompilerNotifyEventArgs(string asMessage)
        {
            this.sMessage = asMessage;
        }

        #endregion
    }
}
