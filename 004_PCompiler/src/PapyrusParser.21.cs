/*
 * The parser's prediction classes for three decisions whose tables the generated code does not
 * hold: DFA17 (an optional terminator and doc string after an event header), DFA20 (a native
 * event without a body or an event with one) and DFA76 (the four forms of a type). Each looks
 * ahead in the token stream, or at the current event, and returns the alternative number that
 * the rule's switch expects.
 */
using Antlr.Runtime;

namespace PCompiler
{
    public partial class PapyrusParser : Parser
    {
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
                int i = 1;
                while (input.LA(i) == EOL)
                {
                    i++;
                }
                return (i > 1 && input.LA(i) == DOCSTRING) ? 1 : 2;
            }
        }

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
                if (input.LA(1) == BASETYPE)
                {
                    return input.LA(2) == LBRACKET ? 4 : 3;
                }
                if (input.LA(1) == ID)
                {
                    int i = 2;
                    while (input.LA(i) == COLON && input.LA(i + 1) == ID)
                    {
                        i += 2;
                    }
                    return input.LA(i) == LBRACKET ? 2 : 1;
                }
                NoViableAltException nvae = new NoViableAltException(Description, decisionNumber, 0, input);
                Error(nvae);
                throw nvae;
            }
        }
    }
}
