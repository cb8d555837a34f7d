/*
 * Parses the bodies of else-if, else and while blocks, plus function calls and their argument
 * lists, and rewrites each into a tree node. Each block rule pushes a frame onto its own rule
 * stack and stores in it a new ScriptScope built from the caller's scope. It hands that scope to
 * every statement it parses and pops the frame in finally, so nested blocks of the same kind each
 * reach their own scope through Peek. All rules share the parser's input, state and adaptor, and
 * gather tokens and subtrees into rewrite streams only when state.backtracking is 0, then rebuild
 * them into the output tree. function_call calls parameters, which returns a flat, rootless list
 * that becomes the children of the CALLPARAMS node.
 */
using Antlr.Runtime;
using Antlr.Runtime.Tree;
namespace  PCompiler 
{
public partial class PapyrusParser : Parser
{
    // $ANTLR start "elseIfBlock"
    // Papyrus.g:20:1: elseIfBlock[ ScriptScope apCurrentScope ] returns [ elseScope ] : ELSEIF expression terminator ( statement[$elseIfBlock::pelseIfScope] )* -> ^( ELSEIF expression BLOCK( statement )* ) ;
    [GrammarRule("elseIfBlock")]
    private AstParserRuleReturnScope<object, IToken> elseIfBlock(ScriptScope apCurrentScope)
    {
        // The frame is pushed before anything else so that statements parsed below, including a
        // nested elseIfBlock, find the right scope through Peek; the Pop sits in finally, so early
        // returns on state.failed and caught errors still unwind it.
        elseIfBlock_stack.Push(new elseIfBlock_scope(this));
        AstParserRuleReturnScope<object, IToken> retval = new AstParserRuleReturnScope<object, IToken>();
        // Start records the rule's first token so the finished tree, or an error node, can be tied
        // to the span of input it came from.
        retval.Start = input.LT(1);

        object root_0 = null;

        IToken ELSEIF1 = null;
        AstParserRuleReturnScope<object, IToken> expression2 = null;
        AstParserRuleReturnScope<object, IToken> terminator3 = null;
        AstParserRuleReturnScope<object, IToken> statement4 = null;

        // Rewrite streams collect the matched tokens and subtrees in order; the rewrite step below
        // takes them back out to build a tree shaped differently from the input.
        RewriteRuleTokenStream stream_ELSEIF = new RewriteRuleTokenStream(adaptor,"token ELSEIF");
        RewriteRuleSubtreeStream stream_expression = new RewriteRuleSubtreeStream(adaptor,"rule expression");
        RewriteRuleSubtreeStream stream_terminator = new RewriteRuleSubtreeStream(adaptor,"rule terminator");
        RewriteRuleSubtreeStream stream_statement = new RewriteRuleSubtreeStream(adaptor,"rule statement");
        // The scope is created once per else-if block, before any statement is parsed, and all
        // statements of the block share it; apCurrentScope is passed to it as the enclosing scope.
        elseIfBlock_stack.Peek().pelseIfScope =  new ScriptScope( apCurrentScope, "elseif" );
        try 
    	{
            // Papyrus.g:23:5: ( ELSEIF expression terminator ( statement[$elseIfBlock::pelseIfScope] )* -> ^( ELSEIF expression BLOCK( statement )* ) )
            // Papyrus.g:24:5: ELSEIF expression terminator ( statement[$elseIfBlock::pelseIfScope] )*
            {
            	// While backtracking, Match sets state.failed instead of throwing, so every step
            	// checks the flag and returns the partial result at once.
            	ELSEIF1=(IToken)Match(input,ELSEIF,Follow._ELSEIF_in_elseIfBlock3564); if (state.failed) return retval; 
            	// Tokens and trees are collected only when state.backtracking is 0, that is on a
            	// real parse; speculative passes only test whether the input would match.
            	if ( (state.backtracking==0) ) stream_ELSEIF.Add(ELSEIF1);

            	// PushFollow records which tokens may follow this subrule so error recovery inside
            	// expression knows where to resynchronise; PopFollow removes the entry again.
            	PushFollow(Follow._expression_in_elseIfBlock3566);
            	expression2 = expression();
            	PopFollow();
            	if (state.failed) return retval;
            	if ( (state.backtracking==0) ) stream_expression.Add(expression2.Tree);
            	PushFollow(Follow._terminator_in_elseIfBlock3568);
            	terminator3 = terminator();
            	PopFollow();
            	if (state.failed) return retval;
            	if ( (state.backtracking==0) ) stream_terminator.Add(terminator3.Tree);
            	// Papyrus.g:24:33: ( statement[$elseIfBlock::pelseIfScope] )*
            	do 
            	{
            	    // alt1 starts at 2, meaning stop, and becomes 1 only when the next token can
            	    // begin a statement.
            	    int alt1 = 2;
            	    try 
            	    {
            	    	int LA1_0 = input.LA(1);
            	    	// One token of lookahead drives the loop: the next token type is tested
            	    	// against the fixed set of types that can start a statement, and any other
            	    	// token ends the body, leaving it for whatever rule follows.
            	    	if ( (LA1_0 == BASETYPE || LA1_0 == BOOL || LA1_0 == FLOAT || LA1_0 == ID || LA1_0 == IF || LA1_0 == INTEGER || (LA1_0 >= LENGTH && LA1_0 <= LPAREN) || LA1_0 == MINUS || LA1_0 == NEW || (LA1_0 >= NONE && LA1_0 <= NOT) || LA1_0 == RETURN || LA1_0 == STRING || LA1_0 == TRYLOCKGUARD || LA1_0 == WHILE) )
            	    	{
            	    	    alt1 = 1;
            	    	}
            	    }
            	    finally
            	    {
            	    }
            	    if (alt1 != 1) break;

            	    // Papyrus.g:0:0: statement[$elseIfBlock::pelseIfScope]
            	    {
            	    	PushFollow(Follow._statement_in_elseIfBlock3570);
            	    	// Each statement is given the else-if scope from the top frame rather than
            	    	// apCurrentScope, so names declared in the body belong to this block.
            	    	statement4 = statement(elseIfBlock_stack.Peek().pelseIfScope);
            	    	PopFollow();
            	    	if (state.failed) return retval;
            	    	if ( (state.backtracking==0) ) stream_statement.Add(statement4.Tree);

            	    }
            	} while (true);

            	// AST REWRITE
            	// elements:          statement, ELSEIF, expression
            	// rule labels:       retval
            	if ( (state.backtracking==0) ) {
            	retval.Tree = root_0;
            	RewriteRuleSubtreeStream stream_retval = new RewriteRuleSubtreeStream(adaptor, "rule retval", retval!=null ? retval.Tree : null);

            	// A nil root serves as a list holder; the finished ELSEIF tree is added to it as
            	// its only child.
            	root_0 = (object)adaptor.Nil();
            	// 25:5: -> ^( ELSEIF expression BLOCK( statement )* )
            	{
            	    // Papyrus.g:25:8: ^( ELSEIF expression BLOCK( statement )* )
            	    {
            	    object root_1 = (object)adaptor.Nil();
            	    // BecomeRoot turns the ELSEIF token node into the parent of the empty nil
            	    // list, so the children added next hang under ELSEIF.
            	    root_1 = (object)adaptor.BecomeRoot(stream_ELSEIF.NextNode(), root_1);

            	    // The condition is always the first child of ELSEIF, ahead of the BLOCK node.
            	    adaptor.AddChild(root_1, stream_expression.NextTree());
            	    // Papyrus.g:25:35: ^( BLOCK( statement )* )
            	    {
            	    object root_2 = (object)adaptor.Nil();
            	    // BLOCK is an imaginary node made here with the text "BLOCK"; it is present
            	    // even for an empty body, so an else-if with no statements still gives
            	    // ^(ELSEIF cond BLOCK).
            	    root_2 = (object)adaptor.BecomeRoot((object)adaptor.Create(BLOCK, "BLOCK"), root_2);

            	    // Papyrus.g:25:43: ( statement )*
            	    while ( stream_statement.HasNext )
            	    {
            	        // Statements are appended in source order, so a body of s1 then s2 gives
            	        // ^(BLOCK s1 s2).
            	        adaptor.AddChild(root_2, stream_statement.NextTree());

            	    }
            	    // Reset rewinds the stream's cursor to its first element.
            	    stream_statement.Reset();

            	    adaptor.AddChild(root_1, root_2);
            	    }

            	    adaptor.AddChild(root_0, root_1);
            	    }

            	}

            	retval.Tree = root_0;}
            }

            // LT(-1) is the last token consumed, so Stop marks the end of the rule's span.
            retval.Stop = input.LT(-1);

            if ( (state.backtracking==0) )
            {	retval.Tree = (object)adaptor.RulePostProcessing(root_0);
            	// The start and stop token indexes are stored on the tree so later stages can map
            	// it back to the source.
            	adaptor.SetTokenBoundaries(retval.Tree, (IToken) retval.Start, (IToken) retval.Stop);}
        }

        	catch (RecognitionException e)
        	{
        		// ReportError reports the failure; Recover then skips tokens until one that can
        		// follow, so parsing can resume after this block.
        		ReportError(e);
        		Recover(input,e);

            	// A failed block becomes an error node spanning from Start to the last token
            	// consumed, which includes any tokens skipped by Recover.
            	retval.Tree = (object)adaptor.ErrorNode(input, retval.Start, input.LT(-1), e);
        	}
        finally 
    	{
            // Popping here, in finally, keeps the stack depth equal to the nesting of active
            // elseIfBlock calls on every exit path.
            elseIfBlock_stack.Pop();
        }
        return retval;
    }
    // $ANTLR end "elseIfBlock"

    // $ANTLR start "elseBlock"
    // Papyrus.g:28:1: elseBlock[ ScriptScope apCurrentScope ] returns [ elseScope ] : ELSE terminator ( statement[$elseBlock::pelseScope] )* -> ^( ELSE BLOCK( statement )* ) ;
    [GrammarRule("elseBlock")]
    private AstParserRuleReturnScope<object, IToken> elseBlock(ScriptScope apCurrentScope)
    {
        // The else rule uses its own stack, so an else block nested inside another else block
        // keeps a separate frame and scope.
        elseBlock_stack.Push(new elseBlock_scope(this));
        AstParserRuleReturnScope<object, IToken> retval = new AstParserRuleReturnScope<object, IToken>();
        retval.Start = input.LT(1);

        object root_0 = null;

        IToken ELSE5 = null;
        AstParserRuleReturnScope<object, IToken> terminator6 = null;
        AstParserRuleReturnScope<object, IToken> statement7 = null;

        RewriteRuleTokenStream stream_ELSE = new RewriteRuleTokenStream(adaptor,"token ELSE");
        RewriteRuleSubtreeStream stream_terminator = new RewriteRuleSubtreeStream(adaptor,"rule terminator");
        RewriteRuleSubtreeStream stream_statement = new RewriteRuleSubtreeStream(adaptor,"rule statement");
        // A separate "else" scope, built from apCurrentScope, is shared by every statement of this
        // block.
        elseBlock_stack.Peek().pelseScope =  new ScriptScope( apCurrentScope, "else" );
        try 
    	{
            // Papyrus.g:31:5: ( ELSE terminator ( statement[$elseBlock::pelseScope] )* -> ^( ELSE BLOCK( statement )* ) )
            // Papyrus.g:32:5: ELSE terminator ( statement[$elseBlock::pelseScope] )*
            {
            	// Unlike else-if, there is no condition: ELSE is followed directly by the line
            	// terminator.
            	ELSE5=(IToken)Match(input,ELSE,Follow._ELSE_in_elseBlock3612); if (state.failed) return retval; 
            	if ( (state.backtracking==0) ) stream_ELSE.Add(ELSE5);

            	PushFollow(Follow._terminator_in_elseBlock3614);
            	terminator6 = terminator();
            	PopFollow();
            	if (state.failed) return retval;
            	if ( (state.backtracking==0) ) stream_terminator.Add(terminator6.Tree);
            	// Papyrus.g:32:33: ( statement[$elseBlock::pelseScope] )*
            	do 
            	{
            	    int alt2 = 2;
            	    try 
            	    {
            	    	int LA2_0 = input.LA(1);
            	    	// The same statement-start set as in elseIfBlock; a token type missing
            	    	// from this set would end an else body early instead of being parsed as a
            	    	// statement.
            	    	if ( (LA2_0 == BASETYPE || LA2_0 == BOOL || LA2_0 == FLOAT || LA2_0 == ID || LA2_0 == IF || LA2_0 == INTEGER || (LA2_0 >= LENGTH && LA2_0 <= LPAREN) || LA2_0 == MINUS || LA2_0 == NEW || (LA2_0 >= NONE && LA2_0 <= NOT) || LA2_0 == RETURN || LA2_0 == STRING || LA2_0 == TRYLOCKGUARD || LA2_0 == WHILE) )
            	    	{
            	    	    alt2 = 1;
            	    	}
            	    }
            	    finally
            	    {
            	    }
            	    if (alt2 != 1) break;

            	    // Papyrus.g:0:0: statement[$elseBlock::pelseScope]
            	    {
            	    	PushFollow(Follow._statement_in_elseBlock3616);
            	    	// Statements are parsed in the else scope held by the top frame, not in
            	    	// apCurrentScope.
            	    	statement7 = statement(elseBlock_stack.Peek().pelseScope);
            	    	PopFollow();
            	    	if (state.failed) return retval;
            	    	if ( (state.backtracking==0) ) stream_statement.Add(statement7.Tree);

            	    }
            	} while (true);

            	// AST REWRITE
            	// elements:          ELSE, statement
            	// rule labels:       retval
            	if ( (state.backtracking==0) ) {
            	retval.Tree = root_0;
            	RewriteRuleSubtreeStream stream_retval = new RewriteRuleSubtreeStream(adaptor, "rule retval", retval!=null ? retval.Tree : null);

            	root_0 = (object)adaptor.Nil();
            	// 33:5: -> ^( ELSE BLOCK( statement )* )
            	{
            	    // Papyrus.g:33:8: ^( ELSE BLOCK( statement )* )
            	    {
            	    object root_1 = (object)adaptor.Nil();
            	    // The result has no condition child, so an else with statements s1 and s2
            	    // becomes ^(ELSE ^(BLOCK s1 s2)).
            	    root_1 = (object)adaptor.BecomeRoot(stream_ELSE.NextNode(), root_1);

            	    // Papyrus.g:33:24: ^( BLOCK( statement )* )
            	    {
            	    object root_2 = (object)adaptor.Nil();
            	    // BLOCK is created even when the else body is empty, giving ^(ELSE BLOCK).
            	    root_2 = (object)adaptor.BecomeRoot((object)adaptor.Create(BLOCK, "BLOCK"), root_2);

            	    // Papyrus.g:33:32: ( statement )*
            	    while ( stream_statement.HasNext )
            	    {
            	        adaptor.AddChild(root_2, stream_statement.NextTree());

            	    }
            	    stream_statement.Reset();

            	    adaptor.AddChild(root_1, root_2);
            	    }

            	    adaptor.AddChild(root_0, root_1);
            	    }

            	}

            	retval.Tree = root_0;}
            }

            // Stop is the last token consumed, which is the final token of the last statement or
            // of the terminator.
            retval.Stop = input.LT(-1);

            if ( (state.backtracking==0) )
            {	retval.Tree = (object)adaptor.RulePostProcessing(root_0);
            	adaptor.SetTokenBoundaries(retval.Tree, (IToken) retval.Start, (IToken) retval.Stop);}
        }

        	catch (RecognitionException e)
        	{
        		ReportError(e);
        		// Recover consumes tokens up to one in the follow sets pushed so far, so the
        		// surrounding parse can continue.
        		Recover(input,e);

            	retval.Tree = (object)adaptor.ErrorNode(input, retval.Start, input.LT(-1), e);
        	}
        finally 
    	{
            // The frame is removed on every exit path, including early returns during
            // backtracking.
            elseBlock_stack.Pop();
        }
        return retval;
    }
    // $ANTLR end "elseBlock"

    // $ANTLR start "whileBlock"
    // Papyrus.g:36:1: whileBlock[ ScriptScope apCurrentScope ] returns [ whileScope ] : WHILE expression terminator ( statement[$whileBlock::pwhileScope] )* ENDWHILE terminator -> ^( WHILE expression BLOCK( statement )* ) ;
    [GrammarRule("whileBlock")]
    private AstParserRuleReturnScope<object, IToken> whileBlock(ScriptScope apCurrentScope)
    {
        // The while frame holds the loop's scope for the duration of this call; a nested while
        // pushes its own frame above it.
        whileBlock_stack.Push(new whileBlock_scope(this));
        AstParserRuleReturnScope<object, IToken> retval = new AstParserRuleReturnScope<object, IToken>();
        retval.Start = input.LT(1);

        object root_0 = null;

        IToken WHILE8 = null;
        IToken ENDWHILE10 = null;
        AstParserRuleReturnScope<object, IToken> expression9 = null;
        AstParserRuleReturnScope<object, IToken> terminator11 = null;
        AstParserRuleReturnScope<object, IToken> statement12 = null;
        AstParserRuleReturnScope<object, IToken> terminator13 = null;

        RewriteRuleTokenStream stream_WHILE = new RewriteRuleTokenStream(adaptor,"token WHILE");
        RewriteRuleTokenStream stream_ENDWHILE = new RewriteRuleTokenStream(adaptor,"token ENDWHILE");
        RewriteRuleSubtreeStream stream_expression = new RewriteRuleSubtreeStream(adaptor,"rule expression");
        RewriteRuleSubtreeStream stream_terminator = new RewriteRuleSubtreeStream(adaptor,"rule terminator");
        RewriteRuleSubtreeStream stream_statement = new RewriteRuleSubtreeStream(adaptor,"rule statement");
        // The loop body gets its own "while" scope built from apCurrentScope, created before the
        // condition is parsed.
        whileBlock_stack.Peek().pwhileScope =  new ScriptScope( apCurrentScope, "while" );
        try 
    	{
            // Papyrus.g:39:5: ( WHILE expression terminator ( statement[$whileBlock::pwhileScope] )* ENDWHILE terminator -> ^( WHILE expression BLOCK( statement )* ) )
            // Papyrus.g:40:5: WHILE expression terminator ( statement[$whileBlock::pwhileScope] )* ENDWHILE terminator
            {
            	// The condition follows WHILE on the same line and is closed by a terminator.
            	WHILE8=(IToken)Match(input,WHILE,Follow._WHILE_in_whileBlock3657); if (state.failed) return retval; 
            	if ( (state.backtracking==0) ) stream_WHILE.Add(WHILE8);

            	PushFollow(Follow._expression_in_whileBlock3659);
            	expression9 = expression();
            	PopFollow();
            	if (state.failed) return retval;
            	if ( (state.backtracking==0) ) stream_expression.Add(expression9.Tree);
            	PushFollow(Follow._terminator_in_whileBlock3661);
            	terminator11 = terminator();
            	PopFollow();
            	if (state.failed) return retval;
            	if ( (state.backtracking==0) ) stream_terminator.Add(terminator11.Tree);
            	// Papyrus.g:40:32: ( statement[$whileBlock::pwhileScope] )*
            	do 
            	{
            	    int alt3 = 2;
            	    try 
            	    {
            	    	int LA3_0 = input.LA(1);
            	    	// The body loop stops on the first token that cannot start a statement;
            	    	// that token must then be ENDWHILE.
            	    	if ( (LA3_0 == BASETYPE || LA3_0 == BOOL || LA3_0 == FLOAT || LA3_0 == ID || LA3_0 == IF || LA3_0 == INTEGER || (LA3_0 >= LENGTH && LA3_0 <= LPAREN) || LA3_0 == MINUS || LA3_0 == NEW || (LA3_0 >= NONE && LA3_0 <= NOT) || LA3_0 == RETURN || LA3_0 == STRING || LA3_0 == TRYLOCKGUARD || LA3_0 == WHILE) )
            	    	{
            	    	    alt3 = 1;
            	    	}
            	    }
            	    finally
            	    {
            	    }
            	    if (alt3 != 1) break;

            	    // Papyrus.g:0:0: statement[$whileBlock::pwhileScope]
            	    {
            	    	PushFollow(Follow._statement_in_whileBlock3663);
            	    	// Each body statement is parsed in the while scope from the top frame.
            	    	statement12 = statement(whileBlock_stack.Peek().pwhileScope);
            	    	PopFollow();
            	    	if (state.failed) return retval;
            	    	if ( (state.backtracking==0) ) stream_statement.Add(statement12.Tree);

            	    }
            	} while (true);

            	// After the body, ENDWHILE is required; if the loop stopped on any other token,
            	// this Match raises a recognition error, or sets state.failed while backtracking.
            	ENDWHILE10=(IToken)Match(input,ENDWHILE,Follow._ENDWHILE_in_whileBlock3667); if (state.failed) return retval; 
            	if ( (state.backtracking==0) ) stream_ENDWHILE.Add(ENDWHILE10);

            	// A second terminator closes the ENDWHILE line.
            	PushFollow(Follow._terminator_in_whileBlock3669);
            	terminator13 = terminator();
            	PopFollow();
            	if (state.failed) return retval;
            	if ( (state.backtracking==0) ) stream_terminator.Add(terminator13.Tree);


            	// AST REWRITE
            	// elements:          expression, WHILE, statement
            	// rule labels:       retval
            	if ( (state.backtracking==0) ) {
            	retval.Tree = root_0;
            	RewriteRuleSubtreeStream stream_retval = new RewriteRuleSubtreeStream(adaptor, "rule retval", retval!=null ? retval.Tree : null);

            	root_0 = (object)adaptor.Nil();
            	// 41:5: -> ^( WHILE expression BLOCK( statement )* )
            	{
            	    // Papyrus.g:41:8: ^( WHILE expression BLOCK( statement )* )
            	    {
            	    object root_1 = (object)adaptor.Nil();
            	    // Only WHILE, the condition and the statements appear in the output; a loop
            	    // with condition c and one statement s becomes ^(WHILE c ^(BLOCK s)).
            	    root_1 = (object)adaptor.BecomeRoot(stream_WHILE.NextNode(), root_1);

            	    adaptor.AddChild(root_1, stream_expression.NextTree());
            	    // Papyrus.g:41:34: ^( BLOCK( statement )* )
            	    {
            	    object root_2 = (object)adaptor.Nil();
            	    // BLOCK is made even for an empty loop body, giving ^(WHILE c BLOCK).
            	    root_2 = (object)adaptor.BecomeRoot((object)adaptor.Create(BLOCK, "BLOCK"), root_2);

            	    // Papyrus.g:41:42: ( statement )*
            	    while ( stream_statement.HasNext )
            	    {
            	        adaptor.AddChild(root_2, stream_statement.NextTree());

            	    }
            	    stream_statement.Reset();

            	    adaptor.AddChild(root_1, root_2);
            	    }

            	    adaptor.AddChild(root_0, root_1);
            	    }

            	}

            	retval.Tree = root_0;}
            }

            retval.Stop = input.LT(-1);

            if ( (state.backtracking==0) )
            {	retval.Tree = (object)adaptor.RulePostProcessing(root_0);
            	adaptor.SetTokenBoundaries(retval.Tree, (IToken) retval.Start, (IToken) retval.Stop);}
        }

        	catch (RecognitionException e)
        	{
        		ReportError(e);
        		Recover(input,e);

            	// On error the rule returns an error node instead of a WHILE tree, covering Start
            	// to the last consumed token.
            	retval.Tree = (object)adaptor.ErrorNode(input, retval.Start, input.LT(-1), e);
        	}
        finally 
    	{
            // Popping in finally keeps the while stack balanced however the rule exits.
            whileBlock_stack.Pop();
        }
        return retval;
    }
    // $ANTLR end "whileBlock"

    // $ANTLR start "function_call"
    // Papyrus.g:43:1: function_call : ID LPAREN ( parameters )? RPAREN -> ^( CALL ID ^( CALLPARAMS( parameters )? ) ) ;
    [GrammarRule("function_call")]
    private AstParserRuleReturnScope<object, IToken> function_call()
    {

        // function_call takes no scope and keeps no rule stack; it only builds a CALL tree from
        // the tokens it matches.
        AstParserRuleReturnScope<object, IToken> retval = new AstParserRuleReturnScope<object, IToken>();
        retval.Start = input.LT(1);

        object root_0 = null;

        IToken ID14 = null;
        IToken LPAREN15 = null;
        IToken RPAREN17 = null;
        AstParserRuleReturnScope<object, IToken> parameters16 = null;

        RewriteRuleTokenStream stream_ID = new RewriteRuleTokenStream(adaptor,"token ID");
        RewriteRuleTokenStream stream_LPAREN = new RewriteRuleTokenStream(adaptor,"token LPAREN");
        RewriteRuleTokenStream stream_RPAREN = new RewriteRuleTokenStream(adaptor,"token RPAREN");
        RewriteRuleSubtreeStream stream_parameters = new RewriteRuleSubtreeStream(adaptor,"rule parameters");
        try 
    	{
            // Papyrus.g:44:5: ( ID LPAREN ( parameters )? RPAREN -> ^( CALL ID ^( CALLPARAMS( parameters )? ) ) )
            // Papyrus.g:45:5: ID LPAREN ( parameters )? RPAREN
            {
            	// The call begins with the identifier, which becomes the CALL node's first child.
            	ID14=(IToken)Match(input,ID,Follow._ID_in_function_call3700); if (state.failed) return retval; 
            	if ( (state.backtracking==0) ) stream_ID.Add(ID14);

            	// LPAREN must come right after the name.
            	LPAREN15=(IToken)Match(input,LPAREN,Follow._LPAREN_in_function_call3702); if (state.failed) return retval; 
            	if ( (state.backtracking==0) ) stream_LPAREN.Add(LPAREN15);

            	// Papyrus.g:45:15: ( parameters )?
            	int alt4 = 2;
            	try 
            	{
            	    int LA4_0 = input.LA(1);
            	    // One lookahead token decides whether an argument list is present: it is
            	    // tested against the set of types that can begin a parameter, and if it is not
            	    // in the set, parameters is skipped and RPAREN must match next.
            	    if ( (LA4_0 == BOOL || LA4_0 == FLOAT || LA4_0 == ID || LA4_0 == INTEGER || LA4_0 == LENGTH || LA4_0 == LPAREN || LA4_0 == MINUS || LA4_0 == NEW || (LA4_0 >= NONE && LA4_0 <= NOT) || LA4_0 == STRING) )
            	    {
            	        alt4 = 1;
            	    }
            	}
            	finally
            	{
            	}
            	switch (alt4) 
            	{
            	    case 1 :
            	        // Papyrus.g:0:0: parameters
            	        {
            	        	PushFollow(Follow._parameters_in_function_call3704);
            	        	// parameters returns either a single argument tree or a rootless list
            	        	// of them.
            	        	parameters16 = parameters();
            	        	PopFollow();
            	        	if (state.failed) return retval;
            	        	if ( (state.backtracking==0) ) stream_parameters.Add(parameters16.Tree);

            	        }
            	        break;

            	}

            	// The closing parenthesis is required whether or not arguments were parsed.
            	RPAREN17=(IToken)Match(input,RPAREN,Follow._RPAREN_in_function_call3707); if (state.failed) return retval; 
            	if ( (state.backtracking==0) ) stream_RPAREN.Add(RPAREN17);


            	// AST REWRITE
            	// elements:          parameters, ID
            	// rule labels:       retval
            	if ( (state.backtracking==0) ) {
            	retval.Tree = root_0;
            	RewriteRuleSubtreeStream stream_retval = new RewriteRuleSubtreeStream(adaptor, "rule retval", retval!=null ? retval.Tree : null);

            	root_0 = (object)adaptor.Nil();
            	// 46:5: -> ^( CALL ID ^( CALLPARAMS( parameters )? ) )
            	{
            	    // Papyrus.g:46:8: ^( CALL ID ^( CALLPARAMS( parameters )? ) )
            	    {
            	    object root_1 = (object)adaptor.Nil();
            	    // CALL and CALLPARAMS are imaginary nodes built from ID14, so they take the
            	    // identifier token's position while their text is set to "call" and
            	    // "callparams".
            	    root_1 = (object)adaptor.BecomeRoot((object)adaptor.Create(CALL, ID14, "call"), root_1);

            	    // The function name is the first child of CALL.
            	    adaptor.AddChild(root_1, stream_ID.NextNode());
            	    // Papyrus.g:46:22: ^( CALLPARAMS( parameters )? )
            	    {
            	    object root_2 = (object)adaptor.Nil();
            	    root_2 = (object)adaptor.BecomeRoot((object)adaptor.Create(CALLPARAMS, ID14, "callparams"), root_2);

            	    // Papyrus.g:46:43: ( parameters )?
            	    if ( stream_parameters.HasNext )
            	    {
            	        // Adding the rootless list makes each argument a direct child of
            	        // CALLPARAMS; for example Foo(a, b) becomes ^(CALL Foo ^(CALLPARAMS a b)),
            	        // and Foo() becomes ^(CALL Foo CALLPARAMS) with no children under
            	        // CALLPARAMS.
            	        adaptor.AddChild(root_2, stream_parameters.NextTree());

            	    }
            	    // Reset rewinds the parameters stream's cursor to its first element.
            	    stream_parameters.Reset();

            	    adaptor.AddChild(root_1, root_2);
            	    }

            	    adaptor.AddChild(root_0, root_1);
            	    }

            	}

            	retval.Tree = root_0;}
            }

            // Stop is the RPAREN token, the last one consumed by a successful call.
            retval.Stop = input.LT(-1);

            if ( (state.backtracking==0) )
            {	retval.Tree = (object)adaptor.RulePostProcessing(root_0);
            	adaptor.SetTokenBoundaries(retval.Tree, (IToken) retval.Start, (IToken) retval.Stop);}
        }

        	catch (RecognitionException e)
        	{
        		ReportError(e);
        		Recover(input,e);

            	// A malformed call becomes an error node spanning from the identifier to the last
            	// token consumed.
            	retval.Tree = (object)adaptor.ErrorNode(input, retval.Start, input.LT(-1), e);
        	}
        finally 
    	{
        }
        return retval;
    }
    // $ANTLR end "function_call"

    // $ANTLR start "parameters"
    // Papyrus.g:49:1: parameters : parameter ( COMMA parameter )* -> ( parameter )+ ;
    [GrammarRule("parameters")]
    private AstParserRuleReturnScope<object, IToken> parameters()
    {

        // parameters builds no root node of its own; its result is a list the caller attaches
        // under its own node.
        AstParserRuleReturnScope<object, IToken> retval = new AstParserRuleReturnScope<object, IToken>();
        retval.Start = input.LT(1);

        object root_0 = null;

        IToken COMMA19 = null;
        AstParserRuleReturnScope<object, IToken> parameter18 = null;
        AstParserRuleReturnScope<object, IToken> parameter20 = null;

        RewriteRuleTokenStream stream_COMMA = new RewriteRuleTokenStream(adaptor,"token COMMA");
        RewriteRuleSubtreeStream stream_parameter = new RewriteRuleSubtreeStream(adaptor,"rule parameter");
        try 
    	{
            // Papyrus.g:50:5: ( parameter ( COMMA parameter )* -> ( parameter )+ )
            // Papyrus.g:51:5: parameter ( COMMA parameter )*
            {
            	// The first parameter is mandatory; an empty argument list is handled by
            	// function_call skipping this rule.
            	PushFollow(Follow._parameter_in_parameters3739);
            	parameter18 = parameter();
            	PopFollow();
            	if (state.failed) return retval;
            	if ( (state.backtracking==0) ) stream_parameter.Add(parameter18.Tree);
            	// Papyrus.g:51:15: ( COMMA parameter )*
            	do 
            	{
            	    int alt5 = 2;
            	    int LA5_0 = input.LA(1);

            	    // Only a COMMA continues the list; for input a, b, c the loop runs twice and
            	    // stops at the token after c.
            	    if ( (LA5_0 == COMMA) )
            	    {
            	        alt5 = 1;
            	    }

            	    if (alt5 != 1) break;

            	    // Papyrus.g:51:16: COMMA parameter
            	    {
            	    	// The comma is matched but left out of the output tree.
            	    	COMMA19=(IToken)Match(input,COMMA,Follow._COMMA_in_parameters3742); if (state.failed) return retval; 
            	    	if ( (state.backtracking==0) ) stream_COMMA.Add(COMMA19);

            	    	PushFollow(Follow._parameter_in_parameters3744);
            	    	parameter20 = parameter();
            	    	PopFollow();
            	    	if (state.failed) return retval;
            	    	if ( (state.backtracking==0) ) stream_parameter.Add(parameter20.Tree);

            	    }
            	} while (true);

            	// AST REWRITE
            	// elements:          parameter
            	// rule labels:       retval
            	if ( (state.backtracking==0) ) {
            	retval.Tree = root_0;
            	RewriteRuleSubtreeStream stream_retval = new RewriteRuleSubtreeStream(adaptor, "rule retval", retval!=null ? retval.Tree : null);

            	root_0 = (object)adaptor.Nil();
            	// 52:5: -> ( parameter )+
            	{
            	    // On a real parse the first parameter is always added before this point, so on
            	    // this path the stream holds at least one tree.
            	    if ( !(stream_parameter.HasNext) ) {
            	        throw new RewriteEarlyExitException();
            	    }
            	    while ( stream_parameter.HasNext )
            	    {
            	        // Every parameter tree is added to the nil root in source order, so a, b,
            	        // c yields the flat list a b c.
            	        adaptor.AddChild(root_0, stream_parameter.NextTree());

            	    }
            	    stream_parameter.Reset();

            	}

            	retval.Tree = root_0;}
            }

            retval.Stop = input.LT(-1);

            if ( (state.backtracking==0) )
            {	retval.Tree = (object)adaptor.RulePostProcessing(root_0);
            	adaptor.SetTokenBoundaries(retval.Tree, (IToken) retval.Start, (IToken) retval.Stop);}
        }

        	catch (RecognitionException e)
        	{
        		ReportError(e);
        		Recover(input,e);

            	// On error the result is an error node, which function_call then places under
            	// CALLPARAMS like any argument list.
            	retval.Tree = (object)adaptor.ErrorNode(input, retval.Start, input.LT(-1), e);
        	}
        finally 
    	{
        }
        return retval;
    }
    // $ANTLR end "parameters"
}
}
