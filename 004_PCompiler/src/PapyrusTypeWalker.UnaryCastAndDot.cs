/*
 * Type-checks negation, logical not, "as" casts, "is" tests and member-access chains while
 * rewriting each subtree into a form that names the variable holding its value. The three rules
 * nest: unary_expression matches a cast_atom, cast_atom matches a dot_atom, and dot_atom recurses
 * on itself for dotted chains. Each rule returns a type (pType), the name of the variable holding
 * the value (sVarName) and a token for that variable (pVarToken); the enclosing rule reads these
 * to check types and build its rewritten tree. Minus, not, as and is each get a new temp variable
 * from GenerateTempVariable, using the scope and temp list on top of codeBlock_stack, so a code
 * block must already be pushed before these rules run.
 */
namespace  PCompiler 
{
using Antlr.Runtime;
using Antlr.Runtime.Tree;
using System.CodeDom.Compiler;
using System;
using System.Collections.Generic;
using System.Collections;
using Stack = System.Collections.Generic.Stack<object>;
using List = System.Collections.IList;
using ArrayList = System.Collections.Generic.List<object>;
using Hashtable = System.Collections.Hashtable;

using Antlr.Runtime.Misc;


public partial class PapyrusTypeWalker : TreeParser
{
	#region Rules
	/// <summary>
	/// Chooses among unary minus, logical not and a plain cast_atom by looking at the next node
	/// type. The minus and not forms produce a new temp variable holding the result. The plain form
	/// returns its operand's results unchanged.
	/// </summary>
	[GrammarRule("unary_expression")]
	private PapyrusTypeWalker.unary_expression_return unary_expression()
	{
		// Pushes a scope that holds bisInt, which the minus rewrite reads. The finally block pops
		// it, so a nested unary_expression inside the operand never sees this call's flag, even
		// after an error.
		unary_expression_stack.Push(new unary_expression_scope(this));
		PapyrusTypeWalker.unary_expression_return retval = new PapyrusTypeWalker.unary_expression_return(this) {Start = (CommonTree)input.LT(1)} ;
		CommonTree root_0 = null;

		CommonTree _last = null;
		CommonTree UNARY_MINUS1 = null;
		CommonTree NOT2 = null;
		PapyrusTypeWalker.cast_atom_return cast_atom3 = default(PapyrusTypeWalker.cast_atom_return);
		PapyrusTypeWalker.cast_atom_return cast_atom4 = default(PapyrusTypeWalker.cast_atom_return);
		PapyrusTypeWalker.cast_atom_return cast_atom5 = default(PapyrusTypeWalker.cast_atom_return);

		var stream_UNARY_MINUS = new RewriteRuleNodeStream(adaptor,"token UNARY_MINUS");
		var stream_NOT = new RewriteRuleNodeStream(adaptor,"token NOT");
		var stream_cast_atom = new RewriteRuleSubtreeStream(adaptor,"rule cast_atom");
		// Starts as false. Only the minus branch sets it and reads it.
		unary_expression_stack.Peek().bisInt = false;
		try 
		{
			int alt136 = 3;
			// The third group lists every node type that can begin a cast_atom, which is AS, IS
			// and everything dot_atom accepts. Any other node type throws NoViableAltException,
			// which the catch below reports and recovers from.
			switch (input.LA(1)) 
			{
			case UNARY_MINUS:
				{
				alt136 = 1;
				}
				break;
			case NOT:
				{
				alt136 = 2;
				}
				break;
			case ARRAYGET:
			case ARRAYSET:
			case AS:
			case BOOL:
			case CALL:
			case DOT:
			case FLOAT:
			case ID:
			case INTEGER:
			case IS:
			case LENGTH:
			case NEWARRAY:
			case NEWSTRUCT:
			case NONE:
			case PAREXPR:
			case STRING:
				{
				alt136 = 3;
				}
				break;
			default:
				{
					NoViableAltException nvae = new NoViableAltException("", 41, 0, input, 1);
					throw nvae;
				}
			} 
			switch (alt136) 
			{
			case 1:
				{
				{
				CommonTree root_1 = (CommonTree)adaptor.Nil();

				_last = (CommonTree)input.LT(1);
				// Walks the ^(UNARY_MINUS cast_atom) subtree: the operator node, Down into its
				// children, the operand, then Up.
				UNARY_MINUS1 = (CommonTree)Match(input,UNARY_MINUS,Follow._UNARY_MINUS_in_unary_expression2241); 
				stream_UNARY_MINUS.Add(UNARY_MINUS1);


				Match(input, TokenTypes.Down, null); 
				_last = (CommonTree)input.LT(1);
				PushFollow(Follow._cast_atom_in_unary_expression2243);
				cast_atom3 = cast_atom();
				PopFollow();

				// Keeps the operand's output tree so the rewrite below can place it under the new
				// negate node.
				stream_cast_atom.Add(cast_atom3.Tree);

				Match(input, TokenTypes.Up, null); 
				adaptor.AddChild(root_0, root_1);

				}

				// The result type comes from CheckNegationType, based on the operand's type. Any
				// error is reported at the minus token's position.
				retval.pType = CheckNegationType((cast_atom3 != null ? cast_atom3.pType : default(ScriptVariableType)), UNARY_MINUS1.Token);
				// The temp is declared with the negation's result type, in the innermost code
				// block's scope.
				retval.sVarName = GenerateTempVariable(retval.pType, codeBlock_stack.Peek().pcurrentScope, codeBlock_stack.Peek().ptempVars);
				// The flag is true only when the type name is exactly "int". Any other name, such
				// as "float", leads to the FNEGATE rewrite.
				unary_expression_stack.Peek().bisInt = retval.pType.VarType == "int";
				// Copies the minus token so the line and column stay the same. Its type is then
				// changed to ID and its text to the temp's name, so later error messages point at
				// the operator.
				retval.pVarToken = new CommonToken(UNARY_MINUS1.Token);
				retval.pVarToken.Type = ID;
				retval.pVarToken.Text = retval.sVarName;
				retval.Tree = root_0;
				RewriteRuleSubtreeStream stream_retval = new RewriteRuleSubtreeStream(adaptor,
				                                                                      "rule retval",
				                                                                      retval!=null ? retval.Tree : null);
				
				// Discards the tree built while matching. The output is built fresh from the saved
				// operand subtree.
				root_0 = (CommonTree)adaptor.Nil();
				// -> {bisInt}? ^( INEGATE[$UNARY_MINUS] ID cast_atom )
				if (unary_expression_stack.Peek().bisInt) {
				    {
				    CommonTree root_1 = (CommonTree)adaptor.Nil();
				    root_1 = (CommonTree)adaptor.BecomeRoot((CommonTree)adaptor.Create(INEGATE, UNARY_MINUS1.Token), root_1);
				    adaptor.AddChild(root_1, (CommonTree)adaptor.Create(ID, UNARY_MINUS1.Token, retval.sVarName));
				    adaptor.AddChild(root_1, stream_cast_atom.NextTree());
				    adaptor.AddChild(root_0, root_1);
				    }

				} else 				// -> ^( FNEGATE[$UNARY_MINUS] ID cast_atom )
				{
				    {
				    CommonTree root_1 = (CommonTree)adaptor.Nil();
				    root_1 = (CommonTree)adaptor.BecomeRoot((CommonTree)adaptor.Create(FNEGATE, UNARY_MINUS1.Token), root_1);
				    adaptor.AddChild(root_1, (CommonTree)adaptor.Create(ID, UNARY_MINUS1.Token, retval.sVarName));
				    adaptor.AddChild(root_1, stream_cast_atom.NextTree());
				    adaptor.AddChild(root_0, root_1);
				    }

				}

				retval.Tree = root_0;
				}
				break;
			case 2:
				{
				{
				CommonTree root_1 = (CommonTree)adaptor.Nil();

				_last = (CommonTree)input.LT(1);
				NOT2 = (CommonTree)Match(input,NOT,Follow._NOT_in_unary_expression2292); 
				stream_NOT.Add(NOT2);


				Match(input, TokenTypes.Down, null); 
				_last = (CommonTree)input.LT(1);
				PushFollow(Follow._cast_atom_in_unary_expression2294);
				cast_atom4 = cast_atom();
				PopFollow();

				stream_cast_atom.Add(cast_atom4.Tree);

				Match(input, TokenTypes.Up, null); 
				adaptor.AddChild(root_0, root_1);

				}

				// Logical not always yields bool. This branch performs no check on the operand's
				// type.
				retval.pType=new ScriptVariableType("bool");
				retval.sVarName = GenerateTempVariable(retval.pType, codeBlock_stack.Peek().pcurrentScope, codeBlock_stack.Peek().ptempVars);
				retval.pVarToken = new CommonToken(NOT2.Token);
				retval.pVarToken.Type = ID;
				retval.pVarToken.Text = retval.sVarName;
				retval.Tree = root_0;
				RewriteRuleSubtreeStream stream_retval = new RewriteRuleSubtreeStream(adaptor,
				                                                                      "rule retval",
				                                                                      retval!=null ? retval.Tree : null);
				
				root_0 = (CommonTree)adaptor.Nil();
				// -> ^( $NOT ID cast_atom )
				{
				    {
				    CommonTree root_1 = (CommonTree)adaptor.Nil();
				    // Reuses the matched NOT node as the root, giving ^(NOT tempName operand).
				    root_1 = (CommonTree)adaptor.BecomeRoot(stream_NOT.NextNode(), root_1);
				    adaptor.AddChild(root_1, (CommonTree)adaptor.Create(ID, NOT2.Token, retval.sVarName));
				    adaptor.AddChild(root_1, stream_cast_atom.NextTree());
				    adaptor.AddChild(root_0, root_1);
				    }

				}

				retval.Tree = root_0;
				}
				break;
			case 3:
				{
				// Pass-through case. No temp is made and the operand's subtree goes straight into
				// the output.
				root_0 = (CommonTree)adaptor.Nil();

				_last = (CommonTree)input.LT(1);
				PushFollow(Follow._cast_atom_in_unary_expression2324);
				cast_atom5 = cast_atom();
				PopFollow();

				adaptor.AddChild(root_0, cast_atom5.Tree);
				// Copies the operand's type, variable name and token, so the caller cannot tell
				// this case apart from a bare cast_atom.
				retval.pType=(cast_atom5 != null ? cast_atom5.pType : default(ScriptVariableType));retval.sVarName=(cast_atom5 != null ? cast_atom5.sVarName : default(string));retval.pVarToken=(cast_atom5 != null ? cast_atom5.pVarToken : null);
				}
				break;

			}
			// Turns the nil-rooted list into the rule's final tree.
			retval.Tree = (CommonTree)adaptor.RulePostProcessing(root_0);

		}
		catch (RecognitionException re) 
		{
			// On a mismatch the error is reported and the input is resynchronised. retval is then
			// returned with only the fields set before the failure.
			ReportError(re);
			Recover(input,re);
		}
		finally 
		{
			unary_expression_stack.Pop();
		}
		return retval;
	}
	
	/// <summary>
	/// Handles "as" casts, "is" type tests and bare dot_atoms. The operand is checked to be a
	/// variable in all three cases. Casts and tests each produce a temp variable for their result.
	/// </summary>
	[GrammarRule("cast_atom")]
	private PapyrusTypeWalker.cast_atom_return cast_atom()
	{
		PapyrusTypeWalker.cast_atom_return retval = new PapyrusTypeWalker.cast_atom_return(this) {Start = (CommonTree)input.LT(1)} ;
		CommonTree root_0 = null;

		CommonTree _last = null;
		CommonTree AS6 = null;
		CommonTree IS9 = null;
		PapyrusTypeWalker.dot_atom_return dot_atom7 = default(PapyrusTypeWalker.dot_atom_return);
		PapyrusTypeWalker.type_return type8 = default(PapyrusTypeWalker.type_return);
		PapyrusTypeWalker.dot_atom_return dot_atom10 = default(PapyrusTypeWalker.dot_atom_return);
		PapyrusTypeWalker.type_return type11 = default(PapyrusTypeWalker.type_return);
		PapyrusTypeWalker.dot_atom_return dot_atom12 = default(PapyrusTypeWalker.dot_atom_return);

		var stream_AS = new RewriteRuleNodeStream(adaptor,"token AS");
		var stream_IS = new RewriteRuleNodeStream(adaptor,"token IS");
		var stream_dot_atom = new RewriteRuleSubtreeStream(adaptor,"rule dot_atom");
		var stream_type = new RewriteRuleSubtreeStream(adaptor,"rule type");
		try 
		{
			int alt137 = 3;
			switch (input.LA(1)) 
			{
			case AS:
				{
				alt137 = 1;
				}
				break;
			case IS:
				{
				alt137 = 2;
				}
				break;
			case ARRAYGET:
			case ARRAYSET:
			case BOOL:
			case CALL:
			case DOT:
			case FLOAT:
			case ID:
			case INTEGER:
			case LENGTH:
			case NEWARRAY:
			case NEWSTRUCT:
			case NONE:
			case PAREXPR:
			case STRING:
				{
				alt137 = 3;
				}
				break;
			default:
				{
					NoViableAltException nvae = new NoViableAltException("", 42, 0, input, 1);
					throw nvae;
				}
			} 
			switch (alt137) 
			{
			case 1:
				{
				{
				CommonTree root_1 = (CommonTree)adaptor.Nil();

				_last = (CommonTree)input.LT(1);
				// Walks ^(AS dot_atom type): the cast node, the value being cast, then the target
				// type.
				AS6 = (CommonTree)Match(input,AS,Follow._AS_in_cast_atom2346); 
				stream_AS.Add(AS6);


				Match(input, TokenTypes.Down, null); 
				_last = (CommonTree)input.LT(1);
				PushFollow(Follow._dot_atom_in_cast_atom2348);
				dot_atom7 = dot_atom();
				PopFollow();

				stream_dot_atom.Add(dot_atom7.Tree);
				_last = (CommonTree)input.LT(1);
				PushFollow(Follow._type_in_cast_atom2350);
				type8 = type();
				PopFollow();

				stream_type.Add(type8.Tree);

				Match(input, TokenTypes.Up, null); 
				adaptor.AddChild(root_0, root_1);

				}

				// An empty name from dot_atom triggers a "... is not a variable" error at the
				// operand token's line and column. Checking continues, so later errors in the same
				// expression are still reported.
				if ((dot_atom7 != null ? dot_atom7.sVarName : default(string)) == "") {
				    OnError(String.Format("{0} is not a variable", (dot_atom7 != null ? dot_atom7.pVarToken : null).Text), (dot_atom7 != null ? dot_atom7.pVarToken : null).Line, (dot_atom7 != null ? dot_atom7.pVarToken : null).CharPositionInLine);
				    
				}
				// Checks the target type itself and reports errors at the first node of the type
				// subtree.
				CheckType((type8 != null ? type8.pType : default(ScriptVariableType)), (type8 != null ? ((CommonTree)type8.Start) : null).Token);
				// The value CheckCast returns becomes the cast's result type, and the temp below
				// is declared with it.
				retval.pType = CheckCast((dot_atom7 != null ? dot_atom7.pType : default(ScriptVariableType)), (type8 != null ? type8.pType : default(ScriptVariableType)), AS6.Token, false);
				retval.sVarName = GenerateTempVariable(retval.pType, codeBlock_stack.Peek().pcurrentScope, codeBlock_stack.Peek().ptempVars);
				retval.pVarToken = new CommonToken(AS6.Token);
				retval.pVarToken.Type = ID;
				retval.pVarToken.Text = retval.sVarName;
				retval.Tree = root_0;
				RewriteRuleSubtreeStream stream_retval = new RewriteRuleSubtreeStream(adaptor,
				                                                                      "rule retval",
				                                                                      retval!=null ? retval.Tree : null);
				
				root_0 = (CommonTree)adaptor.Nil();
				// -> ^( $AS ID dot_atom )
				{
				    {
				    // The output is ^(AS tempName operand). The type subtree is left out, so the
				    // cast's result type is carried by the temp created with that type.
				    CommonTree root_1 = (CommonTree)adaptor.Nil();
				    root_1 = (CommonTree)adaptor.BecomeRoot(stream_AS.NextNode(), root_1);
				    adaptor.AddChild(root_1, (CommonTree)adaptor.Create(ID, AS6.Token, retval.sVarName));
				    adaptor.AddChild(root_1, stream_dot_atom.NextTree());
				    adaptor.AddChild(root_0, root_1);
				    }

				}

				retval.Tree = root_0;
				}
				break;
			case 2:
				{
				{
				CommonTree root_1 = (CommonTree)adaptor.Nil();

				_last = (CommonTree)input.LT(1);
				// Walks ^(IS dot_atom type) in the same order as the cast branch.
				IS9 = (CommonTree)Match(input,IS,Follow._IS_in_cast_atom2381); 
				stream_IS.Add(IS9);


				Match(input, TokenTypes.Down, null); 
				_last = (CommonTree)input.LT(1);
				PushFollow(Follow._dot_atom_in_cast_atom2383);
				dot_atom10 = dot_atom();
				PopFollow();

				stream_dot_atom.Add(dot_atom10.Tree);
				_last = (CommonTree)input.LT(1);
				PushFollow(Follow._type_in_cast_atom2385);
				type11 = type();
				PopFollow();

				stream_type.Add(type11.Tree);

				Match(input, TokenTypes.Up, null); 
				adaptor.AddChild(root_0, root_1);

				}

				if ((dot_atom10 != null ? dot_atom10.sVarName : default(string)) == "") {
				    OnError(String.Format("{0} is not a variable", (dot_atom10 != null ? dot_atom10.pVarToken : null).Text), (dot_atom10 != null ? dot_atom10.pVarToken : null).Line, (dot_atom10 != null ? dot_atom10.pVarToken : null).CharPositionInLine);
				    
				}
				// CheckCast is called here only for its error reporting, because its return value
				// is discarded. An "is" test yields bool whatever the two types are.
				CheckCast((dot_atom10 != null ? dot_atom10.pType : default(ScriptVariableType)), (type11 != null ? type11.pType : default(ScriptVariableType)), IS9.Token, false);
				retval.pType=new ScriptVariableType("bool");
				retval.sVarName = GenerateTempVariable(retval.pType, codeBlock_stack.Peek().pcurrentScope, codeBlock_stack.Peek().ptempVars);
				retval.pVarToken = new CommonToken(IS9.Token);
				retval.pVarToken.Type = ID;
				retval.pVarToken.Text = retval.sVarName;
				retval.Tree = root_0;
				RewriteRuleSubtreeStream stream_retval = new RewriteRuleSubtreeStream(adaptor,
				                                                                      "rule retval",
				                                                                      retval!=null ? retval.Tree : null);
				
				root_0 = (CommonTree)adaptor.Nil();
				// -> ^( $IS ID dot_atom type )
				{
				    {
				    // Unlike the cast output, this output keeps the type subtree: ^(IS tempName
				    // operand type).
				    CommonTree root_1 = (CommonTree)adaptor.Nil();
				    root_1 = (CommonTree)adaptor.BecomeRoot(stream_IS.NextNode(), root_1);
				    adaptor.AddChild(root_1, (CommonTree)adaptor.Create(ID, IS9.Token, retval.sVarName));
				    adaptor.AddChild(root_1, stream_dot_atom.NextTree());
				    adaptor.AddChild(root_1, stream_type.NextTree());
				    adaptor.AddChild(root_0, root_1);
				    }

				}

				retval.Tree = root_0;
				}
				break;
			case 3:
				{
				root_0 = (CommonTree)adaptor.Nil();

				_last = (CommonTree)input.LT(1);
				PushFollow(Follow._dot_atom_in_cast_atom2413);
				dot_atom12 = dot_atom();
				PopFollow();

				adaptor.AddChild(root_0, dot_atom12.Tree);
				// The bare operand gets the same variable check as the cast and test operands.
				if ((dot_atom12 != null ? dot_atom12.sVarName : default(string)) == "") {
				    OnError(String.Format("{0} is not a variable", (dot_atom12 != null ? dot_atom12.pVarToken : null).Text), (dot_atom12 != null ? dot_atom12.pVarToken : null).Line, (dot_atom12 != null ? dot_atom12.pVarToken : null).CharPositionInLine);
				    
				}
				// Copies the operand's results through unchanged, with no temp variable.
				retval.pType=(dot_atom12 != null ? dot_atom12.pType : default(ScriptVariableType));retval.sVarName=(dot_atom12 != null ? dot_atom12.sVarName : default(string));retval.pVarToken=(dot_atom12 != null ? dot_atom12.pVarToken : null);
				}
				break;

			}
			// Turns the nil-rooted list into the rule's final tree.
			retval.Tree = (CommonTree)adaptor.RulePostProcessing(root_0);

		}
		catch (RecognitionException re) 
		{
			// Reports the error and resynchronises. retval keeps only the fields set before the
			// failure.
			ReportError(re);
			Recover(input,re);
		}
		return retval;
	}
	
	/// <summary>
	/// Resolves member access, array and function atoms, and constants. For a dotted chain, each
	/// step is typed against the result of the step on its left.
	/// </summary>
	[GrammarRule("dot_atom")]
	private PapyrusTypeWalker.dot_atom_return dot_atom()
	{
		PapyrusTypeWalker.dot_atom_return retval = new PapyrusTypeWalker.dot_atom_return(this) {Start = (CommonTree)input.LT(1)} ;
		CommonTree root_0 = null;

		CommonTree _last = null;
		CommonTree dot = null;
		PapyrusTypeWalker.dot_atom_return d = default(PapyrusTypeWalker.dot_atom_return);
		PapyrusTypeWalker.array_func_or_id_return array_func_or_id13 = default(PapyrusTypeWalker.array_func_or_id_return);
		PapyrusTypeWalker.array_atom_return array_atom14 = default(PapyrusTypeWalker.array_atom_return);
		PapyrusTypeWalker.constant_return constant15 = default(PapyrusTypeWalker.constant_return);

		CommonTree dot_tree=null;
		try 
		{
			int alt138 = 3;
			// DOT starts a member access. The second group goes to array_atom and the third group
			// to constant. Any other node type throws, and the catch below reports it.
			switch (input.LA(1)) 
			{
			case DOT:
				{
				alt138 = 1;
				}
				break;
			case ARRAYGET:
			case ARRAYSET:
			case CALL:
			case ID:
			case LENGTH:
			case NEWARRAY:
			case NEWSTRUCT:
			case PAREXPR:
				{
				alt138 = 2;
				}
				break;
			case BOOL:
			case FLOAT:
			case INTEGER:
			case NONE:
			case STRING:
				{
				alt138 = 3;
				}
				break;
			default:
				{
					NoViableAltException nvae = new NoViableAltException("", 43, 0, input, 1);
					throw nvae;
				}
			} 
			switch (alt138) 
			{
			case 1:
				{
				root_0 = (CommonTree)adaptor.Nil();

				_last = (CommonTree)input.LT(1);
				{
				CommonTree root_1 = (CommonTree)adaptor.Nil();

				_last = (CommonTree)input.LT(1);
				// Duplicates the matched DOT node and makes it the output root, so the output
				// keeps the same ^(DOT left right) shape.
				dot = (CommonTree)Match(input,DOT,Follow._DOT_in_dot_atom2435); 
				dot_tree = (CommonTree)adaptor.DupNode(dot);
				root_1 = (CommonTree)adaptor.BecomeRoot(dot_tree, root_1);


				Match(input, TokenTypes.Down, null); 
				_last = (CommonTree)input.LT(1);
				PushFollow(Follow._dot_atom_in_dot_atom2439);
				// Recursing first resolves the left side fully. For a tree nested as ^(DOT ^(DOT a
				// b) c), a is resolved, then b against a's type, then c against b's type.
				d = dot_atom();
				PopFollow();

				adaptor.AddChild(root_1, d.Tree);
				_last = (CommonTree)input.LT(1);
				PushFollow(Follow._array_func_or_id_in_dot_atom2443);
				// The left side's type and variable name are passed as context so the right-hand
				// member is looked up on them.
				array_func_or_id13 = array_func_or_id((d != null ? d.pType : default(ScriptVariableType)), (d != null ? d.sVarName : default(string)));
				PopFollow();

				adaptor.AddChild(root_1, array_func_or_id13.Tree);

				Match(input, TokenTypes.Up, null); 
				adaptor.AddChild(root_0, root_1);

				}

				// The whole dotted expression takes the type, variable and token of its last
				// member.
				retval.pType=(array_func_or_id13 != null ? array_func_or_id13.pType : default(ScriptVariableType));retval.sVarName=(array_func_or_id13 != null ? array_func_or_id13.sVarName : default(string));retval.pVarToken=(array_func_or_id13 != null ? array_func_or_id13.pVarToken : null);
				}
				break;
			case 2:
				{
				root_0 = (CommonTree)adaptor.Nil();

				_last = (CommonTree)input.LT(1);
				PushFollow(Follow._array_atom_in_dot_atom2456);
				// With no left side, array_atom receives a fixed "none" type and the name "!first"
				// instead of the context that the DOT branch passes in.
				array_atom14 = array_atom(new ScriptVariableType("none"), "!first");
				PopFollow();

				adaptor.AddChild(root_0, array_atom14.Tree);
				retval.pType=(array_atom14 != null ? array_atom14.pType : default(ScriptVariableType));retval.sVarName=(array_atom14 != null ? array_atom14.sVarName : default(string));retval.pVarToken=(array_atom14 != null ? array_atom14.pVarToken : null);
				}
				break;
			case 3:
				{
				root_0 = (CommonTree)adaptor.Nil();

				_last = (CommonTree)input.LT(1);
				PushFollow(Follow._constant_in_dot_atom2469);
				constant15 = constant();
				PopFollow();

				adaptor.AddChild(root_0, constant15.Tree);
				// A constant's variable name is its own text, so a literal such as 5 returns the
				// name "5". This non-empty name passes the not-a-variable check in cast_atom.
				retval.pType=(constant15 != null ? constant15.pType : default(ScriptVariableType));retval.sVarName=(constant15 != null ? ((CommonTree)constant15.Start) : null).Text;retval.pVarToken=(constant15 != null ? constant15.pVarToken : null);
				}
				break;

			}
			// Turns the nil-rooted list into the rule's final tree.
			retval.Tree = (CommonTree)adaptor.RulePostProcessing(root_0);

		}
		catch (RecognitionException re) 
		{
			// Reports the error and resynchronises. A caller reading the returned fields gets only
			// what was set before the failure.
			ReportError(re);
			Recover(input,re);
		}
		return retval;
	}
	#endregion
}
}
