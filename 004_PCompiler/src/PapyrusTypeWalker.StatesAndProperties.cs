/*
 * Walks parts of the parsed script tree, matching each subtree node by node and rebuilding a copy
 * of it through the tree adaptor, with semantic checks run along the way. callParameter matches a
 * PARAM node with its type, its name and an optional constant, then passes the type, the
 * constant's token and the name token to CheckTypeAndValue. stateBlock matches a STATE node and
 * hands each function or event child to stateFuncOrEvent, along with a ScriptObjectStateName made
 * from the state's ID text; stateFuncOrEvent then picks function or eventFunc. propertyBlock walks
 * propertyHeader, which returns the name and checks it, then one or two propertyFunc accessors,
 * then calls CheckPropertyOverride. Finally it rebuilds the PROPERTY subtree so the getter slot
 * comes before the setter slot, adding a PROPFUNC placeholder when only one accessor exists. Each
 * rule reads the shared input stream and adaptor, and propertyBlock keeps its per-call flag on
 * propertyBlock_stack.
 */
namespace  PCompiler 
{
using System.Collections.Generic;
using Array = System.Array;


using System;
using System.Collections;

using Antlr.Runtime;
using IList 		= System.Collections.IList;
using ArrayList 	= System.Collections.ArrayList;
using IDictionary	= System.Collections.IDictionary;
using Hashtable 	= System.Collections.Hashtable;


using Antlr.Runtime.Tree;

using Antlr.Runtime.Misc;


public partial class PapyrusTypeWalker : Antlr.Runtime.Tree.TreeParser
{
    // $ANTLR start "callParameter"
    // PapyrusTypeWalker.g:429:1: callParameter : ^( PARAM t= type ID (value= constant )? ) ;
    [GrammarRule("callParameter")]
    private AstTreeRuleReturnScope<CommonTree, CommonTree> callParameter()
    {
    	// EnterRule and TraceIn are paired with TraceOut and LeaveRule in the finally block below,
    	// so those run even when matching throws.
    	EnterRule("callParameter", 38);
    	TraceIn("callParameter", 38);
    	AstTreeRuleReturnScope<CommonTree, CommonTree> retval = new AstTreeRuleReturnScope<CommonTree, CommonTree>();
    	// Start records the first node of this subtree. Callers that need the matched node rather
    	// than the rebuilt tree read it from here.
    	retval.Start = (CommonTree)input.LT(1);

    	CommonTree root_0 = default(CommonTree);

    	CommonTree _last = default(CommonTree);


    	CommonTree PARAM121 = default(CommonTree);
    	CommonTree ID122 = default(CommonTree);
    	type_return t = default(type_return);

    	constant_return value = default(constant_return);


    	CommonTree PARAM121_tree=default(CommonTree);
    	CommonTree ID122_tree=default(CommonTree);
    	try { DebugEnterRule(GrammarFileName, "callParameter");
    	DebugLocation(429, 3);
    	try 
    	{
    	    // PapyrusTypeWalker.g:430:3: ( ^( PARAM t= type ID (value= constant )? ) )
    	    DebugEnterAlt(1);
    	    // PapyrusTypeWalker.g:431:4: ^( PARAM t= type ID (value= constant )? )
    	    {
    	    // root_0 starts as a nil list root. RulePostProcessing at the end collapses it, so a
    	    // single child becomes the returned tree itself.
    	    root_0 = (CommonTree)adaptor.Nil();

    	    _last = (CommonTree)input.LT(1);
    	    {
    	    CommonTree _save_last_1 = _last;
    	    // root_1 starts nil, and BecomeRoot then makes the duplicated PARAM node the root of
    	    // the rebuilt subtree, with type, name and constant added under it.
    	    CommonTree root_1 = (CommonTree)adaptor.Nil();
    	    	DebugLocation(431, 6);
    	    	_last = (CommonTree)input.LT(1);
    	    	PARAM121=(CommonTree)Match(input,PARAM,Follow._PARAM_in_callParameter511); 
    	    		// DupNode builds a separate node for the output tree from the matched PARAM
    	    		// node.
    	    		PARAM121_tree = (CommonTree)adaptor.DupNode(PARAM121);


    	    	root_1 = (CommonTree)adaptor.BecomeRoot(PARAM121_tree, root_1);



    	    	// Down and Up bracket the walk into PARAM's children. If the expected navigation
    	    	// node is missing, Match fails and the catch below reports the error and recovers.
    	    	Match(input, TokenTypes.Down, null); 
    	    	DebugLocation(431, 17);
    	    	_last = (CommonTree)input.LT(1);
    	    	// PushFollow and PopFollow wrap each sub-rule call, so that error recovery knows
    	    	// which nodes may legally follow at this point.
    	    	PushFollow(Follow._type_in_callParameter513);
    	    	t=type();
    	    	PopFollow();

    	    	adaptor.AddChild(root_1, t.Tree);
    	    	DebugLocation(431, 24);
    	    	_last = (CommonTree)input.LT(1);
    	    	ID122=(CommonTree)Match(input,ID,Follow._ID_in_callParameter517); 
    	    		ID122_tree = (CommonTree)adaptor.DupNode(ID122);


    	    	adaptor.AddChild(root_1, ID122_tree);

    	    	DebugLocation(431, 27); // PapyrusTypeWalker.g:431:27: (value= constant )?
    	    	// alt22 starts at 2, which means the optional constant is skipped. It becomes 1
    	    	// only when the next node is one of the token types a constant may start with,
    	    	// including BOOL and STRING. For example, a PARAM holding just a type and an ID
    	    	// sees Up next, so alt22 stays 2 and value remains null.
    	    	int alt22 = 2;
    	    	try { DebugEnterSubRule(22);
    	    	try { DebugEnterDecision(22, false);
    	    	int LA22_0 = input.LA(1);

    	    	if ( (LA22_0 == BOOL || LA22_0 == FLOAT || LA22_0 == INTEGER || LA22_0 == NONE || LA22_0 == STRING) )
    	    	{
    	    	    alt22 = 1;
    	    	}
    	    	} finally { DebugExitDecision(22); }
    	    	switch (alt22) 
    	    	{
    	    	    case 1 :
    	    	        DebugEnterAlt(1);
    	    	        // PapyrusTypeWalker.g:0:0: value= constant
    	    	        {
    	    	        	DebugLocation(431, 34);
    	    	        	_last = (CommonTree)input.LT(1);
    	    	        	PushFollow(Follow._constant_in_callParameter519);
    	    	        	value=constant();
    	    	        	PopFollow();

    	    	        	adaptor.AddChild(root_1, value.Tree);

    	    	        }
    	    	        break;

    	    	}
    	    	} finally { DebugExitSubRule(22); }

    	    	Match(input, TokenTypes.Up, null);
    	    	adaptor.AddChild(root_0, root_1);
    	    }

    	    	// The check runs after Up, once the whole parameter subtree has matched. The
    	    	// constant's token is taken from value.Start, so a parameter with no default
    	    	// passes a null token. A null type result passes a null pType.
    	    	CheckTypeAndValue(t!=null ? t.pType : null, (value!=null ? ((CommonTree)value.Start) : default(CommonTree))!=null ? (value!=null ? ((CommonTree)value.Start) : default(CommonTree)).Token : default(IToken), ID122.Token);
    	    }

    		// This assignment is reached only on success. When a RecognitionException is caught,
    		// retval keeps its initial Tree.
    		retval.Tree = (CommonTree)adaptor.RulePostProcessing(root_0);
    	}
    	catch (RecognitionException e)
    	{

    			// The error is reported first, then Recover resynchronizes the input, so the walk
    			// continues with the following nodes instead of stopping.
    			ReportError(e);
    			Recover(input,e);
    	}
    	finally
    	{
    		TraceOut("callParameter", 38);
    		LeaveRule("callParameter", 38);
        }
        DebugLocation(438, 2);
        } finally { DebugExitRule(GrammarFileName, "callParameter"); }
        return retval;

    }
    // $ANTLR end "callParameter"



    // $ANTLR start "stateBlock"
    // PapyrusTypeWalker.g:442:1: stateBlock : ^( STATE ID ( AUTO )? ( stateFuncOrEvent[new ScriptObjectStateName($ID.text)] )* ) ;
    [GrammarRule("stateBlock")]
    private AstTreeRuleReturnScope<CommonTree, CommonTree> stateBlock()
    {
    	// Same entry and exit pairing as the other rules. The number is this rule's index and must
    	// match the one passed to TraceOut and LeaveRule.
    	EnterRule("stateBlock", 39);
    	TraceIn("stateBlock", 39);
    	AstTreeRuleReturnScope<CommonTree, CommonTree> retval = new AstTreeRuleReturnScope<CommonTree, CommonTree>();
    	retval.Start = (CommonTree)input.LT(1);

    	CommonTree root_0 = default(CommonTree);

    	CommonTree _last = default(CommonTree);


    	CommonTree STATE123 = default(CommonTree);
    	CommonTree ID124 = default(CommonTree);
    	CommonTree AUTO125 = default(CommonTree);
    	AstTreeRuleReturnScope<CommonTree, CommonTree> stateFuncOrEvent126 = default(AstTreeRuleReturnScope<CommonTree, CommonTree>);

    	CommonTree STATE123_tree=default(CommonTree);
    	CommonTree ID124_tree=default(CommonTree);
    	CommonTree AUTO125_tree=default(CommonTree);
    	try { DebugEnterRule(GrammarFileName, "stateBlock");
    	DebugLocation(442, 3);
    	try 
    	{
    	    // PapyrusTypeWalker.g:443:3: ( ^( STATE ID ( AUTO )? ( stateFuncOrEvent[new ScriptObjectStateName($ID.text)] )* ) )
    	    DebugEnterAlt(1);
    	    // PapyrusTypeWalker.g:444:5: ^( STATE ID ( AUTO )? ( stateFuncOrEvent[new ScriptObjectStateName($ID.text)] )* )
    	    {
    	    root_0 = (CommonTree)adaptor.Nil();

    	    _last = (CommonTree)input.LT(1);
    	    {
    	    CommonTree _save_last_1 = _last;
    	    CommonTree root_1 = (CommonTree)adaptor.Nil();
    	    	DebugLocation(444, 5);
    	    	_last = (CommonTree)input.LT(1);
    	    	// The STATE node must come first. Its duplicate becomes the root, and the state's
    	    	// ID is the first child under it.
    	    	STATE123=(CommonTree)Match(input,STATE,Follow._STATE_in_stateBlock540); 
    	    		STATE123_tree = (CommonTree)adaptor.DupNode(STATE123);


    	    	root_1 = (CommonTree)adaptor.BecomeRoot(STATE123_tree, root_1);



    	    	Match(input, TokenTypes.Down, null); 
    	    	DebugLocation(444, 12);
    	    	_last = (CommonTree)input.LT(1);
    	    	ID124=(CommonTree)Match(input,ID,Follow._ID_in_stateBlock542); 
    	    		ID124_tree = (CommonTree)adaptor.DupNode(ID124);


    	    	adaptor.AddChild(root_1, ID124_tree);

    	    	DebugLocation(444, 15); // PapyrusTypeWalker.g:444:15: ( AUTO )?
    	    	int alt23 = 2;
    	    	try { DebugEnterSubRule(23);
    	    	try { DebugEnterDecision(23, false);
    	    	int LA23_0 = input.LA(1);

    	    	// The optional AUTO child is copied into the output unchanged. This rule does
    	    	// nothing else with it.
    	    	if ( (LA23_0 == AUTO) )
    	    	{
    	    	    alt23 = 1;
    	    	}
    	    	} finally { DebugExitDecision(23); }
    	    	switch (alt23) 
    	    	{
    	    	    case 1 :
    	    	        DebugEnterAlt(1);
    	    	        // PapyrusTypeWalker.g:0:0: AUTO
    	    	        {
    	    	        	DebugLocation(444, 16);
    	    	        	_last = (CommonTree)input.LT(1);
    	    	        	AUTO125=(CommonTree)Match(input,AUTO,Follow._AUTO_in_stateBlock544); 
    	    	        		AUTO125_tree = (CommonTree)adaptor.DupNode(AUTO125);


    	    	        	adaptor.AddChild(root_1, AUTO125_tree);


    	    	        }
    	    	        break;

    	    	}
    	    	} finally { DebugExitSubRule(23); }

    	    	DebugLocation(444, 35); // PapyrusTypeWalker.g:444:35: ( stateFuncOrEvent[new ScriptObjectStateName($ID.text)] )*
    	    	try { DebugEnterSubRule(24);
    	    	// The loop keeps consuming children while the next node is EVENT, FUNCTION or
    	    	// REMOTEEVENT, and any other node (normally Up) ends it. A STATE with only its ID
    	    	// therefore matches with zero functions or events.
    	    	while (true)
    	    	{
    	    	    int alt24 = 2;
    	    	    try { DebugEnterDecision(24, false);
    	    	    int LA24_0 = input.LA(1);

    	    	    if ( (LA24_0 == EVENT || LA24_0 == FUNCTION || LA24_0 == REMOTEEVENT) )
    	    	    {
    	    	        alt24 = 1;
    	    	    }


    	    	    } finally { DebugExitDecision(24); }
    	    	    if ( alt24 != 1 )
    	    	        break;

    	    	    DebugEnterAlt(1);
    	    	    // PapyrusTypeWalker.g:444:36: stateFuncOrEvent[new ScriptObjectStateName($ID.text)]
    	    	    {
    	    	    	DebugLocation(444, 36);
    	    	    	_last = (CommonTree)input.LT(1);
    	    	    	PushFollow(Follow._stateFuncOrEvent_in_stateBlock548);
    	    	    	// Each function or event gets its own ScriptObjectStateName, built from
    	    	    	// the same state ID text. That is how the callee learns which state the
    	    	    	// member belongs to.
    	    	    	stateFuncOrEvent126 = stateFuncOrEvent(new ScriptObjectStateName((ID124!=null?ID124.Text:default(string))));
    	    	    	PopFollow();

    	    	    	adaptor.AddChild(root_1, stateFuncOrEvent126.Tree);

    	    	    }
    	    	}
    	    	} finally { DebugExitSubRule(24); }


    	    	// Up must follow the last function or event. A stray child of another kind ends
    	    	// the loop above and then fails here, which triggers error reporting and recovery.
    	    	Match(input, TokenTypes.Up, null);
    	    	adaptor.AddChild(root_0, root_1);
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
    		TraceOut("stateBlock", 39);
    		LeaveRule("stateBlock", 39);
        }
        DebugLocation(446, 2);
        } finally { DebugExitRule(GrammarFileName, "stateBlock"); }
        return retval;

    }
    // $ANTLR end "stateBlock"



    // $ANTLR start "stateFuncOrEvent"
    // PapyrusTypeWalker.g:449:1: stateFuncOrEvent[ScriptObjectStateName aState] : ( function[aState, \"\"] | eventFunc[aState] );
    [GrammarRule("stateFuncOrEvent")]
    private AstTreeRuleReturnScope<CommonTree, CommonTree> stateFuncOrEvent(ScriptObjectStateName aState)
    {
    	// Unlike the other rules, this one takes the enclosing state as a parameter and only
    	// forwards it. It adds no node of its own around the chosen child.
    	EnterRule("stateFuncOrEvent", 40);
    	TraceIn("stateFuncOrEvent", 40);
    	AstTreeRuleReturnScope<CommonTree, CommonTree> retval = new AstTreeRuleReturnScope<CommonTree, CommonTree>();
    	retval.Start = (CommonTree)input.LT(1);

    	CommonTree root_0 = default(CommonTree);

    	CommonTree _last = default(CommonTree);

    	function_return function127 = default(function_return);

    	AstTreeRuleReturnScope<CommonTree, CommonTree> eventFunc128 = default(AstTreeRuleReturnScope<CommonTree, CommonTree>);


    	try { DebugEnterRule(GrammarFileName, "stateFuncOrEvent");
    	DebugLocation(449, 4);
    	try 
    	{
    	    // PapyrusTypeWalker.g:450:3: ( function[aState, \"\"] | eventFunc[aState] )
    	    int alt25 = 2;
    	    try { DebugEnterDecision(25, false);
    	    int LA25_0 = input.LA(1);

    	    // FUNCTION selects function, and EVENT or REMOTEEVENT selects eventFunc. Any other
    	    // node throws NoViableAltException, which the catch below reports and recovers from.
    	    if ( (LA25_0 == FUNCTION) )
    	    {
    	        alt25 = 1;
    	    }
    	    else if ( (LA25_0 == EVENT || LA25_0 == REMOTEEVENT) )
    	    {
    	        alt25 = 2;
    	    }
    	    else 
    	    {
    	        NoViableAltException nvae_d25s0 =
    	            new NoViableAltException("", 23, 0, input, 1);

    	        DebugRecognitionException(nvae_d25s0);
    	        throw nvae_d25s0;
    	    }
    	    } finally { DebugExitDecision(25); }
    	    switch (alt25) 
    	    {
    	        case 1 :
    	            DebugEnterAlt(1);
    	            // PapyrusTypeWalker.g:451:5: function[aState, \"\"]
    	            {
    	            root_0 = (CommonTree)adaptor.Nil();

    	            	DebugLocation(451, 5);
    	            	_last = (CommonTree)input.LT(1);
    	            	PushFollow(Follow._function_in_stateFuncOrEvent565);
    	            	// function receives the state together with an empty string as its second
    	            	// argument, while eventFunc receives only the state.
    	            	function127 = function(aState, "");
    	            	PopFollow();

    	            	adaptor.AddChild(root_0, function127.Tree);

    	            }
    	            break;
    	        case 2 :
    	            DebugEnterAlt(2);
    	            // PapyrusTypeWalker.g:452:5: eventFunc[aState]
    	            {
    	            root_0 = (CommonTree)adaptor.Nil();

    	            	DebugLocation(452, 5);
    	            	_last = (CommonTree)input.LT(1);
    	            	PushFollow(Follow._eventFunc_in_stateFuncOrEvent573);
    	            	eventFunc128 = eventFunc(aState);
    	            	PopFollow();

    	            	adaptor.AddChild(root_0, eventFunc128.Tree);

    	            }
    	            break;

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
    		TraceOut("stateFuncOrEvent", 40);
    		LeaveRule("stateFuncOrEvent", 40);
        }
        DebugLocation(453, 2);
        } finally { DebugExitRule(GrammarFileName, "stateFuncOrEvent"); }
        return retval;

    }
    // $ANTLR end "stateFuncOrEvent"



    // $ANTLR start "propertyBlock"
    // PapyrusTypeWalker.g:496:1: propertyBlock : (p= PROPERTY propertyHeader func0= propertyFunc[$propertyHeader.Name] (func1= propertyFunc[$propertyHeader.Name] )? -> {getter first, both}? ^( PROPERTY propertyHeader $func0 $func1 ) -> {setter first, both}? ^( PROPERTY propertyHeader $func1 $func0 ) -> {getter only}? ^( PROPERTY propertyHeader $func0 PROPFUNC ) -> ^( PROPERTY propertyHeader PROPFUNC $func0 ) | ax= AUTOPROP propertyHeader ID );
    [GrammarRule("propertyBlock")]
    private AstTreeRuleReturnScope<CommonTree, CommonTree> propertyBlock()
    {
    	// The scope is pushed before anything else and popped in the finally block. Each
    	// propertyBlock call therefore has its own func0IsGet, and the stack stays balanced even
    	// when matching throws.
    	propertyBlock_stack.Push(new propertyBlock_scope(this));
    	EnterRule("propertyBlock", 41);
    	TraceIn("propertyBlock", 41);
    	AstTreeRuleReturnScope<CommonTree, CommonTree> retval = new AstTreeRuleReturnScope<CommonTree, CommonTree>();
    	retval.Start = (CommonTree)input.LT(1);

    	CommonTree root_0 = default(CommonTree);

    	CommonTree _last = default(CommonTree);


    	CommonTree p = default(CommonTree);
    	CommonTree ax = default(CommonTree);
    	CommonTree ID129 = default(CommonTree);
    	propertyFunc_return func0 = default(propertyFunc_return);

    	propertyFunc_return func1 = default(propertyFunc_return);

    	propertyHeader_return propertyHeader130 = default(propertyHeader_return);

    	propertyHeader_return propertyHeader131 = default(propertyHeader_return);

    	CommonTree ax_tree=default(CommonTree);
    	CommonTree ID129_tree=default(CommonTree);
    	// These streams gather the matched PROPERTY node, the header tree and the accessor trees.
    	// The rewrite below can then emit them in an order different from the input.
    	RewriteRuleNodeStream stream_PROPERTY = new RewriteRuleNodeStream(adaptor,"token PROPERTY");
    	RewriteRuleSubtreeStream stream_propertyHeader = new RewriteRuleSubtreeStream(adaptor,"rule propertyHeader");
    	RewriteRuleSubtreeStream stream_propertyFunc = new RewriteRuleSubtreeStream(adaptor,"rule propertyFunc");
    	 // func0IsGet starts false on every call. The AUTOPROP path never changes it.
    	 propertyBlock_stack.Peek().func0IsGet = false; 
    	try { DebugEnterRule(GrammarFileName, "propertyBlock");
    	DebugLocation(496, 4);
    	try 
    	{
    	    // PapyrusTypeWalker.g:497:3: (p= PROPERTY propertyHeader func0= propertyFunc[$propertyHeader.Name] (func1= propertyFunc[$propertyHeader.Name] )? | ax= AUTOPROP propertyHeader ID )
    	    int alt27 = 2;
    	    try { DebugEnterDecision(27, false);
    	    int LA27_0 = input.LA(1);

    	    if ( (LA27_0 == PROPERTY) )
    	    {
    	        alt27 = 1;
    	    }
    	    else if ( (LA27_0 == AUTOPROP) )
    	    {
    	        alt27 = 2;
    	    }
    	    else 
    	    {
    	        NoViableAltException nvae_d27s0 =
    	            new NoViableAltException("", 25, 0, input, 1);

    	        DebugRecognitionException(nvae_d27s0);
    	        throw nvae_d27s0;
    	    }
    	    } finally { DebugExitDecision(27); }
    	    switch (alt27) 
    	    {
    	        case 1 :
    	            DebugEnterAlt(1);
    	            // PapyrusTypeWalker.g:498:5: p= PROPERTY propertyHeader func0= propertyFunc[$propertyHeader.Name] (func1= propertyFunc[$propertyHeader.Name] )?
    	            {
    	            _last = (CommonTree)input.LT(1);
    	            {
    	            CommonTree _save_last_1 = _last;
    	            CommonTree root_1 = (CommonTree)adaptor.Nil();
    	            	DebugLocation(498, 6);
    	            	_last = (CommonTree)input.LT(1);
    	            	// The PROPERTY node is not duplicated here. It goes into stream_PROPERTY,
    	            	// and the rewrite takes it back with NextNode.
    	            	p = (CommonTree)Match(input,PROPERTY,Follow._PROPERTY_in_propertyBlock598); 
    	            	stream_PROPERTY.Add(p);

    	            	Match(input, TokenTypes.Down, null); 
    	            	DebugLocation(498, 18);
    	            	_last = (CommonTree)input.LT(1);
    	            	PushFollow(Follow._propertyHeader_in_propertyBlock600);
    	            	propertyHeader130 = propertyHeader();
    	            	PopFollow();

    	            	stream_propertyHeader.Add(propertyHeader130.Tree);
    	            	DebugLocation(498, 46);
    	            	_last = (CommonTree)input.LT(1);
    	            	PushFollow(Follow._propertyFunc_in_propertyBlock604);
    	            	// Both accessors receive the header's name. If propertyHeader returned no
    	            	// result, null is passed.
    	            	func0 = propertyFunc((propertyHeader130!=null ? propertyHeader130.Name : null));
    	            	PopFollow();

    	            	stream_propertyFunc.Add(func0.Tree);
    	            	DebugLocation(499, 7); // PapyrusTypeWalker.g:499:7: (func1= propertyFunc[$propertyHeader.Name] )?
    	            	int alt26 = 2;
    	            	try { DebugEnterSubRule(26);
    	            	try { DebugEnterDecision(26, false);
    	            	int LA26_0 = input.LA(1);

    	            	// A second accessor is matched only when the next node is PROPFUNC.
    	            	// Otherwise func1 stays null, and the rewrite takes one of its
    	            	// single-accessor branches.
    	            	if ( (LA26_0 == PROPFUNC) )
    	            	{
    	            	    alt26 = 1;
    	            	}
    	            	} finally { DebugExitDecision(26); }
    	            	switch (alt26) 
    	            	{
    	            	    case 1 :
    	            	        DebugEnterAlt(1);
    	            	        // PapyrusTypeWalker.g:0:0: func1= propertyFunc[$propertyHeader.Name]
    	            	        {
    	            	        	DebugLocation(499, 9);
    	            	        	_last = (CommonTree)input.LT(1);
    	            	        	PushFollow(Follow._propertyFunc_in_propertyBlock609);
    	            	        	func1 = propertyFunc((propertyHeader130!=null ? propertyHeader130.Name : null));
    	            	        	PopFollow();

    	            	        	stream_propertyFunc.Add(func1.Tree);

    	            	        }
    	            	        break;

    	            	}
    	            	} finally { DebugExitSubRule(26); }

    	            	Match(input, TokenTypes.Up, null);
    	            	adaptor.AddChild(root_0, root_1);
    	            }
    	            	DebugLocation(501, 5);
    	            	// The override check runs after the whole PROPERTY subtree has matched, so
    	            	// the header name is known. The PROPERTY token gives the position for any
    	            	// report.
    	            	CheckPropertyOverride((propertyHeader130!=null ? propertyHeader130.Name : null), p.Token);
    	            	DebugLocation(503, 5);
    	            	// Only the first accessor's IsGet is stored. The four-way rewrite below
    	            	// depends entirely on this flag and on whether func1 exists.
    	            	propertyBlock_stack.Peek().func0IsGet = (func0!=null ? func0.IsGet : default(bool));


    	            	// AST REWRITE
    	            	// elements:          PROPERTY, propertyHeader, func0, func1
    	            	// rule labels:       retval, func0, func1
    	            	retval.Tree = root_0;
    	            	// The func1 stream is created even when func1 is null. Only the two
    	            	// branches that require func1 draw from it.
    	            	RewriteRuleSubtreeStream stream_func0 = new RewriteRuleSubtreeStream(adaptor, "rule func0", func0!=null ? func0.Tree : null);
    	            	RewriteRuleSubtreeStream stream_func1 = new RewriteRuleSubtreeStream(adaptor, "rule func1", func1!=null ? func1.Tree : null);
    	            	RewriteRuleSubtreeStream stream_retval = new RewriteRuleSubtreeStream(adaptor, "rule retval", retval!=null ? retval.Tree : null);

    	            	// The output is rebuilt from an empty root. For example, if the setter is
    	            	// written before the getter, func0IsGet is false and func1 exists, so the
    	            	// second branch emits header, func1, func0. A lone setter reaches the last
    	            	// branch and becomes header, PROPFUNC placeholder, setter.
    	            	root_0 = (CommonTree)adaptor.Nil();
    	            	// -> ^( PROPERTY propertyHeader $func0 $func1 )
    	            	if (propertyBlock_stack.Peek().func0IsGet && (func1!=null ? ((CommonTree)func1.Start) : default(CommonTree)) != null) {
    	            	    CommonTree root_1 = (CommonTree)adaptor.Nil();
    	            	    root_1 = (CommonTree)adaptor.BecomeRoot(stream_PROPERTY.NextNode(), root_1);

    	            	    adaptor.AddChild(root_1, stream_propertyHeader.NextTree());
    	            	    adaptor.AddChild(root_1, stream_func0.NextTree());
    	            	    adaptor.AddChild(root_1, stream_func1.NextTree());

    	            	    adaptor.AddChild(root_0, root_1);

    	            	}
    	            	else // -> ^( PROPERTY propertyHeader $func1 $func0 )
    	            	if (!propertyBlock_stack.Peek().func0IsGet && (func1!=null ? ((CommonTree)func1.Start) : default(CommonTree)) != null) {
    	            	    CommonTree root_1 = (CommonTree)adaptor.Nil();
    	            	    root_1 = (CommonTree)adaptor.BecomeRoot(stream_PROPERTY.NextNode(), root_1);

    	            	    adaptor.AddChild(root_1, stream_propertyHeader.NextTree());
    	            	    adaptor.AddChild(root_1, stream_func1.NextTree());
    	            	    adaptor.AddChild(root_1, stream_func0.NextTree());

    	            	    adaptor.AddChild(root_0, root_1);

    	            	}
    	            	else // -> ^( PROPERTY propertyHeader $func0 PROPFUNC )
    	            	if (propertyBlock_stack.Peek().func0IsGet) {
    	            	    CommonTree root_1 = (CommonTree)adaptor.Nil();
    	            	    root_1 = (CommonTree)adaptor.BecomeRoot(stream_PROPERTY.NextNode(), root_1);

    	            	    adaptor.AddChild(root_1, stream_propertyHeader.NextTree());
    	            	    adaptor.AddChild(root_1, stream_func0.NextTree());
    	            	    // The placeholder PROPFUNC is created from the property's own token
    	            	    // with text "propfunc". It fills the missing accessor slot, so every
    	            	    // rewritten PROPERTY has two accessor children after the header.
    	            	    adaptor.AddChild(root_1, (CommonTree)adaptor.Create(PROPFUNC, p.Token, "propfunc"));

    	            	    adaptor.AddChild(root_0, root_1);

    	            	}
    	            	else // -> ^( PROPERTY propertyHeader PROPFUNC $func0 )
    	            	{
    	            	    CommonTree root_1 = (CommonTree)adaptor.Nil();
    	            	    root_1 = (CommonTree)adaptor.BecomeRoot(stream_PROPERTY.NextNode(), root_1);

    	            	    adaptor.AddChild(root_1, stream_propertyHeader.NextTree());
    	            	    adaptor.AddChild(root_1, (CommonTree)adaptor.Create(PROPFUNC, p.Token, "propfunc"));
    	            	    adaptor.AddChild(root_1, stream_func0.NextTree());

    	            	    adaptor.AddChild(root_0, root_1);

    	            	}

    	            	// retval.Tree now points at the rewritten root, which RulePostProcessing
    	            	// collapses after the switch.
    	            	retval.Tree = root_0;
    	            }
    	            break;
    	        case 2 :
    	            DebugEnterAlt(2);
    	            // PapyrusTypeWalker.g:522:5: ax= AUTOPROP propertyHeader ID
    	            {
    	            // AUTOPROP has no accessors, so there is nothing to reorder. Its node is
    	            // duplicated and rebuilt directly, without rewrite streams.
    	            root_0 = (CommonTree)adaptor.Nil();

    	            _last = (CommonTree)input.LT(1);
    	            {
    	            CommonTree _save_last_1 = _last;
    	            CommonTree root_1 = (CommonTree)adaptor.Nil();
    	            	DebugLocation(522, 7);
    	            	_last = (CommonTree)input.LT(1);
    	            	ax=(CommonTree)Match(input,AUTOPROP,Follow._AUTOPROP_in_propertyBlock706); 
    	            		ax_tree = (CommonTree)adaptor.DupNode(ax);


    	            	root_1 = (CommonTree)adaptor.BecomeRoot(ax_tree, root_1);



    	            	Match(input, TokenTypes.Down, null); 
    	            	DebugLocation(522, 18);
    	            	_last = (CommonTree)input.LT(1);
    	            	PushFollow(Follow._propertyHeader_in_propertyBlock708);
    	            	propertyHeader131 = propertyHeader();
    	            	PopFollow();

    	            	adaptor.AddChild(root_1, propertyHeader131.Tree);
    	            	DebugLocation(523, 7);
    	            	_last = (CommonTree)input.LT(1);
    	            	ID129=(CommonTree)Match(input,ID,Follow._ID_in_propertyBlock710); 
    	            		ID129_tree = (CommonTree)adaptor.DupNode(ID129);


    	            	adaptor.AddChild(root_1, ID129_tree);


    	            	Match(input, TokenTypes.Up, null);
    	            	adaptor.AddChild(root_0, root_1);
    	            }
    	            	DebugLocation(524, 5);
    	            	// The same override check applies to AUTOPROP properties, with the
    	            	// AUTOPROP token giving the position.
    	            	CheckPropertyOverride((propertyHeader131!=null ? propertyHeader131.Name : null), ax.Token);
    	            }
    	            break;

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
    		TraceOut("propertyBlock", 41);
    		LeaveRule("propertyBlock", 41);
    	    // This pop pairs with the push at rule entry and sits in the finally block, so it runs
    	    // on both success and error paths.
    	    propertyBlock_stack.Pop();
        }
        DebugLocation(527, 2);
        } finally { DebugExitRule(GrammarFileName, "propertyBlock"); }
        return retval;

    }
    // $ANTLR end "propertyBlock"



    // $ANTLR start "propertyHeader"
    // PapyrusTypeWalker.g:530:1: propertyHeader returns [string Name] : ^( HEADER type ID USER_FLAGS ( DOCSTRING )? ) ;
    [GrammarRule("propertyHeader")]
    private propertyHeader_return propertyHeader()
    {
    	EnterRule("propertyHeader", 42);
    	TraceIn("propertyHeader", 42);
    	// propertyHeader_return carries the property Name alongside the tree, and propertyBlock
    	// passes that name to its accessors and to the override check.
    	propertyHeader_return retval = new propertyHeader_return(this);
    	retval.Start = (CommonTree)input.LT(1);

    	CommonTree root_0 = default(CommonTree);

    	CommonTree _last = default(CommonTree);


    	CommonTree HEADER132 = default(CommonTree);
    	CommonTree ID134 = default(CommonTree);
    	CommonTree USER_FLAGS135 = default(CommonTree);
    	CommonTree DOCSTRING136 = default(CommonTree);
    	type_return type133 = default(type_return);


    	CommonTree HEADER132_tree=default(CommonTree);
    	CommonTree ID134_tree=default(CommonTree);
    	CommonTree USER_FLAGS135_tree=default(CommonTree);
    	CommonTree DOCSTRING136_tree=default(CommonTree);

    	try { DebugEnterRule(GrammarFileName, "propertyHeader");
    	DebugLocation(530, 4);
    	try 
    	{
    	    // PapyrusTypeWalker.g:531:3: ( ^( HEADER type ID USER_FLAGS ( DOCSTRING )? ) )
    	    DebugEnterAlt(1);
    	    // PapyrusTypeWalker.g:532:5: ^( HEADER type ID USER_FLAGS ( DOCSTRING )? )
    	    {
    	    root_0 = (CommonTree)adaptor.Nil();

    	    _last = (CommonTree)input.LT(1);
    	    {
    	    CommonTree _save_last_1 = _last;
    	    CommonTree root_1 = (CommonTree)adaptor.Nil();
    	    	DebugLocation(532, 5);
    	    	_last = (CommonTree)input.LT(1);
    	    	HEADER132=(CommonTree)Match(input,HEADER,Follow._HEADER_in_propertyHeader733); 
    	    		HEADER132_tree = (CommonTree)adaptor.DupNode(HEADER132);


    	    	root_1 = (CommonTree)adaptor.BecomeRoot(HEADER132_tree, root_1);



    	    	Match(input, TokenTypes.Down, null); 
    	    	DebugLocation(532, 12);
    	    	_last = (CommonTree)input.LT(1);
    	    	PushFollow(Follow._type_in_propertyHeader735);
    	    	type133 = type();
    	    	PopFollow();

    	    	adaptor.AddChild(root_1, type133.Tree);
    	    	DebugLocation(532, 17);
    	    	_last = (CommonTree)input.LT(1);
    	    	ID134=(CommonTree)Match(input,ID,Follow._ID_in_propertyHeader739); 
    	    		ID134_tree = (CommonTree)adaptor.DupNode(ID134);


    	    	adaptor.AddChild(root_1, ID134_tree);

    	    	DebugLocation(532, 20);
    	    	_last = (CommonTree)input.LT(1);
    	    	USER_FLAGS135=(CommonTree)Match(input,USER_FLAGS,Follow._USER_FLAGS_in_propertyHeader741); 
    	    		USER_FLAGS135_tree = (CommonTree)adaptor.DupNode(USER_FLAGS135);


    	    	adaptor.AddChild(root_1, USER_FLAGS135_tree);

    	    	DebugLocation(532, 31); // PapyrusTypeWalker.g:532:31: ( DOCSTRING )?
    	    	int alt28 = 2;
    	    	try { DebugEnterSubRule(28);
    	    	try { DebugEnterDecision(28, false);
    	    	int LA28_0 = input.LA(1);

    	    	// A DOCSTRING is optional after USER_FLAGS. When present it is copied into the
    	    	// output, and nothing here reads its text.
    	    	if ( (LA28_0 == DOCSTRING) )
    	    	{
    	    	    alt28 = 1;
    	    	}
    	    	} finally { DebugExitDecision(28); }
    	    	switch (alt28) 
    	    	{
    	    	    case 1 :
    	    	        DebugEnterAlt(1);
    	    	        // PapyrusTypeWalker.g:0:0: DOCSTRING
    	    	        {
    	    	        	DebugLocation(532, 32);
    	    	        	_last = (CommonTree)input.LT(1);
    	    	        	DOCSTRING136=(CommonTree)Match(input,DOCSTRING,Follow._DOCSTRING_in_propertyHeader743); 
    	    	        		DOCSTRING136_tree = (CommonTree)adaptor.DupNode(DOCSTRING136);


    	    	        	adaptor.AddChild(root_1, DOCSTRING136_tree);


    	    	        }
    	    	        break;

    	    	}
    	    	} finally { DebugExitSubRule(28); }


    	    	Match(input, TokenTypes.Up, null);
    	    	adaptor.AddChild(root_0, root_1);
    	    }
    	    	DebugLocation(534, 5);
    	    	// Name is set only after the whole header has matched. If matching throws earlier,
    	    	// the catch skips this assignment and Name keeps its initial value.
    	    	retval.Name = (ID134!=null?ID134.Text:default(string));
    	    	DebugLocation(535, 5);
    	    	// The member name check runs here, inside the header, so it comes before the
    	    	// accessors are walked and before propertyBlock's override check. The HEADER token
    	    	// gives the position.
    	    	CheckMemberName(retval.Name, MemberType.Property, HEADER132.Token);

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
    		TraceOut("propertyHeader", 42);
    		LeaveRule("propertyHeader", 42);
        }
        DebugLocation(537, 2);
        } finally { DebugExitRule(GrammarFileName, "propertyHeader"); }
        return retval;

    }
    // $ANTLR end "propertyHeader"
}
}
