/*
 * Recursive-descent methods of PapyrusParser turn a token stream into expression trees, one
 * precedence level per method. and_expression calls bool_expression, which calls add_expression,
 * then mult_expression, unary_expression, cast_atom and dot_atom, so operators handled deeper in
 * that chain bind tighter. Each binary level parses one operand and then loops while the next
 * token is one of its operators, making that operator the new root over the tree built so far;
 * this produces left-nested trees. All methods share the parser's input stream, tree adaptor and
 * state: while state.backtracking is above zero they only recognise tokens, build no nodes and
 * report failure through state.failed instead of throwing. On a RecognitionException each rule
 * reports it, resynchronises the input and returns an error node spanning the tokens it consumed.
 */
using System.IO;
namespace PCompiler
{
#region Base parser class Antlr.Runtime.Parser
  public partial class PapyrusParser : Antlr.Runtime.Parser
  {
    /// <summary>
    /// Parses one or more bool_expression operands separated by the AND token. With no AND
    /// it returns just the first operand's tree. With several it nests them to the left, so "a AND
    /// b AND c" becomes AND(AND(a, b), c). Because comparisons are parsed one level down, "x LT y
    /// AND z" groups as AND(LT(x, y), z).
    /// </summary>
    [Antlr.Runtime.GrammarRuleAttribute("and_expression")]
    private Antlr.Runtime.AstParserRuleReturnScope<object, Antlr.Runtime.IToken> and_expression()
    {
      Antlr.Runtime.AstParserRuleReturnScope<object, Antlr.Runtime.IToken> retval = new Antlr.Runtime.AstParserRuleReturnScope<object, Antlr.Runtime.IToken>();
      // Start records the rule's first token so that the finished tree, or an error node, can be
      // tied to the exact token range this rule covered.
      retval.Start = (Antlr.Runtime.IToken)input.LT(1);

      object root_0 = null;

      Antlr.Runtime.IToken _AND2737 = null;
      Antlr.Runtime.AstParserRuleReturnScope<object, Antlr.Runtime.IToken> bool_expression198 = default(Antlr.Runtime.AstParserRuleReturnScope<object, Antlr.Runtime.IToken>);
      Antlr.Runtime.AstParserRuleReturnScope<object, Antlr.Runtime.IToken> bool_expression199 = default(Antlr.Runtime.AstParserRuleReturnScope<object, Antlr.Runtime.IToken>);

      object _AND2737_tree=null;

      try 
      {
      	// Source/papyrus.g:637:5: ( bool_expression ( AND ^ bool_expression )* )
      	// Source/papyrus.g:638:7: bool_expression ( AND ^ bool_expression )*
      	{
      		// The nil root serves as a list holder. The first operand is added as its child, and
      		// the first BecomeRoot replaces the nil with the operator node, so a lone operand
      		// comes back unwrapped after RulePostProcessing.
      		root_0 = (object)adaptor.Nil();

      		// PushFollow records which tokens may follow this operand, so error recovery inside
      		// the callee knows where it can resynchronise. PopFollow must balance it on the normal
      		// path.
      		PushFollow(Follow._bool_expression_in_and_expression2729);
      		bool_expression198 = bool_expression();
      		PopFollow();

      		// During backtracking a failure unwinds by return rather than by exception;
      		// retval.Tree is then left unset, which is harmless because every caller checks
      		// state.failed before using it.
      		if (state.failed) return retval;
      		// Tree building is skipped whenever backtracking is above zero, so a speculative parse
      		// leaves no nodes behind.
      		if (state.backtracking == 0) adaptor.AddChild(root_0, bool_expression198.Tree);
      		// Source/papyrus.g:638:31: ( AND ^ bool_expression )*
      		try 
      		{
      			while ( true )
      			{
      				// alt40 stays 2, which means stop, unless the single lookahead token is the
      				// AND type. The loop therefore ends quietly on any other token, including end
      				// of input, without raising an error.
      				int alt40 = 2;
      				try
      				{
      					int LA40_0 = input.LA(1);

      					if ( (LA40_0 == AND) )
      					{
      						alt40 = 1;
      					}


      				}
      				finally 
        	{
        		// Sits in a finally block so the debug hook fires even when reading lookahead
        		// throws.
        		DebugExitDecision(40);
        	}
      				switch (alt40) 
      				{
      					case 1 :
      						// Source/papyrus.g:638:33: AND ^ bool_expression
      						{
      							// Match consumes the AND token. On a mismatch it either sets
      							// state.failed while backtracking or throws a
      							// RecognitionException, which the catch at the end of the method
      							// handles.
      							_AND2737 = (Antlr.Runtime.IToken)Match(input,AND,Follow._AND_in_and_expression2732); if (state.failed) return retval;
      							if (state.backtracking == 0)
      							{_AND2737_tree = (object)adaptor.Create(_AND2737);
      								// BecomeRoot places the AND node above everything built so
      								// far. For "a AND b AND c", the first pass gives AND(a, b) and
      								// the second gives AND(AND(a, b), c).
      								root_0 = (object)adaptor.BecomeRoot(_AND2737_tree, root_0);
      							}
      							PushFollow(Follow._bool_expression_in_and_expression2735);
      							bool_expression199 = bool_expression();
      							PopFollow();

      							if (state.failed) return retval;
      							// The right-hand operand becomes the second child of the current
      							// AND root, completing that level before the loop looks for
      							// another AND.
      							if (state.backtracking == 0) adaptor.AddChild(root_0, bool_expression199.Tree);
      						}
      						break;

      					default:
      						goto loop40;
      				}
      			}

      			loop40:
      				;

      		}
      		finally 
      		{
      			DebugExitSubRule(40);
      		}


      	}

        // LT(-1) is the last token consumed, which closes the range opened at retval.Start.
        retval.Stop = (Antlr.Runtime.IToken)input.LT(-1);

      	if ( (state.backtracking == 0) )
      	{	retval.Tree = (object)adaptor.RulePostProcessing(root_0);
      		adaptor.SetTokenBoundaries(retval.Tree, (Antlr.Runtime.IToken) retval.Start, (Antlr.Runtime.IToken) retval.Stop);
      	}
      }

      catch (Antlr.Runtime.RecognitionException re) 
      {
        // ReportError emits the diagnostic, and Recover skips input until it reaches a token in
        // the follow sets pushed by callers. The error node then stands in for the failed subtree,
        // so the caller can keep building its own tree.
        ReportError(re);
        Recover(input,re);
      	retval.Tree = (object)adaptor.ErrorNode(input, (Antlr.Runtime.IToken) retval.Start, input.LT(-1), re);

      }
      finally 
      {
      }
      return retval;

    }
    // $ANTLR end "and_expression"


    [Antlr.Runtime.GrammarRuleAttribute("bool_expression")]
    private Antlr.Runtime.AstParserRuleReturnScope<object, Antlr.Runtime.IToken> bool_expression()
    {
      // Parses comparisons: one add_expression, then any number of comparison operators, each
      // followed by another add_expression, folded to the left. "a LT b" becomes LT(a, b). A chain
      // such as "a EQ b NE c" is accepted and becomes NE(EQ(a, b), c), because the loop places no
      // limit on how many comparisons follow.
      Antlr.Runtime.AstParserRuleReturnScope<object, Antlr.Runtime.IToken> retval = new Antlr.Runtime.AstParserRuleReturnScope<object, Antlr.Runtime.IToken>();
      retval.Start = (Antlr.Runtime.IToken)input.LT(1);

      object root_0 = null;

      Antlr.Runtime.IToken set201 = null;
      Antlr.Runtime.AstParserRuleReturnScope<object, Antlr.Runtime.IToken> add_expression200 = default(Antlr.Runtime.AstParserRuleReturnScope<object, Antlr.Runtime.IToken>);
      Antlr.Runtime.AstParserRuleReturnScope<object, Antlr.Runtime.IToken> add_expression202 = default(Antlr.Runtime.AstParserRuleReturnScope<object, Antlr.Runtime.IToken>);

      try 
      {
      	// Source/papyrus.g:644:2: ( add_expression ( ( EQ | NE | LT | LTE | GT | GTE ) ^ add_expression )* )
      	// Source/papyrus.g:645:7: add_expression ( ( EQ | NE | LT | LTE | GT | GTE ) ^ add_expression )*
      	{
      		root_0 = (object)adaptor.Nil();

      		PushFollow(Follow._add_expression_in_bool_expression2749);
      		add_expression200 = add_expression();
      		PopFollow();

      		if (state.failed) return retval;
      		if (state.backtracking == 0) adaptor.AddChild(root_0, add_expression200.Tree);
      		// Source/papyrus.g:645:22: ( ( EQ | NE | LT | LTE | GT | GTE ) ^ add_expression )*
      		try 
      		{
      			while ( true )
      			{
      				int alt41 = 2;
      				try
      				{
      					// A single token of lookahead decides whether another comparison follows;
      					// arithmetic has already been consumed by add_expression at this point.
      					int LA41_0 = input.LA(1);

      					// The comparison set is tested partly by inclusive ranges, GT through GTE
      					// and LT through LTE. Those token types must therefore stay adjacent,
      					// since any type numbered between them would also be treated as a
      					// comparison.
      					if ( (LA41_0 == EQ || (LA41_0 >= GT && LA41_0 <= GTE) || (LA41_0 >= LT && LA41_0 <= LTE) || LA41_0 == NE) )
      					{
      						alt41 = 1;
      					}


      				}
      				finally 
        	{
        		DebugExitDecision(41);
        	}
      				switch (alt41) 
      				{
      					case 1 :
      						// Source/papyrus.g:645:24: ( EQ | NE | LT | LTE | GT | GTE ) ^ add_expression
      						{
      							// The operator token is captured before Consume so that its node
      							// can still be created from it afterwards.
      							set201 = (Antlr.Runtime.IToken)input.LT(1);
      							set201 = (Antlr.Runtime.IToken)input.LT(1);
      							if (input.LA(1) == EQ || (input.LA(1) >= GT && input.LA(1) <= GTE) || (input.LA(1) >= LT && input.LA(1) <= LTE) || input.LA(1) == NE) 
      							{
      								input.Consume();
      								// Whichever comparison token appeared becomes the root, with
      								// the tree so far as its left child. For "x PLUS 1 GTE y",
      								// that left child is the PLUS tree, because add_expression had
      								// already finished it.
      								if (state.backtracking == 0) root_0 = (object)adaptor.BecomeRoot((object)adaptor.Create(set201), root_0);
      								// Clearing errorRecovery after a successful match lets later
      								// syntax errors be reported again, instead of being suppressed
      								// as follow-on errors of an earlier one.
      								state.errorRecovery = false;
      								state.failed = false;
      							}
      							else 
      							{
      								if (state.backtracking > 0) {state.failed = true; return retval;}
      								Antlr.Runtime.MismatchedSetException mse = new Antlr.Runtime.MismatchedSetException(null,input);
      								DebugRecognitionException(mse);
      								throw mse;
      							}

      							PushFollow(Follow._add_expression_in_bool_expression2777);
      							add_expression202 = add_expression();
      							PopFollow();

      							if (state.failed) return retval;
      							// The right operand completes the comparison node before the loop
      							// checks for another comparison operator.
      							if (state.backtracking == 0) adaptor.AddChild(root_0, add_expression202.Tree);
      						}
      						break;

      					default:
      						goto loop41;
      				}
      			}

      			loop41:
      				;

      		}
      		finally 
      		{
      			DebugExitSubRule(41);
      		}


      	}

        retval.Stop = (Antlr.Runtime.IToken)input.LT(-1);

      	if ( (state.backtracking == 0) )
      	{	retval.Tree = (object)adaptor.RulePostProcessing(root_0);
      		adaptor.SetTokenBoundaries(retval.Tree, (Antlr.Runtime.IToken) retval.Start, (Antlr.Runtime.IToken) retval.Stop);
      	}
      }

      catch (Antlr.Runtime.RecognitionException re) 
      {
        ReportError(re);
        Recover(input,re);
      	retval.Tree = (object)adaptor.ErrorNode(input, (Antlr.Runtime.IToken) retval.Start, input.LT(-1), re);

      }
      finally 
      {
      }
      return retval;

    }
    // $ANTLR end "bool_expression"


    [Antlr.Runtime.GrammarRuleAttribute("add_expression")]
    private Antlr.Runtime.AstParserRuleReturnScope<object, Antlr.Runtime.IToken> add_expression()
    {
      // Parses sums and differences: mult_expression operands joined by PLUS or MINUS and folded
      // left. "a MINUS b MINUS c" gives MINUS(MINUS(a, b), c), which groups as (a - b) - c rather
      // than a - (b - c).
      Antlr.Runtime.AstParserRuleReturnScope<object, Antlr.Runtime.IToken> retval = new Antlr.Runtime.AstParserRuleReturnScope<object, Antlr.Runtime.IToken>();
      retval.Start = (Antlr.Runtime.IToken)input.LT(1);

      object root_0 = null;

      Antlr.Runtime.IToken set204 = null;
      Antlr.Runtime.AstParserRuleReturnScope<object, Antlr.Runtime.IToken> mult_expression203 = default(Antlr.Runtime.AstParserRuleReturnScope<object, Antlr.Runtime.IToken>);
      Antlr.Runtime.AstParserRuleReturnScope<object, Antlr.Runtime.IToken> mult_expression205 = default(Antlr.Runtime.AstParserRuleReturnScope<object, Antlr.Runtime.IToken>);

      try 
      {
      	// Source/papyrus.g:654:2: ( mult_expression ( ( PLUS | MINUS ) ^ mult_expression )* )
      	// Source/papyrus.g:655:7: mult_expression ( ( PLUS | MINUS ) ^ mult_expression )*
      	{
      		root_0 = (object)adaptor.Nil();

      		PushFollow(Follow._mult_expression_in_add_expression2791);
      		mult_expression203 = mult_expression();
      		PopFollow();

      		if (state.failed) return retval;
      		if (state.backtracking == 0) adaptor.AddChild(root_0, mult_expression203.Tree);
      		// Source/papyrus.g:655:23: ( ( PLUS | MINUS ) ^ mult_expression )*
      		try 
      		{
      			while ( true )
      			{
      				int alt42 = 2;
      				try
      				{
      					int LA42_0 = input.LA(1);

      					// Here MINUS is always binary, because it is only looked for after a
      					// complete operand. A MINUS at the start of an operand reaches
      					// unary_expression instead, so "a MINUS MINUS b" becomes MINUS(a,
      					// UNARY_MINUS(b)).
      					if ( (LA42_0 == MINUS || LA42_0 == PLUS) )
      					{
      						alt42 = 1;
      					}


      				}
      				finally 
        	{
        		DebugExitDecision(42);
        	}
      				switch (alt42) 
      				{
      					case 1 :
      						// Source/papyrus.g:655:25: ( PLUS | MINUS ) ^ mult_expression
      						{
      							set204 = (Antlr.Runtime.IToken)input.LT(1);
      							set204 = (Antlr.Runtime.IToken)input.LT(1);
      							if (input.LA(1) == MINUS || input.LA(1) == PLUS) 
      							{
      								input.Consume();
      								// For "a PLUS b MULT c", the product is already a finished
      								// subtree returned by mult_expression, so PLUS gets the
      								// children a and MULT(b, c).
      								if (state.backtracking == 0) root_0 = (object)adaptor.BecomeRoot((object)adaptor.Create(set204), root_0);
      								state.errorRecovery = false;
      								state.failed = false;
      							}
      							else 
      							{
      								if (state.backtracking > 0) {state.failed = true; return retval;}
      								Antlr.Runtime.MismatchedSetException mse = new Antlr.Runtime.MismatchedSetException(null,input);
      								DebugRecognitionException(mse);
      								throw mse;
      							}

      							PushFollow(Follow._mult_expression_in_add_expression2803);
      							mult_expression205 = mult_expression();
      							PopFollow();

      							if (state.failed) return retval;
      							// The new right operand is attached under the operator just made
      							// root, leaving every earlier operator beneath it on the left.
      							if (state.backtracking == 0) adaptor.AddChild(root_0, mult_expression205.Tree);
      						}
      						break;

      					default:
      						goto loop42;
      				}
      			}

      			loop42:
      				;

      		}
      		finally 
      		{
      			DebugExitSubRule(42);
      		}


      	}

        retval.Stop = (Antlr.Runtime.IToken)input.LT(-1);

      	if ( (state.backtracking == 0) )
      	{	retval.Tree = (object)adaptor.RulePostProcessing(root_0);
      		adaptor.SetTokenBoundaries(retval.Tree, (Antlr.Runtime.IToken) retval.Start, (Antlr.Runtime.IToken) retval.Stop);
      	}
      }

      catch (Antlr.Runtime.RecognitionException re) 
      {
        ReportError(re);
        Recover(input,re);
      	retval.Tree = (object)adaptor.ErrorNode(input, (Antlr.Runtime.IToken) retval.Start, input.LT(-1), re);

      }
      finally 
      {
      }
      return retval;

    }
    // $ANTLR end "add_expression"


    [Antlr.Runtime.GrammarRuleAttribute("mult_expression")]
    private Antlr.Runtime.AstParserRuleReturnScope<object, Antlr.Runtime.IToken> mult_expression()
    {
      // Parses products, quotients and remainders: unary_expression operands joined by DIVIDE, MOD
      // or MULT and folded left. "a DIVIDE b MULT c" becomes MULT(DIVIDE(a, b), c), so operators
      // of this level apply in the order they appear.
      Antlr.Runtime.AstParserRuleReturnScope<object, Antlr.Runtime.IToken> retval = new Antlr.Runtime.AstParserRuleReturnScope<object, Antlr.Runtime.IToken>();
      retval.Start = (Antlr.Runtime.IToken)input.LT(1);

      object root_0 = null;

      Antlr.Runtime.IToken set207 = null;
      Antlr.Runtime.AstParserRuleReturnScope<object, Antlr.Runtime.IToken> unary_expression206 = default(Antlr.Runtime.AstParserRuleReturnScope<object, Antlr.Runtime.IToken>);
      Antlr.Runtime.AstParserRuleReturnScope<object, Antlr.Runtime.IToken> unary_expression208 = default(Antlr.Runtime.AstParserRuleReturnScope<object, Antlr.Runtime.IToken>);

      try 
      {
      	// Source/papyrus.g:663:2: ( unary_expression ( ( DIVIDE | MOD | MULT ) ^ unary_expression )* )
      	// Source/papyrus.g:664:7: unary_expression ( ( DIVIDE | MOD | MULT ) ^ unary_expression )*
      	{
      		root_0 = (object)adaptor.Nil();

      		PushFollow(Follow._unary_expression_in_mult_expression2817);
      		unary_expression206 = unary_expression();
      		PopFollow();

      		if (state.failed) return retval;
      		if (state.backtracking == 0) adaptor.AddChild(root_0, unary_expression206.Tree);
      		// Source/papyrus.g:664:23: ( ( DIVIDE | MOD | MULT ) ^ unary_expression )*
      		try 
      		{
      			while ( true )
      			{
      				int alt43 = 2;
      				try
      				{
      					int LA43_0 = input.LA(1);

      					// Only these three token types continue the loop. Any other token, such as
      					// PLUS, ends it and hands control back to add_expression, which is how
      					// multiplication comes to bind tighter than addition.
      					if ( (LA43_0 == DIVIDE || LA43_0 == MOD || LA43_0 == MULT) )
      					{
      						alt43 = 1;
      					}


      				}
      				finally 
        	{
        		DebugExitDecision(43);
        	}
      				switch (alt43) 
      				{
      					case 1 :
      						// Source/papyrus.g:664:25: ( DIVIDE | MOD | MULT ) ^ unary_expression
      						{
      							set207 = (Antlr.Runtime.IToken)input.LT(1);
      							set207 = (Antlr.Runtime.IToken)input.LT(1);
      							if (input.LA(1) == DIVIDE || input.LA(1) == MOD || input.LA(1) == MULT) 
      							{
      								input.Consume();
      								// As at the other levels, the operator becomes the root and
      								// the product built so far becomes its left child.
      								if (state.backtracking == 0) root_0 = (object)adaptor.BecomeRoot((object)adaptor.Create(set207), root_0);
      								state.errorRecovery = false;
      								state.failed = false;
      							}
      							else 
      							{
      								if (state.backtracking > 0) {state.failed = true; return retval;}
      								Antlr.Runtime.MismatchedSetException mse = new Antlr.Runtime.MismatchedSetException(null,input);
      								DebugRecognitionException(mse);
      								throw mse;
      							}

      							PushFollow(Follow._unary_expression_in_mult_expression2833);
      							unary_expression208 = unary_expression();
      							PopFollow();

      							if (state.failed) return retval;
      							// The right operand is a unary_expression, so "a MULT MINUS b"
      							// yields MULT(a, UNARY_MINUS(b)).
      							if (state.backtracking == 0) adaptor.AddChild(root_0, unary_expression208.Tree);
      						}
      						break;

      					default:
      						goto loop43;
      				}
      			}

      			loop43:
      				;

      		}
      		finally 
      		{
      			DebugExitSubRule(43);
      		}


      	}

        retval.Stop = (Antlr.Runtime.IToken)input.LT(-1);

      	if ( (state.backtracking == 0) )
      	{	retval.Tree = (object)adaptor.RulePostProcessing(root_0);
      		adaptor.SetTokenBoundaries(retval.Tree, (Antlr.Runtime.IToken) retval.Start, (Antlr.Runtime.IToken) retval.Stop);
      	}
      }

      catch (Antlr.Runtime.RecognitionException re) 
      {
        ReportError(re);
        Recover(input,re);
      	retval.Tree = (object)adaptor.ErrorNode(input, (Antlr.Runtime.IToken) retval.Start, input.LT(-1), re);

      }
      finally 
      {
      }
      return retval;

    }
    // $ANTLR end "mult_expression"


    [Antlr.Runtime.GrammarRuleAttribute("unary_expression")]
    private Antlr.Runtime.AstParserRuleReturnScope<object, Antlr.Runtime.IToken> unary_expression()
    {
      // Chooses one of three forms with a single token of lookahead: MINUS followed by a
      // cast_atom, NOT followed by a cast_atom, or a bare cast_atom. The operand of either prefix
      // is a cast_atom rather than another unary_expression, so only one prefix is accepted per
      // operand. For example, "MINUS NOT x" fails because NOT cannot start a cast_atom.
      Antlr.Runtime.AstParserRuleReturnScope<object, Antlr.Runtime.IToken> retval = new Antlr.Runtime.AstParserRuleReturnScope<object, Antlr.Runtime.IToken>();
      retval.Start = (Antlr.Runtime.IToken)input.LT(1);

      object root_0 = null;

      Antlr.Runtime.IToken MINUS209 = null;
      Antlr.Runtime.IToken NOT211 = null;
      Antlr.Runtime.AstParserRuleReturnScope<object, Antlr.Runtime.IToken> cast_atom210 = default(Antlr.Runtime.AstParserRuleReturnScope<object, Antlr.Runtime.IToken>);
      Antlr.Runtime.AstParserRuleReturnScope<object, Antlr.Runtime.IToken> cast_atom212 = default(Antlr.Runtime.AstParserRuleReturnScope<object, Antlr.Runtime.IToken>);
      Antlr.Runtime.AstParserRuleReturnScope<object, Antlr.Runtime.IToken> cast_atom213 = default(Antlr.Runtime.AstParserRuleReturnScope<object, Antlr.Runtime.IToken>);

      object NOT211_tree=null;
      // The MINUS token and the cast_atom tree are collected in rewrite streams so that, once both
      // are parsed, the MINUS form can be rebuilt into a new node shape.
      Antlr.Runtime.Tree.RewriteRuleTokenStream stream_MINUS = new Antlr.Runtime.Tree.RewriteRuleTokenStream(adaptor,"token MINUS");
      Antlr.Runtime.Tree.RewriteRuleSubtreeStream stream_cast_atom = new Antlr.Runtime.Tree.RewriteRuleSubtreeStream(adaptor,"rule cast_atom");
      try 
      {
      	// Source/papyrus.g:672:4: ( MINUS cast_atom -> ^( UNARY_MINUS MINUS cast_atom ) | NOT ^ cast_atom | cast_atom )
      		int alt44 = 3;
      	try 
      	{
      		switch ( input.LA(1) ) 
      		{
      		case MINUS:
      			{
      				alt44 = 1;
      			}
      			break;
      		case NOT:
      			{
      				alt44 = 2;
      			}
      			break;
      		// The token types that start a bare cast_atom are exactly the union of the two sets
      		// dot_atom switches on. A start token added to either branch of dot_atom must also be
      		// listed here, or expressions beginning with it are rejected with a
      		// NoViableAltException.
      		case BOOL:
      		case FLOAT:
      		case ID:
      		case INTEGER:
      		case LENGTH:
      		case LPAREN:
      		case NEW:
      		case NONE:
      		case STRING:
      			{
      				alt44 = 3;
      			}
      			break;
      			default:
      				// While backtracking, a token that fits no form only marks failure. Otherwise
      				// a NoViableAltException for decision 44 is thrown and handled by the catch
      				// below.
      				if ( state.backtracking > 0 ) {state.failed = true; return retval;}
      				Antlr.Runtime.NoViableAltException nvae_d44s0 =
      					new Antlr.Runtime.NoViableAltException("", 44, 0, input, 1);

      				DebugRecognitionException(nvae_d44s0);
      				throw nvae_d44s0;
      		}

      	}
      	finally 
      	{
      		DebugExitDecision(44);
      	}
      	switch (alt44) 
      	{
      	    case 1 :
      	        // Source/papyrus.g:673:6: MINUS cast_atom
      	        {
      	        	// Only reached when lookahead was MINUS, so this Match succeeds on the normal
      	        	// path. The token is kept so it can supply position information to the
      	        	// rewritten node.
      	        	MINUS209=(Antlr.Runtime.IToken)Match(input,MINUS,Follow._MINUS_in_unary_expression2847); if (state.failed) return retval; 
      	        	if ( (state.backtracking == 0) ) stream_MINUS.Add(MINUS209);

      	        	PushFollow(Follow._cast_atom_in_unary_expression2849);
      	        	cast_atom210 = cast_atom();
      	        	PopFollow();

      	        	if (state.failed) return retval;
      	        	// The operand's tree goes into the stream, not into root_0, because the
      	        	// rewrite below builds the result tree itself.
      	        	if ( (state.backtracking == 0) ) stream_cast_atom.Add(cast_atom210.Tree);


      	        	// AST REWRITE
      	        	// elements:          MINUS, cast_atom
      	        	// token labels:      
      	        	// rule labels:       retval
      	        	// token list labels: 
      	        	// rule list labels:  
      	        	// wildcard labels: 
      	        	if ( (state.backtracking == 0) ) {
      	        	retval.Tree = root_0;
      	        	Antlr.Runtime.Tree.RewriteRuleSubtreeStream stream_retval=new Antlr.Runtime.Tree.RewriteRuleSubtreeStream(adaptor, "rule retval", (retval!=null ? retval.Tree : null));

      	        	// The rewrite starts from a fresh nil root, and the new UNARY_MINUS subtree is
      	        	// attached to it.
      	        	root_0 = (object)adaptor.Nil();
      	        	// 673:22: -> ^( UNARY_MINUS MINUS cast_atom )
      	        	{
      	        	    // Source/papyrus.g:674:7: ^( UNARY_MINUS MINUS cast_atom )
      	        	    {
      	        	    	object root_1 = (object)adaptor.Nil();
      	        	    	// The node gets type UNARY_MINUS, its position from the MINUS token
      	        	    	// and the text "UNARY -", which keeps it distinct from the binary
      	        	    	// MINUS nodes that add_expression builds. For MINUS followed by y, the
      	        	    	// result is UNARY_MINUS(y).
      	        	    	root_1 = (object)adaptor.BecomeRoot((object)adaptor.Create(UNARY_MINUS, MINUS209, "UNARY -"), root_1);

      	        	    	// NextTree takes the single cast_atom tree collected above. Only this
      	        	    	// tree is attached, so the node ends up with exactly one child.
      	        	    	adaptor.AddChild(root_1, stream_cast_atom.NextTree());

      	        	    	adaptor.AddChild(root_0, root_1);
      	        	    	}

      	        	}

      	        	retval.Tree = root_0;retval.Tree = root_0;}
      	        }
      	        break;
      	    case 2 :
      	        // Source/papyrus.g:677:3: NOT ^ cast_atom
      	        {
      	        	// NOT needs no rewrite. Built with the same root-operator pattern as the
      	        	// binary levels, it gives NOT(operand), for example NOT(IS(x, T)) for "NOT x
      	        	// IS T".
      	        	root_0 = (object)adaptor.Nil();

      	        	NOT211=(Antlr.Runtime.IToken)Match(input,NOT,Follow._NOT_in_unary_expression2867); if (state.failed) return retval;
      	        	if ( state.backtracking == 0 )
      	        	{NOT211_tree = (object)adaptor.Create(NOT211);
      	        		root_0 = (object)adaptor.BecomeRoot(NOT211_tree, root_0);
      	        	}
      	        	PushFollow(Follow._cast_atom_in_unary_expression2870);
      	        	cast_atom212 = cast_atom();
      	        	PopFollow();

      	        	if (state.failed) return retval;
      	        	if (state.backtracking == 0) adaptor.AddChild(root_0, cast_atom212.Tree);

      	        }
      	        break;
      	    case 3 :
      	        // Source/papyrus.g:678:5: cast_atom
      	        {
      	        	// The bare form simply passes the cast_atom tree through. RulePostProcessing
      	        	// later removes the nil wrapper.
      	        	root_0 = (object)adaptor.Nil();

      	        	PushFollow(Follow._cast_atom_in_unary_expression2876);
      	        	cast_atom213 = cast_atom();
      	        	PopFollow();

      	        	if (state.failed) return retval;
      	        	if (state.backtracking == 0) adaptor.AddChild(root_0, cast_atom213.Tree);

      	        }
      	        break;

      	}
        retval.Stop = (Antlr.Runtime.IToken)input.LT(-1);

      	if ( (state.backtracking == 0) )
      	{	retval.Tree = (object)adaptor.RulePostProcessing(root_0);
      		adaptor.SetTokenBoundaries(retval.Tree, (Antlr.Runtime.IToken) retval.Start, (Antlr.Runtime.IToken) retval.Stop);
      	}
      }

      catch (Antlr.Runtime.RecognitionException re) 
      {
        ReportError(re);
        Recover(input,re);
      	retval.Tree = (object)adaptor.ErrorNode(input, (Antlr.Runtime.IToken) retval.Start, input.LT(-1), re);

      }
      finally 
      {
      }
      return retval;

    }
    // $ANTLR end "unary_expression"


    [Antlr.Runtime.GrammarRuleAttribute("cast_atom")]
    private Antlr.Runtime.AstParserRuleReturnScope<object, Antlr.Runtime.IToken> cast_atom()
    {
      // Parses a dot_atom, optionally followed by exactly one AS or IS and a type; when the suffix
      // is present, the operator becomes the root, so "x AS T" gives AS(x, T). Because unary
      // prefixes wrap a cast_atom, "MINUS x AS T" groups as UNARY_MINUS(AS(x, T)). The suffix is
      // optional, not repeated, so a second AS after the type is not consumed here.
      Antlr.Runtime.AstParserRuleReturnScope<object, Antlr.Runtime.IToken> retval = new Antlr.Runtime.AstParserRuleReturnScope<object, Antlr.Runtime.IToken>();
      retval.Start = (Antlr.Runtime.IToken)input.LT(1);

      object root_0 = null;

      Antlr.Runtime.IToken set215 = null;
      Antlr.Runtime.AstParserRuleReturnScope<object, Antlr.Runtime.IToken> dot_atom214 = default(Antlr.Runtime.AstParserRuleReturnScope<object, Antlr.Runtime.IToken>);
      // Holds the result of the type rule. Only its Tree is used, as the right child of the AS or
      // IS node.
      PapyrusParser.type_return type216 = default(PapyrusParser.type_return);

      try 
      {
      	// Source/papyrus.g:683:3: ( dot_atom ( ( AS | IS ) ^ type )? )
      	// Source/papyrus.g:684:3: dot_atom ( ( AS | IS ) ^ type )?
      	{
      		root_0 = (object)adaptor.Nil();

      		PushFollow(Follow._dot_atom_in_cast_atom2888);
      		dot_atom214 = dot_atom();
      		PopFollow();

      		if (state.failed) return retval;
      		if (state.backtracking == 0) adaptor.AddChild(root_0, dot_atom214.Tree);
      		// Source/papyrus.g:685:5: ( ( AS | IS ) ^ type )?
      		int alt45 = 2;
      		try 
      		{
      			// One token of lookahead decides the suffix: without AS or IS, alt45 keeps 2 and
      			// no case of the switch runs, so the dot_atom tree is returned alone.
      			int LA45_0 = input.LA(1);

      			if ( (LA45_0 == AS || LA45_0 == IS) )
      			{
      				alt45 = 1;
      			}
      		}
      		finally 
      		{
      			DebugExitDecision(45);
      		}
      		switch (alt45) 
      		{
      			case 1 :
      				// Source/papyrus.g:685:7: ( AS | IS ) ^ type
      				{
      					set215 = (Antlr.Runtime.IToken)input.LT(1);
      					set215 = (Antlr.Runtime.IToken)input.LT(1);
      					if (input.LA(1) == AS || input.LA(1) == IS) 
      					{
      						input.Consume();
      						// AS or IS becomes the root over the dot_atom tree, and the type then
      						// becomes its second child.
      						if (state.backtracking == 0) root_0 = (object)adaptor.BecomeRoot((object)adaptor.Create(set215), root_0);
      						state.errorRecovery = false;
      						state.failed = false;
      					}
      					else 
      					{
      						if (state.backtracking > 0) {state.failed = true; return retval;}
      						Antlr.Runtime.MismatchedSetException mse = new Antlr.Runtime.MismatchedSetException(null,input);
      						DebugRecognitionException(mse);
      						throw mse;
      					}

      					PushFollow(Follow._type_in_cast_atom2900);
      					type216 = type();
      					PopFollow();

      					if (state.failed) return retval;
      					if (state.backtracking == 0) adaptor.AddChild(root_0, type216.Tree);

      				}
      				break;

      		}


      	}

        // Stop marks the last consumed token, which is the end of the type when a suffix was
        // parsed.
        retval.Stop = (Antlr.Runtime.IToken)input.LT(-1);

      	if ( (state.backtracking == 0) )
      	{	retval.Tree = (object)adaptor.RulePostProcessing(root_0);
      		adaptor.SetTokenBoundaries(retval.Tree, (Antlr.Runtime.IToken) retval.Start, (Antlr.Runtime.IToken) retval.Stop);
      	}
      }

      catch (Antlr.Runtime.RecognitionException re) 
      {
        ReportError(re);
        Recover(input,re);
      	retval.Tree = (object)adaptor.ErrorNode(input, (Antlr.Runtime.IToken) retval.Start, input.LT(-1), re);

      }
      finally 
      {
      }
      return retval;

    }
    // $ANTLR end "cast_atom"


    [Antlr.Runtime.GrammarRuleAttribute("dot_atom")]
    private Antlr.Runtime.AstParserRuleReturnScope<object, Antlr.Runtime.IToken> dot_atom()
    {
      // Parses either a member-access chain or an unsignedConstant, picked by the first token. The
      // chain starts with an array_atom and then loops over DOT followed by array_func_or_id,
      // folding left so "a DOT b DOT c" becomes DOT(DOT(a, b), c). The constant branch has no DOT
      // loop, so at this level a constant cannot be followed by member access.
      Antlr.Runtime.AstParserRuleReturnScope<object, Antlr.Runtime.IToken> retval = new Antlr.Runtime.AstParserRuleReturnScope<object, Antlr.Runtime.IToken>();
      retval.Start = (Antlr.Runtime.IToken)input.LT(1);

      object root_0 = null;

      Antlr.Runtime.IToken DOT218 = null;
      Antlr.Runtime.AstParserRuleReturnScope<object, Antlr.Runtime.IToken> array_atom217 = default(Antlr.Runtime.AstParserRuleReturnScope<object, Antlr.Runtime.IToken>);
      Antlr.Runtime.AstParserRuleReturnScope<object, Antlr.Runtime.IToken> array_func_or_id219 = default(Antlr.Runtime.AstParserRuleReturnScope<object, Antlr.Runtime.IToken>);
      Antlr.Runtime.AstParserRuleReturnScope<object, Antlr.Runtime.IToken> unsignedConstant220 = default(Antlr.Runtime.AstParserRuleReturnScope<object, Antlr.Runtime.IToken>);

      object DOT218_tree=null;

      try 
      {
      	// Source/papyrus.g:697:3: ( array_atom ( DOT ^ array_func_or_id )* | unsignedConstant )
      		int alt47 = 2;
      	try 
      	{
      		// ID, LENGTH, LPAREN and NEW start a chain, while BOOL, FLOAT, INTEGER, NONE and
      		// STRING start a constant. The two sets do not overlap, so one token decides the
      		// branch, and unary_expression relies on their union.
      		switch ( input.LA(1) ) 
      		{
      		case ID:
      		case LENGTH:
      		case LPAREN:
      		case NEW:
      			{
      				alt47 = 1;
      			}
      			break;
      		case BOOL:
      		case FLOAT:
      		case INTEGER:
      		case NONE:
      		case STRING:
      			{
      				alt47 = 2;
      			}
      			break;
      			default:
      				// While backtracking, an unmatched first token only sets state.failed.
      				// Otherwise decision 47 throws a NoViableAltException that the catch converts
      				// into an error node.
      				if ( state.backtracking > 0 ) {state.failed = true; return retval;}
      				Antlr.Runtime.NoViableAltException nvae_d47s0 =
      					new Antlr.Runtime.NoViableAltException("", 47, 0, input, 1);

      				DebugRecognitionException(nvae_d47s0);
      				throw nvae_d47s0;
      		}

      	}
      	finally 
      	{
      		DebugExitDecision(47);
      	}
      	switch (alt47) 
      	{
      	    case 1 :
      	        // Source/papyrus.g:698:5: array_atom ( DOT ^ array_func_or_id )*
      	        {
      	        	root_0 = (object)adaptor.Nil();

      	        	PushFollow(Follow._array_atom_in_dot_atom2914);
      	        	array_atom217 = array_atom();
      	        	PopFollow();

      	        	if (state.failed) return retval;
      	        	// The array_atom tree becomes the leftmost leaf of any DOT chain that follows.
      	        	if (state.backtracking == 0) adaptor.AddChild(root_0, array_atom217.Tree);
      	        	// Source/papyrus.g:699:5: ( DOT ^ array_func_or_id )*
      	        	try 
      	        	{
      	        		while ( true )
      	        		{
      	        			int alt46 = 2;
      	        			try
      	        			{
      	        				int LA46_0 = input.LA(1);

      	        				// Each DOT extends the chain, and any other token ends it. Since
      	        				// this loop runs inside cast_atom, a following AS or IS applies to
      	        				// the whole chain: "a DOT b AS T" is AS(DOT(a, b), T).
      	        				if ( (LA46_0 == DOT) )
      	        				{
      	        					alt46 = 1;
      	        				}


      	        			}
      	        			finally 
      	            	{
      	            		DebugExitDecision(46);
      	            	}
      	        			switch (alt46) 
      	        			{
      	        				case 1 :
      	        					// Source/papyrus.g:700:7: DOT ^ array_func_or_id
      	        					{
      	        						DOT218=(Antlr.Runtime.IToken)Match(input,DOT,Follow._DOT_in_dot_atom2917); if (state.failed) return retval;
      	        						if ( state.backtracking == 0 )
      	        						{DOT218_tree = (object)adaptor.Create(DOT218);
      	        							// DOT becomes the root over the chain built so far,
      	        							// leaving the earlier access as its left child and the
      	        							// next member as its right child.
      	        							root_0 = (object)adaptor.BecomeRoot(DOT218_tree, root_0);
      	        						}
      	        						PushFollow(Follow._array_func_or_id_in_dot_atom2920);
      	        						array_func_or_id219 = array_func_or_id();
      	        						PopFollow();

      	        						if (state.failed) return retval;
      	        						// The member or call after the DOT becomes the right
      	        						// child; another DOT will then nest this whole node as a
      	        						// left child.
      	        						if (state.backtracking == 0) adaptor.AddChild(root_0, array_func_or_id219.Tree);

      	        					}
      	        					break;

      	        				default:
      	        					goto loop46;
      	        			}
      	        		}

      	        		loop46:
      	        			;

      	        	}
      	        	finally 
      	        	{
      	        		DebugExitSubRule(46);
      	        	}


      	        }
      	        break;
      	    case 2 :
      	        // Source/papyrus.g:702:3: unsignedConstant
      	        {
      	        	// The constant branch yields the unsignedConstant tree alone, wrapped in nil
      	        	// only until RulePostProcessing removes the wrapper.
      	        	root_0 = (object)adaptor.Nil();

      	        	PushFollow(Follow._unsignedConstant_in_dot_atom2928);
      	        	unsignedConstant220 = unsignedConstant();
      	        	PopFollow();

      	        	if (state.failed) return retval;
      	        	if (state.backtracking == 0) adaptor.AddChild(root_0, unsignedConstant220.Tree);

      	        }
      	        break;

      	}
        // As in every rule here, Stop is taken after the chosen branch finishes, so the recorded
        // range covers the entire chain or constant.
        retval.Stop = (Antlr.Runtime.IToken)input.LT(-1);

      	if ( (state.backtracking == 0) )
      	{	retval.Tree = (object)adaptor.RulePostProcessing(root_0);
      		adaptor.SetTokenBoundaries(retval.Tree, (Antlr.Runtime.IToken) retval.Start, (Antlr.Runtime.IToken) retval.Stop);
      	}
      }

      catch (Antlr.Runtime.RecognitionException re) 
      {
        // On failure the error node spans from the rule's first token to the last one consumed,
        // and that node is returned in place of an access chain or constant.
        ReportError(re);
        Recover(input,re);
      	retval.Tree = (object)adaptor.ErrorNode(input, (Antlr.Runtime.IToken) retval.Start, input.LT(-1), re);

      }
      finally 
      {
      }
      return retval;

    }
    // $ANTLR end "dot_atom"
  }
#endregion Base parser class Antlr.Runtime.Parser

}
