/*
 * Tree-parser rules that walk parts of the parsed script tree and turn them into StringTemplate
 * output, or into values stored in rule scopes for other rules to render. Each rule matches a
 * node, steps into its children with Down, decides on optional children by peeking at the next
 * token type, steps back out with Up, and only then runs its action. Event headers render no text
 * of their own; they fill the eventFunc scope entry that the caller must already have pushed.
 * Property and group rules push their own scope entries, let their header rules fill them, render
 * from them and pop them in finally blocks. State blocks merge their rendered functions into
 * per-state text held in the script scope, so several blocks with one state name add up to one
 * entry.
 */
using System.Collections.Generic;
using Antlr.Runtime;
using Antlr.Runtime.Tree;
using Tree = Antlr.Runtime.Tree;
using StringTemplate = Antlr3.ST.StringTemplate;
using StringTemplateGroup = Antlr3.ST.StringTemplateGroup;

namespace 	PCompiler
{
public partial class PapyrusGen : Antlr.Runtime.Tree.TreeParser
{
	/**
	 * RULES
	 */

	// $ANTLR start "eventHeader"
	// Papyrus.g:536:1: eventHeader[bool aRemoteEvent] returns [Tree.TemplateTreeRuleReturnScope<StringTemplate, Tree.CommonTree> retText] : ^( HEADER t= NONE n= ID f= USER_FLAGS (plist= callParameters )? (e= DOCSTRING )? ) ;
	[GrammarRule("eventHeader")]
	private Antlr.Runtime.Tree.TemplateTreeRuleReturnScope<StringTemplate, Tree.CommonTree> eventHeader(bool aRemoteEvent)
	{
	    // Only Start is ever set on this return scope; the header's results are written into the
	    // enclosing eventFunc scope entry instead of into a template.
	    Antlr.Runtime.Tree.TemplateTreeRuleReturnScope<StringTemplate, Tree.CommonTree> retText = new Antlr.Runtime.Tree.TemplateTreeRuleReturnScope<StringTemplate, Tree.CommonTree>();
		retText.Start = (Tree.CommonTree)input.LT(1);

		CommonTree t = null;
		CommonTree n = null;
		CommonTree f = null;
		CommonTree e = null;
		callParameters_return plist = default(callParameters_return);


		try 
    	{
    	    // Papyrus.g:537:5: ( ^( HEADER t= NONE n= ID f= USER_FLAGS (plist= callParameters )? (e= DOCSTRING )? ) )
    	    // Papyrus.g:537:9: ^( HEADER t= NONE n= ID f= USER_FLAGS (plist= callParameters )? (e= DOCSTRING )? )
    	    {
    	    	// The HEADER node must come first; Down then enters its children, which must
    	    	// appear in the order return-type marker, name, user flags, optional parameters,
    	    	// optional doc string.
    	    	Match(input,HEADER,Follow._HEADER_in_eventHeader938); 

    	    	Match(input, TokenTypes.Down, null); 
    	    	// The return-type slot is matched as the NONE token, so an event header always
    	    	// stores that token's text as its return type.
    	    	t=(CommonTree)Match(input,NONE,Follow._NONE_in_eventHeader940); 
    	    	n=(CommonTree)Match(input,ID,Follow._ID_in_eventHeader942); 
    	    	f=(CommonTree)Match(input,USER_FLAGS,Follow._USER_FLAGS_in_eventHeader944); 
    	    	// Papyrus.g:537:46: (plist= callParameters )?
    	    	int alt26 = 2;
    	    	// One token of lookahead decides the optional parameter list: a PARAM node means
    	    	// at least one parameter is present, anything else skips straight to the doc
    	    	// string check.
    	    	int LA26_0 = input.LA(1);

    	    	if ( (LA26_0 == PARAM) )
    	    	{
    	    	    alt26 = 1;
    	    	}
    	    	switch (alt26) 
    	    	{
    	    	    case 1 :
    	    	        // Papyrus.g:537:47: plist= callParameters
    	    	        {
    	    	        	// PushFollow and PopFollow keep ANTLR's follow-set stack in step with
    	    	        	// the nested rule call, which error recovery uses to resynchronize.
    	    	        	PushFollow(Follow._callParameters_in_eventHeader946);
    	    	        	// plist stays at its default (null) when there are no parameters,
    	    	        	// which the action below turns into a null funcParams.
    	    	        	plist = callParameters();
    	    	        	PopFollow();

    	    	        }
    	    	        break;

    	    	}

    	    	// Papyrus.g:537:80: (e= DOCSTRING )?
    	    	int alt27 = 2;
    	    	int LA27_0 = input.LA(1);

    	    	// The doc string is optional and, when present, must be the last child before Up.
    	    	if ( (LA27_0 == DOCSTRING) )
    	    	{
    	    	    alt27 = 1;
    	    	}
    	    	switch (alt27) 
    	    	{
    	    	    case 1 :
    	    	        // Papyrus.g:537:81: e= DOCSTRING
    	    	        {
    	    	        	e=(CommonTree)Match(input,DOCSTRING,Follow._DOCSTRING_in_eventHeader949); 

    	    	        }
    	    	        break;

    	    	}


    	    	// Up must be matched before the action runs, so every field read below comes from
    	    	// a fully matched header.
    	    	Match(input, TokenTypes.Up, null); 

    	        // Papyrus.g:538:9: 
    	        {
    	          // Every assignment here goes to the top of eventFunc_stack, so this rule only
    	          // works when called while an eventFunc scope entry is on the stack.
    	          eventFunc_stack.Peek().funcParams = plist == null ? null : plist.Params;
    	          eventFunc_stack.Peek().returnType = t.Text;
    	          // The function name is built from the plain identifier; the lookup further down
    	          // uses this unmangled name even when a remote event stores a mangled one.
    	          ScriptFunctionName funcName = new ScriptFunctionName(n.Text);
    	          if (aRemoteEvent)
    	          {
    	            // Remote events keep a name produced by MangleRemoteEventName from the plain
    	            // name, while ordinary events keep the plain name unchanged.
    	            eventFunc_stack.Peek().mangledFuncName = MangleRemoteEventName(funcName);
    	          }
    	          else
    	          {
    	            eventFunc_stack.Peek().mangledFuncName = funcName;
    	          }
    	          eventFunc_stack.Peek().userFlags = f.Text;
    	          // Without a DOCSTRING child the scope entry's docString is left as it was before
    	          // this rule ran.
    	          if (e != null)
    	          {
    	            eventFunc_stack.Peek().docString = e.Text;
    	          }
    	          // The function type is looked up by the scope entry's state together with the
    	          // unmangled name and written straight into the scope entry's funcType field.
    	          ObjType.TryGetFunction(eventFunc_stack.Peek().state, funcName, out eventFunc_stack.Peek().funcType);
    	          // Runs after the lookup because it takes the funcType that TryGetFunction just
    	          // stored; the native and global flags are then copied from that same funcType.
    	          MangleFunctionVariables(eventFunc_stack.Peek().funcType);
    	          eventFunc_stack.Peek().isNative = eventFunc_stack.Peek().funcType.bNative;
    	          eventFunc_stack.Peek().isGlobal = eventFunc_stack.Peek().funcType.bGlobal;
    	        }

    	    }

    	}

        catch (RecognitionException ex) 
    	{
    		// Errors are reported and the input resynchronized here, so the caller still receives
    		// retText and continues; any scope fields not yet assigned keep their earlier values.
    		ReportError(ex);
    		Recover(input,ex);
        }
        return retText;
    }
    // $ANTLR end "eventHeader"

    // $ANTLR start "callParameters"
    // Papyrus.g:547:1: callParameters returns [List<StringTemplate> Params] : (p+= callParameter )+ ;
    [GrammarRule("callParameters")]
    private PapyrusGen.callParameters_return callParameters()
    {
        // Params on this return value is assigned only after the loop finishes normally, so after
        // a recovered error it keeps its default.
        callParameters_return retval = new callParameters_return(this);
        retval.Start = (Tree.CommonTree)input.LT(1);

        // p is created lazily on the first parameter, so a successful match always yields a list
        // with at least one template.
        List<StringTemplate> p = null;
        Antlr.Runtime.Tree.TemplateTreeRuleReturnScope<StringTemplate, Tree.CommonTree> callParameter29 = default(Antlr.Runtime.Tree.TemplateTreeRuleReturnScope<StringTemplate, Tree.CommonTree>);


        try 
    	{
    	    // Papyrus.g:548:5: ( (p+= callParameter )+ )
    	    // Papyrus.g:548:10: (p+= callParameter )+
    	    {
    	    	// Papyrus.g:548:10: (p+= callParameter )+
    	    	int cnt28 = 0;
    	    	// One-or-more loop: it keeps consuming PARAM nodes and counts them in cnt28, so
    	    	// the counter tells whether the mandatory first parameter was seen.
    	    	while (true)
    	    	{
    	    	    int alt28 = 2;
    	    	    int LA28_0 = input.LA(1);

    	    	    if ( (LA28_0 == PARAM) )
    	    	    {
    	    	        alt28 = 1;
    	    	    }


    	    	    // When the next node is PARAM, one parameter is rendered and its template
    	    	    // appended, which keeps the list in source order.
    	    	    if (alt28 == 1)
    	    		{
    			    	    // Papyrus.g:548:11: p+= callParameter
    			    	    PushFollow(Follow._callParameter_in_callParameters976);
    			    	    callParameter29 = callParameter();
    			    	    PopFollow();
    			    	    if (p == null) p = new List<StringTemplate>();
    			    	    p.Add(callParameter29.Template);
    	    		}
    	    	    else
    	    		{
    			    	    // A non-PARAM token ends the loop only after at least one match; with
    			    	    // zero matches EarlyExitException is thrown and handled by the catch
    			    	    // below. For example, PARAM PARAM UP gives cnt28 = 2 and then breaks
    			    	    // on UP.
    			    	    if ( cnt28 >= 1 ) break;
    		    	            EarlyExitException eee28 =
    		    	                new EarlyExitException(17, input);
    		    	            throw eee28;
    	    	    }
    	    	    cnt28++;
    	    	}

    	     
    	    	// The list holds only the funcParam templates; callers such as eventHeader read it
    	    	// through Params.
    	    	retval.Params = p;
    	    	    

    	    }

    	}

        catch (RecognitionException ex) 
    	{
    		ReportError(ex);
    		Recover(input,ex);
        }
        return retval;
    }
    // $ANTLR end "callParameters"


    // $ANTLR start "callParameter"
    // Papyrus.g:554:1: callParameter returns [Tree.TemplateTreeRuleReturnScope<StringTemplate, Tree.CommonTree> retText] : ^( PARAM t= type n= ID (c= constant )? ) ;
    [GrammarRule("callParameter")]
    private Antlr.Runtime.Tree.TemplateTreeRuleReturnScope<StringTemplate, Tree.CommonTree> callParameter()
    {
	    // Each parameter becomes one funcParam template that carries only its type and name.
	    Antlr.Runtime.Tree.TemplateTreeRuleReturnScope<StringTemplate, Tree.CommonTree> retText = new Antlr.Runtime.Tree.TemplateTreeRuleReturnScope<StringTemplate, Tree.CommonTree>();
		retText.Start = (Tree.CommonTree)input.LT(1);

		CommonTree n = null;
		type_return t = default(type_return);


		try
    	{
    	    // Papyrus.g:555:5: ( ^( PARAM t= type n= ID (c= constant )? ) )
    	    // Papyrus.g:555:9: ^( PARAM t= type n= ID (c= constant )? )
    	    {
    	    	Match(input,PARAM,Follow._PARAM_in_callParameter993); 

    	    	Match(input, TokenTypes.Down, null); 
    	    	PushFollow(Follow._type_in_callParameter995);
    	    	// The type rule consumes the parameter's type subtree and exposes its text through
    	    	// TypeString.
    	    	t = type();
    	    	PopFollow();
    	    	n=(CommonTree)Match(input,ID,Follow._ID_in_callParameter999); 
    	    	// Papyrus.g:555:30: (c= constant )?
    	    	int alt29 = 2;
    	    	int LA29_0 = input.LA(1);

    	    	// The token types tested here are those that can start a constant, so any other
    	    	// token (normally Up) means the parameter has no default value.
    	    	if ( (LA29_0 == BOOL || LA29_0 == FLOAT || LA29_0 == INTEGER || LA29_0 == NONE || LA29_0 == STRING) )
    	    	{
    	    	    alt29 = 1;
    	    	}
    	    	switch (alt29) 
    	    	{
    	    	    case 1 :
    	    	        // Papyrus.g:555:31: c= constant
    	    	        {
    	    	        	PushFollow(Follow._constant_in_callParameter1001);
    	    	        	// The constant subtree is consumed so that the following Up can match,
    	    	        	// but its result is not kept.
    	    	        	constant();
    	    	        	PopFollow();

    	    	        }
    	    	        break;

    	    	}

    	    	Match(input, TokenTypes.Up, null); 

    	        {
    	        	// Built from the type string and the identifier text; if the type rule
    	        	// returned null, the type attribute is null.
    	        	retText.Template = TemplateGroup.GetInstanceOf("funcParam", new Dictionary<string, object>()
    	        	{
    	        																{"type", t == null ? (string)null : t.TypeString},
    	        																{"name", n.Text}
    	        															});

    	        }

    	    }

    	}

        catch (RecognitionException ex) 
    	{
    		ReportError(ex);
    		Recover(input,ex);
        }
        return retText;
    }
    // $ANTLR end "callParameter"


    // $ANTLR start "stateBlock"
    // Papyrus.g:566:1: stateBlock returns [Tree.TemplateTreeRuleReturnScope<StringTemplate, Tree.CommonTree> retText] : ^( STATE n= ID (a= AUTO )? ( stateFuncOrEvent[new ScriptObjectStateName($n.Text)] )* ) ;
    [GrammarRule("stateBlock")]
    private Antlr.Runtime.Tree.TemplateTreeRuleReturnScope<StringTemplate, Tree.CommonTree> stateBlock()
    {
	    // Only Start is set on this return scope; the state's output goes into the script scope's
	    // states table instead.
	    Antlr.Runtime.Tree.TemplateTreeRuleReturnScope<StringTemplate, Tree.CommonTree> retText = new Antlr.Runtime.Tree.TemplateTreeRuleReturnScope<StringTemplate, Tree.CommonTree>();
		retText.Start = (Tree.CommonTree)input.LT(1);

		CommonTree n = null;
		CommonTree a = null;
		// funcDefs stays null when the state contains no functions or events, and that null is
		// what the template receives as funcs.
		List<StringTemplate> funcDefs = null;
		Antlr.Runtime.Tree.TemplateTreeRuleReturnScope<StringTemplate, Tree.CommonTree> stateFuncOrEvent30 = default(Antlr.Runtime.Tree.TemplateTreeRuleReturnScope<StringTemplate, Tree.CommonTree>);


		try
    	{
    	    // Papyrus.g:567:5: ( ^( STATE n= ID (a= AUTO )? ( stateFuncOrEvent[new ScriptObjectStateName($n.Text)] )* ) )
    	    // Papyrus.g:567:9: ^( STATE n= ID (a= AUTO )? ( stateFuncOrEvent[new ScriptObjectStateName($n.Text)] )* )
    	    {
    	    	Match(input,STATE,Follow._STATE_in_stateBlock1038); 

    	    	Match(input, TokenTypes.Down, null); 
    	    	n=(CommonTree)Match(input,ID,Follow._ID_in_stateBlock1040); 
    	    	// Papyrus.g:567:19: (a= AUTO )?
    	    	int alt30 = 2;
    	    	int LA30_0 = input.LA(1);

    	    	// An AUTO child right after the name marks the state as the one the script starts
    	    	// in.
    	    	if ( (LA30_0 == AUTO) )
    	    	{
    	    	    alt30 = 1;
    	    	}
    	    	switch (alt30) 
    	    	{
    	    	    case 1 :
    	    	        // Papyrus.g:567:20: a= AUTO
    	    	        {
    	    	        	a=(CommonTree)Match(input,AUTO,Follow._AUTO_in_stateBlock1042); 

    	    	        }
    	    	        break;

    	    	}

    	    	// Papyrus.g:568:10: ( stateFuncOrEvent[new ScriptObjectStateName($n.Text)] )*
    	    	while (true)
    	    	{
    	    	    int alt31 = 2;
    	    	    int LA31_0 = input.LA(1);

    	    	    // Functions, events and remote events are the only children that continue the
    	    	    // loop; any other token, normally Up, ends it.
    	    	    if ( (LA31_0 == EVENT || LA31_0 == FUNCTION || LA31_0 == REMOTEEVENT) )
    	    	    {
    	    	        alt31 = 1;
    	    	    }


    	    	    if (alt31 != 1)
    	    		{
    			        break;
    	    		}

    			    // Papyrus.g:568:11: stateFuncOrEvent[new ScriptObjectStateName($n.Text)]
    			    PushFollow(Follow._stateFuncOrEvent_in_stateBlock1048);
    			    // A fresh state name object is built from the same identifier text for each
    			    // child, so every function and event is tied to this state.
    			    stateFuncOrEvent30 = stateFuncOrEvent(new ScriptObjectStateName(n.Text));
    			    PopFollow();
    			    if (funcDefs == null) funcDefs = new List<StringTemplate>();
    			    // Templates are collected in source order and passed together to
    			    // stateConcatinate below.
    			    funcDefs.Add(stateFuncOrEvent30.Template);
    	    	}

    	    	Match(input, TokenTypes.Up, null); 

    	        {
    	          ScriptObjectStateName stateName = new ScriptObjectStateName(n.Text);
    	          string prevStateString = "";
    	          // Whatever text was stored earlier under the same state name is fetched, so a
    	          // later block with that name receives the earlier output as prevText.
    	          script_stack.Peek().states.TryGetValue(stateName, out prevStateString);
    	          StringTemplate stateDef = TemplateGroup.GetInstanceOf("stateConcatinate");
    	          stateDef.SetAttribute("prevText", prevStateString);
    	          stateDef.SetAttribute("funcs", funcDefs);
    	          // The rendered string replaces the stored entry, which makes the text accumulate
    	          // block by block rather than be overwritten.
    	          script_stack.Peek().states[stateName] = stateDef.ToString();
    	          if (a != null)
    	          {
    	            // Each AUTO block overwrites initialState, so with several AUTO states the
    	            // last one walked is the one kept.
    	            script_stack.Peek().initialState = new ScriptObjectStateName(n.Text);
    	          }
    	        }

    	    }

    	}

        catch (RecognitionException ex) 
    	{
    		ReportError(ex);
    		Recover(input,ex);
        }
        // retText carries no template; callers get the state's text only through the script scope.
        return retText;
    }
    // $ANTLR end "stateBlock"


    // $ANTLR start "stateFuncOrEvent"
    // Papyrus.g:587:1: stateFuncOrEvent[ScriptObjectStateName aStateName] returns [Tree.TemplateTreeRuleReturnScope<StringTemplate, Tree.CommonTree> retText] : ( function[aStateName, \"\"] | eventFunc[aStateName] );
    [GrammarRule("stateFuncOrEvent")]
    private Antlr.Runtime.Tree.TemplateTreeRuleReturnScope<StringTemplate, Tree.CommonTree> stateFuncOrEvent(ScriptObjectStateName aStateName)
    {
	    // This rule only dispatches on the node type and passes the child rule's template through
	    // unchanged.
	    Antlr.Runtime.Tree.TemplateTreeRuleReturnScope<StringTemplate, Tree.CommonTree> retText = new Antlr.Runtime.Tree.TemplateTreeRuleReturnScope<StringTemplate, Tree.CommonTree>();
		retText.Start = (Tree.CommonTree)input.LT(1);

		function_return function31 = default(function_return);

		eventFunc_return eventFunc32 = default(eventFunc_return);


		try
    	{
    	    // Papyrus.g:588:5: ( function[aStateName, \"\"] | eventFunc[aStateName] )
    	    int alt32 = 2;
    	    int LA32_0 = input.LA(1);

    	    // A FUNCTION node chooses the function rule, while EVENT and REMOTEEVENT both go to
    	    // eventFunc; any other token throws NoViableAltException, which the catch reports and
    	    // recovers from.
    	    if ( (LA32_0 == FUNCTION) )
    	    {
    	        alt32 = 1;
    	    }
    	    else if ( (LA32_0 == EVENT || LA32_0 == REMOTEEVENT) )
    	    {
    	        alt32 = 2;
    	    }
    	    else 
    	    {
    	        NoViableAltException nvae = new NoViableAltException("", 21, 0, input, 1);

    	        throw nvae;
    	    }
    	    switch (alt32) 
    	    {
    	        case 1 :
    	            // Papyrus.g:588:9: function[aStateName, \"\"]
    	            {
    	            	PushFollow(Follow._function_in_stateFuncOrEvent1070);
    	            	// The empty string passed as the second argument distinguishes a state's
    	            	// ordinary function from a property accessor, which passes the property
    	            	// name instead.
    	            	function31 = function(aStateName, "");
    	            	PopFollow();
    	            	// The null check keeps a missing result from throwing here; the template
    	            	// is then simply left null.
    	            	retText.Template = function31 == null ? null : function31.Template;

    	            }
    	            break;
    	        case 2 :
    	            // Papyrus.g:589:9: eventFunc[aStateName]
    	            {
    	            	PushFollow(Follow._eventFunc_in_stateFuncOrEvent1083);
    	            	eventFunc32 = eventFunc(aStateName);
    	            	PopFollow();
    	            	retText.Template = eventFunc32 == null ? null : eventFunc32.Template;

    	            }
    	            break;

    	    }

    	}

        catch (RecognitionException ex) 
    	{
    		ReportError(ex);
    		Recover(input,ex);
        }
        return retText;
    }
    // $ANTLR end "stateFuncOrEvent"

    // $ANTLR start "propertyBlock"
    // Papyrus.g:602:1: propertyBlock returns [string Name] : ( ^( PROPERTY propertyHeader get= propertyFunc[propertyBlock_stack.Peek().propName] set= propertyFunc[propertyBlock_stack.Peek().propName] ) | ^( AUTOPROP propertyHeader var= ID ) );
    [GrammarRule("propertyBlock")]
    private PapyrusGen.propertyBlock_return propertyBlock()
    {   
        // Each property gets its own scope entry, pushed before anything else and popped in
        // finally, so nested calls and errors never leave a stale entry on the stack.
        propertyBlock_stack.Push(new propertyBlock_scope(this));
        propertyBlock_return retval = new propertyBlock_return(this);
        retval.Start = (Tree.CommonTree)input.LT(1);

        CommonTree var = null;
        Antlr.Runtime.Tree.TemplateTreeRuleReturnScope<StringTemplate, Tree.CommonTree> get = default(Antlr.Runtime.Tree.TemplateTreeRuleReturnScope<StringTemplate, Tree.CommonTree>);

        Antlr.Runtime.Tree.TemplateTreeRuleReturnScope<StringTemplate, Tree.CommonTree> set = default(Antlr.Runtime.Tree.TemplateTreeRuleReturnScope<StringTemplate, Tree.CommonTree>);




        		// Default the scope variables
        		propertyBlock_stack.Peek().propName = "";
        		// These defaults hold when the header is missing or fails to match; for example
        		// userFlags is "0" and docString stays empty when the header has no DOCSTRING.
        		propertyBlock_stack.Peek().propType = "";
        		propertyBlock_stack.Peek().userFlags = "0";
        		propertyBlock_stack.Peek().docString = "";
        	
        try 
    	{
    	    // Papyrus.g:610:5: ( ^( PROPERTY propertyHeader get= propertyFunc[propertyBlock_stack.Peek().propName] set= propertyFunc[propertyBlock_stack.Peek().propName] ) | ^( AUTOPROP propertyHeader var= ID ) )
    	    int alt33 = 2;
    	    int LA33_0 = input.LA(1);

    	    // The node type alone picks the form: PROPERTY has getter and setter slots, AUTOPROP
    	    // has a backing variable name; anything else is a NoViableAltException.
    	    if ( (LA33_0 == PROPERTY) )
    	    {
    	        alt33 = 1;
    	    }
    	    else if ( (LA33_0 == AUTOPROP) )
    	    {
    	        alt33 = 2;
    	    }
    	    else 
    	    {
    	        NoViableAltException nvae = new NoViableAltException("", 22, 0, input, 1);

    	        throw nvae;
    	    }
    	    switch (alt33) 
    	    {
    	        case 1 :
    	            // Papyrus.g:610:9: ^( PROPERTY propertyHeader get= propertyFunc[propertyBlock_stack.Peek().propName] set= propertyFunc[propertyBlock_stack.Peek().propName] )
    	            {
    	            	Match(input,PROPERTY,Follow._PROPERTY_in_propertyBlock1116); 

    	            	Match(input, TokenTypes.Down, null); 
    	            	PushFollow(Follow._propertyHeader_in_propertyBlock1118);
    	            	// propertyHeader must run before the accessors because it fills propName
    	            	// in the scope, and that value is read as the argument of both
    	            	// propertyFunc calls below.
    	            	propertyHeader();
    	            	PopFollow();
    	            	PushFollow(Follow._propertyFunc_in_propertyBlock1122);
    	            	// The first PROPFUNC child is always treated as the getter and the second
    	            	// as the setter; either may be empty, in which case its Template is null.
    	            	get = propertyFunc(propertyBlock_stack.Peek().propName);
    	            	PopFollow();
    	            	PushFollow(Follow._propertyFunc_in_propertyBlock1127);
    	            	set = propertyFunc(propertyBlock_stack.Peek().propName);
    	            	PopFollow();

    	            	Match(input, TokenTypes.Up, null); 

    	                // Name is returned separately from the template so the caller can know the
    	                // property's name without rendering it.
    	                retval.Name = propertyBlock_stack.Peek().propName;
    	                // The fullProp template gets the header values from the scope plus both
    	                // accessor templates, with null in place of any accessor that returned no
    	                // result.
    	                retval.Template = TemplateGroup.GetInstanceOf("fullProp", new Dictionary<string, object>()
    	                                                        {
    	                                                          {"name", propertyBlock_stack.Peek().propName},
    	                                                          {"type", propertyBlock_stack.Peek().propType},
    	                                                          {"get", get == null ? (StringTemplate)null : get.Template},
    	                                                          {"set", set == null ? (StringTemplate)null : set.Template}, 
    	                                                          {"userFlags", propertyBlock_stack.Peek().userFlags},
    	                                                          {"docString", propertyBlock_stack.Peek().docString}
    	                                                        });

    	            }
    	            break;
    	        case 2 :
    	            // Papyrus.g:622:9: ^( AUTOPROP propertyHeader var= ID )
    	            {
    	            	Match(input,AUTOPROP,Follow._AUTOPROP_in_propertyBlock1182); 

    	            	Match(input, TokenTypes.Down, null); 
    	            	PushFollow(Follow._propertyHeader_in_propertyBlock1184);
    	            	propertyHeader();
    	            	PopFollow();
    	            	// For an auto property the identifier after the header is the backing
    	            	// variable, passed to the template as var.
    	            	var=(CommonTree)Match(input,ID,Follow._ID_in_propertyBlock1188); 

    	            	Match(input, TokenTypes.Up, null); 

    	                // Auto properties render through autoProp, which receives the variable
    	                // name in place of getter and setter templates.
    	                retval.Name = propertyBlock_stack.Peek().propName;
    	                retval.Template = TemplateGroup.GetInstanceOf("autoProp", new Dictionary<string, object>()
    	                                                        {
    	                                                          {"name", propertyBlock_stack.Peek().propName},
    	                                                          {"type", propertyBlock_stack.Peek().propType},
    	                                                          {"var", var.Text},
    	                                                          {"userFlags", propertyBlock_stack.Peek().userFlags}, 
    	                                                          {"docString", propertyBlock_stack.Peek().docString}
    	                                                        });

    	            }
    	            break;

    	    }
    	}

        catch (RecognitionException ex) 
    	{
    		ReportError(ex);
    		Recover(input,ex);
        }
        finally 
    	{
            // Popping here in finally keeps propertyBlock_stack balanced even when a
            // RecognitionException was recovered from or another exception escapes.
            propertyBlock_stack.Pop();
        }
        return retval;
    }
    // $ANTLR end "propertyBlock"


    // $ANTLR start "propertyHeader"
    // Papyrus.g:636:1: propertyHeader : ^( HEADER t= type n= ID u= USER_FLAGS (d= DOCSTRING )? ) ;
    [GrammarRule("propertyHeader")]
    private Antlr.Runtime.Tree.TemplateTreeRuleReturnScope<StringTemplate, Tree.CommonTree> propertyHeader()
    {
	    // Only Start is set on this return scope; the parsed values are written into the property
	    // scope for propertyBlock to render.
	    Antlr.Runtime.Tree.TemplateTreeRuleReturnScope<StringTemplate, Tree.CommonTree> retText = new Antlr.Runtime.Tree.TemplateTreeRuleReturnScope<StringTemplate, Tree.CommonTree>();
		retText.Start = (Tree.CommonTree)input.LT(1);

		CommonTree n = null;
		CommonTree u = null;
		CommonTree d = null;
		type_return t = default(type_return);


		try
    	{
    	    // Papyrus.g:637:5: ( ^( HEADER t= type n= ID u= USER_FLAGS (d= DOCSTRING )? ) )
    	    // Papyrus.g:637:9: ^( HEADER t= type n= ID u= USER_FLAGS (d= DOCSTRING )? )
    	    {
    	    	Match(input,HEADER,Follow._HEADER_in_propertyHeader1243); 

    	    	Match(input, TokenTypes.Down, null); 
    	    	// The property's type is a full type subtree, unlike the event header whose return
    	    	// slot is the NONE token.
    	    	PushFollow(Follow._type_in_propertyHeader1245);
    	    	t = type();
    	    	PopFollow();
    	    	n=(CommonTree)Match(input,ID,Follow._ID_in_propertyHeader1249); 
    	    	u=(CommonTree)Match(input,USER_FLAGS,Follow._USER_FLAGS_in_propertyHeader1251); 
    	    	// Papyrus.g:637:43: (d= DOCSTRING )?
    	    	int alt34 = 2;
    	    	int LA34_0 = input.LA(1);

    	    	if ( (LA34_0 == DOCSTRING) )
    	    	{
    	    	    alt34 = 1;
    	    	}
    	    	switch (alt34) 
    	    	{
    	    	    case 1 :
    	    	        // Papyrus.g:637:44: d= DOCSTRING
    	    	        {
    	    	        	d=(CommonTree)Match(input,DOCSTRING,Follow._DOCSTRING_in_propertyHeader1253); 

    	    	        }
    	    	        break;

    	    	}

    	    	Match(input, TokenTypes.Up, null); 

    	        {
    	          // Every field goes to the top of propertyBlock_stack, so this rule must run
    	          // while propertyBlock's scope entry is on the stack.
    	          propertyBlock_stack.Peek().propName = n.Text;
    	          // A null type result leaves propType null instead of the empty-string default.
    	          propertyBlock_stack.Peek().propType = t == null ? (string)null : t.TypeString;
    	          propertyBlock_stack.Peek().userFlags =u.Text;
    	          // Without a doc string the default set by propertyBlock is kept.
    	          if (d != null)
    	          {
    	            propertyBlock_stack.Peek().docString = d.Text;
    	          }
    	        }

    	    }

    	}

        catch (RecognitionException ex) 
    	{
    		ReportError(ex);
    		Recover(input,ex);
        }
        return retText;
    }
    // $ANTLR end "propertyHeader"


    // $ANTLR start "propertyFunc"
    // Papyrus.g:648:1: propertyFunc[string aPropName] returns [Tree.TemplateTreeRuleReturnScope<StringTemplate, Tree.CommonTree> retText] : ( ^( PROPFUNC function[ScriptObjectStateName.EmptyC, aPropName] ) | ^( PROPFUNC ) );
    [GrammarRule("propertyFunc")]
    private Antlr.Runtime.Tree.TemplateTreeRuleReturnScope<StringTemplate, Tree.CommonTree> propertyFunc(string aPropName)
    {
	    Antlr.Runtime.Tree.TemplateTreeRuleReturnScope<StringTemplate, Tree.CommonTree> retText = new Antlr.Runtime.Tree.TemplateTreeRuleReturnScope<StringTemplate, Tree.CommonTree>();
		retText.Start = (Tree.CommonTree)input.LT(1);

		function_return function33 = default(function_return);


		try
    	{
    	    // Papyrus.g:649:5: ( ^( PROPFUNC function[ScriptObjectStateName.EmptyC, aPropName] ) | ^( PROPFUNC ) )
    	    int alt35 = 2;
    	    // Two tokens of lookahead are needed because both forms begin with PROPFUNC; the token
    	    // after it decides whether the node has children.
    	    int LA35_0 = input.LA(1);

    	    if ( (LA35_0 == PROPFUNC) )
    	    {
    	        int LA35_1 = input.LA(2);

    	        // Down after PROPFUNC means the node wraps a function definition, as in PROPFUNC
    	        // DOWN FUNCTION ... UP.
    	        if ( (LA35_1 == TokenTypes.Down) )
    	        {
    	            alt35 = 1;
    	        }
    	        else if ( (LA35_1 == TokenTypes.Up || LA35_1 == PROPFUNC) )
    	        {
    	            alt35 = 2;
    	        }
    	        else 
    	        {
    	            NoViableAltException nvae = new NoViableAltException("", 24, 1, input, 2);

    	            throw nvae;
    	        }
    	    }
    	    else 
    	    {
    	        NoViableAltException nvae = new NoViableAltException("", 24, 0, input, 1);

    	        throw nvae;
    	    }
    	    switch (alt35) 
    	    {
    	        case 1 :
    	            // Papyrus.g:649:9: ^( PROPFUNC function[ScriptObjectStateName.EmptyC, aPropName] )
    	            {
    	            	Match(input,PROPFUNC,Follow._PROPFUNC_in_propertyFunc1274); 

    	            	Match(input, TokenTypes.Down, null); 
    	            	PushFollow(Follow._function_in_propertyFunc1276);
    	            	// Accessors are compiled with the empty state name and the owning
    	            	// property's name, which sets them apart from state functions.
    	            	function33 = function(ScriptObjectStateName.EmptyC, aPropName);
    	            	PopFollow();

    	            	Match(input, TokenTypes.Up, null); 

    	                retText.Template = function33 == null ? null : function33.Template;

    	            }
    	            break;
    	        case 2 :
    	            // Papyrus.g:653:9: ^( PROPFUNC )
    	            {
    	            	// An empty accessor consumes just the node, so retText.Template stays null
    	            	// and propertyBlock passes null for that slot.
    	            	Match(input,PROPFUNC,Follow._PROPFUNC_in_propertyFunc1290); 

    	            }
    	            break;

    	    }
    	}

        catch (RecognitionException ex) 
    	{
    		ReportError(ex);
    		Recover(input,ex);
        }
        return retText;
    }
    // $ANTLR end "propertyFunc"


    // $ANTLR start "groupBlock"
    // Papyrus.g:667:1: groupBlock returns [Tree.TemplateTreeRuleReturnScope<StringTemplate, Tree.CommonTree> retText] : ^( GROUP groupHeader ( groupProperty )+ ) ;
    [GrammarRule("groupBlock")]
    private Antlr.Runtime.Tree.TemplateTreeRuleReturnScope<StringTemplate, Tree.CommonTree> groupBlock()
    {   
        // A new group scope entry is pushed first so groupHeader and groupProperty write into this
        // group's own values, and it is popped in finally.
        groupBlock_stack.Push(new groupBlock_scope(this));

	    Antlr.Runtime.Tree.TemplateTreeRuleReturnScope<StringTemplate, Tree.CommonTree> retText = new Antlr.Runtime.Tree.TemplateTreeRuleReturnScope<StringTemplate, Tree.CommonTree>();
		retText.Start = (Tree.CommonTree)input.LT(1);


		   groupBlock_stack.Peek().groupName = "";
		   groupBlock_stack.Peek().userFlags = "0";
		   groupBlock_stack.Peek().docString = "";
		   // A fresh list is created for each group, so entries never carry over from a previous
		   // group.
		   groupBlock_stack.Peek().propEntries = new List<string>();
		
		try
    	{
    	    // Papyrus.g:675:5: ( ^( GROUP groupHeader ( groupProperty )+ ) )
    	    // Papyrus.g:675:9: ^( GROUP groupHeader ( groupProperty )+ )
    	    {
    	    	Match(input,GROUP,Follow._GROUP_in_groupBlock1313); 

    	    	Match(input, TokenTypes.Down, null); 
    	    	PushFollow(Follow._groupHeader_in_groupBlock1315);
    	    	// groupHeader runs before any property so the group's name, flags and doc string
    	    	// are in the scope when the template is built.
    	    	groupHeader();
    	    	PopFollow();
    	    	// Papyrus.g:675:28: ( groupProperty )+
    	    	int cnt36 = 0;
    	    	while (true)
    	    	{
    	    	    int alt36 = 2;
    	    	    int LA36_0 = input.LA(1);

    	    	    // Plain properties, auto properties and variables may all appear inside a
    	    	    // group; any other token ends the loop.
    	    	    if ( (LA36_0 == AUTOPROP || LA36_0 == PROPERTY || LA36_0 == VAR) )
    	    	    {
    	    	        alt36 = 1;
    	    	    }


    	    	    if (alt36 == 1)
    	    		{
    			    	    // Papyrus.g:675:29: groupProperty
    			    	    PushFollow(Follow._groupProperty_in_groupBlock1317);
    			    	    groupProperty();
    			    	    PopFollow();
    	    		}
    	    	    else
    	    		{
    			    	    // At least one member is required; a group with only a header throws
    			    	    // EarlyExitException, which the catch reports and recovers from.
    			    	    if ( cnt36 >= 1 ) break;
    		    	            EarlyExitException eee36 =
    		    	                new EarlyExitException(25, input);
    		    	            throw eee36;
    	    	    }
    	    	    cnt36++;
    	    	}


    	    	Match(input, TokenTypes.Up, null); 

    	        {
    	          // The template receives whatever the child rules left in the scope, including
    	          // the propEntries list that was created empty above.
    	          retText.Template = TemplateGroup.GetInstanceOf("propertyGroup", new Dictionary<string, object>()
    	                                         {
    	                                           {"name", groupBlock_stack.Peek().groupName},
    	                                           {"userFlags", groupBlock_stack.Peek().userFlags},
    	                                           {"docString", groupBlock_stack.Peek().docString},
    	                                           {"propertiesInGroup", groupBlock_stack.Peek().propEntries}
    	                                         });
    	        }

    	    }

    	}

        catch (RecognitionException ex) 
    	{
    		ReportError(ex);
    		Recover(input,ex);
        }
        finally 
    	{
            // Popping in finally keeps groupBlock_stack balanced after a recovered error, just as
            // propertyBlock does for its own stack.
            groupBlock_stack.Pop();
        }
        return retText;
    }
    // $ANTLR end "groupBlock"
}
} // namespace PCompiler
