/*
 * Walks the tree forms of function and event declarations, checks them, and ties each one to a
 * signature held by pObjType. functionHeader matches a HEADER subtree that carries either a type
 * or NONE, keeps the name token in its own scope, then sets pfunctionType on the enclosing
 * function scope, either by looking up the state and name or from a property's get or set
 * function. eventFunc pushes its own scope and lets eventHeader look up the event's signature
 * there. It then walks the optional body with that signature's scope, runs the remote-event or
 * ordinary check, and clears pUnusedTempVarsByType. Each rule copies the nodes it matches into a
 * new tree; on a RecognitionException it reports the error and recovers instead of throwing.
 */
#pragma warning disable 168, 219
#pragma warning disable 162


using System; using System.Collections.Generic; using System.Linq; using Antlr.Runtime;using Antlr.Runtime.Tree;

namespace  PCompiler 
{
public partial class PapyrusTypeWalker : Antlr.Runtime.Tree.TreeParser
{
    // $ANTLR start "functionHeader"
    // src/typewalker/PapyrusTypeWalker.g:85:1: public functionHeader returns [ScriptFunctionName FuncName] : ( ^( HEADER type ID USER_FLAGS ( callParameters )? ( DOCSTRING )? ) | ^( HEADER NONE ID USER_FLAGS ( callParameters )? ( DOCSTRING )? ) );
    [GrammarRule("functionHeader")]
    private PapyrusTypeWalker.functionHeader_return functionHeader ()
    {
        // The scope is pushed before anything is matched and popped in the finally block, so every
        // exit path pops it, including a recognition error. Its IDToken holds the name token
        // between the match and the lookup at the end of the rule.
        functionHeader_stack.Push(new functionHeader_scope(this));
        PapyrusTypeWalker.functionHeader_return retval = new PapyrusTypeWalker.functionHeader_return(this);
        // Records the first node of the rule, which is the HEADER node when the input is well
        // formed.
        retval.Start = (CommonTree)input.LT(1);

        CommonTree root_0 = null;
        CommonTree _last = null;

        CommonTree HEADER1 = null;
        CommonTree ID2 = null;
        CommonTree USER_FLAGS9 = null;
        CommonTree DOCSTRING10 = null;
        CommonTree HEADER4 = null;
        CommonTree NONE5 = null;
        CommonTree ID6 = null;
        CommonTree USER_FLAGS10 = null;
        CommonTree DOCSTRING11 = null;
        PapyrusTypeWalker.type_return type3 = default(PapyrusTypeWalker.type_return);

        AstTreeRuleReturnScope<CommonTree,CommonTree> callParameters7 = default(AstTreeRuleReturnScope<CommonTree,CommonTree>);

        AstTreeRuleReturnScope<CommonTree,CommonTree> callParameters8 = default(AstTreeRuleReturnScope<CommonTree,CommonTree>);


        CommonTree HEADER1_tree=null;
        CommonTree ID2_tree=null;
        CommonTree USER_FLAGS9_tree=null;
        CommonTree DOCSTRING10_tree=null;
        CommonTree HEADER4_tree=null;
        CommonTree NONE5_tree=null;
        CommonTree ID6_tree=null;
        CommonTree USER_FLAGS10_tree=null;
        CommonTree DOCSTRING11_tree=null;

        try 
    	{
            // src/typewalker/PapyrusTypeWalker.g:86:18: ( ^( HEADER type ID USER_FLAGS ( callParameters )? ( DOCSTRING )? ) | ^( HEADER NONE ID USER_FLAGS ( callParameters )? ( DOCSTRING )? ) )
            int alt2 = 2;
            try 
            {
                // Chooses between the two header forms by looking three nodes ahead: HEADER, then
                // the Down navigation token, then the first child. A first child of NONE selects
                // the untyped form (alt 2); BASETYPE or ID selects the typed form (alt 1). Any
                // other node at any of the three positions throws NoViableAltException, which the
                // outer catch reports.
                int LA2_0 = input.LA(1);

                if ( (LA2_0 == HEADER) )
                {
                    int LA2_1 = input.LA(2);

                    // In a tree node stream, Down marks entry into a node's children, so a HEADER
                    // with no children fails here.
                    if ( (LA2_1 == TokenTypes.Down) )
                    {
                        int LA2_3 = input.LA(3);

                        if ( (LA2_3 == NONE) )
                        {
                            alt2 = 2;
                        }
                        else if ( (LA2_3 == BASETYPE || LA2_3 == ID) )
                        {
                            alt2 = 1;
                        }
                        else 
                        {
                            NoViableAltException nvae_d2s3 =
                                new NoViableAltException("", 13, 2, input, 3);

                            throw nvae_d2s3;
                        }
                    }
                    else 
                    {
                        NoViableAltException nvae_d2s1 =
                            new NoViableAltException("", 13, 1, input, 2);

                        throw nvae_d2s1;
                    }
                }
                else 
                {
                    NoViableAltException nvae_d2s0 =
                        new NoViableAltException("", 13, 0, input, 1);

                    throw nvae_d2s0;
                }
            }
            finally 
            {
            	// trace stuff
            }
            switch (alt2) 
            {
                case 1 :
                    // src/typewalker/PapyrusTypeWalker.g:86:20: ^( HEADER type ID USER_FLAGS ( callParameters )? ( DOCSTRING )? )
                    {
                    	// root_0 collects the rebuilt output tree, and root_1 becomes the rebuilt
                    	// HEADER subtree once BecomeRoot makes the duplicated HEADER node its
                    	// root.
                    	root_0 = (CommonTree)adaptor.Nil();

                    	{
                    	CommonTree _save_last_1 = (CommonTree)input.LT(1);
                    	CommonTree root_1 = (CommonTree)adaptor.Nil();
                    	_last = (CommonTree)input.LT(1);
                    	HEADER1 = (CommonTree)Match(input,HEADER,Follow._HEADER_in_functionHeader338); 
                    	HEADER1_tree = (CommonTree)adaptor.DupNode(HEADER1);


                    	root_1 = (CommonTree)adaptor.BecomeRoot(HEADER1_tree, root_1);



                    	// Enters the HEADER's children. The matching Up at the end of this
                    	// alternative leaves them, so the children between the two must appear in
                    	// exactly this order: type, ID, USER_FLAGS, then the optional parameters
                    	// and docstring.
                    	Match(input, TokenTypes.Down, null); 
                    	_last = (CommonTree)input.LT(1);
                    	PushFollow(Follow._type_in_functionHeader340);
                    	// The type rule's result supplies pType, which is passed to
                    	// CheckTypeAndValue once the whole subtree has been matched.
                    	type3 = type();
                    	PopFollow();

                    	adaptor.AddChild(root_1, type3.Tree);
                    	_last = (CommonTree)input.LT(1);
                    	ID2 = (CommonTree)Match(input,ID,Follow._ID_in_functionHeader344); 
                    	ID2_tree = (CommonTree)adaptor.DupNode(ID2);


                    	adaptor.AddChild(root_1, ID2_tree);

                    	_last = (CommonTree)input.LT(1);
                    	USER_FLAGS9 = (CommonTree)Match(input,USER_FLAGS,Follow._USER_FLAGS_in_functionHeader346); 
                    	USER_FLAGS9_tree = (CommonTree)adaptor.DupNode(USER_FLAGS9);


                    	adaptor.AddChild(root_1, USER_FLAGS9_tree);


                    	// src/typewalker/PapyrusTypeWalker.g:87:24: ( callParameters )?
                    	int alt1 = 2;
                    	try 
                    	{
                    	    // The parameter list is optional. It is entered only when the next
                    	    // node is PARAM, so callParameters is never reached here with zero
                    	    // parameters.
                    	    int LA1_0 = input.LA(1);

                    	    if ( (LA1_0 == PARAM) )
                    	    {
                    	        alt1 = 1;
                    	    }
                    	}
                    	finally 
                    	{
                    		// trace stuff
                    	}
                    	switch (alt1) 
                    	{
                    	    case 1 :
                    	        // src/typewalker/PapyrusTypeWalker.g:0:0: callParameters
                    	        {
                    	        	_last = (CommonTree)input.LT(1);
                    	        	PushFollow(Follow._callParameters_in_functionHeader348);
                    	        	callParameters7 = callParameters();
                    	        	PopFollow();

                    	        	adaptor.AddChild(root_1, callParameters7.Tree);

                    	        }
                    	        break;

                    	}

                    	// src/typewalker/PapyrusTypeWalker.g:88:24: ( DOCSTRING )?
                    	int alt3 = 2;
                    	try 
                    	{
                    	    // The docstring is optional and, when present, must follow the
                    	    // parameters; a DOCSTRING ahead of a PARAM would not match this order.
                    	    int LA3_0 = input.LA(1);

                    	    if ( (LA3_0 == DOCSTRING) )
                    	    {
                    	        alt3 = 1;
                    	    }
                    	}
                    	finally 
                    	{
                    		// trace stuff
                    	}
                    	switch (alt3) 
                    	{
                    	    case 1 :
                    	        // src/typewalker/PapyrusTypeWalker.g:0:0: DOCSTRING
                    	        {
                    	        	_last = (CommonTree)input.LT(1);
                    	        	DOCSTRING10 = (CommonTree)Match(input,DOCSTRING,Follow._DOCSTRING_in_functionHeader351); 
                    	        	DOCSTRING10_tree = (CommonTree)adaptor.DupNode(DOCSTRING10);


                    	        	adaptor.AddChild(root_1, DOCSTRING10_tree);

                    	        }
                    	        break;

                    	}


                    	// Leaves the HEADER's children and attaches the finished subtree to the
                    	// rule's output root.
                    	Match(input, TokenTypes.Up, null); adaptor.AddChild(root_0, root_1);

                    	// The function name is built from the ID node's text, and the header scope
                    	// keeps the token itself for the default-state bookkeeping below.
                    	retval.FuncName =  new ScriptFunctionName(ID2.Text);
                    	
                    	functionHeader_stack.Peek().IDToken = ID2.Token;
                    	
                    	// Only the typed form runs this check. It passes the declared type (or
                    	// null when no type result exists) with a null value, and uses the name
                    	// token as the position of any error. The NONE form below makes no such
                    	// call.
                    	CheckTypeAndValue(type3 != null ? type3.pType : null, null, ID2.Token);
                    	}



                    }
                    break;
                case 2 :
                    // src/typewalker/PapyrusTypeWalker.g:90:20: ^( HEADER NONE ID USER_FLAGS ( callParameters )? ( DOCSTRING )? )
                    {
                    	root_0 = (CommonTree)adaptor.Nil();

                    	{
                    	CommonTree _save_last_1 = (CommonTree)input.LT(1);
                    	CommonTree root_1 = (CommonTree)adaptor.Nil();
                    	_last = (CommonTree)input.LT(1);
                    	HEADER4 = (CommonTree)Match(input,HEADER,Follow._HEADER_in_functionHeader365); 
                    	HEADER4_tree = (CommonTree)adaptor.DupNode(HEADER4);


                    	root_1 = (CommonTree)adaptor.BecomeRoot(HEADER4_tree, root_1);



                    	Match(input, TokenTypes.Down, null); 
                    	_last = (CommonTree)input.LT(1);
                    	// In this form the return type slot must hold the NONE node, and the rest
                    	// of the subtree is matched the same way as in the typed form.
                    	NONE5 = (CommonTree)Match(input,NONE,Follow._NONE_in_functionHeader367); 
                    	NONE5_tree = (CommonTree)adaptor.DupNode(NONE5);


                    	adaptor.AddChild(root_1, NONE5_tree);

                    	_last = (CommonTree)input.LT(1);
                    	ID6 = (CommonTree)Match(input,ID,Follow._ID_in_functionHeader369); 
                    	ID6_tree = (CommonTree)adaptor.DupNode(ID6);


                    	adaptor.AddChild(root_1, ID6_tree);

                    	_last = (CommonTree)input.LT(1);
                    	USER_FLAGS10 = (CommonTree)Match(input,USER_FLAGS,Follow._USER_FLAGS_in_functionHeader371); 
                    	USER_FLAGS10_tree = (CommonTree)adaptor.DupNode(USER_FLAGS10);


                    	adaptor.AddChild(root_1, USER_FLAGS10_tree);


                    	// src/typewalker/PapyrusTypeWalker.g:91:24: ( callParameters )?
                    	int alt4 = 2;
                    	try 
                    	{
                    	    // Same optional parameter list as in the typed form, entered only on a
                    	    // PARAM node.
                    	    int LA4_0 = input.LA(1);

                    	    if ( (LA4_0 == PARAM) )
                    	    {
                    	        alt4 = 1;
                    	    }
                    	}
                    	finally 
                    	{
                    		// trace stuff
                    	}
                    	switch (alt4) 
                    	{
                    	    case 1 :
                    	        // src/typewalker/PapyrusTypeWalker.g:0:0: callParameters
                    	        {
                    	        	_last = (CommonTree)input.LT(1);
                    	        	PushFollow(Follow._callParameters_in_functionHeader373);
                    	        	callParameters8 = callParameters();
                    	        	PopFollow();

                    	        	adaptor.AddChild(root_1, callParameters8.Tree);

                    	        }
                    	        break;

                    	}

                    	// src/typewalker/PapyrusTypeWalker.g:92:24: ( DOCSTRING )?
                    	int alt5 = 2;
                    	try 
                    	{
                    	    // Same optional trailing docstring as in the typed form.
                    	    int LA5_0 = input.LA(1);

                    	    if ( (LA5_0 == DOCSTRING) )
                    	    {
                    	        alt5 = 1;
                    	    }
                    	}
                    	finally 
                    	{
                    		// trace stuff
                    	}
                    	switch (alt5) 
                    	{
                    	    case 1 :
                    	        // src/typewalker/PapyrusTypeWalker.g:0:0: DOCSTRING
                    	        {
                    	        	_last = (CommonTree)input.LT(1);
                    	        	DOCSTRING11 = (CommonTree)Match(input,DOCSTRING,Follow._DOCSTRING_in_functionHeader376); 
                    	        	DOCSTRING11_tree = (CommonTree)adaptor.DupNode(DOCSTRING11);


                    	        	adaptor.AddChild(root_1, DOCSTRING11_tree);

                    	        }
                    	        break;

                    	}


                    	Match(input, TokenTypes.Up, null); adaptor.AddChild(root_0, root_1);

                    	// Like the typed form, this records the name and its token, but it skips
                    	// the type check because there is no declared type to validate.
                    	retval.FuncName =  new ScriptFunctionName(ID6.Text);
                    	
                    	functionHeader_stack.Peek().IDToken = ID6.Token;
                    	}



                    }
                    break;

            }
            // This lookup runs only if both alternatives matched without an exception; after a
            // recognition error, control jumps to the catch and pfunctionType is left as it was.
            retval.Tree = (CommonTree)adaptor.RulePostProcessing(root_0);

              		// Reads the function scope on top of function_stack, so this rule must run
              		// while that stack holds an entry. When that scope's propertyName is the empty
              		// string, the signature is found by state name and function name.
              		if (function_stack.Peek().propertyName == "") 
              		{
            			// The lookup writes straight into the enclosing scope's pfunctionType
            			// through the out argument, which is how later rules reach the signature.
            			pObjType.TryGetFunction(function_stack.Peek().stateName, retval.FuncName, out function_stack.Peek().pfunctionType);

              			// Only functions whose state name equals ScriptObjectStateName.EmptyC are
              			// added, keyed by function name, with the name token saved earlier in the
              			// header scope as the value.
              			if (function_stack.Peek().stateName == ScriptObjectStateName.EmptyC && function_stack.Peek().propertyName == "") 
              			  EmptyStateFunctionIDTokens.Add(retval.FuncName, functionHeader_stack.Peek().IDToken);
              		}
              		else
              		{
            			// When propertyName is set, the signature comes from that property rather
            			// than from a function lookup. The header's name picks which accessor is
            			// used.
            			ScriptPropertyType lPropery;
            			pObjType.TryGetProperty(function_stack.Peek().propertyName, out lPropery);
            			
            			// A name equal to PropertyGetC takes the property's get function, and a
            			// name equal to PropertySetC takes its set function. Any other name leaves
            			// pfunctionType unchanged.
            			if (retval.FuncName == ScriptFunctionName.PropertyGetC)
              				function_stack.Peek().pfunctionType = lPropery.pGetFunction;
              			else if (retval.FuncName == ScriptFunctionName.PropertySetC)
              				function_stack.Peek().pfunctionType = lPropery.pSetFunction;
              		}
        }
        catch (RecognitionException e) 
    	{
    		// Reports the error and resynchronises the node stream. The partly filled retval is
    		// still returned, and FuncName may be unset.
    		ReportError(e);
    		Recover(input,e);
        }
        finally 
    	{
            // action start
            functionHeader_stack.Pop();
            // action end
        }
        return retval;
    }

	/// <summary>
	/// Matches one modifier node that must be GLOBAL or NATIVE, copies it into the output tree, and
	/// records nothing else.
	/// </summary>
	[GrammarRule("functionModifier")]
	private AstTreeRuleReturnScope<CommonTree, CommonTree> functionModifier ()
	{
	    AstTreeRuleReturnScope<CommonTree,CommonTree> retval = new AstTreeRuleReturnScope<CommonTree,CommonTree>();
	    retval.Start = (CommonTree)input.LT(1);

	    CommonTree root_0 = null;
	    CommonTree _last = null;

	    CommonTree set12=null;

	    CommonTree set12_tree=null;

	    try 
		{
	        // src/typewalker/PapyrusTypeWalker.g:99:6: ( GLOBAL | NATIVE )
	        // src/typewalker/PapyrusTypeWalker.g:
	        {
	        	root_0 = (CommonTree)adaptor.Nil();

	        	_last = (CommonTree)input.LT(1);
	        	set12 = (CommonTree)input.LT(1);
	        	// A single lookahead test stands in for the two-token set; any other node type
	        	// raises MismatchedSetException, which the catch below reports and recovers from.
	        	if ( input.LA(1) == GLOBAL || input.LA(1) == NATIVE ) 
	        	{
	        	    // Consumes the matched node before duplicating it, because set12 already holds
	        	    // a reference to it from LT(1).
	        	    input.Consume();
	        	    set12_tree = (CommonTree)adaptor.DupNode(set12);
	        	    adaptor.AddChild(root_0, set12_tree);
	        	    // Clearing errorRecovery after a successful match ends ANTLR's recovery mode,
	        	    // so later syntax errors are reported again rather than suppressed.
	        	    state.errorRecovery = false;
	        	}
	        	else 
		        {
		            MismatchedSetException mse = new MismatchedSetException(null,input);
		            throw mse;
		        }




	        }

	        retval.Tree = (CommonTree)adaptor.RulePostProcessing(root_0);
	    }

	    catch (RecognitionException e) 
		{
			ReportError(e);
			Recover(input,e);
	    }
	    finally 
		{
	    }
	    return retval;
	}


    // $ANTLR start "eventFunc"
    // src/typewalker/PapyrusTypeWalker.g:110:1: eventFunc[ScriptObjectStateName aStateName] : ( ^( EVENT eventHeader ( codeBlock[eventFunc_stack.Peek().pfunctionType, eventFunc_stack.Peek().pfunctionType.FunctionScope] )? ) | ^( REMOTEEVENT eventHeader ( codeBlock[eventFunc_stack.Peek().pfunctionType, eventFunc_stack.Peek().pfunctionType.FunctionScope] )? ) );
    [GrammarRule("eventFunc")]
    private AstTreeRuleReturnScope<CommonTree,CommonTree> eventFunc (ScriptObjectStateName aStateName)
    {
    	// Pushes a fresh event scope that eventHeader fills and the body and checks below read;
    	// the finally block pops it on every path.
    	eventFunc_stack.Push(new eventFunc_scope(this));
        AstTreeRuleReturnScope<CommonTree,CommonTree> retval = new AstTreeRuleReturnScope<CommonTree,CommonTree>();
        retval.Start = (CommonTree)input.LT(1);

        CommonTree root_0 = null;
        CommonTree _last = null;

        CommonTree EVENT13 = null;
        CommonTree REMOTEEVENT16 = null;
        AstTreeRuleReturnScope<CommonTree,CommonTree> eventHeader14 = default(AstTreeRuleReturnScope<CommonTree,CommonTree>);

        AstTreeRuleReturnScope<CommonTree,CommonTree> codeBlock15 = default(AstTreeRuleReturnScope<CommonTree,CommonTree>);

        AstTreeRuleReturnScope<CommonTree,CommonTree> eventHeader17 = default(AstTreeRuleReturnScope<CommonTree,CommonTree>);

        AstTreeRuleReturnScope<CommonTree,CommonTree> codeBlock18 = default(AstTreeRuleReturnScope<CommonTree,CommonTree>);


        CommonTree EVENT13_tree=null;
        CommonTree REMOTEEVENT16_tree=null;

        // Resets the scope before matching. remoteEvent becomes true only after a REMOTEEVENT
        // subtree is fully matched, and the state name passed in is what eventHeader uses for its
        // lookup.
        eventFunc_stack.Peek().remoteEvent = false;
        eventFunc_stack.Peek().stateName = aStateName;
        // A placeholder name that eventHeader replaces with the ID text once the header has
        // matched.
        eventFunc_stack.Peek().eventName = new ScriptFunctionName("");
        try 
    	{
            // src/typewalker/PapyrusTypeWalker.g:115:4: ( ^( EVENT eventHeader ( codeBlock[eventFunc_stack.Peek().pfunctionType, eventFunc_stack.Peek().pfunctionType.FunctionScope] )? ) | ^( REMOTEEVENT eventHeader ( codeBlock[eventFunc_stack.Peek().pfunctionType, eventFunc_stack.Peek().pfunctionType.FunctionScope] )? ) )
            int alt7 = 2;
            try 
            {
                // One node of lookahead is enough here: EVENT selects alt 1, REMOTEEVENT selects
                // alt 2, and anything else throws NoViableAltException.
                int LA7_0 = input.LA(1);

                if ( (LA7_0 == EVENT) )
                {
                    alt7 = 1;
                }
                else if ( (LA7_0 == REMOTEEVENT) )
                {
                    alt7 = 2;
                }
                else 
                {
                    NoViableAltException nvae_d7s0 =
                        new NoViableAltException("", 16, 0, input, 1);

                    throw nvae_d7s0;
                }
            }
            finally 
            {
            	// trace stuff
            }
            switch (alt7) 
            {
                case 1 :
                    // src/typewalker/PapyrusTypeWalker.g:115:6: ^( EVENT eventHeader ( codeBlock[eventFunc_stack.Peek().pfunctionType, eventFunc_stack.Peek().pfunctionType.FunctionScope] )? )
                    {
                    	root_0 = (CommonTree)adaptor.Nil();

                    	{
                    	CommonTree _save_last_1 = (CommonTree)input.LT(1);
                    	CommonTree root_1 = (CommonTree)adaptor.Nil();
                    	_last = (CommonTree)input.LT(1);
                    	EVENT13 = (CommonTree)Match(input,EVENT,Follow._EVENT_in_eventFunc430); 
                    	EVENT13_tree = (CommonTree)adaptor.DupNode(EVENT13);


                    	root_1 = (CommonTree)adaptor.BecomeRoot(EVENT13_tree, root_1);



                    	Match(input, TokenTypes.Down, null); 
                    	_last = (CommonTree)input.LT(1);
                    	// The header must be matched before the body. eventHeader sets
                    	// pfunctionType on this scope, and the codeBlock call below reads that
                    	// value and its FunctionScope as arguments.
                    	PushFollow(Follow._eventHeader_in_eventFunc432);
                    	eventHeader14 = eventHeader();
                    	PopFollow();

                    	adaptor.AddChild(root_1, eventHeader14.Tree);


                    	// src/typewalker/PapyrusTypeWalker.g:118:8: ( codeBlock[eventFunc_stack.Peek().pfunctionType, eventFunc_stack.Peek().pfunctionType.FunctionScope] )?
                    	int alt6 = 2;
                    	try 
                    	{
                    	    // The body is optional and entered only on a BLOCK node, so an event
                    	    // with no body skips straight to Up.
                    	    int LA6_0 = input.LA(1);

                    	    if ( (LA6_0 == BLOCK) )
                    	    {
                    	        alt6 = 1;
                    	    }
                    	}
                    	finally 
                    	{
                    		// trace stuff
                    	}
                    	switch (alt6) 
                    	{
                    	    case 1 :
                    	        // src/typewalker/PapyrusTypeWalker.g:0:0: codeBlock[eventFunc_stack.Peek().pfunctionType, eventFunc_stack.Peek().pfunctionType.FunctionScope]
                    	        {
                    	        	_last = (CommonTree)input.LT(1);
                    	        	PushFollow(Follow._codeBlock_in_eventFunc434);
                    	        	// The body is walked against the event's signature and that
                    	        	// signature's FunctionScope, both taken from the current event
                    	        	// scope.
                    	        	codeBlock15 = codeBlock(eventFunc_stack.Peek().pfunctionType, eventFunc_stack.Peek().pfunctionType.FunctionScope);
                    	        	PopFollow();

                    	        	adaptor.AddChild(root_1, codeBlock15.Tree);

                    	        }
                    	        break;

                    	}


                    	Match(input, TokenTypes.Up, null); adaptor.AddChild(root_0, root_1);
                    	}



                    }
                    break;
                case 2 :
                    // src/typewalker/PapyrusTypeWalker.g:120:6: ^( REMOTEEVENT eventHeader ( codeBlock[eventFunc_stack.Peek().pfunctionType, eventFunc_stack.Peek().pfunctionType.FunctionScope] )? )
                    {
                    	root_0 = (CommonTree)adaptor.Nil();

                    	{
                    	CommonTree _save_last_1 = (CommonTree)input.LT(1);
                    	CommonTree root_1 = (CommonTree)adaptor.Nil();
                    	_last = (CommonTree)input.LT(1);
                    	REMOTEEVENT16 = (CommonTree)Match(input,REMOTEEVENT,Follow._REMOTEEVENT_in_eventFunc444); 
                    	REMOTEEVENT16_tree = (CommonTree)adaptor.DupNode(REMOTEEVENT16);


                    	root_1 = (CommonTree)adaptor.BecomeRoot(REMOTEEVENT16_tree, root_1);



                    	Match(input, TokenTypes.Down, null); 
                    	_last = (CommonTree)input.LT(1);
                    	// Same header matching as the EVENT form; this sets the name and signature
                    	// on the scope before the optional body reads them.
                    	PushFollow(Follow._eventHeader_in_eventFunc446);
                    	eventHeader17 = eventHeader();
                    	PopFollow();

                    	adaptor.AddChild(root_1, eventHeader17.Tree);

                    	// src/typewalker/PapyrusTypeWalker.g:122:8: ( codeBlock[eventFunc_stack.Peek().pfunctionType, eventFunc_stack.Peek().pfunctionType.FunctionScope] )?
                    	int alt8 = 2;
                    	try 
                    	{
                    	    int LA8_0 = input.LA(1);

                    	    if ( (LA8_0 == BLOCK) )
                    	    {
                    	        alt8 = 1;
                    	    }
                    	}
                    	finally 
                    	{
                    		// trace stuff
                    	}
                    	switch (alt8) 
                    	{
                    	    case 1 :
                    	        // src/typewalker/PapyrusTypeWalker.g:0:0: codeBlock[eventFunc_stack.Peek().pfunctionType, eventFunc_stack.Peek().pfunctionType.FunctionScope]
                    	        {
                    	        	_last = (CommonTree)input.LT(1);
                    	        	PushFollow(Follow._codeBlock_in_eventFunc448);
                    	        	// Same body walk as the EVENT form, using the signature that
                    	        	// eventHeader looked up.
                    	        	codeBlock18 = codeBlock(eventFunc_stack.Peek().pfunctionType, eventFunc_stack.Peek().pfunctionType.FunctionScope);
                    	        	PopFollow();

                    	        	adaptor.AddChild(root_1, codeBlock18.Tree);

                    	        }
                    	        break;

                    	}


                    	Match(input, TokenTypes.Up, null); adaptor.AddChild(root_0, root_1);

                    	// Set only after the whole REMOTEEVENT subtree has matched, so the choice
                    	// of check below follows the form that actually matched.
                    	eventFunc_stack.Peek().remoteEvent = true;
                    	}



                    }
                    break;

            }
            retval.Tree = (CommonTree)adaptor.RulePostProcessing(root_0);

            		// Runs after the tree is rebuilt. Remote events go to CheckRemoteEvent and
            		// plain events to CheckFunction. Each receives the looked-up signature and the
            		// token of the EVENT or REMOTEEVENT node as its position.
            		if (eventFunc_stack.Peek().remoteEvent) 
            		  CheckRemoteEvent(eventFunc_stack.Peek().pfunctionType, retval.Start.Token);
            		else
            		  CheckFunction(eventFunc_stack.Peek().pfunctionType, retval.Start.Token);
            		  
            		// Emptying pUnusedTempVarsByType after each event keeps entries from this body
            		// out of the next event walked. It is skipped if a recognition error jumps to
            		// the catch.
            		pUnusedTempVarsByType.Clear();
        }
        catch (RecognitionException e) 
    	{
    		ReportError(e);
    		Recover(input,e);
        }
        finally 
    	{
            // action start
            eventFunc_stack.Pop();
            // action end
        }
        return retval;
    }

    // $ANTLR start "eventHeader"
    // src/typewalker/PapyrusTypeWalker.g:131:1: eventHeader : ^( HEADER NONE ID USER_FLAGS ( callParameters )? ( DOCSTRING )? ) ;
    [GrammarRule("eventHeader")]
    private AstTreeRuleReturnScope<CommonTree,CommonTree> eventHeader ()
    {
        // This rule runs only inside eventFunc, because its action reads and writes the scope on
        // top of eventFunc_stack.
        AstTreeRuleReturnScope<CommonTree,CommonTree> retval = new AstTreeRuleReturnScope<CommonTree,CommonTree>();
        retval.Start = (CommonTree)input.LT(1);

        CommonTree root_0 = null;
        CommonTree _last = null;

        CommonTree HEADER19 = null;
        CommonTree NONE20 = null;
        CommonTree ID21 = null;
        CommonTree USER_FLAGS22 = null;
        CommonTree DOCSTRING24 = null;
        AstTreeRuleReturnScope<CommonTree,CommonTree> callParameters23 = default(AstTreeRuleReturnScope<CommonTree,CommonTree>);


        CommonTree HEADER19_tree=null;
        CommonTree NONE20_tree=null;
        CommonTree ID21_tree=null;
        CommonTree USER_FLAGS22_tree=null;
        CommonTree DOCSTRING24_tree=null;

        try 
    	{
            // src/typewalker/PapyrusTypeWalker.g:132:4: ( ^( HEADER NONE ID USER_FLAGS ( callParameters )? ( DOCSTRING )? ) )
            // src/typewalker/PapyrusTypeWalker.g:132:6: ^( HEADER NONE ID USER_FLAGS ( callParameters )? ( DOCSTRING )? )
            {
            	root_0 = (CommonTree)adaptor.Nil();

            	{
            	CommonTree _save_last_1 = (CommonTree)input.LT(1);
            	CommonTree root_1 = (CommonTree)adaptor.Nil();
            	_last = (CommonTree)input.LT(1);
            	HEADER19 = (CommonTree)Match(input,HEADER,Follow._HEADER_in_eventHeader466); 
            	HEADER19_tree = (CommonTree)adaptor.DupNode(HEADER19);


            	root_1 = (CommonTree)adaptor.BecomeRoot(HEADER19_tree, root_1);



            	// Events always carry NONE in the return type slot, so a typed event header fails
            	// to match here and is reported through the catch.
            	Match(input, TokenTypes.Down, null); 
            	_last = (CommonTree)input.LT(1);
            	NONE20 = (CommonTree)Match(input,NONE,Follow._NONE_in_eventHeader468); 
            	NONE20_tree = (CommonTree)adaptor.DupNode(NONE20);


            	adaptor.AddChild(root_1, NONE20_tree);

            	_last = (CommonTree)input.LT(1);
            	ID21 = (CommonTree)Match(input,ID,Follow._ID_in_eventHeader470); 
            	ID21_tree = (CommonTree)adaptor.DupNode(ID21);


            	adaptor.AddChild(root_1, ID21_tree);

            	_last = (CommonTree)input.LT(1);
            	USER_FLAGS22 = (CommonTree)Match(input,USER_FLAGS,Follow._USER_FLAGS_in_eventHeader472); 
            	USER_FLAGS22_tree = (CommonTree)adaptor.DupNode(USER_FLAGS22);


            	adaptor.AddChild(root_1, USER_FLAGS22_tree);


            	// src/typewalker/PapyrusTypeWalker.g:134:6: ( callParameters )?
            	int alt8 = 2;
            	try 
            	{
            	    // Optional parameter list, entered only on a PARAM node, just as in
            	    // functionHeader.
            	    int LA8_0 = input.LA(1);

            	    if ( (LA8_0 == PARAM) )
            	    {
            	        alt8 = 1;
            	    }
            	}
            	finally 
            	{
            		// trace stuff
            	}
            	switch (alt8) 
            	{
            	    case 1 :
            	        // src/typewalker/PapyrusTypeWalker.g:0:0: callParameters
            	        {
            	        	_last = (CommonTree)input.LT(1);
            	        	PushFollow(Follow._callParameters_in_eventHeader474);
            	        	callParameters23 = callParameters();
            	        	PopFollow();

            	        	adaptor.AddChild(root_1, callParameters23.Tree);

            	        }
            	        break;

            	}

            	// src/typewalker/PapyrusTypeWalker.g:135:6: ( DOCSTRING )?
            	int alt9 = 2;
            	try 
            	{
            	    // Optional docstring after the parameters.
            	    int LA9_0 = input.LA(1);

            	    if ( (LA9_0 == DOCSTRING) )
            	    {
            	        alt9 = 1;
            	    }
            	}
            	finally 
            	{
            		// trace stuff
            	}
            	switch (alt9) 
            	{
            	    case 1 :
            	        // src/typewalker/PapyrusTypeWalker.g:0:0: DOCSTRING
            	        {
            	        	_last = (CommonTree)input.LT(1);
            	        	DOCSTRING24 = (CommonTree)Match(input,DOCSTRING,Follow._DOCSTRING_in_eventHeader477); 
            	        	DOCSTRING24_tree = (CommonTree)adaptor.DupNode(DOCSTRING24);


            	        	adaptor.AddChild(root_1, DOCSTRING24_tree);

            	        }
            	        break;

            	}


            	Match(input, TokenTypes.Up, null); adaptor.AddChild(root_0, root_1);

            	// Replaces the placeholder event name with the ID text, then looks up the
            	// signature for the state name that eventFunc stored. The result is written
            	// directly into the scope's pfunctionType.
            	eventFunc_stack.Peek().eventName = new ScriptFunctionName(ID21.Text); 
            	pObjType.TryGetFunction(eventFunc_stack.Peek().stateName, eventFunc_stack.Peek().eventName, out eventFunc_stack.Peek().pfunctionType);
            	}



            }

            retval.Tree = (CommonTree)adaptor.RulePostProcessing(root_0);
        }
        catch (RecognitionException e) 
    	{
    		ReportError(e);
    		Recover(input,e);
        }
        finally 
    	{
        }
        return retval;
    }

    // $ANTLR start "callParameters"
    // src/typewalker/PapyrusTypeWalker.g:146:1: callParameters : ( callParameter )+ ;
    [GrammarRule("callParameters")]
    private AstTreeRuleReturnScope<CommonTree,CommonTree> callParameters ()
    {
        // Matches a run of one or more PARAM subtrees, delegating each one to callParameter and
        // collecting their trees as siblings under a nil root.
        AstTreeRuleReturnScope<CommonTree,CommonTree> retval = new AstTreeRuleReturnScope<CommonTree,CommonTree>();
        retval.Start = (CommonTree)input.LT(1);

        CommonTree root_0 = null;
        CommonTree _last = null;

        AstTreeRuleReturnScope<CommonTree,CommonTree> callParameter25 = default(AstTreeRuleReturnScope<CommonTree,CommonTree>);


        try 
    	{
            // src/typewalker/PapyrusTypeWalker.g:147:4: ( ( callParameter )+ )
            // src/typewalker/PapyrusTypeWalker.g:147:6: ( callParameter )+
            {
            	root_0 = (CommonTree)adaptor.Nil();

            	// src/typewalker/PapyrusTypeWalker.g:147:6: ( callParameter )+
            	int cnt10 = 0;
            	// cnt10 counts the parameters matched so far. For example, with two PARAM nodes
            	// the loop matches twice; on the third pass the lookahead is not PARAM and cnt10
            	// is 2, so the loop breaks.
            	try 
            	{
            	    while ( true )
            	    {
            	        int alt10 = 2;
            	        try 
            	        {
            	            int LA10_0 = input.LA(1);

            	            if ( (LA10_0 == PARAM) )
            	            {
            	                alt10 = 1;
            	            }


            	        }
            	        finally 
            	        {
            	        	// trace stuff
            	        }
            	        if ( alt10 == 1 )
            		    {
            			    // src/typewalker/PapyrusTypeWalker.g:0:0: callParameter
            			    _last = (CommonTree)input.LT(1);
            			    PushFollow(Follow._callParameter_in_callParameters497);
            			    callParameter25 = callParameter();
            			    PopFollow();

            			    adaptor.AddChild(root_0, callParameter25.Tree);
            		    }
            		    else
            		    {
            			    // With zero PARAM nodes the first pass finds cnt10 at 0 and throws
            			    // EarlyExitException, which the outer catch reports. The callers in
            			    // this class only enter this rule when the next node is PARAM.
            			    if ( cnt10 >= 1 ) break;
            		            EarlyExitException eee =
            		                new EarlyExitException(19, input);
            		            throw eee;
            	        }
            	        cnt10++;
            	    }

            	}
            	finally 
            	{
            		// trace stuff
            	}


            }

            // The nil root holding the parameter trees is flattened by RulePostProcessing, so the
            // caller adds the parameters as children of its HEADER node rather than as one nested
            // node.
            retval.Tree = (CommonTree)adaptor.RulePostProcessing(root_0);
        }
        catch (RecognitionException e) 
    	{
    		ReportError(e);
    		Recover(input,e);
        }
        finally 
    	{
        }
        return retval;
    }

}
}
