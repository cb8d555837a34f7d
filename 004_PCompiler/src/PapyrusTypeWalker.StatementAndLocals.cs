/*
 * Walks the parsed syntax tree for statements and rebuilds it for code generation. statement looks
 * at the type of the current node and picks one of eight alternatives, each handled by its own
 * sub-rule. For an assignment it checks the target and value types, wraps the value in an AutoCast
 * result and rebuilds the EQUALS node with an extra ID child naming the variable. localDefinition
 * checks a declared local, flags it as defined in the current code block's scope, casts any
 * initial value to the declared type and rebuilds the VAR node. Both rules read the top of
 * codeBlock_stack, so a code block entry has to be on it when they run, and after every
 * alternative other than a local definition the block's temp vars are marked unused.
 */
using Antlr.Runtime;
using IList = System.Collections.IList;
using ArrayList = System.Collections.ArrayList;

using IDictionary = System.Collections.IDictionary;
using Hashtable = System.Collections.Hashtable;

using Antlr.Runtime.Tree;

using HashSet = System.Collections.Generic.HashSet<string>;

namespace	PCompiler
{

public partial class PapyrusTypeWalker : TreeParser
{
	[Antlr.Runtime.GrammarRuleAttribute("statement")]
	private AstTreeRuleReturnScope<CommonTree, CommonTree> statement()
	{
		// The pushed scope gives the assignment case a per-statement slot for its cast value tree;
		// it is popped in the finally block, so the stack stays balanced even when a recognition
		// error is caught.
		statement_stack.Push(new statement_scope(this));
		AstTreeRuleReturnScope<CommonTree, CommonTree> retval = new AstTreeRuleReturnScope<CommonTree, CommonTree>();
		((TreeRuleReturnScope<CommonTree>)retval).Start = (CommonTree)input.LT(1);
		CommonTree root_0 = null;
		CommonTree _first_0 = null;
		CommonTree _last = null;
		CommonTree eq = null;
		AstTreeRuleReturnScope<CommonTree, CommonTree> localDefinition1 = default(AstTreeRuleReturnScope<CommonTree, CommonTree>);
		l_value_return l_value2 = default(l_value_return);
		expression_return expression3 = default(expression_return);
		expression_return expression4 = default(expression_return);
		AstTreeRuleReturnScope<CommonTree, CommonTree> return_stat5 = default(AstTreeRuleReturnScope<CommonTree, CommonTree>);
		AstTreeRuleReturnScope<CommonTree, CommonTree> lockBlock6 = default(AstTreeRuleReturnScope<CommonTree, CommonTree>);
		AstTreeRuleReturnScope<CommonTree, CommonTree> tryLockBlock7 = default(AstTreeRuleReturnScope<CommonTree, CommonTree>);
		AstTreeRuleReturnScope<CommonTree, CommonTree> ifBlock8 = default(AstTreeRuleReturnScope<CommonTree, CommonTree>);
		AstTreeRuleReturnScope<CommonTree, CommonTree> whileBlock9 = default(AstTreeRuleReturnScope<CommonTree, CommonTree>);
		RewriteRuleNodeStream stream_EQUALS = new RewriteRuleNodeStream(this.adaptor, "token EQUALS");
		RewriteRuleSubtreeStream stream_l_value = new RewriteRuleSubtreeStream(this.adaptor, "rule l_value");
		RewriteRuleSubtreeStream stream_expression = new RewriteRuleSubtreeStream(this.adaptor, "rule expression");

		try 
    	{
    	// Every listed case overwrites alt25, and any other node type throws below, so the
    	// starting value of 8 never picks a branch by itself.
    	int alt25 = 8;
    	switch ( input.LA(1) ) 
    	{
    	case VAR:
    		{
    		alt25 = 1;
    		}
    		break;
    	case EQUALS:
    		{
    		alt25 = 2;
    		}
    		break;
    	// These node types are the ones accepted as the start of an expression, and
    	// localDefinition tests the same set when it decides whether an initial value follows.
    	case AND:
    	case ARRAYGET:
    	case ARRAYSET:
    	case AS:
    	case BOOL:
    	case CALL:
    	case DIVIDE:
    	case DOT:
    	case EQ:
    	case FLOAT:
    	case GT:
    	case GTE:
    	case ID:
    	case INTEGER:
    	case IS:
    	case LENGTH:
    	case LT:
    	case LTE:
    	case MINUS:
    	case MOD:
    	case MULT:
    	case NE:
    	case NEWARRAY:
    	case NEWSTRUCT:
    	case NONE:
    	case NOT:
    	case OR:
    	case PAREXPR:
    	case PLUS:
    	case STRING:
    	case UNARY_MINUS:
    		{
    		alt25 = 3;
    		}
    		break;
    	// The remaining single node types select the return, lock, try-lock, if and while
    	// alternatives, as the comments on cases 4 to 8 below show.
    	case RETURN:
    		{
    		alt25 = 4;
    		}
    		break;
    	case LOCKGUARD:
    		{
    		alt25 = 5;
    		}
    		break;
    	case TRYLOCKGUARD:
    		{
    		alt25 = 6;
    		}
    		break;
    	case IF:
    		{
    		alt25 = 7;
    		}
    		break;
    	case WHILE:
    		{
    		alt25 = 8;
    		}
    		break;
		default:
    		// This is caught by the handler at the end of the method, so the caller gets back a
    		// return scope whose Tree was never set.
    		NoViableAltException nvae = new NoViableAltException("", 32, 0, input, 1);
    		throw nvae;
    	}

    	switch (alt25) 
    	{
    	case 1:
    		// localDefinition
    		{
    		root_0 = (CommonTree)adaptor.Nil();

    		_last = (CommonTree)input.LT(1);
    		PushFollow(Follow._localDefinition_in_statement957);
    		localDefinition1 = localDefinition();
    		PopFollow();

    		adaptor.AddChild(root_0, localDefinition1.Tree);
    		}
    		break;
    	case 2:
    		// ^(eq= EQUALS l_value expression )
    		{
    		_first_0 = (CommonTree)input.LT(1);
    		CommonTree root_1 = (CommonTree)adaptor.Nil();

    		_last = (CommonTree)input.LT(1);
    		eq=(CommonTree)Match(input,EQUALS,Follow._EQUALS_in_statement964); 
    		stream_EQUALS.Add(eq);

    		// Down and Up bracket the children of EQUALS, so l_value and expression must be its
    		// two children, in that order.
    		Match(input, TokenTypes.Down, null); 
    		_last = (CommonTree)input.LT(1);
    		PushFollow(Follow._l_value_in_statement966);
    		l_value2 = l_value();
    		PopFollow();

    		stream_l_value.Add(l_value2.Tree);
    		_last = (CommonTree)input.LT(1);
    		PushFollow(Follow._expression_in_statement968);
    		expression3 = expression();
    		PopFollow();

    		stream_expression.Add(expression3.Tree);

    		Match(input, TokenTypes.Up, null); adaptor.AddChild(root_0, root_1);

    		// The target type comes from the l_value and the value type from the expression, and
    		// the l_value's first token is passed so that a reported error points at the
    		// assignment target.
    		CheckAssignmentType(l_value2 != null ? l_value2.pVarType : null, expression3 != null ? expression3.pType : null, ((l_value2 != null) ? (l_value2.Start) : null).Token);
    		string err = "";
    		// The cast tree is kept in the statement scope so the rewrite below attaches it in
    		// place of the raw expression tree; AutoCast receives the block's temp var list as
    		// well as the current scope.
    		statement_stack.Peek().pvalueExpressionTree = AutoCast( expression3 != null ? expression3.Tree : null, expression3 != null ? expression3.pType : null, l_value2 != null ? l_value2.pVarType : null, codeBlock_stack.Peek().pcurrentScope, codeBlock_stack.Peek().ptempVars, out err);
    		// Temp vars are released only after the type check and the cast are done, so the next
    		// statement in the block can reuse them.
    		MarkAllTempVarsAsUnused(codeBlock_stack.Peek().ptempVars);

    		// AST REWRITE
    		// elements:          l_value, eq
    		// rule labels:       retval
    		retval.Tree = root_0;
    		RewriteRuleSubtreeStream stream_retval = new RewriteRuleSubtreeStream( this.adaptor, "rule retval", retval != null ? retval.Tree : null );

    		root_0 = (CommonTree)adaptor.Nil();
    		// -> ^( EQUALS ID l_value statement_valueExpression )
    		{
    		    // The rebuilt node has three children. For an assignment to a variable named x, it
    		    // is EQUALS with a new ID node whose text is x, then the l_value tree, then the
    		    // value tree returned by AutoCast.
    		    CommonTree root_2 = (CommonTree)adaptor.Nil();
    		    root_2 = (CommonTree)adaptor.BecomeRoot(stream_EQUALS.NextNode(), root_2);

    		    // The new ID node takes its token from the EQUALS node but its text from the
    		    // l_value's variable name.
    		    adaptor.AddChild(root_2, (CommonTree)adaptor.Create(ID, eq.Token,  l_value2 != null ? l_value2.sVarName : null ) );
    		    adaptor.AddChild(root_2, stream_l_value.NextTree());
    		    adaptor.AddChild(root_2, statement_stack.Peek().pvalueExpressionTree);

    		    adaptor.AddChild(root_0, root_2);
    		}

    		// This replaces the tree set just before the rewrite with the rebuilt EQUALS tree.
    		retval.Tree = root_0;
    		}
    		break;
    	case 3:
    		// expression
    		{
    		root_0 = (CommonTree)adaptor.Nil();

    		_last = (CommonTree)input.LT(1);
    		PushFollow(Follow._expression_in_statement997);
    		expression4 = expression();
    		PopFollow();

    		adaptor.AddChild(root_0, expression4.Tree);
    		MarkAllTempVarsAsUnused(codeBlock_stack.Peek().ptempVars);

    		}
    		break;
    	case 4:
    		// return_stat
    		{
    		root_0 = (CommonTree)adaptor.Nil();

    		_last = (CommonTree)input.LT(1);
    		PushFollow(Follow._return_stat_in_statement1008);
    		return_stat5 = return_stat();
    		PopFollow();

    		adaptor.AddChild(root_0, return_stat5.Tree);
    		MarkAllTempVarsAsUnused(codeBlock_stack.Peek().ptempVars);

    		}
    		break;
    	case 5:
    		// lockBlock
    		{
    		root_0 = (CommonTree)adaptor.Nil();

    		_last = (CommonTree)input.LT(1);
    		PushFollow(Follow._lockBlock_in_statement1019);
    		lockBlock6 = lockBlock();
    		PopFollow();

    		adaptor.AddChild(root_0, lockBlock6.Tree);
    		MarkAllTempVarsAsUnused(codeBlock_stack.Peek().ptempVars);

    		}
    		break;
    	case 6:
    		// tryLockBlock
    		{
    		root_0 = (CommonTree)adaptor.Nil();

    		_last = (CommonTree)input.LT(1);
    		PushFollow(Follow._tryLockBlock_in_statement1030);
    		tryLockBlock7 = tryLockBlock();
    		PopFollow();

    		adaptor.AddChild(root_0, tryLockBlock7.Tree);
    		MarkAllTempVarsAsUnused(codeBlock_stack.Peek().ptempVars);

    		}
    		break;
    	case 7:
    		// ifBlock
    		{
    		root_0 = (CommonTree)adaptor.Nil();

    		_last = (CommonTree)input.LT(1);
    		PushFollow(Follow._ifBlock_in_statement1041);
    		ifBlock8 = ifBlock();
    		PopFollow();

    		adaptor.AddChild(root_0, ifBlock8.Tree);
    		MarkAllTempVarsAsUnused(codeBlock_stack.Peek().ptempVars);

    		}
    		break;
    	case 8:
    		// whileBlock
    		{
    		root_0 = (CommonTree)adaptor.Nil();

    		_last = (CommonTree)input.LT(1);
    		PushFollow(Follow._whileBlock_in_statement1052);
    		whileBlock9 = whileBlock();
    		PopFollow();

    		adaptor.AddChild(root_0, whileBlock9.Tree);
    		MarkAllTempVarsAsUnused(codeBlock_stack.Peek().ptempVars);

    		}
    		break;

    	}
    	// ANTLR's post-processing collapses a nil root that holds a single child into that child,
    	// so callers get the statement node itself rather than a nil wrapper.
    	retval.Tree = (CommonTree)adaptor.RulePostProcessing(root_0);
    	} catch (RecognitionException re) 
    	{
    		// After the error is reported and the input has recovered, retval is still returned,
    		// so callers have to accept a Tree that may be unset.
    		ReportError(re);
    		Recover(input,re);
    	} 
    	finally 
    	{
        	    statement_stack.Pop();

        	}
        return retval;
    }

    [Antlr.Runtime.GrammarRuleAttribute("localDefinition")]
    private AstTreeRuleReturnScope<CommonTree, CommonTree> localDefinition()
    {
    	// The scope holds the cast initial value between the type checks and the rewrite; the
    	// finally block pops it.
    	localDefinition_stack.Push(new localDefinition_scope(this));
    	AstTreeRuleReturnScope<CommonTree, CommonTree> retval = new AstTreeRuleReturnScope<CommonTree, CommonTree>();
    	((TreeRuleReturnScope<CommonTree>)retval).Start = (CommonTree)input.LT(1);
    	CommonTree root_0 = null;
    	CommonTree _first_0 = null;
    	CommonTree _last = null;
    	CommonTree ID10 = null;
    	CommonTree VAR11 = null;
    	type_return type12 = default(type_return);
    	expression_return expression13 = default(expression_return);
    	RewriteRuleNodeStream stream_VAR = new RewriteRuleNodeStream(this.adaptor, "token VAR");
    	RewriteRuleNodeStream stream_ID = new RewriteRuleNodeStream(this.adaptor, "token ID");
    	RewriteRuleSubtreeStream stream_type = new RewriteRuleSubtreeStream(this.adaptor, "rule type");
    	RewriteRuleSubtreeStream stream_expression = new RewriteRuleSubtreeStream(this.adaptor, "rule expression");
    	try 
    	{
    		// ^( VAR type ID ( expression )? )
    		{
    		_first_0 = (CommonTree)input.LT(1);
    		CommonTree root_1 = (CommonTree)adaptor.Nil();

    		_last = (CommonTree)input.LT(1);
    		VAR11=(CommonTree)Match(input,VAR,Follow._VAR_in_localDefinition1075); 
    		stream_VAR.Add(VAR11);

    		Match(input, TokenTypes.Down, null); 
    		_last = (CommonTree)input.LT(1);
    		PushFollow(Follow._type_in_localDefinition1077);
    		type12 = type();
    		PopFollow();

    		stream_type.Add(type12.Tree);
    		_last = (CommonTree)input.LT(1);
    		ID10=(CommonTree)Match(input,ID,Follow._ID_in_localDefinition1081); 
    		stream_ID.Add(ID10);

    		// ( expression )?
    		int alt55 = 2;
    		int LA55_0 = input.LA(1);

    		// If the next node can start an expression, the optional initial value is present; any
    		// other node, such as the Up marker, means the declaration has no value.
    		if (LA55_0 == AND || LA55_0 == ARRAYGET || (LA55_0 >= ARRAYSET && LA55_0 <= AS) || (LA55_0 >= BOOL && LA55_0 <= CALL) || LA55_0 == DIVIDE || LA55_0 == DOT || LA55_0 == EQ || LA55_0 == FLOAT || (LA55_0 >= GT && LA55_0 <= GTE) || LA55_0 == ID || LA55_0 == INTEGER || LA55_0 == IS || LA55_0 == LENGTH || (LA55_0 >= LT && LA55_0 <= MINUS) || LA55_0 == MOD || LA55_0 == MULT || LA55_0 == NE || (LA55_0 >= NEWARRAY && LA55_0 <= NEWSTRUCT) || (LA55_0 >= NONE && LA55_0 <= NOT) || LA55_0 == OR || (LA55_0 >= PAREXPR && LA55_0 <= PLUS) || LA55_0 == STRING || LA55_0 == UNARY_MINUS)
    		{
    			alt55 = 1;
    		}
    		switch (alt55) 
    		{
    		case 1:
    			// expression
    			{
    			_last = (CommonTree)input.LT(1);
    			PushFollow(Follow._expression_in_localDefinition1083);
    			expression13 = expression();
    			PopFollow();

    			stream_expression.Add(expression13.Tree);

    			}
    			break;

    		}


    		Match(input, TokenTypes.Up, null); adaptor.AddChild(root_0, root_1);

    		// Variables defined here are checked as function-level locals, using the name and the
    		// declared type.
    		CheckVariableDefinition(((ID10 != null) ? ID10.Text : null), type12 != null ? type12.pType : null, null, VarDefinitionLocation.Function, ID10.Token);
    		// This is the same check the assignment case uses, with the declared type as the
    		// target; when no initial value exists, null is passed as the value type.
    		CheckAssignmentType(type12 != null ? type12.pType : null, expression13 != null ? expression13.pType : null, ID10.Token);

    		// The initial value has already been walked at this point, so it was checked before
    		// the name was flagged as defined in the current scope.
    		codeBlock_stack.Peek().pcurrentScope.FlagVarAsDefined(((ID10 != null) ? ID10.Text : null));

    		// Only a declaration with an initial value gets a cast; without one, initialValueTree
    		// stays unset and the rewrite below takes the branch without it.
    		if ((expression13 != null ? expression13.Tree : null) != null)
    		{
    		string err = "";
    		    localDefinition_stack.Peek().initialValueTree = AutoCast( expression13 != null ? expression13.Tree : null, expression13 != null ? expression13.pType : null, type12 != null ? type12.pType : null, codeBlock_stack.Peek().pcurrentScope, codeBlock_stack.Peek().ptempVars, out err);
    		    
    		}

    		// AST REWRITE
    		// elements:          VAR, type, name
    		// token labels:      name
    		// rule labels:       retval
    		retval.Tree = root_0;
    		// Wrapping the matched ID node lets the rewrite reuse the original name node as the
    		// new tree's name child.
    		RewriteRuleNodeStream stream_name = new RewriteRuleNodeStream(this.adaptor, "token name", ID10);
    		RewriteRuleSubtreeStream stream_retval = new RewriteRuleSubtreeStream( this.adaptor, "rule retval", retval != null ? retval.Tree : null );

    		// The rewrite gives two shapes, VAR with type and name when no initial value exists,
    		// or VAR with type, name and the cast initial value.
    		root_0 = (CommonTree)adaptor.Nil();
    		// -> {expression13 == null}? ^( VAR type $name)
    		if ((expression13 != null ? expression13.Tree : null) == null)
    		{
    		    // ^( VAR type $name)
    		    {
    		    CommonTree root_2 = (CommonTree)adaptor.Nil();
    		    root_2 = (CommonTree)adaptor.BecomeRoot(stream_VAR.NextNode(), root_2);

    		    adaptor.AddChild(root_2, stream_type.NextTree());
    		    adaptor.AddChild(root_2, stream_name.NextNode());

    		    adaptor.AddChild(root_0, root_2);
    		    }

    		}
    		else
    		{
    		    // ^( VAR type $name localDefinition_initialValueTree)
    		    {
    		    CommonTree root_2 = (CommonTree)adaptor.Nil();
    		    root_2 = (CommonTree)adaptor.BecomeRoot(stream_VAR.NextNode(), root_2);

    		    adaptor.AddChild(root_2, stream_type.NextTree());
    		    adaptor.AddChild(root_2, stream_name.NextNode());
    		    // The AutoCast result is attached here, not the original expression tree, so code
    		    // generation sees the value already converted to the declared type.
    		    adaptor.AddChild(root_2, localDefinition_stack.Peek().initialValueTree);

    		    adaptor.AddChild(root_0, root_2);
    		    }

    		}

    		retval.Tree = root_0;
    		// This overwrites the assignment just above with the post-processed tree, which is
    		// what the caller receives.
    		retval.Tree = (CommonTree)adaptor.RulePostProcessing(root_0);
    		}
    		} catch (RecognitionException re)
    		{
    		ReportError(re);
    		Recover(input,re);
    		}
    		finally
    		{
	    // Popping in finally keeps localDefinition_stack matched with its push even when a
	    // recognition error was caught.
	    localDefinition_stack.Pop();

    		}
    return retval;

    }
}
}
