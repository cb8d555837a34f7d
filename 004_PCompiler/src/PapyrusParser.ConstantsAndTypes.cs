/*
 * Recursive-descent rules in the ANTLR 3 generated style that read call parameters, constants,
 * numbers and type names and build syntax tree nodes for them. Each rule records its first token
 * and picks an alternative by lookahead: one or two tokens, or the dfa76 predictor for types. It
 * then matches tokens or calls sub-rules, builds its tree through the shared adaptor and records
 * its last token. Values computed beside the tree flow upward: unsignedNumber feeds signedNumber,
 * which feeds signedConstant, and scriptType's sFullType feeds type's pType. While
 * state.backtracking is above zero the rules only test the input, signal failure through
 * state.failed and skip tree and value building.
 */
using System.CodeDom.Compiler;
using System.Collections.Generic;
using Antlr.Runtime;


using Antlr.Runtime.Tree;

namespace 	PCompiler
{
	public partial class PapyrusParser : Parser
	{
		#region Rules
		/// <summary>
		/// Parses one call argument, either "name = expression" or a bare expression. Both forms
		/// yield the same PARAM node with an ID child and an expression child, so later stages can
		/// treat them alike.
		/// </summary>
		[GrammarRule("parameter")]
		private AstParserRuleReturnScope<object, IToken> parameter()
		{
			AstParserRuleReturnScope<object, IToken> retval = new AstParserRuleReturnScope<object, IToken>();
			// Start marks the first token of the rule, so the finished tree and any error node can
			// be tied to a source span.
			retval.Start = input.LT(1);

			object root_0 = null;
			IToken n = null;
			IToken eq = null;
			AstParserRuleReturnScope<object, IToken> e = null;

			// Rewrite streams collect matched tokens and subtrees so that the tree rewrite below
			// can pull them out again in a different order.
			RewriteRuleTokenStream stream_ID = new RewriteRuleTokenStream(adaptor,"token ID");
			RewriteRuleTokenStream stream_EQUALS = new RewriteRuleTokenStream(adaptor,"token EQUALS");
			RewriteRuleSubtreeStream stream_expression = new RewriteRuleSubtreeStream(adaptor,"rule expression");

			    try 
		    	{
		    	    // Defaults to the bare-expression form and switches only when two-token
		    	    // lookahead shows a name followed by an equals sign.
		    	    int alt48 = 2;
		    	    try 
		    	    {
		    	    // Two tokens are needed because a bare expression can also start with an ID.
		    	    // For "x = 5" the first two tokens are ID and EQUALS, so the named form is
		    	    // chosen. For "x + 5" the second token is not EQUALS, so the whole of "x + 5"
		    	    // is parsed as the expression.
		    	    if ( input.LA(1) == ID && input.LA(2) == EQUALS )
		    	    {
		    	        alt48 = 1;
		    	    }
		    	    }
		    	    finally 
		    		{
		    	    }
		    	    if ( alt48 == 1 )
		    	    {
		    	    	// Under backtracking a failed Match sets state.failed instead of throwing,
		    	    	// so each match is followed by an early return that unwinds the
		    	    	// speculative attempt.
		    	    	n = (IToken)Match(input,ID,Follow._ID_in_parameter3767); if (state.failed) return retval; 
		    	    	// Tokens are only collected for the rewrite when not backtracking, because
		    	    	// no tree is built during a speculative parse.
		    	    	if ( (state.backtracking==0) )
		    	    	{
		    	    	  	stream_ID.Add(n);

		    	    	}
		    	    	eq = (IToken)Match(input,EQUALS,Follow._EQUALS_in_parameter3769); if (state.failed) return retval; 
		    	    	if ( (state.backtracking==0) )
		    	    	{
		    	    	  	stream_EQUALS.Add(eq);

		    	    	}
		    	    }
		    	    // PushFollow records what may follow the expression, which the runtime uses to
		    	    // resynchronise if the expression fails.
		    	    PushFollow(Follow._expression_in_parameter3773);
		    	    e = expression();
		    	    PopFollow();

		    	    // After a failed speculative sub-rule, e.Tree is not meaningful, so the rule
		    	    // returns before using it.
		    	    if (state.failed) return retval;
		    	    if ( (state.backtracking==0) ) stream_expression.Add(e.Tree);

		    	    // The rewrite runs only in a real parse. It discards the flat tree and builds
		    	    // a fresh PARAM subtree under a nil root.
		    	    if ( (state.backtracking==0) ) {
		    	    retval.Tree = root_0;
		    	    RewriteRuleSubtreeStream stream_retval = new RewriteRuleSubtreeStream(adaptor, "rule retval", retval!=null ? retval.Tree : null);

		    	    root_0 = (object)adaptor.Nil();
		    	    // n is set only when the named branch matched, so it tells which PARAM shape
		    	    // to build after the parse.
		    	    if ( n != null )
		    	    {
		    	        object root_1 = (object)adaptor.Nil();
		    	        root_1 = (object)adaptor.BecomeRoot((object)adaptor.Create(PARAM, "PARAM"), root_1);

		    	        // NextNode turns the captured name token into the ID child, and NextTree
		    	        // supplies the expression subtree as the second child.
		    	        adaptor.AddChild(root_1, stream_ID.NextNode());
		    	        adaptor.AddChild(root_1, stream_expression.NextTree());

		    	        adaptor.AddChild(root_0, root_1);
		    	    }
		    	    else
		    	    {
		    	        object root_1 = (object)adaptor.Nil();
		    	        root_1 = (object)adaptor.BecomeRoot((object)adaptor.Create(PARAM, "PARAM"), root_1);

		    	        // A synthetic ID node with empty text stands in for the missing name. It
		    	        // borrows the expression's first token so that its position points at the
		    	        // argument.
		    	        adaptor.AddChild(root_1, adaptor.Create(ID, (e!=null?((IToken)e.Start):default(IToken)), ""));
		    	        adaptor.AddChild(root_1, stream_expression.NextTree());

		    	        adaptor.AddChild(root_0, root_1);
		    	    }

		    	    	retval.Tree = root_0;
		    	    }

		    	    // LT(-1) is the last token consumed by this rule and closes the span begun at
		    	    // Start.
		    	    retval.Stop = input.LT(-1);


		    		// RulePostProcessing turns the nil root into the single PARAM node, and
		    		// SetTokenBoundaries stamps the token span on the result.
		    		if ( (state.backtracking==0) )
		    		{	retval.Tree = (object)adaptor.RulePostProcessing(root_0);
		    			adaptor.SetTokenBoundaries(retval.Tree, retval.Start, retval.Stop);}
		        }
				catch (RecognitionException re)
				{
					// ReportError logs the problem and Recover skips input to a resynchronisation
					// point. The error node covers the tokens from Start to the last consumed one,
					// so the caller still gets a tree and parsing can go on.
					ReportError(re);
					Recover(input,re);
				retval.Tree = (object)adaptor.ErrorNode(input, (IToken) retval.Start, input.LT(-1), re);
		        }
		    	finally 
		    	{
		        }
		        return retval;
		}

		/// <summary>
		/// Parses a literal that may carry a leading minus: a number, string, boolean or none. It
		/// returns both the tree and the literal's text in sValue.
		/// </summary>
		[GrammarRule("signedConstant")]
		private signedConstant_return signedConstant()
		{
			signedConstant_return retval = new signedConstant_return(this);
			retval.Start = input.LT(1);

			object root_0 = null;
			IToken STRING1 = null;
			IToken BOOL2 = null;
			IToken NONE3 = null;
			signedNumber_return signedNumber4 = default(signedNumber_return);


			object STRING1_tree=null;
			object BOOL2_tree=null;
			object NONE3_tree=null;


			    try 
		    	{
		    	    // One lookahead token decides the alternative. A leading MINUS, FLOAT or
		    	    // INTEGER all mean a number, because only signedNumber can consume a minus
		    	    // sign.
		    	    int alt59 = 4;
		    	    try 
		    	    {
		    	    switch ( input.LA(1) ) 
		    	    {
		    	    case FLOAT:
		    	    case INTEGER:
		    	    case MINUS:
		    	    	{
		    	        alt59 = 1;
		    	        }
		    	        break;
		    	    case STRING:
		    	    	{
		    	        alt59 = 2;
		    	        }
		    	        break;
		    	    case BOOL:
		    	    	{
		    	        alt59 = 3;
		    	        }
		    	        break;
		    	    case NONE:
		    	    	{
		    	        alt59 = 4;
		    	        }
		    	        break;
		    		default:
		    		    // During backtracking an unexpected token is reported only through
		    		    // state.failed. Otherwise a NoViableAltException is thrown and handled by
		    		    // the catch block below.
		    		    if ( state.backtracking > 0 ) {state.failed = true; return retval;}
		    		    NoViableAltException nvae_d59s0 =
		    		        new NoViableAltException("", 72, 0, input, 1);

		    		    throw nvae_d59s0;
		    	    }

		    	    } 

		    	    finally 
		    		{
		    	    }
		    	    switch ( alt59 ) 
		    	    {
		    	        case 1 :
		    	            {
		    	            	// Each alternative starts a fresh nil root. For a single child,
		    	            	// RulePostProcessing later reduces it to that child.
		    	            	root_0 = (object)adaptor.Nil();

		    	            	PushFollow(Follow._signedNumber_in_signedConstant3824);
		    	            	signedNumber4 = signedNumber();
		    	            	PopFollow();

		    	            	if (state.failed) return retval;
		    	            	if ( (state.backtracking==0) ) adaptor.AddChild(root_0, signedNumber4.Tree);
		    	            	if ( (state.backtracking==0) )
		    	            	{
		    	            	   // The number's text, with any minus already prefixed by
		    	            	   // signedNumber, is passed up. For "-3.5" sValue becomes "-3.5".
		    	            	   retval.sValue = (signedNumber4!=null?signedNumber4.sValue:default(string)); 
		    	            	}

		    	            }
		    	            break;
		    	        case 2 :
		    	            {
		    	            	root_0 = (object)adaptor.Nil();

		    	            	// The string token goes into the tree unchanged, and sValue takes
		    	            	// its Text exactly as the lexer produced it.
		    	            	STRING1=(IToken)Match(input,STRING,Follow._STRING_in_signedConstant3832); if (state.failed) return retval;
		    	            	if ( state.backtracking == 0 )
		    	            	{STRING1_tree = (object)adaptor.Create(STRING1);
		    	            		adaptor.AddChild(root_0, STRING1_tree);
		    	            	}
		    	            	if ( (state.backtracking==0) )
		    	            	{
		    	            	   retval.sValue = (STRING1!=null?STRING1.Text:default(string)); 
		    	            	}

		    	            }
		    	            break;
		    	        case 3 :
		    	            {
		    	            	root_0 = (object)adaptor.Nil();

		    	            	// Booleans and none are kept as their own token nodes, and their
		    	            	// source text becomes sValue.
		    	            	BOOL2=(IToken)Match(input,BOOL,Follow._BOOL_in_signedConstant3840); if (state.failed) return retval;
		    	            	if ( state.backtracking == 0 )
		    	            	{BOOL2_tree = (object)adaptor.Create(BOOL2);
		    	            		adaptor.AddChild(root_0, BOOL2_tree);
		    	            	}
		    	            	if ( (state.backtracking==0) )
		    	            	{
		    	            	   retval.sValue = (BOOL2!=null?BOOL2.Text:default(string)); 
		    	            	}

		    	            }
		    	            break;
		    	        case 4 :
		    	            {
		    	            	root_0 = (object)adaptor.Nil();

		    	            	NONE3=(IToken)Match(input,NONE,Follow._NONE_in_signedConstant3848); if (state.failed) return retval;
		    	            	if ( state.backtracking == 0 )
		    	            	{NONE3_tree = (object)adaptor.Create(NONE3);
		    	            		adaptor.AddChild(root_0, NONE3_tree);
		    	            	}
		    	            	if ( (state.backtracking==0) )
		    	            	{
		    	            	   retval.sValue = (NONE3!=null?NONE3.Text:default(string)); 
		    	            	}

		    	            }
		    	            break;

		    	    }
		    	    // Stop is taken after whichever alternative ran, so the span covers only the
		    	    // tokens of that literal.
		    	    retval.Stop = input.LT(-1);


		    		if ( (state.backtracking==0) )
		    		{	retval.Tree = (object)adaptor.RulePostProcessing(root_0);
		    			adaptor.SetTokenBoundaries(retval.Tree, retval.Start, retval.Stop);}
		        }
				catch (RecognitionException re)
				{
					ReportError(re);
					Recover(input,re);
				retval.Tree = (object)adaptor.ErrorNode(input, (IToken) retval.Start, input.LT(-1), re);
		        }
		    	finally 
		    	{
		        }
		        return retval;
		}

		/// <summary>
		/// Same choice as signedConstant, but without a minus sign and without computing sValue. A
		/// leading MINUS is a syntax error here.
		/// </summary>
		[GrammarRule("unsignedConstant")]
		private AstParserRuleReturnScope<object, IToken> unsignedConstant()
		{
			AstParserRuleReturnScope<object, IToken> retval = new AstParserRuleReturnScope<object, IToken>();
			retval.Start = input.LT(1);

			object root_0 = null;
			IToken STRING6 = null;
			IToken BOOL7 = null;
			IToken NONE8 = null;
			AstParserRuleReturnScope<object, IToken> unsignedNumber5 = default(AstParserRuleReturnScope<object, IToken>);


			object STRING6_tree=null;
			object BOOL7_tree=null;
			object NONE8_tree=null;


			    try 
		    	{
		    	    int alt60 = 4;
		    	    try 
		    	    {
		    	    switch ( input.LA(1) ) 
		    	    {
		    	    case FLOAT:
		    	    // Only FLOAT and INTEGER start the number case, so "-1" reaches the default
		    	    // branch and fails.
		    	    case INTEGER:
		    	    	{
		    	        alt60 = 1;
		    	        }
		    	        break;
		    	    case STRING:
		    	    	{
		    	        alt60 = 2;
		    	        }
		    	        break;
		    	    case BOOL:
		    	    	{
		    	        alt60 = 3;
		    	        }
		    	        break;
		    	    case NONE:
		    	    	{
		    	        alt60 = 4;
		    	        }
		    	        break;
		    		default:
		    		    if ( state.backtracking > 0 ) {state.failed = true; return retval;}
		    		    NoViableAltException nvae_d60s0 =
		    		        new NoViableAltException("", 73, 0, input, 1);

		    		    throw nvae_d60s0;
		    	    }

		    	    } 

		    	    finally 
		    		{
		    	    }
		    	    switch ( alt60 ) 
		    	    {
		    	        case 1 :
		    	            {
		    	            	root_0 = (object)adaptor.Nil();

		    	            	PushFollow(Follow._unsignedNumber_in_unsignedConstant3862);
		    	            	// An empty prefix leaves the number node's text equal to the
		    	            	// source digits.
		    	            	unsignedNumber5 = unsignedNumber("");
		    	            	PopFollow();

		    	            	if (state.failed) return retval;
		    	            	if ( (state.backtracking==0) ) adaptor.AddChild(root_0, unsignedNumber5.Tree);

		    	            }
		    	            break;
		    	        case 2 :
		    	            {
		    	            	root_0 = (object)adaptor.Nil();

		    	            	// Like the other token cases, the STRING token is copied into a
		    	            	// tree node only outside backtracking.
		    	            	STRING6=(IToken)Match(input,STRING,Follow._STRING_in_unsignedConstant3869); if (state.failed) return retval;
		    	            	if ( state.backtracking == 0 )
		    	            	{STRING6_tree = (object)adaptor.Create(STRING6);
		    	            		adaptor.AddChild(root_0, STRING6_tree);
		    	            	}

		    	            }
		    	            break;
		    	        case 3 :
		    	            {
		    	            	root_0 = (object)adaptor.Nil();

		    	            	BOOL7=(IToken)Match(input,BOOL,Follow._BOOL_in_unsignedConstant3875); if (state.failed) return retval;
		    	            	if ( state.backtracking == 0 )
		    	            	{BOOL7_tree = (object)adaptor.Create(BOOL7);
		    	            		adaptor.AddChild(root_0, BOOL7_tree);
		    	            	}

		    	            }
		    	            break;
		    	        case 4 :
		    	            {
		    	            	root_0 = (object)adaptor.Nil();

		    	            	NONE8=(IToken)Match(input,NONE,Follow._NONE_in_unsignedConstant3881); if (state.failed) return retval;
		    	            	if ( state.backtracking == 0 )
		    	            	{NONE8_tree = (object)adaptor.Create(NONE8);
		    	            		adaptor.AddChild(root_0, NONE8_tree);
		    	            	}

		    	            }
		    	            break;

		    	    }
		    	    // Stop closes the span on the single token or number just consumed.
		    	    retval.Stop = input.LT(-1);


		    		if ( (state.backtracking==0) )
		    		{	retval.Tree = (object)adaptor.RulePostProcessing(root_0);
		    			adaptor.SetTokenBoundaries(retval.Tree, retval.Start, retval.Stop);}
		        }
				catch (RecognitionException re)
				{
					ReportError(re);
					Recover(input,re);
				retval.Tree = (object)adaptor.ErrorNode(input, (IToken) retval.Start, input.LT(-1), re);
		        }
		    	finally 
		    	{
		        }
		        return retval;
		}

		/// <summary>
		/// Parses a number with an optional leading minus. The minus is folded into the number
		/// node's text rather than kept as a separate node, and the signed text is returned in
		/// sValue.
		/// </summary>
		[GrammarRule("signedNumber")]
		private signedNumber_return signedNumber()
		{
			signedNumber_return retval = new signedNumber_return(this);
			retval.Start = input.LT(1);

			object root_0 = null;
			IToken MINUS9 = null;
			AstParserRuleReturnScope<object, IToken> unsignedNumber10 = null;
			AstParserRuleReturnScope<object, IToken> unsignedNumber11 = null;

			RewriteRuleTokenStream stream_MINUS = new RewriteRuleTokenStream(adaptor,"token MINUS");
			RewriteRuleSubtreeStream stream_unsignedNumber = new RewriteRuleSubtreeStream(adaptor,"rule unsignedNumber");
			    try 
		    	{
		    	    int alt61 = 2;
		    	    try 
		    	    {
		    	    int LA61_0 = input.LA(1);

		    	    // A MINUS token selects the negative form. FLOAT or INTEGER select the plain
		    	    // form, and anything else is a syntax error.
		    	    if ( (LA61_0 == MINUS) )
		    	    {
		    	        alt61 = 1;
		    	    }
		    	    else if ( LA61_0 == FLOAT || LA61_0 == INTEGER )
		    	    {
		    	        alt61 = 2;
		    	    }
		    	    else 
		    	    {
		    	        if ( state.backtracking > 0 ) {state.failed = true; return retval;}
		    	        NoViableAltException nvae_d61s0 =
		    	            new NoViableAltException("", 74, 0, input, 1);

		    	        throw nvae_d61s0;
		    	    }
		    	    } 
		    	    finally 
		    		{
		    	    }
		    	    switch (alt61) 
		    	    {
		    	        case 1 :
		    	            {
		    	            	// The MINUS token is matched and consumed, but the rewrite below
		    	            	// leaves it out of the tree. The sign lives only in the text of
		    	            	// the number node.
		    	            	MINUS9=(IToken)Match(input,MINUS,Follow._MINUS_in_signedNumber3901); if (state.failed) return retval; 
		    	            	if ( (state.backtracking==0) )
		    	            	{
		    	            	  	stream_MINUS.Add(MINUS9);

		    	            	}
		    	            	PushFollow(Follow._unsignedNumber_in_signedNumber3903);
		    	            	// Passing "-" makes unsignedNumber build its node with the sign
		    	            	// already in its text. For "- 7" the node is an INTEGER with text
		    	            	// "-7".
		    	            	unsignedNumber10 = unsignedNumber("-");
		    	            	PopFollow();

		    	            	if (state.failed) return retval;
		    	            	if ( (state.backtracking==0) ) stream_unsignedNumber.Add(unsignedNumber10.Tree);
		    	            	if ( (state.backtracking==0) )
		    	            	{
		    	            	   // sValue is rebuilt from the number's first token, not from the
		    	            	   // tree. For "-7" that gives "-" + "7" = "-7", matching the node
		    	            	   // text.
		    	            	   retval.sValue = "-" + (unsignedNumber10!=null?((IToken)unsignedNumber10.Start):default(IToken)).Text; 
		    	            	}

		    	            	if ( (state.backtracking==0) ) {
		    	            	retval.Tree = root_0;
		    	            	RewriteRuleSubtreeStream stream_retval = new RewriteRuleSubtreeStream(adaptor, "rule retval", retval!=null ? retval.Tree : null);

		    	            	// The rewrite keeps only the number subtree under a nil root, so
		    	            	// post-processing returns that bare number node.
		    	            	root_0 = (object)adaptor.Nil();
		    	            	{
		    	            	    adaptor.AddChild(root_0, stream_unsignedNumber.NextTree());

		    	            	}

		    	            		retval.Tree = root_0;
		    	            	}

		    	            }
		    	            break;
		    	        case 2 :
		    	            {
		    	            	root_0 = (object)adaptor.Nil();

		    	            	PushFollow(Follow._unsignedNumber_in_signedNumber3923);
		    	            	// Without a sign the number passes through unchanged, and sValue
		    	            	// is its token text.
		    	            	unsignedNumber11 = unsignedNumber("");
		    	            	PopFollow();

		    	            	if (state.failed) return retval;
		    	            	if ( (state.backtracking==0) ) adaptor.AddChild(root_0, unsignedNumber11.Tree);
		    	            	if ( (state.backtracking==0) )
		    	            	{
		    	            	   retval.sValue = (unsignedNumber11!=null?((IToken)unsignedNumber11.Start):default(IToken)).Text; 
		    	            	}

		    	            }
		    	            break;

		    	    }
		    	    // Stop is the number token in both branches, so for a negative number the span
		    	    // runs from the minus to the digits.
		    	    retval.Stop = input.LT(-1);


		    		if ( (state.backtracking==0) )
		    		{	retval.Tree = (object)adaptor.RulePostProcessing(root_0);
		    			adaptor.SetTokenBoundaries(retval.Tree, retval.Start, retval.Stop);}
		        }
				catch (RecognitionException re)
				{
					ReportError(re);
					Recover(input,re);
				retval.Tree = (object)adaptor.ErrorNode(input, (IToken) retval.Start, input.LT(-1), re);
		        }
		    	finally 
		    	{
		        }
		        return retval;
		}

		/// <summary>
		/// Matches one INTEGER or FLOAT token and replaces it with a node of the same type whose
		/// text is asPrefix followed by the token text. The original token is kept for position
		/// information.
		/// </summary>
		[GrammarRule("unsignedNumber")]
		private AstParserRuleReturnScope<object, IToken> unsignedNumber(string asPrefix)
		{
			AstParserRuleReturnScope<object, IToken> retval = new AstParserRuleReturnScope<object, IToken>();
			retval.Start = input.LT(1);

			object root_0 = null;
			IToken INTEGER12 = null;
			IToken f = null;

			RewriteRuleTokenStream stream_INTEGER = new RewriteRuleTokenStream(adaptor,"token INTEGER");
			RewriteRuleTokenStream stream_FLOAT = new RewriteRuleTokenStream(adaptor,"token FLOAT");

			try 
		    	{
		    	    int alt62 = 2;
		    	    try 
		    	    {
		    	    int LA62_0 = input.LA(1);

		    	    // The token type alone decides the branch, and the same type is used again
		    	    // when the replacement node is created.
		    	    if ( (LA62_0 == INTEGER) )
		    	    {
		    	        alt62 = 1;
		    	    }
		    	    else if ( (LA62_0 == FLOAT) )
		    	    {
		    	        alt62 = 2;
		    	    }
		    	    else 
		    	    {
		    	        if ( state.backtracking > 0 ) {state.failed = true; return retval;}
		    	        NoViableAltException nvae_d62s0 =
		    	            new NoViableAltException("", 75, 0, input, 1);

		    	        throw nvae_d62s0;
		    	    }
		    	    } 
		    	    finally 
		    		{
		    	    }
		    	    switch (alt62) 
		    	    {
		    	        case 1 :
		    	            {
		    	            	INTEGER12=(IToken)Match(input,INTEGER,Follow._INTEGER_in_unsignedNumber3942); if (state.failed) return retval; 
		    	            	if ( (state.backtracking==0) )
		    	            	{
		    	            	  	stream_INTEGER.Add(INTEGER12);

		    	            	}

		    	            	if ( (state.backtracking==0) ) {
		    	            	retval.Tree = root_0;
		    	            	RewriteRuleSubtreeStream stream_retval = new RewriteRuleSubtreeStream(adaptor, "rule retval", retval!=null ? retval.Tree : null);

		    	            	root_0 = (object)adaptor.Nil();
		    	            	// The replacement node copies position data from INTEGER12 but
		    	            	// takes new text. With asPrefix "-" and token "42" the node text
		    	            	// is "-42"; with "" it stays "42".
		    	            	adaptor.AddChild(root_0, adaptor.Create(INTEGER, INTEGER12, asPrefix + INTEGER12.Text));

		    	            		retval.Tree = root_0;
		    	            	}

		    	            }
		    	            break;
		    	        case 2 :
		    	            {
		    	            	f=(IToken)Match(input,FLOAT,Follow._FLOAT_in_unsignedNumber3956); if (state.failed) return retval; 
		    	            	if ( (state.backtracking==0) )
		    	            	{
		    	            	  	stream_FLOAT.Add(f);

		    	            	}

		    	            	if ( (state.backtracking==0) ) {
		    	            	retval.Tree = root_0;
		    	            	RewriteRuleSubtreeStream stream_retval = new RewriteRuleSubtreeStream(adaptor, "rule retval", retval!=null ? retval.Tree : null);

		    	            	root_0 = (object)adaptor.Nil();
		    	            	// Works like the integer branch. A FLOAT "1.5" with prefix "-"
		    	            	// becomes a FLOAT node with text "-1.5".
		    	            	adaptor.AddChild(root_0, adaptor.Create(FLOAT, f, asPrefix + f.Text));

		    	            		retval.Tree = root_0;
		    	            	}

		    	            }
		    	            break;

		    	    }
		    	    // Stop equals Start here, since exactly one token is consumed.
		    	    retval.Stop = input.LT(-1);


		    		if ( (state.backtracking==0) )
		    		{	retval.Tree = (object)adaptor.RulePostProcessing(root_0);
		    			adaptor.SetTokenBoundaries(retval.Tree, retval.Start, retval.Stop);}
		        }
				catch (RecognitionException re)
				{
					ReportError(re);
					Recover(input,re);
				retval.Tree = (object)adaptor.ErrorNode(input, (IToken) retval.Start, input.LT(-1), re);
		        }
		    	finally 
		    	{
		        }
		        return retval;
		}

		/// <summary>
		/// Parses a type reference in one of four shapes: a script type, a script type followed by
		/// "[]", a base type, or a base type followed by "[]". It returns a tree and a pType built
		/// by ConstructVarType.
		/// </summary>
		[GrammarRule("type")]
		private type_return type()
		{
			type_return retval = new type_return(this);
			retval.Start = input.LT(1);

			object root_0 = null;
			IToken LBRACKET16 = null;
			IToken RBRACKET17 = null;
			IToken BASETYPE18 = null;
			IToken BASETYPE19 = null;
			IToken LBRACKET20 = null;
			IToken RBRACKET21 = null;
			scriptType_return scriptType13 = default(scriptType_return);
			scriptType_return scriptType14 = default(scriptType_return);


			object LBRACKET16_tree=null;
			object RBRACKET17_tree=null;
			object BASETYPE18_tree=null;
			object BASETYPE19_tree=null;
			object LBRACKET20_tree=null;
			object RBRACKET21_tree=null;

		    try 
		    	{
		    	    int alt63 = 4;
		    	    try 
		    	    {
		    	    // The array and non-array forms share a leading part, and the script-type name
		    	    // can run over several colon-separated IDs. The alternative is therefore
		    	    // chosen by the dfa76 predictor, which scans ahead as far as needed.
		    	    alt63 = dfa76.Predict(input);
		    	    }
		    	    finally 
		    		{
		    	    }
		    	    switch ( alt63 ) 
		    	    {
		    	        case 1 :
		    	            {
		    	            	root_0 = (object)adaptor.Nil();

		    	            	PushFollow(Follow._scriptType_in_type3981);
		    	            	scriptType13 = scriptType();
		    	            	PopFollow();

		    	            	if (state.failed) return retval;
		    	            	if ( (state.backtracking==0) ) adaptor.AddChild(root_0, scriptType13.Tree);
		    	            	if ( (state.backtracking==0) )
		    	            	{
		    	            	   // sFullType is the combined name from scriptType. The second
		    	            	   // argument to ConstructVarType is always null in this rule.
		    	            	   retval.pType = ConstructVarType((scriptType13!=null?scriptType13.sFullType:null), null); 
		    	            	}

		    	            }
		    	            break;
		    	        case 2 :
		    	            {
		    	            	root_0 = (object)adaptor.Nil();

		    	            	PushFollow(Follow._scriptType_in_type3992);
		    	            	scriptType14 = scriptType();
		    	            	PopFollow();

		    	            	if (state.failed) return retval;
		    	            	if ( (state.backtracking==0) ) adaptor.AddChild(root_0, scriptType14.Tree);
		    	            	// The bracket tokens are added to the tree as sibling nodes after
		    	            	// the type name. The array marker is visible both in the tree and
		    	            	// in the "[]" suffix of the type string.
		    	            	LBRACKET16=(IToken)Match(input,LBRACKET,Follow._LBRACKET_in_type3994); if (state.failed) return retval;
		    	            	if ( state.backtracking == 0 )
		    	            	{LBRACKET16_tree = (object)adaptor.Create(LBRACKET16);
		    	            		adaptor.AddChild(root_0, LBRACKET16_tree);
		    	            	}
		    	            	RBRACKET17=(IToken)Match(input,RBRACKET,Follow._RBRACKET_in_type3996); if (state.failed) return retval;
		    	            	if ( state.backtracking == 0 )
		    	            	{RBRACKET17_tree = (object)adaptor.Create(RBRACKET17);
		    	            		adaptor.AddChild(root_0, RBRACKET17_tree);
		    	            	}
		    	            	if ( (state.backtracking==0) )
		    	            	{
		    	            	   // The array form appends "[]" to the full name. For "A:B[]" the
		    	            	   // argument is the sFullType of "A:B" followed by "[]".
		    	            	   retval.pType = ConstructVarType((scriptType14!=null?scriptType14.sFullType:null) + "[]", null); 
		    	            	}

		    	            }
		    	            break;
		    	        case 3 :
		    	            {
		    	            	root_0 = (object)adaptor.Nil();

		    	            	// A BASETYPE token is used as-is, with its text passed straight to
		    	            	// ConstructVarType.
		    	            	BASETYPE18=(IToken)Match(input,BASETYPE,Follow._BASETYPE_in_type4007); if (state.failed) return retval;
		    	            	if ( state.backtracking == 0 )
		    	            	{BASETYPE18_tree = (object)adaptor.Create(BASETYPE18);
		    	            		adaptor.AddChild(root_0, BASETYPE18_tree);
		    	            	}
		    	            	if ( (state.backtracking==0) )
		    	            	{
		    	            	   retval.pType = ConstructVarType((BASETYPE18!=null?BASETYPE18.Text:default(string)), null); 
		    	            	}

		    	            }
		    	            break;
		    	        case 4 :
		    	            {
		    	            	root_0 = (object)adaptor.Nil();

		    	            	BASETYPE19=(IToken)Match(input,BASETYPE,Follow._BASETYPE_in_type4018); if (state.failed) return retval;
		    	            	if ( state.backtracking == 0 )
		    	            	{BASETYPE19_tree = (object)adaptor.Create(BASETYPE19);
		    	            		adaptor.AddChild(root_0, BASETYPE19_tree);
		    	            	}
		    	            	LBRACKET20=(IToken)Match(input,LBRACKET,Follow._LBRACKET_in_type4020); if (state.failed) return retval;
		    	            	if ( state.backtracking == 0 )
		    	            	{LBRACKET20_tree = (object)adaptor.Create(LBRACKET20);
		    	            		adaptor.AddChild(root_0, LBRACKET20_tree);
		    	            	}
		    	            	RBRACKET21=(IToken)Match(input,RBRACKET,Follow._RBRACKET_in_type4022); if (state.failed) return retval;
		    	            	if ( state.backtracking == 0 )
		    	            	{RBRACKET21_tree = (object)adaptor.Create(RBRACKET21);
		    	            		adaptor.AddChild(root_0, RBRACKET21_tree);
		    	            	}
		    	            	if ( (state.backtracking==0) )
		    	            	{
		    	            	   // The base-type array case mirrors the script-type array case.
		    	            	   // A base type with text "int" gives ConstructVarType("int[]",
		    	            	   // null).
		    	            	   retval.pType = ConstructVarType((BASETYPE19!=null?BASETYPE19.Text:default(string)) + "[]", null); 
		    	            	}

		    	            }
		    	            break;

		    	    }
		    	    // Stop lands on the right bracket for the array forms and on the last name
		    	    // token otherwise.
		    	    retval.Stop = input.LT(-1);


		    		if ( (state.backtracking==0) )
		    		{	retval.Tree = (object)adaptor.RulePostProcessing(root_0);
		    			adaptor.SetTokenBoundaries(retval.Tree, retval.Start, retval.Stop);}
		        }
				catch (RecognitionException re)
				{
					ReportError(re);
					Recover(input,re);
				retval.Tree = (object)adaptor.ErrorNode(input, (IToken) retval.Start, input.LT(-1), re);
		        }
		    	finally 
		    	{
		        }
		        return retval;
		}

		/// <summary>
		/// Parses a possibly colon-qualified name and collapses it into one ID node. Its text is
		/// the combined name from ConvertIdListToType, and it keeps the first ID's position.
		/// </summary>
		[GrammarRule("scriptType")]
		private scriptType_return scriptType()
		{
			scriptType_return retval = new scriptType_return(this);
			retval.Start = input.LT(1);

			object root_0 = null;
			IToken id = null;
			IToken COLON21 = null;
			IToken id2 = null;
			// list_id2 collects only the IDs after colons. It stays null when the name has no
			// colon.
			List<IToken> list_id2=null;

			RewriteRuleTokenStream stream_ID = new RewriteRuleTokenStream(adaptor,"token ID");
			RewriteRuleTokenStream stream_COLON = new RewriteRuleTokenStream(adaptor,"token COLON");
			    try 
		    	{
		    	    {
		    	    	id=(IToken)Match(input,ID,Follow._ID_in_scriptType4046); if (state.failed) return retval; 
		    	    	if ( (state.backtracking==0) )
		    	    	{
		    	    	  	stream_ID.Add(id);

		    	    	}
		    	    	// Each pass reads one ":" ID pair. The loop stops as soon as the next
		    	    	// token is not a colon, so "A:B:C" runs two passes and list_id2 becomes
		    	    	// [B, C].
		    	    	while (true) 
		    	    	{
		    	    	    int alt64 = 2;
		    	    	    try 
		    	    	    {
		    	    	    int LA64_0 = input.LA(1);

		    	    	    if ( (LA64_0 == COLON) )
		    	    	    {
		    	    	        alt64 = 1;
		    	    	    }


		    	    	    } 
		    	    	    finally 
		    	    		{
		    	    	    }
		    	    	    if ( alt64 != 1 )
		    	    	    {
		    	    	        break;
		    	    	    }

		    			    // A colon must be followed by an ID. A trailing colon makes the ID
		    			    // match fail, which raises an error or sets state.failed during
		    			    // backtracking.
		    			    COLON21=(IToken)Match(input,COLON,Follow._COLON_in_scriptType4049); if (state.failed) return retval; 
		    			    if ( (state.backtracking==0) )
		    			    {
		    			      	stream_COLON.Add(COLON21);

		    			    }
		    			    id2=(IToken)Match(input,ID,Follow._ID_in_scriptType4053); if (state.failed) return retval; 
		    			    if ( (state.backtracking==0) )
		    			    {
		    			      	stream_ID.Add(id2);

		    			    }
		    			    // The list is built whether or not the parser is backtracking, but it
		    			    // is only read below in a real parse.
		    			    if (list_id2 == null) list_id2 = new List<IToken>();
		    			    list_id2.Add(id2);
		    	    	}

		    	    	if ( (state.backtracking==0) )
		    	    	{
		    	    	   // The first ID and the collected tail are combined into the full name.
		    	    	   // It is computed before the rewrite, because the rewrite uses it as
		    	    	   // node text.
		    	    	   retval.sFullType = ConvertIdListToType(id, list_id2); 
		    	    	}


		    	    	if ( (state.backtracking==0) ) {
		    	    	retval.Tree = root_0;
		    	    	RewriteRuleSubtreeStream stream_retval = new RewriteRuleSubtreeStream(adaptor, "rule retval", retval!=null ? retval.Tree : null);

		    	    	root_0 = (object)adaptor.Nil();
		    	    	// Only one ID node is emitted. The colons and the later IDs disappear from
		    	    	// the tree and survive only in its text.
		    	    	adaptor.AddChild(root_0, adaptor.Create(ID, id, retval.sFullType));

		    	    		retval.Tree = root_0;
		    	    	}

		    	    }

		    	    // Stop is the last ID of the qualified name, so the span covers the whole
		    	    // "A:B:C".
		    	    retval.Stop = input.LT(-1);


		    		if ( (state.backtracking==0) )
		    		{	retval.Tree = (object)adaptor.RulePostProcessing(root_0);
		    			adaptor.SetTokenBoundaries(retval.Tree, retval.Start, retval.Stop);}
		        }
				catch (RecognitionException re)
				{
					ReportError(re);
					Recover(input,re);
				// The error node lets the calling type rule carry on. In that case sFullType may
				// still be unset, since the value is assigned only after a successful match.
				retval.Tree = (object)adaptor.ErrorNode(input, (IToken) retval.Start, input.LT(-1), re);
		        }
		    	finally 
		    	{
		        }
		        return retval;
		}
		#endregion

	}
}
