/*
 * Parses three kinds of block into syntax trees: a guarded lock block with its alternatives and
 * optional else, a single alternative, and an if block with else-ifs and an optional else. Each
 * rule pushes a frame onto its own rule-scope stack. The frame stores the enclosing ScriptScope
 * and a new child scope. The child scope goes to the block's own expression and statements, and
 * the enclosing scope goes to sibling branches. Matched tokens and subtrees go into rewrite
 * streams only when not backtracking, and then a tree is rebuilt with the opening token as its
 * root. tryLockBlock calls elseTryLockBlock in a loop and elseBlock at most once, and ifBlock does
 * the same with elseIfBlock. Syntax errors are reported, recovered from, and returned as error
 * nodes.
 */
namespace PCompiler
{
using System.Collections.Generic;
using System.Collections;
using Antlr.Runtime;
using IToken = Antlr.Runtime.IToken;

using IDictionary	= System.Collections.IDictionary;
using Hashtable		= System.Collections.Hashtable;


using Antlr.Runtime.Tree;

public partial class PapyrusParser : Parser
{
	// $ANTLR start "tryLockBlock"
	// C:\\Projects\\pscompiler\\Source\\Antlr3\\PapyrusAntrl3Grammar\\Papyrus.g:590:1: tryLockBlock[ScriptScope aCurrentScope] : tok= TRYLOCKGUARD lockExpr[$tryLockBlock::lockScope] terminator ( statement[$tryLockBlock::lockScope] )* ( elseTryLockBlock[$tryLockBlock::parentScope] )* ( elseBlock[$tryLockBlock::parentScope] )? normalTLGBlockEnd= ENDTRYLOCKGUARD terminator -> ^( $tok lockExpr ^( BLOCK ( statement )* ) ( elseTryLockBlock )* ( elseBlock )? ) ;
	[GrammarRule("tryLockBlock")]
	private AstParserRuleReturnScope<object, IToken> tryLockBlock(ScriptScope aCurrentScope)
	{
		// Each call pushes its own frame, so a lock block nested inside one of its statements
		// reads its own scopes through Peek(). The finally at the end pops the frame, and that
		// finally also runs on the early failure returns.
		tryLockBlock_stack.Push(new tryLockBlock_scope(this));
		AstParserRuleReturnScope<object, IToken> retval = new AstParserRuleReturnScope<object, IToken>();
		// Start is the first unconsumed token. Together with Stop, it bounds the token range
		// recorded on the result tree and on any error node.
		retval.Start = input.LT(1);

		object root_0 = null;

		IToken tok = null;
		IToken normalTLGBlockEnd = null;
		AstParserRuleReturnScope<object, IToken> lockExpr158 = null;
		AstParserRuleReturnScope<object, IToken> terminator159 = null;
		AstParserRuleReturnScope<object, IToken> statement160 = null;
		AstParserRuleReturnScope<object, IToken> elseTryLockBlock161 = null;
		AstParserRuleReturnScope<object, IToken> elseBlock162 = null;
		AstParserRuleReturnScope<object, IToken> terminator163 = null;

		// These streams collect the matched tokens and subtrees in order, so the rewrite step can
		// rebuild them into the output tree. They are filled only at backtracking level zero.
		RewriteRuleTokenStream stream_TRYLOCKGUARD = new RewriteRuleTokenStream(adaptor, "token TRYLOCKGUARD");
		RewriteRuleTokenStream stream_ENDTRYLOCKGUARD = new RewriteRuleTokenStream(adaptor, "token ENDTRYLOCKGUARD");
		RewriteRuleSubtreeStream stream_lockExpr = new RewriteRuleSubtreeStream(adaptor, "rule lockExpr");
		RewriteRuleSubtreeStream stream_terminator = new RewriteRuleSubtreeStream(adaptor, "rule terminator");
		RewriteRuleSubtreeStream stream_statement = new RewriteRuleSubtreeStream(adaptor, "rule statement");
		RewriteRuleSubtreeStream stream_elseTryLockBlock = new RewriteRuleSubtreeStream(adaptor, "rule elseTryLockBlock");
		RewriteRuleSubtreeStream stream_elseBlock = new RewriteRuleSubtreeStream(adaptor, "rule elseBlock");

		
		// The alternatives and the else branch are parsed in this enclosing scope, so their scopes
		// are siblings of the trylock scope, not nested inside it.
		tryLockBlock_stack.Peek().parentScope =  aCurrentScope ;
		// One child scope of aCurrentScope is made per call, and the lock expression and every
		// body statement all receive this same object.
		tryLockBlock_stack.Peek().lockScope =  new ScriptScope (aCurrentScope, "trylock") ;

		try 
    	{
    	    DebugEnterRule(GrammarFileName, "tryLockBlock");
    	    DebugLocation(585, 2);
    	    try
    	    {
    	    	// C:\\Projects\\pscompiler\\Source\\Antlr3\\PapyrusAntrl3Grammar\\Papyrus.g:585:2: (tok= TRYLOCKGUARD lockExpr[$tryLockBlock::lockScope] terminator ( statement[$tryLockBlock::lockScope] )* ( elseTryLockBlock[$tryLockBlock::parentScope] )* ( elseBlock[$tryLockBlock::parentScope] )? normalTLGBlockEnd= ENDTRYLOCKGUARD terminator -> ^( $tok lockExpr ^( BLOCK ( statement )* ) ( elseTryLockBlock )* ( elseBlock )? ) )
    	    	DebugEnterAlt(1);
    	    	// C:\\Projects\\pscompiler\\Source\\Antlr3\\PapyrusAntrl3Grammar\\Papyrus.g:587:2: tok= TRYLOCKGUARD lockExpr[$tryLockBlock::lockScope] terminator ( statement[$tryLockBlock::lockScope] )* ( elseTryLockBlock[$tryLockBlock::parentScope] )* ( elseBlock[$tryLockBlock::parentScope] )? normalTLGBlockEnd= ENDTRYLOCKGUARD terminator
    	    	{
    	    		DebugLocation(587, 7);
    	    		// Match consumes the token when it is TRYLOCKGUARD. While backtracking, a
    	    		// mismatch sets state.failed and the rule returns retval with no tree.
    	    		// Otherwise the parser's recovery runs, which can raise a RecognitionException
    	    		// that the catch below handles.
    	    		tok = (IToken)Match(input,TRYLOCKGUARD,Follow._TRYLOCKGUARD_in_tryLockBlock3381); if (state.failed) return retval; 
    	    		// Tokens and trees are kept only when not backtracking, because speculative
    	    		// passes only check whether the input matches.
    	    		if ( (state.backtracking == 0) ) stream_TRYLOCKGUARD.Add(tok);

    	    		DebugLocation(587, 16);
    	    		// The pushed follow set tells error recovery inside lockExpr which tokens may
    	    		// come next. Each PushFollow is paired with a PopFollow once the sub-rule
    	    		// returns.
    	    		PushFollow(Follow._lockExpr_in_tryLockBlock3383);
    	    		// Peek() returns this call's frame, so lockExpr parses in this block's trylock
    	    		// scope.
    	    		lockExpr158 = lockExpr(tryLockBlock_stack.Peek().lockScope);
    	    		PopFollow();
    	    		if (state.failed) return retval;
    	    		if ( (state.backtracking == 0) ) stream_lockExpr.Add(lockExpr158.Tree);

    	    		DebugLocation(587, 57);
    	    		PushFollow(Follow._terminator_in_tryLockBlock3386);
    	    		terminator159 = terminator();
    	    		PopFollow();
    	    		if (state.failed) return retval;
    	    		if ( (state.backtracking == 0) ) stream_terminator.Add(terminator159.Tree);

    	    		DebugLocation(588, 3);
    	    		// C:\\Projects\\pscompiler\\Source\\Antlr3\\PapyrusAntrl3Grammar\\Papyrus.g:588:3: ( statement[$tryLockBlock::lockScope] )*
    	    		try { DebugEnterSubRule(57);
    	    		while (true)
    	    		{
    	    			// alt57 starts at 2, which means stop, and becomes 1 only when the next
    	    			// token's type is in the statement start set. So the body may hold zero
    	    			// statements, and it ends at the first token outside that set.
    	    			int alt57 = 2;
    	    			try { DebugEnterDecision(57, false);
    	    			int LA57_0 = input.LA(1);

    	    			// This is a single-token lookahead test. The set includes IF, WHILE and
    	    			// TRYLOCKGUARD, so a nested block start is passed to statement like any
    	    			// other statement.
    	    			if ((LA57_0 == BASETYPE || LA57_0 == BOOL || LA57_0 == FLOAT || LA57_0 == ID || LA57_0 == IF || LA57_0 == INTEGER || (LA57_0 >= LENGTH && LA57_0 <= LPAREN) || LA57_0 == MINUS || LA57_0 == NEW || (LA57_0 >= NONE && LA57_0 <= NOT) || LA57_0 == RETURN || LA57_0 == STRING || LA57_0 == TRYLOCKGUARD || LA57_0 == WHILE))
    	    			{
    	    				alt57 = 1;
    	    			}


    	    			} finally { DebugExitDecision(57); }
    	    			if (alt57 != 1)
    	    				break;

    					DebugEnterAlt(1);
    					// C:\\Projects\\pscompiler\\Source\\Antlr3\\PapyrusAntrl3Grammar\\Papyrus.g:588:3: statement[$tryLockBlock::lockScope]
    					{
    					DebugLocation(588, 12);
    					PushFollow(Follow._statement_in_tryLockBlock3388);
    					// Every body statement is parsed with lockScope, the same scope object the
    					// lock expression received.
    					statement160 = statement(tryLockBlock_stack.Peek().lockScope);
    					PopFollow();
    					if (state.failed) return retval;
    					if ( (state.backtracking == 0) ) stream_statement.Add(statement160.Tree);

    					}
    			}

    			} finally { DebugExitSubRule(57); }

    			DebugLocation(589, 3);
    			// C:\\Projects\\pscompiler\\Source\\Antlr3\\PapyrusAntrl3Grammar\\Papyrus.g:589:3: ( elseTryLockBlock[$tryLockBlock::parentScope] )*
    			try { DebugEnterSubRule(58);
    			while (true)
    			{
    				// Alternatives are taken, any number including none, while the next token is
    				// ELSETRYLOCKGUARD. Each one gets parentScope and builds its own child scope
    				// inside elseTryLockBlock.
    				int alt58 = 2;
    				try { DebugEnterDecision(58, false);
    				int LA58_0 = input.LA(1);

    				if ((LA58_0 == ELSETRYLOCKGUARD))
    				{
    					alt58 = 1;
    				}


    				} finally { DebugExitDecision(58); }
    				if (alt58 != 1)
    					break;

    				DebugEnterAlt(1);
    				// C:\\Projects\\pscompiler\\Source\\Antlr3\\PapyrusAntrl3Grammar\\Papyrus.g:589:3: elseTryLockBlock[$tryLockBlock::parentScope]
    				{
    				DebugLocation(589, 18);
    				PushFollow(Follow._elseTryLockBlock_in_tryLockBlock3392);
    				elseTryLockBlock161 = elseTryLockBlock(tryLockBlock_stack.Peek().parentScope);
    				PopFollow();
    				if (state.failed) return retval;
    				if ( (state.backtracking == 0) ) stream_elseTryLockBlock.Add(elseTryLockBlock161.Tree);

    				}
    			}

    			} finally { DebugExitSubRule(58); }

    			DebugLocation(590, 3);
    			// C:\\Projects\\pscompiler\\Source\\Antlr3\\PapyrusAntrl3Grammar\\Papyrus.g:590:3: ( elseBlock[$tryLockBlock::parentScope] )?
    			int alt59 = 2;
    			try { DebugEnterSubRule(59);
    			try { DebugEnterDecision(59, false);
    			int LA59_0 = input.LA(1);

    			if ((LA59_0 == ELSE))
    			{
    				alt59 = 1;
    			}
    			} finally { DebugExitDecision(59); }
    			switch (alt59) 
    			{
    			    case 1:
    			        DebugEnterAlt(1);
    			        // C:\\Projects\\pscompiler\\Source\\Antlr3\\PapyrusAntrl3Grammar\\Papyrus.g:590:3: elseBlock[$tryLockBlock::parentScope]
    			        {
    			        DebugLocation(590, 13);
    			        PushFollow(Follow._elseBlock_in_tryLockBlock3396);
    			        elseBlock162 = elseBlock(tryLockBlock_stack.Peek().parentScope);
    			        PopFollow();
    			        if (state.failed) return retval;
    			        if ( (state.backtracking == 0) ) stream_elseBlock.Add(elseBlock162.Tree);

    			        }
    			        break;

    			}
    			} finally { DebugExitSubRule(59); }

    			DebugLocation(591, 3);
    			// The closing token must come straight after the last branch. For example, an
    			// alternative written after the else branch leaves ELSETRYLOCKGUARD here, so this
    			// match fails and the error path takes over.
    			normalTLGBlockEnd = (IToken)Match(input,ENDTRYLOCKGUARD,Follow._ENDTRYLOCKGUARD_in_tryLockBlock3400); if (state.failed) return retval; 
    			if ( (state.backtracking == 0) ) stream_ENDTRYLOCKGUARD.Add(normalTLGBlockEnd);

    			DebugLocation(591, 38);
    			PushFollow(Follow._terminator_in_tryLockBlock3402);
    			terminator163 = terminator();
    			PopFollow();
    			if (state.failed) return retval;
    			if ( (state.backtracking == 0) ) stream_terminator.Add(terminator163.Tree);


    			// AST REWRITE
    			// elements:          lockExpr, elseTryLockBlock, statement, tok, elseBlock
    			// rule labels:       retval
    			if ( (state.backtracking == 0) ) {
    			// The rewrite discards the tree built so far and assembles a fresh one from the
    			// collected streams.
    			retval.Tree = root_0;
    			RewriteRuleSubtreeStream stream_retval = new RewriteRuleSubtreeStream(adaptor, "rule retval", retval!=null ? retval.Tree : null);

    			// root_0 is a nil list node that will hold the single result tree.
    			root_0 = (object)adaptor.Nil();
    			// 593:2: -> ^( $tok lockExpr ^( BLOCK ( statement )* ) ( elseTryLockBlock )* ( elseBlock )? )
    			{
    				DebugLocation(593, 5);
    				// C:\\Projects\\pscompiler\\Source\\Antlr3\\PapyrusAntrl3Grammar\\Papyrus.g:593:5: ^( $tok lockExpr ^( BLOCK ( statement )* ) ( elseTryLockBlock )* ( elseBlock )? )
    				{
    				object root_1 = (object)adaptor.Nil();
    				DebugLocation(593, 7);
    				// BecomeRoot makes a node for the TRYLOCKGUARD token the root. The resulting
    				// shape is ^(TRYLOCKGUARD lockExpr ^(BLOCK statements) alternatives else).
    				root_1 = (object)adaptor.BecomeRoot(stream_TRYLOCKGUARD.NextNode(), root_1);

    				DebugLocation(593, 12);
    				// Exactly one lockExpr subtree was collected, so one NextTree call takes it as
    				// the first child.
    				adaptor.AddChild(root_1, stream_lockExpr.NextTree());
    				DebugLocation(593, 23);
    				// C:\\Projects\\pscompiler\\Source\\Antlr3\\PapyrusAntrl3Grammar\\Papyrus.g:593:23: ^( BLOCK ( statement )* )
    				{
    				object root_2 = (object)adaptor.Nil();
    				DebugLocation(593, 25);
    				// The BLOCK node is created here rather than taken from the input, and it is
    				// always added. A body with no statements therefore still gives an empty BLOCK
    				// child, while two statements give ^(BLOCK s1 s2).
    				root_2 = (object)adaptor.BecomeRoot(adaptor.Create(BLOCK, "BLOCK"), root_2);

    				DebugLocation(593, 31);
    				// Statements are added in parse order until the stream is drained.
    				while ( stream_statement.HasNext )
    				{
    					DebugLocation(593, 31);
    					adaptor.AddChild(root_2, stream_statement.NextTree());

    				}
    				// Reset rewinds the stream's cursor after it has been drained.
    				stream_statement.Reset();

    				adaptor.AddChild(root_1, root_2);
    				}
    				// Alternatives become direct children of the guard node after BLOCK, in source
    				// order. For example, two alternatives give ^(TRYLOCKGUARD lockExpr ^(BLOCK
    				// ...) ^(ELSETRYLOCKGUARD ...) ^(ELSETRYLOCKGUARD ...)).
    				DebugLocation(593, 42);
    				// C:\\Projects\\pscompiler\\Source\\Antlr3\\PapyrusAntrl3Grammar\\Papyrus.g:593:42: ( elseTryLockBlock )*
    				while ( stream_elseTryLockBlock.HasNext )
    				{
    					DebugLocation(593, 42);
    					adaptor.AddChild(root_1, stream_elseTryLockBlock.NextTree());

    				}
    				stream_elseTryLockBlock.Reset();
    				// The else subtree, when present, is the last child. The terminators and the
    				// closing token were matched but are not placed in this tree.
    				DebugLocation(593, 60);
    				// C:\\Projects\\pscompiler\\Source\\Antlr3\\PapyrusAntrl3Grammar\\Papyrus.g:593:60: ( elseBlock )?
    				if ( stream_elseBlock.HasNext )
    				{
    					DebugLocation(593, 60);
    					adaptor.AddChild(root_1, stream_elseBlock.NextTree());

    				}
    				stream_elseBlock.Reset();

    				adaptor.AddChild(root_0, root_1);
    				}

    			}

    			retval.Tree = root_0;}
    	    	}

    	    	// Stop is the last token this rule consumed, which on success is the final token
    	    	// of the closing terminator.
    	    	retval.Stop = input.LT(-1);

    	    	if ( (state.backtracking == 0) )
    	    	{	retval.Tree = (object)adaptor.RulePostProcessing(root_0);
    	    		adaptor.SetTokenBoundaries(retval.Tree, (IToken) retval.Start, (IToken) retval.Stop);}
    	    }
    	    catch (RecognitionException re) 
    	    {
    	    	// A syntax error is reported, and Recover skips tokens to resynchronize. The
    	    	// result becomes an error node spanning Start to the last consumed token, so the
    	    	// caller keeps parsing with a tree instead of an exception.
    	    	ReportError(re);
    	    	Recover(input,re);
    	    	retval.Tree = (object)adaptor.ErrorNode(input, (IToken) retval.Start, input.LT(-1), re);
    	    }
    	    finally 
    	    {
    	    	// This pop runs after success, after an error, and after the early failure
    	    	// returns, which keeps the stack balanced for any enclosing lock block.
    	    	tryLockBlock_stack.Pop();
    	    }
    	    DebugLocation(596, 1);
    	} finally { DebugExitRule(GrammarFileName, "tryLockBlock"); }
    	return retval;

    }
    // $ANTLR end "tryLockBlock"

    // $ANTLR start "elseTryLockBlock"
    // C:\\Projects\\pscompiler\\Source\\Antlr3\\PapyrusAntrl3Grammar\\Papyrus.g:598:1: elseTryLockBlock[ScriptScope aCurrentScope] : tok= ELSETRYLOCKGUARD lockExpr[$elseTryLockBlock::elseTryLockScope] terminator ( statement[$elseTryLockBlock::elseTryLockScope] )* -> ^( $tok lockExpr ^( BLOCK ( statement )* ) ) ;
    [GrammarRule("elseTryLockBlock")]
    private AstParserRuleReturnScope<object, IToken> elseTryLockBlock(ScriptScope aCurrentScope)
    {
    	// Each alternative pushes its own frame. Only elseTryLockScope is set, because this rule
    	// has no branches of its own that need the enclosing scope.
    	elseTryLockBlock_stack.Push(new elseTryLockBlock_scope(this));
    	AstParserRuleReturnScope<object, IToken> retval = new AstParserRuleReturnScope<object, IToken>();
    	retval.Start = input.LT(1);

    	object root_0 = null;

    	IToken tok = null;
    	AstParserRuleReturnScope<object, IToken> lockExpr164 = null;
    	AstParserRuleReturnScope<object, IToken> terminator165 = null;
    	AstParserRuleReturnScope<object, IToken> statement166 = null;

    	RewriteRuleTokenStream stream_ELSETRYLOCKGUARD = new RewriteRuleTokenStream(adaptor, "token ELSETRYLOCKGUARD");
    	RewriteRuleSubtreeStream stream_lockExpr = new RewriteRuleSubtreeStream(adaptor, "rule lockExpr");
    	RewriteRuleSubtreeStream stream_terminator = new RewriteRuleSubtreeStream(adaptor, "rule terminator");
    	RewriteRuleSubtreeStream stream_statement = new RewriteRuleSubtreeStream(adaptor, "rule statement");

    	
    	// aCurrentScope is the lock block's parentScope. So each alternative gets a distinct scope
    	// that is a sibling of the trylock scope and of the other alternatives' scopes.
    	elseTryLockBlock_stack.Peek().elseTryLockScope =  new ScriptScope (aCurrentScope, "elsetrylock") ;

    	try 
    	{
    	    DebugEnterRule(GrammarFileName, "elseTryLockBlock");
    	    DebugLocation(598, 2);
    	    try
    	    {
    	    	// C:\\Projects\\pscompiler\\Source\\Antlr3\\PapyrusAntrl3Grammar\\Papyrus.g:598:2: (tok= ELSETRYLOCKGUARD lockExpr[$elseTryLockBlock::elseTryLockScope] terminator ( statement[$elseTryLockBlock::elseTryLockScope] )* -> ^( $tok lockExpr ^( BLOCK ( statement )* ) ) )
    	    	DebugEnterAlt(1);
    	    	// C:\\Projects\\pscompiler\\Source\\Antlr3\\PapyrusAntrl3Grammar\\Papyrus.g:600:2: tok= ELSETRYLOCKGUARD lockExpr[$elseTryLockBlock::elseTryLockScope] terminator ( statement[$elseTryLockBlock::elseTryLockScope] )*
    	    	{
    	    		DebugLocation(600, 7);
    	    		// The same Match rules apply as in tryLockBlock. While backtracking, a
    	    		// mismatch sets state.failed and returns with no tree.
    	    		tok = (IToken)Match(input,ELSETRYLOCKGUARD,Follow._ELSETRYLOCKGUARD_in_elseTryLockBlock3448); if (state.failed) return retval; 
    	    		if ( (state.backtracking == 0) ) stream_ELSETRYLOCKGUARD.Add(tok);

    	    		DebugLocation(600, 21);
    	    		PushFollow(Follow._lockExpr_in_elseTryLockBlock3450);
    	    		// The alternative's lock expression is parsed in its own scope, not in the
    	    		// scope of the main trylock body.
    	    		lockExpr164 = lockExpr(elseTryLockBlock_stack.Peek().elseTryLockScope);
    	    		PopFollow();
    	    		if (state.failed) return retval;
    	    		if ( (state.backtracking == 0) ) stream_lockExpr.Add(lockExpr164.Tree);

    	    		DebugLocation(600, 67);
    	    		PushFollow(Follow._terminator_in_elseTryLockBlock3453);
    	    		terminator165 = terminator();
    	    		PopFollow();
    	    		if (state.failed) return retval;
    	    		if ( (state.backtracking == 0) ) stream_terminator.Add(terminator165.Tree);

    	    		DebugLocation(601, 4);
    	    		// C:\\Projects\\pscompiler\\Source\\Antlr3\\PapyrusAntrl3Grammar\\Papyrus.g:601:3: ( statement[$elseTryLockBlock::elseTryLockScope] )*
    	    		try { DebugEnterSubRule(60);
    	    		while (true)
    	    		{
    	    			// This loop uses the same statement start set as the main body. The rule
    	    			// has no closing token, so the body ends at the first token that cannot
    	    			// begin a statement. tryLockBlock then decides whether another
    	    			// alternative, an else, or the closing token follows.
    	    			int alt60 = 2;
    	    			try { DebugEnterDecision(60, false);
    	    			int LA60_0 = input.LA(1);

    	    			if ((LA60_0 == BASETYPE || LA60_0 == BOOL || LA60_0 == FLOAT || LA60_0 == ID || LA60_0 == IF || LA60_0 == INTEGER || (LA60_0 >= LENGTH && LA60_0 <= LPAREN) || LA60_0 == MINUS || LA60_0 == NEW || (LA60_0 >= NONE && LA60_0 <= NOT) || LA60_0 == RETURN || LA60_0 == STRING || LA60_0 == TRYLOCKGUARD || LA60_0 == WHILE))
    	    			{
    	    				alt60 = 1;
    	    			}


    	    			} finally { DebugExitDecision(60); }
    	    			if (alt60 != 1)
    	    				break;

    					DebugEnterAlt(1);
    					// C:\\Projects\\pscompiler\\Source\\Antlr3\\PapyrusAntrl3Grammar\\Papyrus.g:601:4: statement[$elseTryLockBlock::elseTryLockScope]
    					{
    					DebugLocation(601, 13);
    					PushFollow(Follow._statement_in_elseTryLockBlock3455);
    					// Each statement in this alternative receives elseTryLockScope, the one
    					// scope object also used by its lock expression.
    					statement166 = statement(elseTryLockBlock_stack.Peek().elseTryLockScope);
    					PopFollow();
    					if (state.failed) return retval;
    					if ( (state.backtracking == 0) ) stream_statement.Add(statement166.Tree);

    					}
    			}

    			} finally { DebugExitSubRule(60); }


    			// AST REWRITE
    			// elements:          statement, lockExpr, tok
    			// rule labels:       retval
    			if ( (state.backtracking == 0) ) {
    			retval.Tree = root_0;
    			RewriteRuleSubtreeStream stream_retval = new RewriteRuleSubtreeStream(adaptor, "rule retval", retval!=null ? retval.Tree : null);

    			root_0 = (object)adaptor.Nil();
    			// 603:2: -> ^( $tok lockExpr ^( BLOCK ( statement )* ) )
    			{
    				DebugLocation(603, 5);
    				// C:\\Projects\\pscompiler\\Source\\Antlr3\\PapyrusAntrl3Grammar\\Papyrus.g:603:5: ^( $tok lockExpr ^( BLOCK ( statement )* ) )
    				{
    				object root_1 = (object)adaptor.Nil();
    				DebugLocation(603, 7);
    				// The result has the shape ^(ELSETRYLOCKGUARD lockExpr ^(BLOCK statements)),
    				// and BLOCK is present even when the alternative has no statements.
    				root_1 = (object)adaptor.BecomeRoot(stream_ELSETRYLOCKGUARD.NextNode(), root_1);

    				DebugLocation(603, 12);
    				adaptor.AddChild(root_1, stream_lockExpr.NextTree());
    				DebugLocation(603, 23);
    				// C:\\Projects\\pscompiler\\Source\\Antlr3\\PapyrusAntrl3Grammar\\Papyrus.g:603:23: ^( BLOCK ( statement )* )
    				{
    				object root_2 = (object)adaptor.Nil();
    				DebugLocation(603, 25);
    				// As in tryLockBlock, the BLOCK node is created fresh and added whether or not
    				// any statements were collected.
    				root_2 = (object)adaptor.BecomeRoot(adaptor.Create(BLOCK, "BLOCK"), root_2);

    				DebugLocation(603, 31);
    				while ( stream_statement.HasNext )
    				{
    					DebugLocation(603, 31);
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

    	    	if ( (state.backtracking == 0) )
    	    	{	retval.Tree = (object)adaptor.RulePostProcessing(root_0);
    	    		adaptor.SetTokenBoundaries(retval.Tree, (IToken) retval.Start, (IToken) retval.Stop);}
    	    }
    	    catch (RecognitionException re) 
    	    {
    	    	ReportError(re);
    	    	Recover(input,re);
    	    	// On error, this alternative's result is an error node. tryLockBlock adds it as a
    	    	// child just like a normal alternative.
    	    	retval.Tree = (object)adaptor.ErrorNode(input, (IToken) retval.Start, input.LT(-1), re);
    	    }
    	    finally 
    	    {
    	    	// The alternative's frame is popped on every exit path, so the enclosing lock
    	    	// block's frame is back on top.
    	    	elseTryLockBlock_stack.Pop();
    	    }
    	    DebugLocation(605, 1);
    	} finally { DebugExitRule(GrammarFileName, "elseTryLockBlock"); }
    	return retval;

    }
    // $ANTLR end "elseTryLockBlock"

    // $ANTLR start "ifBlock"
    // C:\\Projects\\pscompiler\\Source\\Antlr3\\PapyrusAntrl3Grammar\\Papyrus.g:607:1: ifBlock[ScriptScope apCurrentScope] : tok= IF expression terminator ( statement[$ifBlock::pifScope] )* ( elseIfBlock[$ifBlock::pparentScope] )* ( elseBlock[$ifBlock::pparentScope] )? s= ENDIF terminator -> ^( $tok expression ^( BLOCK ( statement )* ) ( elseIfBlock )* ( elseBlock )? ) ;
    [GrammarRule("ifBlock")]
    private AstParserRuleReturnScope<object, IToken> ifBlock(ScriptScope apCurrentScope)
    {
    	// Each if block pushes its own frame, so nested if statements parsed through statement do
    	// not overwrite the outer block's scopes.
    	ifBlock_stack.Push(new ifBlock_scope(this));
    	AstParserRuleReturnScope<object, IToken> retval = new AstParserRuleReturnScope<object, IToken>();
    	retval.Start = input.LT(1);

    	object root_0 = null;

    	IToken tok = null;
    	IToken s = null;
    	AstParserRuleReturnScope<object, IToken> expression167 = null;
    	AstParserRuleReturnScope<object, IToken> terminator168 = null;
    	AstParserRuleReturnScope<object, IToken> statement169 = null;
    	AstParserRuleReturnScope<object, IToken> elseIfBlock170 = null;
    	AstParserRuleReturnScope<object, IToken> elseBlock171 = null;
    	AstParserRuleReturnScope<object, IToken> terminator172 = null;

    	RewriteRuleTokenStream stream_IF = new RewriteRuleTokenStream(adaptor, "token IF");
    	RewriteRuleTokenStream stream_ENDIF = new RewriteRuleTokenStream(adaptor, "token ENDIF");
    	RewriteRuleSubtreeStream stream_expression = new RewriteRuleSubtreeStream(adaptor, "rule expression");
    	RewriteRuleSubtreeStream stream_terminator = new RewriteRuleSubtreeStream(adaptor, "rule terminator");
    	RewriteRuleSubtreeStream stream_statement = new RewriteRuleSubtreeStream(adaptor, "rule statement");
    	RewriteRuleSubtreeStream stream_elseIfBlock = new RewriteRuleSubtreeStream(adaptor, "rule elseIfBlock");
    	RewriteRuleSubtreeStream stream_elseBlock = new RewriteRuleSubtreeStream(adaptor, "rule elseBlock");

    	
    	// The else-if and else branches receive this enclosing scope, so their scopes are siblings
    	// of the if body's scope.
    	ifBlock_stack.Peek().pparentScope =  apCurrentScope ;
    	// Body statements share this child scope. Unlike the lock rules, the condition is parsed
    	// by expression() with no scope argument, so only the statements receive pifScope.
    	ifBlock_stack.Peek().pifScope =  new ScriptScope (apCurrentScope, "if") ;

    	try 
    	{
    	    DebugEnterRule(GrammarFileName, "ifBlock");
    	    DebugLocation(609, 1);
    	    try
    	    {
    	    	// C:\\Projects\\pscompiler\\Source\\Antlr3\\PapyrusAntrl3Grammar\\Papyrus.g:609:2: (tok= IF expression terminator ( statement[$ifBlock::pifScope] )* ( elseIfBlock[$ifBlock::pparentScope] )* ( elseBlock[$ifBlock::pparentScope] )? s= ENDIF terminator -> ^( $tok expression ^( BLOCK ( statement )* ) ( elseIfBlock )* ( elseBlock )? ) )
    	    	DebugEnterAlt(1);
    	    	// C:\\Projects\\pscompiler\\Source\\Antlr3\\PapyrusAntrl3Grammar\\Papyrus.g:611:2: tok= IF expression terminator ( statement[$ifBlock::pifScope] )* ( elseIfBlock[$ifBlock::pparentScope] )* ( elseBlock[$ifBlock::pparentScope] )? s= ENDIF terminator
    	    	{
    	    		DebugLocation(611, 7);
    	    		// When IF does not match, the rule either returns early while backtracking or
    	    		// goes through recovery and the catch below.
    	    		tok = (IToken)Match(input,IF,Follow._IF_in_ifBlock3498); if (state.failed) return retval; 
    	    		if ( (state.backtracking == 0) ) stream_IF.Add(tok);

    	    		DebugLocation(612, 2);
    	    		PushFollow(Follow._expression_in_ifBlock3500);
    	    		// The condition is parsed without any ScriptScope. Its subtree becomes the
    	    		// first child of the IF node.
    	    		expression167 = expression();
    	    		PopFollow();
    	    		if (state.failed) return retval;
    	    		if ( (state.backtracking == 0) ) stream_expression.Add(expression167.Tree);

    	    		DebugLocation(612, 13);
    	    		PushFollow(Follow._terminator_in_ifBlock3502);
    	    		terminator168 = terminator();
    	    		PopFollow();
    	    		if (state.failed) return retval;
    	    		if ( (state.backtracking == 0) ) stream_terminator.Add(terminator168.Tree);

    	    		DebugLocation(613, 2);
    	    		// C:\\Projects\\pscompiler\\Source\\Antlr3\\PapyrusAntrl3Grammar\\Papyrus.g:613:3: ( statement[$ifBlock::pifScope] )*
    	    		try { DebugEnterSubRule(61);
    	    		while (true)
    	    		{
    	    			// alt61 defaults to 2, which means stop. The statement start set decides
    	    			// whether another body statement follows, so an if with an empty body is
    	    			// accepted.
    	    			int alt61 = 2;
    	    			try { DebugEnterDecision(61, false);
    	    			int LA61_0 = input.LA(1);

    	    			if ((LA61_0 == BASETYPE || LA61_0 == BOOL || LA61_0 == FLOAT || LA61_0 == ID || LA61_0 == IF || LA61_0 == INTEGER || (LA61_0 >= LENGTH && LA61_0 <= LPAREN) || LA61_0 == MINUS || LA61_0 == NEW || (LA61_0 >= NONE && LA61_0 <= NOT) || LA61_0 == RETURN || LA61_0 == STRING || LA61_0 == TRYLOCKGUARD || LA61_0 == WHILE))
    	    			{
    	    				alt61 = 1;
    	    			}


    	    			} finally { DebugExitDecision(61); }
    	    			if (alt61 != 1)
    	    				break;

    					DebugEnterAlt(1);
    					// C:\\Projects\\pscompiler\\Source\\Antlr3\\PapyrusAntrl3Grammar\\Papyrus.g:613:3: statement[$ifBlock::pifScope]
    					{
    					DebugLocation(613, 12);
    					PushFollow(Follow._statement_in_ifBlock3504);
    					// Every body statement of this if is parsed with pifScope, the same scope
    					// object for each.
    					statement169 = statement(ifBlock_stack.Peek().pifScope);
    					PopFollow();
    					if (state.failed) return retval;
    					if ( (state.backtracking == 0) ) stream_statement.Add(statement169.Tree);

    					}
    			}

    			} finally { DebugExitSubRule(61); }

    			DebugLocation(614, 2);
    			// C:\\Projects\\pscompiler\\Source\\Antlr3\\PapyrusAntrl3Grammar\\Papyrus.g:614:2: ( elseIfBlock[$ifBlock::pparentScope] )*
    			try { DebugEnterSubRule(62);
    			while (true)
    			{
    				int alt62 = 2;
    				try { DebugEnterDecision(62, false);
    				int LA62_0 = input.LA(1);

    				// Else-if branches are taken, any number including none, while the next token
    				// is ELSEIF.
    				if ((LA62_0 == ELSEIF))
    				{
    					alt62 = 1;
    				}


    				} finally { DebugExitDecision(62); }
    				if (alt62 != 1)
    					break;

    				DebugEnterAlt(1);
    				// C:\\Projects\\pscompiler\\Source\\Antlr3\\PapyrusAntrl3Grammar\\Papyrus.g:614:2: elseIfBlock[$ifBlock::pparentScope]
    				{
    				DebugLocation(614, 12);
    				PushFollow(Follow._elseIfBlock_in_ifBlock3508);
    				// Each elseIfBlock receives pparentScope, the scope the whole if block was
    				// given.
    				elseIfBlock170 = elseIfBlock(ifBlock_stack.Peek().pparentScope);
    				PopFollow();
    				if (state.failed) return retval;
    				if ( (state.backtracking == 0) ) stream_elseIfBlock.Add(elseIfBlock170.Tree);

    				}
    			}

    			} finally { DebugExitSubRule(62); }

    			DebugLocation(615, 2);
    			// C:\\Projects\\pscompiler\\Source\\Antlr3\\PapyrusAntrl3Grammar\\Papyrus.g:615:2: ( elseBlock[$ifBlock::pparentScope] )?
    			int alt63 = 2;
    			try { DebugEnterSubRule(63);
    			try { DebugEnterDecision(63, false);
    			int LA63_0 = input.LA(1);

    			// At most one else branch is parsed, and only when the next token is ELSE.
    			if ((LA63_0 == ELSE))
    			{
    				alt63 = 1;
    			}
    			} finally { DebugExitDecision(63); }
    			switch (alt63) 
    			{
    			    case 1:
    			        DebugEnterAlt(1);
    			        // C:\\Projects\\pscompiler\\Source\\Antlr3\\PapyrusAntrl3Grammar\\Papyrus.g:615:2: elseBlock[$ifBlock::pparentScope]
    			        {
    			        DebugLocation(615, 12);
    			        PushFollow(Follow._elseBlock_in_ifBlock3512);
    			        elseBlock171 = elseBlock(ifBlock_stack.Peek().pparentScope);
    			        PopFollow();
    			        if (state.failed) return retval;
    			        if ( (state.backtracking == 0) ) stream_elseBlock.Add(elseBlock171.Tree);

    			        }
    			        break;

    			}
    			} finally { DebugExitSubRule(63); }

    			DebugLocation(616, 2);
    			// ENDIF must follow the last branch directly. For example, an ELSEIF written after
    			// the else branch remains here, and the match fails.
    			s = (IToken)Match(input,ENDIF,Follow._ENDIF_in_ifBlock3516); if (state.failed) return retval; 
    			if ( (state.backtracking == 0) ) stream_ENDIF.Add(s);

    			DebugLocation(616, 11);
    			PushFollow(Follow._terminator_in_ifBlock3518);
    			terminator172 = terminator();
    			PopFollow();
    			if (state.failed) return retval;
    			if ( (state.backtracking == 0) ) stream_terminator.Add(terminator172.Tree);


    			// AST REWRITE
    			// elements:          expression, tok, elseIfBlock, elseBlock, statement
    			// rule labels:       retval
    			if ( (state.backtracking == 0) ) {
    			retval.Tree = root_0;
    			RewriteRuleSubtreeStream stream_retval = new RewriteRuleSubtreeStream(adaptor, "rule retval", retval!=null ? retval.Tree : null);

    			root_0 = (object)adaptor.Nil();
    			// 618:2: -> ^( $tok expression ^( BLOCK ( statement )* ) ( elseIfBlock )* ( elseBlock )? )
    			{
    				DebugLocation(618, 5);
    				// C:\\Projects\\pscompiler\\Source\\Antlr3\\PapyrusAntrl3Grammar\\Papyrus.g:618:5: ^( $tok expression ^( BLOCK ( statement )* ) ( elseIfBlock )* ( elseBlock )? )
    				{
    				object root_1 = (object)adaptor.Nil();
    				DebugLocation(618, 7);
    				// The IF token's node becomes the root, giving ^(IF expression ^(BLOCK
    				// statements) elseIfs else).
    				root_1 = (object)adaptor.BecomeRoot(stream_IF.NextNode(), root_1);

    				DebugLocation(618, 12);
    				adaptor.AddChild(root_1, stream_expression.NextTree());
    				DebugLocation(619, 3);
    				// C:\\Projects\\pscompiler\\Source\\Antlr3\\PapyrusAntrl3Grammar\\Papyrus.g:619:3: ^( BLOCK ( statement )* )
    				{
    				object root_2 = (object)adaptor.Nil();
    				DebugLocation(619, 5);
    				// The BLOCK node is always added, so an if with no body statements still has
    				// an empty BLOCK as its second child.
    				root_2 = (object)adaptor.BecomeRoot(adaptor.Create(BLOCK, "BLOCK"), root_2);

    				DebugLocation(619, 11);
    				while ( stream_statement.HasNext )
    				{
    					DebugLocation(619, 11);
    					adaptor.AddChild(root_2, stream_statement.NextTree());

    				}
    				stream_statement.Reset();

    				adaptor.AddChild(root_1, root_2);
    				}
    				DebugLocation(620, 3);
    				// C:\\Projects\\pscompiler\\Source\\Antlr3\\PapyrusAntrl3Grammar\\Papyrus.g:620:3: ( elseIfBlock )*
    				while ( stream_elseIfBlock.HasNext )
    				{
    					DebugLocation(620, 3);
    					// Else-if subtrees are added in source order after BLOCK.
    					adaptor.AddChild(root_1, stream_elseIfBlock.NextTree());

    				}
    				stream_elseIfBlock.Reset();
    				DebugLocation(621, 3);
    				// C:\\Projects\\pscompiler\\Source\\Antlr3\\PapyrusAntrl3Grammar\\Papyrus.g:621:3: ( elseBlock )?
    				if ( stream_elseBlock.HasNext )
    				{
    					DebugLocation(621, 3);
    					// The else subtree, when present, is the last child. The ENDIF token and
    					// the terminators are not placed in the tree.
    					adaptor.AddChild(root_1, stream_elseBlock.NextTree());

    				}
    				stream_elseBlock.Reset();

    				adaptor.AddChild(root_0, root_1);
    				}

    			}

    			retval.Tree = root_0;}
    	    	}

    	    	retval.Stop = input.LT(-1);

    	    	if ( (state.backtracking == 0) )
    	    	{	retval.Tree = (object)adaptor.RulePostProcessing(root_0);
    	    		adaptor.SetTokenBoundaries(retval.Tree, (IToken) retval.Start, (IToken) retval.Stop);}
    	    }
    	    catch (RecognitionException re) 
    	    {
    	    	ReportError(re);
    	    	Recover(input,re);
    	    	// On a syntax error the if block becomes an error node over the tokens consumed so
    	    	// far, after reporting and recovery.
    	    	retval.Tree = (object)adaptor.ErrorNode(input, (IToken) retval.Start, input.LT(-1), re);
    	    }
    	    finally 
    	    {
    	    	// The frame is popped on every exit path so that an enclosing if block's frame is
    	    	// back on top of the stack.
    	    	ifBlock_stack.Pop();
    	    }
    	    DebugLocation(623, 2);
    	} finally { DebugExitRule(GrammarFileName, "ifBlock"); }
    	return retval;

    }
    // $ANTLR end "ifBlock"

}
}
