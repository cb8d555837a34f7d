/*
 * The compiler's event delegates: CompilerNotifyEventHandler carries a message line,
 * InternalErrorEventHandler an error with its line and column from a parser or walker.
 */
namespace PCompiler
{
    public delegate void CompilerNotifyEventHandler(object sender, CompilerNotifyEventArgs e);

    internal delegate void InternalErrorEventHandler(object sender, InternalErrorEventArgs e);
}
