/*
 * Walks the target of an assignment and rewrites it into a tree that says where the value goes.
 * l_value looks ahead up to three tokens to choose among three shapes: a member of a parenthesised
 * expression (DOT), an element of a parenthesised array (ARRAYSET), or any other target, which is
 * handed to basic_l_value. The member and element shapes check the target through the
 * type-checking helpers and read the innermost codeBlock frame for the current scope and temp
 * variables. They then drop the copy made while matching and return a rebuilt tree. Each call
 * pushes its own frame onto l_value_stack, which carries values from the checks to the rebuild,
 * and pops it in finally.
 */
namespace PCompiler
{

using System.Collections.Generic;
using Antlr.Runtime;
using Stack = System.Collections.Generic.Stack<object>;
using Antlr.Runtime.Tree;
using Antlr.StringTemplate;
using StringTemplate = Antlr.StringTemplate.StringTemplate;


using System;
public partial class PapyrusTypeWalker : Antlr.Runtime.Tree.TreeParser
{
	/// <summary>
	/// Frames pushed by codeBlock. The member and element paths of l_value read the top frame
	/// through Peek, so they depend on being walked inside some code block.
	/// </summary>
	protected readonly Antlr.Runtime.Misc.ListStack<codeBlock_scope> codeBlock_stack;
	/// <summary>
	/// Each l_value call pushes one frame here, so bisStruct and the array outputs stored by one
	/// call live only in that call's frame.
	/// </summary>
	protected readonly Antlr.Runtime.Misc.ListStack<l_value_scope> l_value_stack;


	/// <summary>
	/// Returns the target's type in pVarType and a variable name in sVarName. After a recovered
	/// recognition error either may be left unset.
	/// </summary>
	[GrammarRuleAttribute("l_value")]
	private l_value_return l_value()
	{
		    l_value_stack.Push( new l_value_scope(this) );
		l_value_return retval = new l_value_return( this );

		retval.Start = (CommonTree) input.LT( 1 );

		CommonTree root_0 = default(CommonTree);
		CommonTree _last = default(CommonTree);

		CommonTree TT_DOT19 = default(CommonTree);
		CommonTree ID20 = default(CommonTree);
		CommonTree TT_PAREXPR21 = default(CommonTree);
		CommonTree TT_ARRAYSET29 = default(CommonTree);
		CommonTree TT_PAREXPR30 = default(CommonTree);
		expression_return expression22 = default(expression_return);
		expression_return expression31 = default(expression_return);
		expression_return expression32 = default(expression_return);
		basic_l_value_return basic_l_value33 = default(basic_l_value_return);


		RewriteRuleNodeStream stream_DOT = new RewriteRuleNodeStream(adaptor,"token DOT");
		RewriteRuleNodeStream stream_PAREXPR = new RewriteRuleNodeStream(adaptor,"token PAREXPR");
		RewriteRuleNodeStream stream_ID = new RewriteRuleNodeStream(adaptor,"token ID");
		RewriteRuleNodeStream stream_ARRAYSET = new RewriteRuleNodeStream(adaptor,"token ARRAYSET");
		RewriteRuleSubtreeStream stream_expression = new RewriteRuleSubtreeStream(adaptor,"rule expression");

		try 
    	{
    	int alt3 = 3;
    	try 
    	{
    	// LA(1) is the node's own token. LA(2) must be 2, the Down token type in the ANTLR
    	// runtime, meaning the node has children. LA(3) is then its first child.
    	switch ( input.LA(1) ) 
    	{
    	case DOT:
    		{
    	int LA3_1 = input.LA(2);

    	if ( (LA3_1 == 2) )
    	{
    	    int LA3_4 = input.LA(3);

    	    // A PAREXPR first child selects the rewrite below. ARRAYGET, CALL, ID or LENGTH as
    	    // first child is a chain that basic_l_value handles.
    	    if ( (LA3_4 == PAREXPR) )
    	    {
    	        alt3 = 1;
    	    }
    	    else if ( (LA3_4 == ARRAYGET || LA3_4 == CALL || LA3_4 == ID || LA3_4 == LENGTH) )
    	    {
    	        alt3 = 3;
    	    }
    	    else 
    	    {
    	        // Any other first child, or a DOT with no children, raises NoViableAltException
    	        // for decision 34, which the catch at the end reports.
    	        NoViableAltException nvae_d3s4 =
    	            new NoViableAltException("", 34, 4, input, 3);

    	        throw nvae_d3s4;
    	    }
    	}
    	else 
    	{
    	    NoViableAltException nvae_d3s1 =
    	        new NoViableAltException("", 34, 1, input, 2);

    	    throw nvae_d3s1;
    	}
    	}
    	break;
    	case ARRAYSET:
    		{
    	int LA3_2 = input.LA(2);

    	if ( (LA3_2 == 2) )
    	{
    	    int LA3_5 = input.LA(3);

    	    // ARRAYSET is split the same way, except that an ARRAYGET first child is not sent to
    	    // basic_l_value and fails instead.
    	    if ( (LA3_5 == PAREXPR) )
    	    {
    	        alt3 = 2;
    	    }
    	    else if ( (LA3_5 == CALL || LA3_5 == ID || LA3_5 == LENGTH) )
    	    {
    	        alt3 = 3;
    	    }
    	    else 
    	    {
    	        NoViableAltException nvae_d3s5 =
    	            new NoViableAltException("", 34, 5, input, 3);

    	        throw nvae_d3s5;
    	    }
    	}
    	else 
    	{
    	    NoViableAltException nvae_d3s2 =
    	        new NoViableAltException("", 34, 2, input, 2);

    	    throw nvae_d3s2;
    	}
    	}
    	break;
    	case ID:
    		{
    	// A bare ID goes straight to basic_l_value.
    	alt3 = 3;
    	}
    	break;
    	default:
    	    NoViableAltException nvae_d3s0 =
    	        new NoViableAltException("", 34, 0, input, 1);

    	    throw nvae_d3s0;
    	}

    	} finally 
    	{
    	}
    	switch (alt3) 
    	{
    	case 1 :
    	    {
    	    {
    	    CommonTree _save_last_1 = (CommonTree)input.LT(1);
    	    CommonTree root_1 = (CommonTree)adaptor.Nil();
    	    _last = (CommonTree)input.LT(1);
    	    TT_DOT19=(CommonTree)input.LT(1);
    	    // Matches DOT(PAREXPR(expression) ID) in that order. The expression's return scope
    	    // supplies the type, variable name and tree used by the checks and the rewrite.
    	    Match(input,DOT,Follow._DOT_in_l_value1144); 
    	    stream_DOT.Add(TT_DOT19);


    	    Match(input, TokenTypes.Down, null); 
    	    CommonTree _save_last_2 = (CommonTree)input.LT(1);
    	    CommonTree root_2 = (CommonTree)adaptor.Nil();
    	    _last = (CommonTree)input.LT(1);
    	    TT_PAREXPR21=(CommonTree)input.LT(1);
    	    Match(input,PAREXPR,Follow._PAREXPR_in_l_value1147); 
    	    stream_PAREXPR.Add(TT_PAREXPR21);


    	    Match(input, TokenTypes.Down, null); 
    	    _last = (CommonTree)input.LT(1);
    	    PushFollow(Follow._expression_in_l_value1151);
    	    expression22 = expression();
    	    PopFollow();

    	    stream_expression.Add(expression22.Tree);

    	    Match(input, TokenTypes.Up, null);
    	    adaptor.AddChild(root_1, root_2);
    	    _last = (CommonTree)input.LT(1);
    	    ID20=(CommonTree)input.LT(1);
    	    Match(input,ID,Follow._ID_in_l_value1156); 
    	    stream_ID.Add(ID20);


    	    Match(input, TokenTypes.Up, null);
    	    adaptor.AddChild(root_0, root_1);
    	    }
    	    {
    	    // The struct decision is kept in this call's frame so the rewrite below builds the
    	    // same kind of set node that the checks were made for.
    	    l_value_stack.Peek().bisStruct = ((expression22 != null) ? expression22.pType : default(ScriptVariableType)).IsStructType;
    	    PropertyAndObjectType pobjPropInfo;
    	    if (l_value_stack.Peek().bisStruct) 
    	    {
    	        // GetStructInfo fills pVarType with the member's type. The two const checks only
    	        // report through OnError, so the walk and the rewrite continue after either error.
    	        GetStructInfo((expression22 != null) ? expression22.pType : default(ScriptVariableType), ID20.Token, out retval.pVarType);
    	        if (retval.pVarType.IsConst)
    	        {
    	            OnError(string.Format("cannot set the value of a const struct member {0}", ID20.Text), TT_DOT19.Line, TT_DOT19.CharPositionInLine);
    	        }
    	        if (((expression22 != null) ? expression22.pType : default(ScriptVariableType)).IsConst)
    	        {
    	            OnError(string.Format("cannot set the value of a member of a const struct variable {0}", (expression22 != null) ? expression22.sVarName : default(string)), TT_DOT19.Line, TT_DOT19.CharPositionInLine);
    	        }
    	    } 
    	    else 
    	    {
    	        // For a non-struct type the member is treated as a property used through its
    	        // setter. The steps are guard access, lookup, access and external-instance access,
    	        // and the property's declared type becomes the target's type.
    	        CheckExternalPropertyGuardAccess((expression22 != null) ? expression22.pType : default(ScriptVariableType), ID20.Token, ScriptPropertyType.FunctionType.Setter);
    	        pobjPropInfo = GetPropertyInfo((expression22 != null) ? expression22.pType : default(ScriptVariableType), ID20.Token, ScriptPropertyType.FunctionType.Setter);
    	        CheckPropertyAccess(pobjPropInfo.OwningObjectType, pobjPropInfo.PropertyType, ID20.Token, ScriptPropertyType.FunctionType.Setter);
    	        CheckPropertyInstanceAccess(CallingInstance.External, pobjPropInfo.OwningObjectType, pobjPropInfo.PropertyType, ID20.Token, ScriptPropertyType.FunctionType.Setter);
    	        retval.pVarType = pobjPropInfo.PropertyType.pType;
    	    }
    	    // A temp variable of the target's type is created against the current scope and this
    	    // code block's dictionary. Its name is returned in sVarName and also becomes the last
    	    // ID of the rewritten set node.
    	    retval.sVarName = GenerateTempVariable(retval.pVarType, codeBlock_stack.Peek().pcurrentScope, codeBlock_stack.Peek().ptempVars);
    	    retval.Tree = root_0;
    	    RewriteRuleNodeStream stream_b = new RewriteRuleNodeStream(adaptor, "token b", ID20);
    	    RewriteRuleSubtreeStream stream_a = new RewriteRuleSubtreeStream(adaptor, "rule a", (expression22 != null) ? expression22.Tree : null);
    	    RewriteRuleSubtreeStream stream_retval = new RewriteRuleSubtreeStream(adaptor, "rule retval", (retval != null) ? retval.Tree : null);
    	    
    	    // The copy built during matching is discarded here: root_0 starts over, and only the
    	    // tree rebuilt below is returned.
    	    root_0 = (CommonTree)adaptor.Nil();
    	    if (l_value_stack.Peek().bisStruct)
    	    {
    	        {
    	        CommonTree root_1 = (CommonTree)adaptor.Nil();
    	        root_1 = (CommonTree)adaptor.BecomeRoot(stream_DOT.NextNode(), root_1);
    	        CommonTree root_2 = (CommonTree)adaptor.Nil();
    	        root_2 = (CommonTree)adaptor.BecomeRoot(stream_PAREXPR.NextNode(), root_2);
    	        adaptor.AddChild(root_2, stream_a.NextTree());
    	        adaptor.AddChild(root_1, root_2);
    	        CommonTree root_2_2 = (CommonTree)adaptor.Nil();
    	        // The new STRUCTSET and ID nodes take ID20's token for their position but get new
    	        // text. For example, with expression name a, member x and temp t, the result is
    	        // DOT(PAREXPR(expr) STRUCTSET(a x t)).
    	        root_2_2 = (CommonTree)adaptor.BecomeRoot((CommonTree)adaptor.Create(STRUCTSET, ID20.Token, "structset"), root_2_2);
    	        adaptor.AddChild(root_2_2, (CommonTree)adaptor.Create(ID, ID20.Token, (expression22 != null) ? expression22.sVarName : default(string)));
    	        adaptor.AddChild(root_2_2, stream_b.NextNode());
    	        adaptor.AddChild(root_2_2, (CommonTree)adaptor.Create(ID, ID20.Token, retval.sVarName));
    	        adaptor.AddChild(root_1, root_2_2);
    	        
    	        adaptor.AddChild(root_0, root_1);
    	        }

    	    }
    	    else
    	    {
    	        {
    	        CommonTree root_1 = (CommonTree)adaptor.Nil();
    	        root_1 = (CommonTree)adaptor.BecomeRoot(stream_DOT.NextNode(), root_1);
    	        CommonTree root_2 = (CommonTree)adaptor.Nil();
    	        root_2 = (CommonTree)adaptor.BecomeRoot(stream_PAREXPR.NextNode(), root_2);
    	        adaptor.AddChild(root_2, stream_a.NextTree());
    	        adaptor.AddChild(root_1, root_2);
    	        CommonTree root_2_2 = (CommonTree)adaptor.Nil();
    	        // Same shape as the struct branch, with PROPSET in place of STRUCTSET.
    	        root_2_2 = (CommonTree)adaptor.BecomeRoot((CommonTree)adaptor.Create(PROPSET, ID20.Token, "propset"), root_2_2);
    	        adaptor.AddChild(root_2_2, (CommonTree)adaptor.Create(ID, ID20.Token, (expression22 != null) ? expression22.sVarName : default(string)));
    	        adaptor.AddChild(root_2_2, stream_b.NextNode());
    	        adaptor.AddChild(root_2_2, (CommonTree)adaptor.Create(ID, ID20.Token, retval.sVarName));
    	        adaptor.AddChild(root_1, root_2_2);
    	        
    	        adaptor.AddChild(root_0, root_1);
    	        }

    	    }

    	    retval.Tree = root_0;
    	}


    	    }
    	    break;
    	case 2 :
    	    {
    	    {
    	    CommonTree _save_last_1 = (CommonTree)input.LT(1);
    	    CommonTree root_1 = (CommonTree)adaptor.Nil();
    	    _last = (CommonTree)input.LT(1);
    	    TT_ARRAYSET29=(CommonTree)input.LT(1);
    	    // Matches ARRAYSET(PAREXPR(expression) expression). The first expression is the array
    	    // and the second is the index.
    	    Match(input,ARRAYSET,Follow._ARRAYSET_in_l_value1239); 
    	    stream_ARRAYSET.Add(TT_ARRAYSET29);


    	    Match(input, TokenTypes.Down, null); 
    	    CommonTree _save_last_2 = (CommonTree)input.LT(1);
    	    CommonTree root_2 = (CommonTree)adaptor.Nil();
    	    _last = (CommonTree)input.LT(1);
    	    TT_PAREXPR30=(CommonTree)input.LT(1);
    	    Match(input,PAREXPR,Follow._PAREXPR_in_l_value1242); 
    	    stream_PAREXPR.Add(TT_PAREXPR30);


    	    Match(input, TokenTypes.Down, null); 
    	    _last = (CommonTree)input.LT(1);
    	    PushFollow(Follow._expression_in_l_value1246);
    	    expression31 = expression();
    	    PopFollow();

    	    stream_expression.Add(expression31.Tree);

    	    Match(input, TokenTypes.Up, null);
    	    adaptor.AddChild(root_1, root_2);
    	    _last = (CommonTree)input.LT(1);
    	    PushFollow(Follow._expression_in_l_value1251);
    	    expression32 = expression();
    	    PopFollow();

    	    stream_expression.Add(expression32.Tree);

    	    Match(input, TokenTypes.Up, null);
    	    adaptor.AddChild(root_0, root_1);
    	    }
    	    {
    	    // HandleArrayElementExpression is passed true. It returns the element's name and type
    	    // in retval, and a variable token and an index tree in this call's l_value frame,
    	    // which the rewrite reads right after.
    	    HandleArrayElementExpression((expression31 != null) ? expression31.sVarName : default(string), (expression31 != null) ? expression31.pType : default(ScriptVariableType), (expression31 != null) ? expression31.pVarToken : default(IToken), (expression32 != null) ? expression32.sVarName : default(string), (expression32 != null) ? expression32.pType : default(ScriptVariableType), (expression32 != null) ? expression32.Tree : null, codeBlock_stack.Peek().pcurrentScope, 
    	    			codeBlock_stack.Peek().ptempVars, true, out retval.sVarName, out retval.pVarType, out l_value_stack.Peek().pvarToken, out l_value_stack.Peek().pindexExpressionTree);
    	    retval.Tree = root_0;
    	    RewriteRuleSubtreeStream stream_array = new RewriteRuleSubtreeStream(adaptor, "rule array", (expression31 != null) ? expression31.Tree : null);
    	    RewriteRuleSubtreeStream stream_retval = new RewriteRuleSubtreeStream(adaptor, "rule retval", (retval != null) ? retval.Tree : null);
    	    
    	    root_0 = (CommonTree)adaptor.Nil();
    	    {
    	        {
    	        CommonTree root_1 = (CommonTree)adaptor.Nil();
    	        root_1 = (CommonTree)adaptor.BecomeRoot((CommonTree)stream_ARRAYSET.NextNode(), root_1);
    	        // The rebuilt node is ARRAYSET(ID from the returned token, ID from the array's
    	        // token, PAREXPR(array tree), index tree). The index tree is the one the handler
    	        // returned, not the matched one.
    	        adaptor.AddChild(root_1, (CommonTree)adaptor.Create(ID, l_value_stack.Peek().pvarToken));
    	        adaptor.AddChild(root_1, (CommonTree)adaptor.Create(ID, (expression31 != null) ? expression31.pVarToken : default(IToken)));
    	        CommonTree root_2_1 = (CommonTree)adaptor.Nil();
    	        root_2_1 = (CommonTree)adaptor.BecomeRoot(stream_PAREXPR.NextNode(), root_2_1);
    	        adaptor.AddChild(root_2_1, stream_array.NextTree());
    	        adaptor.AddChild(root_1, root_2_1);
    	        adaptor.AddChild(root_1, l_value_stack.Peek().pindexExpressionTree);
    	        
    	        adaptor.AddChild(root_0, root_1);
    	        }

    	    }

    	    retval.Tree = root_0;
    	}


    	    }
    	    break;
    	case 3 :
    	    {
    	    root_0 = (CommonTree)adaptor.Nil();

    	    _last = (CommonTree)input.LT(1);
    	    {
    	    PushFollow(Follow._basic_l_value_in_l_value1287);
    	    // basic_l_value is started with a none type and the string "!first". Its type and name
    	    // are passed on unchanged, and its tree is kept as is.
    	    basic_l_value33 = basic_l_value(new ScriptVariableType("none"), "!first");
    	    PopFollow();

    	    adaptor.AddChild(root_0, basic_l_value33.Tree);
    	    retval.pVarType = (basic_l_value33 != null) ? basic_l_value33.pType : default(ScriptVariableType);
    	    retval.sVarName = (basic_l_value33 != null) ? basic_l_value33.sVarName : default(string);
    	    }

    	    }
    	    break;

    	}
    	retval.Tree = (CommonTree)adaptor.RulePostProcessing(root_0);

    	}

    	catch (RecognitionException re) 
    	{
    	    // On an error the chosen case stops where it failed, so a rewrite or check after that
    	    // point does not run. The frame is still popped below.
    	    ReportError(re);
    	    Recover(input,re);
    	}
    	finally 
    	{
            l_value_stack.Pop();
    	}
    	return retval;

    }

}
}
