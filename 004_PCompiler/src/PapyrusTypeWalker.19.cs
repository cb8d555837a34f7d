/*
 * Declares private nested types for the type walker: three enums of named cases and a struct
 * holding two public fields.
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

	private enum MemberType
	{
		Variable,
		StructMember,
		Property,
		Guard
	}

	/// <summary>
	/// A mutable struct, so assigning it copies both fields, and changing a copy leaves the
	/// original unchanged.
	/// </summary>
	private struct PropertyAndObjectType
	{
		public ScriptPropertyType PropertyType;

		public ScriptObjectType OwningObjectType;
	}

	private enum VarDefinitionLocation
	{
		Object,
		Struct,
		Function
	}
}
