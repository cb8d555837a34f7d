/*
 * Declares the type walker's private CallingInstance enum: whether a member is reached through
 * self or through another instance. Its other nested types stand in PapyrusTypeWalker.cs.
 */
using Antlr.Runtime.Tree;

namespace PCompiler;

public partial class PapyrusTypeWalker : TreeParser
{
	private enum CallingInstance
	{
		Self,
		External
	}
}
