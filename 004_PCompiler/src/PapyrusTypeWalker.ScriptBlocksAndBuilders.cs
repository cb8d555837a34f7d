/*
 * The type walker's missing pieces: its constructor and rule stacks, the error event, the temp
 * variable pool, the start rule script with header, the if and try-lock rules, and the checks
 * and tree builders for array elements, new arrays, new structs and calls.
 */
namespace PCompiler
{
using System;
using System.Collections.Generic;
using Antlr.Runtime;
using Antlr.Runtime.Misc;
using Antlr.Runtime.Tree;

public partial class PapyrusTypeWalker
{
	/// <summary>
	/// Only the tree adaptor and two rule stacks are set up here; every other rule stack is built
	/// by its field initializer. The adaptor is what duplicates input nodes and assembles each
	/// rule's output tree.
	/// </summary>
	public PapyrusTypeWalker(ITreeNodeStream input)
		: base(input, new RecognizerSharedState())
	{
		adaptor = new CommonTreeAdaptor();
		codeBlock_stack = new ListStack<codeBlock_scope>();
		l_value_stack = new ListStack<l_value_scope>();
	}

	/// <summary>
	/// Each rule that owns a scope pushes a fresh scope object on entry and pops it in a finally
	/// block, so Peek() always gives the innermost active rule's state, even after a recognition
	/// error.
	/// </summary>
	protected readonly ListStack<function_scope> function_stack = new ListStack<function_scope>();
	protected readonly ListStack<functionHeader_scope> functionHeader_stack = new ListStack<functionHeader_scope>();
	protected readonly ListStack<eventFunc_scope> eventFunc_stack = new ListStack<eventFunc_scope>();
	protected readonly ListStack<propertyBlock_scope> propertyBlock_stack = new ListStack<propertyBlock_scope>();
	protected readonly ListStack<statement_scope> statement_stack = new ListStack<statement_scope>();
	protected readonly ListStack<localDefinition_scope> localDefinition_stack = new ListStack<localDefinition_scope>();
	protected readonly ListStack<basic_l_value_scope> basic_l_value_stack = new ListStack<basic_l_value_scope>();
	protected readonly ListStack<bool_expression_scope> bool_expression_stack = new ListStack<bool_expression_scope>();
	protected readonly ListStack<add_expression_scope> add_expression_stack = new ListStack<add_expression_scope>();
	protected readonly ListStack<mult_expression_scope> mult_expression_stack = new ListStack<mult_expression_scope>();
	protected readonly ListStack<unary_expression_scope> unary_expression_stack = new ListStack<unary_expression_scope>();
	protected readonly ListStack<array_atom_scope> array_atom_stack = new ListStack<array_atom_scope>();
	protected readonly ListStack<array_func_or_id_scope> array_func_or_id_stack = new ListStack<array_func_or_id_scope>();
	protected readonly ListStack<func_or_id_scope> func_or_id_stack = new ListStack<func_or_id_scope>();
	protected readonly ListStack<return_stat_scope> return_stat_stack = new ListStack<return_stat_scope>();
	protected readonly ListStack<lockBlock_scope> lockBlock_stack = new ListStack<lockBlock_scope>();
	protected readonly ListStack<tryLockBlock_scope> tryLockBlock_stack = new ListStack<tryLockBlock_scope>();
	protected readonly ListStack<elseTryLockBlock_scope> elseTryLockBlock_stack = new ListStack<elseTryLockBlock_scope>();
	protected readonly ListStack<ifBlock_scope> ifBlock_stack = new ListStack<ifBlock_scope>();
	protected readonly ListStack<elseIfBlock_scope> elseIfBlock_stack = new ListStack<elseIfBlock_scope>();
	protected readonly ListStack<elseBlock_scope> elseBlock_stack = new ListStack<elseBlock_scope>();
	protected readonly ListStack<whileBlock_scope> whileBlock_stack = new ListStack<whileBlock_scope>();
	protected readonly ListStack<function_call_scope> function_call_stack = new ListStack<function_call_scope>();

	// Released temp variable names by type, handed out again before new ones are made.
	private readonly Dictionary<string, List<string>> pUnusedTempVarsByType = new Dictionary<string, List<string>>();
	// The ID token of each function defined in the empty state, for guard errors.
	private readonly Dictionary<ScriptFunctionName, IToken> EmptyStateFunctionIDTokens = new Dictionary<ScriptFunctionName, IToken>();
	// No decision of this walker backtracks.
	private static readonly bool[] decisionCanBacktrack = new bool[64];

	/// <summary>
	/// These are partial methods, so the compiler drops their calls if no part of the class
	/// implements them.
	/// </summary>
	partial void EnterRule(string ruleName, int ruleIndex);
	partial void LeaveRule(string ruleName, int ruleIndex);

	internal event InternalErrorEventHandler pErrorHandler;

	/// <summary>
	/// Every semantic and syntax error in this walker ends up here, carrying the line and column of
	/// the token it was reported against.
	/// </summary>
	private void OnError(string asError, int aiLineNumber, int aiColumnNumber)
	{
		// With no subscriber the null-conditional invoke does nothing, so the error is silently
		// lost rather than thrown.
		pErrorHandler?.Invoke(this, new InternalErrorEventArgs(asError, aiLineNumber, aiColumnNumber));
	}

	/// <summary>
	/// This overrides the ANTLR recognizer's default output so that syntax errors travel through
	/// the same event as type errors.
	/// </summary>
	public override void DisplayRecognitionError(string[] asTokenNamesA, RecognitionException apException)
	{
		OnError(GetErrorMessage(apException, asTokenNamesA), apException.Line, apException.CharPositionInLine);
	}

	// Checks the element type and the size of "new type[size]"; the size must be an int.
	private void CheckArrayNew(ScriptVariableType apElementType, ScriptVariableType apSizeType, string asSizeVar, IToken apErrorToken)
	{
		// A null element or size type skips every check without reporting anything.
		if (apElementType == null || apSizeType == null)
			return;
		// No early return follows: an unknown element type, an array element type and a non-int
		// size can each report their own error for one expression.
		CheckType(apElementType, apErrorToken);
		if (apElementType.IsArray)
			OnError("cannot create an array of arrays", apErrorToken.Line, apErrorToken.CharPositionInLine);
		// The comparison is an exact string match with no auto-cast, so a float size such as "new
		// int[2.0]" reports "array size must be an int, not a float".
		if (apSizeType.VarType != "int")
			OnError($"array size must be an int, not a {apSizeType.VarType}", apErrorToken.Line, apErrorToken.CharPositionInLine);
	}

	// Checks that "new type" names a struct.
	private void CheckStructNew(ScriptVariableType apStructType, IToken apErrorToken)
	{
		if (apStructType == null)
			return;
		// A null result from GetKnownType also fails the "is" test, so an unknown type name gets
		// the same "is not a struct type" error as a known non-struct type.
		if (!(GetKnownType(apStructType) is ScriptStructType))
			OnError($"{apStructType.VarType} is not a struct type", apErrorToken.Line, apErrorToken.CharPositionInLine);
	}

	// Type-checks an array element access and makes the temp variable that holds the element.
	private void HandleArrayElementExpression(string asArrayVar, ScriptVariableType apArrayType, IToken apArrayToken, string asIndexVar, ScriptVariableType apIndexType, CommonTree apIndexTree, ScriptScope apCurrentScope, Dictionary<string, ScriptVariableType> apTempVars, bool abIsLValue, out string arsResultVar, out ScriptVariableType arpResultType, out IToken arpResultToken, out CommonTree arpIndexTreeOut)
	{
		// A null array type falls into the error branch too, reported against the array's token.
		if (apArrayType != null && apArrayType.IsArray)
		{
			arpResultType = new ScriptVariableType(apArrayType.ArrayElementType);
		}
		else
		{
			OnError($"only arrays can be indexed, {asArrayVar} is not an array", apArrayToken.Line, apArrayToken.CharPositionInLine);
			// After the error the result is given the type "none", so the walker can keep going
			// and produce a temp variable for the expression.
			arpResultType = new ScriptVariableType("none");
		}
		// Nothing casts to int implicitly (see CanAutoCast), so the index tree is kept as it is.
		if (apIndexType != null && apIndexType.VarType != "int")
			OnError($"array index must be an int, not a {apIndexType.VarType}", apArrayToken.Line, apArrayToken.CharPositionInLine);
		arpIndexTreeOut = apIndexTree;
		// The temp is made in the current scope and temp table with the element type, so a later
		// access to an element of the same type may reuse a released name from the pool.
		arsResultVar = GenerateTempVariable(arpResultType, apCurrentScope, apTempVars);
		// The result token copies the array token's position but becomes an ID carrying the temp's
		// name, so later errors about the result point at the array.
		arpResultToken = new CommonToken(apArrayToken) { Type = ID, Text = arsResultVar };
	}

	// Builds the call node code generation reads: CALLGLOBAL, CALLPARENT, ARRAY* or CALL with
	// the self or object name, function name (not for ARRAY*), result variable and CALLPARAMS
	// holding the arguments.
	private CommonTree CreateCallTree(IToken apCallToken, bool abIsGlobal, bool abIsArray, string asSelfName, IToken apFuncToken, ScriptVariableType apReturnType, string asResultVar, List<CommonTree> apParamExpressions)
	{
		// The copied call token keeps apCallToken's type unless a branch below replaces it. The
		// order decides precedence: a global call wins over an array call, and both win over a
		// "parent" self name.
		CommonToken callToken = new CommonToken(apCallToken);
		if (abIsGlobal)
		{
			callToken.Type = CALLGLOBAL;
		}
		else if (abIsArray)
		{
			// The function name is lowercased before lookup, so "Add" and "ADD" both give
			// ARRAYADD.
			callToken.Type = ArrayFunctionToken(apFuncToken.Text.ToLowerInvariant());
		}
		else if (asSelfName.ToLowerInvariant() == "parent")
		{
			callToken.Type = CALLPARENT;
		}
		CommonTree callTree = new CommonTree(callToken);
		// The first child is the self or object name; an empty name becomes "self". For example, a
		// plain call DoIt(x) with result "r" yields the children "self", "DoIt", "r" and
		// CALLPARAMS holding PARAM(x).
		callTree.AddChild(new CommonTree(new CommonToken(apFuncToken) { Type = ID, Text = asSelfName == "" ? "self" : asSelfName }));
		if (!abIsArray)
		{
			// Array calls get no function-name child, because their node type already names the
			// operation.
			callTree.AddChild(new CommonTree(new CommonToken(apFuncToken) { Type = ID }));
		}
		callTree.AddChild(new CommonTree(new CommonToken(apFuncToken) { Type = ID, Text = asResultVar }));
		// The CALLPARAMS node is always added, even with no arguments, so the parameter list is
		// always the last child.
		CommonTree paramTree = new CommonTree(new CommonToken(apCallToken) { Type = CALLPARAMS, Text = "CALLPARAMS" });
		foreach (CommonTree tParam in apParamExpressions)
		{
			// Each argument is wrapped in its own PARAM node at the argument's position, keeping
			// the arguments in their given order.
			CommonTree tParamNode = new CommonTree(new CommonToken(tParam.Token) { Type = PARAM, Text = "PARAM" });
			tParamNode.AddChild(tParam);
			paramTree.AddChild(tParamNode);
		}
		callTree.AddChild(paramTree);
		return callTree;
	}

	/// <summary>
	/// Maps an already lowercased array method name to its call node type.
	/// </summary>
	private static int ArrayFunctionToken(string asFunc)
	{
		switch (asFunc)
		{
			case "add": return ARRAYADD;
			case "clear": return ARRAYCLEAR;
			case "find": return ARRAYFIND;
			case "findstruct": return ARRAYFINDSTRUCT;
			case "getallmatchingstructs": return ARRAYGETALLMATCHINGSTRUCTS;
			case "insert": return ARRAYINSERT;
			case "remove": return ARRAYREMOVE;
			case "removelast": return ARRAYREMOVELAST;
			case "rfind": return ARRAYRFIND;
			// Every name not listed, including "rfindstruct", maps to ARRAYRFINDSTRUCT.
			default: return ARRAYRFINDSTRUCT;
		}
	}

	/// <summary>
	/// Start rule: ^(OBJECT header definitionOrBlock*). The caller hands in the script's type, the
	/// compiler and the known types; guard use over all states is checked once the tree is walked.
	/// </summary>
	[GrammarRule("script")]
	public AstTreeRuleReturnScope<CommonTree, CommonTree> script(ScriptObjectType apObj, Compiler apCompiler, Dictionary<string, ScriptComplexType> apKnownTypes)
	{
		AstTreeRuleReturnScope<CommonTree, CommonTree> retval = new AstTreeRuleReturnScope<CommonTree, CommonTree>();
		retval.Start = (CommonTree)input.LT(1);
		// The script type, compiler and known-type table are stored in fields before any walking,
		// because nested rules read them through these fields, not through parameters.
		pObjType = apObj;
		pCompiler = apCompiler;
		pKnownTypes = apKnownTypes;
		try
		{
			CommonTree root_0 = (CommonTree)adaptor.Nil();
			// The OBJECT node is duplicated into a new root, so the output tree is built
			// separately from the input stream.
			CommonTree root_1 = (CommonTree)adaptor.BecomeRoot(adaptor.DupNode(Match(input, OBJECT, Follow._OBJECT_in_script83)), adaptor.Nil());
			Match(input, TokenTypes.Down, null);
			PushFollow(Follow._header_in_script85);
			adaptor.AddChild(root_1, header().Tree);
			PopFollow();
			// The loop keeps matching definitions while the next token is one of these definition
			// or block types; any other token ends it and goes on to the Up match.
			while (Array.IndexOf(new[] { VAR, GUARD, CUSTOMEVENT, FUNCTION, EVENT, REMOTEEVENT, STATE, AUTOPROP, PROPERTY, GROUP, STRUCT }, input.LA(1)) >= 0)
			{
				PushFollow(Follow._definitionOrBlock_in_script87);
				adaptor.AddChild(root_1, definitionOrBlock().Tree);
				PopFollow();
			}
			Match(input, TokenTypes.Up, null);
			adaptor.AddChild(root_0, root_1);
			// If a recognition error is thrown earlier, this guard check is skipped and
			// retval.Tree is left unset.
			CheckFunctionGuardUsage();
			retval.Tree = (CommonTree)adaptor.RulePostProcessing(root_0);
		}
		catch (RecognitionException e)
		{
			ReportError(e);
			// Recover resynchronises the input stream after the error has been reported through
			// DisplayRecognitionError.
			Recover(input, e);
		}
		return retval;
	}

	/// <summary>
	/// Copies ^(ID USER_FLAGS ID? DOCSTRING?) unchanged: the object's name, flags, parent and
	/// documentation were already taken in by the parser.
	/// </summary>
	[GrammarRule("header")]
	private AstTreeRuleReturnScope<CommonTree, CommonTree> header()
	{
		AstTreeRuleReturnScope<CommonTree, CommonTree> retval = new AstTreeRuleReturnScope<CommonTree, CommonTree>();
		retval.Start = (CommonTree)input.LT(1);
		try
		{
			CommonTree root_0 = (CommonTree)adaptor.Nil();
			// The ID root must be followed by USER_FLAGS; a parent ID and then a DOCSTRING may
			// follow, each chosen by one token of lookahead, in that order.
			CommonTree root_1 = (CommonTree)adaptor.BecomeRoot(adaptor.DupNode(Match(input, ID, Follow._ID_in_header103)), adaptor.Nil());
			Match(input, TokenTypes.Down, null);
			adaptor.AddChild(root_1, adaptor.DupNode(Match(input, USER_FLAGS, Follow._USER_FLAGS_in_header105)));
			if (input.LA(1) == ID)
			{
				adaptor.AddChild(root_1, adaptor.DupNode(Match(input, ID, Follow._ID_in_header109)));
			}
			if (input.LA(1) == DOCSTRING)
			{
				adaptor.AddChild(root_1, adaptor.DupNode(Match(input, DOCSTRING, Follow._DOCSTRING_in_header112)));
			}
			Match(input, TokenTypes.Up, null);
			adaptor.AddChild(root_0, root_1);
			retval.Tree = (CommonTree)adaptor.RulePostProcessing(root_0);
		}
		catch (RecognitionException e)
		{
			ReportError(e);
			Recover(input, e);
		}
		return retval;
	}

	/// <summary>
	/// Matches one or more guard IDs, copying each under aRoot, and returns them.
	/// </summary>
	private List<CommonTree> GuardIDs(CommonTree aRoot, BitSet aFollow)
	{
		List<CommonTree> guardVariables = new List<CommonTree>();
		// The do-while matches at least one ID before testing the lookahead.
		do
		{
			CommonTree tID = (CommonTree)Match(input, ID, aFollow);
			// Copies go into the output tree, while the matched input nodes are returned so the
			// caller can check them as lock guards.
			adaptor.AddChild(aRoot, adaptor.DupNode(tID));
			guardVariables.Add(tID);
		}
		while (input.LA(1) == ID);
		return guardVariables;
	}

	/// <summary>
	/// Matches ^(TRYLOCKGUARD ID+ codeBlock elseTryLockBlock* elseBlock?) and puts a new bool temp
	/// before the guards, the variable that the generator stores the lock's outcome in. The guards
	/// are checked like a lock block's; branches take the following child scopes.
	/// </summary>
	[GrammarRule("tryLockBlock")]
	private AstTreeRuleReturnScope<CommonTree, CommonTree> tryLockBlock()
	{
		tryLockBlock_stack.Push(new tryLockBlock_scope(this));
		AstTreeRuleReturnScope<CommonTree, CommonTree> retval = new AstTreeRuleReturnScope<CommonTree, CommonTree>();
		retval.Start = (CommonTree)input.LT(1);
		// The body's scope is the enclosing block's child at the current index; the index is
		// advanced only at the end. For example, with one else-trylock and an else branch at index
		// n, the body takes n, the else-trylock n+1, the else n+2, and the next block starts at
		// n+3.
		tryLockBlock_stack.Peek().childScope = codeBlock_stack.Peek().pcurrentScope.Children[codeBlock_stack.Peek().inextScopeChild];
		try
		{
			CommonTree root_0 = (CommonTree)adaptor.Nil();
			CommonTree TRYLOCKGUARD1 = (CommonTree)Match(input, TRYLOCKGUARD, Follow._TRYLOCKGUARD_in_tryLockBlock2994);
			CommonTree root_1 = (CommonTree)adaptor.BecomeRoot(adaptor.DupNode(TRYLOCKGUARD1), adaptor.Nil());
			// The bool temp is made before the guard IDs are matched and is added as the first
			// child, ahead of the guards.
			tryLockBlock_stack.Peek().resultVarName = GenerateTempVariable(new ScriptVariableType("bool"), codeBlock_stack.Peek().pcurrentScope, codeBlock_stack.Peek().ptempVars);
			adaptor.AddChild(root_1, adaptor.Create(ID, TRYLOCKGUARD1.Token, tryLockBlock_stack.Peek().resultVarName));
			Match(input, TokenTypes.Down, null);
			List<CommonTree> guardVariables = GuardIDs(root_1, Follow._ID_in_tryLockBlock2999);
			PushFollow(Follow._codeBlock_in_tryLockBlock3003);
			// The body runs with the enclosing block's function type and the child scope chosen
			// above.
			adaptor.AddChild(root_1, codeBlock(codeBlock_stack.Peek().pfunctionType, tryLockBlock_stack.Peek().childScope).Tree);
			PopFollow();
			while (input.LA(1) == ELSETRYLOCKGUARD)
			{
				PushFollow(Follow._elseTryLockBlock_in_tryLockBlock3006);
				adaptor.AddChild(root_1, elseTryLockBlock().Tree);
				PopFollow();
			}
			if (input.LA(1) == ELSE)
			{
				PushFollow(Follow._elseBlock_in_tryLockBlock3009);
				adaptor.AddChild(root_1, elseBlock().Tree);
				PopFollow();
			}
			Match(input, TokenTypes.Up, null);
			adaptor.AddChild(root_0, root_1);
			// Guard locking and unused guards are checked only after the body and every branch
			// have been walked, so errors inside the branches are reported first.
			CheckGuardLock(guardVariables, codeBlock_stack.Peek().pfunctionType);
			ReportUnusedGuards(tryLockBlock_stack.Peek().childScope, TRYLOCKGUARD1.Token);
			retval.Tree = (CommonTree)adaptor.RulePostProcessing(root_0);
			// If an error was thrown, this advance is skipped, so the next block would read the
			// same child scope.
			codeBlock_stack.Peek().inextScopeChild++;
		}
		catch (RecognitionException e)
		{
			ReportError(e);
			Recover(input, e);
		}
		finally
		{
			// The pop runs in finally, so the stack stays balanced after a recognition error.
			tryLockBlock_stack.Pop();
		}
		return retval;
	}

	/// <summary>
	/// Matches ^(ELSETRYLOCKGUARD ID+ codeBlock) inside a try-lock block, with its own result temp
	/// and the next child scope.
	/// </summary>
	[GrammarRule("elseTryLockBlock")]
	private AstTreeRuleReturnScope<CommonTree, CommonTree> elseTryLockBlock()
	{
		elseTryLockBlock_stack.Push(new elseTryLockBlock_scope(this));
		AstTreeRuleReturnScope<CommonTree, CommonTree> retval = new AstTreeRuleReturnScope<CommonTree, CommonTree>();
		retval.Start = (CommonTree)input.LT(1);
		// The index is advanced before it is read, moving past the try-lock body or the previous
		// else-trylock's scope.
		codeBlock_stack.Peek().inextScopeChild++;
		elseTryLockBlock_stack.Peek().childScope = codeBlock_stack.Peek().pcurrentScope.Children[codeBlock_stack.Peek().inextScopeChild];
		try
		{
			CommonTree root_0 = (CommonTree)adaptor.Nil();
			CommonTree ELSETRYLOCKGUARD1 = (CommonTree)Match(input, ELSETRYLOCKGUARD, Follow._ELSETRYLOCKGUARD_in_elseTryLockBlock3057);
			CommonTree root_1 = (CommonTree)adaptor.BecomeRoot(adaptor.DupNode(ELSETRYLOCKGUARD1), adaptor.Nil());
			// Each else-trylock gets its own bool temp, separate from the enclosing try-lock's.
			elseTryLockBlock_stack.Peek().resultVarName = GenerateTempVariable(new ScriptVariableType("bool"), codeBlock_stack.Peek().pcurrentScope, codeBlock_stack.Peek().ptempVars);
			adaptor.AddChild(root_1, adaptor.Create(ID, ELSETRYLOCKGUARD1.Token, elseTryLockBlock_stack.Peek().resultVarName));
			Match(input, TokenTypes.Down, null);
			List<CommonTree> guardVariables = GuardIDs(root_1, Follow._ID_in_elseTryLockBlock3062);
			PushFollow(Follow._codeBlock_in_elseTryLockBlock3066);
			adaptor.AddChild(root_1, codeBlock(codeBlock_stack.Peek().pfunctionType, elseTryLockBlock_stack.Peek().childScope).Tree);
			PopFollow();
			Match(input, TokenTypes.Up, null);
			adaptor.AddChild(root_0, root_1);
			// The guards here are checked with the enclosing block's function type, just as the
			// try-lock's own guards are.
			CheckGuardLock(guardVariables, codeBlock_stack.Peek().pfunctionType);
			ReportUnusedGuards(elseTryLockBlock_stack.Peek().childScope, ELSETRYLOCKGUARD1.Token);
			retval.Tree = (CommonTree)adaptor.RulePostProcessing(root_0);
		}
		catch (RecognitionException e)
		{
			ReportError(e);
			Recover(input, e);
		}
		finally
		{
			elseTryLockBlock_stack.Pop();
		}
		return retval;
	}

	/// <summary>
	/// Matches ^(IF expression codeBlock elseIfBlock* elseBlock?), checking that the condition can
	/// be a bool; the body takes the next child scope, each branch the one after.
	/// </summary>
	[GrammarRule("ifBlock")]
	private AstTreeRuleReturnScope<CommonTree, CommonTree> ifBlock()
	{
		ifBlock_stack.Push(new ifBlock_scope(this));
		AstTreeRuleReturnScope<CommonTree, CommonTree> retval = new AstTreeRuleReturnScope<CommonTree, CommonTree>();
		retval.Start = (CommonTree)input.LT(1);
		// The body's scope is read at the current index; the else-if and else branches advance the
		// index before reading theirs.
		ifBlock_stack.Peek().pchildScope = codeBlock_stack.Peek().pcurrentScope.Children[codeBlock_stack.Peek().inextScopeChild];
		try
		{
			CommonTree root_0 = (CommonTree)adaptor.Nil();
			CommonTree IF1 = (CommonTree)Match(input, IF, Follow._IF_in_ifBlock3115);
			CommonTree root_1 = (CommonTree)adaptor.BecomeRoot(adaptor.DupNode(IF1), adaptor.Nil());
			Match(input, TokenTypes.Down, null);
			PushFollow(Follow._expression_in_ifBlock3117);
			// The expression's return value is kept because its type is needed after the whole
			// block has been walked.
			expression_return expression2 = expression();
			PopFollow();
			adaptor.AddChild(root_1, expression2.Tree);
			PushFollow(Follow._codeBlock_in_ifBlock3119);
			adaptor.AddChild(root_1, codeBlock(codeBlock_stack.Peek().pfunctionType, ifBlock_stack.Peek().pchildScope).Tree);
			PopFollow();
			while (input.LA(1) == ELSEIF)
			{
				PushFollow(Follow._elseIfBlock_in_ifBlock3122);
				adaptor.AddChild(root_1, elseIfBlock().Tree);
				PopFollow();
			}
			if (input.LA(1) == ELSE)
			{
				PushFollow(Follow._elseBlock_in_ifBlock3125);
				adaptor.AddChild(root_1, elseBlock().Tree);
				PopFollow();
			}
			Match(input, TokenTypes.Up, null);
			adaptor.AddChild(root_0, root_1);
			// The condition's type is checked only after every branch is walked, so errors inside
			// branches are reported before a bad condition.
			CheckConditionType(expression2.pType, IF1.Token);
			retval.Tree = (CommonTree)adaptor.RulePostProcessing(root_0);
			// This moves the enclosing block past the last scope the if statement used, so the
			// next nested block reads a fresh child.
			codeBlock_stack.Peek().inextScopeChild++;
		}
		catch (RecognitionException e)
		{
			ReportError(e);
			Recover(input, e);
		}
		finally
		{
			// The scope is popped even after an error; the index advance above is then skipped.
			ifBlock_stack.Pop();
		}
		return retval;
	}

	/// <summary>
	/// Matches ^(ELSEIF expression codeBlock) in the next child scope.
	/// </summary>
	[GrammarRule("elseIfBlock")]
	private AstTreeRuleReturnScope<CommonTree, CommonTree> elseIfBlock()
	{
		elseIfBlock_stack.Push(new elseIfBlock_scope(this));
		AstTreeRuleReturnScope<CommonTree, CommonTree> retval = new AstTreeRuleReturnScope<CommonTree, CommonTree>();
		retval.Start = (CommonTree)input.LT(1);
		// The index is incremented before the read, so each else-if takes the scope after the if
		// body or the previous else-if.
		codeBlock_stack.Peek().inextScopeChild++;
		elseIfBlock_stack.Peek().pchildScope = codeBlock_stack.Peek().pcurrentScope.Children[codeBlock_stack.Peek().inextScopeChild];
		try
		{
			CommonTree root_0 = (CommonTree)adaptor.Nil();
			CommonTree ELSEIF1 = (CommonTree)Match(input, ELSEIF, Follow._ELSEIF_in_elseIfBlock3154);
			CommonTree root_1 = (CommonTree)adaptor.BecomeRoot(adaptor.DupNode(ELSEIF1), adaptor.Nil());
			Match(input, TokenTypes.Down, null);
			PushFollow(Follow._expression_in_elseIfBlock3156);
			expression_return expression2 = expression();
			PopFollow();
			adaptor.AddChild(root_1, expression2.Tree);
			PushFollow(Follow._codeBlock_in_elseIfBlock3158);
			adaptor.AddChild(root_1, codeBlock(codeBlock_stack.Peek().pfunctionType, elseIfBlock_stack.Peek().pchildScope).Tree);
			PopFollow();
			Match(input, TokenTypes.Up, null);
			adaptor.AddChild(root_0, root_1);
			// Each else-if condition is checked on its own, and its error points at the ELSEIF
			// token.
			CheckConditionType(expression2.pType, ELSEIF1.Token);
			retval.Tree = (CommonTree)adaptor.RulePostProcessing(root_0);
		}
		catch (RecognitionException e)
		{
			ReportError(e);
			Recover(input, e);
		}
		finally
		{
			elseIfBlock_stack.Pop();
		}
		return retval;
	}

	/// <summary>
	/// Matches ^(ELSE codeBlock) in the next child scope.
	/// </summary>
	[GrammarRule("elseBlock")]
	private AstTreeRuleReturnScope<CommonTree, CommonTree> elseBlock()
	{
		elseBlock_stack.Push(new elseBlock_scope(this));
		AstTreeRuleReturnScope<CommonTree, CommonTree> retval = new AstTreeRuleReturnScope<CommonTree, CommonTree>();
		retval.Start = (CommonTree)input.LT(1);
		// Like the other branches, the else advances the shared index first, so it takes the scope
		// after the last branch before it.
		codeBlock_stack.Peek().inextScopeChild++;
		elseBlock_stack.Peek().pchildScope = codeBlock_stack.Peek().pcurrentScope.Children[codeBlock_stack.Peek().inextScopeChild];
		try
		{
			CommonTree root_0 = (CommonTree)adaptor.Nil();
			CommonTree root_1 = (CommonTree)adaptor.BecomeRoot(adaptor.DupNode(Match(input, ELSE, Follow._ELSE_in_elseBlock3187)), adaptor.Nil());
			Match(input, TokenTypes.Down, null);
			PushFollow(Follow._codeBlock_in_elseBlock3189);
			adaptor.AddChild(root_1, codeBlock(codeBlock_stack.Peek().pfunctionType, elseBlock_stack.Peek().pchildScope).Tree);
			PopFollow();
			Match(input, TokenTypes.Up, null);
			adaptor.AddChild(root_0, root_1);
			// The else branch has no condition, so only its body is walked and no type check
			// follows.
			retval.Tree = (CommonTree)adaptor.RulePostProcessing(root_0);
		}
		catch (RecognitionException e)
		{
			ReportError(e);
			Recover(input, e);
		}
		finally
		{
			elseBlock_stack.Pop();
		}
		return retval;
	}
}
}
