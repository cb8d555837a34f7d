/*
 * Parser rules that each pick a branch by peeking at upcoming tokens, then match tokens or call
 * sub-rules. Each returns an AstParserRuleReturnScope holding its first token, its last consumed
 * token and the tree it built. func_or_id and lockExpr choose a branch from one or two lookahead
 * tokens, while return_stat and lockBlock decide optional and repeated parts the same way.
 * lockBlock pushes a lockBlock_scope frame and makes a child ScriptScope named "lock". It passes
 * that scope to lockExpr, which hands the locked names to AddLocksToScope, and to every statement
 * in the body. While state.backtracking is above zero, rules build no trees, skip AddLocksToScope
 * and signal failure through state.failed instead of throwing.
 */
using System.Collections.Generic;
using Antlr.Runtime;
using Stack = System.Collections.Generic.Stack<object>;
using IDictionary = System.Collections.IDictionary;
using Hashtable = System.Collections.Hashtable;
      using Antlr.Runtime.Tree;

namespace  PCompiler 
{
public partial class PapyrusParser : Parser
{
    /// <summary>
    /// Parses a function call, a type name or the LENGTH keyword. The chosen tree is added as the
    /// only child of a nil root, and RulePostProcessing then unwraps it.
    /// </summary>
    [GrammarRule("func_or_id")]
    private AstParserRuleReturnScope<object, IToken> func_or_id()
    {
        AstParserRuleReturnScope<object, IToken> retval = new AstParserRuleReturnScope<object, IToken>();
        // Start is captured before anything is consumed, so both the finished tree and an error
        // node can span from the rule's first token.
        retval.Start = input.LT(1);
        object root_0 = null;

        IToken LENGTH6 = default(IToken);
        AstParserRuleReturnScope<object, IToken> function_call5 = default(AstParserRuleReturnScope<object, IToken>);

        PapyrusParser.scriptType_return scriptType7 = default(PapyrusParser.scriptType_return);


        object LENGTH6_tree=null;

        try 
    	{
    	    int alt3 = 3;
    	    try 
    	    {
    		// Two tokens of lookahead are needed because a function call and a type name can both
    		// begin with ID; only the token after the ID tells them apart.
    		int LA3_0 = input.LA(1);

    		if ( (LA3_0 == ID) )
    		{
    		    int LA3_1 = input.LA(2);

    		    // Example: ID followed by LPAREN selects function_call; ID followed by COMMA or
    		    // RPAREN falls into the set below and selects scriptType.
    		    if ( (LA3_1 == LPAREN) )
    		    {
    		        alt3 = 1;
    		    }
    		    else if ( ((LA3_1 >= COLON && LA3_1 <= COMMA) || (LA3_1 >= EOL && LA3_1 <= EQ) || (LA3_1 >= GT && LA3_1 <= GTE) || (LA3_1 >= LT && LA3_1 <= MINUS) || LA3_1 == RPAREN || LA3_1 == AND || LA3_1 == AS || LA3_1 == CONST || LA3_1 == DIVIDE || LA3_1 == DOT || LA3_1 == IS || LA3_1 == LBRACKET || LA3_1 == MOD || LA3_1 == MULT || LA3_1 == NE || LA3_1 == OR || LA3_1 == PLUS || LA3_1 == RBRACKET) )
    		    {
    		        alt3 = 2;
    		    }
    		    else 
    		    {
    		        // In speculative mode the rule sets state.failed and returns the partly filled
    		        // retval instead of throwing, so the caller can try another alternative
    		        // without unwinding an exception.
    		        if (state.backtracking > 0) {state.failed = true; return retval;}
    		        NoViableAltException nvae_d3s1 =
    		            new NoViableAltException("", 53, 1, input, 2);

    		        throw nvae_d3s1;
    		    }
    		}
    		else if ( (LA3_0 == LENGTH) )
    		{
    		    alt3 = 3;
    		}
    		else 
    		{
    		    if (state.backtracking > 0) {state.failed = true; return retval;}
    		    // A first token that is neither ID nor LENGTH cannot start this rule; outside
    		    // backtracking the exception is caught below and reported.
    		    NoViableAltException nvae_d3s0 =
    		        new NoViableAltException("", 53, 0, input, 1);

    		    throw nvae_d3s0;
    		}
    	    }
    	    finally 
    	    {
    	    }
    	    switch (alt3) 
    	    	{
    	    	    case 1 :
    	    	        // PapyrusParser.g:207:4: function_call
    	    	        {
    	    	        	// Each alternative starts from a nil root and adds the sub-rule's tree
    	    	        	// as its only child.
    	    	        	root_0 = (object)adaptor.Nil();

    	    	        	// The pushed follow set tells error recovery inside function_call
    	    	        	// which tokens may come after it. PopFollow runs before the failed
    	    	        	// check, so the stack stays balanced on the early return.
    	    	        	PushFollow(Follow._function_call_in_func_or_id3186);
    	    	        	function_call5 = function_call();
    	    	        	PopFollow();
    	    	        	if (state.failed) return retval;
    	    	        	// Trees are attached only outside backtracking; during speculation the
    	    	        	// sub-rule builds no tree.
    	    	        	if ( state.backtracking == 0 ) adaptor.AddChild(root_0, function_call5.Tree);

    	    	        }
    	    	        break;
    	    	    case 2 :
    	    	        // PapyrusParser.g:208:4: scriptType
    	    	        {
    	    	        	root_0 = (object)adaptor.Nil();

    	    	        	PushFollow(Follow._scriptType_in_func_or_id3192);
    	    	        	scriptType7 = scriptType();
    	    	        	PopFollow();
    	    	        	if (state.failed) return retval;
    	    	        	if ( state.backtracking == 0 ) adaptor.AddChild(root_0, scriptType7.Tree);

    	    	        }
    	    	        break;
    	    	    case 3 :
    	    	        // PapyrusParser.g:209:4: LENGTH
    	    	        {
    	    	        	root_0 = (object)adaptor.Nil();

    	    	        	// Match consumes the LENGTH token. The failed check right after it
    	    	        	// covers the backtracking case, where a mismatch sets state.failed
    	    	        	// instead of throwing.
    	    	        	LENGTH6=(IToken)Match(input,LENGTH,Follow._LENGTH_in_func_or_id3200); if (state.failed) return retval;
    	    	        	if ( state.backtracking == 0 )
    	    	        	{LENGTH6_tree = (object)adaptor.Create(LENGTH6);
    	    	        		adaptor.AddChild(root_0, LENGTH6_tree);
    	    	        	}

    	    	        }
    	    	        break;

    	    	}
    	    // LT(-1) is the last consumed token, so Stop marks the end of whichever alternative
    	    // ran.
    	    retval.Stop = input.LT(-1);

    	    	if ( state.backtracking == 0 )
    		{	retval.Tree = (object)adaptor.RulePostProcessing(root_0);
    			adaptor.SetTokenBoundaries(retval.Tree, (IToken) retval.Start, (IToken) retval.Stop);
            }
    	}
    	catch (RecognitionException re) 
    	{
    		// ReportError records the problem and Recover skips tokens to resynchronise. The tree
    		// becomes an error node covering the tokens from Start to the last consumed one.
    		ReportError(re);
    		Recover(input,re);
    	retval.Tree = (object)adaptor.ErrorNode(input, (IToken) retval.Start, input.LT(-1), re);
        }
        finally 
    	{
        }
        return retval;
    }

    /// <summary>
    /// Parses a return statement. RETURN becomes the root and an optional expression its only
    /// child; the terminator is required but left out of the tree. Example: RETURN, an expression
    /// and a terminator give ^(RETURN expr), while RETURN and a terminator alone give a lone RETURN
    /// node.
    /// </summary>
    [GrammarRule("return_stat")]
    private AstParserRuleReturnScope<object, IToken> return_stat()
    {
        AstParserRuleReturnScope<object, IToken> retval = new AstParserRuleReturnScope<object, IToken>();
        retval.Start = input.LT(1);
        object root_0 = null;

        IToken RETURN8 = default(IToken);
        AstParserRuleReturnScope<object, IToken> expression9 = default(AstParserRuleReturnScope<object, IToken>);

        object RETURN8_tree=null;

        try 
    	{
    	    // PapyrusParser.g:213:4: RETURN ( expression )? terminator
    	    {
    	    	root_0 = (object)adaptor.Nil();

    	    	RETURN8=(IToken)Match(input,RETURN,Follow._RETURN_in_return_stat3213); if (state.failed) return retval;
    	    	if ( state.backtracking == 0 )
    	    	{RETURN8_tree = (object)adaptor.Create(RETURN8);
    	    		// BecomeRoot on the empty nil root makes the RETURN node the root, so anything
    	    		// added later hangs beneath it.
    	    		root_0 = (object)adaptor.BecomeRoot(RETURN8_tree, root_0);
    	    	}
    	    	// PapyrusParser.g:213:12: ( expression )?
    	    	int alt4 = 2;
    	    	try 
    	    	{
    	    	    // The value is parsed only if the next token is one of these expression-start
    	    	    // types. Any other token, such as the terminator, leaves alt4 at 2 and skips
    	    	    // the value.
    	    	    switch ( input.LA(1) ) 
    	    	    {
    	    	        case LPAREN:
    	    	        case BOOL:
    	    	        case FLOAT:
    	    	        case ID:
    	    	        case STRING:
    	    	        case LENGTH:
    	    	        case INTEGER:
    	    	        case MINUS:
    	    	        case NEW:
    	    	        case NONE:
    	    	        case NOT:
    	    	        	{
    	    	            alt4 = 1;
    	    	            }
    	    	            break;
    	    	    }

    	    	}
    	    	finally 
    	    	{
    	    	}
    	    	switch (alt4) 
    	    	{
    	    	    case 1 :
    	    	        // PapyrusParser.g:0:0: expression
    	    	        {
    	    	        	PushFollow(Follow._expression_in_return_stat3216);
    	    	        	expression9 = expression();
    	    	        	PopFollow();
    	    	        	if (state.failed) return retval;
    	    	        	if ( state.backtracking == 0 ) adaptor.AddChild(root_0, expression9.Tree);

    	    	        }
    	    	        break;

    	    	}

    	    	// The terminator is checked for syntax only and its result is dropped, so line
    	    	// ends never appear in the return tree.
    	    	PushFollow(Follow._terminator_in_return_stat3219);
    	    	terminator();
    	    	PopFollow();
    	    	if (state.failed) return retval;

    	    	retval.Stop = input.LT(-1);

    	    	if ( state.backtracking == 0 )
    	    	{	retval.Tree = (object)adaptor.RulePostProcessing(root_0);
    	    		adaptor.SetTokenBoundaries(retval.Tree, (IToken) retval.Start, (IToken) retval.Stop);
            }
    	    }

    	}
    	catch (RecognitionException re) 
    	{
    		ReportError(re);
    		Recover(input,re);
    	// Recovery works as in func_or_id: report, resynchronise, and return an error node
    	// spanning the consumed tokens.
    	retval.Tree = (object)adaptor.ErrorNode(input, (IToken) retval.Start, input.LT(-1), re);
        }
        finally 
    	{
        }
        return retval;
    }

    /// <summary>
    /// Parses a lock-guard block: LOCKGUARD with its lock list, zero or more statements, then
    /// ENDLOCKGUARD, with a terminator after the header and after the footer. Matched parts are
    /// collected into rewrite streams and rebuilt as ^(LOCKGUARD names ^(BLOCK statements)
    /// ENDLOCKGUARD), dropping both terminators.
    /// </summary>
    [GrammarRule("lockBlock")]
    private AstParserRuleReturnScope<object, IToken> lockBlock(ScriptScope aCurrentScope)
    {
    		// Each call pushes its own lockBlock_scope frame, so a block parsed inside another
    		// gets a separate frame. The finally block pops it on every exit, including early
    		// returns and recovered errors.
    		lockBlock_stack.Push(new lockBlock_scope(this));
        AstParserRuleReturnScope<object, IToken> retval = new AstParserRuleReturnScope<object, IToken>();
        retval.Start = input.LT(1);
        object root_0 = null;

        IToken LOCKGUARD10 = default(IToken);
        IToken ENDLOCKGUARD13 = default(IToken);
        AstParserRuleReturnScope<object, IToken> lockExpr11 = default(AstParserRuleReturnScope<object, IToken>);

        AstParserRuleReturnScope<object, IToken> terminator12 = default(AstParserRuleReturnScope<object, IToken>);

        AstParserRuleReturnScope<object, IToken> statement14 = default(AstParserRuleReturnScope<object, IToken>);

        AstParserRuleReturnScope<object, IToken> terminator15 = default(AstParserRuleReturnScope<object, IToken>);

        // Rewrite streams hold matched tokens and subtrees in order, so the tree can be assembled
        // in a new shape after the whole rule has matched.
        RewriteRuleTokenStream stream_LOCKGUARD = new RewriteRuleTokenStream(adaptor,"token LOCKGUARD");
        RewriteRuleTokenStream stream_ENDLOCKGUARD = new RewriteRuleTokenStream(adaptor,"token ENDLOCKGUARD");
        RewriteRuleSubtreeStream stream_lockExpr = new RewriteRuleSubtreeStream(adaptor,"rule lockExpr");
        RewriteRuleSubtreeStream stream_terminator = new RewriteRuleSubtreeStream(adaptor,"rule terminator");
        RewriteRuleSubtreeStream stream_statement = new RewriteRuleSubtreeStream(adaptor,"rule statement");
    	
    		// The lock scope is a child of the caller's scope, made before any token is matched so
    		// that lockExpr and the body can both use it. It is created during backtracking as
    		// well.
    		lockBlock_stack.Peek().parentScope = aCurrentScope;
    		lockBlock_stack.Peek().lockScope = new ScriptScope(aCurrentScope, "lock");

        try 
    	{
    	    // PapyrusParser.g:338:2: ( LOCKGUARD lockExpr terminator ( statement )* ENDLOCKGUARD terminator -> ^( LOCKGUARD lockExpr ^( BLOCK ( statement )* ) ENDLOCKGUARD ) )
    	    // PapyrusParser.g:338:4: LOCKGUARD lockExpr terminator ( statement )* ENDLOCKGUARD terminator
    	    {
    	    	LOCKGUARD10=(IToken)Match(input,LOCKGUARD,Follow._LOCKGUARD_in_lockBlock3243); if (state.failed) return retval; 
    	    	if ( (state.backtracking==0) ) stream_LOCKGUARD.Add(LOCKGUARD10);

    	    	PushFollow(Follow._lockExpr_in_lockBlock3245);
    	    	// lockExpr receives the lock scope as its target, so the names it collects are
    	    	// passed to AddLocksToScope for that scope rather than the caller's.
    	    	lockExpr11 = lockExpr(lockBlock_stack.Peek().lockScope);
    	    	PopFollow();
    	    	if (state.failed) return retval;
    	    	if ( (state.backtracking==0) ) stream_lockExpr.Add(lockExpr11.Tree);
    	    	PushFollow(Follow._terminator_in_lockBlock3248);
    	    	terminator12 = terminator();
    	    	PopFollow();
    	    	if (state.failed) return retval;
    	    	if ( (state.backtracking==0) ) stream_terminator.Add(terminator12.Tree);
    	    	// PapyrusParser.g:339:3: ( statement )*
    	    	while (true)
    	    	{
    	    	    // The body loop continues while the next token is one of the listed
    	    	    // statement-start types, which include ID, WHILE, RETURN and LOCKGUARD. Any
    	    	    // other token, such as ENDLOCKGUARD, ends the loop.
    	    	    int alt5 = 2;
    	    	    try 
    	    	    {
    	    	        switch ( input.LA(1) ) 
    	    	        {
    	    	        case ID:
    	    	        	{
    	    	            alt5 = 1;
    	    	            }
    	    	            break;
    	    	        case WHILE:
    	    	        	{
    	    	            alt5 = 1;
    	    	            }
    	    	            break;
    	    	        case LOCKGUARD:
    	    	        	{
    	    	            alt5 = 1;
    	    	            }
    	    	            break;
    	    	        case LPAREN:
    	    	        	{
    	    	            alt5 = 1;
    	    	            }
    	    	            break;
    	    	        case BOOL:
    	    	        	{
    	    	            alt5 = 1;
    	    	            }
    	    	            break;
    	    	        case FLOAT:
    	    	        	{
    	    	            alt5 = 1;
    	    	            }
    	    	            break;
    	    	        case STRING:
    	    	        	{
    	    	            alt5 = 1;
    	    	            }
    	    	            break;
    	    	        case LENGTH:
    	    	        	{
    	    	            alt5 = 1;
    	    	            }
    	    	            break;
    	    	        case INTEGER:
    	    	        	{
    	    	            alt5 = 1;
    	    	            }
    	    	            break;
    	    	        case MINUS:
    	    	        	{
    	    	            alt5 = 1;
    	    	            }
    	    	            break;
    	    	        case NONE:
    	    	        case NOT:
    	    	        	{
    	    	            alt5 = 1;
    	    	            }
    	    	            break;
    	    	        case RETURN:
    	    	        	{
    	    	            alt5 = 1;
    	    	            }
    	    	            break;
    	    	        case BASETYPE:
    	    	        case IF:
    	    	        case NEW:
    	    	        case TRYLOCKGUARD:
    	    	        	{
    	    	            alt5 = 1;
    	    	            }
    	    	            break;

    	    	        }

    	    	    }
    	    	    finally 
    	    	    {
    	    	    }
    	    	    // An empty body is allowed: if the first token is outside the set, the loop
    	    	    // exits at once and BLOCK ends up with no children.
    	    	    if (alt5 != 1) break;

    	    	    // PapyrusParser.g:339:3: statement
    	    	    PushFollow(Follow._statement_in_lockBlock3250);
    	    	    // Each statement receives the lock scope, not the caller's scope.
    	    	    statement14 = statement(lockBlock_stack.Peek().lockScope);
    	    	    PopFollow();
    	    	    if (state.failed) return retval;
    	    	    if ( (state.backtracking==0) ) stream_statement.Add(statement14.Tree);
    	    	}

    	    	// Once the loop stops, ENDLOCKGUARD must follow, so any other token that ended the
    	    	// loop fails here.
    	    	ENDLOCKGUARD13=(IToken)Match(input,ENDLOCKGUARD,Follow._ENDLOCKGUARD_in_lockBlock3254); if (state.failed) return retval; 
    	    	if ( (state.backtracking==0) ) stream_ENDLOCKGUARD.Add(ENDLOCKGUARD13);

    	    	PushFollow(Follow._terminator_in_lockBlock3256);
    	    	terminator15 = terminator();
    	    	PopFollow();
    	    	if (state.failed) return retval;
    	    	if ( (state.backtracking==0) ) stream_terminator.Add(terminator15.Tree);

    	    	// AST REWRITE
    	    	// elements:          LOCKGUARD, statement, lockExpr, ENDLOCKGUARD
    	    	// rule labels:       retval
    	    	if ( state.backtracking == 0 ) 
    	    	{
    	    	    retval.Tree = root_0;
    	    	    RewriteRuleSubtreeStream stream_retval = new RewriteRuleSubtreeStream(adaptor, "rule retval", retval!=null ? retval.Tree : null);

    	    	    // root_0 starts again from a fresh nil root, which will hold the single
    	    	    // rewritten LOCKGUARD subtree.
    	    	    root_0 = (object)adaptor.Nil();
    	    	    // 340:3: -> ^( LOCKGUARD lockExpr ^( BLOCK ( statement )* ) ENDLOCKGUARD )
    	    	    {
    	    	        // PapyrusParser.g:340:6: ^( LOCKGUARD lockExpr ^( BLOCK ( statement )* ) ENDLOCKGUARD )
    	    	        {
    	    	        object root_1 = (object)adaptor.Nil();
    	    	        // NextNode makes a node from the stored LOCKGUARD token, and that node
    	    	        // becomes the subtree's root.
    	    	        root_1 = (object)adaptor.BecomeRoot(stream_LOCKGUARD.NextNode(), root_1);

    	    	        // When lockExpr yields a nil-rooted list, adding it adds each name as a
    	    	        // direct child of LOCKGUARD. Example: names a and b give ^(LOCKGUARD a b
    	    	        // ^(BLOCK ...) ENDLOCKGUARD).
    	    	        adaptor.AddChild(root_1, stream_lockExpr.NextTree());
    	    	        // PapyrusParser.g:340:26: ^( BLOCK ( statement )* )
    	    	        {
    	    	        object root_2 = (object)adaptor.Nil();
    	    	        // BLOCK has no source token; it is created here with the text "BLOCK" to
    	    	        // group the body statements.
    	    	        root_2 = (object)adaptor.BecomeRoot((object)adaptor.Create(BLOCK, "BLOCK"), root_2);

    	    	        // PapyrusParser.g:340:34: ( statement )*
    	    	        while ( stream_statement.HasNext )
    	    	        {
    	    	            // Statements are added in the order they were parsed.
    	    	            adaptor.AddChild(root_2, stream_statement.NextTree());

    	    	        }
    	    	        // Reset rewinds the statement stream to its start once it has been
    	    	        // drained.
    	    	        stream_statement.Reset();

    	    	        adaptor.AddChild(root_1, root_2);
    	    	        }
    	    	        // ENDLOCKGUARD is kept as the last child, after BLOCK.
    	    	        adaptor.AddChild(root_1, stream_ENDLOCKGUARD.NextNode());

    	    	        adaptor.AddChild(root_0, root_1);
    	    	        }

    	    	    }

    	    	    retval.Tree = root_0;
    	    	}

    	    	retval.Stop = input.LT(-1);

    	    	if ( state.backtracking == 0 )
    	    	{	retval.Tree = (object)adaptor.RulePostProcessing(root_0);
    	    		// The span recorded here runs from LOCKGUARD through the final terminator,
    	    		// even though the terminator is not in the tree.
    	    		adaptor.SetTokenBoundaries(retval.Tree, (IToken) retval.Start, (IToken) retval.Stop);
            }
    	    }

    	}
    	catch (RecognitionException re) 
    	{
    		ReportError(re);
    		Recover(input,re);
    	retval.Tree = (object)adaptor.ErrorNode(input, (IToken) retval.Start, input.LT(-1), re);
        }
        finally 
    	{
           	// Popping here keeps lockBlock_stack in step with the call depth, so Peek in an
           	// enclosing lockBlock returns that block's own frame again.
           	lockBlock_stack.Pop();
        }
        return retval;
    }

    /// <summary>
    /// Parses the names a block locks, written either in parentheses or bare, separated by commas.
    /// It gathers them into list_ID, passes them with aTargetScope to AddLocksToScope, and returns
    /// only the names as a flat list. Example: LPAREN a COMMA b RPAREN and a COMMA b both yield the
    /// list a b.
    /// </summary>
    [GrammarRule("lockExpr")]
    private AstParserRuleReturnScope<object, IToken> lockExpr(ScriptScope aTargetScope)
    {
        AstParserRuleReturnScope<object, IToken> retval = new AstParserRuleReturnScope<object, IToken>();
        retval.Start = input.LT(1);
        object root_0 = null;

        IToken LPAREN16 = default(IToken);
        IToken ID17 = default(IToken);
        IToken s = default(IToken);
        IToken RPAREN18 = default(IToken);
        IToken ID19 = default(IToken);
        IToken ID20 = default(IToken);
        List<IToken> list_ID = default(List<IToken>);

        RewriteRuleTokenStream stream_LPAREN = new RewriteRuleTokenStream(adaptor,"token LPAREN");
        RewriteRuleTokenStream stream_ID = new RewriteRuleTokenStream(adaptor,"token ID");
        RewriteRuleTokenStream stream_COMMA = new RewriteRuleTokenStream(adaptor,"token COMMA");
        RewriteRuleTokenStream stream_RPAREN = new RewriteRuleTokenStream(adaptor,"token RPAREN");

        try 
    	{
    	    // PapyrusParser.g:348:2: ( LPAREN ID ( COMMA s= ID )* RPAREN -> ( ID )+ | ID ( COMMA s= ID )* -> ( ID )+ )
    	    int alt7 = 2;
    	    try 
    	    {
    	        // One token decides the form: LPAREN selects the parenthesised list and ID the
    	        // bare list; anything else is a syntax error.
    	        int LA7_0 = input.LA(1);

    	        if ( (LA7_0 == LPAREN) )
    	        {
    	            alt7 = 1;
    	        }
    	        else if ( (LA7_0 == ID) )
    	        {
    	            alt7 = 2;
    	        }
    	        else 
    	        {
    	            if (state.backtracking > 0) {state.failed = true; return retval;}
    	            NoViableAltException nvae_d7s0 =
    	                new NoViableAltException("", 58, 0, input, 1);

    	            throw nvae_d7s0;
    	        }
    	    }
    	    finally 
    	    {
    	    }
    	    switch (alt7) 
    	    {
    	        case 1 :
    	            // PapyrusParser.g:348:4: LPAREN ID ( COMMA s= ID )* RPAREN
    	            {
    	            	LPAREN16=(IToken)Match(input,LPAREN,Follow._LPAREN_in_lockExpr3300); if (state.failed) return retval; 
    	            	if ( (state.backtracking==0) ) stream_LPAREN.Add(LPAREN16);

    	            	ID17=(IToken)Match(input,ID,Follow._ID_in_lockExpr3304); if (state.failed) return retval; 
    	            	if ( (state.backtracking==0) ) stream_ID.Add(ID17);

    	            	// list_ID is created on the first name and receives every later one, so it
    	            	// holds at least one token when AddLocksToScope runs.
    	            	if (list_ID == null) list_ID = new List<IToken>();
    	            	list_ID.Add(ID17);

    	            	// PapyrusParser.g:348:13: ( COMMA s= ID )*
    	            	while (true)
    	            	{
    	            	    int alt6 = 2;
    	            	    try 
    	            	    {
    	            	        // One token of lookahead drives the repeat: a COMMA means another
    	            	        // name follows, and anything else ends the list.
    	            	        int LA6_0 = input.LA(1);

    	            	        if ( (LA6_0 == COMMA) )
    	            	        {
    	            	            alt6 = 1;
    	            	        }


    	            	    }
    	            	    finally 
    	            	    {
    	            	    }
    	            	    if (alt6 != 1) break;

    	            	    // PapyrusParser.g:348:14: COMMA s= ID
    	            	    s=(IToken)Match(input,COMMA,Follow._COMMA_in_lockExpr3307); if (state.failed) return retval; 
    	            	    if ( (state.backtracking==0) ) stream_COMMA.Add(s);

    	            	    s=(IToken)Match(input,ID,Follow._ID_in_lockExpr3311); if (state.failed) return retval; 
    	            	    if ( (state.backtracking==0) ) stream_ID.Add(s);

    	            	    if (list_ID == null) list_ID = new List<IToken>();
    	            	    list_ID.Add(s);
    	            	}

    	            	// In the parenthesised form the list must close with RPAREN, so a missing
    	            	// parenthesis fails here.
    	            	RPAREN18=(IToken)Match(input,RPAREN,Follow._RPAREN_in_lockExpr3315); if (state.failed) return retval; 
    	            	if ( (state.backtracking==0) ) stream_RPAREN.Add(RPAREN18);

    	            	// AddLocksToScope runs only outside backtracking, so a speculative parse
    	            	// never passes names to it; it runs before the tree is rewritten.
    	            	if ( state.backtracking == 0 )
    	            	{
    	            	   AddLocksToScope(list_ID, aTargetScope); 
    	            	}

    	            	// AST REWRITE
    	            	// elements:          ID
    	            	// rule labels:       retval
    	            	if ( state.backtracking == 0 ) 
    	            	{
    	            	    retval.Tree = root_0;
    	            	    RewriteRuleSubtreeStream stream_retval = new RewriteRuleSubtreeStream(adaptor, "rule retval", retval!=null ? retval.Tree : null);

    	            	    root_0 = (object)adaptor.Nil();
    	            	    // 350:2: -> ( ID )+
    	            	    {
    	            	        // The rewrite keeps only the ID tokens and leaves out parentheses
    	            	        // and commas, giving a nil root with the names as its children.
    	            	        if ( !(stream_ID.HasNext) ) {
    	            	            throw new RewriteEarlyExitException();
    	            	        }
    	            	        while ( stream_ID.HasNext )
    	            	        {
    	            	            adaptor.AddChild(root_0, stream_ID.NextNode());

    	            	        }
    	            	        stream_ID.Reset();

    	            	    }

    	            	    retval.Tree = root_0;
    	            	}

    	            }
    	            break;
    	        case 2 :
    	            // PapyrusParser.g:351:4: ID ( COMMA s= ID )*
    	            {
    	            	// The bare form reads the same name list without parentheses. It ends at
    	            	// the first token that is not COMMA, so no closing token is required.
    	            	ID19=(IToken)Match(input,ID,Follow._ID_in_lockExpr3336); if (state.failed) return retval; 
    	            	if ( (state.backtracking==0) ) stream_ID.Add(ID19);

    	            	if (list_ID == null) list_ID = new List<IToken>();
    	            	list_ID.Add(ID19);

    	            	// PapyrusParser.g:351:7: ( COMMA s= ID )*
    	            	while (true)
    	            	{
    	            	    int alt8 = 2;
    	            	    try 
    	            	    {
    	            	        int LA8_0 = input.LA(1);

    	            	        if ( (LA8_0 == COMMA) )
    	            	        {
    	            	            alt8 = 1;
    	            	        }


    	            	    }
    	            	    finally 
    	            	    {
    	            	    }
    	            	    if (alt8 != 1) break;

    	            	    // PapyrusParser.g:351:8: COMMA s= ID
    	            	    s=(IToken)Match(input,COMMA,Follow._COMMA_in_lockExpr3339); if (state.failed) return retval; 
    	            	    if ( (state.backtracking==0) ) stream_COMMA.Add(s);

    	            	    // Here each later name is held in ID20 rather than s, with the same
    	            	    // effect on list_ID and stream_ID.
    	            	    ID20=(IToken)Match(input,ID,Follow._ID_in_lockExpr3343); if (state.failed) return retval; 
    	            	    if ( (state.backtracking==0) ) stream_ID.Add(ID20);

    	            	    if (list_ID == null) list_ID = new List<IToken>();
    	            	    list_ID.Add(ID20);
    	            	}

    	            	if ( state.backtracking == 0 )
    	            	{
    	            	   // As in the parenthesised form, the names are handed on only outside
    	            	   // backtracking.
    	            	   AddLocksToScope(list_ID, aTargetScope); 
    	            	}

    	            	// AST REWRITE
    	            	// elements:          ID
    	            	// rule labels:       retval
    	            	if ( state.backtracking == 0 ) 
    	            	{
    	            	    retval.Tree = root_0;
    	            	    RewriteRuleSubtreeStream stream_retval = new RewriteRuleSubtreeStream(adaptor, "rule retval", retval!=null ? retval.Tree : null);

    	            	    root_0 = (object)adaptor.Nil();
    	            	    // 353:2: -> ( ID )+
    	            	    {
    	            	        if ( !(stream_ID.HasNext) ) {
    	            	            throw new RewriteEarlyExitException();
    	            	        }
    	            	        while ( stream_ID.HasNext )
    	            	        {
    	            	            adaptor.AddChild(root_0, stream_ID.NextNode());

    	            	        }
    	            	        stream_ID.Reset();

    	            	    }

    	            	    retval.Tree = root_0;
    	            	}

    	            }
    	            break;

    	    }
    	    retval.Stop = input.LT(-1);

    	    	// With one name, RulePostProcessing unwraps the nil root to that single ID node;
    	    	// with several it stays a nil-rooted list, which lockBlock adds as separate
    	    	// children.
    	    	if ( state.backtracking == 0 )
    		{	retval.Tree = (object)adaptor.RulePostProcessing(root_0);
    			adaptor.SetTokenBoundaries(retval.Tree, (IToken) retval.Start, (IToken) retval.Stop);
            }
    	}
    	catch (RecognitionException re) 
    	{
    		ReportError(re);
    		Recover(input,re);
    	retval.Tree = (object)adaptor.ErrorNode(input, (IToken) retval.Start, input.LT(-1), re);
        }
        finally 
    	{
        }
        return retval;
    }
}
}
