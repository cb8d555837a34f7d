/*
 * Recognises runs of line breaks, runs trial parses of short token prefixes, and sets up the
 * lookahead decision tables for the partial PapyrusParser class. The terminator rule consumes one
 * or more EOL tokens and gathers them under a nil root, which becomes the rule's tree. Each
 * synpred fragment matches a fixed prefix without building nodes of its own. The prefixes include
 * ID COLON, l_value followed by an assignment operator, and a parenthesised expression followed by
 * DOT or LBRACKET. EvaluatePredicate runs one fragment with state.backtracking raised, then
 * rewinds the input, so the caller learns whether the prefix matches without consuming tokens. The
 * state.backtracking and state.failed flags are the state that every method here reads or writes.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using Antlr.Runtime;
using IToken = Antlr.Runtime.IToken;
using List = System.Collections.IList;
using ArrayList = System.Collections.IList;
using Map = System.Collections.IDictionary;
namespace  PCompiler 
{
public partial class PapyrusParser : Parser
{

	protected override void InitDFAs()
	{
		// Base initialisation runs before this class assigns its own decision objects.
		base.InitDFAs();
		this.dfa8 = new DFA8(this);
		this.dfa13 = new DFA13(this);
	    // DFA15 and DFA20 also receive callbacks, SpecialStateTransition15 and
	    // SpecialStateTransition20, which they use to resolve their special states. The other four
	    // decisions get no such handler.
	    this.dfa15 = new DFA15(this, new SpecialStateTransitionHandler(SpecialStateTransition15));
	    this.dfa17 = new DFA17(this);
	    this.dfa20 = new DFA20(this, new SpecialStateTransitionHandler(SpecialStateTransition20));
	    this.dfa76 = new DFA76(this);
	}

    
    // $ANTLR start "terminator"
    // PapyrusParser.g:330:1: terminator : ( EOL )+ ;
    [GrammarRule("terminator")]
    private AstParserRuleReturnScope<object, IToken> terminator()
    {
        AstParserRuleReturnScope<object, IToken> retval = new AstParserRuleReturnScope<object, IToken>();
        // Start records the first token of the rule, so both the finished tree and any error node
        // can be bounded by it.
        retval.Start = input.LT(1);
        object root_0 = null;

        IToken EOL157 = null;

        object EOL157_tree=null;

        try 
    	{
            // PapyrusParser.g:331:2: ( ( EOL )+ )
            // PapyrusParser.g:331:4: ( EOL )+
            {
            	// A nil root collects each EOL node as a sibling. RulePostProcessing later reduces
            	// it to the rule's final tree.
            	root_0 = (object)adaptor.Nil();

            	// PapyrusParser.g:331:4: ( EOL )+
            	int cnt11 = 0;
            	// This loop can only exit through the break or by failing. cnt11 counts how many
            	// EOL tokens have been matched so far.
            	while (true)
            	{
            	    // alt11 starts at 2, which means leave the loop, and becomes 1 only when the
            	    // next token is EOL.
            	    int alt11 = 2;
            	    int LA11_0 = input.LA(1);

            	    if ( (LA11_0 == EOL) )
            	    {
            	        alt11 = 1;
            	    }


            	    if ( alt11 == 1 )
            		{
            			    // PapyrusParser.g:331:5: EOL
            			    {
            			    	// While backtracking, Match sets state.failed instead of throwing.
            			    	// The partly filled retval is then returned at once.
            			    	EOL157=(IToken)Match(input,EOL,Follow._EOL_in_terminator4078); if (state.failed) return retval;
            			    	// Nodes are built only outside trial parses, so a predicate never
            			    	// adds EOL nodes to the tree.
            			    	if ( state.backtracking == 0 )
            			    	{EOL157_tree = (object)adaptor.Create(EOL157);
            			    		adaptor.AddChild(root_0, EOL157_tree);
            			    	}

            			    }
            		}
            		else
            		{
            			    // For example, with the input EOL EOL ID, two passes match, the third
            			    // sees ID with cnt11 at 2, and the loop breaks.
            			    if ( cnt11 >= 1 ) break;
            			    // Zero EOLs inside a trial parse only marks failure, so the enclosing
            			    // predicate reports false.
            			    if ( state.backtracking > 0 ) {state.failed = true; return retval;}
            		            // Outside backtracking, zero EOLs raise an EarlyExitException with
            		            // decision number 11, which the catch below handles.
            		            EarlyExitException eee11 = new EarlyExitException( 11, input );
            		            throw eee11;
            		}
            	    cnt11++;
            	}


            }

            // LT(-1) is the last token consumed, here the final EOL.
            retval.Stop = input.LT(-1);

            	if ( state.backtracking == 0 )
            	{
            	retval.Tree = (object)adaptor.RulePostProcessing(root_0);
            	// The tree is tagged with the token span from Start to Stop.
            	adaptor.SetTokenBoundaries(retval.Tree, retval.Start, retval.Stop);
            	}
        }

        catch (RecognitionException e) 
    	{
            ReportError(e);
            // Recover resynchronises the token stream so that parsing can continue after the
            // error.
            Recover(input,e);
        	// The tree is replaced by an error node covering the tokens from Start to the last one
        	// consumed.
        	retval.Tree = (object)adaptor.ErrorNode(input, retval.Start, input.LT(-1), e);

        }
        return retval;
    }
    // $ANTLR end "terminator"

    // $ANTLR start synpred1_Papyrus
    public void synpred1_Papyrus_fragment()
    {
        // PapyrusParser.g:334:7: ( ID COLON )
        // PapyrusParser.g:334:8: ID COLON
        {
        	// The fragment matches ID then COLON. A mismatch on either token sets state.failed and
        	// returns immediately.
        	Match(input,ID,Follow._ID_in_synpred1_Papyrus1343); if (state.failed) return ;
        	Match(input,COLON,Follow._COLON_in_synpred1_Papyrus1345); if (state.failed) return ;

        }
    }
    // $ANTLR end synpred1_Papyrus

    // $ANTLR start synpred2_Papyrus
    public void synpred2_Papyrus_fragment()
    {
        // PapyrusParser.g:342:7: ( ID DOT )
        // PapyrusParser.g:342:8: ID DOT
        {
        	// This fragment is the same as synpred1 but expects DOT after the identifier.
        	Match(input,ID,Follow._ID_in_synpred2_Papyrus1373); if (state.failed) return ;
        	Match(input,DOT,Follow._DOT_in_synpred2_Papyrus1375); if (state.failed) return ;

        }
    }
    // $ANTLR end synpred2_Papyrus

    // $ANTLR start synpred3_Papyrus
    public void synpred3_Papyrus_fragment()
    {
        // PapyrusParser.g:421:7: ( type ID )
        // PapyrusParser.g:421:8: type ID
        {
        	// PushFollow and PopFollow keep the follow stack balanced around the nested rule call.
        	// The failed check comes after PopFollow so that the stack is balanced even when
        	// type() fails.
        	PushFollow(Follow._type_in_synpred3_Papyrus2114);
        	type();
        	PopFollow();
        	if (state.failed) return ;
        	Match(input,ID,Follow._ID_in_synpred3_Papyrus2116); if (state.failed) return ;

        }
    }
    // $ANTLR end synpred3_Papyrus

    // $ANTLR start synpred4_Papyrus
    public void synpred4_Papyrus_fragment()
    {
        // PapyrusParser.g:432:7: ( l_value PLUSEQUALS )
        // PapyrusParser.g:432:8: l_value PLUSEQUALS
        {
        	// Synpred4 through synpred9 all parse a full l_value and differ only in the operator
        	// token that must follow it.
        	PushFollow(Follow._l_value_in_synpred4_Papyrus2132);
        	l_value();
        	PopFollow();
        	if (state.failed) return ;
        	Match(input,PLUSEQUALS,Follow._PLUSEQUALS_in_synpred4_Papyrus2134); if (state.failed) return ;

        }
    }
    // $ANTLR end synpred4_Papyrus

    // $ANTLR start synpred5_Papyrus
    public void synpred5_Papyrus_fragment()
    {
        // PapyrusParser.g:439:7: ( l_value MINUSEQUALS )
        // PapyrusParser.g:439:8: l_value MINUSEQUALS
        {
        	PushFollow(Follow._l_value_in_synpred5_Papyrus2183);
        	l_value();
        	PopFollow();
        	if (state.failed) return ;
        	Match(input,MINUSEQUALS,Follow._MINUSEQUALS_in_synpred5_Papyrus2185); if (state.failed) return ;

        }
    }
    // $ANTLR end synpred5_Papyrus

    // $ANTLR start synpred6_Papyrus
    public void synpred6_Papyrus_fragment()
    {
        // PapyrusParser.g:446:7: ( l_value MULTEQUALS )
        // PapyrusParser.g:446:8: l_value MULTEQUALS
        {
        	PushFollow(Follow._l_value_in_synpred6_Papyrus2233);
        	l_value();
        	PopFollow();
        	if (state.failed) return ;
        	Match(input,MULTEQUALS,Follow._MULTEQUALS_in_synpred6_Papyrus2235); if (state.failed) return ;

        }
    }
    // $ANTLR end synpred6_Papyrus

    // $ANTLR start synpred7_Papyrus
    public void synpred7_Papyrus_fragment()
    {
        // PapyrusParser.g:453:7: ( l_value DIVEQUALS )
        // PapyrusParser.g:453:8: l_value DIVEQUALS
        {
        	PushFollow(Follow._l_value_in_synpred7_Papyrus2283);
        	l_value();
        	PopFollow();
        	if (state.failed) return ;
        	Match(input,DIVEQUALS,Follow._DIVEQUALS_in_synpred7_Papyrus2285); if (state.failed) return ;

        }
    }
    // $ANTLR end synpred7_Papyrus

    // $ANTLR start synpred8_Papyrus
    public void synpred8_Papyrus_fragment()
    {
        // PapyrusParser.g:460:7: ( l_value MODEQUALS )
        // PapyrusParser.g:460:8: l_value MODEQUALS
        {
        	PushFollow(Follow._l_value_in_synpred8_Papyrus2333);
        	l_value();
        	PopFollow();
        	if (state.failed) return ;
        	Match(input,MODEQUALS,Follow._MODEQUALS_in_synpred8_Papyrus2335); if (state.failed) return ;

        }
    }
    // $ANTLR end synpred8_Papyrus

    // $ANTLR start synpred9_Papyrus
    public void synpred9_Papyrus_fragment()
    {
        // PapyrusParser.g:467:7: ( l_value EQUALS )
        // PapyrusParser.g:467:8: l_value EQUALS
        {
        	PushFollow(Follow._l_value_in_synpred9_Papyrus2383);
        	l_value();
        	PopFollow();
        	if (state.failed) return ;
        	Match(input,EQUALS,Follow._EQUALS_in_synpred9_Papyrus2385); if (state.failed) return ;

        }
    }
    // $ANTLR end synpred9_Papyrus

    // $ANTLR start synpred10_Papyrus
    public void synpred10_Papyrus_fragment()
    {
        // PapyrusParser.g:475:9: ( LPAREN expression RPAREN DOT )
        // PapyrusParser.g:475:10: LPAREN expression RPAREN DOT
        {
        	// The whole expression is parsed, so nested parentheses inside it are matched before
        	// the closing RPAREN is checked.
        	Match(input,LPAREN,Follow._LPAREN_in_synpred10_Papyrus2453); if (state.failed) return ;
        	PushFollow(Follow._expression_in_synpred10_Papyrus2455);
        	expression();
        	PopFollow();
        	if (state.failed) return ;
        	Match(input,RPAREN,Follow._RPAREN_in_synpred10_Papyrus2457); if (state.failed) return ;
        	// Requiring DOT after RPAREN is the only thing that separates this fragment from
        	// synpred11, which requires LBRACKET.
        	Match(input,DOT,Follow._DOT_in_synpred10_Papyrus2459); if (state.failed) return ;

        }
    }
    // $ANTLR end synpred10_Papyrus

    // $ANTLR start synpred11_Papyrus
    public void synpred11_Papyrus_fragment()
    {
        // PapyrusParser.g:482:9: ( LPAREN expression RPAREN LBRACKET )
        // PapyrusParser.g:482:10: LPAREN expression RPAREN LBRACKET
        {
        	Match(input,LPAREN,Follow._LPAREN_in_synpred11_Papyrus2497); if (state.failed) return ;
        	PushFollow(Follow._expression_in_synpred11_Papyrus2499);
        	expression();
        	PopFollow();
        	if (state.failed) return ;
        	Match(input,RPAREN,Follow._RPAREN_in_synpred11_Papyrus2501); if (state.failed) return ;
        	Match(input,LBRACKET,Follow._LBRACKET_in_synpred11_Papyrus2503); if (state.failed) return ;

        }
    }
    // $ANTLR end synpred11_Papyrus

    // $ANTLR start synpred12_Papyrus
    public void synpred12_Papyrus_fragment()
    {
        // PapyrusParser.g:494:8: ( array_func_or_id DOT )
        // PapyrusParser.g:494:9: array_func_or_id DOT
        {
        	// The fragment succeeds only if array_func_or_id is followed directly by DOT.
        	PushFollow(Follow._array_func_or_id_in_synpred12_Papyrus2562);
        	array_func_or_id();
        	PopFollow();
        	if (state.failed) return ;
        	Match(input,DOT,Follow._DOT_in_synpred12_Papyrus2564); if (state.failed) return ;

        }
    }
    // $ANTLR end synpred12_Papyrus

    // $ANTLR start synpred13_Papyrus
    public void synpred13_Papyrus_fragment()
    {
        // PapyrusParser.g:497:8: ( func_or_id LBRACKET )
        // PapyrusParser.g:497:9: func_or_id LBRACKET
        {
        	// The fragment succeeds only if func_or_id is followed directly by LBRACKET.
        	PushFollow(Follow._func_or_id_in_synpred13_Papyrus2580);
        	func_or_id();
        	PopFollow();
        	if (state.failed) return ;
        	Match(input,LBRACKET,Follow._LBRACKET_in_synpred13_Papyrus2582); if (state.failed) return ;

        }
    }
    // $ANTLR end synpred13_Papyrus

    // $ANTLR start synpred14_Papyrus
    public void synpred14_Papyrus_fragment()
    {
        // PapyrusParser.g:537:10: ( atom LBRACKET )
        // PapyrusParser.g:537:11: atom LBRACKET
        {
        	// A complete atom must be followed by LBRACKET.
        	PushFollow(Follow._atom_in_synpred14_Papyrus2942);
        	atom();
        	PopFollow();
        	if (state.failed) return ;
        	Match(input,LBRACKET,Follow._LBRACKET_in_synpred14_Papyrus2944); if (state.failed) return ;

        }
    }
    // $ANTLR end synpred14_Papyrus

    // $ANTLR start synpred15_Papyrus
    public void synpred15_Papyrus_fragment()
    {
        // PapyrusParser.g:555:11: ( LBRACKET )
        // PapyrusParser.g:555:12: LBRACKET
        {
        	// This is a single-token test that succeeds only when the next token is LBRACKET.
        	Match(input,LBRACKET,Follow._LBRACKET_in_synpred15_Papyrus3058); if (state.failed) return ;

        }
    }
    // $ANTLR end synpred15_Papyrus

    // $ANTLR start synpred16_Papyrus
    public void synpred16_Papyrus_fragment()
    {
        // PapyrusParser.g:557:11: ( function_call LBRACKET )
        // PapyrusParser.g:557:12: function_call LBRACKET
        {
        	// A complete function_call must be followed by LBRACKET.
        	PushFollow(Follow._function_call_in_synpred16_Papyrus3109);
        	function_call();
        	PopFollow();
        	if (state.failed) return ;
        	Match(input,LBRACKET,Follow._LBRACKET_in_synpred16_Papyrus3111); if (state.failed) return ;

        }
    }
    // $ANTLR end synpred16_Papyrus

    // $ANTLR start synpred17_Papyrus
    public void synpred17_Papyrus_fragment()
    {
        // PapyrusParser.g:560:9: ( ID LBRACKET )
        // PapyrusParser.g:560:10: ID LBRACKET
        {
        	// The fragment succeeds when an identifier is followed directly by an opening bracket.
        	Match(input,ID,Follow._ID_in_synpred17_Papyrus3142); if (state.failed) return ;
        	Match(input,LBRACKET,Follow._LBRACKET_in_synpred17_Papyrus3144); if (state.failed) return ;

        }
    }
    // $ANTLR end synpred17_Papyrus

   	private bool EvaluatePredicate(Action fragment) {
   	    bool success = false;
   	    // Raising backtracking makes Match report failure through state.failed instead of
   	    // throwing. It also stops rule code from building tree nodes. Because this is a counter,
   	    // nested predicates restore it correctly.
   	    state.backtracking++;
   	    // Mark saves the input position so that Rewind can restore it, whatever the fragment
   	    // consumed.
   	    int start = input.Mark();
   	    try 
   	    {
   	        fragment();
   	    }
   	    catch (RecognitionException re) 
   	    {
   	        // A RecognitionException is only logged to standard error. The result is still taken
   	        // from state.failed.
   	        Console.Error.WriteLine("impossible: "+re);
   	    }
   	    // The result is read before state.failed is cleared below.
   	    success = !state.failed;
   	    // Rewinding means the predicate never consumes tokens, whether it succeeds or fails.
   	    input.Rewind(start);
   	    state.backtracking--;
   	    // Clearing state.failed lets the caller's parse continue as if no trial had run.
   	    state.failed = false;
   	    return success;
   	}

}
}
