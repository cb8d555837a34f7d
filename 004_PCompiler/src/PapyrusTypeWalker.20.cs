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
	public PapyrusTypeWalker(ITreeNodeStream input)
		: base(input, new RecognizerSharedState())
	{
		adaptor = new CommonTreeAdaptor();
		codeBlock_stack = new ListStack<codeBlock_scope>();
		l_value_stack = new ListStack<l_value_scope>();
	}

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

	partial void EnterRule(string ruleName, int ruleIndex);
	partial void LeaveRule(string ruleName, int ruleIndex);

	internal event InternalErrorEventHandler pErrorHandler;

	private void OnError(string asError, int aiLineNumber, int aiColumnNumber)
	{
		pErrorHandler?.Invoke(this, new InternalErrorEventArgs(asError, aiLineNumber, aiColumnNumber));
	}

	public override void DisplayRecognitionError(string[] asTokenNamesA, RecognitionException apException)
	{
		OnError(GetErrorMessage(apException, asTokenNamesA), apException.Line, apException.CharPositionInLine);
	}

	// Checks the element type and the size of "new type[size]"; the size must be an int.
	private void CheckArrayNew(ScriptVariableType apElementType, ScriptVariableType apSizeType, string asSizeVar, IToken apErrorToken)
	{
		if (apElementType == null || apSizeType == null)
			return;
		CheckType(apElementType, apErrorToken);
		if (apElementType.IsArray)
			OnError("cannot create an array of arrays", apErrorToken.Line, apErrorToken.CharPositionInLine);
		if (apSizeType.VarType != "int")
			OnError($"array size must be an int, not a {apSizeType.VarType}", apErrorToken.Line, apErrorToken.CharPositionInLine);
	}

	// Checks that "new type" names a struct.
	private void CheckStructNew(ScriptVariableType apStructType, IToken apErrorToken)
	{
		if (apStructType == null)
			return;
		if (!(GetKnownType(apStructType) is ScriptStructType))
			OnError($"{apStructType.VarType} is not a struct type", apErrorToken.Line, apErrorToken.CharPositionInLine);
	}

	// Type-checks an array element access and makes the temp variable that holds the element.
	private void HandleArrayElementExpression(string asArrayVar, ScriptVariableType apArrayType, IToken apArrayToken, string asIndexVar, ScriptVariableType apIndexType, CommonTree apIndexTree, ScriptScope apCurrentScope, Dictionary<string, ScriptVariableType> apTempVars, bool abIsLValue, out string arsResultVar, out ScriptVariableType arpResultType, out IToken arpResultToken, out CommonTree arpIndexTreeOut)
	{
		if (apArrayType != null && apArrayType.IsArray)
		{
			arpResultType = new ScriptVariableType(apArrayType.ArrayElementType);
		}
		else
		{
			OnError($"only arrays can be indexed, {asArrayVar} is not an array", apArrayToken.Line, apArrayToken.CharPositionInLine);
			arpResultType = new ScriptVariableType("none");
		}
		// Nothing casts to int implicitly (see CanAutoCast), so the index tree is kept as it is.
		if (apIndexType != null && apIndexType.VarType != "int")
			OnError($"array index must be an int, not a {apIndexType.VarType}", apArrayToken.Line, apArrayToken.CharPositionInLine);
		arpIndexTreeOut = apIndexTree;
		arsResultVar = GenerateTempVariable(arpResultType, apCurrentScope, apTempVars);
		arpResultToken = new CommonToken(apArrayToken) { Type = ID, Text = arsResultVar };
	}

	// Builds the call node code generation reads: CALLGLOBAL, CALLPARENT, ARRAY* or CALL with
	// the self or object name, function name, result variable and CALLPARAMS holding the arguments.
	private CommonTree CreateCallTree(IToken apCallToken, bool abIsGlobal, bool abIsArray, string asSelfName, IToken apFuncToken, ScriptVariableType apReturnType, string asResultVar, List<CommonTree> apParamExpressions)
	{
		CommonToken callToken = new CommonToken(apCallToken);
		if (abIsGlobal)
		{
			callToken.Type = CALLGLOBAL;
		}
		else if (abIsArray)
		{
			callToken.Type = ArrayFunctionToken(apFuncToken.Text.ToLowerInvariant());
		}
		else if (asSelfName.ToLowerInvariant() == "parent")
		{
			callToken.Type = CALLPARENT;
		}
		CommonTree callTree = new CommonTree(callToken);
		callTree.AddChild(new CommonTree(new CommonToken(apFuncToken) { Type = ID, Text = asSelfName == "" ? "self" : asSelfName }));
		callTree.AddChild(new CommonTree(new CommonToken(apFuncToken) { Type = ID }));
		callTree.AddChild(new CommonTree(new CommonToken(apFuncToken) { Type = ID, Text = asResultVar }));
		CommonTree paramTree = new CommonTree(new CommonToken(apCallToken) { Type = CALLPARAMS, Text = "CALLPARAMS" });
		foreach (CommonTree tParam in apParamExpressions)
		{
			CommonTree tParamNode = new CommonTree(new CommonToken(tParam.Token) { Type = PARAM, Text = "PARAM" });
			tParamNode.AddChild(tParam);
			paramTree.AddChild(tParamNode);
		}
		callTree.AddChild(paramTree);
		return callTree;
	}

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
			default: return ARRAYRFINDSTRUCT;
		}
	}
}
}
