/*
 * Builds syntax trees for assignable targets, local declarations and OR chains. Each rule reads
 * tokens from the shared input stream and builds nodes through the shared adaptor. l_value and
 * basic_l_value choose among parenthesised member access, element targets, dotted chains and plain
 * names, and l_value hands plain cases on to basic_l_value. localDefinition builds a VAR tree and
 * fills in the variable's name and type on its return object. expression collects and_expression
 * operands under OR roots, and the other rules call it for nested values. Where one token of
 * lookahead cannot pick an alternative, a rule trial-parses predicate fragments; while
 * state.backtracking is above zero the rules here build no trees, run no actions and signal
 * failure through state.failed, which is checked after every match and sub-rule call. On a
 * RecognitionException each rule reports it, resynchronises the input and returns an error node.
 */
namespace PCompiler {
    using Antlr.Runtime;
    using Antlr.Runtime.Tree;

    public partial class PapyrusParser : Parser {

        /// <summary>
        /// Parses an assignment target that is a parenthesised expression followed by .name or
        /// [index], or else a plain target handed to basic_l_value. For ( E ) . m the result is
        /// ^(DOT ^(PAREXPR E) m), and for ( A ) [ I ] it is ^(ARRAYSET ^(PAREXPR A) I). The
        /// parentheses and brackets are not kept as nodes; they only give PAREXPR and ARRAYSET
        /// their positions. Callers get the returned tree plus the Start and Stop tokens of the
        /// span it covers.
        /// </summary>
        [GrammarRule("l_value")]
        private AstParserRuleReturnScope<object, IToken> l_value() {
            // These entry hooks run before the try blocks, and their matching exit calls sit in
            // the inner finally. That finally runs on every return path inside the inner try,
            // including the early returns taken when a speculative match fails.
            EnterRule_l_value();
            EnterRule("l_value", 24);
            TraceIn("l_value", 24);
            var ret =
                new AstParserRuleReturnScope<object, IToken>();
            // The first unconsumed token becomes the start of the result's token span. It also
            // becomes the start of the error node if the rule fails.
            ret.Start = (IToken)input.LT(1);
            // root_0 holds the tree under construction. Alternatives 1 and 2 build it in their
            // rewrite blocks, and alternative 3 starts it as a nil root before calling
            // basic_l_value.
            object root_0 = null;

            // The matched tokens are kept so the rewrite can use them as position sources. PAREXPR
            // takes its position from the opening parenthesis and ARRAYSET from the opening
            // bracket.
            IToken LPAREN35 = null;
            IToken RPAREN37 = null;
            IToken DOT38 = null;
            IToken ID39 = null;
            IToken LPAREN40 = null;
            IToken RPAREN42 = null;
            IToken LBRACKET43 = null;
            IToken RBRACKET45 = null;
            // Each expression call keeps its own result variable. In alternative 2 the array and
            // index trees then stay apart and can be put in different places in the rewrite.
            AstParserRuleReturnScope<object, IToken> expression36 =
                null;

            AstParserRuleReturnScope<object, IToken> expression41 =
                null;

            AstParserRuleReturnScope<object, IToken> expression44 =
                null;

            AstParserRuleReturnScope<object, IToken> basic_l_value47 =
                null;


            // Rewrite streams collect matched elements in order, and the rewrite pulls them back
            // out with NextNode or NextTree. Pulling from an empty stream raises a rewrite error,
            // so elements are added and later taken in step. Both happen only when not
            // backtracking.
            RewriteRuleTokenStream stream_LPAREN =
                new RewriteRuleTokenStream(adaptor, "token LPAREN");
            RewriteRuleTokenStream stream_RPAREN =
                new RewriteRuleTokenStream(adaptor, "token RPAREN");
            RewriteRuleTokenStream stream_DOT =
                new RewriteRuleTokenStream(adaptor, "token DOT");
            RewriteRuleTokenStream stream_ID =
                new RewriteRuleTokenStream(adaptor, "token ID");
            RewriteRuleTokenStream stream_LBRACKET =
                new RewriteRuleTokenStream(adaptor, "token LBRACKET");
            RewriteRuleTokenStream stream_RBRACKET =
                new RewriteRuleTokenStream(adaptor, "token RBRACKET");
            RewriteRuleSubtreeStream stream_expression =
                new RewriteRuleSubtreeStream(adaptor,
                               "rule expression");
            try {
                // The Debug calls report progress to a debugging listener. They take no part in
                // the matching or tree building done here.
                DebugEnterRule(GrammarFileName, "l_value");
                DebugLocation(253, 43);
                try {
                    // Papyrus.g:253:5: ( ( LPAREN expression RPAREN DOT ID )
                    // => LPAREN expression RPAREN DOT ID | ( LPAREN expression RPAREN
                    // LBRACKET expression RBRACKET ) => LPAREN array= expression RPAREN
                    // LBRACKET index= expression RBRACKET -> ^( ARRAYSET[$LBRACKET, \"ARRAYSET\"]
                    // ^( PAREXPR[$LPAREN, \"()\"] $array) $index) | basic_l_value )
                    int alt24 = 3;
                    // alt24 is set by this decision or the rule leaves it early. Its initial 3 is
                    // only a starting value.
                    try {
                        DebugEnterDecision(35, false);
                        // An opening parenthesis can begin either parenthesised form. ID or LENGTH
                        // goes straight to basic_l_value, and any other token cannot start an
                        // l-value.
                        int LA24_0 = input.LA(1);

                        if (LA24_0 == LPAREN) {
                            int LA24_1 = input.LA(2);

                            // Both parenthesised forms share the prefix LPAREN expression RPAREN,
                            // which has no fixed length, so a fixed number of lookahead tokens
                            // cannot tell them apart. Each predicate fragment trial-parses its
                            // form and rewinds the input. The member-access form is tried first,
                            // so input that passes both predicates is parsed as member access.
                            if (EvaluatePredicate(synpred10_Papyrus_fragment)) {
                                alt24 = 1;
                            } else if (EvaluatePredicate(synpred11_Papyrus_fragment)) {
                                alt24 = 2;
                            } else {
                                // While speculating, a dead end is signalled by setting
                                // state.failed and returning early instead of throwing. The
                                // enclosing trial can then reject this path and try the next one.
                                if (state.backtracking > 0) {
                                    state.failed = true; return ret;
                                }
                                // Outside speculation, a parenthesis that fits neither form is a
                                // syntax error. This rule's own catch block reports it and returns
                                // an error node in place of a tree.
                                var nvae =
                                    new NoViableAltException("",
                                                             35, 1, input, 2);

                                DebugRecognitionException(nvae);
                                throw nvae;
                            }
                        } else if (LA24_0 == ID || LA24_0 == LENGTH) {
                            alt24 = 3;
                        } else {
                            // The first token is not LPAREN, ID or LENGTH, so none of the three
                            // alternatives can start. This is handled the same way as the
                            // parenthesis case above.
                            if (state.backtracking > 0) {
                                state.failed = true; return ret;
                            }
                            var nvae =
                                new NoViableAltException("", 35, 0, input, 1);

                            DebugRecognitionException(nvae);
                            throw nvae;
                        }
                    } finally { DebugExitDecision(35); }
                    switch (alt24) {
                        // Member access on a parenthesised expression, traced: for ( E ) . m the
                        // tokens LPAREN, E's tree, RPAREN, DOT and m are matched in turn. The
                        // rewrite then forms DOT with children PAREXPR (holding E) and m.
                        case 1:
                            DebugEnterAlt(1);
                            // Papyrus.g:254:5: LPAREN expression RPAREN DOT ID
                            {
                                DebugLocation(254, 5);
                                // Match consumes the expected token. On a mismatch it throws when
                                // not speculating, and sets state.failed when speculating, which
                                // is why every match is followed by that check.
                                LPAREN35 =
                                    (IToken)Match(input, LPAREN, Follow._LPAREN_in_l_value2463);
                                if (state.failed) {
                                    return ret;
                                }
                                // Elements are added to the rewrite streams only outside
                                // speculation. This mirrors the rewrite block, which is also
                                // skipped while backtracking.
                                if (state.backtracking == 0) {
                                    stream_LPAREN.Add(LPAREN35);
                                }

                                DebugLocation(254, 12);
                                // The follow set pushed around a sub-rule call tells error
                                // recovery which tokens may come next. PopFollow runs before the
                                // failure check, so an early return still leaves the follow stack
                                // balanced.
                                PushFollow(Follow._expression_in_l_value2465);
                                expression36 =
                                    expression();

                                PopFollow();
                                if (state.failed) {
                                    return ret;
                                }
                                if (state.backtracking == 0) {
                                    stream_expression.Add(expression36.Tree);
                                }

                                DebugLocation(254, 23);
                                RPAREN37 =
                                    (IToken)Match(input, RPAREN, Follow._RPAREN_in_l_value2467);
                                if (state.failed) {
                                    return ret;
                                }
                                if (state.backtracking == 0) {
                                    stream_RPAREN.Add(RPAREN37);
                                }

                                DebugLocation(254, 30);
                                DOT38 =
                                    (IToken)Match(input, DOT, Follow._DOT_in_l_value2469);
                                if (state.failed) {
                                    return ret;
                                }
                                if (state.backtracking == 0) { stream_DOT.Add(DOT38); }

                                DebugLocation(254, 34);
                                ID39 =
                                    (IToken)Match(input, ID, Follow._ID_in_l_value2471);
                                if (state.failed) {
                                    return ret;
                                }
                                if (state.backtracking == 0) { stream_ID.Add(ID39); }

                                // AST REWRITE
                                // elements: DOT, expression, ID
                                // token labels: 
                                // rule labels: retval
                                // token list labels: 
                                // rule list labels: 
                                // wildcard labels: 
                                if (state.backtracking == 0) {
                                    // The rewrite drops whatever root_0 held and starts over from
                                    // a new nil root. stream_DOT, stream_expression and stream_ID
                                    // hold one element each here, and each is taken exactly once.
                                    ret.Tree = root_0;
                                    var stream_retval =
                                        new RewriteRuleSubtreeStream(adaptor,
                                                       "rule retval",
                                                       ret != null ?
                                                          ret.Tree :
                                                          null);

                                    root_0 = (object)adaptor.Nil();
                                    // 255:4: -> ^( DOT ^( PAREXPR[$LPAREN, \"()\"]
                                    // expression ) ID )
                                    DebugLocation(255, 7);
                                    {
                                        // Papyrus.g:255:8: ^( DOT ^( PAREXPR[$LPAREN, \"()\"]
                                        // expression ) ID )
                                        {
                                            var root_1 =
                                                (object)adaptor.Nil();
                                            DebugLocation(255, 10);
                                            // BecomeRoot on an empty nil root makes the DOT node
                                            // the new root. The PAREXPR subtree and the name added
                                            // below become its children.
                                            root_1 =
                                                (object)adaptor.BecomeRoot(stream_DOT.NextNode(),
                                                                           root_1);

                                            DebugLocation(255, 13);
                                            // Papyrus.g:255:13: ^( PAREXPR[$LPAREN, \"()\"]
                                            // expression )
                                            {
                                                var root_2 =
                                                    (object)adaptor.Nil();
                                                DebugLocation(255, 15);
                                                // PAREXPR is an imaginary node with no token of its
                                                // own. adaptor.Create gives it the PAREXPR type, the
                                                // position of LPAREN35 and the text ().
                                                root_2 =
                                                    (object)adaptor.BecomeRoot((object)adaptor.Create(PAREXPR,
                                                                                                      LPAREN35,
                                                                                                      "()"),
                                                                               root_2);

                                                DebugLocation(255, 29);
                                                // The expression is PAREXPR's only child, so the
                                                // grouping survives as a node and the tree keeps a
                                                // record that the source was parenthesised.
                                                adaptor.AddChild(root_2,
                                                                 stream_expression.NextTree());
                                                adaptor.AddChild(root_1,
                                                                 root_2);
                                            }
                                            DebugLocation(255, 41);
                                            // Child order is fixed here: the parenthesised object
                                            // comes first and the member name second.
                                            adaptor.AddChild(root_1,
                                                             stream_ID.NextNode());
                                            adaptor.AddChild(root_0,
                                                             root_1);
                                        }
                                    }

                                    ret.Tree = root_0;
                                }
                                break;
                            }
                        case 2:
                            DebugEnterAlt(2);
                            // Papyrus.g:256:5: LPAREN array= expression RPAREN LBRACKET
                            // index= expression RBRACKET
                            {
                                DebugLocation(256, 5);
                                LPAREN40 =
                                    (IToken)Match(input, LPAREN, Follow._LPAREN_in_l_value2507);
                                if (state.failed) {
                                    return ret;
                                }
                                if (state.backtracking == 0) {
                                    stream_LPAREN.Add(LPAREN40);
                                }

                                DebugLocation(256, 12);
                                PushFollow(Follow._expression_in_l_value2511);
                                expression41 =
                                    expression();

                                PopFollow();
                                if (state.failed) {
                                    return ret;
                                }
                                if (state.backtracking == 0) {
                                    stream_expression.Add(expression41.Tree);
                                }

                                DebugLocation(256, 23);
                                RPAREN42 =
                                    (IToken)Match(input, RPAREN, Follow._RPAREN_in_l_value2513);
                                if (state.failed) {
                                    return ret;
                                }
                                if (state.backtracking == 0) {
                                    stream_RPAREN.Add(RPAREN42);
                                }

                                DebugLocation(256, 30);
                                LBRACKET43 =
                                    (IToken)Match(input, LBRACKET, Follow._LBRACKET_in_l_value2515);
                                if (state.failed) {
                                    return ret;
                                }
                                if (state.backtracking == 0) {
                                    stream_LBRACKET.Add(LBRACKET43);
                                }

                                DebugLocation(256, 40);
                                // The second expression is the index. Its result goes to
                                // expression44 so that it can be told apart from the array
                                // expression in expression41.
                                PushFollow(Follow._expression_in_l_value2519);
                                expression44 =
                                    expression();

                                PopFollow();
                                if (state.failed) {
                                    return ret;
                                }
                                if (state.backtracking == 0) {
                                    stream_expression.Add(expression44.Tree);
                                }

                                DebugLocation(256, 51);
                                RBRACKET45 =
                                    (IToken)Match(input, RBRACKET, Follow._RBRACKET_in_l_value2521);
                                if (state.failed) {
                                    return ret;
                                }
                                if (state.backtracking == 0) {
                                    stream_RBRACKET.Add(RBRACKET45);
                                }

                                // AST REWRITE
                                // elements: array, index
                                // token labels: 
                                // rule labels: array, index, retval
                                // token list labels: 
                                // rule list labels: 
                                // wildcard labels: 
                                if (state.backtracking == 0) {
                                    ret.Tree = root_0;
                                    // The two expression results go into separate streams labelled
                                    // array and index. The rewrite can then put the first under
                                    // PAREXPR and the second directly under ARRAYSET, without
                                    // relying on the order of a shared stream.
                                    var stream_array =
                                        new RewriteRuleSubtreeStream(adaptor,
                                                       "rule array",
                                                       expression41 != null ?
                                                          expression41.Tree :
                                                          null);
                                    var stream_index =
                                        new RewriteRuleSubtreeStream(adaptor,
                                                       "rule index",
                                                       expression44 != null ?
                                                          expression44.Tree :
                                                          null);
                                    var stream_retval =
                                        new RewriteRuleSubtreeStream(adaptor,
                                                       "rule retval",
                                                       ret != null ?
                                                          ret.Tree :
                                                          null);

                                    // The earlier root_0 is discarded here as well; the result is
                                    // built only from the labelled streams and the two new
                                    // imaginary nodes.
                                    root_0 = (object)adaptor.Nil();
                                    // 257:4: -> ^( ARRAYSET[$LBRACKET, \"ARRAYSET\"]
                                    // ^( PAREXPR[$LPAREN, \"()\"] $array) $index)
                                    DebugLocation(257, 7);
                                    {
                                        // Papyrus.g:257:8: ^( ARRAYSET[$LBRACKET, \"ARRAYSET\"] ^( PAREXPR[$LPAREN, \"()\"] $array) $index)
                                        {
                                            var root_1 =
                                                (object)adaptor.Nil();
                                            DebugLocation(257, 10);
                                            // ARRAYSET is imaginary. It takes its position from
                                            // the opening bracket token LBRACKET43 and has the
                                            // text ARRAYSET, since no source token of that kind
                                            // exists.
                                            root_1 =
                                                (object)adaptor.BecomeRoot((object)adaptor.Create(ARRAYSET,
                                                                                                  LBRACKET43,
                                                                                                  "ARRAYSET"),
                                                                           root_1);

                                            DebugLocation(257, 34);
                                            // Papyrus.g:257:34: ^( PAREXPR[$LPAREN, \"()\"]
                                            // $array)
                                            {
                                                var root_2 =
                                                    (object)adaptor.Nil();
                                                DebugLocation(257, 36);
                                                root_2 =
                                                    (object)adaptor.BecomeRoot((object)adaptor.Create(PAREXPR,
                                                                                                      LPAREN40,
                                                                                                      "()"),
                                                                               root_2);

                                                DebugLocation(257, 50);
                                                // The array expression sits inside PAREXPR, just as
                                                // the object does in the member-access form, so both
                                                // parenthesised forms keep the grouping node.
                                                adaptor.AddChild(root_2,
                                                                 stream_array.NextTree());
                                                adaptor.AddChild(root_1,
                                                                 root_2);
                                            }
                                            DebugLocation(257, 62);
                                            // The index follows the PAREXPR subtree, so ARRAYSET's
                                            // first child is the array and its second the index.
                                            adaptor.AddChild(root_1,
                                                             stream_index.NextTree());
                                            adaptor.AddChild(root_0,
                                                             root_1);
                                        }
                                    }

                                    ret.Tree = root_0;
                                }
                                break;
                            }
                        // Plain target. The basic_l_value tree is added unchanged under a nil
                        // root, and RulePostProcessing later collapses that root to the single
                        // tree.
                        case 3:
                            DebugEnterAlt(3);
                            // Papyrus.g:258:5: basic_l_value
                            {
                                // Only this alternative builds root_0 as it goes rather than
                                // through a rewrite, because its tree is just the sub-rule's
                                // result.
                                root_0 =
                                    (object)adaptor.Nil();
                                DebugLocation(258, 7);
                                PushFollow(Follow._basic_l_value_in_l_value2548);
                                basic_l_value47 =
                                    basic_l_value();

                                PopFollow();
                                if (state.failed) {
                                    return ret;
                                }
                                if (state.backtracking == 0) {
                                    adaptor.AddChild(root_0,
                                                     basic_l_value47.Tree);
                                }
                                break;
                            }

                    }
                    // LT(-1) is the last token consumed by this rule, so Start to Stop spans
                    // exactly the tokens that formed the l-value.
                    ret.Stop =
                        (IToken)input.LT(-1);

                    if (state.backtracking == 0) {
                        // RulePostProcessing collapses a nil root with one child into that child.
                        // Callers then get the DOT, ARRAYSET or basic_l_value tree itself rather
                        // than a wrapper. SetTokenBoundaries stores the Start..Stop span on it.
                        ret.Tree = (object)adaptor.RulePostProcessing(root_0);
                        adaptor.SetTokenBoundaries(ret.Tree,
                                                   (IToken)ret.Start,
                                                   (IToken)ret.Stop);
                    }
                    DebugLocation(259, 4);
                } catch (RecognitionException e) {
                    // ReportError emits the message, and Recover skips tokens until one that can
                    // follow this rule. An error node spanning from the start token to the last
                    // consumed token replaces any partial tree, so the caller still receives a
                    // tree and parsing goes on.
                    ReportError(e);
                    Recover(input, e);
                    ret.Tree =
                        (object)adaptor.ErrorNode(input,
                                                  (IToken)ret.Start,
                                                  (IToken)input.LT(-1),
                                                  e);
                } finally {
                    // These exit calls pair with the entry calls made before the try, on every
                    // return path.
                    TraceOut("l_value", 24);
                    LeaveRule("l_value", 24);
                    LeaveRule_l_value();
                }
                DebugLocation(259, 4);
            } finally { DebugExitRule(GrammarFileName, "l_value"); }
            return ret;
        }

        /// <summary>
        /// Parses an assignable path that starts with a name: a dotted chain X . rest, an element
        /// target F [ I ], or a lone ID. A chain recurses to the right, so for X . Y . Z, where
        /// array_func_or_id matches X and Y, the tree is ^(DOT X ^(DOT Y Z)). An element target
        /// becomes ^(ARRAYSET F I), with ARRAYSET placed at the bracket. A lone name becomes the ID
        /// node itself.
        /// </summary>
        [GrammarRule("basic_l_value")]
        private AstParserRuleReturnScope<object, IToken> basic_l_value() {
            EnterRule_basic_l_value();
            EnterRule("basic_l_value", 25);
            TraceIn("basic_l_value", 25);
            var ret =
                new AstParserRuleReturnScope<object, IToken>();
            ret.Start = (IToken)input.LT(1);
            object root_0 = null;

            IToken DOT50 = null;
            IToken LBRACKET53 = null;
            IToken RBRACKET55 = null;
            IToken ID56 = null;
            AstParserRuleReturnScope<object, IToken> array_func_or_id48 =
                null;

            AstParserRuleReturnScope<object, IToken> basic_l_value49 =
                null;

            AstParserRuleReturnScope<object, IToken> func_or_id51 =
                null;

            AstParserRuleReturnScope<object, IToken> expression54 =
                null;

            // Alternatives 1 and 3 build their trees directly as they match, using these node
            // variables. Only alternative 2 uses rewrite streams, which is why streams exist just
            // for LBRACKET, RBRACKET, func_or_id and expression.
            object DOT50_tree = null;
            object ID56_tree = null;
            RewriteRuleTokenStream stream_LBRACKET =
                new RewriteRuleTokenStream(adaptor, "token LBRACKET");
            RewriteRuleTokenStream stream_RBRACKET =
                new RewriteRuleTokenStream(adaptor, "token RBRACKET");
            RewriteRuleSubtreeStream stream_func_or_id =
                new RewriteRuleSubtreeStream(adaptor,
                               "rule func_or_id");
            RewriteRuleSubtreeStream stream_expression =
                new RewriteRuleSubtreeStream(adaptor,
                               "rule expression");
            try {
                DebugEnterRule(GrammarFileName, "basic_l_value");
                DebugLocation(261, 43);
                try {
                    // Papyrus.g:261:5: ( ( array_func_or_id DOT ) =>
                    // array_func_or_id DOT basic_l_value | func_or_id LBRACKET expression RBRACKET
                    // -> ^( ARRAYSET[$LBRACKET, \"ARRAYSET\"] func_or_id expression) | ID )
                    int alt25 = 3;
                    try {
                        DebugEnterDecision(36, false);
                        // ID or LENGTH can begin either a dotted chain or an element target.
                        // Telling them apart needs the whole first operand, so predicate fragments
                        // decide.
                        int LA25_0 = input.LA(1);

                        if (LA25_0 == ID) {
                            int LA25_1 = input.LA(2);

                            // The dotted-chain predicate runs first, so input that passes both
                            // predicates is parsed as a chain.
                            if (EvaluatePredicate(synpred12_Papyrus_fragment)) {
                                alt25 = 1;
                            } else if (EvaluatePredicate(synpred13_Papyrus_fragment)) {
                                alt25 = 2;
                            } else {
                                // After a leading ID, failing both predicates is not an error,
                                // because the input falls back to a lone ID.
                                alt25 = 3;
                            }
                        } else if (LA25_0 == LENGTH) {
                            // A leading LENGTH has no bare alternative here. It must pass one of
                            // the two predicates.
                            int LA25_2 = input.LA(2);

                            if (EvaluatePredicate(synpred12_Papyrus_fragment)) {
                                alt25 = 1;
                            } else if (EvaluatePredicate(synpred13_Papyrus_fragment)) {
                                alt25 = 2;
                            } else {
                                // When LENGTH fits neither form, this is a syntax error outside
                                // speculation and a silent failure inside it.
                                if (state.backtracking > 0) {
                                    state.failed = true; return ret;
                                }
                                var nvae =
                                    new NoViableAltException("",
                                                             36, 2, input, 2);

                                DebugRecognitionException(nvae);
                                throw nvae;
                            }
                        } else {
                            // Any other first token cannot start this rule.
                            if (state.backtracking > 0) {
                                state.failed = true; return ret;
                            }
                            var nvae =
                                new NoViableAltException("", 36, 0, input, 1);

                            DebugRecognitionException(nvae);
                            throw nvae;
                        }
                    } finally { DebugExitDecision(36); }
                    switch (alt25) {
                        // Dotted chain. The first operand goes under a nil root, then BecomeRoot
                        // makes DOT the parent of that operand. The recursive result becomes DOT's
                        // second child, giving ^(DOT first rest).
                        case 1:
                            DebugEnterAlt(1);
                            // Papyrus.g:262:5: array_func_or_id DOT basic_l_value
                            {
                                // A fresh nil root is needed so that BecomeRoot has an existing
                                // child list to hang under the DOT node.
                                root_0 =
                                    (object)adaptor.Nil();
                                DebugLocation(262, 5);
                                PushFollow(Follow._array_func_or_id_in_basic_l_value2568);
                                array_func_or_id48 =
                                    array_func_or_id();

                                PopFollow();
                                if (state.failed) {
                                    return ret;
                                }
                                if (state.backtracking == 0) {
                                    adaptor.AddChild(root_0,
                                                     array_func_or_id48.Tree);
                                }
                                DebugLocation(262, 23);
                                // The dot must follow the first operand here, since the predicate
                                // that chose this alternative already confirmed it.
                                DOT50 =
                                    (IToken)Match(input, DOT, Follow._DOT_in_basic_l_value2570);
                                if (state.failed) {
                                    return ret;
                                }
                                if (state.backtracking == 0) {
                                    // The DOT node is created and promoted only outside
                                    // speculation, like every other tree change in this rule.
                                    DOT50_tree =
                                        (object)adaptor.Create(DOT50);
                                    root_0 =
                                        (object)adaptor.BecomeRoot(DOT50_tree,
                                                                   root_0);
                                }

                                DebugLocation(262, 29);
                                PushFollow(Follow._basic_l_value_in_basic_l_value2573);
                                // The recursive call consumes the rest of the chain, which is why
                                // nested DOT nodes lean right. The recursion stops when the
                                // remainder is an element target or a lone ID, the only
                                // alternatives that do not call back into this rule.
                                basic_l_value49 =
                                    basic_l_value();

                                PopFollow();
                                if (state.failed) {
                                    return ret;
                                }
                                if (state.backtracking == 0) {
                                    adaptor.AddChild(root_0,
                                                     basic_l_value49.Tree);
                                }
                                break;
                            }
                        // Element target. func_or_id and the index expression are collected in
                        // streams and rearranged under ARRAYSET. The bracket tokens are collected
                        // too, but apart from giving ARRAYSET its position they do not appear in
                        // the tree.
                        case 2:
                            DebugEnterAlt(2);
                            // Papyrus.g:263:5: func_or_id LBRACKET expression
                            // RBRACKET
                            {
                                DebugLocation(263, 5);
                                PushFollow(Follow._func_or_id_in_basic_l_value2586);
                                func_or_id51 =
                                    func_or_id();

                                PopFollow();
                                if (state.failed) {
                                    return ret;
                                }
                                if (state.backtracking == 0) {
                                    // func_or_id's tree is kept whole and becomes ARRAYSET's first
                                    // child.
                                    stream_func_or_id.Add(func_or_id51.Tree);
                                }

                                DebugLocation(263, 17);
                                LBRACKET53 =
                                    (IToken)Match(input, LBRACKET, Follow._LBRACKET_in_basic_l_value2588);
                                if (state.failed) {
                                    return ret;
                                }
                                if (state.backtracking == 0) {
                                    stream_LBRACKET.Add(LBRACKET53);
                                }

                                DebugLocation(263, 26);
                                PushFollow(Follow._expression_in_basic_l_value2590);
                                expression54 =
                                    expression();

                                PopFollow();
                                if (state.failed) {
                                    return ret;
                                }
                                if (state.backtracking == 0) {
                                    stream_expression.Add(expression54.Tree);
                                }

                                DebugLocation(263, 37);
                                RBRACKET55 =
                                    (IToken)Match(input, RBRACKET, Follow._RBRACKET_in_basic_l_value2592);
                                if (state.failed) {
                                    return ret;
                                }
                                if (state.backtracking == 0) {
                                    stream_RBRACKET.Add(RBRACKET55);
                                }

                                // AST REWRITE
                                // elements: func_or_id, expression
                                // token labels: 
                                // rule labels: retval
                                // token list labels: 
                                // rule list labels: 
                                // wildcard labels: 
                                if (state.backtracking == 0) {
                                    // As in l_value, the rewrite starts over from a new nil root
                                    // and takes one element from each stream.
                                    ret.Tree = root_0;
                                    var stream_retval =
                                        new RewriteRuleSubtreeStream(adaptor,
                                                       "rule retval",
                                                       ret != null ?
                                                          ret.Tree :
                                                          null);

                                    root_0 = (object)adaptor.Nil();
                                    // 264:4: -> ^( ARRAYSET[$LBRACKET, \"ARRAYSET\"]
                                    // func_or_id expression)
                                    DebugLocation(264, 7);
                                    {
                                        // Papyrus.g:264:8: ^( ARRAYSET[$LBRACKET, \"ARRAYSET\"]
                                        // func_or_id expression)
                                        {
                                            var root_1 =
                                                (object)adaptor.Nil();
                                            DebugLocation(264, 10);
                                            // ARRAYSET is positioned at LBRACKET53. The two
                                            // children follow in order: the target from
                                            // func_or_id, then the index.
                                            root_1 =
                                                (object)adaptor.BecomeRoot((object)adaptor.Create(ARRAYSET,
                                                                                                  LBRACKET53,
                                                                                                  "ARRAYSET"),
                                                                           root_1);

                                            DebugLocation(264, 34);
                                            adaptor.AddChild(root_1,
                                                             stream_func_or_id.NextTree());
                                            DebugLocation(264, 49);
                                            // The index comes from the single expression collected
                                            // in this alternative.
                                            adaptor.AddChild(root_1,
                                                             stream_expression.NextTree());
                                            adaptor.AddChild(root_0,
                                                             root_1);
                                        }
                                    }

                                    ret.Tree = root_0;
                                }
                                break;
                            }
                        // Lone name. It is reached as the fallback for a leading ID that fits
                        // neither predicate, and it becomes a one-node tree.
                        case 3:
                            DebugEnterAlt(3);
                            // Papyrus.g:265:5: ID
                            {
                                root_0 =
                                    (object)adaptor.Nil();
                                DebugLocation(265, 5);
                                // Only ID is accepted here. A leading LENGTH never reaches this
                                // alternative because the decision rejects it first.
                                ID56 =
                                    (IToken)Match(input, ID, Follow._ID_in_basic_l_value2612);
                                if (state.failed) {
                                    return ret;
                                }
                                if (state.backtracking == 0) {
                                    ID56_tree =
                                        (object)adaptor.Create(ID56);
                                    adaptor.AddChild(root_0, ID56_tree);
                                }
                                break;
                            }

                    }
                    // The span ends at the last consumed token. For a dotted chain this is the end
                    // of the deepest recursive call.
                    ret.Stop =
                        (IToken)input.LT(-1);

                    if (state.backtracking == 0) {
                        // For alternative 1 the root is already DOT, so post-processing leaves it
                        // in place. For alternatives 2 and 3 it unwraps the single child.
                        ret.Tree = (object)adaptor.RulePostProcessing(root_0);
                        adaptor.SetTokenBoundaries(ret.Tree,
                                                   (IToken)ret.Start,
                                                   (IToken)ret.Stop);
                    }
                    DebugLocation(266, 4);
                } catch (RecognitionException e) {
                    // Recovery works as in l_value. An error node covering the consumed tokens
                    // replaces whatever chain or element tree was partly built.
                    ReportError(e);
                    Recover(input, e);
                    ret.Tree =
                        (object)adaptor.ErrorNode(input,
                                                  (IToken)ret.Start,
                                                  (IToken)input.LT(-1),
                                                  e);
                } finally {
                    TraceOut("basic_l_value", 25);
                    LeaveRule("basic_l_value", 25);
                    LeaveRule_basic_l_value();
                }
                DebugLocation(266, 4);
            } finally {
                DebugExitRule(GrammarFileName, "basic_l_value");
            }
            return ret;
        }

        /// <summary>
        /// Parses a local declaration: type, name, an optional = expression, an optional CONST
        /// allowed only after the initializer, then terminator. Besides the tree it returns the
        /// variable's name in sVarName and a ScriptVariableType in pVarType, built from the parsed
        /// type and the const flag. With an initializer the tree is ^(VAR type name expr); without
        /// one, the last child is whatever CreateDefaultValueTree builds. VAR takes its position
        /// from the name token and has the text variable.
        /// </summary>
        [GrammarRule("localDefinition")]
        private localDefinition_return localDefinition() {
            // Each call gets its own scope object on localDefinition_stack, and this rule reads
            // pdefaultExpression only through Peek. A value set by another active call therefore
            // cannot leak into this one. The Pop in the inner finally block removes the scope on
            // every path through it.
            localDefinition_stack.Push(new localDefinition_scope(this));
            EnterRule_localDefinition();
            EnterRule("localDefinition", 30);
            TraceIn("localDefinition", 30);
            // retval is a rule-specific return type. Along with the tree and token span it carries
            // the declared name and the variable type.
            var retval = new localDefinition_return(this);
            retval.Start = (IToken)input.LT(1);
            object root_0 = null;

            IToken EQUALS60 = null;
            IToken CONST61 = null;
            IToken ID58 = null;
            type_return type57 =
                null;

            AstParserRuleReturnScope<object, IToken> expression59 =
                null;

            AstParserRuleReturnScope<object, IToken> terminator62 =
                null;
            RewriteRuleTokenStream stream_ID =
                new RewriteRuleTokenStream(adaptor, "token ID");
            RewriteRuleTokenStream stream_EQUALS =
                new RewriteRuleTokenStream(adaptor, "token EQUALS");
            RewriteRuleTokenStream stream_CONST =
                new RewriteRuleTokenStream(adaptor, "token CONST");
            RewriteRuleSubtreeStream stream_type =
                new RewriteRuleSubtreeStream(adaptor,
                               "rule type");
            RewriteRuleSubtreeStream stream_expression =
                new RewriteRuleSubtreeStream(adaptor,
                               "rule expression");
            RewriteRuleSubtreeStream stream_terminator =
                new RewriteRuleSubtreeStream(adaptor,
                               "rule terminator");

            // These defaults stay in place if the rule fails, or if it runs only speculatively,
            // because the action that fills them is skipped in both cases. Callers then see an
            // empty name and a null type.
            retval.sVarName = "";
            retval.pVarType = null;
            // pdefaultExpression starts as null. It is set only when no initializer is written,
            // and its value selects between the two rewrites below.
            localDefinition_stack.Peek().pdefaultExpression =
                null;
            try {
                DebugEnterRule(GrammarFileName, "localDefinition");
                DebugLocation(304, 22);
                try {
                    // Papyrus.g:310:5: ( type name ( EQUALS expression ( CONST
                    // )? )? terminator -> { $localDefinition::pdefaultExpression == null}? ^(
                    // VAR[$name, \"variable\"] type name ( expression )? ) -> ^( VAR[$name, \"variable\"]
                    // type name { $localDefinition::pdefaultExpression } ) )
                    // Papyrus.g:311:5: type name ( EQUALS expression ( CONST )?
                    // )? terminator
                    {
                        DebugLocation(311, 5);
                        // The parsed type's tree goes into stream_type, and its pType is used
                        // later to build the variable's type.
                        PushFollow(Follow._type_in_localDefinition2638);
                        type57 =
                            type();

                        PopFollow();
                        if (state.failed) {
                            return retval;
                        }
                        if (state.backtracking == 0) {
                            stream_type.Add(type57.Tree);
                        }

                        DebugLocation(312, 5);
                        // The variable name is matched as an ID. The same token later supplies
                        // sVarName, the VAR node's position and the name child.
                        ID58 =
                            (IToken)Match(input, ID, Follow._ID_in_localDefinition2642);
                        if (state.failed) {
                            return retval;
                        }
                        if (state.backtracking == 0) {
                            stream_ID.Add(ID58);
                        }

                        DebugLocation(313, 5);
                        // Papyrus.g:313:5: ( EQUALS expression ( CONST )? )?
                        int alt26 = 2;
                        // The initializer group is entered only when the next token is EQUALS.
                        // Otherwise alt26 keeps 2 and the whole group, CONST included, is skipped.
                        try {
                            DebugEnterSubRule(26);
                            try {
                                DebugEnterDecision(26, false);
                                int LA26_0 = input.LA(1);

                                if (LA26_0 == EQUALS) { alt26 = 1; }
                            } finally { DebugExitDecision(26); }
                            switch (alt26) {
                                case 1:
                                    DebugEnterAlt(1);
                                    // Papyrus.g:314:6: EQUALS expression ( CONST )?
                                    {
                                        DebugLocation(314, 6);
                                        EQUALS60 =
                                            (IToken)Match(input, EQUALS, Follow._EQUALS_in_localDefinition2645);
                                        if (state.failed) {
                                            return retval;
                                        }
                                        if (state.backtracking == 0) {
                                            stream_EQUALS.Add(EQUALS60);
                                        }

                                        DebugLocation(315, 6);
                                        PushFollow(Follow._expression_in_localDefinition2647);
                                        expression59 = expression();

                                        PopFollow();
                                        if (state.failed) {
                                            return retval;
                                        }
                                        if (state.backtracking == 0) {
                                            stream_expression.Add(expression59.Tree);
                                        }

                                        DebugLocation(316, 6);
                                        // Papyrus.g:316:6: ( CONST )?
                                        int alt27 = 2;
                                        // CONST is checked only inside the initializer group, so a
                                        // const marker is recognised here only after = expression.
                                        try {
                                            DebugEnterSubRule(27);
                                            try {
                                                DebugEnterDecision(27, false);
                                                int LA27_0 = input.LA(1);

                                                if (LA27_0 == CONST) { alt27 = 1; }
                                            } finally {
                                                DebugExitDecision(27);
                                            }
                                            switch (alt27) {
                                                case 1:
                                                    DebugEnterAlt(1);
                                                    // Papyrus.g:316:7: CONST
                                                    {
                                                        DebugLocation(316, 7);
                                                        CONST61 =
                                                            (IToken)Match(input, CONST, Follow._CONST_in_localDefinition2649);
                                                        if (state.failed) {
                                                            return retval;
                                                        }
                                                        if (state.backtracking ==
                                                            0) {
                                                            stream_CONST.Add(CONST61);
                                                        }

                                                        break;
                                                    }

                                            }
                                        } finally {
                                            DebugExitSubRule(27);
                                        }

                                        break;
                                    }

                            }
                        } finally { DebugExitSubRule(26); }

                        DebugLocation(331, 5);
                        // The terminator ends the declaration. Its tree is collected, but neither
                        // rewrite uses stream_terminator, so it does not appear under VAR.
                        PushFollow(Follow._terminator_in_localDefinition2654);
                        terminator62 = terminator();

                        PopFollow();
                        if (state.failed) {
                            return retval;
                        }
                        if (state.backtracking == 0) {
                            stream_terminator.Add(terminator62.Tree);
                        }
                        // This action runs only outside speculation, so type objects, the const
                        // error and default trees are produced only during the real parse.
                        if (state.backtracking == 0) {
                            DebugLocation(332, 5);
                            // CONST61 is non-null only if the optional CONST was matched. For type
                            // T, name x, = E CONST the flag is true; for T x = E, or for T x
                            // alone, it is false.
                            bool bIsConst = CONST61 != null;
                            // The null guard on type57 means a missing type result passes null to
                            // ScriptVariableType instead of dereferencing it.
                            retval.pVarType =
                                new ScriptVariableType(type57 != null ?
                                                       type57.pType :
                                                       null,
                                                       bIsConst);

                            DebugLocation(334, 5);
                            // The name is copied as plain text, so callers can use sVarName
                            // without keeping the token.
                            retval.sVarName = ID58.Text;

                            DebugLocation(335, 5);
                            // A const array is reported through OnError at the name's line and
                            // column, but parsing does not stop. The declaration still produces
                            // its tree and return values.
                            if (bIsConst && retval.pVarType.IsArray) {
                                OnError("arrays cannot be const", ID58.Line,
                                        ID58.CharPositionInLine);
                            }

                            DebugLocation(341, 5);
                            // EQUALS60 stays null when the initializer group was skipped. In that
                            // case a default-value tree is built from the variable type and the
                            // name token, and stored in this call's scope.
                            if (EQUALS60 == null) {
                                DebugLocation(342, 6);
                                localDefinition_stack.Peek().pdefaultExpression =
                                    CreateDefaultValueTree(retval.pVarType,
                                                           ID58);
                            }

                        }
                        if (state.backtracking == 0) {
                            retval.Tree = root_0;
                            // stream_name is seeded with ID58 so the name can appear as a child.
                            // The VAR node also takes its position from ID58.
                            var stream_name =
                                new RewriteRuleTokenStream(adaptor,
                                               "token name",
                                               ID58);
                            var stream_retval =
                                new RewriteRuleSubtreeStream(adaptor,
                                               "rule retval",
                                               retval != null ?
                                                  retval.Tree :
                                                  null);

                            // Null here means an initializer was written, or
                            // CreateDefaultValueTree produced null. Either way this branch takes
                            // the value child from stream_expression if the stream holds one.
                            root_0 = (object)adaptor.Nil();
                            // 345:4: -> { $localDefinition::pdefaultExpression
                            // == null}? ^( VAR[$name, \"variable\"] type name ( expression )? )
                            if (localDefinition_stack.Peek().pdefaultExpression ==
                                null) {
                                DebugLocation(346, 7);
                                // Papyrus.g:346:7: ^( VAR[$name, \"variable\"] type name
                                // ( expression )? )
                                {
                                    // Trace for type T, name x, = E: the VAR node gets T, then x,
                                    // then E, giving ^(VAR T x E).
                                    var root_1 =
                                        (object)adaptor.Nil();
                                    DebugLocation(346, 9);
                                    root_1 =
                                        (object)adaptor.BecomeRoot((object)adaptor.Create(VAR,
                                                                                          ID58,
                                                                                          "variable"),
                                                                   root_1);

                                    DebugLocation(347, 11);
                                    adaptor.AddChild(root_1,
                                                     stream_type.NextTree());
                                    DebugLocation(348, 11);
                                    adaptor.AddChild(root_1,
                                                     stream_name.NextNode());
                                    DebugLocation(350, 11);
                                    // HasNext guards the optional child. With no initializer and a
                                    // null default, the VAR node ends after the name.
                                    if (stream_expression.HasNext) {
                                        DebugLocation(351, 13);
                                        adaptor.AddChild(root_1,
                                                         stream_expression.NextTree());
                                    }
                                    // Reset rewinds the optional stream once it has been used.
                                    stream_expression.Reset();

                                    adaptor.AddChild(root_0, root_1);
                                }

                            } else // 403:6: -> ^( VAR[$name, \"variable\"] type name
                                   // { $localDefinition::pdefaultExpression } )
                            {
                                // No initializer was written, so the default tree stands in for
                                // one. For type T and name x with no =, the result is ^(VAR T x
                                // D), where D comes from CreateDefaultValueTree.
                                DebugLocation(404, 7);
                                // Papyrus.g:404:7: ^( VAR[$name, \"variable\"] type
                                // name
                                // { $localDefinition::pdefaultExpression } )
                                {
                                    var root_1 =
                                        (object)adaptor.Nil();
                                    DebugLocation(404, 9);
                                    root_1 =
                                        (object)adaptor.BecomeRoot((object)adaptor.Create(VAR,
                                                                                          ID58,
                                                                                          "variable"),
                                                                   root_1);

                                    DebugLocation(405, 9);
                                    adaptor.AddChild(root_1,
                                                     stream_type.NextTree());
                                    DebugLocation(406, 9);
                                    adaptor.AddChild(root_1,
                                                     stream_name.NextNode());
                                    DebugLocation(407, 9);
                                    // The default tree is added directly from the scope rather
                                    // than through a stream, because it was built in the action
                                    // and never matched from input.
                                    adaptor.AddChild(root_1,
                                                     localDefinition_stack.Peek().pdefaultExpression);

                                    adaptor.AddChild(root_0, root_1);
                                }

                            }

                            // Both branches leave root_0 as a nil root holding a single VAR
                            // subtree, which post-processing unwraps.
                            retval.Tree = root_0;
                        }
                    }

                    retval.Stop =
                        (IToken)input.LT(-1);

                    if (state.backtracking == 0) {
                        // The VAR subtree becomes the result, and its token span runs from the
                        // type's first token to the terminator.
                        retval.Tree = (object)adaptor.RulePostProcessing(root_0);
                        adaptor.SetTokenBoundaries(retval.Tree,
                                                   (IToken)retval.Start,
                                                   (IToken)retval.Stop);
                    }
                    DebugLocation(409, 5);
                } catch (RecognitionException e) {
                    // After recovery, retval keeps the defaults set before the try unless the
                    // action had already run. The tree is replaced by an error node over the
                    // consumed tokens.
                    ReportError(e);
                    Recover(input, e);
                    retval.Tree =
                        (object)adaptor.ErrorNode(input,
                                                  (IToken)retval.Start,
                                                  (IToken)input.LT(-1),
                                                  e);
                } finally {
                    TraceOut("localDefinition", 30);
                    LeaveRule("localDefinition", 30);
                    LeaveRule_localDefinition();
                    // Popping here keeps localDefinition_stack balanced whether the rule
                    // completed, returned early on a speculative failure or caught an error.
                    localDefinition_stack.Pop();
                }
                DebugLocation(420, 5);
            } finally {
                DebugExitRule(GrammarFileName, "localDefinition");
            }
            return retval;
        }

        // $ANTLR start "expression"
        // expression : t= and_expression (op= OR ^t= and_expression )* ;
        [GrammarRule("expression")]
        private AstParserRuleReturnScope<object, IToken> expression() {
            // Parses one or more and_expression operands separated by OR and builds a left-leaning
            // tree. Each OR node takes the tree built so far as its first child and the next
            // operand as its second, so A OR B OR C becomes ^(OR ^(OR A B) C). Without any OR the
            // result is the and_expression tree itself.
            EnterRule_expression();
            EnterRule("expression", 32);
            TraceIn("expression", 32);
            var retval =
                new AstParserRuleReturnScope<object, IToken>();
            retval.Start = (IToken)input.LT(1);
            object root_0 = null;

            IToken op = null;
            AstParserRuleReturnScope<object, IToken> t =
                null;

            object op_tree = null;

            try {
                DebugEnterRule(GrammarFileName, "expression");
                DebugLocation(428, 6);
                try {
                    // Papyrus.g:434:5: (t= and_expression (op= OR ^t=
                    // and_expression )* )
                    // Papyrus.g:434:7: t= and_expression (op= OR ^t=
                    // and_expression )*
                    {
                        // The nil root gives BecomeRoot a child list to hang under each new OR
                        // node.
                        root_0 = (object)adaptor.Nil();
                        DebugLocation(434, 8);
                        PushFollow(Follow._and_expression_in_expression2709);
                        // The first operand is required. If it fails while speculating, the rule
                        // returns at once with state.failed set.
                        t = and_expression();

                        PopFollow();
                        if (state.failed) {
                            return retval;
                        }
                        if (state.backtracking == 0) {
                            adaptor.AddChild(root_0, t.Tree);
                        }
                        DebugLocation(435, 5);
                        // Papyrus.g:435:5: (op= OR ^t= and_expression )*
                        try {
                            DebugEnterSubRule(28);
                            // The loop runs while the next token is OR. Any other token ends the
                            // expression without error and is left for the caller to match.
                            while (true) {
                                int alt28 = 2;
                                try {
                                    DebugEnterDecision(28, false);
                                    // One token of lookahead is enough here, since OR is the only
                                    // token that continues the chain.
                                    int LA28_0 = input.LA(1);

                                    if (LA28_0 == OR) { alt28 = 1; }
                                } finally { DebugExitDecision(28); }

                                if (alt28 != 1) {
                                    break;
                                }

                                DebugEnterAlt(1);
                                // Papyrus.g:436:6: op= OR ^t= and_expression
                                {
                                    DebugLocation(436, 8);
                                    // This Match consumes the OR just confirmed by lookahead.
                                    op =
                                        (IToken)Match(input, OR, Follow._OR_in_expression2712);
                                    if (state.failed) {
                                        return retval;
                                    }
                                    if (state.backtracking == 0) {
                                        // BecomeRoot makes the new OR node the parent of
                                        // everything built so far. Trace for A OR B OR C: after A
                                        // the root is nil holding A; the first OR gives ^(OR A);
                                        // adding B gives ^(OR A B); the second OR gives ^(OR ^(OR
                                        // A B)); and adding C gives ^(OR ^(OR A B) C).
                                        op_tree =
                                            (object)adaptor.Create(op);
                                        root_0 =
                                            (object)adaptor.BecomeRoot(op_tree,
                                                                       root_0);
                                    }

                                    DebugLocation(436, 14);
                                    PushFollow(Follow._and_expression_in_expression2715);
                                    // t is reused for each operand. Only the latest result is
                                    // kept, which is enough because each is attached to the tree
                                    // at once.
                                    t = and_expression();

                                    PopFollow();
                                    if (state.failed) {
                                        return retval;
                                    }
                                    if (state.backtracking == 0) {
                                        adaptor.AddChild(root_0,
                                                         t.Tree);
                                    }
                                }
                            }
                        } finally { DebugExitSubRule(28); }

                        // The span ends at the last operand's final token, or at the first
                        // operand's if no OR followed.
                        retval.Stop =
                            (IToken)input.LT(-1);

                        if (state.backtracking == 0) {
                            // With no OR, the nil root holds one child, and RulePostProcessing
                            // returns that and_expression tree unchanged. Otherwise the root is
                            // already the outermost OR node.
                            retval.Tree =
                                (object)adaptor.RulePostProcessing(root_0);
                            adaptor.SetTokenBoundaries(retval.Tree,
                                                       (IToken)retval.Start,
                                                       (IToken)retval.Stop);
                        }
                    }
                    DebugLocation(438, 3);
                } catch (RecognitionException e) {
                    // If a recognition error reaches this rule, the OR tree built so far is
                    // dropped and replaced with an error node spanning from the first operand to
                    // the last consumed token.
                    ReportError(e);
                    Recover(input, e);
                    retval.Tree =
                        (object)adaptor.ErrorNode(input,
                                                  (IToken)retval.Start,
                                                  (IToken)input.LT(-1),
                                                  e);
                } finally {
                    TraceOut("expression", 32);
                    LeaveRule("expression", 32);
                    LeaveRule_expression();
                }
                DebugLocation(438, 3);
            } finally {
                DebugExitRule(GrammarFileName, "expression");
            }
            return retval;
        }
    }
}
