/*
 * Translates a single function-call subtree into a code template while walking the tree.
 * function_call looks at the root token of the current node and picks one of thirteen shapes: a
 * local, parent or global call, or one of ten array operations. It then walks that node's children
 * and may pass an argument list to the parameters rule. Names of variables go through the current
 * code block scope's GetMangledVariableName, while function and type names are used as written.
 * Each shape fills an attribute dictionary and fetches the template of the matching name from
 * TemplateGroup. A function_call_scope is pushed for the whole rule and read back while the
 * attributes are built, so it must stay on top of function_call_stack until the rule ends.
 */
#pragma warning disable 168, 219
#pragma warning disable 162

using System;
using System.Collections.Generic;
using Antlr.Runtime;
using Antlr.Runtime.Tree;

using System.Collections;

namespace PCompiler {
using Antlr.Runtime;
using IList 		= System.Collections.IList;
using ArrayList 	= System.Collections.ArrayList;

using IDictionary	= System.Collections.IDictionary;
using Hashtable 	= System.Collections.Hashtable;


public partial class PapyrusGen : Antlr.Runtime.Tree.TreeParser
{

	/// <summary>
	/// Partial method declarations; if no part of the class gives them a body, C# drops these calls
	/// and their arguments entirely, so the hooks cost nothing.
	/// </summary>
	partial void EnterRule(string ruleName, int ruleIndex);
	/// <summary>
	/// Called from the finally block of function_call, so it stays paired with EnterRule even when
	/// a recognition error is reported or another exception escapes.
	/// </summary>
	partial void LeaveRule(string ruleName, int ruleIndex);

	/// <summary>
	/// Matches one call node and returns its template plus RetValue, the mangled name of the
	/// variable that receives the call's result. If a recognition error occurs, it is reported, the
	/// input is resynchronised, and the partly filled retval is still returned. Needs an entry on
	/// codeBlock_stack, whose currentScope mangles every variable name used here.
	/// </summary>
	[GrammarRule("function_call")]
	private PapyrusGen.function_call_return function_call()
	{
		// Pushed before anything else so each branch can store selfName on this call's own scope
		// entry. Peek below refers to this entry as long as anything the parameters rule pushes
		// has been popped again by the time it returns. The matching Pop is in the finally block.
		function_call_stack.Push(new function_call_scope(this));
		// Entry hook with the rule name and index 22; LeaveRule in the finally block uses the same
		// pair.
		EnterRule("function_call", 22);
		// TraceIn and TraceOut bracket the rule with the same name and index, giving a trace of
		// entry and exit for this rule.
		TraceIn("function_call", 22);
		// retval carries Start, Template and RetValue back to the caller. Start is set to the
		// current lookahead node, the root of the call subtree, before any node is consumed.
		PapyrusGen.function_call_return retval = new PapyrusGen.function_call_return(this);
		((Antlr.Runtime.Tree.TreeRuleReturnScope<CommonTree>)retval).Start = (CommonTree)input.LT(1);

		// One group of locals per alternative: the root node, its identifier children and the
		// optional parameters result. Only the group of the chosen alternative is filled; the
		// others stay null.
		CommonTree CALL21 = default(CommonTree);
		CommonTree ID22 = default(CommonTree);
		CommonTree ID23 = default(CommonTree);
		CommonTree ID24 = default(CommonTree);
		// parameters25 stays null when CALLPARAMS has no children or its first child is not PARAM;
		// the template choice for the local call tests exactly this.
		PapyrusGen.parameters_return parameters25 =default(PapyrusGen.parameters_return);

		// The parent-call group, same shape as the local-call group: a root, three identifiers and
		// an optional parameters result.
		CommonTree CALLPARENT26 = default(CommonTree);
		CommonTree ID27 = default(CommonTree);
		CommonTree ID28 = default(CommonTree);
		CommonTree ID29 = default(CommonTree);
		PapyrusGen.parameters_return parameters30 =default(PapyrusGen.parameters_return);

		// Global calls also carry three identifiers, but here the first one is a type name, not a
		// variable, and is never mangled.
		CommonTree CALLGLOBAL31 = default(CommonTree);
		CommonTree ID32 = default(CommonTree);
		CommonTree ID33 = default(CommonTree);
		CommonTree ID34 = default(CommonTree);
		PapyrusGen.parameters_return parameters35 =default(PapyrusGen.parameters_return);

		// From here on every array alternative has only two identifiers, the array variable and
		// the result variable, plus the optional parameters result.
		CommonTree __ARRAYADD36 = default(CommonTree);
		CommonTree ID37 = default(CommonTree);
		CommonTree ID38 = default(CommonTree);
		PapyrusGen.parameters_return parameters39 =default(PapyrusGen.parameters_return);

		CommonTree __ARRAYINSERT40 = default(CommonTree);
		CommonTree ID41 = default(CommonTree);
		CommonTree ID42 = default(CommonTree);
		PapyrusGen.parameters_return parameters43 =default(PapyrusGen.parameters_return);

		CommonTree __ARRAYREMOVELAST44 = default(CommonTree);
		CommonTree ID45 = default(CommonTree);
		CommonTree ID46 = default(CommonTree);
		PapyrusGen.parameters_return parameters47 =default(PapyrusGen.parameters_return);

		CommonTree __ARRAYREMOVE48 = default(CommonTree);
		CommonTree ID49 = default(CommonTree);
		CommonTree ID50 = default(CommonTree);
		PapyrusGen.parameters_return parameters51 =default(PapyrusGen.parameters_return);

		CommonTree __ARRAYCLEAR52 = default(CommonTree);
		CommonTree ID53 = default(CommonTree);
		CommonTree ID54 = default(CommonTree);
		PapyrusGen.parameters_return parameters55 =default(PapyrusGen.parameters_return);

		CommonTree __ARRAYFIND56 = default(CommonTree);
		CommonTree ID57 = default(CommonTree);
		CommonTree ID58 = default(CommonTree);
		PapyrusGen.parameters_return parameters59 =default(PapyrusGen.parameters_return);

		CommonTree ARRAYRFIND60 = default(CommonTree);
		CommonTree ID61 = default(CommonTree);
		CommonTree ID62 = default(CommonTree);
		PapyrusGen.parameters_return parameters63 =default(PapyrusGen.parameters_return);

		CommonTree __ARRAYFINDSTRUCT64 = default(CommonTree);
		CommonTree ID65 = default(CommonTree);
		CommonTree ID66 = default(CommonTree);
		PapyrusGen.parameters_return parameters67 =default(PapyrusGen.parameters_return);

		CommonTree ARRAYRFINDSTRUCT68 = default(CommonTree);
		CommonTree ID69 = default(CommonTree);
		CommonTree ID70 = default(CommonTree);
		PapyrusGen.parameters_return parameters71 =default(PapyrusGen.parameters_return);

		CommonTree ARRAYGETALLMATCHINGSTRUCTS72 = default(CommonTree);
		CommonTree ID73 = default(CommonTree);
		CommonTree ID74 = default(CommonTree);
		PapyrusGen.parameters_return parameters75 =default(PapyrusGen.parameters_return);


		// Any RecognitionException thrown by a Match or by the decision below is caught at the end
		// of this block; other exception types propagate once the finally clause has run.
		try 
    	{
    	    // alt29 picks the alternative from the type of the next node alone. Its starting value
    	    // 13 is always overwritten by a case, or the default branch throws.
    	    int alt29=13;try { DebugEnterDecision(29, false);
    	    // LA(1) is the token type of the current node, the root of the call subtree. One node
    	    // of lookahead is enough because each alternative starts with its own distinct root
    	    // token.
    	    switch (input.LA(1)) 
    	    {
    	    // A plain call on an object maps to alternative 1, the callLocal template.
    	    case CALL:
    	    	{
    	        alt29 = 1;
    	        }
    	        break;
    	    // A call to the parent's version of a function maps to alternative 2, the callParent
    	    // template.
    	    case CALLPARENT:
    	    	{
    	        alt29 = 2;
    	        }
    	        break;
    	    // A call through a type rather than an object maps to alternative 3, the callGlobal
    	    // template.
    	    case CALLGLOBAL:
    	    	{
    	        alt29 = 3;
    	        }
    	        break;
    	    // ARRAYADD through ARRAYGETALLMATCHINGSTRUCTS map to alternatives 4 to 13, each with a
    	    // template of its own name.
    	    case ARRAYADD:
    	    	{
    	        alt29 = 4;
    	        }
    	        break;
    	    case ARRAYINSERT:
    	    	{
    	        alt29 = 5;
    	        }
    	        break;
    	    case ARRAYREMOVELAST:
    	    	{
    	        alt29 = 6;
    	        }
    	        break;
    	    case ARRAYREMOVE:
    	    	{
    	        alt29 = 7;
    	        }
    	        break;
    	    case ARRAYCLEAR:
    	    	{
    	        alt29 = 8;
    	        }
    	        break;
    	    case ARRAYFIND:
    	    	{
    	        alt29 = 9;
    	        }
    	        break;
    	    case ARRAYRFIND:
    	    	{
    	        alt29 = 10;
    	        }
    	        break;
    	    case ARRAYFINDSTRUCT:
    	    	{
    	        alt29 = 11;
    	        }
    	        break;
    	    case ARRAYRFINDSTRUCT:
    	    	{
    	        alt29 = 12;
    	        }
    	        break;
    	    case ARRAYGETALLMATCHINGSTRUCTS:
    	    	{
    	        alt29 = 13;
    	        }
    	        break;
    		default:
    		    {
    		        // Any other root type means no function call stands here. Because this is
    		        // thrown inside the outer try, it is reported and recovered like a failed
    		        // match, and retval comes back without a template.
    		        NoViableAltException nvae = new NoViableAltException("", FUNCTION, 0, input);
    		        // Reported to the debug hooks before the throw, so a debugger sees the failure
    		        // at the decision point itself.
    		        DebugRecognitionException(nvae);
    		        throw nvae;
    		    }
    	    }

    		} finally { DebugExitDecision(29); }
    		// Each case matches the full child shape of its root and then builds the template. A
    		// mismatch anywhere throws out of the switch to the catch below before any template is
    		// assigned.
    		switch (alt29) 
    		{
    		    // Alternative 1, tree shape CALL with three identifiers and a CALLPARAMS node.
    		    case 1 :
    		        DebugEnterAlt(1);
    		        // PapyrusGen.g:299:2: ^( CALL ID ID ID ( CALLPARAMS (parameters )? ) )
    		        {
    		        	// DebugLocation and the DebugEnter/DebugExit calls only report grammar
    		        	// positions and decisions to debug hooks; they consume no input.
    		        	DebugLocation(299, 2);
    		        	// Consumes the CALL root. Its Line supplies the lineNo attribute, so the
    		        	// emitted code can be tied back to the source line of the call.
    		        	CALL21=(CommonTree)Match(input,CALL,Follow._CALL_in_function_call5004); 


    		        	// Down and Up are navigation markers in the flattened tree stream. Down
    		        	// enters the children of CALL, and the matching Up after the last child
    		        	// returns to sibling level; leaving either out desynchronises all later
    		        	// matching.
    		        	Match(input, TokenTypes.Down, null); 
    		        	DebugLocation(299, 6);
    		        	// The three identifiers arrive in fixed order: the object the function is
    		        	// called on, the function name, and the variable that receives the result.
    		        	// For a node CALL a Foo r, ID22 is a, ID23 is Foo and ID24 is r.
    		        	ID22=(CommonTree)Match(input,ID,Follow._ID_in_function_call5008); 
    		        	DebugLocation(299, 10);
    		        	// ID23, the function name, is later passed to the template as written,
    		        	// without mangling.
    		        	ID23=(CommonTree)Match(input,ID,Follow._ID_in_function_call5012); 
    		        	DebugLocation(299, 14);
    		        	// ID24 is the destination variable; it becomes retval.RetValue after
    		        	// mangling.
    		        	ID24=(CommonTree)Match(input,ID,Follow._ID_in_function_call5016); 
    		        	DebugLocation(299, 17);
    		        	// CALLPARAMS is required in every call tree, even one without arguments;
    		        	// only its children are optional.
    		        	Match(input, CALLPARAMS, Follow._CALLPARAMS_in_function_call5019); 
    		        	// A CALLPARAMS node without children has no Down after it in the stream,
    		        	// so this whole block, including its closing Up, is skipped.
    		        	if (input.LA(1) == TokenTypes.Down)
    		        	{
    		        	    Match(input, TokenTypes.Down, null); 
    		        	    DebugLocation(299, 31);
    		        	    // PapyrusGen.g:299:31: (parameters )?
    		        	    int alt16=2;
    		        	    // The nested try/finally blocks make sure DebugExitSubRule and
    		        	    // DebugExitDecision run even when matching throws, keeping the debug
    		        	    // enter/exit calls paired.
    		        	    try { DebugEnterSubRule(16);
    		        	    try { DebugEnterDecision(16, false);
    		        	    // Only a PARAM child leads into parameters. With any other child type
    		        	    // alt16 stays 2 and matching goes straight to the Up below, which then
    		        	    // fails because a child is still pending.
    		        	    switch ( input.LA(1) ) 
    		        	    {
    		        	        case PARAM:
    		        	    	{
    		        	            alt16 = 1;
    		        	            }
    		        	            break;
    		        	    }

    		        	    } finally { DebugExitDecision(16); }
    		        	    switch (alt16) 
    		        	    {
    		        	        case 1 :
    		        	            DebugEnterAlt(1);
    		        	            // PapyrusGen.g:0:0: parameters
    		        	            {
    		        	            	DebugLocation(299, 31);
    		        	            	// PushFollow records this rule's follow set for error
    		        	            	// recovery inside parameters, and PopFollow removes it;
    		        	            	// the two must stay paired around the call.
    		        	            	PushFollow(Follow._parameters_in_function_call5021);
    		        	            	// The parameters result supplies ParamVars and a Template
    		        	            	// of argument expressions, both forwarded to the callLocal
    		        	            	// template.
    		        	            	parameters25 = parameters();
    		        	            	PopFollow();

    		        	            }
    		        	            break;

    		        	    }
    		        	    } finally { DebugExitSubRule(16); }

    		        	    // Closes the children of CALLPARAMS that were opened by the Down
    		        	    // above.
    		        	    Match(input, TokenTypes.Up, null); 

    		        	}
    		        	// Closes the children of CALL. Only after this do the actions below run,
    		        	// so they see every matched part of the node.
    		        	Match(input, TokenTypes.Up, null); 
    		        	DebugLocation(300, 2);

    		                   // The object identifier is mangled in the current block scope and
    		                   // stored on this call's function_call_scope, then read back through
    		                   // Peek when the selfName attribute is filled.
    		                   function_call_stack.Peek().selfName = codeBlock_stack.Peek().currentScope.GetMangledVariableName((ID22 != null ? ID22.Text : default(string)));
    		                   // RetValue is the mangled destination variable; it goes into the
    		                   // template and also back to the caller through retval.
    		                   retval.RetValue =  codeBlock_stack.Peek().currentScope.GetMangledVariableName((ID24 != null ? ID24.Text : default(string)));
    		                   // Start of the parameters result is null when parameters was never
    		                   // entered, which selects the template form without args and
    		                   // paramExpressions. Example: CALL a Foo r with an empty CALLPARAMS
    		                   // gives callLocal with the mangled a, name Foo, the mangled r and
    		                   // lineNo only.
    		                   if ( (parameters25 != null ? ((Antlr.Runtime.Tree.TreeRuleReturnScope<CommonTree>)parameters25).Start : null) == null )
    		                       retval.Template =  TemplateGroup.GetInstanceOf("callLocal", new Dictionary<string, object>() {{ "selfName", function_call_stack.Peek().selfName},{ "name", (ID23 != null ? ID23.Text : default(string))},{ "retValue", retval.RetValue},{ "lineNo", CALL21.Line }});
    		                   else
    		                       retval.Template =  TemplateGroup.GetInstanceOf("callLocal", new Dictionary<string, object>() {{ "selfName", function_call_stack.Peek().selfName},{ "name", (ID23 != null ? ID23.Text : default(string))},{ "retValue", retval.RetValue},{ "args", (parameters25 != null ? parameters25.ParamVars : null) },{ "paramExpressions", (parameters25 != null ? parameters25.Template : null) },{ "lineNo", CALL21.Line }});
    		        }
    		        break;
    		    // Alternative 2, tree shape CALLPARENT with three identifiers and a CALLPARAMS
    		    // node.
    		    case 2 :
    		        DebugEnterAlt(2);
    		        // PapyrusGen.g:307:2: ^( CALLPARENT ID ID ID ( CALLPARAMS (parameters )? ) )
    		        {
    		        	DebugLocation(307, 2);
    		        	// Consumes the CALLPARENT root; its line becomes lineNo of the callParent
    		        	// template.
    		        	CALLPARENT26=(CommonTree)Match(input,CALLPARENT,Follow._CALLPARENT_in_function_call5102); 


    		        	Match(input, TokenTypes.Down, null); 
    		        	DebugLocation(307, 12);
    		        	ID27=(CommonTree)Match(input,ID,Follow._ID_in_function_call5106); 
    		        	DebugLocation(307, 16);
    		        	// ID28 names the called function and is used unmangled in the template.
    		        	ID28=(CommonTree)Match(input,ID,Follow._ID_in_function_call5110); 
    		        	DebugLocation(307, 20);
    		        	// ID29 is the variable that receives the result of the parent call.
    		        	ID29=(CommonTree)Match(input,ID,Follow._ID_in_function_call5114); 
    		        	DebugLocation(307, 23);
    		        	Match(input, CALLPARAMS, Follow._CALLPARAMS_in_function_call5117); 
    		        	// As in the local call, an argument-less CALLPARAMS has no Down, and the
    		        	// nested match is skipped.
    		        	if (input.LA(1) == TokenTypes.Down)
    		        	{
    		        	    Match(input, TokenTypes.Down, null); 
    		        	    DebugLocation(307, 37);
    		        	    // PapyrusGen.g:307:37: (parameters )?
    		        	    int alt17=2;
    		        	    try { DebugEnterSubRule(17);
    		        	    try { DebugEnterDecision(17, false);
    		        	    switch ( input.LA(1) ) 
    		        	    {
    		        	        case PARAM:
    		        	    	{
    		        	            alt17 = 1;
    		        	            }
    		        	            break;
    		        	    }

    		        	    } finally { DebugExitDecision(17); }
    		        	    switch (alt17) 
    		        	    {
    		        	        case 1 :
    		        	            DebugEnterAlt(1);
    		        	            // PapyrusGen.g:0:0: parameters
    		        	            {
    		        	            	DebugLocation(307, 37);
    		        	            	PushFollow(Follow._parameters_in_function_call5119);
    		        	            	// Fills parameters30, which decides below whether
    		        	            	// callParent gets args and paramExpressions.
    		        	            	parameters30 = parameters();
    		        	            	PopFollow();

    		        	            }
    		        	            break;

    		        	    }
    		        	    } finally { DebugExitSubRule(17); }

    		        	    Match(input, TokenTypes.Up, null); 

    		        	}
    		        	// Closes the children of CALLPARENT before the actions run.
    		        	Match(input, TokenTypes.Up, null); 
    		        	DebugLocation(308, 2);

    		                   // This branch sets no selfName. The callParent attributes are only
    		                   // the function name, retValue, lineNo and, when arguments exist,
    		                   // args and paramExpressions.
    		                   retval.RetValue =  codeBlock_stack.Peek().currentScope.GetMangledVariableName((ID29 != null ? ID29.Text : default(string)));
    		                   // Same argument test as the local call: without a parameters
    		                   // result, the template gets neither args nor paramExpressions.
    		                   if ( (parameters30 != null ? ((Antlr.Runtime.Tree.TreeRuleReturnScope<CommonTree>)parameters30).Start : null) == null )
    		                       retval.Template =  TemplateGroup.GetInstanceOf("callParent", new Dictionary<string, object>() {{ "name", (ID28 != null ? ID28.Text : default(string))},{ "retValue", retval.RetValue},{ "lineNo", CALLPARENT26.Line }});
    		                   else
    		                       retval.Template =  TemplateGroup.GetInstanceOf("callParent", new Dictionary<string, object>() {{ "name", (ID28 != null ? ID28.Text : default(string))},{ "retValue", retval.RetValue},{ "args", (parameters30 != null ? parameters30.ParamVars : null) },{ "paramExpressions", (parameters30 != null ? parameters30.Template : null) },{ "lineNo", CALLPARENT26.Line }});
    		        }
    		        break;
    		    // Alternative 3, tree shape CALLGLOBAL with three identifiers and a CALLPARAMS
    		    // node.
    		    case 3 :
    		        DebugEnterAlt(3);
    		        // PapyrusGen.g:315:2: ^( CALLGLOBAL ID ID ID ( CALLPARAMS (parameters )? ) )
    		        {
    		        	DebugLocation(315, 2);
    		        	// Consumes the CALLGLOBAL root, whose line becomes lineNo of the
    		        	// callGlobal template.
    		        	CALLGLOBAL31=(CommonTree)Match(input,CALLGLOBAL,Follow._CALLGLOBAL_in_function_call5190); 


    		        	Match(input, TokenTypes.Down, null); 
    		        	DebugLocation(315, 13);
    		        	// ID32 is the type that owns the function and ID33 the function's name.
    		        	// Both are passed unmangled as objType and name.
    		        	ID32=(CommonTree)Match(input,ID,Follow._ID_in_function_call5194); 
    		        	DebugLocation(315, 16);
    		        	ID33=(CommonTree)Match(input,ID,Follow._ID_in_function_call5198); 
    		        	DebugLocation(315, 20);
    		        	// ID34 is the only identifier of this shape that goes through the scope's
    		        	// name mangling.
    		        	ID34=(CommonTree)Match(input,ID,Follow._ID_in_function_call5202); 
    		        	DebugLocation(315, 23);
    		        	Match(input, CALLPARAMS, Follow._CALLPARAMS_in_function_call5205); 
    		        	if (input.LA(1) == TokenTypes.Down)
    		        	{
    		        	    Match(input, TokenTypes.Down, null); 
    		        	    DebugLocation(315, 37);
    		        	    // PapyrusGen.g:315:37: (parameters )?
    		        	    int alt18=2;
    		        	    try { DebugEnterSubRule(18);
    		        	    try { DebugEnterDecision(18, false);
    		        	    switch ( input.LA(1) ) 
    		        	    {
    		        	        case PARAM:
    		        	    	{
    		        	            alt18 = 1;
    		        	            }
    		        	            break;
    		        	    }

    		        	    } finally { DebugExitDecision(18); }
    		        	    switch (alt18) 
    		        	    {
    		        	        case 1 :
    		        	            DebugEnterAlt(1);
    		        	            // PapyrusGen.g:0:0: parameters
    		        	            {
    		        	            	DebugLocation(315, 37);
    		        	            	PushFollow(Follow._parameters_in_function_call5207);
    		        	            	// Fills parameters35; the choice between the two
    		        	            	// callGlobal forms below depends only on it.
    		        	            	parameters35 = parameters();
    		        	            	PopFollow();

    		        	            }
    		        	            break;

    		        	    }
    		        	    } finally { DebugExitSubRule(18); }

    		        	    Match(input, TokenTypes.Up, null); 

    		        	}
    		        	// Closes the children of CALLGLOBAL before the actions run.
    		        	Match(input, TokenTypes.Up, null); 
    		        	DebugLocation(316, 2);

    		                   // Only the result identifier is mangled here. The call has no
    		                   // object, so the selfName of this call's scope is left as the fresh
    		                   // push set it.
    		                   retval.RetValue =  codeBlock_stack.Peek().currentScope.GetMangledVariableName((ID34 != null ? ID34.Text : default(string)));
    		                   // For CALLGLOBAL T G r with arguments, callGlobal receives objType
    		                   // T, name G, the mangled r, args and paramExpressions from
    		                   // parameters35, and lineNo.
    		                   if ( (parameters35 != null ? ((Antlr.Runtime.Tree.TreeRuleReturnScope<CommonTree>)parameters35).Start : null) == null )
    		                       retval.Template =  TemplateGroup.GetInstanceOf("callGlobal", new Dictionary<string, object>() {{ "objType", (ID32 != null ? ID32.Text : default(string))},{ "name", (ID33 != null ? ID33.Text : default(string))},{ "retValue", retval.RetValue},{ "lineNo", CALLGLOBAL31.Line }});
    		                   else
    		                       retval.Template =  TemplateGroup.GetInstanceOf("callGlobal", new Dictionary<string, object>() {{ "objType", (ID32 != null ? ID32.Text : default(string))},{ "name", (ID33 != null ? ID33.Text : default(string))},{ "retValue", retval.RetValue},{ "args", (parameters35 != null ? parameters35.ParamVars : null) },{ "paramExpressions", (parameters35 != null ? parameters35.Template : null) },{ "lineNo", CALLGLOBAL31.Line }});
    		        }
    		        break;
    		    // Alternative 4, tree shape ARRAYADD with two identifiers and a CALLPARAMS node.
    		    case 4 :
    		        DebugEnterAlt(4);
    		        // PapyrusGen.g:324:2: ^( ARRAYADD ID ID ( CALLPARAMS (parameters )? ) )
    		        {
    		        	DebugLocation(324, 2);
    		        	// Array operations share one layout: two identifiers followed by
    		        	// CALLPARAMS. There is no separate function-name child, since the template
    		        	// name already fixes the operation.
    		        	__ARRAYADD36=(CommonTree)Match(input,ARRAYADD,Follow._ARRAYADD_in_function_call5288); 


    		        	Match(input, TokenTypes.Down, null); 
    		        	DebugLocation(324, 13);
    		        	// ID37 is the array variable the operation acts on; after mangling it
    		        	// becomes selfName.
    		        	ID37=(CommonTree)Match(input,ID,Follow._ID_in_function_call5292); 
    		        	DebugLocation(324, 17);
    		        	// ID38 is the variable that receives the operation's result.
    		        	ID38=(CommonTree)Match(input,ID,Follow._ID_in_function_call5296); 
    		        	DebugLocation(324, 20);
    		        	// Any values beyond the array and the result variable travel under
    		        	// CALLPARAMS as parameters, never as extra identifiers.
    		        	Match(input, CALLPARAMS, Follow._CALLPARAMS_in_function_call5299); 
    		        	if (input.LA(1) == TokenTypes.Down)
    		        	{
    		        	    Match(input, TokenTypes.Down, null); 
    		        	    DebugLocation(324, 34);
    		        	    // PapyrusGen.g:324:34: (parameters )?
    		        	    int alt19=2;
    		        	    try { DebugEnterSubRule(19);
    		        	    try { DebugEnterDecision(19, false);
    		        	    switch ( input.LA(1) ) 
    		        	    {
    		        	        case PARAM:
    		        	    	{
    		        	            alt19 = 1;
    		        	            }
    		        	            break;
    		        	    }

    		        	    } finally { DebugExitDecision(19); }
    		        	    switch (alt19) 
    		        	    {
    		        	        case 1 :
    		        	            DebugEnterAlt(1);
    		        	            // PapyrusGen.g:0:0: parameters
    		        	            {
    		        	            	DebugLocation(324, 34);
    		        	            	PushFollow(Follow._parameters_in_function_call5301);
    		        	            	parameters39 = parameters();
    		        	            	PopFollow();

    		        	            }
    		        	            break;

    		        	    }
    		        	    } finally { DebugExitSubRule(19); }

    		        	    Match(input, TokenTypes.Up, null); 

    		        	}
    		        	Match(input, TokenTypes.Up, null); 
    		        	DebugLocation(325, 2);

    		                   // As with a local call, selfName is written to this call's scope
    		                   // and read back for the template, so the array name reaches
    		                   // arrayAdd in mangled form.
    		                   function_call_stack.Peek().selfName = codeBlock_stack.Peek().currentScope.GetMangledVariableName((ID37 != null ? ID37.Text : default(string)));
    		                   retval.RetValue =  codeBlock_stack.Peek().currentScope.GetMangledVariableName((ID38 != null ? ID38.Text : default(string)));
    		                   // arrayAdd is requested without args or paramExpressions when the
    		                   // node had no PARAM children.
    		                   if ( (parameters39 != null ? ((Antlr.Runtime.Tree.TreeRuleReturnScope<CommonTree>)parameters39).Start : null) == null )
    		                       retval.Template =  TemplateGroup.GetInstanceOf("arrayAdd", new Dictionary<string, object>() {{ "selfName", function_call_stack.Peek().selfName},{ "retValue", retval.RetValue},{ "lineNo", __ARRAYADD36.Line }});
    		                   else
    		                       retval.Template =  TemplateGroup.GetInstanceOf("arrayAdd", new Dictionary<string, object>() {{ "selfName", function_call_stack.Peek().selfName},{ "retValue", retval.RetValue},{ "args", (parameters39 != null ? parameters39.ParamVars : null) },{ "paramExpressions", (parameters39 != null ? parameters39.Template : null) },{ "lineNo", __ARRAYADD36.Line }});
    		        }
    		        break;
    		    // Alternative 5, tree shape ARRAYINSERT with two identifiers and a CALLPARAMS
    		    // node.
    		    case 5 :
    		        DebugEnterAlt(5);
    		        // PapyrusGen.g:333:2: ^( ARRAYINSERT ID ID ( CALLPARAMS (parameters )? ) )
    		        {
    		        	DebugLocation(333, 2);
    		        	// Same shape as ARRAYADD; only the root token and the template name
    		        	// arrayInsert differ.
    		        	__ARRAYINSERT40=(CommonTree)Match(input,ARRAYINSERT,Follow._ARRAYINSERT_in_function_call5372); 


    		        	Match(input, TokenTypes.Down, null); 
    		        	DebugLocation(333, 15);
    		        	ID41=(CommonTree)Match(input,ID,Follow._ID_in_function_call5376); 
    		        	DebugLocation(333, 19);
    		        	ID42=(CommonTree)Match(input,ID,Follow._ID_in_function_call5380); 
    		        	DebugLocation(333, 22);
    		        	Match(input, CALLPARAMS, Follow._CALLPARAMS_in_function_call5383); 
    		        	if (input.LA(1) == TokenTypes.Down)
    		        	{
    		        	    Match(input, TokenTypes.Down, null); 
    		        	    DebugLocation(333, 36);
    		        	    // PapyrusGen.g:333:36: (parameters )?
    		        	    int alt20=2;
    		        	    try { DebugEnterSubRule(20);
    		        	    try { DebugEnterDecision(20, false);
    		        	    switch ( input.LA(1) ) 
    		        	    {
    		        	        case PARAM:
    		        	    	{
    		        	            alt20 = 1;
    		        	            }
    		        	            break;
    		        	    }

    		        	    } finally { DebugExitDecision(20); }
    		        	    switch (alt20) 
    		        	    {
    		        	        case 1 :
    		        	            DebugEnterAlt(1);
    		        	            // PapyrusGen.g:0:0: parameters
    		        	            {
    		        	            	DebugLocation(333, 36);
    		        	            	PushFollow(Follow._parameters_in_function_call5385);
    		        	            	// Fills parameters43, which supplies the arguments for the
    		        	            	// arrayInsert template when present.
    		        	            	parameters43 = parameters();
    		        	            	PopFollow();

    		        	            }
    		        	            break;

    		        	    }
    		        	    } finally { DebugExitSubRule(20); }

    		        	    Match(input, TokenTypes.Up, null); 

    		        	}
    		        	Match(input, TokenTypes.Up, null); 
    		        	DebugLocation(334, 2);

    		                   // The array variable is mangled and stored as selfName on this
    		                   // call's scope, as in the other array branches.
    		                   function_call_stack.Peek().selfName = codeBlock_stack.Peek().currentScope.GetMangledVariableName((ID41 != null ? ID41.Text : default(string)));
    		                   retval.RetValue =  codeBlock_stack.Peek().currentScope.GetMangledVariableName((ID42 != null ? ID42.Text : default(string)));
    		                   // Both attribute sets take lineNo from the ARRAYINSERT root's line.
    		                   if ( (parameters43 != null ? ((Antlr.Runtime.Tree.TreeRuleReturnScope<CommonTree>)parameters43).Start : null) == null )
    		                       retval.Template =  TemplateGroup.GetInstanceOf("arrayInsert", new Dictionary<string, object>() {{ "selfName", function_call_stack.Peek().selfName},{ "retValue", retval.RetValue},{ "lineNo", __ARRAYINSERT40.Line }});
    		                   else
    		                       retval.Template =  TemplateGroup.GetInstanceOf("arrayInsert", new Dictionary<string, object>() {{ "selfName", function_call_stack.Peek().selfName},{ "retValue", retval.RetValue},{ "args", (parameters43 != null ? parameters43.ParamVars : null) },{ "paramExpressions", (parameters43 != null ? parameters43.Template : null) },{ "lineNo", __ARRAYINSERT40.Line }});
    		        }
    		        break;
    		    // Alternative 6, tree shape ARRAYREMOVELAST with two identifiers and a CALLPARAMS
    		    // node.
    		    case 6 :
    		        DebugEnterAlt(6);
    		        // PapyrusGen.g:341:2: ^( ARRAYREMOVELAST ID ID ( CALLPARAMS (parameters )? ) )
    		        {
    		        	DebugLocation(341, 2);
    		        	// Consumes the ARRAYREMOVELAST root; its line becomes lineNo of the
    		        	// arrayRemoveLast template.
    		        	__ARRAYREMOVELAST44=(CommonTree)Match(input,ARRAYREMOVELAST,Follow._ARRAYREMOVELAST_in_function_call5456); 


    		        	Match(input, TokenTypes.Down, null); 
    		        	DebugLocation(341, 20);
    		        	ID45=(CommonTree)Match(input,ID,Follow._ID_in_function_call5460); 
    		        	DebugLocation(341, 24);
    		        	ID46=(CommonTree)Match(input,ID,Follow._ID_in_function_call5464); 
    		        	DebugLocation(341, 27);
    		        	Match(input, CALLPARAMS, Follow._CALLPARAMS_in_function_call5467); 
    		        	// An empty CALLPARAMS is accepted here as in every other alternative;
    		        	// arrayRemoveLast then gets no args.
    		        	if (input.LA(1) == TokenTypes.Down)
    		        	{
    		        	    Match(input, TokenTypes.Down, null); 
    		        	    DebugLocation(341, 41);
    		        	    // PapyrusGen.g:341:41: (parameters )?
    		        	    int alt21=2;
    		        	    try { DebugEnterSubRule(21);
    		        	    try { DebugEnterDecision(21, false);
    		        	    switch ( input.LA(1) ) 
    		        	    {
    		        	        case PARAM:
    		        	    	{
    		        	            alt21 = 1;
    		        	            }
    		        	            break;
    		        	    }

    		        	    } finally { DebugExitDecision(21); }
    		        	    switch (alt21) 
    		        	    {
    		        	        case 1 :
    		        	            DebugEnterAlt(1);
    		        	            // PapyrusGen.g:0:0: parameters
    		        	            {
    		        	            	DebugLocation(341, 41);
    		        	            	PushFollow(Follow._parameters_in_function_call5469);
    		        	            	parameters47 = parameters();
    		        	            	PopFollow();

    		        	            }
    		        	            break;

    		        	    }
    		        	    } finally { DebugExitSubRule(21); }

    		        	    Match(input, TokenTypes.Up, null); 

    		        	}
    		        	Match(input, TokenTypes.Up, null); 
    		        	DebugLocation(342, 2);

    		                   // The mangled array name becomes selfName for arrayRemoveLast.
    		                   function_call_stack.Peek().selfName = codeBlock_stack.Peek().currentScope.GetMangledVariableName((ID45 != null ? ID45.Text : default(string)));
    		                   retval.RetValue =  codeBlock_stack.Peek().currentScope.GetMangledVariableName((ID46 != null ? ID46.Text : default(string)));
    		                   // Chooses the no-argument form whenever parameters47 is null, which
    		                   // is the usual case for a node with an empty CALLPARAMS.
    		                   if ( (parameters47 != null ? ((Antlr.Runtime.Tree.TreeRuleReturnScope<CommonTree>)parameters47).Start : null) == null )
    		                       retval.Template =  TemplateGroup.GetInstanceOf("arrayRemoveLast", new Dictionary<string, object>() {{ "selfName", function_call_stack.Peek().selfName},{ "retValue", retval.RetValue},{ "lineNo", __ARRAYREMOVELAST44.Line }});
    		                   else
    		                       retval.Template =  TemplateGroup.GetInstanceOf("arrayRemoveLast", new Dictionary<string, object>() {{ "selfName", function_call_stack.Peek().selfName},{ "retValue", retval.RetValue},{ "args", (parameters47 != null ? parameters47.ParamVars : null) },{ "paramExpressions", (parameters47 != null ? parameters47.Template : null) },{ "lineNo", __ARRAYREMOVELAST44.Line }});
    		        }
    		        break;
    		    // Alternative 7, tree shape ARRAYREMOVE with two identifiers and a CALLPARAMS
    		    // node.
    		    case 7 :
    		        DebugEnterAlt(7);
    		        // PapyrusGen.g:349:2: ^( ARRAYREMOVE ID ID ( CALLPARAMS (parameters )? ) )
    		        {
    		        	DebugLocation(349, 2);
    		        	// Consumes the ARRAYREMOVE root; its line becomes lineNo of the
    		        	// arrayRemove template.
    		        	__ARRAYREMOVE48=(CommonTree)Match(input,ARRAYREMOVE,Follow._ARRAYREMOVE_in_function_call5540); 


    		        	Match(input, TokenTypes.Down, null); 
    		        	DebugLocation(349, 16);
    		        	ID49=(CommonTree)Match(input,ID,Follow._ID_in_function_call5544); 
    		        	DebugLocation(349, 20);
    		        	ID50=(CommonTree)Match(input,ID,Follow._ID_in_function_call5548); 
    		        	DebugLocation(349, 23);
    		        	Match(input, CALLPARAMS, Follow._CALLPARAMS_in_function_call5551); 
    		        	if (input.LA(1) == TokenTypes.Down)
    		        	{
    		        	    Match(input, TokenTypes.Down, null); 
    		        	    DebugLocation(349, 37);
    		        	    // PapyrusGen.g:349:37: (parameters )?
    		        	    int alt22=2;
    		        	    try { DebugEnterSubRule(22);
    		        	    try { DebugEnterDecision(22, false);
    		        	    switch ( input.LA(1) ) 
    		        	    {
    		        	        case PARAM:
    		        	    	{
    		        	            alt22 = 1;
    		        	            }
    		        	            break;
    		        	    }

    		        	    } finally { DebugExitDecision(22); }
    		        	    switch (alt22) 
    		        	    {
    		        	        case 1 :
    		        	            DebugEnterAlt(1);
    		        	            // PapyrusGen.g:0:0: parameters
    		        	            {
    		        	            	DebugLocation(349, 37);
    		        	            	PushFollow(Follow._parameters_in_function_call5553);
    		        	            	parameters51 = parameters();
    		        	            	PopFollow();

    		        	            }
    		        	            break;

    		        	    }
    		        	    } finally { DebugExitSubRule(22); }

    		        	    Match(input, TokenTypes.Up, null); 

    		        	}
    		        	Match(input, TokenTypes.Up, null); 
    		        	DebugLocation(350, 2);

    		                   // The mangled array name becomes selfName and the mangled second
    		                   // identifier becomes RetValue for arrayRemove.
    		                   function_call_stack.Peek().selfName = codeBlock_stack.Peek().currentScope.GetMangledVariableName((ID49 != null ? ID49.Text : default(string)));
    		                   retval.RetValue =  codeBlock_stack.Peek().currentScope.GetMangledVariableName((ID50 != null ? ID50.Text : default(string)));
    		                   // The arguments of the removal reach arrayRemove only through args
    		                   // and paramExpressions from parameters51.
    		                   if ( (parameters51 != null ? ((Antlr.Runtime.Tree.TreeRuleReturnScope<CommonTree>)parameters51).Start : null) == null )
    		                       retval.Template =  TemplateGroup.GetInstanceOf("arrayRemove", new Dictionary<string, object>() {{ "selfName", function_call_stack.Peek().selfName},{ "retValue", retval.RetValue},{ "lineNo", __ARRAYREMOVE48.Line }});
    		                   else
    		                       retval.Template =  TemplateGroup.GetInstanceOf("arrayRemove", new Dictionary<string, object>() {{ "selfName", function_call_stack.Peek().selfName},{ "retValue", retval.RetValue},{ "args", (parameters51 != null ? parameters51.ParamVars : null) },{ "paramExpressions", (parameters51 != null ? parameters51.Template : null) },{ "lineNo", __ARRAYREMOVE48.Line }});
    		        }
    		        break;
    		    // Alternative 8, tree shape ARRAYCLEAR with two identifiers and a CALLPARAMS node.
    		    case 8 :
    		        DebugEnterAlt(8);
    		        // PapyrusGen.g:358:2: ^( ARRAYCLEAR ID ID ( CALLPARAMS (parameters )? ) )
    		        {
    		        	DebugLocation(358, 2);
    		        	// Consumes the ARRAYCLEAR root; its line becomes lineNo of the arrayClear
    		        	// template.
    		        	__ARRAYCLEAR52=(CommonTree)Match(input,ARRAYCLEAR,Follow._ARRAYCLEAR_in_function_call5624); 


    		        	Match(input, TokenTypes.Down, null); 
    		        	DebugLocation(358, 16);
    		        	ID53=(CommonTree)Match(input,ID,Follow._ID_in_function_call5628); 
    		        	DebugLocation(358, 19);
    		        	ID54=(CommonTree)Match(input,ID,Follow._ID_in_function_call5632); 
    		        	DebugLocation(358, 22);
    		        	Match(input, CALLPARAMS, Follow._CALLPARAMS_in_function_call5635); 
    		        	if (input.LA(1) == TokenTypes.Down)
    		        	{
    		        	    Match(input, TokenTypes.Down, null); 
    		        	    DebugLocation(358, 36);
    		        	    // PapyrusGen.g:358:36: (parameters )?
    		        	    int alt23=2;
    		        	    try { DebugEnterSubRule(23);
    		        	    try { DebugEnterDecision(23, false);
    		        	    switch ( input.LA(1) ) 
    		        	    {
    		        	        case PARAM:
    		        	    	{
    		        	            alt23 = 1;
    		        	            }
    		        	            break;
    		        	    }

    		        	    } finally { DebugExitDecision(23); }
    		        	    switch (alt23) 
    		        	    {
    		        	        case 1 :
    		        	            DebugEnterAlt(1);
    		        	            // PapyrusGen.g:0:0: parameters
    		        	            {
    		        	            	DebugLocation(358, 36);
    		        	            	PushFollow(Follow._parameters_in_function_call5637);
    		        	            	parameters55 = parameters();
    		        	            	PopFollow();

    		        	            }
    		        	            break;

    		        	    }
    		        	    } finally { DebugExitSubRule(23); }

    		        	    Match(input, TokenTypes.Up, null); 

    		        	}
    		        	Match(input, TokenTypes.Up, null); 
    		        	DebugLocation(359, 2);

    		                   // Even this operation carries a result identifier, so RetValue is
    		                   // always set when matching succeeds.
    		                   function_call_stack.Peek().selfName = codeBlock_stack.Peek().currentScope.GetMangledVariableName((ID53 != null ? ID53.Text : default(string)));
    		                   retval.RetValue =  codeBlock_stack.Peek().currentScope.GetMangledVariableName((ID54 != null ? ID54.Text : default(string)));
    		                   // Picks between the two arrayClear forms by whether a parameters
    		                   // result was produced.
    		                   if ( (parameters55 != null ? ((Antlr.Runtime.Tree.TreeRuleReturnScope<CommonTree>)parameters55).Start : null) == null )
    		                       retval.Template =  TemplateGroup.GetInstanceOf("arrayClear", new Dictionary<string, object>() {{ "selfName", function_call_stack.Peek().selfName},{ "retValue", retval.RetValue},{ "lineNo", __ARRAYCLEAR52.Line }});
    		                   else
    		                       retval.Template =  TemplateGroup.GetInstanceOf("arrayClear", new Dictionary<string, object>() {{ "selfName", function_call_stack.Peek().selfName},{ "retValue", retval.RetValue},{ "args", (parameters55 != null ? parameters55.ParamVars : null) },{ "paramExpressions", (parameters55 != null ? parameters55.Template : null) },{ "lineNo", __ARRAYCLEAR52.Line }});
    		        }
    		        break;
    		    // Alternative 9, tree shape ARRAYFIND with two identifiers and a CALLPARAMS node.
    		    case 9 :
    		        DebugEnterAlt(9);
    		        // PapyrusGen.g:366:2: ^( ARRAYFIND ID ID ( CALLPARAMS (parameters )? ) )
    		        {
    		        	DebugLocation(366, 2);
    		        	// Consumes the ARRAYFIND root; its line becomes lineNo of the arrayFind
    		        	// template.
    		        	__ARRAYFIND56=(CommonTree)Match(input,ARRAYFIND,Follow._ARRAYFIND_in_function_call5708); 


    		        	Match(input, TokenTypes.Down, null); 
    		        	DebugLocation(366, 14);
    		        	ID57=(CommonTree)Match(input,ID,Follow._ID_in_function_call5712); 
    		        	DebugLocation(366, 18);
    		        	ID58=(CommonTree)Match(input,ID,Follow._ID_in_function_call5716); 
    		        	DebugLocation(366, 21);
    		        	Match(input, CALLPARAMS, Follow._CALLPARAMS_in_function_call5719); 
    		        	if (input.LA(1) == TokenTypes.Down)
    		        	{
    		        	    Match(input, TokenTypes.Down, null); 
    		        	    DebugLocation(366, 35);
    		        	    // PapyrusGen.g:366:35: (parameters )?
    		        	    int alt24=2;
    		        	    try { DebugEnterSubRule(24);
    		        	    try { DebugEnterDecision(24, false);
    		        	    switch ( input.LA(1) ) 
    		        	    {
    		        	        case PARAM:
    		        	    	{
    		        	            alt24 = 1;
    		        	            }
    		        	            break;
    		        	    }

    		        	    } finally { DebugExitDecision(24); }
    		        	    switch (alt24) 
    		        	    {
    		        	        case 1 :
    		        	            DebugEnterAlt(1);
    		        	            // PapyrusGen.g:0:0: parameters
    		        	            {
    		        	            	DebugLocation(366, 35);
    		        	            	PushFollow(Follow._parameters_in_function_call5721);
    		        	            	parameters59 = parameters();
    		        	            	PopFollow();

    		        	            }
    		        	            break;

    		        	    }
    		        	    } finally { DebugExitSubRule(24); }

    		        	    Match(input, TokenTypes.Up, null); 

    		        	}
    		        	Match(input, TokenTypes.Up, null); 
    		        	DebugLocation(367, 2);

    		                   function_call_stack.Peek().selfName = codeBlock_stack.Peek().currentScope.GetMangledVariableName((ID57 != null ? ID57.Text : default(string)));
    		                   // retValue names the variable into which the arrayFind template
    		                   // stores its result.
    		                   retval.RetValue =  codeBlock_stack.Peek().currentScope.GetMangledVariableName((ID58 != null ? ID58.Text : default(string)));
    		                   // The values to search for reach arrayFind only as args and
    		                   // paramExpressions from parameters59.
    		                   if ( (parameters59 != null ? ((Antlr.Runtime.Tree.TreeRuleReturnScope<CommonTree>)parameters59).Start : null) == null )
    		                       retval.Template =  TemplateGroup.GetInstanceOf("arrayFind", new Dictionary<string, object>() {{ "selfName", function_call_stack.Peek().selfName},{ "retValue", retval.RetValue},{ "lineNo", __ARRAYFIND56.Line }});
    		                   else
    		                       retval.Template =  TemplateGroup.GetInstanceOf("arrayFind", new Dictionary<string, object>() {{ "selfName", function_call_stack.Peek().selfName},{ "retValue", retval.RetValue},{ "args", (parameters59 != null ? parameters59.ParamVars : null) },{ "paramExpressions", (parameters59 != null ? parameters59.Template : null) },{ "lineNo", __ARRAYFIND56.Line }});
    		        }
    		        break;
    		    // Alternative 10, tree shape ARRAYRFIND with two identifiers and a CALLPARAMS
    		    // node.
    		    case 10 :
    		        DebugEnterAlt(10);
    		        // PapyrusGen.g:375:2: ^( ARRAYRFIND ID ID ( CALLPARAMS (parameters )? ) )
    		        {
    		        	DebugLocation(375, 2);
    		        	// ARRAYRFIND has its own root token and template, arrayRFind, but the same
    		        	// tree shape as ARRAYFIND.
    		        	ARRAYRFIND60=(CommonTree)Match(input,ARRAYRFIND,Follow._ARRAYRFIND_in_function_call5792); 


    		        	Match(input, TokenTypes.Down, null); 
    		        	DebugLocation(375, 15);
    		        	ID61=(CommonTree)Match(input,ID,Follow._ID_in_function_call5796); 
    		        	DebugLocation(375, 19);
    		        	ID62=(CommonTree)Match(input,ID,Follow._ID_in_function_call5800); 
    		        	DebugLocation(375, 22);
    		        	Match(input, CALLPARAMS, Follow._CALLPARAMS_in_function_call5803); 
    		        	if (input.LA(1) == TokenTypes.Down)
    		        	{
    		        	    Match(input, TokenTypes.Down, null); 
    		        	    DebugLocation(375, 36);
    		        	    // PapyrusGen.g:375:36: (parameters )?
    		        	    int alt25=2;
    		        	    try { DebugEnterSubRule(25);
    		        	    try { DebugEnterDecision(25, false);
    		        	    switch ( input.LA(1) ) 
    		        	    {
    		        	        case PARAM:
    		        	    	{
    		        	            alt25 = 1;
    		        	            }
    		        	            break;
    		        	    }

    		        	    } finally { DebugExitDecision(25); }
    		        	    switch (alt25) 
    		        	    {
    		        	        case 1 :
    		        	            DebugEnterAlt(1);
    		        	            // PapyrusGen.g:0:0: parameters
    		        	            {
    		        	            	DebugLocation(375, 36);
    		        	            	PushFollow(Follow._parameters_in_function_call5805);
    		        	            	parameters63 = parameters();
    		        	            	PopFollow();

    		        	            }
    		        	            break;

    		        	    }
    		        	    } finally { DebugExitSubRule(25); }

    		        	    Match(input, TokenTypes.Up, null); 

    		        	}
    		        	Match(input, TokenTypes.Up, null); 
    		        	DebugLocation(376, 2);

    		                   // The array name is mangled into selfName exactly as for ARRAYFIND.
    		                   function_call_stack.Peek().selfName = codeBlock_stack.Peek().currentScope.GetMangledVariableName((ID61 != null ? ID61.Text : default(string)));
    		                   retval.RetValue =  codeBlock_stack.Peek().currentScope.GetMangledVariableName((ID62 != null ? ID62.Text : default(string)));
    		                   if ( (parameters63 != null ? ((Antlr.Runtime.Tree.TreeRuleReturnScope<CommonTree>)parameters63).Start : null) == null )
    		                       retval.Template =  TemplateGroup.GetInstanceOf("arrayRFind", new Dictionary<string, object>() {{ "selfName", function_call_stack.Peek().selfName},{ "retValue", retval.RetValue},{ "lineNo", ARRAYRFIND60.Line }});
    		                   else
    		                       retval.Template =  TemplateGroup.GetInstanceOf("arrayRFind", new Dictionary<string, object>() {{ "selfName", function_call_stack.Peek().selfName},{ "retValue", retval.RetValue},{ "args", (parameters63 != null ? parameters63.ParamVars : null) },{ "paramExpressions", (parameters63 != null ? parameters63.Template : null) },{ "lineNo", ARRAYRFIND60.Line }});
    		        }
    		        break;
    		    // Alternative 11, tree shape ARRAYFINDSTRUCT with two identifiers and a CALLPARAMS
    		    // node.
    		    case 11 :
    		        DebugEnterAlt(11);
    		        // PapyrusGen.g:384:2: ^( ARRAYFINDSTRUCT ID ID ( CALLPARAMS (parameters )? ) )
    		        {
    		        	DebugLocation(384, 2);
    		        	// Consumes the ARRAYFINDSTRUCT root; its line becomes lineNo of the
    		        	// arrayFindStruct template.
    		        	__ARRAYFINDSTRUCT64=(CommonTree)Match(input,ARRAYFINDSTRUCT,Follow._ARRAYFINDSTRUCT_in_function_call5876); 


    		        	Match(input, TokenTypes.Down, null); 
    		        	DebugLocation(384, 20);
    		        	ID65=(CommonTree)Match(input,ID,Follow._ID_in_function_call5880); 
    		        	DebugLocation(384, 23);
    		        	ID66=(CommonTree)Match(input,ID,Follow._ID_in_function_call5884); 
    		        	DebugLocation(384, 26);
    		        	Match(input, CALLPARAMS, Follow._CALLPARAMS_in_function_call5887); 
    		        	if (input.LA(1) == TokenTypes.Down)
    		        	{
    		        	    Match(input, TokenTypes.Down, null); 
    		        	    DebugLocation(384, 40);
    		        	    // PapyrusGen.g:384:40: (parameters )?
    		        	    int alt26=2;
    		        	    try { DebugEnterSubRule(26);
    		        	    try { DebugEnterDecision(26, false);
    		        	    switch ( input.LA(1) ) 
    		        	    {
    		        	        case PARAM:
    		        	    	{
    		        	            alt26 = 1;
    		        	            }
    		        	            break;
    		        	    }

    		        	    } finally { DebugExitDecision(26); }
    		        	    switch (alt26) 
    		        	    {
    		        	        case 1 :
    		        	            DebugEnterAlt(1);
    		        	            // PapyrusGen.g:0:0: parameters
    		        	            {
    		        	            	DebugLocation(384, 40);
    		        	            	PushFollow(Follow._parameters_in_function_call5889);
    		        	            	parameters67 = parameters();
    		        	            	PopFollow();

    		        	            }
    		        	            break;

    		        	    }
    		        	    } finally { DebugExitSubRule(26); }

    		        	    Match(input, TokenTypes.Up, null); 

    		        	}
    		        	Match(input, TokenTypes.Up, null); 
    		        	DebugLocation(385, 2);

    		                   // The struct variants are handled exactly like the plain array
    		                   // operations; only the template name differs.
    		                   function_call_stack.Peek().selfName = codeBlock_stack.Peek().currentScope.GetMangledVariableName((ID65 != null ? ID65.Text : default(string)));
    		                   retval.RetValue =  codeBlock_stack.Peek().currentScope.GetMangledVariableName((ID66 != null ? ID66.Text : default(string)));
    		                   // The arguments of arrayFindStruct come from parameters67 when
    		                   // PARAM children were present.
    		                   if ( (parameters67 != null ? ((Antlr.Runtime.Tree.TreeRuleReturnScope<CommonTree>)parameters67).Start : null) == null )
    		                       retval.Template =  TemplateGroup.GetInstanceOf("arrayFindStruct", new Dictionary<string, object>() {{ "selfName", function_call_stack.Peek().selfName},{ "retValue", retval.RetValue},{ "lineNo", __ARRAYFINDSTRUCT64.Line }});
    		                   else
    		                       retval.Template =  TemplateGroup.GetInstanceOf("arrayFindStruct", new Dictionary<string, object>() {{ "selfName", function_call_stack.Peek().selfName},{ "retValue", retval.RetValue},{ "args", (parameters67 != null ? parameters67.ParamVars : null) },{ "paramExpressions", (parameters67 != null ? parameters67.Template : null) },{ "lineNo", __ARRAYFINDSTRUCT64.Line }});
    		        }
    		        break;
    		    // Alternative 12, tree shape ARRAYRFINDSTRUCT with two identifiers and a
    		    // CALLPARAMS node.
    		    case 12 :
    		        DebugEnterAlt(12);
    		        // PapyrusGen.g:393:2: ^( ARRAYRFINDSTRUCT ID ID ( CALLPARAMS (parameters )? ) )
    		        {
    		        	DebugLocation(393, 2);
    		        	// Consumes the ARRAYRFINDSTRUCT root; its line becomes lineNo of the
    		        	// arrayRFindStruct template.
    		        	ARRAYRFINDSTRUCT68=(CommonTree)Match(input,ARRAYRFINDSTRUCT,Follow._ARRAYRFINDSTRUCT_in_function_call5960); 


    		        	Match(input, TokenTypes.Down, null); 
    		        	DebugLocation(393, 25);
    		        	ID69=(CommonTree)Match(input,ID,Follow._ID_in_function_call5964); 
    		        	DebugLocation(393, 29);
    		        	ID70=(CommonTree)Match(input,ID,Follow._ID_in_function_call5968); 
    		        	DebugLocation(393, 32);
    		        	Match(input, CALLPARAMS, Follow._CALLPARAMS_in_function_call5971); 
    		        	if (input.LA(1) == TokenTypes.Down)
    		        	{
    		        	    Match(input, TokenTypes.Down, null); 
    		        	    DebugLocation(393, 46);
    		        	    // PapyrusGen.g:393:46: (parameters )?
    		        	    int alt27=2;
    		        	    try { DebugEnterSubRule(27);
    		        	    try { DebugEnterDecision(27, false);
    		        	    switch ( input.LA(1) ) 
    		        	    {
    		        	        case PARAM:
    		        	    	{
    		        	            alt27 = 1;
    		        	            }
    		        	            break;
    		        	    }

    		        	    } finally { DebugExitDecision(27); }
    		        	    switch (alt27) 
    		        	    {
    		        	        case 1 :
    		        	            DebugEnterAlt(1);
    		        	            // PapyrusGen.g:0:0: parameters
    		        	            {
    		        	            	DebugLocation(393, 46);
    		        	            	PushFollow(Follow._parameters_in_function_call5973);
    		        	            	parameters71 = parameters();
    		        	            	PopFollow();

    		        	            }
    		        	            break;

    		        	    }
    		        	    } finally { DebugExitSubRule(27); }

    		        	    Match(input, TokenTypes.Up, null); 

    		        	}
    		        	Match(input, TokenTypes.Up, null); 
    		        	DebugLocation(394, 2);

    		                   // The mangled array name becomes selfName for arrayRFindStruct.
    		                   function_call_stack.Peek().selfName = codeBlock_stack.Peek().currentScope.GetMangledVariableName((ID69 != null ? ID69.Text : default(string)));
    		                   retval.RetValue =  codeBlock_stack.Peek().currentScope.GetMangledVariableName((ID70 != null ? ID70.Text : default(string)));
    		                   if ( (parameters71 != null ? ((Antlr.Runtime.Tree.TreeRuleReturnScope<CommonTree>)parameters71).Start : null) == null )
    		                       retval.Template =  TemplateGroup.GetInstanceOf("arrayRFindStruct", new Dictionary<string, object>() {{ "selfName", function_call_stack.Peek().selfName},{ "retValue", retval.RetValue},{ "lineNo", ARRAYRFINDSTRUCT68.Line }});
    		                   else
    		                       retval.Template =  TemplateGroup.GetInstanceOf("arrayRFindStruct", new Dictionary<string, object>() {{ "selfName", function_call_stack.Peek().selfName},{ "retValue", retval.RetValue},{ "args", (parameters71 != null ? parameters71.ParamVars : null) },{ "paramExpressions", (parameters71 != null ? parameters71.Template : null) },{ "lineNo", ARRAYRFINDSTRUCT68.Line }});
    		        }
    		        break;
    		    // Alternative 13, tree shape ARRAYGETALLMATCHINGSTRUCTS with two identifiers and a
    		    // CALLPARAMS node.
    		    case 13 :
    		        DebugEnterAlt(13);
    		        // PapyrusGen.g:402:2: ^( ARRAYGETALLMATCHINGSTRUCTS ID ID ( CALLPARAMS (parameters )? ) )
    		        {
    		        	DebugLocation(402, 2);
    		        	// Consumes the ARRAYGETALLMATCHINGSTRUCTS root; its line becomes lineNo of
    		        	// the arrayGetAllMatchingStructs template.
    		        	ARRAYGETALLMATCHINGSTRUCTS72=(CommonTree)Match(input,ARRAYGETALLMATCHINGSTRUCTS,Follow._ARRAYGETALLMATCHINGSTRUCTS_in_function_call6044); 


    		        	Match(input, TokenTypes.Down, null); 
    		        	DebugLocation(402, 32);
    		        	ID73=(CommonTree)Match(input,ID,Follow._ID_in_function_call6048); 
    		        	DebugLocation(402, 36);
    		        	ID74=(CommonTree)Match(input,ID,Follow._ID_in_function_call6052); 
    		        	DebugLocation(402, 39);
    		        	Match(input, CALLPARAMS, Follow._CALLPARAMS_in_function_call6055); 
    		        	if (input.LA(1) == TokenTypes.Down)
    		        	{
    		        	    Match(input, TokenTypes.Down, null); 
    		        	    DebugLocation(402, 53);
    		        	    // PapyrusGen.g:402:53: (parameters )?
    		        	    int alt28=2;
    		        	    try { DebugEnterSubRule(28);
    		        	    try { DebugEnterDecision(28, false);
    		        	    switch ( input.LA(1) ) 
    		        	    {
    		        	        case PARAM:
    		        	    	{
    		        	            alt28 = 1;
    		        	            }
    		        	            break;
    		        	    }

    		        	    } finally { DebugExitDecision(28); }
    		        	    switch (alt28) 
    		        	    {
    		        	        case 1 :
    		        	            DebugEnterAlt(1);
    		        	            // PapyrusGen.g:0:0: parameters
    		        	            {
    		        	            	DebugLocation(402, 53);
    		        	            	PushFollow(Follow._parameters_in_function_call6057);
    		        	            	parameters75 = parameters();
    		        	            	PopFollow();

    		        	            }
    		        	            break;

    		        	    }
    		        	    } finally { DebugExitSubRule(28); }

    		        	    Match(input, TokenTypes.Up, null); 

    		        	}
    		        	Match(input, TokenTypes.Up, null); 
    		        	DebugLocation(403, 2);

    		                   // The array name is mangled and stored as selfName, then read back
    		                   // through Peek for the attribute dictionary.
    		                   function_call_stack.Peek().selfName = codeBlock_stack.Peek().currentScope.GetMangledVariableName((ID73 != null ? ID73.Text : default(string)));
    		                   // ID74 is the variable that receives the result of the
    		                   // arrayGetAllMatchingStructs operation.
    		                   retval.RetValue =  codeBlock_stack.Peek().currentScope.GetMangledVariableName((ID74 != null ? ID74.Text : default(string)));
    		                   // Last of the thirteen template choices: args and paramExpressions
    		                   // are added only when parameters75 exists.
    		                   if ( (parameters75 != null ? ((Antlr.Runtime.Tree.TreeRuleReturnScope<CommonTree>)parameters75).Start : null) == null )
    		                       retval.Template =  TemplateGroup.GetInstanceOf("arrayGetAllMatchingStructs", new Dictionary<string, object>() {{ "selfName", function_call_stack.Peek().selfName},{ "retValue", retval.RetValue},{ "lineNo", ARRAYGETALLMATCHINGSTRUCTS72.Line }});
    		                   else
    		                       retval.Template =  TemplateGroup.GetInstanceOf("arrayGetAllMatchingStructs", new Dictionary<string, object>() {{ "selfName", function_call_stack.Peek().selfName},{ "retValue", retval.RetValue},{ "args", (parameters75 != null ? parameters75.ParamVars : null) },{ "paramExpressions", (parameters75 != null ? parameters75.Template : null) },{ "lineNo", ARRAYGETALLMATCHINGSTRUCTS72.Line }});
    		        }
    		        break;

    		}
        }
        catch (RecognitionException e)
    	{
    		// ReportError reports the failure, and Recover consumes input to resynchronise. The
    		// rule then returns normally, so a caller can receive a retval whose Template or
    		// RetValue was never set.
    		ReportError(e);
    		Recover(input,e);
    	}
    	finally 
    	{
        	// Closing trace for the rule, run on every exit path.
        	TraceOut("function_call", 22);
        	LeaveRule("function_call", 22);
        	// Pop runs on every exit path and undoes the push at the start of the rule. If it were
        	// skipped, a later call would Peek this stale scope and its selfName.
        	function_call_stack.Pop();
        }
        // Returned after the finally block, carrying Start, Template and RetValue as far as the
        // matched branch filled them.
        return retval;

    }

}
}
