/*
 * Parses one property declaration into a syntax tree and registers the property with the script
 * being compiled. propertyBlock pushes a scope and calls propertyHeader, which reads the type,
 * name, optional initial constant, flags and optional doc string, then checks the flag
 * combinations and reports problems through OnError. propertyHeader also registers the property
 * with AddObjectProperty and writes hasBody, isReadOnly, name and varType back into the enclosing
 * propertyBlock scope. propertyBlock reads those values to decide whether to parse one or two
 * propertyFunc accessors and ENDPROPERTY, and which tree to return: a PROPERTY node, or one from
 * CreateAutoReadOnlyPropertyTree or CreateAutoPropertyTree. Validation, registration and tree
 * building run only when the parser is not backtracking.
 */
namespace PCompiler
{
    using System.Collections.Generic;
    using System.IO;
    using Antlr.Runtime;
    using Hashtable = System.Collections.Hashtable;
    using Antlr.Runtime.Tree;
    using ArrayList = System.Collections.Generic.List<object>;

public partial class PapyrusParser : Parser {
    [GrammarRule("propertyBlock")]
    private AstParserRuleReturnScope<object, IToken> propertyBlock() {
        // The scope pushed here stays on the stack until the finally block, so propertyHeader and
        // propertyFunc, called while it is live, read and write this same instance through Peek().
        propertyBlock_stack.Push(new propertyBlock_scope(this)); AstParserRuleReturnScope<object, IToken>  retval = new AstParserRuleReturnScope<object, IToken>(); retval.Start = input.LT(1);
        object root_0 = default(object);
        IToken ENDPROPERTY3 = default(IToken);
        AstParserRuleReturnScope<object, IToken>  func0 = default(AstParserRuleReturnScope<object, IToken> );
        AstParserRuleReturnScope<object, IToken>  func1 = default(AstParserRuleReturnScope<object, IToken> );
        PapyrusParser.propertyHeader_return propertyHeader1 = default(PapyrusParser.propertyHeader_return);
        AstParserRuleReturnScope<object, IToken>  terminator2 = default(AstParserRuleReturnScope<object, IToken> );
        RewriteRuleTokenStream stream_ENDPROPERTY = new RewriteRuleTokenStream(adaptor,"token ENDPROPERTY");
        RewriteRuleSubtreeStream stream_propertyHeader = new RewriteRuleSubtreeStream(adaptor,"rule propertyHeader");
        RewriteRuleSubtreeStream stream_propertyFunc = new RewriteRuleSubtreeStream(adaptor,"rule propertyFunc");
        RewriteRuleSubtreeStream stream_terminator = new RewriteRuleSubtreeStream(adaptor,"rule terminator");
        // Defaults: a body is expected unless propertyHeader clears hasBody, and the name stays
        // empty until the header has been parsed.
        propertyBlock_stack.Peek().hasBody =  true;
        propertyBlock_stack.Peek().isReadOnly =  false;
        propertyBlock_stack.Peek().name =  "";
        try 
    	{
    	    // C:\\_GitHub\\Papyrus\\PCompiler\\Papyrus.g3:574:4: ( propertyHeader ( {...}? propertyFunc[$propertyBlock::name] ( propertyFunc[$propertyBlock::name] )? ENDPROPERTY terminator )? -> {...}? ^( PROPERTY propertyHeader propertyFunc ( propertyFunc )? ) -> {...}? ^( PROPERTY propertyHeader ) -> ^( PROPERTY propertyHeader ) )
    	    // C:\\_GitHub\\Papyrus\\PCompiler\\Papyrus.g3:575:4: propertyHeader ( {...}? propertyFunc[$propertyBlock::name] ( propertyFunc[$propertyBlock::name] )? ENDPROPERTY terminator )?
    	    {
    	    	// PushFollow and PopFollow keep the follow-set stack that ANTLR uses to
    	    	// resynchronise after a syntax error, so they must stay paired around each
    	    	// sub-rule call.
    	    	PushFollow(Follow._propertyHeader_in_propertyBlock1736);
    	    	propertyHeader1 = propertyHeader();
    	    	PopFollow();
    	    	// While backtracking, a failed sub-rule sets state.failed instead of throwing, and
    	    	// this rule returns at once with a partial result.
    	    	if (state.failed) return retval;
    	    	// Subtrees are collected for the rewrite only in the real parse, when backtracking
    	    	// is 0.
    	    	if ( (state.backtracking==0) ) stream_propertyHeader.Add(propertyHeader1.Tree);// C:\\_GitHub\\Papyrus\\PCompiler\\Papyrus.g3:576:4: ( {...}? propertyFunc[$propertyBlock::name] ( propertyFunc[$propertyBlock::name] )? ENDPROPERTY terminator )?
    	    	// A value of 2 means the optional accessor body is skipped; it becomes 1 only when
    	    	// both the lookahead and the predicate below agree.
    	    	int alt5 = 2;
    	    	try 
    		    {
    		    	// The body is chosen only when the next token is BASETYPE, FUNCTION or ID and hasBody
    		    	// is still true. Any other token leaves the property without accessors.
    		    	switch ( input.LA(1) ) 
    		    	{
    		    	    case BASETYPE:
    		    	    case FUNCTION:
    		    	    case ID:
    		    	        {
    		    	        int LA5_3 = input.LA(2);

    		    	        // Because propertyHeader has already run, this reads the value it
    		    	        // wrote. For a header flagged Auto, hasBody is false, so no accessor
    		    	        // is parsed even if the following line starts with an ID.
    		    	        if ( (propertyBlock_stack.Peek().hasBody) )
    		    	        {
    		    	            alt5 = 1;
    		    	        }
    		    	        }
    		    	        break;
    		    	}

    		    }
    		    finally 
    		    {
    		    }
    		    switch ( alt5 ) 
    		    	{
    		    	    case 1 :
    		    	        // C:\\_GitHub\\Papyrus\\PCompiler\\Papyrus.g3:576:6: {...}? propertyFunc[$propertyBlock::name] ( propertyFunc[$propertyBlock::name] )? ENDPROPERTY terminator
    		    	        {
    		    	        	// The predicate is checked again before the body is consumed.
    		    	        	// While backtracking it fails quietly; otherwise it throws, and
    		    	        	// the catch block below turns the failure into an error node.
    		    	        	if (!((propertyBlock_stack.Peek().hasBody))) 
    		    	        	{
    		    	        	    if ( state.backtracking > 0 ) 
    		    	        	    {
    		    	        	    	state.failed = true; 
    		    	        	    	return retval;
    		    	        	    }
    		    	        	    throw new FailedPredicateException(input, "propertyBlock", "$propertyBlock::hasBody");
    		    	        	}
    		    	        	PushFollow(Follow._propertyFunc_in_propertyBlock1744);
    		    	        	// The first accessor receives the property name from the scope,
    		    	        	// which ties the parsed function to this property.
    		    	        	func0 = propertyFunc(propertyBlock_stack.Peek().name);
    		    	        	PopFollow();
    		    	        	if (state.failed) return retval;
    		    	        	if ( (state.backtracking==0) ) stream_propertyFunc.Add(func0.Tree);// C:\\_GitHub\\Papyrus\\PCompiler\\Papyrus.g3:576:79: ( propertyFunc[$propertyBlock::name] )?
    		    	        	// The second accessor is optional. It uses the same lookahead
    		    	        	// tokens as the first one, so a block holds at most two functions
    		    	        	// before ENDPROPERTY.
    		    	        	int alt4 = 2;
    		    	        	try 
    		    	        	    {
    		    	        	    	switch ( input.LA(1) ) 
    		    	        	    	{
    		    	        	    	    case BASETYPE:
    		    	        	    	    case FUNCTION:
    		    	        	    	    case ID:
    		    	        	    	        {
    		    	        	    	        alt4 = 1;
    		    	        	    	        }
    		    	        	    	        break;
    		    	        	    	}

    		    	        	    }
    		    	        	    finally 
    		    	        	    {
    		    	        	    }
    		    	        	    switch ( alt4 ) 
    		    	        	    	{
    		    	        	    	    case 1 :
    		    	        	    	        // C:\\_GitHub\\Papyrus\\PCompiler\\Papyrus.g3:576:79: propertyFunc[$propertyBlock::name]
    		    	        	    	        {
    		    	        	    	        	PushFollow(Follow._propertyFunc_in_propertyBlock1749);
    		    	        	    	        	func1 = propertyFunc(propertyBlock_stack.Peek().name);
    		    	        	    	        	PopFollow();
    		    	        	    	        	if (state.failed) return retval;
    		    	        	    	        	if ( (state.backtracking==0) ) stream_propertyFunc.Add(func1.Tree);

    		    	        	    	        }
    		    	        	    	        break;

    		    	        	    	}

    		    	        	// If the next token is not ENDPROPERTY, Match either sets
    		    	        	// state.failed while backtracking or raises a recognition error
    		    	        	// that the catch block below handles.
    		    	        	ENDPROPERTY3=(IToken)Match(input,ENDPROPERTY,Follow._ENDPROPERTY_in_propertyBlock1753); if (state.failed) return retval; 
    		    	        	if ( (state.backtracking==0) ) stream_ENDPROPERTY.Add(ENDPROPERTY3);

    		    	        	PushFollow(Follow._terminator_in_propertyBlock1755);
    		    	        	// The terminator that follows ENDPROPERTY closes the block.
    		    	        	terminator2 = terminator();
    		    	        	PopFollow();
    		    	        	if (state.failed) return retval;
    		    	        	if ( (state.backtracking==0) ) stream_terminator.Add(terminator2.Tree);

    		    	        }
    		    	        break;

    		    	}

    		    	// AST REWRITE
    		    	if ( (state.backtracking==0) )
    		    	{
    		    	retval.Tree = root_0;
    		    	// Each accessor tree gets its own stream so the rewrite can place them in
    		    	// parse order. When func1 is null its stream is empty, and the optional child
    		    	// is skipped.
    		    	RewriteRuleSubtreeStream stream_func0 = new RewriteRuleSubtreeStream(adaptor, "rule func0", func0!=null ? func0.Tree : null);
    		    	RewriteRuleSubtreeStream stream_func1 = new RewriteRuleSubtreeStream(adaptor, "rule func1", func1!=null ? func1.Tree : null);
    		    	RewriteRuleSubtreeStream stream_retval = new RewriteRuleSubtreeStream(adaptor, "rule retval", retval!=null ? retval.Tree : null);

    		    	// The nil root acts as a flat list. The chosen property tree is added as its
    		    	// only child, and RulePostProcessing later collapses the nil wrapper.
    		    	root_0 = (object)adaptor.Nil();
    		    	// 578:5: -> {...}? ^( PROPERTY propertyHeader propertyFunc ( propertyFunc )? )
    		    	if (propertyBlock_stack.Peek().hasBody) {
    		    	    {
    		    	    // Full property: a PROPERTY node whose position comes from the header's
    		    	    // start token, with the header tree, the first accessor and, if parsed,
    		    	    // the second accessor as children.
    		    	    object root_1 = (object)adaptor.Nil();
    		    	    root_1 = (object)adaptor.BecomeRoot((object)adaptor.Create(PROPERTY, propertyHeader1!=null ? ((IToken)propertyHeader1.Start) : null, "property"), root_1);

    		    	    adaptor.AddChild(root_1, stream_propertyHeader.NextTree());
    		    	    adaptor.AddChild(root_1, stream_func0.NextTree());
    		    	    // C:\\_GitHub\\Papyrus\\PCompiler\\Papyrus.g3:579:11: ( propertyFunc )?
    		    	    if ( stream_func1.HasNext )
    		    	    {
    		    	        adaptor.AddChild(root_1, stream_func1.NextTree());

    		    	    }
    		    	    // Reset rewinds the stream so the optional subtree could be emitted again.
    		    	    stream_func1.Reset();

    		    	    adaptor.AddChild(root_0, root_1);
    		    	    }

    		    	}
    		    	else // 580:5: -> {...}? ^( PROPERTY propertyHeader )
    		    	if (propertyBlock_stack.Peek().isReadOnly) {
    		    	    // AutoReadOnly property: the tree comes from the header tree, the property
    		    	    // name, its type and the initial value. No user flags or guard are passed.
    		    	    // isReadOnly is tested before the plain auto case, so a header flagged
    		    	    // both Auto and AutoReadOnly takes this path.
    		    	    adaptor.AddChild(root_0, CreateAutoReadOnlyPropertyTree((ITree)(propertyHeader1!=null ? propertyHeader1.Tree : null), propertyBlock_stack.Peek().name, propertyBlock_stack.Peek().varType, (propertyHeader1!=null ? propertyHeader1.InitialValue : default(ITree))));
    		    	}
    		    	else // 581:5: -> ^( PROPERTY propertyHeader )
    		    	{
    		    	    // The remaining case is a property with the Auto flag, because hasBody is
    		    	    // false only when Auto or AutoReadOnly is set. It also passes the
    		    	    // VarUserFlags and RequiredGuard that propertyHeader produced.
    		    	    adaptor.AddChild(root_0, CreateAutoPropertyTree((ITree)(propertyHeader1!=null ? propertyHeader1.Tree : null), propertyBlock_stack.Peek().name, propertyBlock_stack.Peek().varType, (propertyHeader1!=null ? propertyHeader1.VarUserFlags : default(string)), (propertyHeader1!=null ? propertyHeader1.InitialValue : default(ITree)), (propertyHeader1!=null ? propertyHeader1.RequiredGuard : default(string))));
    		    	}

    		    	retval.Tree = root_0;
    		    	}

    		    // Stop is the last token consumed. Start and Stop together set the token span of
    		    // the final tree.
    		    retval.Stop = input.LT(-1);

    		    if ( (state.backtracking==0) )
    		    {	retval.Tree = (object)adaptor.RulePostProcessing(root_0);
    		    	adaptor.SetTokenBoundaries(retval.Tree, (IToken) retval.Start, (IToken) retval.Stop);}
    	    }

    	}
    	catch (RecognitionException re)
    	{
    	    // Error path: the error is reported, tokens are consumed to resynchronise, and an
    	    // error node spanning from Start to the last consumed token is returned so parsing can
    	    // continue.
    	    ReportError(re);
    	    Recover(input,re);
    	retval.Tree = (object)adaptor.ErrorNode(input, (IToken) retval.Start, input.LT(-1), re);
    	}
    	finally
    	{
    	// Popping in finally keeps the scope stack balanced on normal returns, on early returns
    	// after state.failed, and on exceptions.
    	propertyBlock_stack.Pop();
    	}
        return retval;
    }

    // $ANTLR start "propertyHeader"
    [GrammarRule("propertyHeader")]
    private propertyHeader_return propertyHeader() {
        // The header's own scope holds processedUserFlags, which the flag processing below fills
        // in and the rewrite reads to build the USER_FLAGS node.
        propertyHeader_stack.Push(new propertyHeader_scope(this)); propertyHeader_return retval = new propertyHeader_return(this); retval.Start = input.LT(1);

        object root_0 = default(object);

        IToken i = default(IToken);
        IToken PROPERTY4 = default(IToken);
        IToken EQUALS6 = default(IToken);
        IToken DOCSTRING9 = default(IToken);
        PapyrusParser.type_return type5 = default(PapyrusParser.type_return);
        PapyrusParser.signedConstant_return signedConstant7 = default(PapyrusParser.signedConstant_return);
        PapyrusParser.userFlags_return userFlags8 = default(PapyrusParser.userFlags_return);
        AstParserRuleReturnScope<object, IToken>  terminator10 = default(AstParserRuleReturnScope<object, IToken> );
        AstParserRuleReturnScope<object, IToken>  terminator11 = default(AstParserRuleReturnScope<object, IToken> );

        RewriteRuleTokenStream stream_PROPERTY = new RewriteRuleTokenStream(adaptor, "token PROPERTY");
        RewriteRuleTokenStream stream_ID = new RewriteRuleTokenStream(adaptor, "token ID");
        RewriteRuleTokenStream stream_EQUALS = new RewriteRuleTokenStream(adaptor, "token EQUALS");
        RewriteRuleTokenStream stream_DOCSTRING = new RewriteRuleTokenStream(adaptor, "token DOCSTRING");
        RewriteRuleSubtreeStream stream_type = new RewriteRuleSubtreeStream(adaptor, "rule type");
        RewriteRuleSubtreeStream stream_signedConstant = new RewriteRuleSubtreeStream(adaptor, "rule signedConstant");
        RewriteRuleSubtreeStream stream_userFlags = new RewriteRuleSubtreeStream(adaptor, "rule userFlags");
        RewriteRuleSubtreeStream stream_terminator = new RewriteRuleSubtreeStream(adaptor, "rule terminator");

        // Defaults, which propertyBlock receives when the header is not an auto property or has no
        // initial value or guard.
        retval.VarUserFlags = "";
            retval.InitialValue = null;
            retval.RequiredGuard = "";

        try 
    	{
            // C:\\_GitHub\\Papyrus\\PCompiler\\Papyrus.g3:592:2: ( type PROPERTY id= ID ( EQUALS signedConstant )? userFlags terminator ( DOCSTRING terminator )? -> ^( HEADER type name USER_FLAGS[$PROPERTY,$propertyHeader::processedUserFlags] ( DOCSTRING )? ) )
            // C:\\_GitHub\\Papyrus\\PCompiler\\Papyrus.g3:593:3: type PROPERTY id= ID ( EQUALS signedConstant )? userFlags terminator ( DOCSTRING terminator )?
            {
            	// The expected order is type, the PROPERTY keyword, then the name, for example Int
            	// Property Count = 5 Auto.
            	PushFollow(Follow._type_in_propertyHeader1830);
            	type5 = type();
            	PopFollow();
            	if (state.failed) return retval;
            	if ( (state.backtracking==0) ) stream_type.Add(type5.Tree);
            	PROPERTY4=(IToken)Match(input,PROPERTY,Follow._PROPERTY_in_propertyHeader1832); if (state.failed) return retval; 
            	if ( (state.backtracking==0) ) stream_PROPERTY.Add(PROPERTY4);

            	// The name token i is reused for error positions, as the HEADER node's token, and
            	// for registration.
            	i=(IToken)Match(input,ID,Follow._ID_in_propertyHeader1836); if (state.failed) return retval; 
            	if ( (state.backtracking==0) ) stream_ID.Add(i);

            	// C:\\_GitHub\\Papyrus\\PCompiler\\Papyrus.g3:594:3: ( EQUALS signedConstant )?
            	int alt6 = 2;
            	try 
            	    {
            	    	// The initial-value branch is taken only when the next token is EQUALS.
            	    	switch ( input.LA(1) ) 
            	    	{
            	    	    case EQUALS:
            	    		{
            	    	        alt6 = 1;
            	    	        }
            	    	        break;
            	    	}

            	    }
            	    finally 
            	    {
            	    }
            	    switch ( alt6 ) 
            	    	{
            	    	    case 1 :
            	    	        // C:\\_GitHub\\Papyrus\\PCompiler\\Papyrus.g3:594:5: EQUALS signedConstant
            	    	        {
            	    	        	EQUALS6=(IToken)Match(input,EQUALS,Follow._EQUALS_in_propertyHeader1839); if (state.failed) return retval; 
            	    	        	if ( (state.backtracking==0) ) stream_EQUALS.Add(EQUALS6);

            	    	        	PushFollow(Follow._signedConstant_in_propertyHeader1841);
            	    	        	signedConstant7 = signedConstant();
            	    	        	PopFollow();
            	    	        	if (state.failed) return retval;
            	    	        	if ( (state.backtracking==0) ) stream_signedConstant.Add(signedConstant7.Tree);

            	    	        }
            	    	        break;

            	    	}


            	PushFollow(Follow._userFlags_in_propertyHeader1848);
            	// userFlags parses the flag list. Its SystemFlags, UserFlagList and start token
            	// drive every check below.
            	userFlags8 = userFlags(7852u);
            	PopFollow();
            	if (state.failed) return retval;
            	if ( (state.backtracking==0) ) stream_userFlags.Add(userFlags8.Tree);
            	PushFollow(Follow._terminator_in_propertyHeader1854);
            	terminator10 = terminator();
            	PopFollow();
            	if (state.failed) return retval;
            	if ( (state.backtracking==0) ) stream_terminator.Add(terminator10.Tree);
            	// C:\\_GitHub\\Papyrus\\PCompiler\\Papyrus.g3:596:3: ( DOCSTRING terminator )?
            	int alt7 = 2;
            	try 
            	    {
            	    	// A doc string is optional, and when present it must be followed by its
            	    	// own terminator.
            	    	switch ( input.LA(1) ) 
            	    	{
            	    	    case DOCSTRING:
            	    		{
            	    	        alt7 = 1;
            	    	        }
            	    	        break;
            	    	}

            	    }
            	    finally 
            	    {
            	    }
            	    switch ( alt7 ) 
            	    	{
            	    	    case 1 :
            	    	        // C:\\_GitHub\\Papyrus\\PCompiler\\Papyrus.g3:596:5: DOCSTRING terminator
            	    	        {
            	    	        	DOCSTRING9=(IToken)Match(input,DOCSTRING,Follow._DOCSTRING_in_propertyHeader1857); if (state.failed) return retval; 
            	    	        	if ( (state.backtracking==0) ) stream_DOCSTRING.Add(DOCSTRING9);

            	    	        	PushFollow(Follow._terminator_in_propertyHeader1859);
            	    	        	terminator11 = terminator();
            	    	        	PopFollow();
            	    	        	if (state.failed) return retval;
            	    	        	if ( (state.backtracking==0) ) stream_terminator.Add(terminator11.Tree);

            	    	        }
            	    	        break;

            	    	}

            	if ( (state.backtracking==0) )
            	{
            	               {
            	            // The bits tested as 4u and 8u decide auto and AutoReadOnly. Each
            	            // error below is reported without stopping the parse, so later checks
            	            // and registration still run.
            	            bool isAutoProperty = (userFlags8!=null ? userFlags8.SystemFlags : null).IsFlagSet(4u);
            	            bool isAutoReadOnly = (userFlags8!=null ? userFlags8.SystemFlags : null).IsFlagSet(8u);
            	                    bool isConst = (userFlags8!=null ? userFlags8.SystemFlags : null).IsFlagSet(SystemFlagConstC);
            	                    
            	                    // When both flags are set, parsing still continues: hasBody
            	                    // becomes false and isReadOnly becomes true, so propertyBlock
            	                    // builds the AutoReadOnly tree, while the user flags are still
            	                    // processed by the auto branch below.
            	                    if(isAutoProperty && isAutoReadOnly)
            	                    {
            	                        OnError("Property cannot have Auto, and AutoReadOnly flags specified at the same time", ((userFlags8!=null ? ((IToken)userFlags8.Start) : null).Line), ((userFlags8!=null ? ((IToken)userFlags8.Start) : null).CharPositionInLine));
            	                    }
            	                    // Const requires the Auto flag, so a header with Const and
            	                    // AutoReadOnly but no Auto also reports this error.
            	                    if(isConst == true && isAutoProperty != true)
            	                    {
            	                        OnError("Only auto properties can be const", ((userFlags8!=null ? ((IToken)userFlags8.Start) : null).Line), ((userFlags8!=null ? ((IToken)userFlags8.Start) : null).CharPositionInLine));
            	                    }
            	            
            	            // Registration defaults used when no guard, self-only or access flag
            	            // applies.
            	            InstanceAccessType instanceAccess=InstanceAccessType.AnyInstance;
            	            MemberAccessType memberAccess=MemberAccessType.Public;
            	            if((userFlags8!=null ? userFlags8.SystemFlags : null).IsFlagSet(SystemFlagRequiresGuardC))
            	            {
            	                //This means that they've got a requires tag
            	                //that's only to be used on auto props, and
            	                //must come in through the flags
            	                if(isAutoProperty != true)
            	                    OnError("Only auto properties can have guard requirements - "+
            	                            "non-auto properties can only have guard requirements on their "+
            	                            "get and set functions", ((userFlags8!=null ? ((IToken)userFlags8.Start) : null).Line), ((userFlags8!=null ? ((IToken)userFlags8.Start) : null).CharPositionInLine));
            	                // A guard requirement also limits the property to its own
            	                // instance.
            	                instanceAccess=InstanceAccessType.SelfOnly;
            	                memberAccess=MemberAccessType.Private;
            	            }
            	            if((userFlags8!=null ? userFlags8.SystemFlags : null).IsFlagSet(SystemFlagSelfOnlyC))
            	            {
            	                // The self-only flag sets the instance restriction whether or not
            	                // a guard flag was present. The error is reported only when the
            	                // property is not auto.
            	                instanceAccess=InstanceAccessType.SelfOnly;
            	                //This means that they've got a self-only property
            	                if(isAutoProperty != true)
            	                    OnError("Only auto properties can have self-only restrictions - "+
            	                            "non-auto properties can only have self-only restrictions on their "+
            	                            "get and set functions", ((userFlags8!=null ? ((IToken)userFlags8.Start) : null).Line), ((userFlags8!=null ? ((IToken)userFlags8.Start) : null).CharPositionInLine));
            	            }
            	            // The member access registered for the property is the value
            	            // ConvertAccessFlags returns. Any non-public result is valid only on
            	            // auto properties.
            	            memberAccess=ConvertAccessFlags((userFlags8!=null ? userFlags8.SystemFlags : null));
            	            if(memberAccess != MemberAccessType.Public)
            	            {
            	                if(isAutoProperty != true)
            	                    OnError("Only auto properties can have access restrictions - "+
            	                            "non-auto properties can only have access restrictions on their "+
            	                            "get and set functions", ((userFlags8!=null ? ((IToken)userFlags8.Start) : null).Line), ((userFlags8!=null ? ((IToken)userFlags8.Start) : null).CharPositionInLine));
            	            }
            	            
            	            // This is how propertyBlock learns whether to parse accessors: a body
            	            // is expected only when neither Auto nor AutoReadOnly is set.
            	            propertyBlock_stack.Peek().hasBody = !(isAutoProperty || isAutoReadOnly);
            	            propertyBlock_stack.Peek().isReadOnly= isAutoReadOnly;
            	    
            	            // The initial value is null when the header had no EQUALS.
            	            retval.InitialValue=(signedConstant7!=null ? ((ITree)signedConstant7.Tree) : null);
            	            // Auto properties split their user flags into two outputs:
            	            // processedUserFlags, used for the USER_FLAGS node, and VarUserFlags,
            	            // which propertyBlock passes to CreateAutoPropertyTree.
            	            if(isAutoProperty)
            	                ProcessAutoPropUserFlags((userFlags8!=null ? userFlags8.UserFlagList : null), PROPERTY4, out propertyHeader_stack.Peek().processedUserFlags, out retval.VarUserFlags);
            	            else if(isAutoReadOnly)
            	            {
            	                // An AutoReadOnly property must have an initial value. The error
            	                // is placed at the property name because no constant token exists.
            	                propertyHeader_stack.Peek().processedUserFlags=ProcessPropUserFlags((userFlags8!=null ? userFlags8.UserFlagList : null), PROPERTY4);
            	                if(retval.InitialValue==null)
            	                    OnError("AutoReadOnly properties must have initial values", i.Line, i.CharPositionInLine);
            	            }
            	            else
            	            {
            	                // A property with accessors cannot have an initial value. The
            	                // error is placed at the constant's first token.
            	                propertyHeader_stack.Peek().processedUserFlags=ProcessPropUserFlags((userFlags8!=null ? userFlags8.UserFlagList : null), PROPERTY4);
            	                if(retval.InitialValue!=null)
            	                    OnError("Only Auto and AutoReadOnly properties can have initial values", ((signedConstant7!=null ? ((IToken)signedConstant7.Start) : null).Line), ((signedConstant7!=null ? ((IToken)signedConstant7.Start) : null).CharPositionInLine));
            	            }
            	    // The name is stored for propertyBlock, which passes it to each propertyFunc
            	    // call.
            	    propertyBlock_stack.Peek().name=i.Text;
            	            // The type is marked constant when Const or AutoReadOnly is set. For
            	            // example, Float Property Rate = 1.0 AutoReadOnly gets a constant type
            	            // without a Const flag.
            	            propertyBlock_stack.Peek().varType=new ScriptVariableType((type5!=null ? type5.pType : null), isConst || isAutoReadOnly);
            	            List<string> requireGuard = default(List<string>);
            	            // Only the first guard parameter is kept. If more than one is given,
            	            // an error is reported and the first is still stored in RequiredGuard.
            	            if((userFlags8!=null ? userFlags8.SystemFlags : null).TryGetFlagParams(SystemFlagRequiresGuardC, out requireGuard) && requireGuard != null && requireGuard.Count > 0)
            	            {
            	                if(requireGuard.Count > 1)
            	                    OnError("auto properties may not require more than one guard", i.Line, i.CharPositionInLine);
            	                retval.RequiredGuard = requireGuard[0];
            	            }
            	                    
            	            // The property is registered with its type, name, token, auto status
            	            // and access before propertyBlock parses any accessor.
            	            AddObjectProperty(propertyBlock_stack.Peek().varType, i.Text, i, isAutoProperty, memberAccess, instanceAccess);    
            	};}

            	// AST REWRITE
            	if ( (state.backtracking==0) )
            	{
            	retval.Tree = root_0;
            	// The name stream wraps token i, so the HEADER tree carries the parsed name token.
            	RewriteRuleTokenStream stream_name = new RewriteRuleTokenStream(adaptor, "token name", i);
            	RewriteRuleSubtreeStream stream_retval = new RewriteRuleSubtreeStream(adaptor, "rule retval", retval!=null ? retval.Tree : null);

            	root_0 = (object)adaptor.Nil();
            	// 629:5: -> ^( HEADER type name USER_FLAGS[$PROPERTY,$propertyHeader::processedUserFlags] ( DOCSTRING )? )
            	{
            	    // C:\\_GitHub\\Papyrus\\PCompiler\\Papyrus.g3:630:7: ^( HEADER type name USER_FLAGS[$PROPERTY,$propertyHeader::processedUserFlags] ( DOCSTRING )? )
            	    {
            	    object root_1 = (object)adaptor.Nil();
            	    // The HEADER node is positioned at the name token. Its children are the type,
            	    // the name, USER_FLAGS and, optionally, the doc string, in that order.
            	    root_1 = (object)adaptor.BecomeRoot((object)adaptor.Create(HEADER, i, "header"), root_1);

            	    adaptor.AddChild(root_1, stream_type.NextTree());
            	    adaptor.AddChild(root_1, stream_name.NextNode());
            	    // The USER_FLAGS node takes its position from the PROPERTY keyword and its
            	    // text from processedUserFlags.
            	    adaptor.AddChild(root_1, (object)adaptor.Create(USER_FLAGS, PROPERTY4, propertyHeader_stack.Peek().processedUserFlags));
            	    // C:\\_GitHub\\Papyrus\\PCompiler\\Papyrus.g3:630:90: ( DOCSTRING )?
            	    if ( stream_DOCSTRING.HasNext )
            	    {
            	        // The doc string node is added only when the optional branch matched one.
            	        adaptor.AddChild(root_1, stream_DOCSTRING.NextNode());

            	    }
            	    stream_DOCSTRING.Reset();

            	    adaptor.AddChild(root_0, root_1);
            	    }

            	}



            	retval.Tree = root_0;
            	}

            }

            retval.Stop = input.LT(-1);

            // The final tree is post-processed and given its token span only in the real parse.
            if ( (state.backtracking==0) )
            {	retval.Tree = (object)adaptor.RulePostProcessing(root_0);
            	adaptor.SetTokenBoundaries(retval.Tree, (IToken) retval.Start, (IToken) retval.Stop);}
        }

    	catch (RecognitionException re)
    	{
    	    ReportError(re);
    	    Recover(input,re);
    	// On a syntax error the header returns an error node. Its defaults for flags, initial
    	// value and guard stay as they were set before parsing began.
    	retval.Tree = (object)adaptor.ErrorNode(input, (IToken) retval.Start, input.LT(-1), re);
    	}
    	finally
    	{
            // The header scope is popped in finally, so processedUserFlags never leaks into
            // another property.
            propertyHeader_stack.Pop();
        }
        return retval;
    }

    // $ANTLR start "propertyFunc"
    [GrammarRule("propertyFunc")]
    private AstParserRuleReturnScope<object, IToken> propertyFunc(string aProperty) {
        // This rule pushes no scope of its own. It depends only on the property name passed in.
        AstParserRuleReturnScope<object, IToken > retval = new AstParserRuleReturnScope<object, IToken>(); retval.Start = input.LT(1);

        object root_0 = default(object);

        PapyrusParser.function_return function12 = default(PapyrusParser.function_return);

        RewriteRuleSubtreeStream stream_function = new RewriteRuleSubtreeStream(adaptor, "rule function");
        try 
    	{
            // C:\\_GitHub\\Papyrus\\PCompiler\\Papyrus.g3:679:3: ( function -> ^( PROPFUNC function ) )
            // C:\\_GitHub\\Papyrus\\PCompiler\\Papyrus.g3:680:4: function
            {
            	PushFollow(Follow._function_in_propertyFunc1903);
            	// The function is parsed with false, the empty state name and the property name,
            	// so it is treated as a member of this property.
            	function12 = function(false, ScriptObjectStateName.EmptyC, aProperty);
            	PopFollow();
            	if (state.failed) return retval;
            	if ( (state.backtracking==0) ) stream_function.Add(function12.Tree);
            	// This runs once for each accessor, so a block with two functions calls
            	// TrySetPropertyFunction twice with the same property name.
            	if ( (state.backtracking==0) )
            	{   // We do this here so all paths have a chance to mark the property
            	                // as having a get and a set function - some code paths don't create
            	                // one, and this is less duplication
            	                TrySetPropertyFunction(aProperty, (function12!=null ? function12.pFunction : null), (function12!=null ? ((IToken)function12.Start) : null));
            	}

            	// AST REWRITE
            	if ( (state.backtracking==0) )
            	{
            	retval.Tree = root_0;
            	RewriteRuleSubtreeStream stream_func = new RewriteRuleSubtreeStream(adaptor, "rule func", function12!=null ? function12.Tree : null);
            	RewriteRuleSubtreeStream stream_retval = new RewriteRuleSubtreeStream(adaptor, "rule retval", retval!=null ? retval.Tree : null);

            	root_0 = (object)adaptor.Nil();
            	// 685:5: -> ^( PROPFUNC function )
            	{
            	    // C:\\_GitHub\\Papyrus\\PCompiler\\Papyrus.g3:686:7: ^( PROPFUNC function )
            	    {
            	    object root_1 = (object)adaptor.Nil();
            	    // The PROPFUNC node is positioned at the function's first token and wraps the
            	    // function tree as its only child.
            	    root_1 = (object)adaptor.BecomeRoot((object)adaptor.Create(PROPFUNC, (function12!=null ? ((IToken)function12.Start) : null), "propfunc"), root_1);

            	    adaptor.AddChild(root_1, stream_func.NextTree());

            	    adaptor.AddChild(root_0, root_1);
            	    }

            	}



            	retval.Tree = root_0;
            	}

            }

            // Stop and Start set the token span of the PROPFUNC tree.
            retval.Stop = input.LT(-1);

            if ( (state.backtracking==0) )
            {	retval.Tree = (object)adaptor.RulePostProcessing(root_0);
            	adaptor.SetTokenBoundaries(retval.Tree, (IToken) retval.Start, (IToken) retval.Stop);}
        }

    	catch (RecognitionException re)
    	{
    	    ReportError(re);
    	    Recover(input,re);
    	// On a syntax error the accessor becomes an error node, and propertyBlock adds it to its
    	// function stream like any other tree.
    	retval.Tree = (object)adaptor.ErrorNode(input, (IToken) retval.Start, input.LT(-1), re);
    	}
    	finally
    	{
        }
        return retval;
    }
}
}
