/*
 * Pieces of the parser that the generated code calls and does not hold: prediction classes for
 * DFA8, DFA13, DFA15, DFA17 (an optional terminator and doc string after an event header), DFA20
 * (a native event without a body or an event with one) and DFA76 (the four forms of a type), the
 * rule trace hooks, and the rules array_atom, atom, new_expr and array_func_or_id. Each
 * prediction looks ahead in the token stream and returns the alternative the rule expects.
 */
using Antlr.Runtime;

namespace PCompiler
{
    public partial class PapyrusParser : Parser
    {
        /// <summary>
        /// Predicts by hand instead of from state tables; Description is the text reported when the
        /// decision fails.
        /// </summary>
        private class DFA17 : DFA
        {
            public DFA17(BaseRecognizer recognizer)
            {
                this.recognizer = recognizer;
                this.decisionNumber = 17;
            }

            public override string Description { get { return "( terminator DOCSTRING )?"; } }

            /// <summary>1 when one or more EOL tokens are followed by a DOCSTRING, else 2.</summary>
            public override int Predict(IIntStream input)
            {
                // LA only peeks, so the EOL tokens counted here stay in the stream for the
                // terminator rule to match. Examples: EOL EOL DOCSTRING stops at i = 3 and gives
                // 1; DOCSTRING with no EOL before it leaves i = 1 and gives 2; EOL ID gives 2.
                int i = 1;
                while (input.LA(i) == EOL)
                {
                    i++;
                }
                return (i > 1 && input.LA(i) == DOCSTRING) ? 1 : 2;
            }
        }

        /// <summary>
        /// Decides from parser state rather than tokens, through the function it holds from the
        /// event rule.
        /// </summary>
        private class DFA20 : DFA
        {
            public DFA20(BaseRecognizer recognizer, SpecialStateTransitionHandler specialStateTransition)
                : base(specialStateTransition)
            {
                this.recognizer = recognizer;
                this.decisionNumber = 20;
            }

            public override string Description { get { return "eventBlock : ( {native}? terminator | {!native}? terminator ( statement )* ENDEVENT )"; } }

            /// <summary>1 for a native event, which ends at its terminator, else 2.</summary>
            public override int Predict(IIntStream input)
            {
                // Reads the bNative flag of the event on top of eventFunc_stack, so the enclosing
                // event rule must have pushed its scope before this decision runs.
                return ((PapyrusParser)recognizer).eventFunc_stack.Peek().peventFunction.bNative ? 1 : 2;
            }
        }

        private class DFA76 : DFA
        {
            public DFA76(BaseRecognizer recognizer)
            {
                this.recognizer = recognizer;
                this.decisionNumber = 76;
            }

            public override string Description { get { return "type : ( scriptType | scriptType LBRACKET RBRACKET | BASETYPE | BASETYPE LBRACKET RBRACKET )"; } }

            /// <summary>
            /// 1 and 2 for a script type (ID, then COLON ID pairs) without and with brackets, 3 and
            /// 4 for a base type without and with brackets.
            /// </summary>
            public override int Predict(IIntStream input)
            {
                // A BASETYPE is alternative 4 when followed by '[', else 3. The RBRACKET is not
                // checked here; the type rule's own match reports a missing one.
                if (input.LA(1) == BASETYPE)
                {
                    return input.LA(2) == LBRACKET ? 4 : 3;
                }
                if (input.LA(1) == ID)
                {
                    // Skips a script name made of COLON ID pairs. Example: "Foo:Bar[" checks COLON
                    // ID at 2 and 3, so i = 4, finds LBRACKET and gives 2. A plain "Foo" gives 1.
                    // A trailing "Foo:" without an ID stops at i = 2 and gives 1, which leaves
                    // scriptType to report the error.
                    int i = 2;
                    while (input.LA(i) == COLON && input.LA(i + 1) == ID)
                    {
                        i += 2;
                    }
                    return input.LA(i) == LBRACKET ? 2 : 1;
                }
                // No type can start with this token. The error is reported through the DFA's Error
                // hook, then thrown to the calling rule.
                NoViableAltException nvae = new NoViableAltException(Description, decisionNumber, 0, input);
                Error(nvae);
                throw nvae;
            }
        }
    
        private partial class DFA8
        {
            /// <summary>
            /// Chooses the definition by its keyword; a definition that starts with a type (an ID
            /// with COLON ID pairs, or BASETYPE, either with an optional []) is a function, a
            /// property or, when a name follows, a variable.
            /// </summary>
            public override int Predict(IIntStream input)
            {
                // A leading keyword decides at once. STATE and AUTO both give 7, because a state
                // may be written with AUTO before it.
                switch (input.LA(1))
                {
                    case IMPORT: return 4;
                    case STATE:
                    case AUTO: return 7;
                    case EVENT: return 6;
                    case FUNCTION: return 5;
                    case GUARD: return 2;
                    case CUSTOMEVENT: return 3;
                    case GROUP: return 9;
                    case STRUCT: return 10;
                }
                // For a script type, i is moved past its COLON ID pairs. For a BASETYPE, i stays
                // at 2.
                int i = 2;
                if (input.LA(1) == ID)
                {
                    while (input.LA(i) == COLON && input.LA(i + 1) == ID)
                    {
                        i += 2;
                    }
                }
                if (input.LA(1) == ID || input.LA(1) == BASETYPE)
                {
                    // An array marker counts only when both brackets are present.
                    if (input.LA(i) == LBRACKET && input.LA(i + 1) == RBRACKET)
                    {
                        i += 2;
                    }
                    // The token after the type decides. Example: "int[] x" is BASETYPE LBRACKET
                    // RBRACKET ID, so i = 4 finds ID and gives 1. "Foo:Bar Function" reaches
                    // FUNCTION at i = 4 and gives 5.
                    switch (input.LA(i))
                    {
                        case FUNCTION: return 5;
                        case PROPERTY: return 8;
                        case ID: return 1;
                    }
                }
                // Neither a keyword nor a type followed by FUNCTION, PROPERTY or a name, so no
                // definition fits.
                NoViableAltException nvae = new NoViableAltException(Description, decisionNumber, 0, input);
                Error(nvae);
                throw nvae;
            }
        }

        private partial class DFA13
        {
            /// <summary>1 when one or more EOL tokens are followed by a DOCSTRING, else 2.</summary>
            public override int Predict(IIntStream input)
            {
                // The same lookahead as DFA17: a doc string counts only after at least one EOL,
                // and nothing is consumed.
                int i = 1;
                while (input.LA(i) == EOL)
                {
                    i++;
                }
                return (i > 1 && input.LA(i) == DOCSTRING) ? 1 : 2;
            }
        }

        private partial class DFA15
        {
            /// <summary>
            /// Built with the special-transition handler like DFA20, but it predicts from parser
            /// state rather than through that handler.
            /// </summary>
            public DFA15(BaseRecognizer recognizer, SpecialStateTransitionHandler specialStateTransition)
                : base(specialStateTransition)
            {
                this.recognizer = recognizer;
                this.decisionNumber = 15;
            }

            public override string Description { get { return "functionBlock : ( {native}? terminator | {!native}? terminator ( statement )* ENDFUNCTION terminator )"; } }

            /// <summary>1 for a native function, which ends at its terminator, else 2.</summary>
            public override int Predict(IIntStream input)
            {
                // Uses bNative of the function on top of function_stack, which the enclosing
                // function rule must have pushed.
                return ((PapyrusParser)recognizer).function_stack.Peek().pfunction.bNative ? 1 : 2;
            }
        }

        /// <summary>
        /// Partial methods with no body: by C# rules, calls to them are removed unless some part of
        /// the class supplies one.
        /// </summary>
        partial void EnterRule(string ruleName, int ruleIndex);
        partial void LeaveRule(string ruleName, int ruleIndex);
        partial void EnterRule_localDefinition();
        partial void LeaveRule_localDefinition();
        partial void EnterRule_l_value();
        partial void LeaveRule_l_value();
        partial void EnterRule_basic_l_value();
        partial void LeaveRule_basic_l_value();
        partial void EnterRule_expression();
        partial void LeaveRule_expression();

        /// <summary>Runs a sub-rule with its follow set pushed for error recovery.</summary>
        private T SubRule<T>(System.Func<T> aRule, BitSet aFollow)
        {
            // The follow set is pushed before and popped after the rule, so the follow stack stays
            // balanced when the rule returns. Error recovery inside the rule uses that stack to
            // resynchronize.
            PushFollow(aFollow);
            T result = aRule();
            PopFollow();
            return result;
        }

        /// <summary>Builds ^(aType[aToken, aText] children) under a new nil root.</summary>
        private object RewriteRoot(int aType, IToken aToken, string aText, params object[] aChildren)
        {
            // Builds the subtree under root_1 and returns it inside a nil list; RulePostProcessing
            // in EndRule unwraps that list. The token passed to Create gives the new node its
            // position, and aText replaces the token's text.
            object root_0 = adaptor.Nil();
            object root_1 = adaptor.BecomeRoot(adaptor.Create(aType, aToken, aText), adaptor.Nil());
            foreach (object child in aChildren)
            {
                adaptor.AddChild(root_1, child);
            }
            adaptor.AddChild(root_0, root_1);
            return root_0;
        }

        /// <summary>Closes a rule: sets its stop token and, unless backtracking, its tree.</summary>
        private AstParserRuleReturnScope<object, IToken> EndRule(AstParserRuleReturnScope<object, IToken> retval, object root_0)
        {
            // Stop is the last token consumed. Trees are built only outside backtracking, because
            // trial parses for syntactic predicates throw their results away.
            retval.Stop = input.LT(-1);
            if (state.backtracking == 0)
            {
                retval.Tree = adaptor.RulePostProcessing(root_0);
                adaptor.SetTokenBoundaries(retval.Tree, retval.Start, retval.Stop);
            }
            return retval;
        }

        // array_atom : ( atom LBRACKET )=> atom LBRACKET expression RBRACKET -> ^( ARRAYGET atom expression ) | atom ;
        [GrammarRule("array_atom")]
        private AstParserRuleReturnScope<object, IToken> array_atom()
        {
            AstParserRuleReturnScope<object, IToken> retval = new AstParserRuleReturnScope<object, IToken>();
            retval.Start = input.LT(1);
            object root_0 = adaptor.Nil();
            try
            {
                // synpred14 parses "atom LBRACKET" on trial and rewinds the stream, and only then
                // is atom parsed for real. Example: "a[i]" becomes ARRAYGET(a, i), and a plain "a"
                // falls to the else branch.
                if (EvaluatePredicate(synpred14_Papyrus_fragment))
                {
                    // While backtracking, errors set state.failed instead of throwing. Returning
                    // at once passes the failure up to the predicate that is trying this path.
                    AstParserRuleReturnScope<object, IToken> atom1 = SubRule(atom, Follow._atom_in_array_atom2948); if (state.failed) return retval;
                    IToken LBRACKET2 = (IToken)Match(input, LBRACKET, Follow._LBRACKET_in_array_atom2950); if (state.failed) return retval;
                    AstParserRuleReturnScope<object, IToken> expression3 = SubRule(expression, Follow._expression_in_array_atom2952); if (state.failed) return retval;
                    Match(input, RBRACKET, Follow._RBRACKET_in_array_atom2954); if (state.failed) return retval;
                    // The LBRACKET token gives the ARRAYGET node its position.
                    if (state.backtracking == 0) root_0 = RewriteRoot(ARRAYGET, LBRACKET2, "[]", atom1.Tree, expression3.Tree);
                }
                else
                {
                    AstParserRuleReturnScope<object, IToken> atom4 = SubRule(atom, Follow._atom_in_array_atom2974); if (state.failed) return retval;
                    // Without an index the atom's tree is added unchanged.
                    if (state.backtracking == 0) adaptor.AddChild(root_0, atom4.Tree);
                }
                EndRule(retval, root_0);
            }
            catch (RecognitionException re)
            {
                // Reports the error and skips tokens to a follow-set token. The rule then returns
                // an error node spanning from its start to the last token consumed, so the caller
                // still gets a tree.
                ReportError(re);
                Recover(input, re);
                retval.Tree = adaptor.ErrorNode(input, retval.Start, input.LT(-1), re);
            }
            return retval;
        }

        // atom : LPAREN expression RPAREN -> ^( PAREXPR expression ) | new_expr | func_or_id ;
        [GrammarRule("atom")]
        private AstParserRuleReturnScope<object, IToken> atom()
        {
            AstParserRuleReturnScope<object, IToken> retval = new AstParserRuleReturnScope<object, IToken>();
            retval.Start = input.LT(1);
            object root_0 = adaptor.Nil();
            try
            {
                // Parentheses are kept as a PAREXPR node around the inner expression, placed at
                // the '('.
                if (input.LA(1) == LPAREN)
                {
                    IToken LPAREN1 = (IToken)Match(input, LPAREN, Follow._LPAREN_in_atom2984); if (state.failed) return retval;
                    AstParserRuleReturnScope<object, IToken> expression2 = SubRule(expression, Follow._expression_in_atom2986); if (state.failed) return retval;
                    Match(input, RPAREN, Follow._RPAREN_in_atom2988); if (state.failed) return retval;
                    if (state.backtracking == 0) root_0 = RewriteRoot(PAREXPR, LPAREN1, "()", expression2.Tree);
                }
                else
                {
                    // NEW selects new_expr, and any other token goes to func_or_id, which reports
                    // tokens that do not fit.
                    AstParserRuleReturnScope<object, IToken> operand3 = input.LA(1) == NEW ? SubRule(new_expr, Follow._new_expr_in_atom3006) : SubRule(func_or_id, Follow._func_or_id_in_atom3012);
                    if (state.failed) return retval;
                    if (state.backtracking == 0) adaptor.AddChild(root_0, operand3.Tree);
                }
                EndRule(retval, root_0);
            }
            catch (RecognitionException re)
            {
                ReportError(re);
                Recover(input, re);
                retval.Tree = adaptor.ErrorNode(input, retval.Start, input.LT(-1), re);
            }
            return retval;
        }

        // new_expr : NEW BASETYPE LBRACKET expression RBRACKET -> ^( NEWARRAY BASETYPE expression )
        //          | NEW scriptType ( ( LBRACKET )=> LBRACKET expression RBRACKET -> ^( NEWARRAY scriptType expression ) | -> ^( NEWSTRUCT scriptType ) ) ;
        [GrammarRule("new_expr")]
        private AstParserRuleReturnScope<object, IToken> new_expr()
        {
            AstParserRuleReturnScope<object, IToken> retval = new AstParserRuleReturnScope<object, IToken>();
            retval.Start = input.LT(1);
            object root_0 = adaptor.Nil();
            try
            {
                // The token after NEW decides. A BASETYPE must be followed by a bracketed size:
                // "new int[5]" becomes NEWARRAY(int, 5), and "new int" without brackets fails at
                // Match(LBRACKET).
                if (input.LA(2) == BASETYPE)
                {
                    IToken NEW1 = (IToken)Match(input, NEW, Follow._NEW_in_new_expr3024); if (state.failed) return retval;
                    IToken BASETYPE2 = (IToken)Match(input, BASETYPE, Follow._BASETYPE_in_new_expr3026); if (state.failed) return retval;
                    Match(input, LBRACKET, Follow._LBRACKET_in_new_expr3028); if (state.failed) return retval;
                    AstParserRuleReturnScope<object, IToken> expression3 = SubRule(expression, Follow._expression_in_new_expr3030); if (state.failed) return retval;
                    Match(input, RBRACKET, Follow._RBRACKET_in_new_expr3032); if (state.failed) return retval;
                    if (state.backtracking == 0) root_0 = RewriteRoot(NEWARRAY, NEW1, "new", adaptor.Create(BASETYPE2), expression3.Tree);
                }
                else
                {
                    IToken NEW4 = (IToken)Match(input, NEW, Follow._NEW_in_new_expr3052); if (state.failed) return retval;
                    scriptType_return scriptType5 = SubRule(scriptType, Follow._scriptType_in_new_expr3054); if (state.failed) return retval;
                    // For a script type, synpred15 tests for '[' on trial. "new Foo:Bar[3]"
                    // becomes NEWARRAY(Foo:Bar, 3), and "new Foo:Bar" becomes NEWSTRUCT(Foo:Bar).
                    if (EvaluatePredicate(synpred15_Papyrus_fragment))
                    {
                        Match(input, LBRACKET, Follow._LBRACKET_in_new_expr3062); if (state.failed) return retval;
                        AstParserRuleReturnScope<object, IToken> expression6 = SubRule(expression, Follow._expression_in_new_expr3064); if (state.failed) return retval;
                        Match(input, RBRACKET, Follow._RBRACKET_in_new_expr3066); if (state.failed) return retval;
                        if (state.backtracking == 0) root_0 = RewriteRoot(NEWARRAY, NEW4, "new", scriptType5.Tree, expression6.Tree);
                    }
                    else if (state.backtracking == 0)
                    {
                        root_0 = RewriteRoot(NEWSTRUCT, NEW4, "new", scriptType5.Tree);
                    }
                }
                EndRule(retval, root_0);
            }
            catch (RecognitionException re)
            {
                ReportError(re);
                Recover(input, re);
                retval.Tree = adaptor.ErrorNode(input, retval.Start, input.LT(-1), re);
            }
            return retval;
        }

        // array_func_or_id : ( function_call LBRACKET )=> function_call LBRACKET expression RBRACKET -> ^( ARRAYGET function_call expression )
        //                  | ( ID LBRACKET )=> ID LBRACKET expression RBRACKET -> ^( ARRAYGET ID expression ) | func_or_id ;
        [GrammarRule("array_func_or_id")]
        private AstParserRuleReturnScope<object, IToken> array_func_or_id()
        {
            AstParserRuleReturnScope<object, IToken> retval = new AstParserRuleReturnScope<object, IToken>();
            retval.Start = input.LT(1);
            object root_0 = adaptor.Nil();
            try
            {
                // Three cases are tried in turn. The first is a call followed by an index, such as
                // "GetList()[0]", tested by trial parse in synpred16.
                if (EvaluatePredicate(synpred16_Papyrus_fragment))
                {
                    AstParserRuleReturnScope<object, IToken> function_call1 = SubRule(function_call, Follow._function_call_in_array_func_or_id3115); if (state.failed) return retval;
                    IToken LBRACKET2 = (IToken)Match(input, LBRACKET, Follow._LBRACKET_in_array_func_or_id3117); if (state.failed) return retval;
                    AstParserRuleReturnScope<object, IToken> expression3 = SubRule(expression, Follow._expression_in_array_func_or_id3119); if (state.failed) return retval;
                    Match(input, RBRACKET, Follow._RBRACKET_in_array_func_or_id3121); if (state.failed) return retval;
                    if (state.backtracking == 0) root_0 = RewriteRoot(ARRAYGET, LBRACKET2, "[]", function_call1.Tree, expression3.Tree);
                }
                else if (EvaluatePredicate(synpred17_Papyrus_fragment))
                {
                    IToken ID4 = (IToken)Match(input, ID, Follow._ID_in_array_func_or_id3148); if (state.failed) return retval;
                    IToken LBRACKET5 = (IToken)Match(input, LBRACKET, Follow._LBRACKET_in_array_func_or_id3150); if (state.failed) return retval;
                    AstParserRuleReturnScope<object, IToken> expression6 = SubRule(expression, Follow._expression_in_array_func_or_id3152); if (state.failed) return retval;
                    Match(input, RBRACKET, Follow._RBRACKET_in_array_func_or_id3154); if (state.failed) return retval;
                    // The ID token becomes a node of its own because it is not the result of a
                    // sub-rule.
                    if (state.backtracking == 0) root_0 = RewriteRoot(ARRAYGET, LBRACKET5, "[]", adaptor.Create(ID4), expression6.Tree);
                }
                else
                {
                    // Neither predicate held, so the input is a call or name without an index.
                    AstParserRuleReturnScope<object, IToken> func_or_id7 = SubRule(func_or_id, Follow._func_or_id_in_array_func_or_id3174); if (state.failed) return retval;
                    if (state.backtracking == 0) adaptor.AddChild(root_0, func_or_id7.Tree);
                }
                EndRule(retval, root_0);
            }
            catch (RecognitionException re)
            {
                ReportError(re);
                Recover(input, re);
                retval.Tree = adaptor.ErrorNode(input, retval.Start, input.LT(-1), re);
            }
            return retval;
        }
}
}
