/*
 * Tree-walking rules that each match one node shape of the parsed script tree (a root token, Down,
 * its children, Up), copy the matched nodes into a new output tree through the adaptor and return
 * that tree in a return scope. propertyFunc and structBlock hand what they gathered to checking
 * methods only after their whole subtree has matched, while groupBlock sends each member to
 * groupPropOrField, which picks a property or a field rule from one token of lookahead. codeBlock
 * pushes a frame onto codeBlock_stack holding the function type, the current scope, a fresh
 * temp-variable dictionary and a child counter, so rules reached while walking its statements can
 * read the innermost frame through Peek; the frame is popped in finally. Every rule reports and
 * recovers from a RecognitionException instead of letting it escape, so a caller can get back a
 * scope whose Tree was never set.
 */
namespace  PCompiler 
{
using System.Collections;
using System.Collections.Generic;
using ArrayList = System.Collections.ArrayList;

using IDictionary		= System.Collections.IDictionary;
using Hashtable			= System.Collections.Hashtable;


using Antlr.Runtime;
using Antlr.Runtime.Tree;

public partial class PapyrusTypeWalker : TreeParser {

        /// <summary>
        /// Matches a PROPFUNC node whose single child is a function, walks that function with the
        /// empty state name and the property's name, and then passes the function's name to
        /// CheckPropertyFunction, which fills retval.IsGet through its out parameter. The output
        /// tree is a copy of PROPFUNC with the function's tree as its child.
        /// </summary>
        [GrammarRule("propertyFunc")]
    private PapyrusTypeWalker.propertyFunc_return propertyFunc(string aPropName)
    {
		PapyrusTypeWalker.propertyFunc_return retval = new PapyrusTypeWalker.propertyFunc_return(this);
		retval.Start = (CommonTree)input.LT(1);

		CommonTree root_0 = null;

		CommonTree PROPFUNC1 = null;
		PapyrusTypeWalker.function_return function2 = default(PapyrusTypeWalker.function_return);


        try 
    	{
			root_0 = (CommonTree)adaptor.Nil();

			CommonTree _first_0 = null;
			CommonTree _last = null;

			CommonTree root_1 = (CommonTree)adaptor.Nil();


			_last = (CommonTree)input.LT(1);
			// Match consumes the PROPFUNC token or throws a RecognitionException; the pushed
			// follow sets are what error recovery uses to resynchronise.
			PROPFUNC1 = (CommonTree)Match(input,PROPFUNC,Follow._PROPFUNC_in_propertyFunc768); 
			CommonTree PROPFUNC1_tree = (CommonTree)adaptor.DupNode(PROPFUNC1);


			root_1 = (CommonTree)adaptor.BecomeRoot(PROPFUNC1_tree, root_1);





			// Down and Up are the imaginary tokens that open and close a node's children in the
			// flattened tree stream; skipping either one would leave the walk out of step with the
			// tree.
			Match(input, TokenTypes.Down, null); 
			_last = (CommonTree)input.LT(1);
			PushFollow(Follow._function_in_propertyFunc770);
			function2 = function(ScriptObjectStateName.EmptyC, aPropName);
			PopFollow();


			adaptor.AddChild(root_1, function2.Tree);

			Match(input, TokenTypes.Up, null); 

			adaptor.AddChild(root_0, root_1);
				
			// The check runs only after the whole subtree matched, so an error earlier in the rule
			// skips it and IsGet is not assigned by this rule. A null function2 would pass the
			// default function name.
			CheckPropertyFunction(aPropName,(((!object.ReferenceEquals( function2, null ))) ? function2.Name : default(ScriptFunctionName)), out retval.IsGet, PROPFUNC1.Token);

			retval.Tree = (CommonTree)adaptor.RulePostProcessing(root_0);
		}
		catch (RecognitionException re) 
    	{
			// Recover consumes input until it resynchronises and the rule then returns normally,
			// with retval.Tree never assigned.
			ReportError(re);
			Recover(input,re);
		}
		finally 
    	{
        }
        return retval;
    }


        /// <summary>
        /// Matches a GROUP node holding a groupHeader followed by one or more members, each of them
        /// a property, auto property or field subtree, and copies them all under a copy of GROUP.
        /// </summary>
        [GrammarRule("groupBlock")]
    private AstTreeRuleReturnScope<CommonTree,CommonTree> groupBlock()
    {
		AstTreeRuleReturnScope<CommonTree,CommonTree> retval = new AstTreeRuleReturnScope<CommonTree,CommonTree>();
		retval.Start = (CommonTree)input.LT(1);

		CommonTree root_0 = null;

		CommonTree GROUP3 = null;
		AstTreeRuleReturnScope<CommonTree,CommonTree> groupHeader4 = default(AstTreeRuleReturnScope<CommonTree,CommonTree>);
		AstTreeRuleReturnScope<CommonTree,CommonTree> groupPropOrField5 = default(AstTreeRuleReturnScope<CommonTree,CommonTree>);


        try 
    	{
			root_0 = (CommonTree)adaptor.Nil();

			CommonTree _first_0 = null;
			CommonTree _last = null;

			CommonTree root_1 = (CommonTree)adaptor.Nil();


			_last = (CommonTree)input.LT(1);
			GROUP3 = (CommonTree)Match(input,GROUP,Follow._GROUP_in_groupBlock792); 
			CommonTree GROUP3_tree = (CommonTree)adaptor.DupNode(GROUP3);


			root_1 = (CommonTree)adaptor.BecomeRoot(GROUP3_tree, root_1);





			Match(input, TokenTypes.Down, null); 
			_last = (CommonTree)input.LT(1);
			PushFollow(Follow._groupHeader_in_groupBlock794);
			groupHeader4 = groupHeader();
			PopFollow();


			adaptor.AddChild(root_1, groupHeader4.Tree);
			// cnt2 counts the members matched so far, which makes the loop a one-or-more
			// repetition: a group with no members throws EarlyExitException for decision 27, and
			// the catch below reports it.
			int cnt2=0;
			try {
				while (true)
				{
					int alt2=2;
					try
					{
						int LA2_0 = input.LA(1);

						// Only these three token types start a member; any other token, normally
						// the Up that closes the group, ends the loop.
						if ( (LA2_0 == AUTOPROP || LA2_0 == PROPERTY || LA2_0 == VAR) )
						{
							alt2 = 1;
						}
					
					}
					finally
					{
						}
					
					if (alt2 == 1)
					{
					        	_last = (CommonTree)input.LT(1);
					        	PushFollow(Follow._groupPropOrField_in_groupBlock796);
					        	groupPropOrField5 = groupPropOrField();
					        	PopFollow();


					        	adaptor.AddChild(root_1, groupPropOrField5.Tree);

					}
					else
					{
					        // Once at least one member has matched, a non-member token just ends
					        // the loop, and the Up match that follows fails if anything else is
					        // left among the children.
					        if (cnt2 >= 1) break;

							EarlyExitException eee2 = new EarlyExitException(27, input);
							throw eee2;
					}
					cnt2++;
				}
			
			} finally {
			}
			
			Match(input, TokenTypes.Up, null); 

			adaptor.AddChild(root_0, root_1);
				

			retval.Tree = (CommonTree)adaptor.RulePostProcessing(root_0);
		}
		catch (RecognitionException re) 
    	{
			ReportError(re);
			Recover(input,re);
		}
		finally 
    	{
        }
        return retval;
    }


        /// <summary>
        /// Matches a HEADER node whose children are an ID, a USER_FLAGS node and an optional
        /// DOCSTRING, in that order, and returns only the copied tree; nothing is extracted into
        /// the return scope.
        /// </summary>
        [GrammarRule("groupHeader")]
    private AstTreeRuleReturnScope<CommonTree,CommonTree> groupHeader()
    {
		AstTreeRuleReturnScope<CommonTree,CommonTree> retval = new AstTreeRuleReturnScope<CommonTree,CommonTree>();
		retval.Start = (CommonTree)input.LT(1);

		CommonTree root_0 = null;

		CommonTree HEADER6 = null;
		CommonTree name = null;
		CommonTree aux = null;
		CommonTree docstring = null;

		CommonTree name_tree=null;
		CommonTree aux_tree=null;
		CommonTree docstring_tree=null;

        try 
    	{
			root_0 = (CommonTree)adaptor.Nil();

			CommonTree _first_0 = null;
			CommonTree _last = null;

			CommonTree root_1 = (CommonTree)adaptor.Nil();


			_last = (CommonTree)input.LT(1);
			HEADER6 = (CommonTree)Match(input,HEADER,Follow._HEADER_in_groupHeader812); 
			CommonTree HEADER6_tree = (CommonTree)adaptor.DupNode(HEADER6);


			root_1 = (CommonTree)adaptor.BecomeRoot(HEADER6_tree, root_1);





			Match(input, TokenTypes.Down, null); 
			_last = (CommonTree)input.LT(1);
			name = (CommonTree)Match(input,ID,Follow._ID_in_groupHeader814); 
			name_tree = (CommonTree)adaptor.DupNode(name);


			adaptor.AddChild(root_1, name_tree);

			_last = (CommonTree)input.LT(1);
			aux = (CommonTree)Match(input,USER_FLAGS,Follow._USER_FLAGS_in_groupHeader816); 
			aux_tree = (CommonTree)adaptor.DupNode(aux);


			adaptor.AddChild(root_1, aux_tree);

			int alt3=2;
			try
			{
				int LA3_0 = input.LA(1);

				// alt3 stays 2 when the next token is not DOCSTRING, so no switch case runs and Up
				// is matched next; a header with no docstring is therefore valid.
				if ( (LA3_0 == DOCSTRING) )
				{
					alt3 = 1;
				}
			}
			finally
			{
				}
			
			switch (alt3) 
			{
		
			    case 1 :
			        {
			        	_last = (CommonTree)input.LT(1);
			        	docstring = (CommonTree)Match(input,DOCSTRING,Follow._DOCSTRING_in_groupHeader818); 
			        	docstring_tree = (CommonTree)adaptor.DupNode(docstring);


			        	adaptor.AddChild(root_1, docstring_tree);

			        }
			        break;

			}


			Match(input, TokenTypes.Up, null); 

			adaptor.AddChild(root_0, root_1);
				

			retval.Tree = (CommonTree)adaptor.RulePostProcessing(root_0);
		}
		catch (RecognitionException re) 
    	{
			ReportError(re);
			Recover(input,re);
		}
		finally 
    	{
        }
        return retval;
    }


        /// <summary>
        /// Chooses between two rules by one token of lookahead: AUTOPROP or PROPERTY goes to
        /// propertyBlock and VAR goes to fieldDefinition. Any other token raises
        /// NoViableAltException for decision 29, which is reported and recovered from here.
        /// </summary>
        [GrammarRule("groupPropOrField")]
    private AstTreeRuleReturnScope<CommonTree,CommonTree> groupPropOrField()
    {
		AstTreeRuleReturnScope<CommonTree,CommonTree> retval = new AstTreeRuleReturnScope<CommonTree,CommonTree>();
		retval.Start = (CommonTree)input.LT(1);

		CommonTree root_0 = null;

		AstTreeRuleReturnScope<CommonTree,CommonTree> propertyBlock7 = default(AstTreeRuleReturnScope<CommonTree,CommonTree>);
		AstTreeRuleReturnScope<CommonTree,CommonTree> fieldDefinition8 = default(AstTreeRuleReturnScope<CommonTree,CommonTree>);

        try 
    	{
			int alt4=2;
			try
			{
				int LA4_0 = input.LA(1);

				if ( (LA4_0 == AUTOPROP || LA4_0 == PROPERTY) )
				{
					alt4 = 1;
				}
				else if ( (LA4_0 == VAR) )
				{
					alt4 = 2;
				}
			 	else 
			 	{
					NoViableAltException nvae = new NoViableAltException("", 29, 0, input, 1);

					throw nvae;
				}
			}
			finally
			{
				}
			
			switch (alt4) 
			{
		
			    case 1 :
			        {
			        	root_0 = (CommonTree)adaptor.Nil();

			        	CommonTree _first_0 = null;
			        	CommonTree _last = null;


			        	_last = (CommonTree)input.LT(1);
			        	PushFollow(Follow._propertyBlock_in_groupPropOrField833);
			        	propertyBlock7 = propertyBlock();
			        	PopFollow();


			        	adaptor.AddChild(root_0, propertyBlock7.Tree);

			        }
			        break;
			    case 2 :
			        {
			        	root_0 = (CommonTree)adaptor.Nil();

			        	CommonTree _first_0 = null;
			        	CommonTree _last = null;


			        	_last = (CommonTree)input.LT(1);
			        	PushFollow(Follow._fieldDefinition_in_groupPropOrField839);
			        	// fieldDefinition is called with false here, while structBlock calls the
			        	// same rule with true.
			        	fieldDefinition8 = fieldDefinition(false);
			        	PopFollow();


			        	adaptor.AddChild(root_0, fieldDefinition8.Tree);

			        }
			        break;
			

			}
			retval.Tree = (CommonTree)adaptor.RulePostProcessing(root_0);
		}
		catch (RecognitionException re) 
    	{
			ReportError(re);
			Recover(input,re);
		}
		finally 
    	{
        }
        return retval;
    }


        /// <summary>
        /// Matches a STRUCT node holding a structHeader followed by one or more VAR field
        /// definitions. After the whole subtree has matched, the struct's name and the STRUCT token
        /// are passed to CheckStructOverride.
        /// </summary>
        [GrammarRule("structBlock")]
    private AstTreeRuleReturnScope<CommonTree,CommonTree> structBlock()
    {
		AstTreeRuleReturnScope<CommonTree,CommonTree> retval = new AstTreeRuleReturnScope<CommonTree,CommonTree>();
		retval.Start = (CommonTree)input.LT(1);

		CommonTree root_0 = null;

		CommonTree STRUCT10 = null;
		PapyrusTypeWalker.structHeader_return structHeader9 = default(PapyrusTypeWalker.structHeader_return);
		AstTreeRuleReturnScope<CommonTree,CommonTree> fieldDefinition11 = default(AstTreeRuleReturnScope<CommonTree,CommonTree>);


        try 
    	{
			root_0 = (CommonTree)adaptor.Nil();

			CommonTree _first_0 = null;
			CommonTree _last = null;

			CommonTree root_1 = (CommonTree)adaptor.Nil();


			_last = (CommonTree)input.LT(1);
			STRUCT10 = (CommonTree)Match(input,STRUCT,Follow._STRUCT_in_structBlock855); 
			CommonTree STRUCT10_tree = (CommonTree)adaptor.DupNode(STRUCT10);


			root_1 = (CommonTree)adaptor.BecomeRoot(STRUCT10_tree, root_1);





			Match(input, TokenTypes.Down, null); 
			_last = (CommonTree)input.LT(1);
			PushFollow(Follow._structHeader_in_structBlock857);
			structHeader9 = structHeader();
			PopFollow();


			adaptor.AddChild(root_1, structHeader9.Tree);
			// This is the same one-or-more loop as in groupBlock: a struct without any VAR field
			// throws EarlyExitException for decision 30, and that skips the CheckStructOverride
			// call.
			int cnt5=0;
			try {
				while (true)
				{
					int alt5=2;
					try
					{
						int LA5_0 = input.LA(1);

						if ( (LA5_0 == VAR) )
						{
							alt5 = 1;
						}
					
					}
					finally
					{
						}
					
					if (alt5 == 1)
					{
					        	_last = (CommonTree)input.LT(1);
					        	PushFollow(Follow._fieldDefinition_in_structBlock859);
					        	fieldDefinition11 = fieldDefinition(true);
					        	PopFollow();


					        	adaptor.AddChild(root_1, fieldDefinition11.Tree);

					}
					else
					{
					        if (cnt5 >= 1) break;

							EarlyExitException eee5 = new EarlyExitException(30, input);
							throw eee5;
					}
					cnt5++;
				}
			
			} finally {
			}
			
			Match(input, TokenTypes.Up, null); 

			adaptor.AddChild(root_0, root_1);
				
			// Null is passed only when structHeader9 itself is null; if structHeader recovered
			// from an error, its sName may never have been set.
			CheckStructOverride((((!object.ReferenceEquals( structHeader9, null ))) ? structHeader9.sName : null), STRUCT10.Token);
			retval.Tree = (CommonTree)adaptor.RulePostProcessing(root_0);
		}
		catch (RecognitionException re) 
    	{
			ReportError(re);
			Recover(input,re);
		}
		finally 
    	{
        }
        return retval;
    }


        /// <summary>
        /// Matches a HEADER node with exactly one ID child and returns that ID's text in sName,
        /// which structBlock uses.
        /// </summary>
        [GrammarRule("structHeader")]
    private PapyrusTypeWalker.structHeader_return structHeader()
    {
		PapyrusTypeWalker.structHeader_return retval = new PapyrusTypeWalker.structHeader_return(this);
		retval.Start = (CommonTree)input.LT(1);

		CommonTree root_0 = null;

		CommonTree HEADER12 = null;
		CommonTree name = null;

		CommonTree name_tree=null;

        try 
    	{
			root_0 = (CommonTree)adaptor.Nil();

			CommonTree _first_0 = null;
			CommonTree _last = null;

			CommonTree root_1 = (CommonTree)adaptor.Nil();


			_last = (CommonTree)input.LT(1);
			HEADER12 = (CommonTree)Match(input,HEADER,Follow._HEADER_in_structHeader884); 
			CommonTree HEADER12_tree = (CommonTree)adaptor.DupNode(HEADER12);


			root_1 = (CommonTree)adaptor.BecomeRoot(HEADER12_tree, root_1);





			Match(input, TokenTypes.Down, null); 
			_last = (CommonTree)input.LT(1);
			name = (CommonTree)Match(input,ID,Follow._ID_in_structHeader886); 
			name_tree = (CommonTree)adaptor.DupNode(name);


			adaptor.AddChild(root_1, name_tree);


			Match(input, TokenTypes.Up, null); 

			adaptor.AddChild(root_0, root_1);
				
			// sName is assigned only after Up has matched, so a header with any extra child throws
			// first and leaves sName unset.
			retval.sName = name.Text;
			retval.Tree = (CommonTree)adaptor.RulePostProcessing(root_0);
		}
		catch (RecognitionException re) 
    	{
			ReportError(re);
			Recover(input,re);
		}
		finally 
    	{
        }
        return retval;
    }


        /// <summary>
        /// Matches a BLOCK node with zero or more statements. Unlike the other rules, it does not
        /// keep a copy of the matched nodes; the result is whatever CreateBlockTree builds from the
        /// BLOCK token, the statement trees and this block's temp-variable dictionary.
        /// </summary>
        [GrammarRule("codeBlock")]
    private AstTreeRuleReturnScope<CommonTree,CommonTree> codeBlock(ScriptFunctionType apFunctionType, ScriptScope apCurrentScope)
    {
        // The frame is pushed before anything else, so statement rules walked inside this block,
        // including nested code blocks, reach it through Peek; the Pop in finally keeps the stack
        // balanced even when an error is recovered from.
        codeBlock_stack.Push(new codeBlock_scope(this));
		AstTreeRuleReturnScope<CommonTree,CommonTree> retval = new AstTreeRuleReturnScope<CommonTree,CommonTree>();
		retval.Start = (CommonTree)input.LT(1);

		CommonTree root_0 = null;

		CommonTree BLOCK13 = null;
		List<CommonTree> list_statement = null;
		AstTreeRuleReturnScope<CommonTree,CommonTree> statement14 = default(AstTreeRuleReturnScope<CommonTree,CommonTree>);
		RewriteRuleNodeStream stream_BLOCK = new RewriteRuleNodeStream(adaptor,"token BLOCK");
		RewriteRuleSubtreeStream stream_statement = new RewriteRuleSubtreeStream(adaptor,"rule statement");
		codeBlock_stack.Peek().pfunctionType =  apFunctionType;
		codeBlock_stack.Peek().pcurrentScope =  apCurrentScope;
		// Each block gets a new dictionary, so entries added while this frame is on top of the
		// stack belong to this block alone and not to any enclosing block.
		codeBlock_stack.Peek().ptempVars =  new Dictionary<string, ScriptVariableType>();
		codeBlock_stack.Peek().inextScopeChild =  0;

        try 
    	{
			{
				CommonTree root_1 = (CommonTree)adaptor.Nil();

				CommonTree _first_0 = null;
				CommonTree _last = null;


				_last = (CommonTree)input.LT(1);
				BLOCK13 = (CommonTree)Match(input,BLOCK,Follow._BLOCK_in_codeBlock916);  
				stream_BLOCK.Add(BLOCK13);


				// A BLOCK can have no children; the Down check makes the statement list optional,
				// and in that case list_statement stays null when it reaches CreateBlockTree.
				if ( input.LA(1) == TokenTypes.Down )
				{
					Match(input, TokenTypes.Down, null); 
					for ( ; ; )
					{
						int alt6=2;
						try
						{
							int LA6_0 = input.LA(1);

							// The test accepts every token type that can begin a statement, some
							// of them by number only; any other token, normally Up, ends the loop.
							if ( (LA6_0 == AND || LA6_0 == ARRAYGET || (LA6_0 >= ARRAYSET && LA6_0 <= AS) || (LA6_0 >= BOOL && LA6_0 <= CALL) || LA6_0 == DIVIDE || LA6_0 == DOT || (LA6_0 >= EQ && LA6_0 <= EQUALS) || LA6_0 == FLOAT || (LA6_0 >= GT && LA6_0 <= GTE) || LA6_0 == ID || LA6_0 == IF || LA6_0 == INTEGER || LA6_0 == IS || (LA6_0 >= LENGTH && LA6_0 <= LOCKGUARD) || (LA6_0 >= LT && LA6_0 <= MINUS) || LA6_0 == MOD || LA6_0 == MULT || LA6_0 == NE || (LA6_0 >= NEWARRAY && LA6_0 <= NEWSTRUCT) || (LA6_0 >= NONE && LA6_0 <= NOT) || LA6_0 == OR || (LA6_0 >= PAREXPR && LA6_0 <= PLUS) || LA6_0 == RETURN || LA6_0 == STRING || (LA6_0 >= TRYLOCKGUARD && LA6_0 <= UNARY_MINUS) || LA6_0 == VAR || LA6_0 == WHILE) )
							{
								alt6 = 1;
							}
						
						}
						finally
						{
							}
						
						if (alt6 == 1)
						{
						        	_last = (CommonTree)input.LT(1);
						        	PushFollow(Follow._statement_in_codeBlock921);
						        	statement14 = statement();
						        	PopFollow();

						        	stream_statement.Add(statement14.Tree);
						        	// The list is created when the first statement arrives, so an
						        	// empty block never allocates it.
						        	if (list_statement == null) list_statement = new List<CommonTree>();
						        	list_statement.Add(statement14.Tree);


						}
						else
						{
						        break;
						}
					}

					Match(input, TokenTypes.Up, null); 
				}

				// What is assembled from root_0 here does not last: root_0 is reset to a new Nil
				// root below, and only the tree returned by CreateBlockTree is attached to it.
				adaptor.AddChild(root_0, root_1);

				retval.Tree = root_0;
				RewriteRuleSubtreeStream stream_retval = new RewriteRuleSubtreeStream(adaptor, "rule retval", (retval!=null ? retval.Tree : default(CommonTree)));

				root_0 = (CommonTree)adaptor.Nil();
				{
					// This runs after all statements have been walked, and nested blocks have
					// already popped their own frames, so Peek returns this block's frame with
					// every temp variable added during its statements.
					adaptor.AddChild(root_0, CreateBlockTree(BLOCK13.Token, list_statement, codeBlock_stack.Peek().ptempVars));
				}


				retval.Tree = root_0;
				retval.Tree = (CommonTree)adaptor.RulePostProcessing(root_0);
			}

		}
		catch (RecognitionException re) 
    	{
			ReportError(re);
			Recover(input,re);
		}
		finally 
    	{
            codeBlock_stack.Pop();

        }
        return retval;
    }


}
} // namespace
