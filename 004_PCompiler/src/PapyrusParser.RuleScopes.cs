/*
 * Holds the parser's shared lookup data: the token name table, one small scope class for each
 * grammar rule that needs per-call state, one return class for each rule that passes values back
 * to its caller, and lookahead DFA classes for some rule decisions. Each scope object is pushed
 * onto its rule's stack when the rule starts and popped when it ends, so nested calls keep
 * separate values. Return classes extend the ANTLR AST return scope, so along with their own
 * fields they also carry Start, Stop and the built tree. DFA8 and DFA13 unpack their encoded
 * tables once, during static initialisation, and all their instances share those tables. None of
 * the constructors stores its grammar argument.
 */
using System.Collections.Generic;
using Antlr.Runtime;
using Antlr.Runtime.Tree;
using Hashtable = System.Collections.Hashtable;

namespace  PCompiler 
{

public partial class PapyrusParser : Parser
{
	/// <summary>
	/// An entry's position is its token type number, and the first four entries are ANTLR's
	/// reserved types. The TokenNames property returns this array, which lets syntax error messages
	/// name the expected and found tokens.
	/// </summary>
	internal static readonly string[] tokenNames = new string[] {
		"<invalid>", "<EOR>", "<DOWN>", "<UP>", "ALPHA", "AND", "ARRAYADD", "ARRAYCLEAR", 
		"ARRAYFIND", "ARRAYFINDSTRUCT", "ARRAYGET", "ARRAYGETALLMATCHINGSTRUCTS", 
		"ARRAYINSERT", "ARRAYREMOVE", "ARRAYREMOVELAST", "ARRAYRFIND", "ARRAYRFINDSTRUCT", 
		"ARRAYSET", "AS", "AUTO", "AUTOPROP", "AUTOREADONLY", "BASETYPE", "BETAONLY", 
		"BLOCK", "BOOL", "CALL", "CALLGLOBAL", "CALLPARAMS", "CALLPARENT", "COLON", 
		"COMMA", "COMMENT", "CONST", "CUSTOMEVENT", "CUSTOMEVENTNAME", "DEBUGONLY", 
		"DEPENDENTTYPE", "DIGIT", "DIVEQUALS", "DIVIDE", "DOCSTRING", "DOT", "DQUOTE", 
		"EAT_EOL", "ELSE", "ELSEIF", "ELSETRYLOCKGUARD", "ENDEVENT", "ENDFUNCTION", 
		"ENDGROUP", "ENDIF", "ENDLOCKGUARD", "ENDPROPERTY", "ENDSTATE", "ENDSTRUCT", 
		"ENDTRYLOCKGUARD", "ENDWHILE", "EOL", "EQ", "EQUALS", "EVENT", "EXTENDS", 
		"FADD", "FDIVIDE", "FLOAT", "FMULTIPLY", "FNEGATE", "FSUBTRACT", "FUNCTION", 
		"GLOBAL", "GROUP", "GT", "GTE", "GUARD", "HEADER", "HEX_DIGIT", "IADD", 
		"ID", "IDIVIDE", "IF", "IMPORT", "IMULTIPLY", "INEGATE", "INTEGER", "INTERNAL", 
		"IS", "ISUBTRACT", "LBRACE", "LBRACKET", "LENGTH", "LOCKGUARD", "LPAREN", 
		"LT", "LTE", "MINUS", "MINUSEQUALS", "MOD", "MODEQUALS", "MULT", "MULTEQUALS", 
		"NATIVE", "NE", "NEW", "NEWARRAY", "NEWSTRUCT", "NOCODEASSIGN", "NONE", 
		"NOT", "OBJECT", "OR", "PARAM", "PAREXPR", "PLUS", "PLUSEQUALS", "PRIVATE", 
		"PROPERTY", "PROPFUNC", "PROPGET", "PROPSET", "PROTECTED", "PROTECTSFUNCTIONLOGIC", 
		"RBRACE", "RBRACKET", "REMOTEEVENT", "REQUIRESGUARD", "RETURN", "RPAREN", 
		"SCRIPTEVENTNAME", "SCRIPTNAME", "SELFONLY", "STATE", "STRCAT", "STRING", 
		"STRUCT", "STRUCTGET", "STRUCTSET", "STRUCTVARNAME", "TRYLOCKGUARD", "UNARY_MINUS", 
		"USER_FLAGS", "VAR", "VOID", "WHILE", "WS", "WS_CHAR"
	};

	/// <summary>
	/// header() pushes one of these on entry and pops it in its finally block. parentNameOverride
	/// is first set to "" and becomes "scriptobject" only when an implicit parent is chosen.
	/// objFlags holds the decimal mask text that becomes the USER_FLAGS node.
	/// </summary>
	protected sealed class header_scope {
		public string objFlags;
		public string parentNameOverride;
		public header_scope( PapyrusParser grammar ) 
		{
		}
	}

	/// <summary>
	/// header() reads SystemFlags to build pObjType from four bits: const, the literal 1u,
	/// debug-only and beta-only. It passes UserFlagList to ProcessObjectUserFlags, which yields "0"
	/// for a null list.
	/// </summary>
	private sealed class userFlags_return : AstParserRuleReturnScope<object, IToken>
	{
		public ScriptSystemFlags SystemFlags;
		public List<string> UserFlagList;
		public userFlags_return( PapyrusParser grammar )
		{
		}
	}

	/// <summary>
	/// FlagParams has the List&lt;IToken&gt; shape that CreateTokenList builds, with the first
	/// token followed by the rest.
	/// </summary>
	private sealed class userFlag_return : AstParserRuleReturnScope<object, IToken>
	{
		public uint FlagType;
		public string FlagText;
		public List<IToken> FlagParams;
		public userFlag_return( PapyrusParser grammar )
		{
		}
	}

	/// <summary>
	/// Like the other scope classes, its fields start at their defaults (null, false) and stay that
	/// way until the rule's actions assign them.
	/// </summary>
	protected sealed class fieldDefinition_scope {
		public string processedVarFlags;
		public bool isConst;
		public fieldDefinition_scope( PapyrusParser grammar ) 
		{
		}
	}

	/// <summary>
	/// The extra fields hand the parsed name, type and guard back to whichever rule called
	/// fieldDefinition, alongside the tree.
	/// </summary>
	private sealed class fieldDefinition_return : AstParserRuleReturnScope<object, IToken>
	{
		public string VarName;
		public ScriptVariableType VarType;
		public string RequiredGuard;
		public fieldDefinition_return( PapyrusParser grammar )
		{
		}
	}

	private sealed class guardDefinition_return : AstParserRuleReturnScope<object, IToken>
	{
		public string Name;
		public ScriptObjectType.GuardType GuardType;
		public guardDefinition_return( PapyrusParser grammar )
		{
		}
	}

	private sealed class customEventDefinition_return : AstParserRuleReturnScope<object, IToken>
	{
		public string sEventName;
		public customEventDefinition_return( PapyrusParser grammar )
		{
		}
	}

	/// <summary>
	/// Because this scope lives on a stack, a call nested inside another function rule reads its
	/// own stateName and propertyName through Peek() rather than the outer call's values.
	/// </summary>
	protected sealed class function_scope {
		public bool allowGlobal;
		public ScriptObjectStateName stateName;
		public string propertyName;
		public ScriptFunctionType pfunction;
		public function_scope( PapyrusParser grammar ) 
		{
		}
	}

	/// <summary>
	/// The caller receives both the parsed function name and its ScriptFunctionType object through
	/// this return.
	/// </summary>
	private sealed class function_return : AstParserRuleReturnScope<object, IToken>
	{
		public ScriptFunctionName FuncName;
		public ScriptFunctionType pFunction;
		public function_return( PapyrusParser grammar )
		{
		}
	}

	protected sealed class functionHeader_scope {
		public string processedUserFlags;
		public List<string> paramNames;
		public List<ScriptVariableType> paramTypes;
		public functionHeader_scope( PapyrusParser grammar ) 
		{
		}
	}

	protected sealed class eventFunc_scope {
		public ScriptFunctionType peventFunction;
		public ScriptObjectStateName stateName;
		public eventFunc_scope( PapyrusParser grammar ) 
		{
		}
	}

	private sealed class eventFunc_return : AstParserRuleReturnScope<object, IToken>
	{
		public ScriptFunctionName EventName;
		public ScriptFunctionType pEventFunction;
		public eventFunc_return( PapyrusParser grammar )
		{
		}
	}

	protected sealed class eventHeader_scope {
		public string processedUserFlags;
		public List<string> paramNames;
		public List<ScriptVariableType> paramTypes;
		public eventHeader_scope( PapyrusParser grammar ) 
		{
		}
	}

	/// <summary>
	/// eventHeader_return and eventName_return both carry RemoteEvent, which lets a remote-event
	/// result from the name rule be passed up through the header rule.
	/// </summary>
	private sealed class eventHeader_return : AstParserRuleReturnScope<object, IToken>
	{
		public bool RemoteEvent;
		public eventHeader_return( PapyrusParser grammar )
		{
		}
	}

	private sealed class eventName_return : AstParserRuleReturnScope<object, IToken>
	{
		public bool RemoteEvent;
		public ScriptFunctionName RealEventName;
		public eventName_return( PapyrusParser grammar )
		{
		}
	}

	protected sealed class callParameter_scope {
		public string seventSourceArgName;
		public string seventNameArgName;
		public callParameter_scope( PapyrusParser grammar ) 
		{
		}
	}

	/// <summary>
	/// These four fields hold property details for the length of one propertyBlock call. Nested
	/// rules read them with Peek() on the matching stack.
	/// </summary>
	protected sealed class propertyBlock_scope {
		public bool hasBody;
		public bool isReadOnly;
		public string name;
		public ScriptVariableType varType;
		public propertyBlock_scope( PapyrusParser grammar ) 
		{
		}
	}

	protected sealed class propertyHeader_scope {
		public string processedUserFlags;
		public propertyHeader_scope( PapyrusParser grammar ) 
		{
		}
	}

	private sealed class propertyHeader_return : AstParserRuleReturnScope<object, IToken>
	{
		public string VarUserFlags;
		public ITree InitialValue;
		public string RequiredGuard;
		public propertyHeader_return( PapyrusParser grammar )
		{
		}
	}

	protected sealed class groupHeader_scope {
		public string userFlags;
		public groupHeader_scope( PapyrusParser grammar ) 
		{
		}
	}

	protected sealed class structBlock_scope {
		public string structName;
		public structBlock_scope( PapyrusParser grammar ) 
		{
		}
	}

	protected sealed class localDefinition_scope {
		public CommonTree pdefaultExpression;
		public localDefinition_scope( PapyrusParser grammar ) 
		{
		}
	}

	private sealed class localDefinition_return : AstParserRuleReturnScope<object, IToken>
	{
		public string sVarName;
		public ScriptVariableType pVarType;
		public localDefinition_return( PapyrusParser grammar )
		{
		}
	}

	/// <summary>
	/// lockBlock_scope and tryLockBlock_scope have the same two fields but are separate classes, so
	/// each rule gets its own stack and the two never share an entry.
	/// </summary>
	protected sealed class lockBlock_scope {
		public ScriptScope parentScope;
		public ScriptScope lockScope;
		public lockBlock_scope( PapyrusParser grammar ) 
		{
		}
	}

	protected sealed class tryLockBlock_scope {
		public ScriptScope parentScope;
		public ScriptScope lockScope;
		public tryLockBlock_scope( PapyrusParser grammar ) 
		{
		}
	}

	protected sealed class elseTryLockBlock_scope {
		public ScriptScope elseTryLockScope;
		public elseTryLockBlock_scope( PapyrusParser grammar ) 
		{
		}
	}

	/// <summary>
	/// The if, else-if, else and while scopes each keep the ScriptScope for the block currently
	/// being parsed. A block nested inside another of the same kind pushes a second entry, so the
	/// outer block's scope stays untouched below it.
	/// </summary>
	protected sealed class ifBlock_scope {
		public ScriptScope pparentScope;
		public ScriptScope pifScope;
		public ifBlock_scope( PapyrusParser grammar ) 
		{
		}
	}

	protected sealed class elseIfBlock_scope {
		public ScriptScope pelseIfScope;
		public elseIfBlock_scope( PapyrusParser grammar ) 
		{
		}
	}

	protected sealed class elseBlock_scope {
		public ScriptScope pelseScope;
		public elseBlock_scope( PapyrusParser grammar ) 
		{
		}
	}

	protected sealed class whileBlock_scope {
		public ScriptScope pwhileScope;
		public whileBlock_scope( PapyrusParser grammar ) 
		{
		}
	}

	/// <summary>
	/// The value comes back as text in sValue rather than as a number.
	/// </summary>
	private sealed class signedConstant_return : AstParserRuleReturnScope<object, IToken>
	{
		public string sValue;
		public signedConstant_return( PapyrusParser grammar )
		{
		}
	}

	private sealed class signedNumber_return : AstParserRuleReturnScope<object, IToken>
	{
		public string sValue;
		public signedNumber_return( PapyrusParser grammar )
		{
		}
	}

	private sealed class type_return : AstParserRuleReturnScope<object, IToken>
	{
		public ScriptVariableType pType;
		public type_return( PapyrusParser grammar )
		{
		}
	}

	/// <summary>
	/// header() passes sFullType to CheckObjectName and to the ScriptObjectType constructor. For a
	/// parent, a null Start or an empty sFullType is handled as though no parent had been written.
	/// </summary>
	private sealed class scriptType_return : AstParserRuleReturnScope<object, IToken>
	{
		public string sFullType;
		public scriptType_return( PapyrusParser grammar )
		{
		}
	}

	private partial class DFA8 : DFA
	{
		private const string DFA8_eotS =
			"\u0013\uffff";
		private const string DFA8_eofS =
			"\u0013\uffff";
		private const string DFA8_minS =
			"";
		private const string DFA8_maxS =
			"";
		private const string DFA8_acceptS =
			"";
		private const string DFA8_specialS =
			"\u0013\uffff}>";
		private static readonly string[] DFA8_transitionS = {
			"",
			"",
			"",
			"",
			"",
			"",
			"",
			"",
			"",
			"",
			"",
			"\x1\x10",
			"",
			"\x1\x11",
			"",
			"\x1\x12",
			"",
			"",
			""
		};

		/// <summary>
		/// C# runs static field initialisers in textual order before the static constructor body.
		/// That means these arrays are ready before DFA8_transition is filled in below.
		/// </summary>
		private static readonly short[] DFA8_eot = DFA.UnpackEncodedString(DFA8_eotS);
		private static readonly short[] DFA8_eof = DFA.UnpackEncodedString(DFA8_eofS);
		private static readonly char[] DFA8_min = DFA.UnpackEncodedStringToUnsignedChars(DFA8_minS);
		private static readonly char[] DFA8_max = DFA.UnpackEncodedStringToUnsignedChars(DFA8_maxS);
		private static readonly short[] DFA8_accept = DFA.UnpackEncodedString(DFA8_acceptS);
		private static readonly short[] DFA8_special = DFA.UnpackEncodedString(DFA8_specialS);
		private static readonly short[][] DFA8_transition;

		/// <summary>
		/// Each encoded row is unpacked into its own short array, giving one row per state. The
		/// number of rows is simply the number of strings in DFA8_transitionS.
		/// </summary>
		static DFA8()
		{
			int numStates = DFA8_transitionS.Length;
			DFA8_transition = new short[numStates][];
			for ( int i = 0; i < numStates; i++ )
			{
				DFA8_transition[i] = DFA.UnpackEncodedString(DFA8_transitionS[i]);
			}
		}

		/// <summary>
		/// Every instance points at the same static tables and never copies them. decisionNumber 8
		/// identifies this decision to the base DFA during prediction and in error reports.
		/// </summary>
		public DFA8( BaseRecognizer recognizer )
		{
			this.recognizer = recognizer;
			this.decisionNumber = 8;
			this.eot = DFA8_eot;
			this.eof = DFA8_eof;
			this.min = DFA8_min;
			this.max = DFA8_max;
			this.accept = DFA8_accept;
			this.special = DFA8_special;
			this.transition = DFA8_transition;
		}
	    /// <summary>
	    /// The text names the grammar rule and alternatives this DFA chooses between. These are the
	    /// definitionOrBlock alternatives that script() calls repeatedly after the header.
	    /// </summary>
	    override public string Description { get { return "279:1: definitionOrBlock : ( fieldDefinition[false] | guardDefinition | customEventDefinition | import_obj ->| function[true, ScriptObjectStateName.EmptyC, \"\"] | eventFunc[ScriptObjectStateName.EmptyC] | stateBlock | propertyBlock | groupBlock | structBlock );"; } }

		public override void Error(NoViableAltException nvae)
		{
		}
	}

	private partial class DFA13 : DFA
	{
		private const string DFA13_eotS =
			"\u0004\uffff";
		private const string DFA13_eofS =
			"";
		private const string DFA13_minS =
			"";
		private const string DFA13_maxS =
			"";
		private const string DFA13_acceptS =
			"";
		private const string DFA13_specialS =
			"\u0004\uffff}>";
		private static readonly string[] DFA13_transitionS = {
			"\x1\x1",
			"",
			"",
			""
		};

		private static readonly short[] DFA13_eot = DFA.UnpackEncodedString(DFA13_eotS);
		private static readonly short[] DFA13_eof = DFA.UnpackEncodedString(DFA13_eofS);
		private static readonly char[] DFA13_min = DFA.UnpackEncodedStringToUnsignedChars(DFA13_minS);
		private static readonly char[] DFA13_max = DFA.UnpackEncodedStringToUnsignedChars(DFA13_maxS);
		private static readonly short[] DFA13_accept = DFA.UnpackEncodedString(DFA13_acceptS);
		private static readonly short[] DFA13_special = DFA.UnpackEncodedString(DFA13_specialS);
		private static readonly short[][] DFA13_transition;

		/// <summary>
		/// Same layout as DFA8: one unpacked transition row for each encoded string, built once for
		/// the class.
		/// </summary>
		static DFA13()
		{
			int numStates = DFA13_transitionS.Length;
			DFA13_transition = new short[numStates][];
			for ( int i = 0; i < numStates; i++ )
			{
				DFA13_transition[i] = DFA.UnpackEncodedString(DFA13_transitionS[i]);
			}
		}

		/// <summary>
		/// The tables are shared exactly as in DFA8. Only decisionNumber 13 and the Description
		/// differ.
		/// </summary>
		public DFA13( BaseRecognizer recognizer )
		{
			this.recognizer = recognizer;
			this.decisionNumber = 13;
			this.eot = DFA13_eot;
			this.eof = DFA13_eof;
			this.min = DFA13_min;
			this.max = DFA13_max;
			this.accept = DFA13_accept;
			this.special = DFA13_special;
			this.transition = DFA13_transition;
		}
	    /// <summary>
	    /// This decision chooses whether an optional terminator followed by a doc string is present
	    /// at that point in the grammar.
	    /// </summary>
	    override public string Description { get { return "443:4: ( terminator DOCSTRING )?"; } }

		public override void Error(NoViableAltException nvae)
		{
		}
	}


	private partial class DFA15 : DFA
	{
		private const string DFA15_eotS =
			"\x22\uffff";
		private const string DFA15_eofS =
			"";
		private const string DFA15_minS =
			"";
		private const string DFA15_maxS =
			"";
		private const string DFA15_acceptS =
			"";
		private const string DFA15_specialS =
			"";
		private static readonly string[] DFA15_transitionS;

		private static readonly short[] DFA15_eot;
		private static readonly short[] DFA15_eof;
		private static readonly char[] DFA15_min;
		private static readonly char[] DFA15_max;
		private static readonly short[] DFA15_accept;
		private static readonly short[] DFA15_special;
		private static readonly short[][] DFA15_transition;
	}
}
}
