/*
 * Part of PapyrusTypeWalker, an ANTLR tree parser. It holds the walker's table of token display
 * names, the scope and return classes its rules use to pass values around, and the type rule. Each
 * *_scope class holds per-invocation attributes of one rule, which rules it invokes can read while
 * it runs. Each *_return class adds a rule's results to the Start node and output Tree inherited
 * from the AST return scope. The type rule reads a named or base type node, with or without a
 * following bracket pair, and builds a ScriptVariableType from it. It also emits a rewritten tree
 * in which a named type carries its resolved name, and it reports and recovers from errors rather
 * than throwing them.
 */
#pragma warning disable 168, 219
#pragma warning disable 162

namespace PCompiler {

	using System;
	using System.Collections.Generic;
	using Antlr.Runtime;
	using Antlr.Runtime.Tree;
	using IToken  = Antlr.Runtime.IToken;

	public partial class PapyrusTypeWalker : Antlr.Runtime.Tree.TreeParser
	{
	    /// <summary>
	    /// Display names for token types, in ANTLR's usual layout: entries 0 to 3 are the reserved
	    /// invalid, end-of-rule, DOWN and UP markers, and the rest follow alphabetically. Anything
	    /// that turns a token type number into a name reads this array by index, so it must keep
	    /// exactly the order of the token type constants. Inserting or removing one entry shifts
	    /// every name after it.
	    /// </summary>
	    internal static readonly string[] tokenNames = new string[] {
	        "<invalid>",
	        "<EOR>",
	        "<DOWN>",
	        "<UP>",
	        "ALPHA",
	        "AND",
	        "ARRAYADD",
	        "ARRAYCLEAR",
	        "ARRAYFIND",
	        "ARRAYFINDSTRUCT",
	        "ARRAYGET",
	        "ARRAYGETALLMATCHINGSTRUCTS",
	        "ARRAYINSERT",
	        "ARRAYREMOVE",
	        "ARRAYREMOVELAST",
	        "ARRAYRFIND",
	        "ARRAYRFINDSTRUCT",
	        "ARRAYSET",
	        "AS",
	        "AUTO",
	        "AUTOPROP",
	        "AUTOREADONLY",
	        "BASETYPE",
	        "BETAONLY",
	        "BLOCK",
	        "BOOL",
	        "CALL",
	        "CALLGLOBAL",
	        "CALLPARAMS",
	        "CALLPARENT",
	        "COLON",
	        "COMMA",
	        "COMMENT",
	        "CONST",
	        "CUSTOMEVENT",
	        "CUSTOMEVENTNAME",
	        "DEBUGONLY",
	        "DEPENDENTTYPE",
	        "DIGIT",
	        "DIVEQUALS",
	        "DIVIDE",
	        "DOCSTRING",
	        "DOT",
	        "DQUOTE",
	        "EAT_EOL",
	        "ELSE",
	        "ELSEIF",
	        "ELSETRYLOCKGUARD",
	        "ENDEVENT",
	        "ENDFUNCTION",
	        "ENDGROUP",
	        "ENDIF",
	        "ENDLOCKGUARD",
	        "ENDPROPERTY",
	        "ENDSTATE",
	        "ENDSTRUCT",
	        "ENDTRYLOCKGUARD",
	        "ENDWHILE",
	        "EOL",
	        "EQ",
	        "EQUALS",
	        "EVENT",
	        "EXTENDS",
	        "FADD",
	        "FDIVIDE",
	        "FLOAT",
	        "FMULTIPLY",
	        "FNEGATE",
	        "FSUBTRACT",
	        "FUNCTION",
	        "GLOBAL",
	        "GROUP",
	        "GT",
	        "GTE",
	        "GUARD",
	        "HEADER",
	        "HEX_DIGIT",
	        "IADD",
	        "ID",
	        "IDIVIDE",
	        "IF",
	        "IMPORT",
	        "IMULTIPLY",
	        "INEGATE",
	        "INTEGER",
	        "INTERNAL",
	        "IS",
	        "ISUBTRACT",
	        "LBRACE",
	        "LBRACKET",
	        "LENGTH",
	        "LOCKGUARD",
	        "LPAREN",
	        "LT",
	        "LTE",
	        "MINUS",
	        "MINUSEQUALS",
	        "MOD",
	        "MODEQUALS",
	        "MULT",
	        "MULTEQUALS",
	        "NATIVE",
	        "NE",
	        "NEW",
	        "NEWARRAY",
	        "NEWSTRUCT",
	        "NOCODEASSIGN",
	        "NONE",
	        "NOT",
	        "OBJECT",
	        "OR",
	        "PARAM",
	        "PAREXPR",
	        "PLUS",
	        "PLUSEQUALS",
	        "PRIVATE",
	        "PROPERTY",
	        "PROPFUNC",
	        "PROPGET",
	        "PROPSET",
	        "PROTECTED",
	        "PROTECTSFUNCTIONLOGIC",
	        "RBRACE",
	        "RBRACKET",
	        "REMOTEEVENT",
	        "REQUIRESGUARD",
	        "RETURN",
	        "RPAREN",
	        "SCRIPTEVENTNAME",
	        "SCRIPTNAME",
	        "SELFONLY",
	        "STATE",
	        "STRCAT",
	        "STRING",
	        "STRUCT",
	        "STRUCTGET",
	        "STRUCTSET",
	        "STRUCTVARNAME",
	        "TRYLOCKGUARD",
	        "UNARY_MINUS",
	        "USER_FLAGS",
	        "VAR",
	        "VOID",
	        "WHILE",
	        "WS",
	        "WS_CHAR"
	    };
		/// <summary>
		/// Per-invocation attributes of the function rule. Like every scope class in this file, its
		/// constructor ignores the walker argument, so each field stays null, false or zero until a
		/// rule assigns it.
		/// </summary>
		protected sealed class function_scope 
		{
			public ScriptObjectStateName stateName;
			public string propertyName;
			public ScriptFunctionType pfunctionType;

			public function_scope(PapyrusTypeWalker grammar)
			{
			}
		}

		/// <summary>
		/// Result of the function rule: the function name it produced, alongside the inherited
		/// Start and Tree.
		/// </summary>
		private sealed class function_return : Antlr.Runtime.Tree.AstTreeRuleReturnScope<Antlr.Runtime.Tree.CommonTree, Antlr.Runtime.Tree.CommonTree>
		{

			public ScriptFunctionName Name;

			public function_return(PapyrusTypeWalker grammar)
			{
			}
		}

		protected sealed class functionHeader_scope 
		{
			/// <summary>
			/// Kept as a whole token rather than its text, so the token's line and position stay
			/// reachable as well as its text.
			/// </summary>
			public Antlr.Runtime.IToken IDToken;

			public functionHeader_scope(PapyrusTypeWalker grammar)
			{
			}
		}

		/// <summary>
		/// Result of functionHeader: the header's function name.
		/// </summary>
		private sealed class functionHeader_return : Antlr.Runtime.Tree.AstTreeRuleReturnScope<Antlr.Runtime.Tree.CommonTree, Antlr.Runtime.Tree.CommonTree>
		{

			public ScriptFunctionName FuncName;

			public functionHeader_return(PapyrusTypeWalker grammar)
			{
			}
		}

		/// <summary>
		/// Event counterpart of function_scope. It has the same state name and function type
		/// fields, plus the event's name and a remoteEvent flag that starts false for each event.
		/// </summary>
		protected sealed class eventFunc_scope 
		{
			public bool remoteEvent;
			public ScriptObjectStateName stateName;
			public ScriptFunctionName eventName;
			public ScriptFunctionType pfunctionType;

			public eventFunc_scope(PapyrusTypeWalker grammar)
			{
			}
		}

		/// <summary>
		/// Holds one flag for the property block being walked; as a scope field it starts false for
		/// every new block.
		/// </summary>
		protected sealed class propertyBlock_scope 
		{
			public bool func0IsGet;

			public propertyBlock_scope(PapyrusTypeWalker grammar)
			{
			}
		}

		/// <summary>
		/// Result of propertyHeader: the property name as a plain string.
		/// </summary>
		private sealed class propertyHeader_return : Antlr.Runtime.Tree.AstTreeRuleReturnScope<Antlr.Runtime.Tree.CommonTree, Antlr.Runtime.Tree.CommonTree>
		{

			public string Name;

			public propertyHeader_return(PapyrusTypeWalker grammar)
			{
			}
		}

		/// <summary>
		/// Result of propertyFunc: a single flag, false unless the rule sets it.
		/// </summary>
		private sealed class propertyFunc_return : Antlr.Runtime.Tree.AstTreeRuleReturnScope<Antlr.Runtime.Tree.CommonTree, Antlr.Runtime.Tree.CommonTree>
		{

			public bool IsGet;

			public propertyFunc_return(PapyrusTypeWalker grammar)
			{
			}
		}

		/// <summary>
		/// Result of structHeader: the struct name as a plain string.
		/// </summary>
		private sealed class structHeader_return : Antlr.Runtime.Tree.AstTreeRuleReturnScope<Antlr.Runtime.Tree.CommonTree, Antlr.Runtime.Tree.CommonTree>
		{

			public string sName;

			public structHeader_return(PapyrusTypeWalker grammar)
			{
			}
		}

		/// <summary>
		/// State for one code block: a name-to-ScriptVariableType dictionary, the function type,
		/// the current ScriptScope and an int counter. The dictionary is null until a rule creates
		/// it, and the counter starts at 0 for each new block.
		/// </summary>
		protected sealed class codeBlock_scope 
		{
			public Dictionary<string, ScriptVariableType> ptempVars;
			public ScriptFunctionType pfunctionType;
			public ScriptScope pcurrentScope;
			public int inextScopeChild;

			public codeBlock_scope(PapyrusTypeWalker grammar)
			{
			}
		}

		protected sealed class statement_scope 
		{
			/// <summary>
			/// Holds one expression subtree for the statement being walked; null until set.
			/// </summary>
			public CommonTree pvalueExpressionTree;

			public statement_scope(PapyrusTypeWalker grammar)
			{
			}
		}

		/// <summary>
		/// Holds the initial value subtree of a local definition; stays null when nothing assigns
		/// it.
		/// </summary>
		protected sealed class localDefinition_scope 
		{
			public CommonTree initialValueTree;

			public localDefinition_scope(PapyrusTypeWalker grammar)
			{
			}
		}

		/// <summary>
		/// Target of an assignment: the variable token, an optional index expression tree and a
		/// struct flag.
		/// </summary>
		protected sealed class l_value_scope 
		{
			public IToken pvarToken;
			public CommonTree pindexExpressionTree;
			public bool bisStruct;

			public l_value_scope(PapyrusTypeWalker grammar)
			{
			}
		}

		/// <summary>
		/// Result of l_value: the target's type and variable name.
		/// </summary>
		private sealed class l_value_return : Antlr.Runtime.Tree.AstTreeRuleReturnScope<Antlr.Runtime.Tree.CommonTree, Antlr.Runtime.Tree.CommonTree>
		{

			public ScriptVariableType pVarType;
			public string sVarName;

			public l_value_return(PapyrusTypeWalker grammar)
			{
			}
		}

		/// <summary>
		/// Same fields as l_value_scope, plus property and local auto-property flags, all false at
		/// the start of each invocation.
		/// </summary>
		protected sealed class basic_l_value_scope 
		{
			public bool bisStruct;
			public bool bisProperty;
			public bool bisLocalAutoProperty;
			public IToken pvarToken;
			public CommonTree pindexExpressionTree;

			public basic_l_value_scope(PapyrusTypeWalker grammar)
			{
			}
		}

		/// <summary>
		/// Result of basic_l_value: the type and variable name it found.
		/// </summary>
		private sealed class basic_l_value_return : Antlr.Runtime.Tree.AstTreeRuleReturnScope<Antlr.Runtime.Tree.CommonTree, Antlr.Runtime.Tree.CommonTree>
		{

			public ScriptVariableType pType;
			public string sVarName;

			public basic_l_value_return(PapyrusTypeWalker grammar)
			{
			}
		}

		/// <summary>
		/// This result has the same three fields as every expression-level result from here through
		/// func_or_id_return: a type, a variable name and a token.
		/// </summary>
		private sealed class expression_return : Antlr.Runtime.Tree.AstTreeRuleReturnScope<Antlr.Runtime.Tree.CommonTree, Antlr.Runtime.Tree.CommonTree>
		{

			public ScriptVariableType pType;
			public string sVarName;
			public IToken pVarToken;

			public expression_return(PapyrusTypeWalker grammar)
			{
			}
		}

		private sealed class and_expression_return : Antlr.Runtime.Tree.AstTreeRuleReturnScope<Antlr.Runtime.Tree.CommonTree, Antlr.Runtime.Tree.CommonTree>
		{

			public ScriptVariableType pType;
			public string sVarName;
			public IToken pVarToken;

			public and_expression_return(PapyrusTypeWalker grammar)
			{
			}
		}

		/// <summary>
		/// The two operand subtrees of a boolean expression.
		/// </summary>
		protected sealed class bool_expression_scope 
		{
			public CommonTree paTree;
			public CommonTree pbTree;

			public bool_expression_scope(PapyrusTypeWalker grammar)
			{
			}
		}

		private sealed class bool_expression_return : Antlr.Runtime.Tree.AstTreeRuleReturnScope<Antlr.Runtime.Tree.CommonTree, Antlr.Runtime.Tree.CommonTree>
		{

			public ScriptVariableType pType;
			public string sVarName;
			public IToken pVarToken;

			public bool_expression_return(PapyrusTypeWalker grammar)
			{
			}
		}

		/// <summary>
		/// Operand subtrees of an addition, plus two flags that start false for each invocation:
		/// integer arithmetic and string concatenation.
		/// </summary>
		protected sealed class add_expression_scope 
		{
			public bool bisInt;
			public bool bisConcat;
			public CommonTree paTree;
			public CommonTree pbTree;

			public add_expression_scope(PapyrusTypeWalker grammar)
			{
			}
		}

		private sealed class add_expression_return : Antlr.Runtime.Tree.AstTreeRuleReturnScope<Antlr.Runtime.Tree.CommonTree, Antlr.Runtime.Tree.CommonTree>
		{

			public ScriptVariableType pType;
			public string sVarName;
			public IToken pVarToken;

			public add_expression_return(PapyrusTypeWalker grammar)
			{
			}
		}

		/// <summary>
		/// Operand subtrees of a multiplication, plus an integer flag that starts false.
		/// </summary>
		protected sealed class mult_expression_scope 
		{
			public bool bisInt;
			public CommonTree paTree;
			public CommonTree pbTree;

			public mult_expression_scope(PapyrusTypeWalker grammar)
			{
			}
		}

		private sealed class mult_expression_return : Antlr.Runtime.Tree.AstTreeRuleReturnScope<Antlr.Runtime.Tree.CommonTree, Antlr.Runtime.Tree.CommonTree>
		{

			public ScriptVariableType pType;
			public string sVarName;
			public IToken pVarToken;

			public mult_expression_return(PapyrusTypeWalker grammar)
			{
			}
		}

		/// <summary>
		/// A single flag for the unary expression being walked, false until set.
		/// </summary>
		protected sealed class unary_expression_scope 
		{
			public bool bisInt;

			public unary_expression_scope(PapyrusTypeWalker grammar)
			{
			}
		}

		private sealed class unary_expression_return : Antlr.Runtime.Tree.AstTreeRuleReturnScope<Antlr.Runtime.Tree.CommonTree, Antlr.Runtime.Tree.CommonTree>
		{

			public ScriptVariableType pType;
			public string sVarName;
			public IToken pVarToken;

			public unary_expression_return(PapyrusTypeWalker grammar)
			{
			}
		}

		/// <summary>
		/// Result of cast_atom, shaped like the other expression results.
		/// </summary>
		private sealed class cast_atom_return : Antlr.Runtime.Tree.AstTreeRuleReturnScope<Antlr.Runtime.Tree.CommonTree, Antlr.Runtime.Tree.CommonTree>
		{

			public ScriptVariableType pType;
			public string sVarName;
			public IToken pVarToken;

			public cast_atom_return(PapyrusTypeWalker grammar)
			{
			}
		}

		/// <summary>
		/// Result of dot_atom, shaped like the other expression results.
		/// </summary>
		private sealed class dot_atom_return : Antlr.Runtime.Tree.AstTreeRuleReturnScope<Antlr.Runtime.Tree.CommonTree, Antlr.Runtime.Tree.CommonTree>
		{

			public ScriptVariableType pType;
			public string sVarName;
			public IToken pVarToken;

			public dot_atom_return(PapyrusTypeWalker grammar)
			{
			}
		}

		/// <summary>
		/// Index expression subtree for an array access; null until set.
		/// </summary>
		protected sealed class array_atom_scope 
		{
			public CommonTree pindexExpressionTree;

			public array_atom_scope(PapyrusTypeWalker grammar)
			{
			}
		}

		private sealed class array_atom_return : Antlr.Runtime.Tree.AstTreeRuleReturnScope<Antlr.Runtime.Tree.CommonTree, Antlr.Runtime.Tree.CommonTree>
		{

			public ScriptVariableType pType;
			public string sVarName;
			public IToken pVarToken;

			public array_atom_return(PapyrusTypeWalker grammar)
			{
			}
		}

		private sealed class atom_return : Antlr.Runtime.Tree.AstTreeRuleReturnScope<Antlr.Runtime.Tree.CommonTree, Antlr.Runtime.Tree.CommonTree>
		{

			public ScriptVariableType pType;
			public string sVarName;
			public IToken pVarToken;

			public atom_return(PapyrusTypeWalker grammar)
			{
			}
		}

		/// <summary>
		/// Index expression subtree, as in array_atom_scope.
		/// </summary>
		protected sealed class array_func_or_id_scope 
		{
			public CommonTree pindexExpressionTree;

			public array_func_or_id_scope(PapyrusTypeWalker grammar)
			{
			}
		}

		private sealed class array_func_or_id_return : Antlr.Runtime.Tree.AstTreeRuleReturnScope<Antlr.Runtime.Tree.CommonTree, Antlr.Runtime.Tree.CommonTree>
		{

			public ScriptVariableType pType;
			public string sVarName;
			public IToken pVarToken;

			public array_func_or_id_return(PapyrusTypeWalker grammar)
			{
			}
		}

		/// <summary>
		/// Same three flags as basic_l_value_scope, each starting false for each invocation.
		/// </summary>
		protected sealed class func_or_id_scope 
		{
			public bool bisStruct;
			public bool bisProperty;
			public bool bisLocalAutoProperty;

			public func_or_id_scope(PapyrusTypeWalker grammar)
			{
			}
		}

		private sealed class func_or_id_return : Antlr.Runtime.Tree.AstTreeRuleReturnScope<Antlr.Runtime.Tree.CommonTree, Antlr.Runtime.Tree.CommonTree>
		{

			public ScriptVariableType pType;
			public string sVarName;
			public IToken pVarToken;

			public func_or_id_return(PapyrusTypeWalker grammar)
			{
			}
		}

		/// <summary>
		/// The returned expression subtree of a return statement; stays null when nothing assigns
		/// it.
		/// </summary>
		protected sealed class return_stat_scope 
		{
			public CommonTree pexpressionTree;

			public return_stat_scope(PapyrusTypeWalker grammar)
			{
			}
		}

		/// <summary>
		/// Child ScriptScope of a lock block.
		/// </summary>
		protected sealed class lockBlock_scope 
		{
			public ScriptScope childScope;

			public lockBlock_scope(PapyrusTypeWalker grammar)
			{
			}
		}

		/// <summary>
		/// Child ScriptScope of a try-lock block, plus the name of its result variable.
		/// </summary>
		protected sealed class tryLockBlock_scope 
		{
			public ScriptScope childScope;
			public string resultVarName;

			public tryLockBlock_scope(PapyrusTypeWalker grammar)
			{
			}
		}

		/// <summary>
		/// Same two fields as tryLockBlock_scope, used for the else-try-lock form.
		/// </summary>
		protected sealed class elseTryLockBlock_scope 
		{
			public ScriptScope childScope;
			public string resultVarName;

			public elseTryLockBlock_scope(PapyrusTypeWalker grammar)
			{
			}
		}

		/// <summary>
		/// The if, elseif, else and while scopes below each hold only the child ScriptScope of
		/// their block.
		/// </summary>
		protected sealed class ifBlock_scope 
		{
			public ScriptScope pchildScope;

			public ifBlock_scope(PapyrusTypeWalker grammar)
			{
			}
		}

		protected sealed class elseIfBlock_scope 
		{
			public ScriptScope pchildScope;

			public elseIfBlock_scope(PapyrusTypeWalker grammar)
			{
			}
		}

		protected sealed class elseBlock_scope 
		{
			public ScriptScope pchildScope;

			public elseBlock_scope(PapyrusTypeWalker grammar)
			{
			}
		}

		protected sealed class whileBlock_scope 
		{
			public ScriptScope pchildScope;

			public whileBlock_scope(PapyrusTypeWalker grammar)
			{
			}
		}

		/// <summary>
		/// Argument data for one call: five lists, the isGlobal and isArray flags, and the actual
		/// return type. The constructor creates none of the lists, so each is null until the rule
		/// assigns it.
		/// </summary>
		protected sealed class function_call_scope 
		{
			public List<string> ptargetParamNames;
			public List<ScriptVariableType> pparamTypes;
			public List<string> pparamVarNames;
			public List<IToken> pparamTokens;
			public List<CommonTree> pparamExpressions;
			public bool isGlobal;
			public bool isArray;
			public ScriptVariableType pactualReturnType;

			public function_call_scope(PapyrusTypeWalker grammar)
			{
			}
		}

		/// <summary>
		/// This result spells its name field VarName, not sVarName as the expression results do.
		/// Code that copies between them has to use each spelling.
		/// </summary>
		private sealed class function_call_return : Antlr.Runtime.Tree.AstTreeRuleReturnScope<Antlr.Runtime.Tree.CommonTree, Antlr.Runtime.Tree.CommonTree>
		{

			public ScriptVariableType pType;
			public string VarName;
			public IToken pVarToken;

			public function_call_return(PapyrusTypeWalker grammar)
			{
			}
		}

		/// <summary>
		/// Constant and number results carry only a type and a token, with no variable name.
		/// </summary>
		private sealed class constant_return : Antlr.Runtime.Tree.AstTreeRuleReturnScope<Antlr.Runtime.Tree.CommonTree, Antlr.Runtime.Tree.CommonTree>
		{

			public ScriptVariableType pType;
			public IToken pVarToken;

			public constant_return(PapyrusTypeWalker grammar)
			{
			}
		}

		private sealed class number_return : Antlr.Runtime.Tree.AstTreeRuleReturnScope<Antlr.Runtime.Tree.CommonTree, Antlr.Runtime.Tree.CommonTree>
		{

			public ScriptVariableType pType;
			public IToken pVarToken;

			public number_return(PapyrusTypeWalker grammar)
			{
			}
		}

		/// <summary>
		/// Result of the type rule: only the computed ScriptVariableType.
		/// </summary>
		private sealed class type_return : Antlr.Runtime.Tree.AstTreeRuleReturnScope<Antlr.Runtime.Tree.CommonTree, Antlr.Runtime.Tree.CommonTree>
		{

			public ScriptVariableType pType;

			public type_return(PapyrusTypeWalker grammar)
			{
			}
		}

		// $ANTLR start "type"
		// type returns [ScriptVariableType pType] : ( ID -> ID[$i.Token, typeString] | ID LBRACKET RBRACKET -> ID[$s.Token, typeString] LBRACKET RBRACKET | BASETYPE -> BASETYPE | BASETYPE LBRACKET RBRACKET -> BASETYPE LBRACKET RBRACKET );
		[GrammarRule("type")]
		private PapyrusTypeWalker.type_return type()
		{
		    // Start is set before anything is matched, so even a failed match returns an object
		    // marking where the type began.
		    PapyrusTypeWalker.type_return retval = new PapyrusTypeWalker.type_return(this);
		    retval.Start = (CommonTree)input.LT(1);
		
		    // root_0 is the rule's output tree, and _last tracks the most recently consumed input
		    // node.
		    CommonTree root_0 = null;
		    CommonTree _last = null;

		    // Labels for matched input nodes; i and s hold the ID in alternatives 1 and 2.
		    CommonTree i = null;
		    CommonTree s = null;
		    CommonTree LBRACKET1 = null;
		    CommonTree RBRACKET2 = null;
		    CommonTree BASETYPE3 = null;
		    CommonTree BASETYPE4 = null;
		    CommonTree LBRACKET5 = null;
		    CommonTree RBRACKET6 = null;

		    // Copies of input nodes that alternatives 3 and 4 place straight into the output.
		    CommonTree BASETYPE3_tree=null;
		    CommonTree BASETYPE4_tree=null;
		    CommonTree LBRACKET5_tree=null;
		    CommonTree RBRACKET6_tree=null;
		    // These streams collect matched nodes for the rewrites in alternatives 1 and 2;
		    // alternatives 3 and 4 copy nodes directly instead.
		    RewriteRuleNodeStream stream_ID = new RewriteRuleNodeStream(adaptor, "token ID");
		    RewriteRuleNodeStream stream_LBRACKET = new RewriteRuleNodeStream(adaptor, "token LBRACKET");
		    RewriteRuleNodeStream stream_RBRACKET = new RewriteRuleNodeStream(adaptor, "token RBRACKET");
		
		    try 
		    {
		    	// Preset to 4, but every branch below either assigns an alternative or throws, so
		    	// the preset never decides anything.
		    	int alt2 = 4;
		    	try 
		    	{
		    	    // The choice uses two nodes of lookahead: the first tells a named type from a
		    	    // base type, and the second tells whether brackets follow.
		    	    int LA2_0 = input.LA(1);

		    	    if ( (LA2_0 == ID) )
		    	    {
		    	        int LA2_1 = input.LA(2);

		    	        // ID followed directly by LBRACKET is an array of a named type.
		    	        if ( (LA2_1 == LBRACKET) )
		    	        {
		    	            alt2 = 2;
		    	        }
		    	        else if ( (LA2_1 == UP || LA2_1 == AND || LA2_1 == ARRAYGET || (LA2_1 >= ARRAYSET && LA2_1 <= AS) || (LA2_1 >= BOOL && LA2_1 <= CALL) || LA2_1 == DIVIDE || LA2_1 == DOT || LA2_1 == EQ || LA2_1 == FLOAT || (LA2_1 >= GT && LA2_1 <= GTE) || LA2_1 == ID || LA2_1 == INTEGER || LA2_1 == IS || LA2_1 == LENGTH || (LA2_1 >= LT && LA2_1 <= MINUS) || LA2_1 == MOD || LA2_1 == MULT || LA2_1 == NE || (LA2_1 >= NEWARRAY && LA2_1 <= NEWSTRUCT) || (LA2_1 >= NONE && LA2_1 <= NOT) || LA2_1 == OR || (LA2_1 >= PAREXPR && LA2_1 <= PLUS) || LA2_1 == STRING || LA2_1 == UNARY_MINUS) )
		    	        {
		    	            // Every other token in that check can follow a finished type node: UP
		    	            // closes the parent's child list, and the rest start a following
		    	            // sibling such as a name or an expression. A token type missing from
		    	            // the list makes a well-formed tree fail here. A new node kind that
		    	            // can follow a type must be added to this check and to the matching
		    	            // one in the BASETYPE branch.
		    	            alt2 = 1;
		    	        }
		    	        else 
		    	        {
		    	            // Decision 60, state 1, raised at lookahead depth 2: the ID is
		    	            // followed by something that cannot follow a type.
		    	            NoViableAltException nvae_d2s1 =
		    	                new NoViableAltException("", 60, 1, input, 2);

		    	            throw nvae_d2s1;
		    	        }
		    	    }
		    	    else if ( (LA2_0 == BASETYPE) )
		    	    {
		    	        // Same test as for ID, but here the plain case is checked first;
		    	        // alternative 3 is the plain base type and 4 the base type array.
		    	        int LA2_2 = input.LA(2);

		    	        if ( (LA2_2 == UP || LA2_2 == AND || LA2_2 == ARRAYGET || (LA2_2 >= ARRAYSET && LA2_2 <= AS) || (LA2_2 >= BOOL && LA2_2 <= CALL) || LA2_2 == DIVIDE || LA2_2 == DOT || LA2_2 == EQ || LA2_2 == FLOAT || (LA2_2 >= GT && LA2_2 <= GTE) || LA2_2 == ID || LA2_2 == INTEGER || LA2_2 == IS || LA2_2 == LENGTH || (LA2_2 >= LT && LA2_2 <= MINUS) || LA2_2 == MOD || LA2_2 == MULT || LA2_2 == NE || (LA2_2 >= NEWARRAY && LA2_2 <= NEWSTRUCT) || (LA2_2 >= NONE && LA2_2 <= NOT) || LA2_2 == OR || (LA2_2 >= PAREXPR && LA2_2 <= PLUS) || LA2_2 == STRING || LA2_2 == UNARY_MINUS) )
		    	        {
		    	            alt2 = 3;
		    	        }
		    	        else if ( (LA2_2 == LBRACKET) )
		    	        {
		    	            alt2 = 4;
		    	        }
		    	        else 
		    	        {
		    	            NoViableAltException nvae_d2s2 =
		    	                new NoViableAltException("", 60, 2, input, 2);

		    	            throw nvae_d2s2;
		    	        }
		    	    }
		    	    else 
		    	    {
		    	        // State 0 at depth 1: the node is neither ID nor BASETYPE, so no form of
		    	        // type applies.
		    	        NoViableAltException nvae_d2s0 =
		    	            new NoViableAltException("", 60, 0, input, 1);

		    	        throw nvae_d2s0;
		    	    }
		    	}
		    	finally 
		    	{
		    	}
		    	switch (alt2) 
		    	{
		    	    case 1 :
		    	        // ID
		    	        {
		    	        	_last = (CommonTree)input.LT(1);
		    	        	// Match consumes the node only if its type is ID and raises a
		    	        	// RecognitionException otherwise, which the catch below handles.
		    	        	i = (CommonTree)Match(input, ID, Follow._ID_in_type3435); 
		    	        	stream_ID.Add(i);

		    	        	{
		    	        	   
		    	        	    // Only named types pass through DisambiguateType, which gets the
		    	        	    // token as well as its text. Base types in alternatives 3 and 4
		    	        	    // skip this step.
		    	        	    var typeString = DisambiguateType(((CommonTree)i).Text, i.Token);
		    	        	    retval.pType = new ScriptVariableType(typeString);
		    	        	    
		    	        	}


		    	        	// AST REWRITE
		    	        	// elements:          ID
		    	        	// token labels:      
		    	        	// rule labels:       retval
		    	        	// token list labels: 
		    	        	// rule list labels:  
		    	        	// wildcard labels: 
		    	        	{
		    	        	retval.Tree = root_0;
		    	        	RewriteRuleSubtreeStream stream_retval = new RewriteRuleSubtreeStream(adaptor, "rule retval", retval!=null ? retval.Tree : null);

		    	        	root_0 = (CommonTree)adaptor.Nil();
		    	        	// -> ID[$i.Token, typeString]
		    	        	{
		    	        	    // The rewrite discards the matched ID node and creates a new ID
		    	        	    // node on i's token, with its text set to the built type's
		    	        	    // VarType. Later walks therefore see the resolved name instead of
		    	        	    // the source spelling. Because the nil root ends with exactly one
		    	        	    // child, RulePostProcessing later returns that child as the whole
		    	        	    // tree.
		    	        	    adaptor.AddChild(root_0, (CommonTree)adaptor.Create(ID, i.Token, retval.pType.VarType));
		    	        	}

		    	        	retval.Tree = root_0;
		    	        	}
		    	        }
		    	        break;
		    	    case 2 :
		    	        // ID LBRACKET RBRACKET
		    	        {
		    	        	_last = (CommonTree)input.LT(1);
		    	        	s = (CommonTree)Match(input, ID, Follow._ID_in_type3454); 
		    	        	stream_ID.Add(s);

		    	        	_last = (CommonTree)input.LT(1);
		    	        	LBRACKET1 = (CommonTree)Match(input, LBRACKET, Follow._LBRACKET_in_type3456); 
		    	        	stream_LBRACKET.Add(LBRACKET1);

		    	        	_last = (CommonTree)input.LT(1);
		    	        	// Lookahead only checked the first two nodes, so this RBRACKET match
		    	        	// is the one step in this alternative that can still fail on malformed
		    	        	// input.
		    	        	RBRACKET2 = (CommonTree)Match(input, RBRACKET, Follow._RBRACKET_in_type3458); 
		    	        	stream_RBRACKET.Add(RBRACKET2);

		    	        	{
		    	        	    
		    	        	    var typeString2 = DisambiguateType(((CommonTree)s).Text, s.Token);
		    	        	    // For example, if DisambiguateType returns "Foo", the type is
		    	        	    // built from "Foo[]".
		    	        	    retval.pType = new ScriptVariableType(typeString2 + "[]");
		    	        	    
		    	        	}


		    	        	// AST REWRITE
		    	        	// elements:          LBRACKET, RBRACKET, ID
		    	        	// token labels:      
		    	        	// rule labels:       retval
		    	        	// token list labels: 
		    	        	// rule list labels:  
		    	        	// wildcard labels: 
		    	        	{
		    	        	retval.Tree = root_0;
		    	        	RewriteRuleSubtreeStream stream_retval = new RewriteRuleSubtreeStream(adaptor, "rule retval", retval!=null ? retval.Tree : null);

		    	        	root_0 = (CommonTree)adaptor.Nil();
		    	        	// -> ID[$s.Token, typeString] LBRACKET RBRACKET
		    	        	{
		    	        	    // The new ID node carries the array's element type, not the full
		    	        	    // array name, and the brackets stay separate siblings. The output
		    	        	    // is a flat three-node sequence under the nil root, the same shape
		    	        	    // as the input.
		    	        	    adaptor.AddChild(root_0, (CommonTree)adaptor.Create(ID, s.Token, retval.pType.ArrayElementType));
		    	        	    adaptor.AddChild(root_0, stream_LBRACKET.NextNode());
		    	        	    adaptor.AddChild(root_0, stream_RBRACKET.NextNode());

		    	        	}

		    	        	retval.Tree = root_0;
		    	        	}
		    	        }
		    	        break;
		    	    case 3 :
		    	        // BASETYPE
		    	        {
		    	        	// The base type forms build their output directly: each matched node
		    	        	// is copied with DupNode, which copies the node without its children,
		    	        	// and added under the nil root unchanged.
		    	        	root_0 = (CommonTree)adaptor.Nil();

		    	        	_last = (CommonTree)input.LT(1);
		    	        	BASETYPE3 = (CommonTree)Match(input, BASETYPE, Follow._BASETYPE_in_type3481);
		    	        	{BASETYPE3_tree = (CommonTree)adaptor.DupNode(BASETYPE3);


		    	        	adaptor.AddChild(root_0, BASETYPE3_tree);
		    	        	}
		    	        	{
		    	        	    // A base type keeps its token text exactly as written, without
		    	        	    // disambiguation.
		    	        	    retval.pType = new ScriptVariableType(((CommonTree)BASETYPE3).Text);
		    	        	}

		    	        }
		    	        break;
		    	    case 4 :
		    	        // BASETYPE LBRACKET RBRACKET
		    	        {
		    	        	root_0 = (CommonTree)adaptor.Nil();

		    	        	_last = (CommonTree)input.LT(1);
		    	        	BASETYPE4 = (CommonTree)Match(input, BASETYPE, Follow._BASETYPE_in_type3492);
		    	        	{BASETYPE4_tree = (CommonTree)adaptor.DupNode(BASETYPE4);


		    	        	adaptor.AddChild(root_0, BASETYPE4_tree);
		    	        	}
		    	        	_last = (CommonTree)input.LT(1);
		    	        	LBRACKET5 = (CommonTree)Match(input, LBRACKET, Follow._LBRACKET_in_type3494);
		    	        	{LBRACKET5_tree = (CommonTree)adaptor.DupNode(LBRACKET5);


		    	        	adaptor.AddChild(root_0, LBRACKET5_tree);
		    	        	}
		    	        	_last = (CommonTree)input.LT(1);
		    	        	RBRACKET6 = (CommonTree)Match(input, RBRACKET, Follow._RBRACKET_in_type3496);
		    	        	{RBRACKET6_tree = (CommonTree)adaptor.DupNode(RBRACKET6);


		    	        	adaptor.AddChild(root_0, RBRACKET6_tree);
		    	        	}
		    	        	{
		    	        	    // For example, a BASETYPE whose text is "int" gives a type built
		    	        	    // from "int[]".
		    	        	    retval.pType = new ScriptVariableType(((CommonTree)BASETYPE4).Text + "[]");
		    	        	}

		    	        }
		    	        break;

		    	}
		    	// RulePostProcessing collapses a nil root holding a single child into that child
		    	// (alternatives 1 and 3). A nil root with three children stays a flat list
		    	// (alternatives 2 and 4).
		    	retval.Tree = (CommonTree)adaptor.RulePostProcessing(root_0);

		    }
		    catch (RecognitionException re) 
		    {
		        // Errors are reported and recovered from here instead of propagating, so callers
		        // always get retval back. After a failure, Tree is not set by this method, and
		        // pType keeps its default if the failure came before it was assigned.
		        ReportError(re);
		        Recover(input,re);
		    }
		    finally 
		    {
		    }
		    return retval;
		}
		// $ANTLR end "type"
	}
}
