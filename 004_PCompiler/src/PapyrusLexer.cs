/*
 * The lexer that feeds PapyrusParser: it turns script text into the parser's token types.
 * Keywords are matched without regard to case (their text is kept as written); int, float, bool,
 * string and var are BASETYPE, true and false are BOOL. Each line end is one EOL token; blanks,
 * ';' line comments, ';/ ... /;' block comments and a '\' that continues a line are skipped.
 * STRING keeps its quotes and escapes; a { ... } doc comment becomes a DOCSTRING holding a quoted
 * string of its text.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Antlr.Runtime;

namespace PCompiler
{
    /// <summary>
    /// Hand-written ANTLR lexer. The base class calls mTokens once per token. Each call picks a
    /// branch by the next character and does one of three things: sets state.type, calls Skip for
    /// text that yields no token, or throws after Recover when no branch fits.
    /// </summary>
    public class PapyrusLexer : Lexer
    {
        /// <summary>
        /// Each name must also appear in PapyrusParser.tokenNames, because BuildKeywords takes its
        /// token type from the position there; Array.IndexOf gives -1 for a name it cannot find.
        /// </summary>
        private static readonly string[] KeywordTokenNames = {
            "AS", "AUTO", "AUTOREADONLY", "BETAONLY", "CONST", "CUSTOMEVENT", "CUSTOMEVENTNAME",
            "DEBUGONLY", "ELSE", "ELSEIF", "ELSETRYLOCKGUARD", "ENDEVENT", "ENDFUNCTION", "ENDGROUP",
            "ENDIF", "ENDLOCKGUARD", "ENDPROPERTY", "ENDSTATE", "ENDSTRUCT", "ENDTRYLOCKGUARD",
            "ENDWHILE", "EVENT", "EXTENDS", "FUNCTION", "GLOBAL", "GROUP", "GUARD", "IF", "IMPORT",
            "INTERNAL", "IS", "LENGTH", "LOCKGUARD", "NATIVE", "NEW", "NONE", "PRIVATE", "PROPERTY",
            "PROTECTED", "PROTECTSFUNCTIONLOGIC", "REQUIRESGUARD", "RETURN", "SCRIPTEVENTNAME",
            "SCRIPTNAME", "SELFONLY", "STATE", "STRUCT", "STRUCTVARNAME", "TRYLOCKGUARD", "WHILE" };

        /// <summary>
        /// Static initializers run in textual order, so KeywordTokenNames is already filled when
        /// BuildKeywords runs; declared below this line, it would still be null here.
        /// </summary>
        private static readonly Dictionary<string, int> Keywords = BuildKeywords();

        private static Dictionary<string, int> BuildKeywords()
        {
            Dictionary<string, int> keywords = new Dictionary<string, int>();
            foreach (string name in KeywordTokenNames)
            {
                // Keys are stored lowercase and mTokens lowercases the identifier before lookup,
                // so "EndIf", "ENDIF" and "endif" all give ENDIF. Dictionary.Add throws on a
                // duplicate key, so no word may appear twice across these lists.
                keywords.Add(name.ToLowerInvariant(), Array.IndexOf(PapyrusParser.tokenNames, name));
            }
            foreach (string name in new[] { "int", "float", "bool", "string", "var" })
            {
                // All five type words share one token type; the parser tells them apart only by
                // the token text.
                keywords.Add(name, PapyrusParser.BASETYPE);
            }
            // Both literals share BOOL, so the parser reads the value from the text.
            keywords.Add("true", PapyrusParser.BOOL);
            keywords.Add("false", PapyrusParser.BOOL);
            return keywords;
        }

        // Operators, longest first so that "==" wins over "=".
        private static readonly KeyValuePair<string, int>[] Operators = {
            new KeyValuePair<string, int>("==", PapyrusParser.EQ),
            new KeyValuePair<string, int>("!=", PapyrusParser.NE),
            new KeyValuePair<string, int>(">=", PapyrusParser.GTE),
            new KeyValuePair<string, int>("<=", PapyrusParser.LTE),
            new KeyValuePair<string, int>("+=", PapyrusParser.PLUSEQUALS),
            new KeyValuePair<string, int>("-=", PapyrusParser.MINUSEQUALS),
            new KeyValuePair<string, int>("*=", PapyrusParser.MULTEQUALS),
            new KeyValuePair<string, int>("/=", PapyrusParser.DIVEQUALS),
            new KeyValuePair<string, int>("%=", PapyrusParser.MODEQUALS),
            new KeyValuePair<string, int>("&&", PapyrusParser.AND),
            new KeyValuePair<string, int>("||", PapyrusParser.OR),
            new KeyValuePair<string, int>("=", PapyrusParser.EQUALS),
            new KeyValuePair<string, int>(">", PapyrusParser.GT),
            new KeyValuePair<string, int>("<", PapyrusParser.LT),
            new KeyValuePair<string, int>("+", PapyrusParser.PLUS),
            new KeyValuePair<string, int>("-", PapyrusParser.MINUS),
            new KeyValuePair<string, int>("*", PapyrusParser.MULT),
            new KeyValuePair<string, int>("/", PapyrusParser.DIVIDE),
            new KeyValuePair<string, int>("%", PapyrusParser.MOD),
            new KeyValuePair<string, int>("!", PapyrusParser.NOT),
            new KeyValuePair<string, int>("(", PapyrusParser.LPAREN),
            new KeyValuePair<string, int>(")", PapyrusParser.RPAREN),
            new KeyValuePair<string, int>("[", PapyrusParser.LBRACKET),
            new KeyValuePair<string, int>("]", PapyrusParser.RBRACKET),
            new KeyValuePair<string, int>(",", PapyrusParser.COMMA),
            new KeyValuePair<string, int>(".", PapyrusParser.DOT),
            new KeyValuePair<string, int>(":", PapyrusParser.COLON) };

        public PapyrusLexer(ICharStream input)
            : base(input, new RecognizerSharedState())
        {
        }

        public override string GrammarFileName { get { return "Papyrus.g3"; } }

        /// <summary>
        /// Receives the message, line and column of each lexing error; with no subscriber the error
        /// is dropped, because of the null-conditional invoke.
        /// </summary>
        internal event InternalErrorEventHandler pErrorHandler;

        /// <summary>
        /// Overrides the base behaviour of printing the error, and sends it to pErrorHandler
        /// instead.
        /// </summary>
        public override void DisplayRecognitionError(string[] tokenNames, RecognitionException e)
        {
            pErrorHandler?.Invoke(this, new InternalErrorEventArgs(GetErrorMessage(e, tokenNames), e.Line, e.CharPositionInLine));
        }

        public override void mTokens()
        {
            int c = input.LA(1);
            // Each blank is consumed and skipped on its own, one character per call. Skipping '\r'
            // means a "\r\n" line end yields exactly one EOL, from the '\n'.
            if (c == ' ' || c == '\t' || c == '\r')
            {
                input.Consume();
                Skip();
            }
            else if (c == '\n')
            {
                input.Consume();
                // Line ends are real tokens because the parser uses EOL as a statement terminator.
                state.type = PapyrusParser.EOL;
            }
            else if (c == ';')
            {
                SkipComment();
            }
            else if (c == '\\')
            {
                // A line continuation: the rest of the line may only hold blanks or a comment.
                input.Consume();
                // After the backslash only blanks and an optional comment may stand before the
                // newline. That newline is then matched and skipped, so the two physical lines
                // join with no EOL between them. Any other character makes Match('\n') raise a
                // recognition error.
                while (input.LA(1) == ' ' || input.LA(1) == '\t' || input.LA(1) == '\r')
                {
                    input.Consume();
                }
                if (input.LA(1) == ';')
                {
                    SkipComment();
                }
                Match('\n');
                Skip();
            }
            else if (char.IsLetter((char)c) || c == '_')
            {
                // Identifier characters are letters, digits and '_', but the first one may not be
                // a digit. Text here is the consumed range, because nothing has set it. Example:
                // "True" is looked up as "true" and becomes BOOL; "myVar" is not found and becomes
                // ID.
                while (char.IsLetterOrDigit((char)input.LA(1)) || input.LA(1) == '_')
                {
                    input.Consume();
                }
                int type;
                state.type = Keywords.TryGetValue(Text.ToLowerInvariant(), out type) ? type : PapyrusParser.ID;
            }
            else if (char.IsDigit((char)c))
            {
                Number();
            }
            else if (c == '"')
            {
                input.Consume();
                // A backslash consumes the next character too, so an escaped quote such as \" does
                // not end the string.
                while (input.LA(1) != '"')
                {
                    // A newline or the end of input before the closing quote makes Match('"')
                    // fail, so a string cannot span lines.
                    if (input.LA(1) == '\n' || input.LA(1) == CharStreamConstants.EndOfFile)
                    {
                        Match('"');
                    }
                    if (input.LA(1) == '\\')
                    {
                        input.Consume();
                    }
                    input.Consume();
                }
                // Consumes the closing quote, so the token text holds both quotes and the escapes
                // as written.
                input.Consume();
                state.type = PapyrusParser.STRING;
            }
            else if (c == '{')
            {
                DocString();
            }
            else
            {
                // The first operator whose full text matches the lookahead wins. This is why
                // two-character operators come first: for "<=" the check reaches "<=" before "<".
                foreach (KeyValuePair<string, int> op in Operators)
                {
                    if (LookingAt(op.Key))
                    {
                        Match(op.Key);
                        state.type = op.Value;
                        return;
                    }
                }
                // No operator matched. Recover steps past the bad character before the exception
                // goes up to the base class.
                MismatchedSetException mse = new MismatchedSetException(null, input);
                Recover(mse);
                throw mse;
            }
        }

        /// <summary>
        /// Only peeks. LA past the end of input returns EOF (-1), which equals no character, so a
        /// match that would run past the end is false.
        /// </summary>
        private bool LookingAt(string asText)
        {
            for (int i = 0; i < asText.Length; i++)
            {
                if (input.LA(i + 1) != asText[i])
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Entered at ';'. A ';' followed by '/' opens a block comment that ends at "/;". Anything
        /// else is a line comment, which stops before the '\n' so that the line still ends with an
        /// EOL.
        /// </summary>
        private void SkipComment()
        {
            input.Consume();
            if (input.LA(1) == '/')
            {
                // A block comment may span lines, and the newlines inside it produce no EOL
                // tokens.
                while (!LookingAt("/;"))
                {
                    // Reaching the end of input before "/;" makes Match fail and raises an
                    // unterminated-comment error.
                    if (input.LA(1) == CharStreamConstants.EndOfFile)
                    {
                        Match("/;");
                    }
                    input.Consume();
                }
                Match("/;");
            }
            else
            {
                while (input.LA(1) != '\n' && input.LA(1) != CharStreamConstants.EndOfFile)
                {
                    input.Consume();
                }
            }
            Skip();
        }

        /// <summary>Decimal or 0x hex INTEGER, or FLOAT with a fraction and optional exponent.</summary>
        private void Number()
        {
            // Worked cases: "0x1F" is INTEGER; "1.5" and "2e5" and "1.5e-3" are FLOAT. "1." stays
            // INTEGER "1" followed by a DOT, because a digit must follow the dot. "3e" stays
            // INTEGER "3" followed by the ID "e".
            state.type = PapyrusParser.INTEGER;
            if (input.LA(1) == '0' && (input.LA(2) == 'x' || input.LA(2) == 'X'))
            {
                input.Consume();
                input.Consume();
                while (Uri.IsHexDigit((char)input.LA(1)))
                {
                    input.Consume();
                }
                return;
            }
            ConsumeDigits();
            if (input.LA(1) == '.' && char.IsDigit((char)input.LA(2)))
            {
                state.type = PapyrusParser.FLOAT;
                input.Consume();
                ConsumeDigits();
            }
            if ((input.LA(1) == 'e' || input.LA(1) == 'E') && (char.IsDigit((char)input.LA(2)) || ((input.LA(2) == '-' || input.LA(2) == '+') && char.IsDigit((char)input.LA(3)))))
            {
                state.type = PapyrusParser.FLOAT;
                // Consumes the 'e', then the sign or first digit; ConsumeDigits takes the rest.
                input.Consume();
                input.Consume();
                ConsumeDigits();
            }
        }

        private void ConsumeDigits()
        {
            while (char.IsDigit((char)input.LA(1)))
            {
                input.Consume();
            }
        }

        private void DocString()
        {
            // Consumes the '{'. The first '}' ends the doc comment, so braces do not nest inside
            // it.
            input.Consume();
            StringBuilder text = new StringBuilder();
            while (input.LA(1) != '}')
            {
                // Input that ends before '}' makes Match('}') raise an error.
                if (input.LA(1) == CharStreamConstants.EndOfFile)
                {
                    Match('}');
                }
                text.Append((char)input.LA(1));
                input.Consume();
            }
            input.Consume();
            state.type = PapyrusParser.DOCSTRING;
            // Setting Text replaces the consumed range as the token text. The text is trimmed and
            // loses its '\r' characters. Backslashes are escaped before quotes, so the backslashes
            // added for quotes are not doubled. Newlines become the two characters \n. Example: "
            // a\r\nb " becomes "a\nb", in quotes, like a STRING literal.
            Text = "\"" + text.ToString().Trim().Replace("\r", "").Replace("\\", "\\\\").Replace("\"", "\\\"").Replace("\n", "\\n") + "\"";
        }
    }
}
