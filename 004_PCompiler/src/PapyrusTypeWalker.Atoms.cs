/*
 * Type-checks the operand level of expressions while walking the parsed script tree, and rewrites
 * each matched subtree for later passes. array_atom and array_func_or_id accept either an ARRAYGET
 * element access or a plain operand. For an access they pass the walked array and index results to
 * HandleArrayElementExpression, which supplies the result variable, type and index tree; otherwise
 * they defer to atom or func_or_id. atom handles bracketed expressions, new arrays and new
 * structures. Each alternative fills the return object's pType, sVarName and pVarToken, which
 * callers read to carry the value upward. Temporary variables go into the scope and temp-variable
 * table at the top of codeBlock_stack, so these rules need an active code block; the array rules
 * also keep per-call state on their own scope stacks.
 */
using System;
using Antlr.Runtime;
using Stack = System.Collections.Generic.Stack<object>;
using IList = System.Collections.IList;
using ArrayList = System.Collections.ArrayList;
using Antlr.Runtime.Debug;
using IToken = Antlr.Runtime.IToken;
using Antlr.Runtime.Tree;

using System.Collections.Generic;
using Antlr.Runtime.Misc;

namespace PCompiler
{
public partial class PapyrusTypeWalker : TreeParser
{
	/// <summary>
	/// Walks one operand that may be an array element access, either ARRAYGET or ARRAYSET, or else
	/// a plain atom, and returns its type, variable name and variable token with the rewritten
	/// tree.
	/// </summary>
	[GrammarRule("array_atom")]
	private PapyrusTypeWalker.array_atom_return array_atom(ScriptVariableType apSelfType, string asSelfName)
	{
		// The scope is pushed on entry and popped in the finally block, so the
		// pindexExpressionTree slot reached by Peek belongs to this call, even when an error is
		// caught.
		array_atom_stack.Push(new PapyrusTypeWalker.array_atom_scope(this));
		PapyrusTypeWalker.array_atom_return array_atom_return = new PapyrusTypeWalker.array_atom_return(this);
		array_atom_return.Start = (CommonTree) input.LT(1);
		CommonTree commonTree = null;
		CommonTree commonTree2 = null;
		CommonTree commonTree3 = null;
		PapyrusTypeWalker.atom_return atom_return = null;
		PapyrusTypeWalker.atom_return atom_return2 = null;
		PapyrusTypeWalker.expression_return expression_return = null;
		PapyrusTypeWalker.expression_return expression_return2 = null;
		PapyrusTypeWalker.atom_return atom_return3 = null;
		// These streams collect the matched root node and child subtrees so the rewrite can emit
		// them in a new order; only the root node and the atom subtree are pulled back out below.
		RewriteRuleNodeStream rewriteRuleNodeStream = new RewriteRuleNodeStream(adaptor, "token ARRAYGET");
		RewriteRuleNodeStream rewriteRuleNodeStream2 = new RewriteRuleNodeStream(adaptor, "token ARRAYSET");
		RewriteRuleSubtreeStream rewriteRuleSubtreeStream = new RewriteRuleSubtreeStream(adaptor, "rule atom");
		RewriteRuleSubtreeStream rewriteRuleSubtreeStream2 = new RewriteRuleSubtreeStream(adaptor, "rule expression");
		try
		{
			int alt44 = 3;
			try
			{
				// The choice rests on one token of lookahead: ARRAYGET or ARRAYSET. The other six are exactly the types atom accepts as a first
				// token, so alternative 3 defers to atom. Any other type throws
				// NoViableAltException, which the catch below reports and recovers from.
				switch (input.LA(1))
				{
				case ARRAYGET:
					alt44 = 1;
					break;
				case ARRAYSET:
					alt44 = 2;
					break;
				case CALL:
				case ID:
				case LENGTH:
				case NEWARRAY:
				case NEWSTRUCT:
				case PAREXPR:
					alt44 = 3;
					break;
				default:
					throw new NoViableAltException("", 44, 0, input, 1);
				}
			}
			finally
			{
			}
			switch (alt44)
			{
			case 1:
				CommonTree commonTree4 = (CommonTree) input.LT(1);
				CommonTree commonTree5 = (CommonTree) adaptor.Nil();
				CommonTree commonTree6 = (CommonTree) input.LT(1);
				commonTree2 = (CommonTree) Match(input, PapyrusTypeWalker.ARRAYGET, PapyrusTypeWalker.Follow._ARRAYGET_in_array_atom2496);
				rewriteRuleNodeStream.Add(commonTree2);
				// Match with Down and Up steps down into the node's children and back up out of
				// them in ANTLR's flattened tree stream, so atom and expression read the array
				// child and then the index child.
				Match(input, TokenTypes.Down, null);
				CommonTree commonTree7 = (CommonTree) input.LT(1);
				base.PushFollow(PapyrusTypeWalker.Follow._atom_in_array_atom2498);
				// The array operand is walked before the index, with the same self type and name,
				// so its variable and type are known when the index is handled.
				atom_return = atom(apSelfType, asSelfName);
				base.PopFollow();
				rewriteRuleSubtreeStream.Add(atom_return.Tree);
				CommonTree commonTree8 = (CommonTree) input.LT(1);
				base.PushFollow(PapyrusTypeWalker.Follow._expression_in_array_atom2501);
				expression_return = expression();
				base.PopFollow();
				rewriteRuleSubtreeStream2.Add(expression_return.Tree);
				Match(input, TokenTypes.Up, null);
				adaptor.AddChild(commonTree, commonTree5);
				// HandleArrayElementExpression receives the array's name, type and token, the
				// index's name, type and tree, and the current scope and temp table. It fills this
				// result's name, type and token, plus the index tree kept in this call's scope.
				// codeBlock_stack must not be empty, since Peek on an empty Stack throws
				// InvalidOperationException.
				HandleArrayElementExpression((atom_return != null) ? atom_return.sVarName : null, (atom_return != null) ? atom_return.pType : null, (atom_return != null) ? atom_return.pVarToken : null, (expression_return != null) ? expression_return.sVarName : null, (expression_return != null) ? expression_return.pType : null, (expression_return != null) ? expression_return.Tree : null, codeBlock_stack.Peek().pcurrentScope, codeBlock_stack.Peek().ptempVars, false, out array_atom_return.sVarName, out array_atom_return.pType, out array_atom_return.pVarToken, out array_atom_stack.Peek().pindexExpressionTree);
				array_atom_return.Tree = commonTree;
				new RewriteRuleSubtreeStream(adaptor, "rule retval", (array_atom_return != null) ? array_atom_return.Tree : null);
				// The output is rebuilt as the ARRAYGET node with four children in this order: a
				// node for the result variable, a node for the array variable, the walked array
				// subtree, and the index tree from HandleArrayElementExpression rather than the
				// walked expression tree.
				commonTree = (CommonTree) adaptor.Nil();
				CommonTree commonTree9 = (CommonTree) adaptor.Nil();
				commonTree9 = (CommonTree) adaptor.BecomeRoot(rewriteRuleNodeStream.NextNode(), commonTree9);
				adaptor.AddChild(commonTree9, (CommonTree) adaptor.Create(ID, array_atom_return.pVarToken));
				adaptor.AddChild(commonTree9, (CommonTree) adaptor.Create(ID, (atom_return != null) ? atom_return.pVarToken : null));
				adaptor.AddChild(commonTree9, rewriteRuleSubtreeStream.NextTree());
				adaptor.AddChild(commonTree9, array_atom_stack.Peek().pindexExpressionTree);
				adaptor.AddChild(commonTree, commonTree9);
				array_atom_return.Tree = commonTree;
				break;
			case 2:
				CommonTree commonTree10 = (CommonTree) input.LT(1);
				CommonTree commonTree11 = (CommonTree) adaptor.Nil();
				CommonTree commonTree12 = (CommonTree) input.LT(1);
				// The matching, walking and element handling in this branch mirror the ARRAYGET
				// branch, with the same arguments.
				commonTree3 = (CommonTree) Match(input, PapyrusTypeWalker.ARRAYSET, PapyrusTypeWalker.Follow._ARRAYSET_in_array_atom2539);
				rewriteRuleNodeStream2.Add(commonTree3);
				Match(input, TokenTypes.Down, null);
				CommonTree commonTree13 = (CommonTree) input.LT(1);
				base.PushFollow(PapyrusTypeWalker.Follow._atom_in_array_atom2541);
				atom_return2 = atom(apSelfType, asSelfName);
				base.PopFollow();
				rewriteRuleSubtreeStream.Add(atom_return2.Tree);
				CommonTree commonTree14 = (CommonTree) input.LT(1);
				base.PushFollow(PapyrusTypeWalker.Follow._expression_in_array_atom2544);
				expression_return2 = expression();
				base.PopFollow();
				rewriteRuleSubtreeStream2.Add(expression_return2.Tree);
				Match(input, TokenTypes.Up, null);
				adaptor.AddChild(commonTree, commonTree11);
				HandleArrayElementExpression((atom_return2 != null) ? atom_return2.sVarName : null, (atom_return2 != null) ? atom_return2.pType : null, (atom_return2 != null) ? atom_return2.pVarToken : null, (expression_return2 != null) ? expression_return2.sVarName : null, (expression_return2 != null) ? expression_return2.pType : null, (expression_return2 != null) ? expression_return2.Tree : null, codeBlock_stack.Peek().pcurrentScope, codeBlock_stack.Peek().ptempVars, false, out array_atom_return.sVarName, out array_atom_return.pType, out array_atom_return.pVarToken, out array_atom_stack.Peek().pindexExpressionTree);
				array_atom_return.Tree = commonTree;
				new RewriteRuleSubtreeStream(adaptor, "rule retval", (array_atom_return != null) ? array_atom_return.Tree : null);
				commonTree = (CommonTree) adaptor.Nil();
				CommonTree commonTree15 = (CommonTree) adaptor.Nil();
				// The output root is a newly created ARRAYGET node, not the
				// matched ARRAYSET node, so both alternatives yield the same four-child shape.
				commonTree15 = (CommonTree) adaptor.BecomeRoot((CommonTree) adaptor.Create(ARRAYGET, "ARRAYGET"), commonTree15);
				adaptor.AddChild(commonTree15, (CommonTree) adaptor.Create(ID, array_atom_return.pVarToken));
				adaptor.AddChild(commonTree15, (CommonTree) adaptor.Create(ID, (atom_return2 != null) ? atom_return2.pVarToken : null));
				adaptor.AddChild(commonTree15, rewriteRuleSubtreeStream.NextTree());
				adaptor.AddChild(commonTree15, array_atom_stack.Peek().pindexExpressionTree);
				adaptor.AddChild(commonTree, commonTree15);
				array_atom_return.Tree = commonTree;
				break;
			case 3:
				// No element access here: atom's tree is added as is, and its type, name and token
				// become this rule's result unchanged.
				commonTree = (CommonTree) adaptor.Nil();
				CommonTree commonTree16 = (CommonTree) input.LT(1);
				base.PushFollow(PapyrusTypeWalker.Follow._atom_in_array_atom2575);
				atom_return3 = atom(apSelfType, asSelfName);
				base.PopFollow();
				adaptor.AddChild(commonTree, atom_return3.Tree);
				array_atom_return.pType = ((atom_return3 != null) ? atom_return3.pType : null);
				array_atom_return.sVarName = ((atom_return3 != null) ? atom_return3.sVarName : null);
				array_atom_return.pVarToken = ((atom_return3 != null) ? atom_return3.pVarToken : null);
				break;
			}
			// RulePostProcessing returns the single child of a nil root, so the caller receives
			// the ARRAYGET node or atom's tree itself rather than a nil wrapper.
			array_atom_return.Tree = (CommonTree) adaptor.RulePostProcessing(commonTree);
		}
		catch (RecognitionException e)
		{
			// After recovery the return object is still handed back, carrying only the Tree and
			// fields set before the error, possibly null.
			ReportError(e);
			Recover(input, e);
		}
		finally
		{
			array_atom_stack.Pop();
		}
		return array_atom_return;
	}

	/// <summary>
	/// Walks a basic operand: a bracketed expression, a new array, a new structure, or a
	/// func_or_id. The new forms create a temporary variable to hold the created value.
	/// </summary>
	[GrammarRule("atom")]
	private PapyrusTypeWalker.atom_return atom(ScriptVariableType apSelfType, string asSelfName)
	{
		PapyrusTypeWalker.atom_return atom_return = new PapyrusTypeWalker.atom_return(this);
		atom_return.Start = (CommonTree) input.LT(1);
		CommonTree commonTree = null;
		CommonTree commonTree2 = null;
		CommonTree commonTree3 = null;
		CommonTree commonTree4 = null;
		PapyrusTypeWalker.expression_return expression_return = null;
		PapyrusTypeWalker.type_return type_return = null;
		PapyrusTypeWalker.expression_return expression_return2 = null;
		PapyrusTypeWalker.type_return type_return2 = null;
		PapyrusTypeWalker.func_or_id_return func_or_id_return = null;
		CommonTree commonTree5 = null;
		RewriteRuleNodeStream rewriteRuleNodeStream = new RewriteRuleNodeStream(adaptor, "token NEWARRAY");
		RewriteRuleNodeStream rewriteRuleNodeStream2 = new RewriteRuleNodeStream(adaptor, "token NEWSTRUCT");
		RewriteRuleSubtreeStream rewriteRuleSubtreeStream = new RewriteRuleSubtreeStream(adaptor, "rule type");
		RewriteRuleSubtreeStream rewriteRuleSubtreeStream2 = new RewriteRuleSubtreeStream(adaptor, "rule expression");
		try
		{
			int alt45 = 4;
			try
			{
				// PAREXPR, NEWARRAY and NEWSTRUCT have their own alternatives. CALL, ID and LENGTH
				// go to func_or_id, and anything else throws NoViableAltException.
				switch (input.LA(1))
				{
				case PAREXPR:
					alt45 = 1;
					break;
				case NEWARRAY:
					alt45 = 2;
					break;
				case NEWSTRUCT:
					alt45 = 3;
					break;
				case CALL:
				case ID:
				case LENGTH:
					alt45 = 4;
					break;
				default:
					throw new NoViableAltException("", 45, 0, input, 1);
				}
			}
			finally
			{
			}
			switch (alt45)
			{
			case 1:
				commonTree = (CommonTree) adaptor.Nil();
				CommonTree commonTree6 = (CommonTree) input.LT(1);
				CommonTree commonTree7 = (CommonTree) adaptor.Nil();
				CommonTree commonTree8 = (CommonTree) input.LT(1);
				commonTree2 = (CommonTree) Match(input, PapyrusTypeWalker.PAREXPR, PapyrusTypeWalker.Follow._PAREXPR_in_atom2599);
				// The PAREXPR node is duplicated and kept as root, with the expression tree as its
				// only child, so the brackets stay in the output. No temporary is made: the
				// expression's type, name and token pass through.
				commonTree5 = (CommonTree) adaptor.DupNode(commonTree2);
				commonTree7 = (CommonTree) adaptor.BecomeRoot(commonTree5, commonTree7);
				Match(input, TokenTypes.Down, null);
				CommonTree commonTree9 = (CommonTree) input.LT(1);
				base.PushFollow(PapyrusTypeWalker.Follow._expression_in_atom2601);
				expression_return = expression();
				base.PopFollow();
				adaptor.AddChild(commonTree7, expression_return.Tree);
				Match(input, TokenTypes.Up, null);
				adaptor.AddChild(commonTree, commonTree7);
				atom_return.pType = ((expression_return != null) ? expression_return.pType : null);
				atom_return.sVarName = ((expression_return != null) ? expression_return.sVarName : null);
				atom_return.pVarToken = ((expression_return != null) ? expression_return.pVarToken : null);
				break;
			case 2:
				CommonTree commonTree10 = (CommonTree) input.LT(1);
				CommonTree commonTree11 = (CommonTree) adaptor.Nil();
				CommonTree commonTree12 = (CommonTree) input.LT(1);
				commonTree3 = (CommonTree) Match(input, PapyrusTypeWalker.NEWARRAY, PapyrusTypeWalker.Follow._NEWARRAY_in_atom2614);
				rewriteRuleNodeStream.Add(commonTree3);
				Match(input, TokenTypes.Down, null);
				CommonTree commonTree13 = (CommonTree) input.LT(1);
				base.PushFollow(PapyrusTypeWalker.Follow._type_in_atom2616);
				type_return = type();
				base.PopFollow();
				rewriteRuleSubtreeStream.Add(type_return.Tree);
				CommonTree commonTree14 = (CommonTree) input.LT(1);
				base.PushFollow(PapyrusTypeWalker.Follow._expression_in_atom2618);
				expression_return2 = expression();
				base.PopFollow();
				rewriteRuleSubtreeStream2.Add(expression_return2.Tree);
				Match(input, TokenTypes.Up, null);
				adaptor.AddChild(commonTree, commonTree11);
				// CheckArrayNew receives the element type, the size expression's type and
				// variable, and the first token of the type subtree, which gives a source position
				// for any report.
				CheckArrayNew((type_return != null) ? type_return.pType : null, (expression_return2 != null) ? expression_return2.pType : null, (expression_return2 != null) ? expression_return2.sVarName : null, ((type_return != null) ? type_return.Start : null).Token);
				// The result type appends "[]" to the element type's VarType. For example, an
				// element type of "int" gives "int[]".
				atom_return.pType = new ScriptVariableType(((type_return != null) ? type_return.pType : null).VarType + "[]");
				// A new temporary of the array type is registered in the innermost code block's
				// scope and temp table; its name becomes this operand's variable.
				atom_return.sVarName = GenerateTempVariable(atom_return.pType, codeBlock_stack.Peek().pcurrentScope, codeBlock_stack.Peek().ptempVars);
				// The token is copied from the NEWARRAY token, so it keeps that token's line and
				// position. It is then given type ID and the temporary's name, and ID is also used
				// for the variable nodes built in the rewrites.
				atom_return.pVarToken = new CommonToken(commonTree3.Token);
				atom_return.pVarToken.Type = ID;
				atom_return.pVarToken.Text = atom_return.sVarName;
				atom_return.Tree = commonTree;
				new RewriteRuleSubtreeStream(adaptor, "rule retval", (atom_return != null) ? atom_return.Tree : null);
				// Output: the NEWARRAY node with the size expression tree first and the
				// temporary's node second. The type subtree collected above is not emitted.
				commonTree = (CommonTree) adaptor.Nil();
				CommonTree commonTree15 = (CommonTree) adaptor.Nil();
				commonTree15 = (CommonTree) adaptor.BecomeRoot(rewriteRuleNodeStream.NextNode(), commonTree15);
				adaptor.AddChild(commonTree15, rewriteRuleSubtreeStream2.NextTree());
				adaptor.AddChild(commonTree15, (CommonTree) adaptor.Create(ID, atom_return.pVarToken));
				adaptor.AddChild(commonTree, commonTree15);
				atom_return.Tree = commonTree;
				break;
			case 3:
				CommonTree commonTree16 = (CommonTree) input.LT(1);
				CommonTree commonTree17 = (CommonTree) adaptor.Nil();
				CommonTree commonTree18 = (CommonTree) input.LT(1);
				commonTree4 = (CommonTree) Match(input, PapyrusTypeWalker.NEWSTRUCT, PapyrusTypeWalker.Follow._NEWSTRUCT_in_atom2645);
				rewriteRuleNodeStream2.Add(commonTree4);
				Match(input, TokenTypes.Down, null);
				CommonTree commonTree19 = (CommonTree) input.LT(1);
				base.PushFollow(PapyrusTypeWalker.Follow._type_in_atom2647);
				type_return2 = type();
				base.PopFollow();
				rewriteRuleSubtreeStream.Add(type_return2.Tree);
				Match(input, TokenTypes.Up, null);
				adaptor.AddChild(commonTree, commonTree17);
				// CheckStructNew receives the struct type and the type subtree's first token. The
				// result type is that type as given, with no suffix.
				CheckStructNew((type_return2 != null) ? type_return2.pType : null, ((type_return2 != null) ? type_return2.Start : null).Token);
				atom_return.pType = ((type_return2 != null) ? type_return2.pType : null);
				// As for arrays, a temporary holds the new structure, and its token is derived
				// from the NEWSTRUCT token with type ID and the temporary's name.
				atom_return.sVarName = GenerateTempVariable(atom_return.pType, codeBlock_stack.Peek().pcurrentScope, codeBlock_stack.Peek().ptempVars);
				atom_return.pVarToken = new CommonToken(commonTree4.Token);
				atom_return.pVarToken.Type = ID;
				atom_return.pVarToken.Text = atom_return.sVarName;
				atom_return.Tree = commonTree;
				new RewriteRuleSubtreeStream(adaptor, "rule retval", (atom_return != null) ? atom_return.Tree : null);
				// Output: the NEWSTRUCT node whose only child is the temporary's node; the type
				// subtree is not emitted.
				commonTree = (CommonTree) adaptor.Nil();
				CommonTree commonTree20 = (CommonTree) adaptor.Nil();
				commonTree20 = (CommonTree) adaptor.BecomeRoot(rewriteRuleNodeStream2.NextNode(), commonTree20);
				adaptor.AddChild(commonTree20, (CommonTree) adaptor.Create(ID, atom_return.pVarToken));
				adaptor.AddChild(commonTree, commonTree20);
				atom_return.Tree = commonTree;
				break;
			case 4:
				// Plain operand: func_or_id's tree and its type, name and token pass through
				// unchanged.
				commonTree = (CommonTree) adaptor.Nil();
				CommonTree commonTree21 = (CommonTree) input.LT(1);
				base.PushFollow(PapyrusTypeWalker.Follow._func_or_id_in_atom2671);
				func_or_id_return = func_or_id(apSelfType, asSelfName);
				base.PopFollow();
				adaptor.AddChild(commonTree, func_or_id_return.Tree);
				atom_return.pType = ((func_or_id_return != null) ? func_or_id_return.pType : null);
				atom_return.sVarName = ((func_or_id_return != null) ? func_or_id_return.sVarName : null);
				atom_return.pVarToken = ((func_or_id_return != null) ? func_or_id_return.pVarToken : null);
				break;
			}
			// A nil root with one child collapses to that child, so each alternative returns its
			// own root node.
			atom_return.Tree = (CommonTree) adaptor.RulePostProcessing(commonTree);
		}
		catch (RecognitionException e)
		{
			// After recovery the partly filled return object is still returned.
			ReportError(e);
			Recover(input, e);
		}
		finally
		{
		}
		return atom_return;
	}

	/// <summary>
	/// Narrower form of array_atom, used where the operand must be a func_or_id. It accepts only an
	/// ARRAYGET over a func_or_id or a plain func_or_id, with no ARRAYSET, bracketed or new forms.
	/// </summary>
	[GrammarRule("array_func_or_id")]
	private PapyrusTypeWalker.array_func_or_id_return array_func_or_id(ScriptVariableType apSelfType, string asSelfName)
	{
		// The scope is pushed here and popped in finally, so pindexExpressionTree read by Peek
		// belongs to this call.
		array_func_or_id_stack.Push(new PapyrusTypeWalker.array_func_or_id_scope(this));
		PapyrusTypeWalker.array_func_or_id_return array_func_or_id_return = new PapyrusTypeWalker.array_func_or_id_return(this);
		array_func_or_id_return.Start = (CommonTree) input.LT(1);
		CommonTree commonTree = null;
		CommonTree commonTree2 = null;
		PapyrusTypeWalker.func_or_id_return func_or_id_return = null;
		PapyrusTypeWalker.expression_return expression_return = null;
		PapyrusTypeWalker.func_or_id_return func_or_id_return2 = null;
		RewriteRuleNodeStream rewriteRuleNodeStream = new RewriteRuleNodeStream(adaptor, "token ARRAYGET");
		RewriteRuleSubtreeStream rewriteRuleSubtreeStream = new RewriteRuleSubtreeStream(adaptor, "rule func_or_id");
		RewriteRuleSubtreeStream rewriteRuleSubtreeStream2 = new RewriteRuleSubtreeStream(adaptor, "rule expression");
		try
		{
			int alt46 = 2;
			try
			{
				// ARRAYGET selects the ARRAYGET alternative. CALL, ID and LENGTH are the three
				// first tokens func_or_id accepts; any other type throws NoViableAltException.
				int LA46_0 = input.LA(1);
				if (LA46_0 == ARRAYGET)
				{
					alt46 = 1;
				}
				else
				{
					switch (LA46_0)
					{
					case CALL:
					case ID:
					case LENGTH:
						alt46 = 2;
						break;
					default:
						throw new NoViableAltException("", 46, 0, input, 1);
					}
				}
			}
			finally
			{
			}
			switch (alt46)
			{
			case 1:
				CommonTree commonTree3 = (CommonTree) input.LT(1);
				CommonTree commonTree4 = (CommonTree) adaptor.Nil();
				CommonTree commonTree5 = (CommonTree) input.LT(1);
				commonTree2 = (CommonTree) Match(input, PapyrusTypeWalker.ARRAYGET, PapyrusTypeWalker.Follow._ARRAYGET_in_array_func_or_id2699);
				rewriteRuleNodeStream.Add(commonTree2);
				Match(input, TokenTypes.Down, null);
				CommonTree commonTree6 = (CommonTree) input.LT(1);
				base.PushFollow(PapyrusTypeWalker.Follow._func_or_id_in_array_func_or_id2701);
				func_or_id_return = func_or_id(apSelfType, asSelfName);
				base.PopFollow();
				rewriteRuleSubtreeStream.Add(func_or_id_return.Tree);
				CommonTree commonTree7 = (CommonTree) input.LT(1);
				base.PushFollow(PapyrusTypeWalker.Follow._expression_in_array_func_or_id2704);
				expression_return = expression();
				base.PopFollow();
				rewriteRuleSubtreeStream2.Add(expression_return.Tree);
				Match(input, TokenTypes.Up, null);
				adaptor.AddChild(commonTree, commonTree4);
				// Same contract as in array_atom. The array operand's name, type and token and the
				// index's name, type and tree go in; this rule's result and the index tree kept in
				// its scope come out.
				HandleArrayElementExpression((func_or_id_return != null) ? func_or_id_return.sVarName : null, (func_or_id_return != null) ? func_or_id_return.pType : null, (func_or_id_return != null) ? func_or_id_return.pVarToken : null, (expression_return != null) ? expression_return.sVarName : null, (expression_return != null) ? expression_return.pType : null, (expression_return != null) ? expression_return.Tree : null, codeBlock_stack.Peek().pcurrentScope, codeBlock_stack.Peek().ptempVars, false, out array_func_or_id_return.sVarName, out array_func_or_id_return.pType, out array_func_or_id_return.pVarToken, out array_func_or_id_stack.Peek().pindexExpressionTree);
				array_func_or_id_return.Tree = commonTree;
				new RewriteRuleSubtreeStream(adaptor, "rule retval", (array_func_or_id_return != null) ? array_func_or_id_return.Tree : null);
				// Output is the ARRAYGET node with the same four children as array_atom: result
				// variable node, array variable node, walked func_or_id subtree, then the index
				// tree from HandleArrayElementExpression.
				commonTree = (CommonTree) adaptor.Nil();
				CommonTree commonTree8 = (CommonTree) adaptor.Nil();
				commonTree8 = (CommonTree) adaptor.BecomeRoot(rewriteRuleNodeStream.NextNode(), commonTree8);
				adaptor.AddChild(commonTree8, (CommonTree) adaptor.Create(ID, array_func_or_id_return.pVarToken));
				adaptor.AddChild(commonTree8, (CommonTree) adaptor.Create(ID, (func_or_id_return != null) ? func_or_id_return.pVarToken : null));
				adaptor.AddChild(commonTree8, rewriteRuleSubtreeStream.NextTree());
				adaptor.AddChild(commonTree8, array_func_or_id_stack.Peek().pindexExpressionTree);
				adaptor.AddChild(commonTree, commonTree8);
				array_func_or_id_return.Tree = commonTree;
				break;
			case 2:
				// No element access: func_or_id's tree and its type, name and token become this
				// rule's result.
				commonTree = (CommonTree) adaptor.Nil();
				CommonTree commonTree9 = (CommonTree) input.LT(1);
				base.PushFollow(PapyrusTypeWalker.Follow._func_or_id_in_array_func_or_id2735);
				func_or_id_return2 = func_or_id(apSelfType, asSelfName);
				base.PopFollow();
				adaptor.AddChild(commonTree, func_or_id_return2.Tree);
				array_func_or_id_return.pType = ((func_or_id_return2 != null) ? func_or_id_return2.pType : null);
				array_func_or_id_return.sVarName = ((func_or_id_return2 != null) ? func_or_id_return2.sVarName : null);
				array_func_or_id_return.pVarToken = ((func_or_id_return2 != null) ? func_or_id_return2.pVarToken : null);
				break;
			}
			array_func_or_id_return.Tree = (CommonTree) adaptor.RulePostProcessing(commonTree);
		}
		catch (RecognitionException e)
		{
			ReportError(e);
			Recover(input, e);
		}
		finally
		{
			// Popping in finally keeps the scope stack balanced when a recognition error is
			// caught, and also when another exception leaves the method.
			array_func_or_id_stack.Pop();
		}
		return array_func_or_id_return;
	}
}
}
