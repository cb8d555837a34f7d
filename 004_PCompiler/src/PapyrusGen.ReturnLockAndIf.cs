/*
 * Walks the checked tree for return statements, lock and try-lock blocks, and if/else-if chains,
 * and fills named templates from TemplateGroup with the results. Each rule pushes its own scope
 * object, which holds that statement's statement list, child scope and labels. It then matches its
 * nodes and calls codeBlock with that list, so nested statements are collected into it, builds the
 * template, and pops its scope in a finally block. Child scopes are taken in order from the
 * enclosing code block's current scope using its nextScopeChild index, which these rules advance
 * so that sibling blocks map to successive children. Else-try-lock and else-if branches read the
 * end label from the enclosing try-lock or if scope, so they only work while that enclosing rule
 * is running.
 */
using System.Collections.Generic;
using System.Linq;
using Antlr.Runtime;
using Antlr.Runtime.Tree;


using IList = System.Collections.IList;
using ArrayList = System.Collections.ArrayList;

using IDictionary	= System.Collections.IDictionary;
using Hashtable 	= System.Collections.Hashtable;
using Antlr3.ST;

namespace  PCompiler 
{
public partial class PapyrusGen : Antlr.Runtime.Tree.TreeParser
{
		/// <summary>
		/// Looks two nodes ahead to choose between a return that has an expression subtree and a
		/// bare return, then builds a "return" template that includes the scope-exit expressions
		/// for the current scope. On a recognition error the error is reported, the input is
		/// recovered and the returned scope carries no template.
		/// </summary>
		[GrammarRule("return_stat")]
    private TemplateTreeRuleReturnScope<StringTemplate,CommonTree> return_stat()
    {
        return_stat_stack.Push(new return_stat_scope(this));
        TemplateTreeRuleReturnScope<StringTemplate,CommonTree> retval = new TemplateTreeRuleReturnScope<StringTemplate,CommonTree>();
        retval.Start = (CommonTree)input.LT(1);

        CommonTree RETURN7 = null;
        expression_return s = default(expression_return);

        CommonTree RETURN8 = null;

		try 
    	{
    	    // alt6 becomes 1 when RETURN has a child expression (the next node is Down) and stays
    	    // 2 when RETURN is a leaf; every other path throws.
    	    int alt6 = 2;
    	    int LA6_0 = input.LA(1);

    	    if ( (LA6_0 == RETURN) )
    	    {
    	        int LA6_1 = input.LA(2);

    	        if ( (LA6_1 == TokenTypes.Down) )
    	        {
    	            alt6 = 1;
    	        }
    	        else if ( LA6_1 == TokenTypes.Up
    	            || (LA6_1 >= AND && LA6_1 <= ARRAYRFINDSTRUCT) || LA6_1 == AS
    	            || (LA6_1 >= BOOL && LA6_1 <= CALLGLOBAL) || LA6_1 == CALLPARENT || LA6_1 == DOT
    	            || (LA6_1 >= EQ && LA6_1 <= EQUALS) || (LA6_1 >= FADD && LA6_1 <= FSUBTRACT)
    	            || (LA6_1 >= GT && LA6_1 <= GTE) || (LA6_1 >= IADD && LA6_1 <= IF)
    	            || (LA6_1 >= IMULTIPLY && LA6_1 <= INTEGER) || (LA6_1 >= IS && LA6_1 <= ISUBTRACT)
    	            || (LA6_1 >= LENGTH && LA6_1 <= LOCKGUARD) || (LA6_1 >= LT && LA6_1 <= LTE)
    	            || LA6_1 == MOD || LA6_1 == NE || (LA6_1 >= NEWARRAY && LA6_1 <= NOT)
    	            || LA6_1 == OR || LA6_1 == PAREXPR || LA6_1 == PROPGET || LA6_1 == RETURN
    	            || (LA6_1 >= STRCAT && LA6_1 <= STRING) || LA6_1 == STRUCTGET || LA6_1 == TRYLOCKGUARD
    	            || LA6_1 == VAR || LA6_1 == WHILE )
    	        {
    	            alt6 = 2;
    	        }
    	        else 
    	        {
    	            NoViableAltException nvae_d6s1 =
    	                new NoViableAltException("", 48, 1, input, 2);

    	            throw nvae_d6s1;
    	        }
    	    }
    	    else 
    	    {
    	        NoViableAltException nvae_d6s0 =
    	            new NoViableAltException("", 48, 0, input, 1);

    	        throw nvae_d6s0;
    	    }
    	    switch (alt6) 
    	    {
    	        case 1 :
    	            {
    	            	RETURN7=(CommonTree)Match(input,RETURN,Follow._RETURN_in_return_stat4395); 

    	            	Match(input, TokenTypes.Down, null); 
    	            	PushFollow(Follow._expression_in_return_stat4397);
    	            	s = expression();
    	            	PopFollow();

    	            	Match(input, TokenTypes.Up, null); 

    	            	// Uses the innermost code block's current scope and the statement's line;
    	            	// the result is kept in this rule's scope and also passed to the template.
    	            	// This needs codeBlock_stack to be non-empty.
    	            	return_stat_stack.Peek().scopeExitExpressions = GenerateScopeExitExpressions(codeBlock_stack.Peek().currentScope, RETURN7.Line);
    	            	// retVal is the value the expression produces and extraExpressions is the
    	            	// template holding the code that computes it; both are null if
    	            	// expression() returned null.
    	            	retval.Template = TemplateGroup.GetInstanceOf("return", new Dictionary<string, object>
    	            	{
    	            		{ "retVal", (s!=null?s.RetValue:null) },
    	            		{ "extraExpressions", (s!=null?s.Template:null) },
    	            		{ "scopeExitExpressions", return_stat_stack.Peek().scopeExitExpressions },
    	            		{ "lineNo", RETURN7.Line }
    	            	});
    	            }
    	            break;
    	        case 2 :
    	            {
    	            	RETURN8=(CommonTree)Match(input,RETURN,Follow._RETURN_in_return_stat4435); 

    	            	// A bare return gets the same scope-exit handling but passes the literal
    	            	// "none" as its value and no extraExpressions entry.
    	            	return_stat_stack.Peek().scopeExitExpressions = GenerateScopeExitExpressions(codeBlock_stack.Peek().currentScope, RETURN8.Line);
    	            	retval.Template = TemplateGroup.GetInstanceOf("return", new Dictionary<string, object>
    	            	{
    	            		{ "retVal", "none" },
    	            		{ "scopeExitExpressions", return_stat_stack.Peek().scopeExitExpressions },
    	            		{ "lineNo", RETURN8.Line }
    	            	});
    	            }
    	            break;

    	    }
    	    }

        		catch (RecognitionException re) 
    	{
    	    ReportError(re);
    	    Recover(input,re);
    	}
    		finally 
    	{
        	// Popping in finally keeps return_stat_stack balanced whether the rule succeeds,
        	// recovers or throws.
        	return_stat_stack.Pop();
        }
        return retval;
    }

        /// <summary>
        /// Matches LOCKGUARD, one or more guard IDs, a code block and ENDLOCKGUARD, then emits a
        /// "lockBlock" template with the guard names, the body's statements, and the start and end
        /// line numbers.
        /// </summary>
        [GrammarRule("lockBlock")]
    private TemplateTreeRuleReturnScope<StringTemplate,CommonTree> lockBlock()
    {
        lockBlock_stack.Push(new lockBlock_scope(this));
        TemplateTreeRuleReturnScope<StringTemplate,CommonTree> retval = new TemplateTreeRuleReturnScope<StringTemplate,CommonTree>();
        retval.Start = (CommonTree)input.LT(1);

        CommonTree LOCKGUARD9 = null;
        CommonTree ENDLOCKGUARD10 = null;
        CommonTree id = null;
        List<CommonTree> list_id = null;
        // codeBlock fills this list with the body's statement templates, and the same list is then
        // handed to the template.
        lockBlock_stack.Peek().blockStatements = new List<StringTemplate>();
        // The body's scope is the enclosing scope's child at nextScopeChild. This read happens
        // before the try block, so an index outside Children is not handled as a recognition
        // error.
        lockBlock_stack.Peek().childScope = codeBlock_stack.Peek().currentScope.Children[codeBlock_stack.Peek().nextScopeChild];	
        try 
    	{
    	    {
    	    	LOCKGUARD9=(CommonTree)Match(input,LOCKGUARD,Follow._LOCKGUARD_in_lockBlock4489); 

    	    	Match(input, TokenTypes.Down, null); 
    	    	// A one-or-more loop: cnt7 counts the matched IDs, and an EarlyExitException is
    	    	// thrown if the first node after Down is not an ID.
    	    	int cnt7 = 0;
    	    	while (true) 
    	    	{
    	    	    int alt7 = 2;
    	    	    int LA7_0 = input.LA(1);

    	    	    if ( (LA7_0 == ID) )
    	    	    {
    	    	        alt7 = 1;
    	    	    }

    	    	    if ( alt7 == 1 )
    	    	    {
    	    	    	id=(CommonTree)Match(input,ID,Follow._ID_in_lockBlock4494); 
    	    	    	if ( list_id == null ) list_id = new List<CommonTree>();
    	    	    	list_id.Add(id);
    	    	    }
    	    	    else
    	    	    {
    	    	        if ( cnt7 >= 1 ) break;
    		            EarlyExitException eee7 =
    		                new EarlyExitException(49, input);
    		            throw eee7;
    	    	    }
    	    	    cnt7++;
    	    	}

    	    	PushFollow(Follow._codeBlock_in_lockBlock4498);
    	    	// Passes this block's statement list and child scope together with the enclosing
    	    	// code block's varDefs.
    	    	codeBlock( lockBlock_stack.Peek().blockStatements,codeBlock_stack.Peek().varDefs,lockBlock_stack.Peek().childScope  );
    	    	PopFollow();

    	    	ENDLOCKGUARD10=(CommonTree)Match(input,ENDLOCKGUARD,Follow._ENDLOCKGUARD_in_lockBlock4501); 

    	    	Match(input, TokenTypes.Up, null); 


    	    }

    	    retval.Template = TemplateGroup.GetInstanceOf("lockBlock", new Dictionary<string, object>
    	    {
    	    	{ "guards", list_id.Select(name => name.Text) },
    	    	{ "blockStatements", lockBlock_stack.Peek().blockStatements },
    	    	{ "lineNo", LOCKGUARD9.Line },
    	    	{ "endLineNo", ENDLOCKGUARD10.Line }
    	    });

    	        // Advances the enclosing block's child index so that the next sibling statement
    	        // takes the following child scope. It is skipped when a recognition error leaves
    	        // the try block early.
    	        codeBlock_stack.Peek().nextScopeChild++;

    	    }

        		catch (RecognitionException re) 
    	{
    	    ReportError(re);
    	    Recover(input,re);
    	}
    		finally 
    	{
        	lockBlock_stack.Pop();
        }
        return retval;
    }

        /// <summary>
        /// Matches TRYLOCKGUARD, a result-variable ID, one or more guard IDs and a body, then any
        /// number of ELSETRYLOCKGUARD branches and an optional ELSE block, and emits a
        /// "tryLockBlock" template with all of them.
        /// </summary>
        [GrammarRule("tryLockBlock")]
    private TemplateTreeRuleReturnScope<StringTemplate,CommonTree> tryLockBlock()
    {
        tryLockBlock_stack.Push(new tryLockBlock_scope(this));
        TemplateTreeRuleReturnScope<StringTemplate,CommonTree> retval = new TemplateTreeRuleReturnScope<StringTemplate,CommonTree>();
        retval.Start = (CommonTree)input.LT(1);

        CommonTree TRYLOCKGUARD12 = null;
        CommonTree a = null;
        CommonTree id = null;
        List<CommonTree> list_id = null;
        List<StringTemplate> list_elseBlocks = null;
        TemplateTreeRuleReturnScope<StringTemplate,CommonTree> elseTryLockBlock15 = default(TemplateTreeRuleReturnScope<StringTemplate,CommonTree>);
        TemplateTreeRuleReturnScope<StringTemplate,CommonTree> elseBlock16 = default(TemplateTreeRuleReturnScope<StringTemplate,CommonTree>);
        tryLockBlock_stack.Peek().blockStatements = new List<StringTemplate>();
        // The end label is created before any branch is walked, so each elseTryLockBlock can read
        // it from this rule's scope and target the same end.
        tryLockBlock_stack.Peek().endLabel = GenerateLabel();
        tryLockBlock_stack.Peek().childScope = codeBlock_stack.Peek().currentScope.Children[codeBlock_stack.Peek().nextScopeChild];
        try 
    	{
    	    {
    	    	TRYLOCKGUARD12=(CommonTree)Match(input,TRYLOCKGUARD,Follow._TRYLOCKGUARD_in_tryLockBlock4556); 

    	    	Match(input, TokenTypes.Down, null); 
    	    	// The first ID after Down is the result variable; only the IDs after it are
    	    	// treated as guards.
    	    	a=(CommonTree)Match(input,ID,Follow._ID_in_tryLockBlock4560); 

    	    	int cnt8 = 0;
    	    	while (true) 
    	    	{
    	    	    int alt8 = 2;
    	    	    int LA8_0 = input.LA(1);

    	    	    if ( (LA8_0 == ID) )
    	    	    {
    	    	        alt8 = 1;
    	    	    }

    	    	    if ( alt8 == 1 )
    	    	    {
    	    	    	id=(CommonTree)Match(input,ID,Follow._ID_in_tryLockBlock4565); 
    	    	    	if ( list_id == null ) list_id = new List<CommonTree>();
    	    	    	list_id.Add(id);
    	    	    }
    	    	    else
    	    	    {
    	    	        if ( cnt8 >= 1 ) break;
    		            EarlyExitException eee8 =
    		                new EarlyExitException(50, input);
    		            throw eee8;
    	    	    }
    	    	    cnt8++;
    	    	}

    	    	PushFollow(Follow._codeBlock_in_tryLockBlock4569);
    	    	codeBlock( tryLockBlock_stack.Peek().blockStatements,codeBlock_stack.Peek().varDefs,tryLockBlock_stack.Peek().childScope  );
    	    	PopFollow();

    	    	// Zero or more else-try branches; their templates are appended in source order.
    	    	while (true) 
    	    	{
    	    	    int alt9 = 2;
    	    	    int LA9_0 = input.LA(1);

    	    	    if ( (LA9_0 == ELSETRYLOCKGUARD) )
    	    	    {
    	    	        alt9 = 1;
    	    	    }

    	    	    if ( alt9 != 1 ) break;

    	    	    PushFollow(Follow._elseTryLockBlock_in_tryLockBlock4575);
    	    	    elseTryLockBlock15 = elseTryLockBlock();
    	    	    PopFollow();

    	    	    // list_elseBlocks stays null when there are no else-try branches, so the
    	    	    // template then receives null for eltryBlocks.
    	    	    if (list_elseBlocks == null) list_elseBlocks = new List<StringTemplate>(); list_elseBlocks.Add(elseTryLockBlock15.Template); 
    	    	}

    	    	// The optional plain else; when it is absent, elseBlock16 stays null and blockElse
    	    	// is passed as null.
    	    	int alt10 = 2;
    	    	if ( input.LA(1) == ELSE )
    	    	{
    	    	    alt10 = 1;
    	    	}
    	    	if ( alt10 == 1 )
    	    	{
    	    	    PushFollow(Follow._elseBlock_in_tryLockBlock4579);
    	    	    elseBlock16 = elseBlock();
    	    	    PopFollow();
    	    	}

    	    	Match(input, TokenTypes.Up, null); 


    	    }

    	    // The guards are passed as text, while resultVar is passed as the tree node itself.
    	    retval.Template = TemplateGroup.GetInstanceOf("tryLockBlock", new Dictionary<string, object>
    	    {
    	    	{ "guards", list_id.Select(name => name.Text) },
    	    	{ "resultVar", a },
    	    	{ "blockStatements", tryLockBlock_stack.Peek().blockStatements },
    	    	{ "eltryBlocks", list_elseBlocks },
    	    	{ "blockElse", (elseBlock16 != null ? elseBlock16.Template : null) },
    	    	{ "labelElse", GenerateLabel() },
    	    	{ "endLabel", tryLockBlock_stack.Peek().endLabel },
    	    	{ "lineNo", TRYLOCKGUARD12.Line }
    	    });

    	        // This puts the index past the last child claimed by this statement. Example with
    	        // no plain else: the index starts at 2, the body uses child 2, two else-try
    	        // branches raise it to 3 and then 4, and this line leaves it at 5.
    	        codeBlock_stack.Peek().nextScopeChild++;

    	    }

        		catch (RecognitionException re) 
    	{
    	    ReportError(re);
    	    Recover(input,re);
    	}
    		finally 
    	{
        	tryLockBlock_stack.Pop();
        }
        return retval;
    }

        /// <summary>
        /// Handles one ELSETRYLOCKGUARD branch with its own result variable, guards and body, and
        /// emits an "elseTryLockBlock" template that jumps to the enclosing try-lock's end label.
        /// It must be called from within tryLockBlock.
        /// </summary>
        [GrammarRule("elseTryLockBlock")]
    private TemplateTreeRuleReturnScope<StringTemplate,CommonTree> elseTryLockBlock()
    {
        elseTryLockBlock_stack.Push(new elseTryLockBlock_scope(this));
        TemplateTreeRuleReturnScope<StringTemplate,CommonTree> retval = new TemplateTreeRuleReturnScope<StringTemplate,CommonTree>();
        retval.Start = (CommonTree)input.LT(1);

        CommonTree ELSETRYLOCKGUARD17 = null;
        CommonTree a = null;
        CommonTree id = null;
        List<CommonTree> list_id = null;
        elseTryLockBlock_stack.Peek().blockStatements = new List<StringTemplate>();
        // The index is incremented before Children is read, so this branch takes the child that
        // follows the one used by the try body or by the previous branch. Unlike tryLockBlock,
        // this rule does not increment the index after it finishes.
        codeBlock_stack.Peek().nextScopeChild++;
        elseTryLockBlock_stack.Peek().childScope = codeBlock_stack.Peek().currentScope.Children[codeBlock_stack.Peek().nextScopeChild];	
        try 
    	{
    	    {
    	    	ELSETRYLOCKGUARD17=(CommonTree)Match(input,ELSETRYLOCKGUARD,Follow._ELSETRYLOCKGUARD_in_elseTryLockBlock4653); 

    	    	Match(input, TokenTypes.Down, null); 
    	    	// As in tryLockBlock, the first ID is the result variable and the IDs that follow
    	    	// it are guards.
    	    	a=(CommonTree)Match(input,ID,Follow._ID_in_elseTryLockBlock4657); 

    	    	int cnt11 = 0;
    	    	while (true) 
    	    	{
    	    	    int alt11 = 2;
    	    	    int LA11_0 = input.LA(1);

    	    	    if ( (LA11_0 == ID) )
    	    	    {
    	    	        alt11 = 1;
    	    	    }

    	    	    if ( alt11 == 1 )
    	    	    {
    	    	    	id=(CommonTree)Match(input,ID,Follow._ID_in_elseTryLockBlock4662); 
    	    	    	if ( list_id == null ) list_id = new List<CommonTree>();
    	    	    	list_id.Add(id);
    	    	    }
    	    	    else
    	    	    {
    	    	        // At least one guard must follow the result variable; otherwise an
    	    	        // EarlyExitException is thrown.
    	    	        if ( cnt11 >= 1 ) break;
    		            EarlyExitException eee11 =
    		                new EarlyExitException(53, input);
    		            throw eee11;
    	    	    }
    	    	    cnt11++;
    	    	}

    	    	PushFollow(Follow._codeBlock_in_elseTryLockBlock4666);
    	    	codeBlock( elseTryLockBlock_stack.Peek().blockStatements,codeBlock_stack.Peek().varDefs,elseTryLockBlock_stack.Peek().childScope  );
    	    	PopFollow();

    	    	Match(input, TokenTypes.Up, null); 


    	    }

    	    retval.Template = TemplateGroup.GetInstanceOf("elseTryLockBlock", new Dictionary<string, object>
    	    {
    	    	{ "guards", list_id.Select(name => name.Text) },
    	    	{ "resultVar", a },
    	    	{ "blockStatements", elseTryLockBlock_stack.Peek().blockStatements },
    	    	{ "labelElse", GenerateLabel() },
    	    	{ "endLabel", tryLockBlock_stack.Peek().endLabel },
    	    	{ "lineNo", ELSETRYLOCKGUARD17.Line }
    	    });
    	    }

        		catch (RecognitionException re) 
    	{
    	    ReportError(re);
    	    Recover(input,re);
    	}
    		finally 
    	{
        	elseTryLockBlock_stack.Pop();
        }
        return retval;
    }

        /// <summary>
        /// Matches IF, a condition expression and a body, then any number of ELSEIF branches and an
        /// optional ELSE, and emits an "ifBlock" template with the condition code, branch
        /// templates, labels and line number.
        /// </summary>
        [GrammarRule("ifBlock")]
    private TemplateTreeRuleReturnScope<StringTemplate,CommonTree> ifBlock()
    {
        ifBlock_stack.Push(new ifBlock_scope(this));
        TemplateTreeRuleReturnScope<StringTemplate,CommonTree> retval = new TemplateTreeRuleReturnScope<StringTemplate,CommonTree>();
        retval.Start = (CommonTree)input.LT(1);

        CommonTree IF20 = null;
        expression_return s = default(expression_return);
        List<StringTemplate> list_elseIfBlocks = null;
        TemplateTreeRuleReturnScope<StringTemplate,CommonTree> elseIfBlock22 = default(TemplateTreeRuleReturnScope<StringTemplate,CommonTree>);
        TemplateTreeRuleReturnScope<StringTemplate,CommonTree> elseBlock24 = default(TemplateTreeRuleReturnScope<StringTemplate,CommonTree>);
        ifBlock_stack.Peek().blockStatements = new List<StringTemplate>();
        // Created before the branches are walked so that each elseIfBlock can read it from
        // ifBlock_stack and target the same end.
        ifBlock_stack.Peek().endLabel = GenerateLabel();
        // The if body takes the enclosing scope's current child; any else-if branches then claim
        // the children after it.
        ifBlock_stack.Peek().childScope = codeBlock_stack.Peek().currentScope.Children[codeBlock_stack.Peek().nextScopeChild];
        try 
    	{
    	    {
    	    	IF20=(CommonTree)Match(input,IF,Follow._IF_in_ifBlock4736); 

    	    	Match(input, TokenTypes.Down, null); 
    	    	PushFollow(Follow._expression_in_ifBlock4738);
    	    	// The condition is walked before the body, so the template gets both the
    	    	// condition's value and the code that computes it.
    	    	s = expression();
    	    	PopFollow();

    	    	PushFollow(Follow._codeBlock_in_ifBlock4740);
    	    	codeBlock( ifBlock_stack.Peek().blockStatements,codeBlock_stack.Peek().varDefs,ifBlock_stack.Peek().childScope  );
    	    	PopFollow();

    	    	while (true) 
    	    	{
    	    	    int alt12 = 2;
    	    	    int LA12_0 = input.LA(1);

    	    	    if ( (LA12_0 == ELSEIF) )
    	    	    {
    	    	        alt12 = 1;
    	    	    }

    	    	    if ( alt12 != 1 ) break;

    	    	    PushFollow(Follow._elseIfBlock_in_ifBlock4746);
    	    	    elseIfBlock22 = elseIfBlock();
    	    	    PopFollow();

    	    	    // list_elseIfBlocks stays null when there are no else-if branches, so
    	    	    // elifBlocks is then passed as null.
    	    	    if (list_elseIfBlocks == null) list_elseIfBlocks = new List<StringTemplate>(); list_elseIfBlocks.Add(elseIfBlock22.Template); 
    	    	}

    	    	int alt13 = 2;
    	    	if ( input.LA(1) == ELSE )
    	    	{
    	    	    alt13 = 1;
    	    	}
    	    	if ( alt13 == 1 )
    	    	{
    	    	    PushFollow(Follow._elseBlock_in_ifBlock4750);
    	    	    elseBlock24 = elseBlock();
    	    	    PopFollow();
    	    	}

    	    	Match(input, TokenTypes.Up, null); 


    	    }

    	    retval.Template = TemplateGroup.GetInstanceOf("ifBlock", new Dictionary<string, object>
    	    {
    	    	{ "condition", (s!=null?s.RetValue:null) },
    	    	{ "condExpressions", (s!=null?s.Template:null) },
    	    	{ "blockStatements", ifBlock_stack.Peek().blockStatements },
    	    	{ "elifBlocks", list_elseIfBlocks },
    	    	{ "blockElse", (elseBlock24 != null ? elseBlock24.Template : null) },
    	    	{ "labelElse", GenerateLabel() },
    	    	{ "endLabel", ifBlock_stack.Peek().endLabel },
    	    	{ "lineNo", IF20.Line }
    	    });

    	        // Moves the index past the last child claimed. Example with no plain else: the
    	        // index starts at 0, the body uses child 0, one else-if raises it to 1 and uses
    	        // child 1, and this line leaves it at 2.
    	        codeBlock_stack.Peek().nextScopeChild++;

    	    }

        		catch (RecognitionException re) 
    	{
    	    ReportError(re);
    	    Recover(input,re);
    	}
    		finally 
    	{
        	ifBlock_stack.Pop();
        }
        return retval;
    }

        /// <summary>
        /// Handles one ELSEIF branch: a condition and a body, emitted as an "elseIfBlock" template
        /// that jumps to the enclosing if's end label. It must be called from within ifBlock.
        /// </summary>
        [GrammarRule("elseIfBlock")]
    private TemplateTreeRuleReturnScope<StringTemplate,CommonTree> elseIfBlock()
    {
        elseIfBlock_stack.Push(new elseIfBlock_scope(this));
        TemplateTreeRuleReturnScope<StringTemplate,CommonTree> retval = new TemplateTreeRuleReturnScope<StringTemplate,CommonTree>();
        retval.Start = (CommonTree)input.LT(1);

        CommonTree ELSEIF25 = null;
        expression_return i = default(expression_return);
        elseIfBlock_stack.Peek().blockStatements = new List<StringTemplate>();
        // The index is incremented first so that this branch takes the child after the if body or
        // the previous else-if branch; ifBlock makes the final increment after all branches.
        codeBlock_stack.Peek().nextScopeChild++;
        elseIfBlock_stack.Peek().childScope = codeBlock_stack.Peek().currentScope.Children[codeBlock_stack.Peek().nextScopeChild];
        try 
    	{
    	    {
    	    	ELSEIF25=(CommonTree)Match(input,ELSEIF,Follow._ELSEIF_in_elseIfBlock4824); 

    	    	Match(input, TokenTypes.Down, null); 
    	    	PushFollow(Follow._expression_in_elseIfBlock4826);
    	    	i = expression();
    	    	PopFollow();

    	    	PushFollow(Follow._codeBlock_in_elseIfBlock4828);
    	    	codeBlock( elseIfBlock_stack.Peek().blockStatements,codeBlock_stack.Peek().varDefs,elseIfBlock_stack.Peek().childScope  );
    	    	PopFollow();

    	    	Match(input, TokenTypes.Up, null); 


    	    }

    	    retval.Template = TemplateGroup.GetInstanceOf("elseIfBlock", new Dictionary<string, object>
    	    {
    	    	{ "condition", (i!=null?i.RetValue:null) },
    	    	{ "condExpressions", (i!=null?i.Template:null) },
    	    	{ "blockStatements", elseIfBlock_stack.Peek().blockStatements },
    	    	{ "labelElse", GenerateLabel() },
    	    	{ "endLabel", ifBlock_stack.Peek().endLabel },
    	    	{ "lineNo", ELSEIF25.Line }
    	    });
    	    }

        		catch (RecognitionException re) 
    	{
    	    ReportError(re);
    	    Recover(input,re);
    	}
    		finally 
    	{
        	elseIfBlock_stack.Pop();
        }
        return retval;
    }
}
}
