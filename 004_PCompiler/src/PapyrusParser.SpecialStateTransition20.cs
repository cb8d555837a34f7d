/*
 * Predicts which alternative of one grammar decision applies by walking the lookahead tokens
 * through a state machine whose moves also depend on whether the event or function on top of
 * eventFunc_stack is marked native. The decision's DFA object calls SpecialStateTransition20 with
 * a special-state index and the token stream. Each case reads the next token, briefly rewinds to
 * the decision's start to test the native flag, seeks back, and returns the next DFA state. Two
 * pieces of parser state are shared: eventFunc_stack must hold the current event or function, and
 * state.backtracking decides whether a dead end fails quietly or throws a NoViableAltException.
 */
#pragma warning disable 219, 168

using System;

using Antlr.Runtime;

namespace PCompiler
{
	using System;

	using Antlr.Runtime;


	public partial class PapyrusParser : Parser
	{
		/// <summary>
		/// Each case label is a special-state index, not a DFA state number; the value returned is
		/// the next DFA state number for the calling DFA's tables, or -1 while backtracking. Every
		/// guard is a token test joined with a predicate on bNative. The predicate comes in three
		/// forms: native only, non-native only, or "bNative || !bNative", which holds for either
		/// value. So the flag decides only for token sets whose guard is one-sided.
		/// </summary>
		int SpecialStateTransition20(DFA dfa, int s, IIntStream _input)
		{
			// The DFA hands over a generic IIntStream, but LA, Index and Rewind are used here as
			// token-stream operations.
			Antlr.Runtime.ITokenStream input = (Antlr.Runtime.ITokenStream)_input;
			// The incoming index is kept in _s for the error report at the end, because s is
			// reused as the result.
			int _s = s;
			// -1 means "no transition found"; any case that leaves s negative falls through to the
			// failure handling after the switch.
			s = -1;
			switch (_s)
			{
			case 0:
				// LA(1) is the type of the next token without consuming it; the value -1 stands
				// for end of input.
				int LA132_0 = input.LA(1);

				// The current position is saved so the seek below can return to it after the
				// rewind.
				int index132_0 = input.Index;
				// Rewind goes back to the mark taken when prediction began, so the predicates run
				// as if at the start of the decision.
				input.Rewind();
				s = -1;
				// Only EOL leads on from here, and its predicate holds whether or not the function
				// is native; any other token ends in failure.
				if ((LA132_0 == EOL) && (((eventFunc_stack.Peek().peventFunction.bNative) || (!(eventFunc_stack.Peek().peventFunction.bNative))))) { s = 1; }

				// Seek restores the lookahead position before returning, so the DFA continues from
				// the token it just inspected rather than from the rewound mark.
				input.Seek(index132_0);
				// A found transition returns at once; otherwise break leads to the failure path
				// below the switch.
				if (s >= 0) return s;
				break;

			case 1:
				int LA132_1 = input.LA(1);

				int index132_1 = input.Index;
				input.Rewind();
				s = -1;
				// End of input (-1) and the listed keywords (AUTO, CUSTOMEVENT, ENDSTATE, EVENT,
				// FUNCTION, GROUP, GUARD, IMPORT, STATE, STRUCT) continue only for a native
				// function. The non-native token set in the last branch continues only for a body
				// that is not native. ID, BASETYPE and EOL continue either way, and EOL returns 1
				// again, the same target as EOL from case 0. Example: native function, next tokens
				// EOL then FUNCTION, gives 1 from case 0, then 2 from here; with bNative false the
				// FUNCTION token matches nothing and prediction fails.
				if ((LA132_1 == -1 || LA132_1 == AUTO || LA132_1 == CUSTOMEVENT || LA132_1 == ENDSTATE || LA132_1 == EVENT || LA132_1 == FUNCTION || LA132_1 == GROUP || LA132_1 == GUARD || LA132_1 == IMPORT || LA132_1 == STATE || LA132_1 == STRUCT) && ((eventFunc_stack.Peek().peventFunction.bNative))) { s = 2; }

				else if ((LA132_1 == ID) && (((eventFunc_stack.Peek().peventFunction.bNative) || (!(eventFunc_stack.Peek().peventFunction.bNative))))) { s = 3; }

				else if ((LA132_1 == BASETYPE) && (((eventFunc_stack.Peek().peventFunction.bNative) || (!(eventFunc_stack.Peek().peventFunction.bNative))))) { s = 4; }

				else if ((LA132_1 == EOL) && (((eventFunc_stack.Peek().peventFunction.bNative) || (!(eventFunc_stack.Peek().peventFunction.bNative))))) { s = 1; }

				else if ((LA132_1 == BOOL || LA132_1 == ENDEVENT || LA132_1 == FLOAT || LA132_1 == IF || LA132_1 == INTEGER || (LA132_1 >= LENGTH && LA132_1 <= LPAREN) || LA132_1 == MINUS || LA132_1 == NEW || (LA132_1 >= NONE && LA132_1 <= NOT) || LA132_1 == RETURN || LA132_1 == STRING || LA132_1 == TRYLOCKGUARD || LA132_1 == WHILE) && ((!(eventFunc_stack.Peek().peventFunction.bNative)))) { s = 5; }

				// Restored before the early return as well, because the return sits after this
				// line.
				input.Seek(index132_1);
				if (s >= 0) return s;
				break;

			case 2:
				int LA132_2 = input.LA(1);

				int index132_2 = input.Index;
				input.Rewind();
				s = -1;
				// The range tests (DIVEQUALS..DIVIDE, EOL..EQUALS, GT..GTE, LPAREN..MULTEQUALS,
				// PLUS..PLUSEQUALS) cover every token type numbered between their ends.
				// Renumbering the token constants would change which types they admit. This
				// operator set leads to 5 only when not native. LBRACKET, COLON and ID go on
				// either way, and FUNCTION or PROPERTY returns 2 only when native.
				if ((LA132_2 == AND || LA132_2 == AS || (LA132_2 >= DIVEQUALS && LA132_2 <= DIVIDE) || LA132_2 == DOT || (LA132_2 >= EOL && LA132_2 <= EQUALS) || (LA132_2 >= GT && LA132_2 <= GTE) || LA132_2 == IS || (LA132_2 >= LPAREN && LA132_2 <= MULTEQUALS) || LA132_2 == NE || LA132_2 == OR || (LA132_2 >= PLUS && LA132_2 <= PLUSEQUALS)) && ((!(eventFunc_stack.Peek().peventFunction.bNative)))) { s = 5; }

				else if ((LA132_2 == LBRACKET) && (((!(eventFunc_stack.Peek().peventFunction.bNative)) || (eventFunc_stack.Peek().peventFunction.bNative)))) { s = 6; }

				else if ((LA132_2 == COLON) && (((eventFunc_stack.Peek().peventFunction.bNative) || (!(eventFunc_stack.Peek().peventFunction.bNative))))) { s = 7; }

				else if ((LA132_2 == ID) && (((eventFunc_stack.Peek().peventFunction.bNative) || (!(eventFunc_stack.Peek().peventFunction.bNative))))) { s = 8; }

				else if ((LA132_2 == FUNCTION || LA132_2 == PROPERTY) && ((eventFunc_stack.Peek().peventFunction.bNative))) { s = 2; }

				// Same restore-then-return pattern as every other case.
				input.Seek(index132_2);
				if (s >= 0) return s;
				break;

			case 3:
				int LA132_3 = input.LA(1);

				int index132_3 = input.Index;
				input.Rewind();
				s = -1;
				// LBRACKET returns 9 and ID returns 8 for either flag value. FUNCTION or PROPERTY
				// returns 2 only in a native function.
				if ((LA132_3 == LBRACKET) && (((eventFunc_stack.Peek().peventFunction.bNative) || (!(eventFunc_stack.Peek().peventFunction.bNative))))) { s = 9; }

				else if ((LA132_3 == ID) && (((eventFunc_stack.Peek().peventFunction.bNative) || (!(eventFunc_stack.Peek().peventFunction.bNative))))) { s = 8; }

				else if ((LA132_3 == FUNCTION || LA132_3 == PROPERTY) && ((eventFunc_stack.Peek().peventFunction.bNative))) { s = 2; }

				// Without this seek, the stream would be left at the decision's start and the DFA
				// would read the same tokens again.
				input.Seek(index132_3);
				if (s >= 0) return s;
				break;

			case 4:
				int LA132_4 = input.LA(1);

				int index132_4 = input.Index;
				input.Rewind();
				s = -1;
				// RBRACKET returns the integer value of the ARRAYGET constant as a state number.
				// The listed tokens, including the NONE..NOT range and STRING, return 5 only when
				// not native.
				if ((LA132_4 == RBRACKET) && (((eventFunc_stack.Peek().peventFunction.bNative) || (!(eventFunc_stack.Peek().peventFunction.bNative))))) { s = ARRAYGET; }

				else if ((LA132_4 == BOOL || LA132_4 == FLOAT || LA132_4 == ID || LA132_4 == INTEGER || LA132_4 == LENGTH || LA132_4 == LPAREN || LA132_4 == MINUS || LA132_4 == NEW || (LA132_4 >= NONE && LA132_4 <= NOT) || LA132_4 == STRING) && ((!(eventFunc_stack.Peek().peventFunction.bNative)))) { s = 5; }

				// Restores the lookahead position before returning.
				input.Seek(index132_4);
				if (s >= 0) return s;
				break;

			case 5:
				int LA132_5 = input.LA(1);

				int index132_5 = input.Index;
				input.Rewind();
				s = -1;
				// Only ID leads on, returning the value of ARRAYGETALLMATCHINGSTRUCTS as the state
				// number; anything else fails.
				if ((LA132_5 == ID) && (((eventFunc_stack.Peek().peventFunction.bNative) || (!(eventFunc_stack.Peek().peventFunction.bNative))))) { s = ARRAYGETALLMATCHINGSTRUCTS; }

				input.Seek(index132_5);
				if (s >= 0) return s;
				break;

			case 6:
				int LA132_6 = input.LA(1);

				int index132_6 = input.Index;
				input.Rewind();
				s = -1;
				// EQUALS returns the ARRAYINSERT value and EOL the ARRAYREMOVE value whatever the
				// flag. The listed group (including PROTECTED..PROTECTSFUNCTIONLOGIC,
				// REQUIRESGUARD and SELFONLY) returns 2 only when native.
				if ((LA132_6 == EQUALS) && (((eventFunc_stack.Peek().peventFunction.bNative) || (!(eventFunc_stack.Peek().peventFunction.bNative))))) { s = ARRAYINSERT; }

				else if ((LA132_6 == AUTO || LA132_6 == AUTOREADONLY || LA132_6 == BETAONLY || LA132_6 == CONST || LA132_6 == DEBUGONLY || LA132_6 == GLOBAL || LA132_6 == ID || LA132_6 == INTERNAL || LA132_6 == NATIVE || LA132_6 == PRIVATE || (LA132_6 >= PROTECTED && LA132_6 <= PROTECTSFUNCTIONLOGIC) || LA132_6 == REQUIRESGUARD || LA132_6 == SELFONLY) && ((eventFunc_stack.Peek().peventFunction.bNative))) { s = 2; }

				else if ((LA132_6 == EOL) && (((eventFunc_stack.Peek().peventFunction.bNative) || (!(eventFunc_stack.Peek().peventFunction.bNative))))) { s = ARRAYREMOVE; }

				// Restores the lookahead position before returning.
				input.Seek(index132_6);
				if (s >= 0) return s;
				break;

			case 7:
				int LA132_7 = input.LA(1);

				int index132_7 = input.Index;
				input.Rewind();
				s = -1;
				// Only RBRACKET continues here, returning the ARRAYREMOVELAST value as the state
				// number.
				if ((LA132_7 == RBRACKET) && (((eventFunc_stack.Peek().peventFunction.bNative) || (!(eventFunc_stack.Peek().peventFunction.bNative))))) { s = ARRAYREMOVELAST; }

				input.Seek(index132_7);
				if (s >= 0) return s;
				break;

			case 8:
				int LA132_8 = input.LA(1);

				int index132_8 = input.Index;
				input.Rewind();
				s = -1;
				// A further ID returns 8, the same target reached on ID from cases 2, 3 and 9.
				// FUNCTION or PROPERTY returns 2 only when native.
				if ((LA132_8 == ID) && (((eventFunc_stack.Peek().peventFunction.bNative) || (!(eventFunc_stack.Peek().peventFunction.bNative))))) { s = 8; }

				else if ((LA132_8 == FUNCTION || LA132_8 == PROPERTY) && ((eventFunc_stack.Peek().peventFunction.bNative))) { s = 2; }

				// Restores the lookahead position before returning.
				input.Seek(index132_8);
				if (s >= 0) return s;
				break;

			case 9:
				int LA132_9 = input.LA(1);

				int index132_9 = input.Index;
				input.Rewind();
				s = -1;
				// COLON returns 7, as from case 2; LBRACKET returns the ARRAYRFIND value. The
				// operator set, with ranges EOL..EQ, GT..GTE and LT..MINUS, returns 5 only when
				// not native.
				if ((LA132_9 == ID) && (((eventFunc_stack.Peek().peventFunction.bNative) || (!(eventFunc_stack.Peek().peventFunction.bNative))))) { s = 8; }

				else if ((LA132_9 == COLON) && (((eventFunc_stack.Peek().peventFunction.bNative) || (!(eventFunc_stack.Peek().peventFunction.bNative))))) { s = 7; }

				else if ((LA132_9 == LBRACKET) && (((eventFunc_stack.Peek().peventFunction.bNative) || (!(eventFunc_stack.Peek().peventFunction.bNative))))) { s = ARRAYRFIND; }

				else if ((LA132_9 == FUNCTION || LA132_9 == PROPERTY) && ((eventFunc_stack.Peek().peventFunction.bNative))) { s = 2; }

				else if ((LA132_9 == AND || LA132_9 == AS || LA132_9 == DIVIDE || LA132_9 == DOT || (LA132_9 >= EOL && LA132_9 <= EQ) || (LA132_9 >= GT && LA132_9 <= GTE) || LA132_9 == IS || (LA132_9 >= LT && LA132_9 <= MINUS) || LA132_9 == MOD || LA132_9 == MULT || LA132_9 == NE || LA132_9 == OR || LA132_9 == PLUS) && ((!(eventFunc_stack.Peek().peventFunction.bNative)))) { s = 5; }

				// Restores the lookahead position before returning.
				input.Seek(index132_9);
				if (s >= 0) return s;
				break;

			case 10:
				int LA132_10 = input.LA(1);

				int index132_10 = input.Index;
				input.Rewind();
				s = -1;
				// Each literal-like token gets its own target: MINUS, INTEGER, FLOAT, STRING, BOOL
				// and NONE return the values of ARRAYRFINDSTRUCT, ARRAYSET, AS, AUTO, AUTOPROP and
				// AUTOREADONLY. The final branch sends NOT and the listed token types to 5 only
				// when not native.
				if ((LA132_10 == MINUS) && (((eventFunc_stack.Peek().peventFunction.bNative) || (!(eventFunc_stack.Peek().peventFunction.bNative))))) { s = ARRAYRFINDSTRUCT; }

				else if ((LA132_10 == INTEGER) && (((eventFunc_stack.Peek().peventFunction.bNative) || (!(eventFunc_stack.Peek().peventFunction.bNative))))) { s = ARRAYSET; }

				else if ((LA132_10 == FLOAT) && (((eventFunc_stack.Peek().peventFunction.bNative) || (!(eventFunc_stack.Peek().peventFunction.bNative))))) { s = AS; }

				else if ((LA132_10 == STRING) && (((eventFunc_stack.Peek().peventFunction.bNative) || (!(eventFunc_stack.Peek().peventFunction.bNative))))) { s = AUTO; }

				else if ((LA132_10 == BOOL) && (((eventFunc_stack.Peek().peventFunction.bNative) || (!(eventFunc_stack.Peek().peventFunction.bNative))))) { s = AUTOPROP; }

				else if ((LA132_10 == NONE) && (((eventFunc_stack.Peek().peventFunction.bNative) || (!(eventFunc_stack.Peek().peventFunction.bNative))))) { s = AUTOREADONLY; }

				else if ((LA132_10 == ID || LA132_10 == LENGTH || LA132_10 == LPAREN || LA132_10 == NEW || LA132_10 == NOT) && ((!(eventFunc_stack.Peek().peventFunction.bNative)))) { s = 5; }

				// Restores the lookahead position before returning.
				input.Seek(index132_10);
				if (s >= 0) return s;
				break;

			case 11:
				int LA132_11 = input.LA(1);

				int index132_11 = input.Index;
				input.Rewind();
				s = -1;
				// The token sets match case 1, except that DOCSTRING stands where ENDSTATE was in
				// the native-only set. ID, BASETYPE and EOL return the BASETYPE, BETAONLY and
				// ARRAYREMOVE values instead of 3, 4 and 1.
				if ((LA132_11 == -1 || LA132_11 == AUTO || LA132_11 == CUSTOMEVENT || LA132_11 == DOCSTRING || LA132_11 == EVENT || LA132_11 == FUNCTION || LA132_11 == GROUP || LA132_11 == GUARD || LA132_11 == IMPORT || LA132_11 == STATE || LA132_11 == STRUCT) && ((eventFunc_stack.Peek().peventFunction.bNative))) { s = 2; }

				else if ((LA132_11 == ID) && (((eventFunc_stack.Peek().peventFunction.bNative) || (!(eventFunc_stack.Peek().peventFunction.bNative))))) { s = BASETYPE; }

				else if ((LA132_11 == BASETYPE) && (((eventFunc_stack.Peek().peventFunction.bNative) || (!(eventFunc_stack.Peek().peventFunction.bNative))))) { s = BETAONLY; }

				else if ((LA132_11 == EOL) && (((eventFunc_stack.Peek().peventFunction.bNative) || (!(eventFunc_stack.Peek().peventFunction.bNative))))) { s = ARRAYREMOVE; }

				else if ((LA132_11 == BOOL || LA132_11 == ENDEVENT || LA132_11 == FLOAT || LA132_11 == IF || LA132_11 == INTEGER || (LA132_11 >= LENGTH && LA132_11 <= LPAREN) || LA132_11 == MINUS || LA132_11 == NEW || (LA132_11 >= NONE && LA132_11 <= NOT) || LA132_11 == RETURN || LA132_11 == STRING || LA132_11 == TRYLOCKGUARD || LA132_11 == WHILE) && ((!(eventFunc_stack.Peek().peventFunction.bNative)))) { s = 5; }

				// Restores the lookahead position before returning.
				input.Seek(index132_11);
				if (s >= 0) return s;
				break;

			case 12:
				int LA132_12 = input.LA(1);

				int index132_12 = input.Index;
				input.Rewind();
				s = -1;
				// Same two transitions as case 8: ID returns 8 for either flag value, and FUNCTION
				// or PROPERTY returns 2 only when native.
				if ((LA132_12 == ID) && (((eventFunc_stack.Peek().peventFunction.bNative) || (!(eventFunc_stack.Peek().peventFunction.bNative))))) { s = 8; }

				else if ((LA132_12 == FUNCTION || LA132_12 == PROPERTY) && ((eventFunc_stack.Peek().peventFunction.bNative))) { s = 2; }

				input.Seek(index132_12);
				if (s >= 0) return s;
				break;

			case 13:
				int LA132_13 = input.LA(1);

				int index132_13 = input.Index;
				input.Rewind();
				s = -1;
				// Same transitions as case 4: RBRACKET returns the ARRAYGET value, and the listed
				// set returns 5 only when not native.
				if ((LA132_13 == RBRACKET) && (((eventFunc_stack.Peek().peventFunction.bNative) || (!(eventFunc_stack.Peek().peventFunction.bNative))))) { s = ARRAYGET; }

				else if ((LA132_13 == BOOL || LA132_13 == FLOAT || LA132_13 == ID || LA132_13 == INTEGER || LA132_13 == LENGTH || LA132_13 == LPAREN || LA132_13 == MINUS || LA132_13 == NEW || (LA132_13 >= NONE && LA132_13 <= NOT) || LA132_13 == STRING) && ((!(eventFunc_stack.Peek().peventFunction.bNative)))) { s = 5; }

				input.Seek(index132_13);
				if (s >= 0) return s;
				break;

			case 14:
				int LA132_14 = input.LA(1);

				int index132_14 = input.Index;
				input.Rewind();
				s = -1;
				// INTEGER returns the BLOCK value and FLOAT the BOOL value for either flag. The
				// remaining listed tokens, including STRING, return 5 only when not native.
				if ((LA132_14 == INTEGER) && (((eventFunc_stack.Peek().peventFunction.bNative) || (!(eventFunc_stack.Peek().peventFunction.bNative))))) { s = BLOCK; }

				else if ((LA132_14 == FLOAT) && (((eventFunc_stack.Peek().peventFunction.bNative) || (!(eventFunc_stack.Peek().peventFunction.bNative))))) { s = BOOL; }

				else if ((LA132_14 == BOOL || LA132_14 == ID || LA132_14 == LENGTH || LA132_14 == LPAREN || LA132_14 == NEW || LA132_14 == NONE || LA132_14 == STRING) && ((!(eventFunc_stack.Peek().peventFunction.bNative)))) { s = 5; }

				// Restores the lookahead position before returning.
				input.Seek(index132_14);
				if (s >= 0) return s;
				break;

			case 15:
				int LA132_15 = input.LA(1);

				int index132_15 = input.Index;
				input.Rewind();
				s = -1;
				// Cases 15 to 19, 22 and 23 use these same four branches. CONST returns the CALL
				// value and EOL the ARRAYREMOVE value either way. The native-only group returns 2,
				// and the operator group returns 5 only when not native. Unlike cases 6 and 24,
				// the native-only group here leaves out CONST.
				if ((LA132_15 == AUTO || LA132_15 == AUTOREADONLY || LA132_15 == BETAONLY || LA132_15 == DEBUGONLY || LA132_15 == GLOBAL || LA132_15 == ID || LA132_15 == INTERNAL || LA132_15 == NATIVE || LA132_15 == PRIVATE || (LA132_15 >= PROTECTED && LA132_15 <= PROTECTSFUNCTIONLOGIC) || LA132_15 == REQUIRESGUARD || LA132_15 == SELFONLY) && ((eventFunc_stack.Peek().peventFunction.bNative))) { s = 2; }

				else if ((LA132_15 == CONST) && (((eventFunc_stack.Peek().peventFunction.bNative) || (!(eventFunc_stack.Peek().peventFunction.bNative))))) { s = CALL; }

				else if ((LA132_15 == EOL) && (((eventFunc_stack.Peek().peventFunction.bNative) || (!(eventFunc_stack.Peek().peventFunction.bNative))))) { s = ARRAYREMOVE; }

				else if ((LA132_15 == AND || LA132_15 == AS || LA132_15 == DIVIDE || LA132_15 == EQ || (LA132_15 >= GT && LA132_15 <= GTE) || LA132_15 == IS || (LA132_15 >= LT && LA132_15 <= MINUS) || LA132_15 == MOD || LA132_15 == MULT || LA132_15 == NE || LA132_15 == OR || LA132_15 == PLUS) && ((!(eventFunc_stack.Peek().peventFunction.bNative)))) { s = 5; }

				// Restores the lookahead position before returning.
				input.Seek(index132_15);
				if (s >= 0) return s;
				break;

			case 16:
				int LA132_16 = input.LA(1);

				int index132_16 = input.Index;
				input.Rewind();
				s = -1;
				// Identical branches to case 15, so any change to that token grouping has to be
				// repeated in each of these cases.
				if ((LA132_16 == AUTO || LA132_16 == AUTOREADONLY || LA132_16 == BETAONLY || LA132_16 == DEBUGONLY || LA132_16 == GLOBAL || LA132_16 == ID || LA132_16 == INTERNAL || LA132_16 == NATIVE || LA132_16 == PRIVATE || (LA132_16 >= PROTECTED && LA132_16 <= PROTECTSFUNCTIONLOGIC) || LA132_16 == REQUIRESGUARD || LA132_16 == SELFONLY) && ((eventFunc_stack.Peek().peventFunction.bNative))) { s = 2; }

				else if ((LA132_16 == CONST) && (((eventFunc_stack.Peek().peventFunction.bNative) || (!(eventFunc_stack.Peek().peventFunction.bNative))))) { s = CALL; }

				else if ((LA132_16 == EOL) && (((eventFunc_stack.Peek().peventFunction.bNative) || (!(eventFunc_stack.Peek().peventFunction.bNative))))) { s = ARRAYREMOVE; }

				else if ((LA132_16 == AND || LA132_16 == AS || LA132_16 == DIVIDE || LA132_16 == EQ || (LA132_16 >= GT && LA132_16 <= GTE) || LA132_16 == IS || (LA132_16 >= LT && LA132_16 <= MINUS) || LA132_16 == MOD || LA132_16 == MULT || LA132_16 == NE || LA132_16 == OR || LA132_16 == PLUS) && ((!(eventFunc_stack.Peek().peventFunction.bNative)))) { s = 5; }

				// Restores the lookahead position before returning.
				input.Seek(index132_16);
				if (s >= 0) return s;
				break;

			case 17:
				int LA132_17 = input.LA(1);

				int index132_17 = input.Index;
				input.Rewind();
				s = -1;
				// Identical branches to case 15.
				if ((LA132_17 == AUTO || LA132_17 == AUTOREADONLY || LA132_17 == BETAONLY || LA132_17 == DEBUGONLY || LA132_17 == GLOBAL || LA132_17 == ID || LA132_17 == INTERNAL || LA132_17 == NATIVE || LA132_17 == PRIVATE || (LA132_17 >= PROTECTED && LA132_17 <= PROTECTSFUNCTIONLOGIC) || LA132_17 == REQUIRESGUARD || LA132_17 == SELFONLY) && ((eventFunc_stack.Peek().peventFunction.bNative))) { s = 2; }

				else if ((LA132_17 == CONST) && (((eventFunc_stack.Peek().peventFunction.bNative) || (!(eventFunc_stack.Peek().peventFunction.bNative))))) { s = CALL; }

				else if ((LA132_17 == EOL) && (((eventFunc_stack.Peek().peventFunction.bNative) || (!(eventFunc_stack.Peek().peventFunction.bNative))))) { s = ARRAYREMOVE; }

				else if ((LA132_17 == AND || LA132_17 == AS || LA132_17 == DIVIDE || LA132_17 == EQ || (LA132_17 >= GT && LA132_17 <= GTE) || LA132_17 == IS || (LA132_17 >= LT && LA132_17 <= MINUS) || LA132_17 == MOD || LA132_17 == MULT || LA132_17 == NE || LA132_17 == OR || LA132_17 == PLUS) && ((!(eventFunc_stack.Peek().peventFunction.bNative)))) { s = 5; }

				input.Seek(index132_17);
				if (s >= 0) return s;
				break;

			case 18:
				int LA132_18 = input.LA(1);

				int index132_18 = input.Index;
				input.Rewind();
				s = -1;
				// Identical branches to case 15.
				if ((LA132_18 == AUTO || LA132_18 == AUTOREADONLY || LA132_18 == BETAONLY || LA132_18 == DEBUGONLY || LA132_18 == GLOBAL || LA132_18 == ID || LA132_18 == INTERNAL || LA132_18 == NATIVE || LA132_18 == PRIVATE || (LA132_18 >= PROTECTED && LA132_18 <= PROTECTSFUNCTIONLOGIC) || LA132_18 == REQUIRESGUARD || LA132_18 == SELFONLY) && ((eventFunc_stack.Peek().peventFunction.bNative))) { s = 2; }

				else if ((LA132_18 == CONST) && (((eventFunc_stack.Peek().peventFunction.bNative) || (!(eventFunc_stack.Peek().peventFunction.bNative))))) { s = CALL; }

				else if ((LA132_18 == EOL) && (((eventFunc_stack.Peek().peventFunction.bNative) || (!(eventFunc_stack.Peek().peventFunction.bNative))))) { s = ARRAYREMOVE; }

				else if ((LA132_18 == AND || LA132_18 == AS || LA132_18 == DIVIDE || LA132_18 == EQ || (LA132_18 >= GT && LA132_18 <= GTE) || LA132_18 == IS || (LA132_18 >= LT && LA132_18 <= MINUS) || LA132_18 == MOD || LA132_18 == MULT || LA132_18 == NE || LA132_18 == OR || LA132_18 == PLUS) && ((!(eventFunc_stack.Peek().peventFunction.bNative)))) { s = 5; }

				input.Seek(index132_18);
				if (s >= 0) return s;
				break;

			case 19:
				int LA132_19 = input.LA(1);

				int index132_19 = input.Index;
				input.Rewind();
				s = -1;
				// Identical branches to case 15.
				if ((LA132_19 == AUTO || LA132_19 == AUTOREADONLY || LA132_19 == BETAONLY || LA132_19 == DEBUGONLY || LA132_19 == GLOBAL || LA132_19 == ID || LA132_19 == INTERNAL || LA132_19 == NATIVE || LA132_19 == PRIVATE || (LA132_19 >= PROTECTED && LA132_19 <= PROTECTSFUNCTIONLOGIC) || LA132_19 == REQUIRESGUARD || LA132_19 == SELFONLY) && ((eventFunc_stack.Peek().peventFunction.bNative))) { s = 2; }

				else if ((LA132_19 == CONST) && (((eventFunc_stack.Peek().peventFunction.bNative) || (!(eventFunc_stack.Peek().peventFunction.bNative))))) { s = CALL; }

				else if ((LA132_19 == EOL) && (((eventFunc_stack.Peek().peventFunction.bNative) || (!(eventFunc_stack.Peek().peventFunction.bNative))))) { s = ARRAYREMOVE; }

				else if ((LA132_19 == AND || LA132_19 == AS || LA132_19 == DIVIDE || LA132_19 == EQ || (LA132_19 >= GT && LA132_19 <= GTE) || LA132_19 == IS || (LA132_19 >= LT && LA132_19 <= MINUS) || LA132_19 == MOD || LA132_19 == MULT || LA132_19 == NE || LA132_19 == OR || LA132_19 == PLUS) && ((!(eventFunc_stack.Peek().peventFunction.bNative)))) { s = 5; }

				input.Seek(index132_19);
				if (s >= 0) return s;
				break;

			case 20:
				int LA132_20 = input.LA(1);

				int index132_20 = input.Index;
				input.Rewind();
				s = -1;
				// Same shape as case 2, except that LBRACKET returns the CALLGLOBAL value and
				// COLON returns the CALLPARAMS value instead of 6 and 7.
				if ((LA132_20 == AND || LA132_20 == AS || (LA132_20 >= DIVEQUALS && LA132_20 <= DIVIDE) || LA132_20 == DOT || (LA132_20 >= EOL && LA132_20 <= EQUALS) || (LA132_20 >= GT && LA132_20 <= GTE) || LA132_20 == IS || (LA132_20 >= LPAREN && LA132_20 <= MULTEQUALS) || LA132_20 == NE || LA132_20 == OR || (LA132_20 >= PLUS && LA132_20 <= PLUSEQUALS)) && ((!(eventFunc_stack.Peek().peventFunction.bNative)))) { s = 5; }

				else if ((LA132_20 == LBRACKET) && (((!(eventFunc_stack.Peek().peventFunction.bNative)) || (eventFunc_stack.Peek().peventFunction.bNative)))) { s = CALLGLOBAL; }

				else if ((LA132_20 == COLON) && (((eventFunc_stack.Peek().peventFunction.bNative) || (!(eventFunc_stack.Peek().peventFunction.bNative))))) { s = CALLPARAMS; }

				else if ((LA132_20 == ID) && (((eventFunc_stack.Peek().peventFunction.bNative) || (!(eventFunc_stack.Peek().peventFunction.bNative))))) { s = 8; }

				else if ((LA132_20 == FUNCTION || LA132_20 == PROPERTY) && ((eventFunc_stack.Peek().peventFunction.bNative))) { s = 2; }

				// Restores the lookahead position before returning.
				input.Seek(index132_20);
				if (s >= 0) return s;
				break;

			case 21:
				int LA132_21 = input.LA(1);

				int index132_21 = input.Index;
				input.Rewind();
				s = -1;
				// Same shape as case 3, except that LBRACKET returns the CALLPARENT value instead
				// of 9.
				if ((LA132_21 == LBRACKET) && (((eventFunc_stack.Peek().peventFunction.bNative) || (!(eventFunc_stack.Peek().peventFunction.bNative))))) { s = CALLPARENT; }

				else if ((LA132_21 == ID) && (((eventFunc_stack.Peek().peventFunction.bNative) || (!(eventFunc_stack.Peek().peventFunction.bNative))))) { s = 8; }

				else if ((LA132_21 == FUNCTION || LA132_21 == PROPERTY) && ((eventFunc_stack.Peek().peventFunction.bNative))) { s = 2; }

				input.Seek(index132_21);
				if (s >= 0) return s;
				break;

			case 22:
				int LA132_22 = input.LA(1);

				int index132_22 = input.Index;
				input.Rewind();
				s = -1;
				// Identical branches to case 15.
				if ((LA132_22 == AUTO || LA132_22 == AUTOREADONLY || LA132_22 == BETAONLY || LA132_22 == DEBUGONLY || LA132_22 == GLOBAL || LA132_22 == ID || LA132_22 == INTERNAL || LA132_22 == NATIVE || LA132_22 == PRIVATE || (LA132_22 >= PROTECTED && LA132_22 <= PROTECTSFUNCTIONLOGIC) || LA132_22 == REQUIRESGUARD || LA132_22 == SELFONLY) && ((eventFunc_stack.Peek().peventFunction.bNative))) { s = 2; }

				else if ((LA132_22 == CONST) && (((eventFunc_stack.Peek().peventFunction.bNative) || (!(eventFunc_stack.Peek().peventFunction.bNative))))) { s = CALL; }

				else if ((LA132_22 == EOL) && (((eventFunc_stack.Peek().peventFunction.bNative) || (!(eventFunc_stack.Peek().peventFunction.bNative))))) { s = ARRAYREMOVE; }

				else if ((LA132_22 == AND || LA132_22 == AS || LA132_22 == DIVIDE || LA132_22 == EQ || (LA132_22 >= GT && LA132_22 <= GTE) || LA132_22 == IS || (LA132_22 >= LT && LA132_22 <= MINUS) || LA132_22 == MOD || LA132_22 == MULT || LA132_22 == NE || LA132_22 == OR || LA132_22 == PLUS) && ((!(eventFunc_stack.Peek().peventFunction.bNative)))) { s = 5; }

				input.Seek(index132_22);
				if (s >= 0) return s;
				break;

			case 23:
				int LA132_23 = input.LA(1);

				int index132_23 = input.Index;
				input.Rewind();
				s = -1;
				// Identical branches to case 15.
				if ((LA132_23 == AUTO || LA132_23 == AUTOREADONLY || LA132_23 == BETAONLY || LA132_23 == DEBUGONLY || LA132_23 == GLOBAL || LA132_23 == ID || LA132_23 == INTERNAL || LA132_23 == NATIVE || LA132_23 == PRIVATE || (LA132_23 >= PROTECTED && LA132_23 <= PROTECTSFUNCTIONLOGIC) || LA132_23 == REQUIRESGUARD || LA132_23 == SELFONLY) && ((eventFunc_stack.Peek().peventFunction.bNative))) { s = 2; }

				else if ((LA132_23 == CONST) && (((eventFunc_stack.Peek().peventFunction.bNative) || (!(eventFunc_stack.Peek().peventFunction.bNative))))) { s = CALL; }

				else if ((LA132_23 == EOL) && (((eventFunc_stack.Peek().peventFunction.bNative) || (!(eventFunc_stack.Peek().peventFunction.bNative))))) { s = ARRAYREMOVE; }

				else if ((LA132_23 == AND || LA132_23 == AS || LA132_23 == DIVIDE || LA132_23 == EQ || (LA132_23 >= GT && LA132_23 <= GTE) || LA132_23 == IS || (LA132_23 >= LT && LA132_23 <= MINUS) || LA132_23 == MOD || LA132_23 == MULT || LA132_23 == NE || LA132_23 == OR || LA132_23 == PLUS) && ((!(eventFunc_stack.Peek().peventFunction.bNative)))) { s = 5; }

				input.Seek(index132_23);
				if (s >= 0) return s;
				break;

			case 24:
				int LA132_24 = input.LA(1);

				int index132_24 = input.Index;
				input.Rewind();
				s = -1;
				// EOL is tested first and returns the ARRAYREMOVE value. The native-only group
				// matches case 6, including CONST.
				if ((LA132_24 == EOL) && (((eventFunc_stack.Peek().peventFunction.bNative) || (!(eventFunc_stack.Peek().peventFunction.bNative))))) { s = ARRAYREMOVE; }

				else if ((LA132_24 == AUTO || LA132_24 == AUTOREADONLY || LA132_24 == BETAONLY || LA132_24 == CONST || LA132_24 == DEBUGONLY || LA132_24 == GLOBAL || LA132_24 == ID || LA132_24 == INTERNAL || LA132_24 == NATIVE || LA132_24 == PRIVATE || (LA132_24 >= PROTECTED && LA132_24 <= PROTECTSFUNCTIONLOGIC) || LA132_24 == REQUIRESGUARD || LA132_24 == SELFONLY) && ((eventFunc_stack.Peek().peventFunction.bNative))) { s = 2; }

				input.Seek(index132_24);
				if (s >= 0) return s;
				break;

			case 25:
				int LA132_25 = input.LA(1);

				int index132_25 = input.Index;
				input.Rewind();
				s = -1;
				// Same shape as cases 4 and 13, but RBRACKET returns the COLON value.
				if ((LA132_25 == RBRACKET) && (((eventFunc_stack.Peek().peventFunction.bNative) || (!(eventFunc_stack.Peek().peventFunction.bNative))))) { s = COLON; }

				else if ((LA132_25 == BOOL || LA132_25 == FLOAT || LA132_25 == ID || LA132_25 == INTEGER || LA132_25 == LENGTH || LA132_25 == LPAREN || LA132_25 == MINUS || LA132_25 == NEW || (LA132_25 >= NONE && LA132_25 <= NOT) || LA132_25 == STRING) && ((!(eventFunc_stack.Peek().peventFunction.bNative)))) { s = 5; }

				input.Seek(index132_25);
				if (s >= 0) return s;
				break;

			case 26:
				int LA132_26 = input.LA(1);

				int index132_26 = input.Index;
				input.Rewind();
				s = -1;
				// Only ID leads on, returning the COMMA value as the state number.
				if ((LA132_26 == ID) && (((eventFunc_stack.Peek().peventFunction.bNative) || (!(eventFunc_stack.Peek().peventFunction.bNative))))) { s = COMMA; }

				input.Seek(index132_26);
				if (s >= 0) return s;
				break;

			case 27:
				int LA132_27 = input.LA(1);

				int index132_27 = input.Index;
				input.Rewind();
				s = -1;
				// Only RBRACKET leads on, returning the COMMENT value as the state number.
				if ((LA132_27 == RBRACKET) && (((eventFunc_stack.Peek().peventFunction.bNative) || (!(eventFunc_stack.Peek().peventFunction.bNative))))) { s = COMMENT; }

				input.Seek(index132_27);
				if (s >= 0) return s;
				break;

			case 28:
				int LA132_28 = input.LA(1);

				int index132_28 = input.Index;
				input.Rewind();
				s = -1;
				// Same transitions as cases 8 and 12.
				if ((LA132_28 == ID) && (((eventFunc_stack.Peek().peventFunction.bNative) || (!(eventFunc_stack.Peek().peventFunction.bNative))))) { s = 8; }

				else if ((LA132_28 == FUNCTION || LA132_28 == PROPERTY) && ((eventFunc_stack.Peek().peventFunction.bNative))) { s = 2; }

				input.Seek(index132_28);
				if (s >= 0) return s;
				break;

			case 29:
				int LA132_29 = input.LA(1);

				int index132_29 = input.Index;
				input.Rewind();
				s = -1;
				// Same shape as case 9, except that COLON returns the CALLPARAMS value and
				// LBRACKET returns the CONST value.
				if ((LA132_29 == ID) && (((eventFunc_stack.Peek().peventFunction.bNative) || (!(eventFunc_stack.Peek().peventFunction.bNative))))) { s = 8; }

				else if ((LA132_29 == COLON) && (((eventFunc_stack.Peek().peventFunction.bNative) || (!(eventFunc_stack.Peek().peventFunction.bNative))))) { s = CALLPARAMS; }

				else if ((LA132_29 == LBRACKET) && (((eventFunc_stack.Peek().peventFunction.bNative) || (!(eventFunc_stack.Peek().peventFunction.bNative))))) { s = CONST; }

				else if ((LA132_29 == FUNCTION || LA132_29 == PROPERTY) && ((eventFunc_stack.Peek().peventFunction.bNative))) { s = 2; }

				else if ((LA132_29 == AND || LA132_29 == AS || LA132_29 == DIVIDE || LA132_29 == DOT || (LA132_29 >= EOL && LA132_29 <= EQ) || (LA132_29 >= GT && LA132_29 <= GTE) || LA132_29 == IS || (LA132_29 >= LT && LA132_29 <= MINUS) || LA132_29 == MOD || LA132_29 == MULT || LA132_29 == NE || LA132_29 == OR || LA132_29 == PLUS) && ((!(eventFunc_stack.Peek().peventFunction.bNative)))) { s = 5; }

				input.Seek(index132_29);
				if (s >= 0) return s;
				break;

			case 30:
				int LA132_30 = input.LA(1);

				int index132_30 = input.Index;
				input.Rewind();
				s = -1;
				// Same transitions as cases 8, 12 and 28.
				if ((LA132_30 == ID) && (((eventFunc_stack.Peek().peventFunction.bNative) || (!(eventFunc_stack.Peek().peventFunction.bNative))))) { s = 8; }

				else if ((LA132_30 == FUNCTION || LA132_30 == PROPERTY) && ((eventFunc_stack.Peek().peventFunction.bNative))) { s = 2; }

				input.Seek(index132_30);
				if (s >= 0) return s;
				break;

			case 31:
				int LA132_31 = input.LA(1);

				int index132_31 = input.Index;
				input.Rewind();
				s = -1;
				// Same transitions as case 25: RBRACKET returns the COLON value, and the listed
				// set returns 5 only when not native.
				if ((LA132_31 == RBRACKET) && (((eventFunc_stack.Peek().peventFunction.bNative) || (!(eventFunc_stack.Peek().peventFunction.bNative))))) { s = COLON; }

				else if ((LA132_31 == BOOL || LA132_31 == FLOAT || LA132_31 == ID || LA132_31 == INTEGER || LA132_31 == LENGTH || LA132_31 == LPAREN || LA132_31 == MINUS || LA132_31 == NEW || (LA132_31 >= NONE && LA132_31 <= NOT) || LA132_31 == STRING) && ((!(eventFunc_stack.Peek().peventFunction.bNative)))) { s = 5; }

				// Restores the lookahead position before returning.
				input.Seek(index132_31);
				if (s >= 0) return s;
				break;
			}
			// Any case that found no transition, or an index outside 0 to 31, reaches this point.
			if (state.backtracking > 0)
			{
				// While backtracking, a dead end only marks the attempt as failed and returns -1,
				// so the speculating caller can try another alternative without an exception being
				// thrown.
				state.failed = true;
				return -1;
			}

			// Built from _s rather than s, since s is now -1. The AUTOPROP constant's value is
			// passed where the decision number goes.
			NoViableAltException nvae132 =
			new NoViableAltException(dfa.Description, AUTOPROP, _s, input);
			// dfa.Error gives the DFA its chance to report the failure before the exception
			// propagates to the parser's recovery code.
			dfa.Error(nvae132);
			throw nvae132;
		}
	}
}
