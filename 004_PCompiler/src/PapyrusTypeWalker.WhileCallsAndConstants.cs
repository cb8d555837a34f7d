/*
 * Type-checks a tree of script syntax using ANTLR tree-parser rules for while loops, function
 * calls with named arguments, and literal constants. Each rule matches nodes from the input tree
 * stream, copies or rebuilds them into an output tree, and returns the type and token of the value
 * it produced. The rules share state through scope stacks. codeBlock_stack supplies the current
 * scope, the temp-variable table and the enclosing function type. function_call_stack holds
 * per-call argument lists that parameter fills and function_call then reads. whileBlock takes the
 * next child scope of the enclosing block, so blocks must be walked in the same order as their
 * scopes' children.
 */
namespace PCompiler {
    using System;
    using System.Collections.Generic;
    using Antlr.Runtime;
    using IList = System.Collections.IList;
    using ArrayList = System.Collections.ArrayList;
    
    using IDictionary = System.Collections.IDictionary;
    using Hashtable = System.Collections.Hashtable;
    
    using Antlr.Runtime.Tree;

public partial class PapyrusTypeWalker : global::Antlr.Runtime.Tree.TreeParser {

    /// <summary>
    /// Matches WHILE(expression codeBlock) and keeps a copy of the WHILE node with the rebuilt
    /// condition and body under it. It then checks the condition's type, reporting at the WHILE
    /// token, and moves the enclosing block on to its next child scope.
    /// </summary>
    [Antlr.Runtime.GrammarRuleAttribute("whileBlock")]
    private Antlr.Runtime.Tree.AstTreeRuleReturnScope<CommonTree, CommonTree> whileBlock() {
    	whileBlock_stack.Push(new whileBlock_scope(this));
    	AstTreeRuleReturnScope<CommonTree, CommonTree> retval = new AstTreeRuleReturnScope<CommonTree,CommonTree>();
    	retval.Start = (CommonTree)input.LT(1);
    	CommonTree root_0 = default(CommonTree);
    	CommonTree WHILE8 = default(CommonTree);
    	PapyrusTypeWalker.expression_return expression9 = default(PapyrusTypeWalker.expression_return);

    	AstTreeRuleReturnScope<CommonTree, CommonTree> codeBlock10 = default(AstTreeRuleReturnScope<CommonTree, CommonTree>);

    		// The loop body's scope is chosen by position: it is child number inextScopeChild of
    		// the enclosing block's current scope. This lookup runs before the try block, so
    		// anything it throws is not handled by the RecognitionException catch below.
    		whileBlock_stack.Peek().pchildScope = codeBlock_stack.Peek().pcurrentScope.Children[codeBlock_stack.Peek().inextScopeChild];
    	try 
    	{
    		root_0 = (CommonTree)adaptor.Nil();

    		{
    			CommonTree root_1 = (CommonTree)adaptor.Nil();
    			WHILE8=(CommonTree)Match(input,WHILE,Follow._WHILE_in_whileBlock3219); 

    			CommonTree WHILE8_tree = (CommonTree)adaptor.DupNode(WHILE8);
    			root_1 = (CommonTree)adaptor.BecomeRoot(WHILE8_tree, root_1);


    			// Down and Up bracket the WHILE node's children. The condition is walked before
    			// the body because the grammar orders them that way.
    			Match(input, global::Antlr.Runtime.TokenTypes.Down, null); 
    			PushFollow(Follow._expression_in_whileBlock3221);
    			expression9=expression();
    			PopFollow();


    			adaptor.AddChild(root_1, expression9.Tree);
    			PushFollow(Follow._codeBlock_in_whileBlock3223);
    			// The enclosing function's type is passed through unchanged, together with the
    			// child scope picked above, so the body is checked inside its own scope.
    			codeBlock10=codeBlock(codeBlock_stack.Peek().pfunctionType, whileBlock_stack.Peek().pchildScope);
    			PopFollow();


    			adaptor.AddChild(root_1, codeBlock10.Tree);

    			Match(input, global::Antlr.Runtime.TokenTypes.Up, null); 
    			adaptor.AddChild(root_0, root_1);
    		}


    				// Runs only after the whole WHILE subtree has matched. A recognition failure
    				// jumps to the catch and skips both this check and the index advance below.
    				CheckConditionType((expression9 != null ? expression9.pType : null), WHILE8.Token);
    			
    		retval.Tree = (CommonTree)adaptor.RulePostProcessing(root_0);
    				// Advancing only on success lets the next block in the enclosing scope take
    				// the following child. For example, with children [A, B], the first loop uses
    				// A and moves the index from 0 to 1, so the next loop uses B.
    				codeBlock_stack.Peek().inextScopeChild++;
    			
    	}
    	catch (RecognitionException e) 
    	{
    		ReportError(e); 
    		Recover(input,e);
    	}
    	finally 
        {
    		whileBlock_stack.Pop();
        }
    	return retval;
    }

    /// <summary>
    /// Matches CALL(ID CALLPARAMS(parameters?)) and decides from apSelfType and aSelfName whether
    /// this is an array, global or member call. It checks the call with the matching Check method,
    /// creates a temp variable for the result and replaces the matched subtree with a single node
    /// from CreateCallTree. The value "!first" in aSelfName means the call was written with no
    /// receiver.
    /// </summary>
    [Antlr.Runtime.GrammarRuleAttribute("function_call")]
    private PapyrusTypeWalker.function_call_return function_call(ScriptVariableType apSelfType, string aSelfName) {
    	function_call_stack.Push(new function_call_scope(this));
    	PapyrusTypeWalker.function_call_return retval = new PapyrusTypeWalker.function_call_return(this);
    	retval.Start = (CommonTree)input.LT(1);
    	CommonTree root_0 = default(CommonTree);
    	CommonTree CALL37 = default(CommonTree);
    	CommonTree ID38 = default(CommonTree);
    	CommonTree CALLPARAMS39 = default(CommonTree);
    	AstTreeRuleReturnScope<CommonTree, CommonTree> parameters40 = default(AstTreeRuleReturnScope<CommonTree, CommonTree>);

    	RewriteRuleNodeStream stream_CALL = new RewriteRuleNodeStream(adaptor, "token CALL");
    	RewriteRuleNodeStream stream_ID = new RewriteRuleNodeStream(adaptor, "token ID");
    	RewriteRuleNodeStream stream_CALLPARAMS = new RewriteRuleNodeStream(adaptor, "token CALLPARAMS");
    	RewriteRuleSubtreeStream stream_parameters = new RewriteRuleSubtreeStream(adaptor, "rule parameters");
    		// Each call gets fresh lists on its own pushed scope, and parameter appends one entry
    		// to every list per argument. Entry i of each list therefore describes argument i, and
    		// calls nested inside arguments fill their own scope's lists, not these.
    		function_call_stack.Peek().ptargetParamNames = new List<string>();
    		function_call_stack.Peek().pparamTypes = new List<ScriptVariableType>();
    		function_call_stack.Peek().pparamVarNames = new List<string>();
    		function_call_stack.Peek().pparamTokens = new List<IToken>();
    		function_call_stack.Peek().pparamExpressions = new List<CommonTree>();
    		function_call_stack.Peek().isGlobal = false;
    		function_call_stack.Peek().isArray = false;

    	try 
    	{
    		{
    			CommonTree root_1 = (CommonTree)adaptor.Nil();
    			CALL37=(CommonTree)Match(input,CALL,Follow._CALL_in_function_call3260); 
    			stream_CALL.Add(CALL37);


    			Match(input, global::Antlr.Runtime.TokenTypes.Down, null); 
    			ID38=(CommonTree)Match(input,ID,Follow._ID_in_function_call3262); 
    			stream_ID.Add(ID38);

    			CommonTree root_2 = (CommonTree)adaptor.Nil();
    			CALLPARAMS39=(CommonTree)Match(input,CALLPARAMS,Follow._CALLPARAMS_in_function_call3265); 
    			stream_CALLPARAMS.Add(CALLPARAMS39);

    			// CALLPARAMS has a Down token only when the node has children. With no Down, or
    			// with a first child that is not PARAM, the parameters rule is skipped and the
    			// argument lists stay empty.
    			if ( input.LA(1) == global::Antlr.Runtime.TokenTypes.Down ) {
    				Match(input, global::Antlr.Runtime.TokenTypes.Down, null); 
    				int alt4 = 2;
    				if ( input.LA(1) == PARAM )
    				{
    				    alt4 = 1;
    				}
    				switch (alt4) 
    				{
    				    case 1 :
    				        {
    				        	PushFollow(Follow._parameters_in_function_call3267);
    				        	parameters40 = parameters();
    				        	PopFollow();

    				        	stream_parameters.Add(parameters40.Tree);
    				        }
    				        break;

    				}


    				Match(input, global::Antlr.Runtime.TokenTypes.Up, null); 
    			}
    			adaptor.AddChild(root_1, root_2);


    			Match(input, global::Antlr.Runtime.TokenTypes.Up, null); 
    			adaptor.AddChild(root_0, root_1);
    		}


    				ScriptFunctionName functionName = new ScriptFunctionName(ID38.Text);
    				bool bImplicitSelf = false;
    				// With no receiver, FindFunctionOwningType looks up the type that owns the
    				// function and sets bImplicitSelf. The name is then cleared so the code below
    				// treats the call as having no variable.
    				if (aSelfName == "!first")
    				{
    					apSelfType = FindFunctionOwningType(functionName, out bImplicitSelf, ID38.Token);
    					aSelfName = "";
    				}
    				// When no owning type is found, the return type becomes "none" (see the else
    				// branch), and the result is later reported as "void".
    				if (apSelfType != null)
    				{
    					// The array path is taken only when the call is on a named variable of
    					// array type. An array type with no variable name goes on to the
    					// global/member checks.
    					if (aSelfName != "" && apSelfType.IsArray)
    					{
    						function_call_stack.Peek().isArray = true;
    						function_call_stack.Peek().pactualReturnType = CheckArrayFunctionCall(apSelfType, functionName, function_call_stack.Peek().ptargetParamNames, function_call_stack.Peek().pparamTypes, function_call_stack.Peek().pparamTokens, ref function_call_stack.Peek().pparamExpressions, ID38.Token, codeBlock_stack.Peek().pcurrentScope, codeBlock_stack.Peek().ptempVars);
    					}
    					else
    					{
    						// For a global function, the call is still fully checked even when it
    						// is wrongly made on a variable. aSelfName is then replaced with the
    						// type name, so the rebuilt node names the type rather than the
    						// variable.
    						function_call_stack.Peek().isGlobal = IsGlobalFunction(apSelfType, functionName);
    						if (function_call_stack.Peek().isGlobal)
    						{
    							function_call_stack.Peek().pactualReturnType = CheckGlobalFunctionCall(apSelfType, functionName, function_call_stack.Peek().ptargetParamNames, function_call_stack.Peek().pparamTypes, function_call_stack.Peek().pparamTokens, ref function_call_stack.Peek().pparamExpressions, ID38.Token, codeBlock_stack.Peek().pcurrentScope, codeBlock_stack.Peek().ptempVars);
    							if (aSelfName != "")
    							{
    								OnError(string.Format("cannot call the global function {0} on the variable {1}, must call it alone or on a type", functionName, aSelfName), CALL37.Line, CALL37.CharPositionInLine);
    							}
    							aSelfName = apSelfType.VarType;
    						}
    						else
    						{
    							// An implicit receiver, or an explicit "parent" or "self" in any
    							// letter case (the name is lower-cased before comparing), counts
    							// as calling on Self. Any other name counts as External; for example,
    							// "Self.Foo()" gives "self" and therefore Self.
    							CallingInstance callingInstance = bImplicitSelf ? CallingInstance.Self : CallingInstance.External;
    							string selfNameLower = aSelfName.ToLowerInvariant();
    							if (selfNameLower == "parent" || selfNameLower == "self")
    							{
    								callingInstance = CallingInstance.Self;
    							}
    							function_call_stack.Peek().pactualReturnType = CheckMemberFunctionCall(apSelfType, functionName, function_call_stack.Peek().ptargetParamNames, function_call_stack.Peek().pparamTypes, function_call_stack.Peek().pparamTokens, ref function_call_stack.Peek().pparamExpressions, ID38.Token, callingInstance, codeBlock_stack.Peek().pcurrentScope, codeBlock_stack.Peek().ptempVars);
    							// An implicit-self call checks guard access against the current
    							// scope, then sets the receiver name to "self" so that
    							// CreateCallTree gets an explicit receiver. A call on another
    							// variable instead checks guard access on that variable's type.
    							if (bImplicitSelf)
    							{
    								CheckFunctionGuardAccess(codeBlock_stack.Peek().pcurrentScope, functionName, ID38.Token);
    								aSelfName = "self";
    							}
    							else if (selfNameLower == "")
    							{
    								OnError(string.Format("cannot call the member function {0} alone or on a type, must call it on a variable", functionName), CALL37.Line, CALL37.CharPositionInLine);
    							}
    							else
    							{
    								CheckExternalFunctionGuardAccess(apSelfType, functionName, ID38.Token);
    							}
    						}
    						// A member call with no receiver needs an instance, so making one
    						// inside a global function is an error. This is reported in addition
    						// to any errors raised above.
    						if (bImplicitSelf && !function_call_stack.Peek().isGlobal && codeBlock_stack.Peek().pfunctionType.bGlobal)
    						{
    							OnError(string.Format("cannot call member function {0} in global function {1} without a variable to call it on", functionName, codeBlock_stack.Peek().pfunctionType.Name), CALL37.Line, CALL37.CharPositionInLine);
    						}
    					}
    				}
    				else
    				{
    					function_call_stack.Peek().pactualReturnType = new ScriptVariableType("none");
    				}
    				// A temp variable is created for every call, including calls with no value,
    				// and is typed with the actual return type. The returned token copies the ID
    				// token but takes the temp variable's name as its text, so later diagnostics
    				// point at the call site.
    				retval.VarName = GenerateTempVariable(function_call_stack.Peek().pactualReturnType, codeBlock_stack.Peek().pcurrentScope, codeBlock_stack.Peek().ptempVars);
    				retval.pVarToken = new CommonToken(ID38.Token);
    				retval.pVarToken.Text = retval.VarName;
    				// A "none" return type is reported to callers as "void", while CreateCallTree
    				// below still receives the unconverted return type.
    				if (function_call_stack.Peek().pactualReturnType.VarType == "none")
    				{
    					retval.pType = new ScriptVariableType("void");
    				}
    				else
    				{
    					retval.pType = function_call_stack.Peek().pactualReturnType;
    				}
    			// AST REWRITE
    			retval.Tree = root_0;
    			RewriteRuleSubtreeStream stream_retval = new RewriteRuleSubtreeStream(adaptor, "rule retval", retval!=null ? retval.Tree : default(CommonTree));

    			// The output discards the matched CALL subtree and holds only the node built by
    			// CreateCallTree. That node uses pparamExpressions, which the Check methods
    			// received by ref and may have replaced.
    			root_0 = (CommonTree)adaptor.Nil();
    			{
    			    adaptor.AddChild(root_0, CreateCallTree(CALL37.Token, function_call_stack.Peek().isGlobal, function_call_stack.Peek().isArray, aSelfName, ID38.Token, function_call_stack.Peek().pactualReturnType, retval.VarName, function_call_stack.Peek().pparamExpressions));
    			}

    			retval.Tree = root_0;
    		retval.Tree = (CommonTree)adaptor.RulePostProcessing(root_0);
    			
    	}
    	catch (RecognitionException e) 
    	{
    		ReportError(e); 
    		Recover(input,e);
    	}
    	finally 
        {
    		function_call_stack.Pop();
        }
    	return retval;
    }

    /// <summary>
    /// Matches one or more PARAM subtrees in a row, adding each rebuilt one under a single nil
    /// root. When no PARAM comes first, an EarlyExitException is thrown and then reported by the
    /// catch. function_call calls this rule only when PARAM is next, so that case does not arise
    /// from there.
    /// </summary>
    [Antlr.Runtime.GrammarRuleAttribute("parameters")]
    private Antlr.Runtime.Tree.AstTreeRuleReturnScope<CommonTree, CommonTree> parameters() {
    	AstTreeRuleReturnScope<CommonTree, CommonTree> retval = new AstTreeRuleReturnScope<CommonTree,CommonTree>();
    	retval.Start = (CommonTree)input.LT(1);
    	CommonTree root_0 = default(CommonTree);
    	AstTreeRuleReturnScope<CommonTree, CommonTree> parameter41 = default(AstTreeRuleReturnScope<CommonTree, CommonTree>);


    	try 
    	{
    	    	root_0 = (CommonTree)adaptor.Nil();
    		int cnt7 = 0;
    		while (true)
    		{
    		    int alt7 = 2;
    		    int LA7_0 = input.LA(1);

    		    if ( (LA7_0 == PARAM) )
    		    {
    		        alt7 = 1;
    		    }

    		    if (alt7 == 1)
    		    {
    		        PushFollow(Follow._parameter_in_parameters3306);
    		        parameter41 = parameter();
    		        PopFollow();

    		        adaptor.AddChild(root_0, parameter41.Tree);
    		    }
    		    else
    		    {
    		        // cnt7 counts the matched parameters. Stopping is allowed only after at least
    		        // one has matched.
    		        if (cnt7 >= 1)
    		            break;

    		        EarlyExitException eee = new EarlyExitException( 57, input );
    		        throw eee;
    		    }
    		    cnt7++;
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

    /// <summary>
    /// Matches PARAM(ID expression), copies the PARAM and ID nodes and attaches the rebuilt
    /// expression. It then records the argument in the function_call scope on top of the stack, so
    /// it depends on being walked inside function_call.
    /// </summary>
    [Antlr.Runtime.GrammarRuleAttribute("parameter")]
    private Antlr.Runtime.Tree.AstTreeRuleReturnScope<CommonTree, CommonTree> parameter() {
    	AstTreeRuleReturnScope<CommonTree, CommonTree> retval = new AstTreeRuleReturnScope<CommonTree,CommonTree>();
    	retval.Start = (CommonTree)input.LT(1);
    	CommonTree root_0 = default(CommonTree);
    	CommonTree PARAM42 = default(CommonTree);
    	CommonTree ID43 = default(CommonTree);
    	PapyrusTypeWalker.expression_return expression44 = default(PapyrusTypeWalker.expression_return);


    	try 
    	{
    	    	root_0 = (CommonTree)adaptor.Nil();

    		{
    			CommonTree root_1 = (CommonTree)adaptor.Nil();
    			PARAM42=(CommonTree)Match(input,PARAM,Follow._PARAM_in_parameter3320); 

    			CommonTree PARAM42_tree = (CommonTree)adaptor.DupNode(PARAM42);
    			root_1 = (CommonTree)adaptor.BecomeRoot(PARAM42_tree, root_1);


    			Match(input, global::Antlr.Runtime.TokenTypes.Down, null); 
    			ID43=(CommonTree)Match(input,ID,Follow._ID_in_parameter3322); 
    			CommonTree ID43_tree = (CommonTree)adaptor.DupNode(ID43);

    			adaptor.AddChild(root_1, ID43_tree);

    			PushFollow(Follow._expression_in_parameter3324);
    			expression44=expression();
    			PopFollow();


    			adaptor.AddChild(root_1, expression44.Tree);

    			Match(input, global::Antlr.Runtime.TokenTypes.Up, null); 
    			adaptor.AddChild(root_0, root_1);
    		}

    			
    			        // These appends run only after the argument expression has been fully
    			        // walked. Any call nested in that expression has therefore already pushed
    			        // and popped its own scope, leaving this call's scope on top. The five
    			        // lists stay index-aligned because each one receives exactly one entry
    			        // here, null when the expression result is missing.
    			        function_call_stack.Peek().ptargetParamNames.Add((ID43 != null ? ID43.Text : default(string)));
    			        function_call_stack.Peek().pparamTypes.Add((expression44 != null ? expression44.pType : null));
    			        function_call_stack.Peek().pparamVarNames.Add((expression44 != null ? expression44.sVarName : null));
    			        function_call_stack.Peek().pparamTokens.Add((expression44 != null ? expression44.pVarToken : null));
    			        function_call_stack.Peek().pparamExpressions.Add((expression44 != null ? ((CommonTree)expression44.Tree) : null));
    			    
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

    [Antlr.Runtime.GrammarRuleAttribute("constant")]
    private PapyrusTypeWalker.constant_return constant() {
    	PapyrusTypeWalker.constant_return retval = new PapyrusTypeWalker.constant_return(this);
    	retval.Start = (CommonTree)input.LT(1);
    	CommonTree root_0 = default(CommonTree);
    	CommonTree STRING46 = default(CommonTree);
    	CommonTree BOOL47 = default(CommonTree);
    	CommonTree NONE48 = default(CommonTree);
    	PapyrusTypeWalker.number_return number45 = default(PapyrusTypeWalker.number_return);


    	try 
    	{
    		// The alternative is chosen from one token of lookahead: FLOAT or INTEGER goes to
    		// number, STRING, BOOL and NONE each have their own branch. Any other token throws
    		// NoViableAltException, which the catch reports, leaving pType unset.
    		int alt8 = 4;
    		switch ( input.LA(1) ) 
    		{
    		case FLOAT:
    		case INTEGER:
    			{
    		    alt8 = 1;
    		    }
    		    break;
    		case STRING:
    			{
    		    alt8 = 2;
    		    }
    		    break;
    		case BOOL:
    			{
    		    alt8 = 3;
    		    }
    		    break;
    		case NONE:
    			{
    		    alt8 = 4;
    		    }
    		    break;
    			default:
    			    {
    			    NoViableAltException nvae = new NoViableAltException("", 58, 0, input, 1);

    			    throw nvae;
    			    }
    		}

    		switch (alt8) 
    		{
    		    case 1 :
    		        {
    		        	root_0 = (CommonTree)adaptor.Nil();
    		        	PushFollow(Follow._number_in_constant3347);
    		        	number45 = number();
    		        	PopFollow();

    		        	adaptor.AddChild(root_0, number45.Tree);
    		        	 // The type and token come straight from the number rule, so a number
    		        	 // constant is typed "int" or "float" by that rule.
    		        	 retval.pType =  (number45 != null ? number45.pType : null); retval.pVarToken =  (number45 != null ? number45.pVarToken : null); 
    		        }
    		        break;
    		    case 2 :
    		        {
    		        	root_0 = (CommonTree)adaptor.Nil();
    		        	STRING46=(CommonTree)Match(input,STRING,Follow._STRING_in_constant3358); 
    		        	CommonTree STRING46_tree = (CommonTree)adaptor.DupNode(STRING46);

    		        	adaptor.AddChild(root_0, STRING46_tree);

    		        	 // A string literal's token is kept as its value token, so later uses can
    		        	 // refer to the literal's text and position.
    		        	 retval.pType =  new ScriptVariableType("string"); retval.pVarToken =  STRING46.Token; 
    		        }
    		        break;
    		    case 3 :
    		        {
    		        	root_0 = (CommonTree)adaptor.Nil();
    		        	BOOL47=(CommonTree)Match(input,BOOL,Follow._BOOL_in_constant3369); 
    		        	CommonTree BOOL47_tree = (CommonTree)adaptor.DupNode(BOOL47);

    		        	adaptor.AddChild(root_0, BOOL47_tree);

    		        	 retval.pType =  new ScriptVariableType("bool"); retval.pVarToken =  BOOL47.Token; 
    		        }
    		        break;
    		    case 4 :
    		        {
    		        	root_0 = (CommonTree)adaptor.Nil();
    		        	NONE48=(CommonTree)Match(input,NONE,Follow._NONE_in_constant3380); 
    		        	CommonTree NONE48_tree = (CommonTree)adaptor.DupNode(NONE48);

    		        	adaptor.AddChild(root_0, NONE48_tree);

    		        	 // A NONE literal is typed "none" here. Unlike function_call, this rule
    		        	 // does not convert "none" to "void".
    		        	 retval.pType =  new ScriptVariableType("none"); retval.pVarToken =  NONE48.Token; 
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
        }
    	return retval;
    }

    /// <summary>
    /// Matches a single INTEGER or FLOAT node, copies it to the output, and types it "int" or
    /// "float". The original token is kept as the value token. Any other token throws
    /// NoViableAltException, which the catch reports.
    /// </summary>
    [Antlr.Runtime.GrammarRuleAttribute("number")]
    private PapyrusTypeWalker.number_return number() {
    	PapyrusTypeWalker.number_return retval = new PapyrusTypeWalker.number_return(this);
    	retval.Start = (CommonTree)input.LT(1);
    	CommonTree root_0 = default(CommonTree);
    	CommonTree INTEGER49 = default(CommonTree);
    	CommonTree FLOAT50 = default(CommonTree);

    	try 
    	{
    		int alt9 = 2;
    		int LA9_0 = input.LA(1);

    		if ( (LA9_0 == INTEGER) )
    		{
    		    alt9 = 1;
    		}
    		else if ( (LA9_0 == FLOAT) )
    		{
    		    alt9 = 2;
    		}
    		else 
    		{
    		    NoViableAltException nvae = new NoViableAltException("", 59, 0, input, 1);

    		    throw nvae;
    		}
    		switch (alt9) 
    		{
    		    case 1 :
    		        {
    		        	root_0 = (CommonTree)adaptor.Nil();
    		        	INTEGER49=(CommonTree)Match(input,INTEGER,Follow._INTEGER_in_number3402); 
    		        	CommonTree INTEGER49_tree = (CommonTree)adaptor.DupNode(INTEGER49);

    		        	adaptor.AddChild(root_0, INTEGER49_tree);

    		        	 retval.pType =  new ScriptVariableType("int"); retval.pVarToken =  INTEGER49.Token; 
    		        }
    		        break;
    		    case 2 :
    		        {
    		        	root_0 = (CommonTree)adaptor.Nil();
    		        	FLOAT50=(CommonTree)Match(input,FLOAT,Follow._FLOAT_in_number3413); 
    		        	CommonTree FLOAT50_tree = (CommonTree)adaptor.DupNode(FLOAT50);

    		        	adaptor.AddChild(root_0, FLOAT50_tree);

    		        	 retval.pType =  new ScriptVariableType("float"); retval.pVarToken =  FLOAT50.Token; 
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
        }
    	return retval;
    }
}
}
