/*
 * Parses one statement inside a function body and builds its tree. The first token picks the form
 * directly, except where it could begin several forms; then speculative trial parses decide, with
 * tree building and other actions switched off. Compound assignments are reassembled from rewrite
 * streams into a plain assignment tree. A simple assignment makes `=` the root over the target.
 * Block statements receive the current scope, and a local declaration is added to that scope only
 * on the real parse. A recognition error is reported and the input resynchronised, and an error
 * node stands in for the statement so parsing can go on.
 */
namespace  PCompiler 
{
using Antlr.Runtime;
using IList 		= System.Collections.IList;
using ArrayList 	= System.Collections.ArrayList;

using IDictionary	= System.Collections.IDictionary;
using Hashtable 	= System.Collections.Hashtable;

using Antlr.Runtime.Tree;
using System.Collections.Generic;

using System.CodeDom.Compiler;

public partial class PapyrusParser : Parser
{
	/// <summary>
	/// Returns the statement's start and stop tokens and its tree. While backtracking
	/// (state.backtracking &gt; 0) no tree is built, and a failed trial is signalled through
	/// state.failed rather than an exception.
	/// </summary>
	[GrammarRule("statement")]
	private AstParserRuleReturnScope<object, IToken> statement(ScriptScope apCurrentScope)
	{
		// Start is taken before anything is consumed, so the token boundaries and any error node
		// later span from the statement's first token.
		AstParserRuleReturnScope<object, IToken> retval = new AstParserRuleReturnScope<object, IToken>();
		retval.Start = input.LT(1);
		// root_0 holds the statement tree. Most branches reset it to a nil node before adding
		// children. The compound-assignment branches leave it null until their rewrite replaces
		// it.
		object root_0 = null;

		// Each alternative has its own token and sub-rule variables; only those of the branch
		// actually taken are filled.
		IToken PLUSEQUALS2 = null;
		IToken MINUSEQUALS4 = null;
		IToken MULTEQUALS6 = null;
		IToken DIVEQUALS8 = null;
		IToken MODEQUALS10 = null;
		IToken EQUALS12 = null;
		PapyrusParser.localDefinition_return localDefinition1 = default(PapyrusParser.localDefinition_return);
		AstParserRuleReturnScope<object, IToken> l_value3 = default(AstParserRuleReturnScope<object, IToken>);
		AstParserRuleReturnScope<object, IToken> expression5 = default(AstParserRuleReturnScope<object, IToken>);
		AstParserRuleReturnScope<object, IToken> terminator7 = default(AstParserRuleReturnScope<object, IToken>);
		AstParserRuleReturnScope<object, IToken> l_value9 = default(AstParserRuleReturnScope<object, IToken>);
		AstParserRuleReturnScope<object, IToken> expression11 = default(AstParserRuleReturnScope<object, IToken>);
		AstParserRuleReturnScope<object, IToken> terminator13 = default(AstParserRuleReturnScope<object, IToken>);
		AstParserRuleReturnScope<object, IToken> l_value15 = default(AstParserRuleReturnScope<object, IToken>);
		AstParserRuleReturnScope<object, IToken> expression17 = default(AstParserRuleReturnScope<object, IToken>);
		AstParserRuleReturnScope<object, IToken> terminator19 = default(AstParserRuleReturnScope<object, IToken>);
		AstParserRuleReturnScope<object, IToken> l_value21 = default(AstParserRuleReturnScope<object, IToken>);
		AstParserRuleReturnScope<object, IToken> expression23 = default(AstParserRuleReturnScope<object, IToken>);
		AstParserRuleReturnScope<object, IToken> terminator25 = default(AstParserRuleReturnScope<object, IToken>);
		AstParserRuleReturnScope<object, IToken> l_value27 = default(AstParserRuleReturnScope<object, IToken>);
		AstParserRuleReturnScope<object, IToken> expression29 = default(AstParserRuleReturnScope<object, IToken>);
		AstParserRuleReturnScope<object, IToken> terminator31 = default(AstParserRuleReturnScope<object, IToken>);
		AstParserRuleReturnScope<object, IToken> l_value33 = default(AstParserRuleReturnScope<object, IToken>);
		AstParserRuleReturnScope<object, IToken> expression35 = default(AstParserRuleReturnScope<object, IToken>);
		AstParserRuleReturnScope<object, IToken> terminator37 = default(AstParserRuleReturnScope<object, IToken>);
		AstParserRuleReturnScope<object, IToken> expression39 = default(AstParserRuleReturnScope<object, IToken>);
		AstParserRuleReturnScope<object, IToken> terminator41 = default(AstParserRuleReturnScope<object, IToken>);
		AstParserRuleReturnScope<object, IToken> return_stat43 = default(AstParserRuleReturnScope<object, IToken>);
		AstParserRuleReturnScope<object, IToken> lockBlock45 = default(AstParserRuleReturnScope<object, IToken>);
		AstParserRuleReturnScope<object, IToken> tryLockBlock47 = default(AstParserRuleReturnScope<object, IToken>);
		AstParserRuleReturnScope<object, IToken> ifBlock49 = default(AstParserRuleReturnScope<object, IToken>);
		AstParserRuleReturnScope<object, IToken> whileBlock51 = default(AstParserRuleReturnScope<object, IToken>);

		// The rewrite streams collect the pieces the compound-assignment branches reassemble in a
		// new order. The plain branches add subtrees straight to root_0 and do not touch these
		// streams.
		object EQUALS12_tree=null;
		RewriteRuleTokenStream stream_PLUSEQUALS = new RewriteRuleTokenStream(adaptor,"token PLUSEQUALS");
		RewriteRuleTokenStream stream_MINUSEQUALS = new RewriteRuleTokenStream(adaptor,"token MINUSEQUALS");
		RewriteRuleTokenStream stream_MULTEQUALS = new RewriteRuleTokenStream(adaptor,"token MULTEQUALS");
		RewriteRuleTokenStream stream_DIVEQUALS = new RewriteRuleTokenStream(adaptor,"token DIVEQUALS");
		RewriteRuleTokenStream stream_MODEQUALS = new RewriteRuleTokenStream(adaptor,"token MODEQUALS");
		RewriteRuleSubtreeStream stream_l_value = new RewriteRuleSubtreeStream(adaptor,"rule l_value");
		RewriteRuleSubtreeStream stream_expression = new RewriteRuleSubtreeStream(adaptor,"rule expression");
		RewriteRuleSubtreeStream stream_terminator = new RewriteRuleSubtreeStream(adaptor,"rule terminator");
		try 
    	{
    		// Papyrus.g:403:5: ( localDefinition | l_value PLUSEQUALS expression terminator -> ^( EQUALS l_value ^( PLUS ^( PAREXPR l_value ) ^( PAREXPR expression ) ) ) | l_value MINUSEQUALS expression terminator -> ^( EQUALS l_value ^( MINUS ^( PAREXPR l_value ) ^( PAREXPR expression ) ) ) | l_value MULTEQUALS expression terminator -> ^( EQUALS l_value ^( MULT ^( PAREXPR l_value ) ^( PAREXPR expression ) ) ) | l_value DIVEQUALS expression terminator -> ^( EQUALS l_value ^( DIVIDE ^( PAREXPR l_value ) ^( PAREXPR expression ) ) ) | l_value MODEQUALS expression terminator -> ^( EQUALS l_value ^( MOD ^( PAREXPR l_value ) ^( PAREXPR expression ) ) ) | l_value EQUALS expression terminator | expression terminator | return_stat | lockBlock | tryLockBlock | ifBlock | whileBlock )
    		int alt1=13;
    		// A single lookahead token settles most forms. ID, BASETYPE, LPAREN and LENGTH can
    		// each begin several forms, so they need trial parses.
    		int LA1_0 = input.LA(1);
    		// An identifier may start a declaration, any of the six assignment forms, or a bare
    		// expression. The trials run in branch order and the first that succeeds wins. For
    		// `count += 1` the declaration trial fails and the += trial succeeds, giving
    		// alternative 2.
    		if ((LA1_0 == ID)) {
    			input.LA(2);
    			// EvaluatePredicate runs its fragment with backtracking raised and rewinds the
    			// input afterwards. Trials therefore consume nothing, and their order alone sets
    			// priority.
    			if ((EvaluatePredicate(synpred3_Papyrus_fragment))) {
    				alt1=1;
    			}
    			else if ((EvaluatePredicate(synpred4_Papyrus_fragment))) {
    				alt1=2;
    			}
    			else if ((EvaluatePredicate(synpred5_Papyrus_fragment))) {
    				alt1=3;
    			}
    			else if ((EvaluatePredicate(synpred6_Papyrus_fragment))) {
    				alt1=4;
    			}
    			else if ((EvaluatePredicate(synpred7_Papyrus_fragment))) {
    				alt1=5;
    			}
    			else if ((EvaluatePredicate(synpred8_Papyrus_fragment))) {
    				alt1=6;
    			}
    			else if ((EvaluatePredicate(synpred9_Papyrus_fragment))) {
    				alt1=7;
    			}
    			else {
    				// An identifier start that fits no declaration or assignment trial is parsed
    				// as an expression statement. If it is not a valid expression either, the
    				// error is raised from that parse.
    				alt1=8;
    			}
    		}
    		else if (((LA1_0 == BASETYPE) && (EvaluatePredicate(synpred3_Papyrus_fragment)))) {
    			// A built-in type name can only start a declaration. If the trial fails, no later
    			// test accepts BASETYPE, so control reaches the no-viable-alternative branch.
    			alt1=1;
    		}
    		else if ((LA1_0==LPAREN||LA1_0==LENGTH)) {
    			// A parenthesised or LENGTH start cannot be a declaration, so only the assignment
    			// trials (alternatives 2 to 7) run before the expression fallback.
    			input.LA(2);
    			if ((EvaluatePredicate(synpred4_Papyrus_fragment))) {
    				alt1=2;
    			}
    			else if ((EvaluatePredicate(synpred5_Papyrus_fragment))) {
    				alt1=3;
    			}
    			else if ((EvaluatePredicate(synpred6_Papyrus_fragment))) {
    				alt1=4;
    			}
    			else if ((EvaluatePredicate(synpred7_Papyrus_fragment))) {
    				alt1=5;
    			}
    			else if ((EvaluatePredicate(synpred8_Papyrus_fragment))) {
    				alt1=6;
    			}
    			else if ((EvaluatePredicate(synpred9_Papyrus_fragment))) {
    				alt1=7;
    			}
    			else {
    				alt1=8;
    			}
    		}
    		else if ((LA1_0==BOOL||LA1_0==FLOAT||LA1_0==INTEGER||LA1_0==MINUS||LA1_0==NEW||(LA1_0>=NONE && LA1_0<=NOT)||LA1_0==STRING)) {
    			// These token types can only begin an expression, so alternative 8 is chosen
    			// without any trial parse.
    			alt1=8;
    		}
    		else if ((LA1_0==RETURN)) {
    			// Keyword-led statements are recognised from their first token alone.
    			alt1=9;
    		}
    		else if ((LA1_0==LOCKGUARD)) {
    			alt1=10;
    		}
    		else if ((LA1_0==TRYLOCKGUARD)) {
    			alt1=11;
    		}
    		else if ((LA1_0==IF)) {
    			alt1=12;
    		}
    		else if ((LA1_0==WHILE)) {
    			alt1=13;
    		}
    		else {
    			// During a trial, a token that fits no form sets state.failed and returns. The
    			// enclosing predicate then evaluates to false instead of an exception escaping.
    			if (state.backtracking > 0) {state.failed = true; return retval;}
    			// On the real parse, a token that can begin no statement throws, and the catch
    			// block below turns that into an error node.
    			NoViableAltException nvae_d1s0 =
    				new NoViableAltException("", 34, 0, input, 1);

    			throw nvae_d1s0;
    		}
    		switch (alt1) 
    		{
    		    case 1 :
    		        // Papyrus.g:404:9: localDefinition
    		        {
    		        	// The declaration subtree is hung under a nil root; RulePostProcessing at
    		        	// the end lifts it out as the statement's own node.
    		        	root_0 = (object)adaptor.Nil();

    		        	// PushFollow records what may follow this sub-rule so error recovery can
    		        	// resynchronise. The state._fsp-- straight after the call pops that entry
    		        	// again.
    		        	PushFollow(Follow._localDefinition_in_statement2120);
    		        	localDefinition1 = localDefinition();
    		        	state._fsp--;
    		        	// state.failed can only be set while backtracking. Returning at once lets
    		        	// the enclosing trial report failure, with the partial result discarded.
    		        	if (state.failed) return retval;
    		        	if ( (state.backtracking==0) ) adaptor.AddChild(root_0, localDefinition1.Tree);
    		        	// The variable is added only on the real parse, so trial parses over the
    		        	// same tokens do not add it again. The start token is passed along with
    		        	// the name and type. Each part is read through a null guard on
    		        	// localDefinition1.
    		        	if ( (state.backtracking==0) )
    		        	{
    		        	   AddLocalVariable(apCurrentScope, (localDefinition1 != null ? localDefinition1.sVarName : null), (localDefinition1 != null ? localDefinition1.pVarType : null), (localDefinition1 != null ? localDefinition1.Start : null));
    		        	}

    		        }
    		        break;
    		    case 2 :
    		        // Papyrus.g:405:4: l_value PLUSEQUALS expression terminator
    		        {
    		        	// Alternative 2, `x += e`. The target, operator and value go into rewrite
    		        	// streams rather than the tree, because the output order differs from the
    		        	// input order.
    		        	PushFollow(Follow._l_value_in_statement2138);
    		        	l_value3 = l_value();
    		        	state._fsp--;
    		        	if (state.failed) return retval;
    		        	if ( (state.backtracking==0) ) stream_l_value.Add(l_value3.Tree);
    		        	PLUSEQUALS2=(IToken)Match(input,PLUSEQUALS,Follow._PLUSEQUALS_in_statement2140); if (state.failed) return retval; 
    		        	if ( (state.backtracking==0) ) stream_PLUSEQUALS.Add(PLUSEQUALS2);

    		        	PushFollow(Follow._expression_in_statement2142);
    		        	expression5 = expression();
    		        	state._fsp--;
    		        	if (state.failed) return retval;
    		        	if ( (state.backtracking==0) ) stream_expression.Add(expression5.Tree);
    		        	PushFollow(Follow._terminator_in_statement2144);
    		        	terminator7 = terminator();
    		        	state._fsp--;
    		        	if (state.failed) return retval;
    		        	// The terminator is pushed to its stream, but no rewrite reads it, so it
    		        	// is left out of the statement tree.
    		        	if ( (state.backtracking==0) ) stream_terminator.Add(terminator7.Tree);


    		        	// AST REWRITE
    		        	// elements:          l_value, PLUS, PAREXPR, expression, PAREXPR, l_value, EQUALS
    		        	// token labels:      
    		        	// rule labels:       retval
    		        	// token list labels: 
    		        	// rule list labels:  
    		        	// wildcard labels: 
    		        	if ( (state.backtracking==0) ) {
    		        	// retval.Tree is set so stream_retval can be built over it. root_0 is then
    		        	// reset so the rewrite starts from an empty nil root.
    		        	retval.Tree = root_0;
    		        	RewriteRuleSubtreeStream stream_retval = new RewriteRuleSubtreeStream(adaptor, "rule retval", retval!=null ? retval.Tree : null);

    		        	root_0 = (object)adaptor.Nil();
    		        	// 406:5: -> ^( EQUALS l_value ^( PLUS ^( PAREXPR l_value ) ^( PAREXPR expression ) ) )
    		        	{
    		        	    // Papyrus.g:406:8: ^( EQUALS l_value ^( PLUS ^( PAREXPR l_value ) ^( PAREXPR expression ) ) )
    		        	    {
    		        	    object root_1 = (object)adaptor.Nil();
    		        	    // EQUALS and PLUS are created as new nodes from the `+=` token, so
    		        	    // they carry its position. `count += 1` yields ^(EQUALS count ^(PLUS
    		        	    // ^(PAREXPR count) ^(PAREXPR 1))).
    		        	    root_1 = (object)adaptor.BecomeRoot((object)adaptor.Create(EQUALS, PLUSEQUALS2), root_1);

    		        	    // The stream holds one l_value tree. This first NextTree returns it,
    		        	    // and the second call below returns a duplicate, so target and left
    		        	    // operand are separate nodes.
    		        	    adaptor.AddChild(root_1, stream_l_value.NextTree());
    		        	    // Papyrus.g:406:25: ^( PLUS ^( PAREXPR l_value ) ^( PAREXPR expression ) )
    		        	    {
    		        	    object root_2 = (object)adaptor.Nil();
    		        	    root_2 = (object)adaptor.BecomeRoot((object)adaptor.Create(PLUS, PLUSEQUALS2), root_2);

    		        	    // Papyrus.g:406:33: ^( PAREXPR l_value )
    		        	    {
    		        	    object root_3 = (object)adaptor.Nil();
    		        	    // Each operand is wrapped in a PAREXPR node with text "()", so the
    		        	    // right-hand expression stays one operand of the new operator whatever
    		        	    // its own operators are.
    		        	    root_3 = (object)adaptor.BecomeRoot((object)adaptor.Create(PAREXPR, PLUSEQUALS2, "()"), root_3);

    		        	    adaptor.AddChild(root_3, stream_l_value.NextTree());

    		        	    adaptor.AddChild(root_2, root_3);
    		        	    }
    		        	    // Papyrus.g:406:53: ^( PAREXPR expression )
    		        	    {
    		        	    object root_3 = (object)adaptor.Nil();
    		        	    root_3 = (object)adaptor.BecomeRoot((object)adaptor.Create(PAREXPR, PLUSEQUALS2, "()"), root_3);

    		        	    adaptor.AddChild(root_3, stream_expression.NextTree());

    		        	    adaptor.AddChild(root_2, root_3);
    		        	    }

    		        	    adaptor.AddChild(root_1, root_2);
    		        	    }

    		        	    // The finished assignment is the only child of the nil root_0, so
    		        	    // post-processing later returns it as the statement tree.
    		        	    adaptor.AddChild(root_0, root_1);
    		        	    }

    		        	}

    		        	retval.Tree = root_0;
    		        	}
    		        }
    		        break;
    		    case 3 :
    		        // Papyrus.g:407:4: l_value MINUSEQUALS expression terminator
    		        {
    		        	// Alternative 3, `x -= e`, takes the same steps as the += branch with
    		        	// MINUS as the operator node.
    		        	PushFollow(Follow._l_value_in_statement2189);
    		        	l_value9 = l_value();
    		        	state._fsp--;
    		        	if (state.failed) return retval;
    		        	if ( (state.backtracking==0) ) stream_l_value.Add(l_value9.Tree);
    		        	MINUSEQUALS4=(IToken)Match(input,MINUSEQUALS,Follow._MINUSEQUALS_in_statement2191); if (state.failed) return retval; 
    		        	if ( (state.backtracking==0) ) stream_MINUSEQUALS.Add(MINUSEQUALS4);

    		        	PushFollow(Follow._expression_in_statement2193);
    		        	expression11 = expression();
    		        	state._fsp--;
    		        	if (state.failed) return retval;
    		        	if ( (state.backtracking==0) ) stream_expression.Add(expression11.Tree);
    		        	PushFollow(Follow._terminator_in_statement2195);
    		        	terminator13 = terminator();
    		        	state._fsp--;
    		        	if (state.failed) return retval;
    		        	if ( (state.backtracking==0) ) stream_terminator.Add(terminator13.Tree);


    		        	// AST REWRITE
    		        	// elements:          expression, l_value, EQUALS, l_value, PAREXPR, MINUS, PAREXPR
    		        	// token labels:      
    		        	// rule labels:       retval
    		        	// token list labels: 
    		        	// rule list labels:  
    		        	// wildcard labels: 
    		        	if ( (state.backtracking==0) ) {
    		        	retval.Tree = root_0;
    		        	RewriteRuleSubtreeStream stream_retval = new RewriteRuleSubtreeStream(adaptor, "rule retval", retval!=null ? retval.Tree : null);

    		        	root_0 = (object)adaptor.Nil();
    		        	// 408:5: -> ^( EQUALS l_value ^( MINUS ^( PAREXPR l_value ) ^( PAREXPR expression ) ) )
    		        	{
    		        	    // Papyrus.g:408:8: ^( EQUALS l_value ^( MINUS ^( PAREXPR l_value ) ^( PAREXPR expression ) ) )
    		        	    {
    		        	    object root_1 = (object)adaptor.Nil();
    		        	    // `x -= a - b` yields ^(EQUALS x ^(MINUS ^(PAREXPR x) ^(PAREXPR a -
    		        	    // b))), which subtracts the whole right side from x.
    		        	    root_1 = (object)adaptor.BecomeRoot((object)adaptor.Create(EQUALS, MINUSEQUALS4), root_1);

    		        	    adaptor.AddChild(root_1, stream_l_value.NextTree());
    		        	    // Papyrus.g:408:25: ^( MINUS ^( PAREXPR l_value ) ^( PAREXPR expression ) )
    		        	    {
    		        	    object root_2 = (object)adaptor.Nil();
    		        	    root_2 = (object)adaptor.BecomeRoot((object)adaptor.Create(MINUS, MINUSEQUALS4), root_2);

    		        	    // Papyrus.g:408:33: ^( PAREXPR l_value )
    		        	    {
    		        	    object root_3 = (object)adaptor.Nil();
    		        	    root_3 = (object)adaptor.BecomeRoot((object)adaptor.Create(PAREXPR, MINUSEQUALS4, "()"), root_3);

    		        	    // This second read of the single-element l_value stream yields a
    		        	    // duplicate of the target, as in the += branch.
    		        	    adaptor.AddChild(root_3, stream_l_value.NextTree());

    		        	    adaptor.AddChild(root_2, root_3);
    		        	    }
    		        	    // Papyrus.g:408:53: ^( PAREXPR expression )
    		        	    {
    		        	    object root_3 = (object)adaptor.Nil();
    		        	    root_3 = (object)adaptor.BecomeRoot((object)adaptor.Create(PAREXPR, MINUSEQUALS4, "()"), root_3);

    		        	    adaptor.AddChild(root_3, stream_expression.NextTree());

    		        	    adaptor.AddChild(root_2, root_3);
    		        	    }

    		        	    adaptor.AddChild(root_1, root_2);
    		        	    }

    		        	    adaptor.AddChild(root_0, root_1);
    		        	    }

    		        	}

    		        	retval.Tree = root_0;
    		        	}
    		        }
    		        break;
    		    case 4 :
    		        // Papyrus.g:409:4: l_value MULTEQUALS expression terminator
    		        {
    		        	// Alternative 4, `x *= e`, repeats the compound rewrite with MULT as the
    		        	// operator node.
    		        	PushFollow(Follow._l_value_in_statement2239);
    		        	l_value15 = l_value();
    		        	state._fsp--;
    		        	if (state.failed) return retval;
    		        	if ( (state.backtracking==0) ) stream_l_value.Add(l_value15.Tree);
    		        	MULTEQUALS6=(IToken)Match(input,MULTEQUALS,Follow._MULTEQUALS_in_statement2241); if (state.failed) return retval; 
    		        	if ( (state.backtracking==0) ) stream_MULTEQUALS.Add(MULTEQUALS6);

    		        	PushFollow(Follow._expression_in_statement2243);
    		        	expression17 = expression();
    		        	state._fsp--;
    		        	if (state.failed) return retval;
    		        	if ( (state.backtracking==0) ) stream_expression.Add(expression17.Tree);
    		        	PushFollow(Follow._terminator_in_statement2245);
    		        	terminator19 = terminator();
    		        	state._fsp--;
    		        	if (state.failed) return retval;
    		        	if ( (state.backtracking==0) ) stream_terminator.Add(terminator19.Tree);


    		        	// AST REWRITE
    		        	// elements:          l_value, EQUALS, l_value, MULT, PAREXPR, PAREXPR, expression
    		        	// token labels:      
    		        	// rule labels:       retval
    		        	// token list labels: 
    		        	// rule list labels:  
    		        	// wildcard labels: 
    		        	if ( (state.backtracking==0) ) {
    		        	retval.Tree = root_0;
    		        	RewriteRuleSubtreeStream stream_retval = new RewriteRuleSubtreeStream(adaptor, "rule retval", retval!=null ? retval.Tree : null);

    		        	root_0 = (object)adaptor.Nil();
    		        	// 410:5: -> ^( EQUALS l_value ^( MULT ^( PAREXPR l_value ) ^( PAREXPR expression ) ) )
    		        	{
    		        	    // Papyrus.g:410:8: ^( EQUALS l_value ^( MULT ^( PAREXPR l_value ) ^( PAREXPR expression ) ) )
    		        	    {
    		        	    object root_1 = (object)adaptor.Nil();
    		        	    root_1 = (object)adaptor.BecomeRoot((object)adaptor.Create(EQUALS, MULTEQUALS6), root_1);

    		        	    adaptor.AddChild(root_1, stream_l_value.NextTree());
    		        	    // Papyrus.g:410:25: ^( MULT ^( PAREXPR l_value ) ^( PAREXPR expression ) )
    		        	    {
    		        	    object root_2 = (object)adaptor.Nil();
    		        	    root_2 = (object)adaptor.BecomeRoot((object)adaptor.Create(MULT, MULTEQUALS6), root_2);

    		        	    // Papyrus.g:410:32: ^( PAREXPR l_value )
    		        	    {
    		        	    object root_3 = (object)adaptor.Nil();
    		        	    // The PAREXPR wrap keeps `x *= a + b` as x = (x) * (a + b) instead of
    		        	    // a tree that could be read as x * a + b.
    		        	    root_3 = (object)adaptor.BecomeRoot((object)adaptor.Create(PAREXPR, MULTEQUALS6, "()"), root_3);

    		        	    adaptor.AddChild(root_3, stream_l_value.NextTree());

    		        	    adaptor.AddChild(root_2, root_3);
    		        	    }
    		        	    // Papyrus.g:410:52: ^( PAREXPR expression )
    		        	    {
    		        	    object root_3 = (object)adaptor.Nil();
    		        	    root_3 = (object)adaptor.BecomeRoot((object)adaptor.Create(PAREXPR, MULTEQUALS6, "()"), root_3);

    		        	    adaptor.AddChild(root_3, stream_expression.NextTree());

    		        	    adaptor.AddChild(root_2, root_3);
    		        	    }

    		        	    adaptor.AddChild(root_1, root_2);
    		        	    }

    		        	    adaptor.AddChild(root_0, root_1);
    		        	    }

    		        	}

    		        	retval.Tree = root_0;
    		        	}
    		        }
    		        break;
    		    case 5 :
    		        // Papyrus.g:411:4: l_value DIVEQUALS expression terminator
    		        {
    		        	// Alternative 5, `x /= e`, repeats the compound rewrite with DIVIDE as the
    		        	// operator node.
    		        	PushFollow(Follow._l_value_in_statement2289);
    		        	l_value21 = l_value();
    		        	state._fsp--;
    		        	if (state.failed) return retval;
    		        	if ( (state.backtracking==0) ) stream_l_value.Add(l_value21.Tree);
    		        	DIVEQUALS8=(IToken)Match(input,DIVEQUALS,Follow._DIVEQUALS_in_statement2291); if (state.failed) return retval; 
    		        	if ( (state.backtracking==0) ) stream_DIVEQUALS.Add(DIVEQUALS8);

    		        	PushFollow(Follow._expression_in_statement2293);
    		        	expression23 = expression();
    		        	state._fsp--;
    		        	if (state.failed) return retval;
    		        	if ( (state.backtracking==0) ) stream_expression.Add(expression23.Tree);
    		        	PushFollow(Follow._terminator_in_statement2295);
    		        	terminator25 = terminator();
    		        	state._fsp--;
    		        	if (state.failed) return retval;
    		        	if ( (state.backtracking==0) ) stream_terminator.Add(terminator25.Tree);


    		        	// AST REWRITE
    		        	// elements:          l_value, EQUALS, DIVIDE, l_value, PAREXPR, expression, PAREXPR
    		        	// token labels:      
    		        	// rule labels:       retval
    		        	// token list labels: 
    		        	// rule list labels:  
    		        	// wildcard labels: 
    		        	if ( (state.backtracking==0) ) {
    		        	retval.Tree = root_0;
    		        	RewriteRuleSubtreeStream stream_retval = new RewriteRuleSubtreeStream(adaptor, "rule retval", retval!=null ? retval.Tree : null);

    		        	root_0 = (object)adaptor.Nil();
    		        	// 412:5: -> ^( EQUALS l_value ^( DIVIDE ^( PAREXPR l_value ) ^( PAREXPR expression ) ) )
    		        	{
    		        	    // Papyrus.g:412:8: ^( EQUALS l_value ^( DIVIDE ^( PAREXPR l_value ) ^( PAREXPR expression ) ) )
    		        	    {
    		        	    object root_1 = (object)adaptor.Nil();
    		        	    root_1 = (object)adaptor.BecomeRoot((object)adaptor.Create(EQUALS, DIVEQUALS8), root_1);

    		        	    adaptor.AddChild(root_1, stream_l_value.NextTree());
    		        	    // Papyrus.g:412:25: ^( DIVIDE ^( PAREXPR l_value ) ^( PAREXPR expression ) )
    		        	    {
    		        	    object root_2 = (object)adaptor.Nil();
    		        	    root_2 = (object)adaptor.BecomeRoot((object)adaptor.Create(DIVIDE, DIVEQUALS8), root_2);

    		        	    // Papyrus.g:412:34: ^( PAREXPR l_value )
    		        	    {
    		        	    object root_3 = (object)adaptor.Nil();
    		        	    // `total /= n + 1` becomes total = (total) / (n + 1); the
    		        	    // parenthesised operand keeps the sum as the divisor.
    		        	    root_3 = (object)adaptor.BecomeRoot((object)adaptor.Create(PAREXPR, DIVEQUALS8, "()"), root_3);

    		        	    adaptor.AddChild(root_3, stream_l_value.NextTree());

    		        	    adaptor.AddChild(root_2, root_3);
    		        	    }
    		        	    // Papyrus.g:412:54: ^( PAREXPR expression )
    		        	    {
    		        	    object root_3 = (object)adaptor.Nil();
    		        	    root_3 = (object)adaptor.BecomeRoot((object)adaptor.Create(PAREXPR, DIVEQUALS8, "()"), root_3);

    		        	    adaptor.AddChild(root_3, stream_expression.NextTree());

    		        	    adaptor.AddChild(root_2, root_3);
    		        	    }

    		        	    adaptor.AddChild(root_1, root_2);
    		        	    }

    		        	    adaptor.AddChild(root_0, root_1);
    		        	    }

    		        	}

    		        	retval.Tree = root_0;
    		        	}
    		        }
    		        break;
    		    case 6 :
    		        // Papyrus.g:413:4: l_value MODEQUALS expression terminator
    		        {
    		        	// Alternative 6, `x %= e`, repeats the compound rewrite with MOD as the
    		        	// operator node.
    		        	PushFollow(Follow._l_value_in_statement2339);
    		        	l_value27 = l_value();
    		        	state._fsp--;
    		        	if (state.failed) return retval;
    		        	if ( (state.backtracking==0) ) stream_l_value.Add(l_value27.Tree);
    		        	MODEQUALS10=(IToken)Match(input,MODEQUALS,Follow._MODEQUALS_in_statement2341); if (state.failed) return retval; 
    		        	if ( (state.backtracking==0) ) stream_MODEQUALS.Add(MODEQUALS10);

    		        	PushFollow(Follow._expression_in_statement2343);
    		        	expression29 = expression();
    		        	state._fsp--;
    		        	if (state.failed) return retval;
    		        	if ( (state.backtracking==0) ) stream_expression.Add(expression29.Tree);
    		        	PushFollow(Follow._terminator_in_statement2345);
    		        	terminator31 = terminator();
    		        	state._fsp--;
    		        	if (state.failed) return retval;
    		        	if ( (state.backtracking==0) ) stream_terminator.Add(terminator31.Tree);


    		        	// AST REWRITE
    		        	// elements:          l_value, EQUALS, l_value, MOD, PAREXPR, PAREXPR, expression
    		        	// token labels:      
    		        	// rule labels:       retval
    		        	// token list labels: 
    		        	// rule list labels:  
    		        	// wildcard labels: 
    		        	if ( (state.backtracking==0) ) {
    		        	retval.Tree = root_0;
    		        	RewriteRuleSubtreeStream stream_retval = new RewriteRuleSubtreeStream(adaptor, "rule retval", retval!=null ? retval.Tree : null);

    		        	root_0 = (object)adaptor.Nil();
    		        	// 414:5: -> ^( EQUALS l_value ^( MOD ^( PAREXPR l_value ) ^( PAREXPR expression ) ) )
    		        	{
    		        	    // Papyrus.g:414:8: ^( EQUALS l_value ^( MOD ^( PAREXPR l_value ) ^( PAREXPR expression ) ) )
    		        	    {
    		        	    object root_1 = (object)adaptor.Nil();
    		        	    root_1 = (object)adaptor.BecomeRoot((object)adaptor.Create(EQUALS, MODEQUALS10), root_1);

    		        	    adaptor.AddChild(root_1, stream_l_value.NextTree());
    		        	    // Papyrus.g:414:25: ^( MOD ^( PAREXPR l_value ) ^( PAREXPR expression ) )
    		        	    {
    		        	    object root_2 = (object)adaptor.Nil();
    		        	    root_2 = (object)adaptor.BecomeRoot((object)adaptor.Create(MOD, MODEQUALS10), root_2);

    		        	    // Papyrus.g:414:31: ^( PAREXPR l_value )
    		        	    {
    		        	    object root_3 = (object)adaptor.Nil();
    		        	    // Both MOD operands are wrapped, as in the other compound forms, so `x
    		        	    // %= a + b` keeps the sum as the right operand.
    		        	    root_3 = (object)adaptor.BecomeRoot((object)adaptor.Create(PAREXPR, MODEQUALS10, "()"), root_3);

    		        	    adaptor.AddChild(root_3, stream_l_value.NextTree());

    		        	    adaptor.AddChild(root_2, root_3);
    		        	    }
    		        	    // Papyrus.g:414:51: ^( PAREXPR expression )
    		        	    {
    		        	    object root_3 = (object)adaptor.Nil();
    		        	    root_3 = (object)adaptor.BecomeRoot((object)adaptor.Create(PAREXPR, MODEQUALS10, "()"), root_3);

    		        	    adaptor.AddChild(root_3, stream_expression.NextTree());

    		        	    adaptor.AddChild(root_2, root_3);
    		        	    }

    		        	    adaptor.AddChild(root_1, root_2);
    		        	    }

    		        	    adaptor.AddChild(root_0, root_1);
    		        	    }

    		        	}

    		        	retval.Tree = root_0;
    		        	}
    		        }
    		        break;
    		    case 7 :
    		        // Papyrus.g:415:4: l_value EQUALS expression terminator
    		        {
    		        	// Alternative 7, plain `x = e`, is built directly as tokens are matched
    		        	// rather than through a rewrite.
    		        	root_0 = (object)adaptor.Nil();

    		        	PushFollow(Follow._l_value_in_statement2389);
    		        	l_value33 = l_value();
    		        	state._fsp--;
    		        	if (state.failed) return retval;
    		        	if ( (state.backtracking==0) ) adaptor.AddChild(root_0, l_value33.Tree);
    		        	// The `=` node becomes root over the already added l_value, and the
    		        	// expression then becomes its second child. `x = 5` gives ^(EQUALS x 5),
    		        	// the same top shape the compound rewrites produce.
    		        	EQUALS12=(IToken)Match(input,EQUALS,Follow._EQUALS_in_statement2391); if (state.failed) return retval;
    		        	if ( state.backtracking == 0 )
    		        	{EQUALS12_tree = (object)adaptor.Create(EQUALS12);
    		        		root_0 = (object)adaptor.BecomeRoot(EQUALS12_tree, root_0);
    		        	}
    		        	PushFollow(Follow._expression_in_statement2394);
    		        	expression35 = expression();
    		        	state._fsp--;
    		        	if (state.failed) return retval;
    		        	if ( (state.backtracking==0) ) adaptor.AddChild(root_0, expression35.Tree);
    		        	PushFollow(Follow._terminator_in_statement2396);
    		        	// The terminator is matched but its tree is not added, so it does not
    		        	// appear under the assignment.
    		        	terminator37 = terminator();
    		        	state._fsp--;
    		        	if (state.failed) return retval;

    		        }
    		        break;
    		    case 8 :
    		        // Papyrus.g:416:4: expression terminator
    		        {
    		        	// Alternative 8, a bare expression such as a call. It is also the fallback
    		        	// for identifier and parenthesised starts that passed no trial.
    		        	root_0 = (object)adaptor.Nil();

    		        	PushFollow(Follow._expression_in_statement2404);
    		        	expression39 = expression();
    		        	state._fsp--;
    		        	if (state.failed) return retval;
    		        	if ( (state.backtracking==0) ) adaptor.AddChild(root_0, expression39.Tree);
    		        	PushFollow(Follow._terminator_in_statement2406);
    		        	// As with plain assignment, the terminator is consumed but kept out of the
    		        	// tree.
    		        	terminator41 = terminator();
    		        	state._fsp--;
    		        	if (state.failed) return retval;

    		        }
    		        break;
    		    case 9 :
    		        // Papyrus.g:417:4: return_stat
    		        {
    		        	// Alternative 9 builds the return statement without the current scope. The
    		        	// block forms below receive it.
    		        	root_0 = (object)adaptor.Nil();

    		        	PushFollow(Follow._return_stat_in_statement2414);
    		        	return_stat43 = return_stat();
    		        	state._fsp--;
    		        	if (state.failed) return retval;
    		        	if ( (state.backtracking==0) ) adaptor.AddChild(root_0, return_stat43.Tree);

    		        }
    		        break;
    		    case 10 :
    		        // Papyrus.g:418:4: lockBlock
    		        {
    		        	root_0 = (object)adaptor.Nil();

    		        	PushFollow(Follow._lockBlock_in_statement2420);
    		        	// The current scope is passed to lockBlock, and likewise to the try-lock,
    		        	// if and while branches.
    		        	lockBlock45 = lockBlock(apCurrentScope);
    		        	state._fsp--;
    		        	if (state.failed) return retval;
    		        	if ( (state.backtracking==0) ) adaptor.AddChild(root_0, lockBlock45.Tree);

    		        }
    		        break;
    		    case 11 :
    		        // Papyrus.g:419:4: tryLockBlock
    		        {
    		        	root_0 = (object)adaptor.Nil();

    		        	PushFollow(Follow._tryLockBlock_in_statement2427);
    		        	tryLockBlock47 = tryLockBlock(apCurrentScope);
    		        	state._fsp--;
    		        	if (state.failed) return retval;
    		        	if ( (state.backtracking==0) ) adaptor.AddChild(root_0, tryLockBlock47.Tree);

    		        }
    		        break;
    		    case 12 :
    		        // Papyrus.g:420:4: ifBlock
    		        {
    		        	root_0 = (object)adaptor.Nil();

    		        	PushFollow(Follow._ifBlock_in_statement2434);
    		        	ifBlock49 = ifBlock(apCurrentScope);
    		        	state._fsp--;
    		        	if (state.failed) return retval;
    		        	if ( (state.backtracking==0) ) adaptor.AddChild(root_0, ifBlock49.Tree);

    		        }
    		        break;
    		    case 13 :
    		        // Papyrus.g:421:4: whileBlock
    		        {
    		        	root_0 = (object)adaptor.Nil();

    		        	PushFollow(Follow._whileBlock_in_statement2441);
    		        	whileBlock51 = whileBlock(apCurrentScope);
    		        	state._fsp--;
    		        	if (state.failed) return retval;
    		        	if ( (state.backtracking==0) ) adaptor.AddChild(root_0, whileBlock51.Tree);

    		        }
    		        break;

    		}
    		// Stop is the last token consumed, LT(-1), so the statement's span includes its
    		// terminator.
    		retval.Stop = input.LT(-1);

    		if ( (state.backtracking==0) )
    		{	retval.Tree = (object)adaptor.RulePostProcessing(root_0);
    			adaptor.SetTokenBoundaries(retval.Tree, retval.Start, retval.Stop);}
    	}
    	catch (RecognitionException e) {
            // After reporting, Recover skips input to resynchronise. An error node spanning from
            // the statement's first token to the last consumed one replaces the tree, so the
            // caller continues with the next statement.
            ReportError(e);
            Recover(input,e);
    	retval.Tree = (object)adaptor.ErrorNode(input, retval.Start, input.LT(-1), e);

        }
        finally 
    	{
        }
        // The same result object is returned after success, after recovery with an error node as
        // its tree, and after early returns from failed trials.
        return retval;
    }
}
}
