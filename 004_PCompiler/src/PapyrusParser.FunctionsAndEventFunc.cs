/*
 * Parses a function header, a function body and an event handler into syntax trees, and fills in
 * the function object kept in shared rule scopes. functionHeader reads the optional return type,
 * the name, the parameter list, the flags and an optional doc string. It records the return type,
 * flag-derived properties, access and required guards on the function frame at the top of
 * function_stack, and declares each parameter as a defined local in its FunctionScope.
 * functionBlock must run after that header on the same frame, because it reads the bNative value
 * set there to choose between a bare terminator and a full statement body. eventFunc parses an
 * event header and block under a state name and hands back the event's name and function object.
 * Semantic actions and tree building run only when state.backtracking is zero, so speculative
 * parses leave no side effects.
 */
using System.IO;
using System.Collections.Generic;
using Antlr.Runtime;
using Antlr.Runtime.Tree;
using Hashtable = System.Collections.Hashtable;

namespace PCompiler
{
    public  partial  class PapyrusParser : Parser
    {
    // $ANTLR start "functionHeader"

    [GrammarRule("functionHeader")]
    AstParserRuleReturnScope<object, IToken> functionHeader()
    {
        // Pushes a fresh functionHeader frame whose lists collect parameter names and types as
        // callParameters parses them. The finally block pops it on every exit, including the early
        // returns taken when a speculative match fails. The rule writes into
        // function_stack.Peek(), so an enclosing rule must already have pushed a function frame;
        // Stack<T>.Peek on an empty stack throws InvalidOperationException.
        functionHeader_stack.Push(new functionHeader_scope(this));
        AstParserRuleReturnScope<object, IToken> retval = new AstParserRuleReturnScope<object, IToken>();
        // Kept so the finished tree, or an error node, can be bounded by the first token of the
        // header.
        retval.Start = input.LT(1);
        object root_0 = default(object);

        IToken name = default(IToken);
        IToken FUNCTION42 = default(IToken);
        IToken LPAREN43 = default(IToken);
        IToken RPAREN45 = default(IToken);
        IToken DOCSTRING47 = default(IToken);
        type_return pretype = default(type_return);

        AstParserRuleReturnScope<object, IToken> callParameters44 = default(AstParserRuleReturnScope<object, IToken>);

        userFlags_return userFlags46 = default(userFlags_return);

        AstParserRuleReturnScope<object, IToken> terminator48 = default(AstParserRuleReturnScope<object, IToken>);


        object name_tree = default(object);
        object FUNCTION42_tree = default(object);
        object LPAREN43_tree = default(object);
        object RPAREN45_tree = default(object);
        object DOCSTRING47_tree = default(object);
        // Each rewrite stream collects the tokens or subtrees matched below, so the rewrite at the
        // end can reassemble them into the HEADER tree.
        RewriteRuleTokenStream stream_FUNCTION = new RewriteRuleTokenStream(adaptor,"token FUNCTION");
        RewriteRuleTokenStream stream_ID = new RewriteRuleTokenStream(adaptor,"token ID");
        RewriteRuleTokenStream stream_LPAREN = new RewriteRuleTokenStream(adaptor,"token LPAREN");
        RewriteRuleTokenStream stream_RPAREN = new RewriteRuleTokenStream(adaptor,"token RPAREN");
        RewriteRuleTokenStream stream_DOCSTRING = new RewriteRuleTokenStream(adaptor,"token DOCSTRING");
        RewriteRuleSubtreeStream stream_type = new RewriteRuleSubtreeStream(adaptor,"rule type");
        RewriteRuleSubtreeStream stream_callParameters = new RewriteRuleSubtreeStream(adaptor,"rule callParameters");
        RewriteRuleSubtreeStream stream_userFlags = new RewriteRuleSubtreeStream(adaptor,"rule userFlags");
        RewriteRuleSubtreeStream stream_terminator = new RewriteRuleSubtreeStream(adaptor,"rule terminator");

            // New lists for each call keep one header's parameters from leaking into the next.
            // callParameters receives these same list objects and appends to them, so index i of
            // paramNames and index i of paramTypes describe the same parameter.
            functionHeader_stack.Peek().paramNames = new List<string>();
            functionHeader_stack.Peek().paramTypes = new List<ScriptVariableType>();

    		
    		try 
    		{
    			// Papyrus.g3:493:2: (pretype= type )? FUNCTION name= ID LPAREN callParameters[$functionHeader::paramNames, $functionHeader::paramTypes]? RPAREN userFlags terminator DOCSTRING
    			
    			// Papyrus.g3:493:3: (pretype= type )? FUNCTION name= ID LPAREN callParameters[$functionHeader::paramNames, $functionHeader::paramTypes]? RPAREN userFlags terminator DOCSTRING
    			{
    				// Papyrus.g3:493:3: (pretype= type )?
    				int alt19 = 2;
    				try 
    				{
    				// A return type is present only when the first token is BASETYPE or ID. Any
    				// other token means the header starts directly with FUNCTION, and pretype
    				// stays null.
    				int LA19_0 = input.LA(1);

    				if ( (LA19_0 == BASETYPE || LA19_0 == ID) )
    				{
    					alt19 = 1;
    				}
    				} 
    		finally {
            }
                switch (alt19) 
    				{
    					case 1 :
    					    // Papyrus.g3:0:0: pretype= type
    					    {
    					    	PushFollow(Follow._type_in_functionHeader1052);
    					    	pretype = type();
    					    	PopFollow();
    					    	// During backtracking a failed sub-rule sets state.failed instead
    					    	// of throwing, so each step returns at once and leaves the rest
    					    	// unparsed.
    					    	if (state.failed) return retval;
    					    	// Subtrees are kept only on the real pass; with backtracking above
    					    	// zero nothing is added to the rewrite streams.
    					    	if ( state.backtracking == 0 ) stream_type.Add(pretype.Tree);

    					    }
    							break;

    				}

    				// FUNCTION42 is reused later as the position token for the HEADER and
    				// USER_FLAGS nodes and as the token passed to flag processing.
    				FUNCTION42 = (IToken)Match(input,FUNCTION,Follow._FUNCTION_in_functionHeader1055); if (state.failed) return retval; 
    				if ( state.backtracking == 0 ) stream_FUNCTION.Add(FUNCTION42);

    				// The name token's Text becomes the function name, and the token also serves
    				// as the position reference when parameters are added as locals.
    				name = (IToken)Match(input,ID,Follow._ID_in_functionHeader1059); if (state.failed) return retval; 
    				if ( state.backtracking == 0 ) stream_ID.Add(name);

    				LPAREN43 = (IToken)Match(input,LPAREN,Follow._LPAREN_in_functionHeader1061); if (state.failed) return retval; 
    				if ( state.backtracking == 0 ) stream_LPAREN.Add(LPAREN43);

    				// Papyrus.g3:493:36: ( callParameters[$functionHeader::paramNames, $functionHeader::paramTypes] )?
    				int alt20 = 2;
    				try 
    				{
    				// The parameter list is parsed only if the next token is one of the listed
    				// kinds. With any other token, such as RPAREN for an empty list,
    				// callParameters is skipped and both lists stay empty.
    				int LA20_0 = input.LA(1);

    				if ( (LA20_0 == BASETYPE || LA20_0 == CUSTOMEVENTNAME || LA20_0 == ID || LA20_0 == SCRIPTEVENTNAME || LA20_0 == STRUCTVARNAME) )
    				{
    					alt20 = 1;
    				}
    				} 
    		finally {
            }
                switch (alt20) 
    				{
    					case 1 :
    					    // Papyrus.g3:0:0: callParameters[$functionHeader::paramNames, $functionHeader::paramTypes]
    					    {
    					    	PushFollow(Follow._callParameters_in_functionHeader1063);
    					    	// The header frame's lists are passed in, so the parameters parsed
    					    	// here are visible to the loop that later adds them to the
    					    	// function and its scope.
    					    	callParameters44 = callParameters(functionHeader_stack.Peek().paramNames, functionHeader_stack.Peek().paramTypes);
    					    	PopFollow();
    					    	if (state.failed) return retval;
    					    	if ( state.backtracking == 0 ) stream_callParameters.Add(callParameters44.Tree);

    					    }
    							break;

    				}

    				RPAREN45 = (IToken)Match(input,RPAREN,Follow._RPAREN_in_functionHeader1067); if (state.failed) return retval; 
    				if ( state.backtracking == 0 ) stream_RPAREN.Add(RPAREN45);

    				PushFollow(Follow._userFlags_in_functionHeader1072);
    				// The numeric argument is passed unchanged to userFlags. The returned
    				// SystemFlags and UserFlagList drive every flag and access setting below.
    				userFlags46 = userFlags(7891u);
    				PopFollow();
    				if (state.failed) return retval;
    				if ( state.backtracking == 0 ) stream_userFlags.Add(userFlags46.Tree);
    				// Papyrus.g3:494:64: ( terminator DOCSTRING )?
    				int alt21 = 2;
    				try 
    				{
    				// The prediction decides whether a terminator followed by DOCSTRING comes
    				// next. A NoViableAltException is rethrown and, being a RecognitionException,
    				// lands in the catch at the end of this method, where it is reported and
    				// recovered from.
    				alt21 = dfa13.Predict(input);
    				} 
    				catch (NoViableAltException ) 
    				{
    				    throw;
    				} 
    		finally {
            }
                switch (alt21) 
    				{
    					case 1 :
    					    // Papyrus.g3:494:65: terminator DOCSTRING
    					    {
    					    	PushFollow(Follow._terminator_in_functionHeader1079);
    					    	terminator48 = terminator();
    					    	PopFollow();
    					    	if (state.failed) return retval;
    					    	if ( state.backtracking == 0 ) stream_terminator.Add(terminator48.Tree);
    					    	// A doc string is accepted only directly after a terminator. When
    					    	// the prediction picks the other path, nothing is added to
    					    	// stream_DOCSTRING and the rewrite leaves it out.
    					    	DOCSTRING47 = (IToken)Match(input,DOCSTRING,Follow._DOCSTRING_in_functionHeader1081); if (state.failed) return retval; 
    					    	if ( state.backtracking == 0 ) stream_DOCSTRING.Add(DOCSTRING47);


    					    }
    							break;

    				}
    				// All bookkeeping on the function object happens only on the real pass, so a
    				// speculative parse of the same header never creates or alters a function.
    				if ( state.backtracking == 0 )
    				{
    				// A new ScriptFunctionType replaces whatever the function frame held. It is
    				// tagged with the current object type's name and the frame's state and
    				// property names, and its final constructor argument is fixed at false here.
    				function_stack.Peek().pfunction =  new ScriptFunctionType(new ScriptFunctionName(name.Text), this.pObjType.Name, function_stack.Peek().stateName, function_stack.Peek().propertyName, false);
    				// Testing pretype.Start mirrors the predicate in the rewrite below, so the
    				// recorded return type and the tree's type child agree. For a header with no
    				// leading type, pretype is null and the return type becomes a "none"
    				// ScriptVariableType.
    				if (((pretype != null) ? ((IToken)pretype.Start) : null) != null)
    				{
    				function_stack.Peek().pfunction.pRetType =  (pretype != null ? pretype.pType : default(ScriptVariableType));
    				}
    				else
    				{
    				function_stack.Peek().pfunction.pRetType =  new ScriptVariableType("none");
    				}

    				// Each flag is read from the same SystemFlags value; if userFlags46 is null,
    				// the default ScriptSystemFlags is tested instead. Bit 1u sets bNative, which
    				// functionBlock later reads to choose its alternative, and bit 2u sets
    				// bGlobal.
    				function_stack.Peek().pfunction.bNative = ((userFlags46 != null ? userFlags46.SystemFlags : default(ScriptSystemFlags))).IsFlagSet(1u);
    				function_stack.Peek().pfunction.bGlobal = ((userFlags46 != null ? userFlags46.SystemFlags : default(ScriptSystemFlags))).IsFlagSet(2u);
    				function_stack.Peek().pfunction.bDebugOnly = ((userFlags46 != null ? userFlags46.SystemFlags : default(ScriptSystemFlags))).IsFlagSet(SystemFlagDebugOnlyC);
    				function_stack.Peek().pfunction.bBetaOnly = ((userFlags46 != null ? userFlags46.SystemFlags : default(ScriptSystemFlags))).IsFlagSet(SystemFlagBetaOnlyC);
    				function_stack.Peek().pfunction.InstanceAccess = ((userFlags46 != null ? userFlags46.SystemFlags : default(ScriptSystemFlags))).IsFlagSet(SystemFlagSelfOnlyC) ? InstanceAccessType.SelfOnly : InstanceAccessType.Normal;
    				// The Access and InstanceAccess values set here are provisional. The guard
    				// check further down overwrites both when the guard flag is present, so that
    				// check must stay after these lines.
    				function_stack.Peek().pfunction.Access = ConvertAccessFlags((userFlags46 != null ? userFlags46.SystemFlags : default(ScriptSystemFlags)));
    				// Stored on the header frame because the USER_FLAGS node built in the rewrite
    				// takes its text from it.
    				functionHeader_stack.Peek().processedUserFlags = ProcessFuncUserFlags((userFlags46 != null ? userFlags46.UserFlagList : default(List<string>)), FUNCTION42);
    				// Runs before the parameter loop, so the reserved variables are in place
    				// before any parameter is added to the same function.
    				GenerateReservedFunctionVars(function_stack.Peek().pfunction);
    				// For a header such as "Int Function F(Int a, Float b)", the lists hold
    				// ["a","b"] and [Int, Float]. The loop then runs with i set to 0 and then 1,
    				// pairing each name with the type at the same index.
    				for (int i = 0; i < functionHeader_stack.Peek().paramNames.Count; i++)
    				{
    				// if this fails it is because the parameters are not unique (multiple defs)
    				function_stack.Peek().pfunction.TryAddParam(functionHeader_stack.Peek().paramNames[i], functionHeader_stack.Peek().paramTypes[i]);
    				// Each parameter is also declared as a local in FunctionScope, using the
    				// function name token as its source position. This is the same scope
    				// functionBlock passes to every statement. FlagVarAsDefined then marks the
    				// parameter as defined there.
    				AddLocalVariable(function_stack.Peek().pfunction.FunctionScope, functionHeader_stack.Peek().paramNames[i], functionHeader_stack.Peek().paramTypes[i], name);
    				function_stack.Peek().pfunction.FunctionScope.FlagVarAsDefined(functionHeader_stack.Peek().paramNames[i]);
    				}
    				List<string> guards;
    				// When SystemFlags carries the guard flag with parameters, TryGetFlagParams
    				// returns true and fills guards. The function then records them and is forced
    				// to SelfOnly instance access and Private access, overriding the values set
    				// from the flags above.
    				if ( ((userFlags46 != null ? userFlags46.SystemFlags : default(ScriptSystemFlags))).TryGetFlagParams(SystemFlagRequiresGuardC, out guards) )
    				{
    				function_stack.Peek().pfunction.AddRequiredGuards(guards);
    				function_stack.Peek().pfunction.InstanceAccess = InstanceAccessType.SelfOnly;
    				function_stack.Peek().pfunction.Access = MemberAccessType.Private;
    				}


    				}

    				if ( state.backtracking == 0 ) {

    				// AST REWRITE
    				// elements:          terminator, name, userFlags, type, FUNCTION, DOCSTRING, callParameters
    				// token labels:      name
    				// rule labels:       retval
    				// token list labels: 
    				// rule list labels:  
    				// wildcard labels: 
    				retval.Tree = root_0;
    				// The name token is wrapped in its own stream for the typed branch. The
    				// untyped branch reads the same token from stream_ID instead, so only one of
    				// the two streams is consumed.
    				RewriteRuleTokenStream stream_name = new RewriteRuleTokenStream(adaptor, "token name", name);
    				RewriteRuleSubtreeStream stream_retval = new RewriteRuleSubtreeStream(adaptor, "rule retval", (retval!=null ? retval.Tree : null));

    				// The rewrite starts from an empty nil root, and the HEADER subtree built in
    				// one of the two branches is attached to it as its only child.
    				root_0 = (object)adaptor.Nil();
    				// 497:33: -> {pretype.Start != null}? ^( HEADER FUNCTION type $name USER_FLAGS[$FUNCTION, $functionHeader::processedUserFlags] ( callParameters )? ( DOCSTRING )? )
    				if (((pretype != null) ? ((IToken)pretype.Start) : null) != null)
    				{
    					// Papyrus.g3:498:4: ^( HEADER FUNCTION type $name USER_FLAGS[$FUNCTION, $functionHeader::processedUserFlags] ( callParameters )? ( DOCSTRING )? )
    					{
    					// Typed branch: the HEADER node takes its position from the FUNCTION
    					// token. Its children come in the order type, name, USER_FLAGS, then the
    					// optional parameter and doc string subtrees; the untyped branch keeps
    					// this order and differs only in the first child.
    					object root_1 = (object)adaptor.Nil();
    					root_1 = (object)adaptor.BecomeRoot((object)adaptor.Create(HEADER, FUNCTION42, "header"), root_1);

    					adaptor.AddChild(root_1, stream_type.NextTree());
    					adaptor.AddChild(root_1, stream_name.NextNode());
    					// The USER_FLAGS node's text is the processedUserFlags value computed in
    					// the semantic action, so that action must run before this rewrite.
    					adaptor.AddChild(root_1, (object)adaptor.Create(USER_FLAGS, FUNCTION42,  functionHeader_stack.Peek().processedUserFlags));
    					// Papyrus.g3:498:96: ( callParameters )?
    					if ( stream_callParameters.HasNext )
    					{
    						adaptor.AddChild(root_1, stream_callParameters.NextTree());

    					}
    					// Reset rewinds the stream after the optional element; here each optional
    					// child is still emitted at most once.
    					stream_callParameters.Reset();
    					// Papyrus.g3:498:113: ( DOCSTRING )?
    					if ( stream_DOCSTRING.HasNext )
    					{
    						adaptor.AddChild(root_1, stream_DOCSTRING.NextNode());

    					}
    					stream_DOCSTRING.Reset();

    					adaptor.AddChild(root_0, root_1);
    					}

    				}
    				else // 499:4: -> ^( HEADER FUNCTION NONE $name USER_FLAGS[$FUNCTION, $functionHeader::processedUserFlags] ( callParameters )? ( DOCSTRING )? )
    				{
    					// Papyrus.g3:500:4: ^( HEADER FUNCTION NONE $name USER_FLAGS[$FUNCTION, $functionHeader::processedUserFlags] ( callParameters )? ( DOCSTRING )? )
    					{
    					object root_1 = (object)adaptor.Nil();
    					root_1 = (object)adaptor.BecomeRoot((object)adaptor.Create(HEADER, FUNCTION42, "header"), root_1);

    					// Without a return type, a synthetic NONE node fills the type position, so
    					// HEADER keeps the same child layout in both cases.
    					adaptor.AddChild(root_1, (object)adaptor.Create(NONE, "NONE"));
    					adaptor.AddChild(root_1, stream_ID.NextNode());
    					adaptor.AddChild(root_1, (object)adaptor.Create(USER_FLAGS, FUNCTION42,  functionHeader_stack.Peek().processedUserFlags));
    					// Papyrus.g3:500:100: ( callParameters )?
    					if ( stream_callParameters.HasNext )
    					{
    						adaptor.AddChild(root_1, stream_callParameters.NextTree());

    					}
    					stream_callParameters.Reset();
    					// Papyrus.g3:500:117: ( DOCSTRING )?
    					if ( stream_DOCSTRING.HasNext )
    					{
    						adaptor.AddChild(root_1, stream_DOCSTRING.NextNode());

    					}
    					stream_DOCSTRING.Reset();

    					adaptor.AddChild(root_0, root_1);
    					}

    				}

    				retval.Tree = root_0;}
    			}

    			// Stop is the last token consumed, so the header's span runs from the optional
    			// type to the DOCSTRING or the flags.
    			retval.Stop = input.LT(-1);

    			if ( state.backtracking == 0 )
    			{
    				// RulePostProcessing collapses the nil root so the caller receives the HEADER
    				// node itself, and token boundaries are then stamped onto it.
    				retval.Tree = (object)adaptor.RulePostProcessing(root_0);
    				adaptor.SetTokenBoundaries(retval.Tree, (IToken) retval.Start, (IToken) retval.Stop);

    			}

    		}
    	
    		catch (RecognitionException re) 
    		{
    			// On a syntax error the problem is reported, Recover skips tokens, and an error
    			// node spanning from the start token to the last consumed token replaces the tree.
    			// Function bookkeeping that the exception jumped over is not done.
    			ReportError(re);
    			Recover(input,re);
    			retval.Tree = (object)adaptor.ErrorNode(input, (IToken) retval.Start, input.LT(-1), re);

    		}
    		finally 
    		{
        		functionHeader_stack.Pop();
            }
            return retval;
    }
    // $ANTLR end "functionHeader"

    // $ANTLR start "functionBlock"
    [GrammarRule("functionBlock")]
    AstParserRuleReturnScope<object, IToken> functionBlock()
    {
        // Parses what follows a function header, using the bNative value that functionHeader
        // stored on the function frame at the top of function_stack. A native function must end
        // right after a terminator and yields a null tree. Any other function needs a terminator,
        // zero or more statements, ENDFUNCTION and another terminator, and yields a BLOCK node
        // holding the statements.
        AstParserRuleReturnScope<object, IToken> retval = new AstParserRuleReturnScope<object, IToken>();
        retval.Start = input.LT(1);
        object root_0 = default(object);

        IToken ENDFUNCTION51 = default(IToken);
        AstParserRuleReturnScope<object, IToken> terminator50 = default(AstParserRuleReturnScope<object, IToken>);

        AstParserRuleReturnScope<object, IToken> statement52 = default(AstParserRuleReturnScope<object, IToken>);

        AstParserRuleReturnScope<object, IToken> terminator53 = default(AstParserRuleReturnScope<object, IToken>);


        object ENDFUNCTION51_tree = default(object);
        RewriteRuleTokenStream stream_ENDFUNCTION = new RewriteRuleTokenStream(adaptor,"token ENDFUNCTION");
        RewriteRuleSubtreeStream stream_terminator = new RewriteRuleSubtreeStream(adaptor,"rule terminator");
        RewriteRuleSubtreeStream stream_statement = new RewriteRuleSubtreeStream(adaptor,"rule statement");
    		
    		try 
    		{
    			// Papyrus.g3:516:2: ({...}? terminator -> ^( BLOCK ) | {...}? terminator ( statement[$function::pfunction.FunctionScope] )* ENDFUNCTION terminator ->^( BLOCK ( statement )* ) )
    			int alt23 = 2;
    			try 
    			{
    			// dfa15 chooses the alternative from the upcoming tokens; the semantic predicate
    			// inside each case then checks that choice against bNative, so the token shape and
    			// the native flag must agree.
    			alt23 = dfa15.Predict(input);
    			} 
    			catch (NoViableAltException ) 
    			{
    			    throw;
    			} 
    		finally {
            }
                switch (alt23) 
    			{
    			    case 1 :
    			        // Papyrus.g3:516:3: {...}? terminator
    			        {
    			        	// If alternative 1 is chosen for a function that is not native, a
    			        	// speculative parse simply fails. A real parse throws
    			        	// FailedPredicateException instead, which the catch below reports as a
    			        	// syntax error.
    			        	if ( !(function_stack.Peek().pfunction.bNative) ) {
    			        	    if (state.backtracking > 0) {state.failed = true; return retval;}
    			        	    throw new FailedPredicateException(input, "functionBlock", "$function::pfunction.bNative");
    			        	}
    			        	PushFollow(Follow._terminator_in_functionBlock1152);
    			        	terminator50 = terminator();
    			        	PopFollow();
    			        	if (state.failed) return retval;
    			        	if ( state.backtracking == 0 ) stream_terminator.Add(terminator50.Tree);

    			        	if ( state.backtracking == 0 ) {

    			        	// AST REWRITE
    			        	// elements:          
    			        	// token labels:      
    			        	// rule labels:       retval
    			        	// token list labels: 
    			        	// rule list labels:  
    			        	// wildcard labels: 
    			        	retval.Tree = root_0;
    			        	RewriteRuleSubtreeStream stream_retval = new RewriteRuleSubtreeStream(adaptor, "rule retval", (retval!=null ? retval.Tree : null));

    			        	root_0 = (object)adaptor.Nil();
    			        	// 517:4: ->
    			        	{
    			        	    // A native function contributes no body, so the rewrite replaces
    			        	    // the nil root with null and the caller receives a null tree.
    			        	    root_0 = null;
    			        	}

    			        	retval.Tree = root_0;}
    			        }
    			        break;
    			    case 2 :
    			        // Papyrus.g3:518:5: {...}? terminator ( statement[$function::pfunction.FunctionScope] )* ENDFUNCTION terminator
    			        {
    			        	// Mirror of the native check: a native function that reaches this
    			        	// alternative fails the same way.
    			        	if ( !(!function_stack.Peek().pfunction.bNative) ) {
    			        	    if (state.backtracking > 0) {state.failed = true; return retval;}
    			        	    throw new FailedPredicateException(input, "functionBlock", "!$function::pfunction.bNative");
    			        	}
    			        	PushFollow(Follow._terminator_in_functionBlock1167);
    			        	terminator53 = terminator();
    			        	PopFollow();
    			        	if (state.failed) return retval;
    			        	if ( state.backtracking == 0 ) stream_terminator.Add(terminator53.Tree);
    			        	// Papyrus.g3:518:23: ( statement[$function::pfunction.FunctionScope] )*
    			        	try 
    			        	{
    			        	    while (true)
    			        	    {
    			        	        int alt22 = 2;
    			        	        try 
    			        	    	{
    			        	    	// The loop keeps parsing statements while the next token is
    			        	    	// one of the listed kinds. Any other token ends the body,
    			        	    	// after which ENDFUNCTION must match or Match signals the
    			        	    	// mismatch.
    			        	    	int LA22_0 = input.LA(1);

    			        	    	if ( (LA22_0 == BASETYPE || LA22_0 == BOOL || LA22_0 == FLOAT || LA22_0 == ID || LA22_0 == IF || LA22_0 == INTEGER || (LA22_0 >= LENGTH && LA22_0 <= LPAREN) || LA22_0 == MINUS || LA22_0 == NEW || (LA22_0 >= NONE && LA22_0 <= NOT) || LA22_0 == RETURN || LA22_0 == STRING || LA22_0 == TRYLOCKGUARD || LA22_0 == WHILE) )
    			        	    	{
    			        	    	    alt22 = 1;
    			        	    	}


    			        	    	} 
    			        	finally {
              }
                                if (alt22 != 1)
    			        		{
    			        		    break;
    			        		}

    			        		// Papyrus.g3:0:0: statement[$function::pfunction.FunctionScope]
    			        		PushFollow(Follow._statement_in_functionBlock1169);
    			        		// Every statement receives the function's FunctionScope, the scope
    			        		// where functionHeader declared the parameters as defined locals.
    			        		statement52 = statement(function_stack.Peek().pfunction.FunctionScope);
    			        		PopFollow();
    			        		if (state.failed) return retval;
    			        		if ( state.backtracking == 0 ) stream_statement.Add(statement52.Tree);
    			        	    }
    			        	} finally 
    			        	{
    			        	}

    			        	ENDFUNCTION51 = (IToken)Match(input,ENDFUNCTION,Follow._ENDFUNCTION_in_functionBlock1173); if (state.failed) return retval; 
    			        	if ( state.backtracking == 0 ) stream_ENDFUNCTION.Add(ENDFUNCTION51);

    			        	PushFollow(Follow._terminator_in_functionBlock1175);
    			        	terminator53 = terminator();
    			        	PopFollow();
    			        	if (state.failed) return retval;
    			        	if ( state.backtracking == 0 ) stream_terminator.Add(terminator53.Tree);

    			        	if ( state.backtracking == 0 ) {

    			        	// AST REWRITE
    			        	// elements:          statement
    			        	// token labels:      
    			        	// rule labels:       retval
    			        	// token list labels: 
    			        	// rule list labels:  
    			        	// wildcard labels: 
    			        	retval.Tree = root_0;
    			        	RewriteRuleSubtreeStream stream_retval = new RewriteRuleSubtreeStream(adaptor, "rule retval", (retval!=null ? retval.Tree : null));

    			        	root_0 = (object)adaptor.Nil();
    			        	// 521:4: ->^( BLOCK ( statement )* )
    			        	{
    			        	    // Papyrus.g3:524:5: ^( BLOCK ( statement )* )
    			        	    {
    			        	    object root_1 = (object)adaptor.Nil();
    			        	    // An empty body still yields a BLOCK node, just without children,
    			        	    // whereas a native function yields no node at all.
    			        	    root_1 = (object)adaptor.BecomeRoot((object)adaptor.Create(BLOCK, "BLOCK"), root_1);

    			        	    // Papyrus.g3:525:5: ( statement )*
    			        	    while ( stream_statement.HasNext )
    			        	    {
    			        	        adaptor.AddChild(root_1, stream_statement.NextTree());

    			        	    }
    			        	    stream_statement.Reset();

    			        	    adaptor.AddChild(root_0, root_1);
    			        	    }

    			        	}

    			        	retval.Tree = root_0;}
    			        }
    			        break;

    			}
    			retval.Stop = input.LT(-1);

    			if ( state.backtracking == 0 )
    			{
    				retval.Tree = (object)adaptor.RulePostProcessing(root_0);
    				adaptor.SetTokenBoundaries(retval.Tree, (IToken) retval.Start, (IToken) retval.Stop);

    			}

    		}
    	
    		catch (RecognitionException re) 
    		{
    			// Same error handling as in functionHeader; this rule pushes no scope frame, so
    			// its finally block has nothing to pop.
    			ReportError(re);
    			Recover(input,re);
    			retval.Tree = (object)adaptor.ErrorNode(input, (IToken) retval.Start, input.LT(-1), re);

            	
    		}
    		finally 
    		{
            }
            return retval;
    }
    // $ANTLR end "functionBlock"

    // $ANTLR start "eventFunc"
    [GrammarRule("eventFunc")]
    eventFunc_return eventFunc(ScriptObjectStateName aStateName)
    {
        // Pushes an eventFunc frame and records the given state name in it before the header and
        // block are parsed, so rules reached from here can read it through eventFunc_stack. The
        // finally block pops the frame on every exit.
        eventFunc_stack.Push(new eventFunc_scope(this));
        eventFunc_return retval = new eventFunc_return(this);
        retval.Start = input.LT(1);
        object root_0 = default(object);

        eventHeader_return eventHeader54 = default(eventHeader_return);

        AstParserRuleReturnScope<object, IToken> eventBlock55 = default(AstParserRuleReturnScope<object, IToken>);


        RewriteRuleSubtreeStream stream_eventHeader = new RewriteRuleSubtreeStream(adaptor,"rule eventHeader");
        RewriteRuleSubtreeStream stream_eventBlock = new RewriteRuleSubtreeStream(adaptor,"rule eventBlock");

            eventFunc_stack.Peek().stateName = aStateName;

    		
    		try 
    		{
    			// Papyrus.g3:543:2: eventHeader eventBlock
    			{
    				PushFollow(Follow._eventHeader_in_eventFunc1219);
    				eventHeader54 = eventHeader();
    				PopFollow();
    				if (state.failed) return retval;
    				if ( state.backtracking == 0 ) stream_eventHeader.Add(eventHeader54.Tree);
    				PushFollow(Follow._eventBlock_in_eventFunc1221);
    				eventBlock55 = eventBlock();
    				PopFollow();
    				if (state.failed) return retval;
    				if ( state.backtracking == 0 ) stream_eventBlock.Add(eventBlock55.Tree);
    				if ( state.backtracking == 0 ) {

    				// AST REWRITE
    				// elements:          eventHeader, eventBlock
    				// token labels:      
    				// rule labels:       retval
    				// token list labels: 
    				// rule list labels:  
    				// wildcard labels: 
    				retval.Tree = root_0;
    				RewriteRuleSubtreeStream stream_retval = new RewriteRuleSubtreeStream(adaptor, "rule retval", (retval!=null ? retval.Tree : null));

    				root_0 = (object)adaptor.Nil();
    				// 543:25: -> {eventHeader.RemoteEvent}? ^( REMOTEEVENT[$eventHeader.Start, \"event\"] eventHeader ( eventBlock )? )
    				if (((eventHeader54 != null ? eventHeader54.RemoteEvent : default(bool))))
    				{
    					// Papyrus.g3:544:4: ^( REMOTEEVENT[$eventHeader.Start, \"event\"] eventHeader ( eventBlock )? )
    					{
    					// The RemoteEvent value returned by eventHeader picks the root:
    					// REMOTEEVENT when true, EVENT otherwise. Both roots are positioned at the
    					// header's start token with the text "event", and hold the header subtree
    					// followed by the block subtree if there is one.
    					object root_1 = (object)adaptor.Nil();
    					root_1 = (object)adaptor.BecomeRoot((object)adaptor.Create(REMOTEEVENT, (eventHeader54 != null ? ((IToken)eventHeader54.Start) : null), "event"), root_1);

    					adaptor.AddChild(root_1, stream_eventHeader.NextTree());
    					// The block child is optional in the tree, so a block that added nothing
    					// to the stream leaves the event with only its header.
    					if ( stream_eventBlock.HasNext )
    					{
    						adaptor.AddChild(root_1, stream_eventBlock.NextTree());

    					}
    					stream_eventBlock.Reset();

    					adaptor.AddChild(root_0, root_1);
    					}

    				}
    				else // 545:4: -> ^( EVENT[$eventHeader.Start, \"event\"] eventHeader ( eventBlock )? )
    				{
    					// Papyrus.g3:546:4: ^( EVENT[$eventHeader.Start, \"event\"] eventHeader ( eventBlock )? )
    					{
    					object root_1 = (object)adaptor.Nil();
    					root_1 = (object)adaptor.BecomeRoot((object)adaptor.Create(EVENT, (eventHeader54 != null ? ((IToken)eventHeader54.Start) : null), "event"), root_1);

    					adaptor.AddChild(root_1, stream_eventHeader.NextTree());
    					if ( stream_eventBlock.HasNext )
    					{
    						adaptor.AddChild(root_1, stream_eventBlock.NextTree());

    					}
    					stream_eventBlock.Reset();

    					adaptor.AddChild(root_0, root_1);
    					}

    				}

    				retval.Tree = root_0;}
    			}

    			retval.Stop = input.LT(-1);

    			if ( state.backtracking == 0 )
    			{
    				retval.Tree = (object)adaptor.RulePostProcessing(root_0);
    				adaptor.SetTokenBoundaries(retval.Tree, (IToken) retval.Start, (IToken) retval.Stop);

    			}
    			if ( state.backtracking == 0 ) {


    				// Copied from the frame only on the real pass, after the tree is finished. On
    				// a speculative pass, or when a recognition error jumps to the catch,
    				// EventName and pEventFunction keep their defaults. The frame's peventFunction
    				// must be non-null here, since its Name is read directly.
    				retval.EventName = eventFunc_stack.Peek().peventFunction.Name;
    				retval.pEventFunction = eventFunc_stack.Peek().peventFunction;

    			}

    		}

    	
    		catch (RecognitionException re) 
    		{
    			// Same recovery as the other rules: report, skip tokens, and return an error node
    			// in place of the tree.
    			ReportError(re);
    			Recover(input,re);
    			retval.Tree = (object)adaptor.ErrorNode(input, (IToken) retval.Start, input.LT(-1), re);

    		}
    		finally 
    		{
        		eventFunc_stack.Pop();
            }
            return retval;
    }
    }
}
