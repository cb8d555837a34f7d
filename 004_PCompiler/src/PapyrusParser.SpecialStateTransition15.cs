// The variable 'variable' is assigned but its value is never used.
#pragma warning disable 168, 219
// Unreachable code detected.
#pragma warning disable 162

namespace PCompiler {

using System;
using Antlr.Runtime;

public partial class PapyrusParser : Parser {
	/// <summary>
	/// Resolves the special states of prediction decision 15, where the next DFA state depends on
	/// one token of lookahead and on whether the function on top of function_stack is marked
	/// native. For the incoming state s, each case peeks at LA(1) and rewinds the stream to its
	/// last mark. It then tests the token against lists of token types, each paired with a
	/// predicate on bNative, and seeks back to the peeked token before returning the first target
	/// that matched. Every guard that does not reduce to true sends native functions to state 2 and
	/// non-native ones to state 5, so the same token can lead to different states. When nothing
	/// matches, the method flags failure and returns -1 during backtracking, and otherwise reports
	/// and throws a NoViableAltException.
	/// </summary>
	private int SpecialStateTransition15(DFA dfa, int s, IIntStream _input) //throws NoViableAltException
	{
			// The DFA hands the stream over as an IIntStream, but this parser reads tokens, so the
			// cast lets LA return token types and gives access to the token-stream position
			// methods used below.
			ITokenStream input = (ITokenStream)_input;
		// The incoming state is saved here because s is reused: each case overwrites it with -1
		// and then possibly with a target, and the exception at the end must name the state where
		// prediction actually stopped.
		int _s = s;
		// Each case is one special state of the decision, numbered 0 to 31; a value outside that
		// range matches no case and there is no default, so it goes straight to the error handling
		// after the switch.
		switch ( s )
		{
               	// State 0 accepts only a line break: EOL moves to state 1 whatever the native flag
               	// is, and any other token is a dead end.
               	case 0 : 
                   	// LA(1) peeks at the next token type without consuming it; the DFA itself
                   	// decides when to advance.
                   	int LA15_39 = input.LA(1);
                   	 
                   	// The position of the peeked token is kept so the stream can be returned there
                   	// after the predicates have been evaluated.
                   	int index15_39 = input.Index;
                   	// Rewind moves the stream back to its last mark, set before prediction
                   	// started, so any predicate runs with the input at the start of the decision
                   	// rather than partway through it.
                   	input.Rewind();
                   	// -1 marks "no transition yet"; it survives only if every condition in this
                   	// case is false, which sends control to the error path.
                   	s = -1;
                   	// "bNative || !bNative" is true for either value of the flag, so here only the
                   	// token decides; still, function_stack must hold an entry for the current
                   	// function whenever this method runs, because every guard reads its top.
                   	if ( (LA15_39 == EOL) && ((function_stack.Peek().pfunction.bNative || !function_stack.Peek().pfunction.bNative)) ) { s = 1; }

                   	 
                   	// Seeking back to the recorded index undoes the Rewind, so the DFA resumes
                   	// from the token it just examined; without this the stream would be left at
                   	// the decision's start.
                   	input.Seek(index15_39);
                   	// A non-negative s is the next DFA state and is returned at once; the else-if
                   	// chains mean the first matching condition wins.
                   	if ( s >= 0 ) return s;
                   	// Falling out of the switch with s still -1 leads to the failure handling
                   	// below.
                   	break;

               	// State 1 is reached after a line break and loops on further EOL tokens, so any
               	// number of blank lines keeps the DFA here until a different token appears.
               	case 1 : 
                   	int LA15_40 = input.LA(1);
                   	 
                   	int index15_40 = input.Index;
                   	input.Rewind();
                   	s = -1;
                   	// Trace: with bNative true and the next token EOF, this first condition holds
                   	// and the result is 2; with bNative false and EOF, no condition in this case
                   	// matches and prediction fails, while WHILE with bNative false gives 5 and
                   	// WHILE with bNative true fails.
                   	if ( (LA15_40 == EOF || LA15_40 == AUTO || LA15_40 == CUSTOMEVENT || (LA15_40 >= ENDPROPERTY && LA15_40 <= ENDSTATE) || LA15_40 == EVENT || LA15_40 == FUNCTION || LA15_40 == GROUP || LA15_40 == GUARD || LA15_40 == IMPORT || LA15_40 == STATE || LA15_40 == STRUCT) && ((function_stack.Peek().pfunction.bNative)) ) { s = 2; }
                   	else if ( (LA15_40 == ID) && ((function_stack.Peek().pfunction.bNative || !function_stack.Peek().pfunction.bNative)) ) { s = 3; }
                   	else if ( (LA15_40 == BASETYPE) && ((function_stack.Peek().pfunction.bNative || !function_stack.Peek().pfunction.bNative)) ) { s = 4; }
                   	else if ( (LA15_40 == EOL) && ((function_stack.Peek().pfunction.bNative || !function_stack.Peek().pfunction.bNative)) ) { s = 1; }
                   	else if ( (LA15_40 == BOOL || LA15_40 == ENDFUNCTION || LA15_40 == FLOAT || LA15_40 == IF || LA15_40 == INTEGER || (LA15_40 >= LENGTH && LA15_40 <= LPAREN) || LA15_40 == MINUS || LA15_40 == NEW || (LA15_40 >= NONE && LA15_40 <= NOT) || LA15_40 == RETURN || LA15_40 == STRING || LA15_40 == TRYLOCKGUARD || LA15_40 == WHILE) && ((!function_stack.Peek().pfunction.bNative)) ) { s = 5; }

                   	 
                   	input.Seek(index15_40);
                   	if ( s >= 0 ) return s;
                   	break;

               	// State 2 splits by the peeked token: operator and punctuation tokens lead to 5
               	// only for non-native functions, LBRACKET, COLON and ID lead on regardless of the
               	// flag, and FUNCTION or PROPERTY lead to 2 only for native ones.
               	case 2 : 
                   	int LA15_41 = input.LA(1);
                   	 
                   	int index15_41 = input.Index;
                   	input.Rewind();
                   	s = -1;
                   	// The range tests rely on the numeric order of the token-type constants; for
                   	// example EOL through EQUALS accepts every type whose value lies between those
                   	// two, so EOL is covered here and goes to 5 when the function is not native.
                   	if ( (LA15_41 == AND || LA15_41 == AS || (LA15_41 >= DIVEQUALS && LA15_41 <= DIVIDE) || LA15_41 == DOT || (LA15_41 >= EOL && LA15_41 <= EQUALS) || (LA15_41 >= GT && LA15_41 <= GTE) || LA15_41 == IS || (LA15_41 >= LPAREN && LA15_41 <= MULTEQUALS) || LA15_41 == NE || LA15_41 == OR || (LA15_41 >= PLUS && LA15_41 <= PLUSEQUALS)) && ((!function_stack.Peek().pfunction.bNative)) ) { s = 5; }
                   	else if ( (LA15_41 == LBRACKET) && ((!function_stack.Peek().pfunction.bNative || function_stack.Peek().pfunction.bNative)) ) { s = 6; }
                   	else if ( (LA15_41 == COLON) && ((function_stack.Peek().pfunction.bNative || !function_stack.Peek().pfunction.bNative)) ) { s = 7; }
                   	else if ( (LA15_41 == ID) && ((function_stack.Peek().pfunction.bNative || !function_stack.Peek().pfunction.bNative)) ) { s = 8; }
                   	else if ( (LA15_41 == FUNCTION || LA15_41 == PROPERTY) && ((function_stack.Peek().pfunction.bNative)) ) { s = 2; }

                   	 
                   	input.Seek(index15_41);
                   	if ( s >= 0 ) return s;
                   	break;

               	// State 3 accepts only three token kinds: ID loops into state 8, LBRACKET moves to
               	// 9, and FUNCTION or PROPERTY reach 2 only when the current function is native.
               	case 3 : 
                   	int LA15_42 = input.LA(1);
                   	 
                   	int index15_42 = input.Index;
                   	input.Rewind();
                   	s = -1;
                   	// ID and LBRACKET are accepted for both native and non-native functions, so
                   	// only the final FUNCTION/PROPERTY test depends on the flag.
                   	if ( (LA15_42 == ID) && ((function_stack.Peek().pfunction.bNative || !function_stack.Peek().pfunction.bNative)) ) { s = 8; }
                   	else if ( (LA15_42 == LBRACKET) && ((function_stack.Peek().pfunction.bNative || !function_stack.Peek().pfunction.bNative)) ) { s = 9; }
                   	else if ( (LA15_42 == FUNCTION || LA15_42 == PROPERTY) && ((function_stack.Peek().pfunction.bNative)) ) { s = 2; }

                   	 
                   	input.Seek(index15_42);
                   	if ( s >= 0 ) return s;
                   	break;

               	// State 4 looks for a closing bracket or for a token that can only be valid when
               	// the function is not native.
               	case 4 : 
                   	int LA15_44 = input.LA(1);
                   	 
                   	int index15_44 = input.Index;
                   	input.Rewind();
                   	s = -1;
                   	// The target here is the integer value of the ARRAYGET constant, used as a
                   	// state number; RBRACKET reaches it for either value of bNative, while the
                   	// tokens on the next condition reach 5 only for non-native functions.
                   	if ( (LA15_44 == RBRACKET) && ((function_stack.Peek().pfunction.bNative || !function_stack.Peek().pfunction.bNative)) ) { s = ARRAYGET; }
                   	else if ( (LA15_44 == BOOL || LA15_44 == FLOAT || LA15_44 == ID || LA15_44 == INTEGER || LA15_44 == LENGTH || LA15_44 == LPAREN || LA15_44 == MINUS || LA15_44 == NEW || (LA15_44 >= NONE && LA15_44 <= NOT) || LA15_44 == STRING) && ((!function_stack.Peek().pfunction.bNative)) ) { s = 5; }

                   	 
                   	input.Seek(index15_44);
                   	if ( s >= 0 ) return s;
                   	break;

               	// State 5 has a single exit: only an ID continues, and every other token ends
               	// prediction with an error.
               	case 5 : 
                   	int LA15_47 = input.LA(1);
                   	 
                   	int index15_47 = input.Index;
                   	input.Rewind();
                   	s = -1;
                   	// As in state 90's neighbours, the target is just the integer value of
                   	// ARRAYGETALLMATCHINGSTRUCTS taken as a state number, reachable for either
                   	// flag value.
                   	if ( (LA15_47 == ID) && ((function_stack.Peek().pfunction.bNative || !function_stack.Peek().pfunction.bNative)) ) { s = ARRAYGETALLMATCHINGSTRUCTS; }

                   	 
                   	input.Seek(index15_47);
                   	if ( s >= 0 ) return s;
                   	break;

               	// State 6 separates three outcomes: EQUALS and EOL move on whatever the flag is,
               	// while the listed modifier-like tokens lead to 2 only for native functions.
               	case 6 : 
                   	int LA15_48 = input.LA(1);
                   	 
                   	int index15_48 = input.Index;
                   	input.Rewind();
                   	s = -1;
                   	// Order matters only between disjoint sets here, since EQUALS, the token list
                   	// on the next condition and EOL share no member among the names shown; a
                   	// non-native function seeing one of the listed tokens falls through and fails.
                   	if ( (LA15_48 == EQUALS) && ((function_stack.Peek().pfunction.bNative || !function_stack.Peek().pfunction.bNative)) ) { s = ARRAYINSERT; }
                   	else if ( (LA15_48 == AUTO || LA15_48 == AUTOREADONLY || LA15_48 == BETAONLY || LA15_48 == CONST || LA15_48 == DEBUGONLY || LA15_48 == GLOBAL || LA15_48 == ID || LA15_48 == INTERNAL || LA15_48 == NATIVE || LA15_48 == PRIVATE || (LA15_48 >= PROTECTED && LA15_48 <= PROTECTSFUNCTIONLOGIC) || LA15_48 == REQUIRESGUARD || LA15_48 == SELFONLY) && ((function_stack.Peek().pfunction.bNative)) ) { s = 2; }
                   	else if ( (LA15_48 == EOL) && ((function_stack.Peek().pfunction.bNative || !function_stack.Peek().pfunction.bNative)) ) { s = ARRAYREMOVE; }

                   	 
                   	input.Seek(index15_48);
                   	if ( s >= 0 ) return s;
                   	break;

               	// State 7 accepts only RBRACKET, moving to the state numbered by ARRAYREMOVELAST's
               	// value; any other token is a dead end.
               	case 7 : 
                   	int LA15_49 = input.LA(1);
                   	 
                   	int index15_49 = input.Index;
                   	input.Rewind();
                   	s = -1;
                   	if ( (LA15_49 == RBRACKET) && ((function_stack.Peek().pfunction.bNative || !function_stack.Peek().pfunction.bNative)) ) { s = ARRAYREMOVELAST; }

                   	 
                   	input.Seek(index15_49);
                   	if ( s >= 0 ) return s;
                   	break;

               	// State 8 loops on ID, so a run of identifiers stays here, and leaves for state 2
               	// on FUNCTION or PROPERTY only when the current function is native.
               	case 8 : 
                   	int LA15_50 = input.LA(1);
                   	 
                   	int index15_50 = input.Index;
                   	input.Rewind();
                   	s = -1;
                   	// Trace: for the tokens ID ID FUNCTION with bNative true the DFA goes 8, 8,
                   	// then 2; with bNative false the FUNCTION token matches nothing and prediction
                   	// fails.
                   	if ( (LA15_50 == ID) && ((function_stack.Peek().pfunction.bNative || !function_stack.Peek().pfunction.bNative)) ) { s = 8; }
                   	else if ( (LA15_50 == FUNCTION || LA15_50 == PROPERTY) && ((function_stack.Peek().pfunction.bNative)) ) { s = 2; }

                   	 
                   	input.Seek(index15_50);
                   	if ( s >= 0 ) return s;
                   	break;

               	// State 9 behaves like state 3 with more exits: ID, COLON and LBRACKET continue
               	// for any flag value, FUNCTION or PROPERTY need a native function, and the long
               	// operator list needs a non-native one.
               	case 9 : 
                   	int LA15_52 = input.LA(1);
                   	 
                   	int index15_52 = input.Index;
                   	input.Rewind();
                   	s = -1;
                   	// The first three conditions are all true-guarded, so for ID, COLON or
                   	// LBRACKET the flag has no effect on the chosen state.
                   	if ( (LA15_52 == ID) && ((function_stack.Peek().pfunction.bNative || !function_stack.Peek().pfunction.bNative)) ) { s = 8; }
                   	else if ( (LA15_52 == COLON) && ((function_stack.Peek().pfunction.bNative || !function_stack.Peek().pfunction.bNative)) ) { s = 7; }
                   	else if ( (LA15_52 == LBRACKET) && ((function_stack.Peek().pfunction.bNative || !function_stack.Peek().pfunction.bNative)) ) { s = ARRAYRFIND; }
                   	else if ( (LA15_52 == FUNCTION || LA15_52 == PROPERTY) && ((function_stack.Peek().pfunction.bNative)) ) { s = 2; }
                   	else if ( (LA15_52 == AND || LA15_52 == AS || LA15_52 == DIVIDE || LA15_52 == DOT || (LA15_52 >= EOL && LA15_52 <= EQ) || (LA15_52 >= GT && LA15_52 <= GTE) || LA15_52 == IS || (LA15_52 >= LT && LA15_52 <= MINUS) || LA15_52 == MOD || LA15_52 == MULT || LA15_52 == NE || LA15_52 == OR || LA15_52 == PLUS) && ((!function_stack.Peek().pfunction.bNative)) ) { s = 5; }

                   	 
                   	input.Seek(index15_52);
                   	if ( s >= 0 ) return s;
                   	break;

               	// State 10 sends each literal-like token to its own state: MINUS, INTEGER, FLOAT,
               	// STRING, BOOL and NONE each map to a different target regardless of the flag.
               	case 10 : 
                   	int LA15_55 = input.LA(1);
                   	 
                   	int index15_55 = input.Index;
                   	input.Rewind();
                   	s = -1;
                   	// Each target in this chain is the integer value of the named constant, not a
                   	// token match; a maintainer renumbering tokens would change these state
                   	// numbers too.
                   	if ( (LA15_55 == MINUS) && ((function_stack.Peek().pfunction.bNative || !function_stack.Peek().pfunction.bNative)) ) { s = ARRAYRFINDSTRUCT; }
                   	else if ( (LA15_55 == INTEGER) && ((function_stack.Peek().pfunction.bNative || !function_stack.Peek().pfunction.bNative)) ) { s = ARRAYSET; }
                   	else if ( (LA15_55 == FLOAT) && ((function_stack.Peek().pfunction.bNative || !function_stack.Peek().pfunction.bNative)) ) { s = AS; }
                   	else if ( (LA15_55 == STRING) && ((function_stack.Peek().pfunction.bNative || !function_stack.Peek().pfunction.bNative)) ) { s = AUTO; }
                   	else if ( (LA15_55 == BOOL) && ((function_stack.Peek().pfunction.bNative || !function_stack.Peek().pfunction.bNative)) ) { s = AUTOPROP; }
                   	else if ( (LA15_55 == NONE) && ((function_stack.Peek().pfunction.bNative || !function_stack.Peek().pfunction.bNative)) ) { s = AUTOREADONLY; }
                   	else if ( (LA15_55 == ID || LA15_55 == LENGTH || LA15_55 == LPAREN || LA15_55 == NEW || LA15_55 == NOT) && ((!function_stack.Peek().pfunction.bNative)) ) { s = 5; }

                   	 
                   	input.Seek(index15_55);
                   	if ( s >= 0 ) return s;
                   	break;

               	// State 11 mirrors state 1 with a wider set of tokens accepted for natives, adding
               	// DOCSTRING, EVENT, FUNCTION, GROUP, GUARD, IMPORT and STATE, while EOL leads to
               	// the state numbered by ARRAYREMOVE's value instead of looping.
               	case 11 : 
                   	int LA15_57 = input.LA(1);
                   	 
                   	int index15_57 = input.Index;
                   	input.Rewind();
                   	s = -1;
                   	// Trace: with bNative true and the next token STATE, the result is 2; with
                   	// bNative false the same token matches none of the conditions in this case and
                   	// prediction fails.
                   	if ( (LA15_57 == EOF || LA15_57 == AUTO || LA15_57 == CUSTOMEVENT || LA15_57 == DOCSTRING || LA15_57 == EVENT || LA15_57 == FUNCTION || LA15_57 == GROUP || LA15_57 == GUARD || LA15_57 == IMPORT || LA15_57 == STATE || LA15_57 == STRUCT) && ((function_stack.Peek().pfunction.bNative)) ) { s = 2; }
                   	else if ( (LA15_57 == ID) && ((function_stack.Peek().pfunction.bNative || !function_stack.Peek().pfunction.bNative)) ) { s = BASETYPE; }
                   	else if ( (LA15_57 == BASETYPE) && ((function_stack.Peek().pfunction.bNative || !function_stack.Peek().pfunction.bNative)) ) { s = BETAONLY; }
                   	else if ( (LA15_57 == EOL) && ((function_stack.Peek().pfunction.bNative || !function_stack.Peek().pfunction.bNative)) ) { s = ARRAYREMOVE; }
                   	else if ( (LA15_57 == BOOL || LA15_57 == ENDFUNCTION || LA15_57 == FLOAT || LA15_57 == IF || LA15_57 == INTEGER || (LA15_57 >= LENGTH && LA15_57 <= LPAREN) || LA15_57 == MINUS || LA15_57 == NEW || (LA15_57 >= NONE && LA15_57 <= NOT) || LA15_57 == RETURN || LA15_57 == STRING || LA15_57 == TRYLOCKGUARD || LA15_57 == WHILE) && ((!function_stack.Peek().pfunction.bNative)) ) { s = 5; }

                   	 
                   	input.Seek(index15_57);
                   	if ( s >= 0 ) return s;
                   	break;

               	// State 12 checks the same conditions as state 8: ID leads to 8, and FUNCTION or
               	// PROPERTY lead to 2 only for a native function.
               	case 12 : 
                   	int LA15_58 = input.LA(1);
                   	 
                   	int index15_58 = input.Index;
                   	input.Rewind();
                   	s = -1;
                   	// Any other token, including EOL, leaves s at -1 and ends prediction with an
                   	// error.
                   	if ( (LA15_58 == ID) && ((function_stack.Peek().pfunction.bNative || !function_stack.Peek().pfunction.bNative)) ) { s = 8; }
                   	else if ( (LA15_58 == FUNCTION || LA15_58 == PROPERTY) && ((function_stack.Peek().pfunction.bNative)) ) { s = 2; }

                   	 
                   	input.Seek(index15_58);
                   	if ( s >= 0 ) return s;
                   	break;

               	// State 13 checks the same conditions as state 4, with RBRACKET leading to the
               	// state numbered by ARRAYGET's value for any flag value.
               	case 13 : 
                   	int LA15_59 = input.LA(1);
                   	 
                   	int index15_59 = input.Index;
                   	input.Rewind();
                   	s = -1;
                   	// The tokens on the following condition are accepted only when the current
                   	// function is not native; for a native one they fail.
                   	if ( (LA15_59 == RBRACKET) && ((function_stack.Peek().pfunction.bNative || !function_stack.Peek().pfunction.bNative)) ) { s = ARRAYGET; }
                   	else if ( (LA15_59 == BOOL || LA15_59 == FLOAT || LA15_59 == ID || LA15_59 == INTEGER || LA15_59 == LENGTH || LA15_59 == LPAREN || LA15_59 == MINUS || LA15_59 == NEW || (LA15_59 >= NONE && LA15_59 <= NOT) || LA15_59 == STRING) && ((!function_stack.Peek().pfunction.bNative)) ) { s = 5; }

                   	 
                   	input.Seek(index15_59);
                   	if ( s >= 0 ) return s;
                   	break;

               	// State 14 accepts INTEGER or FLOAT for either flag value, each with its own
               	// target, and a further set of tokens only for non-native functions.
               	case 14 : 
                   	int LA15_61 = input.LA(1);
                   	 
                   	int index15_61 = input.Index;
                   	input.Rewind();
                   	s = -1;
                   	// Trace: FLOAT gives the state numbered by BOOL's value whether or not the
                   	// function is native, while STRING gives 5 when bNative is false and fails
                   	// when it is true.
                   	if ( (LA15_61 == INTEGER) && ((function_stack.Peek().pfunction.bNative || !function_stack.Peek().pfunction.bNative)) ) { s = BLOCK; }
                   	else if ( (LA15_61 == FLOAT) && ((function_stack.Peek().pfunction.bNative || !function_stack.Peek().pfunction.bNative)) ) { s = BOOL; }
                   	else if ( (LA15_61 == BOOL || LA15_61 == ID || LA15_61 == LENGTH || LA15_61 == LPAREN || LA15_61 == NEW || LA15_61 == NONE || LA15_61 == STRING) && ((!function_stack.Peek().pfunction.bNative)) ) { s = 5; }

                   	 
                   	input.Seek(index15_61);
                   	if ( s >= 0 ) return s;
                   	break;

               	// State 15 uses one set of conditions that states 16 to 19, 22 and 23 repeat
               	// unchanged: modifier-like tokens lead to 2 for natives, CONST and EOL continue
               	// for either flag, and operator tokens lead to 5 for non-natives.
               	case 15 : 
                   	int LA15_66 = input.LA(1);
                   	 
                   	int index15_66 = input.Index;
                   	input.Rewind();
                   	s = -1;
                   	// CONST is left out of the native-only list here and tested on its own next
                   	// line, so it reaches the state numbered by CALL's value even for native
                   	// functions.
                   	if ( (LA15_66 == AUTO || LA15_66 == AUTOREADONLY || LA15_66 == BETAONLY || LA15_66 == DEBUGONLY || LA15_66 == GLOBAL || LA15_66 == ID || LA15_66 == INTERNAL || LA15_66 == NATIVE || LA15_66 == PRIVATE || (LA15_66 >= PROTECTED && LA15_66 <= PROTECTSFUNCTIONLOGIC) || LA15_66 == REQUIRESGUARD || LA15_66 == SELFONLY) && ((function_stack.Peek().pfunction.bNative)) ) { s = 2; }
                   	else if ( (LA15_66 == CONST) && ((function_stack.Peek().pfunction.bNative || !function_stack.Peek().pfunction.bNative)) ) { s = CALL; }
                   	else if ( (LA15_66 == EOL) && ((function_stack.Peek().pfunction.bNative || !function_stack.Peek().pfunction.bNative)) ) { s = ARRAYREMOVE; }
                   	else if ( (LA15_66 == AND || LA15_66 == AS || LA15_66 == DIVIDE || LA15_66 == EQ || (LA15_66 >= GT && LA15_66 <= GTE) || LA15_66 == IS || (LA15_66 >= LT && LA15_66 <= MINUS) || LA15_66 == MOD || LA15_66 == MULT || LA15_66 == NE || LA15_66 == OR || LA15_66 == PLUS) && ((!function_stack.Peek().pfunction.bNative)) ) { s = 5; }

                   	 
                   	input.Seek(index15_66);
                   	if ( s >= 0 ) return s;
                   	break;

               	// State 16 checks the same conditions as state 15.
               	case 16 : 
                   	int LA15_67 = input.LA(1);
                   	 
                   	int index15_67 = input.Index;
                   	input.Rewind();
                   	s = -1;
                   	if ( (LA15_67 == AUTO || LA15_67 == AUTOREADONLY || LA15_67 == BETAONLY || LA15_67 == DEBUGONLY || LA15_67 == GLOBAL || LA15_67 == ID || LA15_67 == INTERNAL || LA15_67 == NATIVE || LA15_67 == PRIVATE || (LA15_67 >= PROTECTED && LA15_67 <= PROTECTSFUNCTIONLOGIC) || LA15_67 == REQUIRESGUARD || LA15_67 == SELFONLY) && ((function_stack.Peek().pfunction.bNative)) ) { s = 2; }
                   	else if ( (LA15_67 == CONST) && ((function_stack.Peek().pfunction.bNative || !function_stack.Peek().pfunction.bNative)) ) { s = CALL; }
                   	else if ( (LA15_67 == EOL) && ((function_stack.Peek().pfunction.bNative || !function_stack.Peek().pfunction.bNative)) ) { s = ARRAYREMOVE; }
                   	else if ( (LA15_67 == AND || LA15_67 == AS || LA15_67 == DIVIDE || LA15_67 == EQ || (LA15_67 >= GT && LA15_67 <= GTE) || LA15_67 == IS || (LA15_67 >= LT && LA15_67 <= MINUS) || LA15_67 == MOD || LA15_67 == MULT || LA15_67 == NE || LA15_67 == OR || LA15_67 == PLUS) && ((!function_stack.Peek().pfunction.bNative)) ) { s = 5; }

                   	 
                   	input.Seek(index15_67);
                   	if ( s >= 0 ) return s;
                   	break;

               	// State 17 checks the same conditions as state 15.
               	case 17 : 
                   	int LA15_68 = input.LA(1);
                   	 
                   	int index15_68 = input.Index;
                   	input.Rewind();
                   	s = -1;
                   	if ( (LA15_68 == AUTO || LA15_68 == AUTOREADONLY || LA15_68 == BETAONLY || LA15_68 == DEBUGONLY || LA15_68 == GLOBAL || LA15_68 == ID || LA15_68 == INTERNAL || LA15_68 == NATIVE || LA15_68 == PRIVATE || (LA15_68 >= PROTECTED && LA15_68 <= PROTECTSFUNCTIONLOGIC) || LA15_68 == REQUIRESGUARD || LA15_68 == SELFONLY) && ((function_stack.Peek().pfunction.bNative)) ) { s = 2; }
                   	else if ( (LA15_68 == CONST) && ((function_stack.Peek().pfunction.bNative || !function_stack.Peek().pfunction.bNative)) ) { s = CALL; }
                   	else if ( (LA15_68 == EOL) && ((function_stack.Peek().pfunction.bNative || !function_stack.Peek().pfunction.bNative)) ) { s = ARRAYREMOVE; }
                   	else if ( (LA15_68 == AND || LA15_68 == AS || LA15_68 == DIVIDE || LA15_68 == EQ || (LA15_68 >= GT && LA15_68 <= GTE) || LA15_68 == IS || (LA15_68 >= LT && LA15_68 <= MINUS) || LA15_68 == MOD || LA15_68 == MULT || LA15_68 == NE || LA15_68 == OR || LA15_68 == PLUS) && ((!function_stack.Peek().pfunction.bNative)) ) { s = 5; }

                   	 
                   	input.Seek(index15_68);
                   	if ( s >= 0 ) return s;
                   	break;

               	// State 18 checks the same conditions as state 15.
               	case 18 : 
                   	int LA15_69 = input.LA(1);
                   	 
                   	int index15_69 = input.Index;
                   	input.Rewind();
                   	s = -1;
                   	if ( (LA15_69 == AUTO || LA15_69 == AUTOREADONLY || LA15_69 == BETAONLY || LA15_69 == DEBUGONLY || LA15_69 == GLOBAL || LA15_69 == ID || LA15_69 == INTERNAL || LA15_69 == NATIVE || LA15_69 == PRIVATE || (LA15_69 >= PROTECTED && LA15_69 <= PROTECTSFUNCTIONLOGIC) || LA15_69 == REQUIRESGUARD || LA15_69 == SELFONLY) && ((function_stack.Peek().pfunction.bNative)) ) { s = 2; }
                   	else if ( (LA15_69 == CONST) && ((function_stack.Peek().pfunction.bNative || !function_stack.Peek().pfunction.bNative)) ) { s = CALL; }
                   	else if ( (LA15_69 == EOL) && ((function_stack.Peek().pfunction.bNative || !function_stack.Peek().pfunction.bNative)) ) { s = ARRAYREMOVE; }
                   	else if ( (LA15_69 == AND || LA15_69 == AS || LA15_69 == DIVIDE || LA15_69 == EQ || (LA15_69 >= GT && LA15_69 <= GTE) || LA15_69 == IS || (LA15_69 >= LT && LA15_69 <= MINUS) || LA15_69 == MOD || LA15_69 == MULT || LA15_69 == NE || LA15_69 == OR || LA15_69 == PLUS) && ((!function_stack.Peek().pfunction.bNative)) ) { s = 5; }

                   	 
                   	input.Seek(index15_69);
                   	if ( s >= 0 ) return s;
                   	break;

               	// State 19 checks the same conditions as state 15.
               	case 19 : 
                   	int LA15_70 = input.LA(1);
                   	 
                   	int index15_70 = input.Index;
                   	input.Rewind();
                   	s = -1;
                   	if ( (LA15_70 == AUTO || LA15_70 == AUTOREADONLY || LA15_70 == BETAONLY || LA15_70 == DEBUGONLY || LA15_70 == GLOBAL || LA15_70 == ID || LA15_70 == INTERNAL || LA15_70 == NATIVE || LA15_70 == PRIVATE || (LA15_70 >= PROTECTED && LA15_70 <= PROTECTSFUNCTIONLOGIC) || LA15_70 == REQUIRESGUARD || LA15_70 == SELFONLY) && ((function_stack.Peek().pfunction.bNative)) ) { s = 2; }
                   	else if ( (LA15_70 == CONST) && ((function_stack.Peek().pfunction.bNative || !function_stack.Peek().pfunction.bNative)) ) { s = CALL; }
                   	else if ( (LA15_70 == EOL) && ((function_stack.Peek().pfunction.bNative || !function_stack.Peek().pfunction.bNative)) ) { s = ARRAYREMOVE; }
                   	else if ( (LA15_70 == AND || LA15_70 == AS || LA15_70 == DIVIDE || LA15_70 == EQ || (LA15_70 >= GT && LA15_70 <= GTE) || LA15_70 == IS || (LA15_70 >= LT && LA15_70 <= MINUS) || LA15_70 == MOD || LA15_70 == MULT || LA15_70 == NE || LA15_70 == OR || LA15_70 == PLUS) && ((!function_stack.Peek().pfunction.bNative)) ) { s = 5; }

                   	 
                   	input.Seek(index15_70);
                   	if ( s >= 0 ) return s;
                   	break;

               	// State 20 uses the same token sets as state 2, but LBRACKET and COLON lead to the
               	// states numbered by CALLGLOBAL's and CALLPARAMS's values rather than 6 and 7.
               	case 20 : 
                   	int LA15_72 = input.LA(1);
                   	 
                   	int index15_72 = input.Index;
                   	input.Rewind();
                   	s = -1;
                   	// Trace: with bNative false and the next token DOT, this first condition holds
                   	// and the result is 5; with bNative true the same token matches nothing here
                   	// and prediction fails.
                   	if ( (LA15_72 == AND || LA15_72 == AS || (LA15_72 >= DIVEQUALS && LA15_72 <= DIVIDE) || LA15_72 == DOT || (LA15_72 >= EOL && LA15_72 <= EQUALS) || (LA15_72 >= GT && LA15_72 <= GTE) || LA15_72 == IS || (LA15_72 >= LPAREN && LA15_72 <= MULTEQUALS) || LA15_72 == NE || LA15_72 == OR || (LA15_72 >= PLUS && LA15_72 <= PLUSEQUALS)) && ((!function_stack.Peek().pfunction.bNative)) ) { s = 5; }
                   	else if ( (LA15_72 == LBRACKET) && ((!function_stack.Peek().pfunction.bNative || function_stack.Peek().pfunction.bNative)) ) { s = CALLGLOBAL; }
                   	else if ( (LA15_72 == COLON) && ((function_stack.Peek().pfunction.bNative || !function_stack.Peek().pfunction.bNative)) ) { s = CALLPARAMS; }
                   	else if ( (LA15_72 == ID) && ((function_stack.Peek().pfunction.bNative || !function_stack.Peek().pfunction.bNative)) ) { s = 8; }
                   	else if ( (LA15_72 == FUNCTION || LA15_72 == PROPERTY) && ((function_stack.Peek().pfunction.bNative)) ) { s = 2; }

                   	 
                   	input.Seek(index15_72);
                   	if ( s >= 0 ) return s;
                   	break;

               	// State 21 accepts LBRACKET and ID for either flag value and FUNCTION or PROPERTY
               	// only for a native function.
               	case 21 : 
                   	int LA15_75 = input.LA(1);
                   	 
                   	int index15_75 = input.Index;
                   	input.Rewind();
                   	s = -1;
                   	// LBRACKET leads to the state numbered by CALLPARENT's value; any token
                   	// outside these three conditions ends prediction.
                   	if ( (LA15_75 == LBRACKET) && ((function_stack.Peek().pfunction.bNative || !function_stack.Peek().pfunction.bNative)) ) { s = CALLPARENT; }
                   	else if ( (LA15_75 == ID) && ((function_stack.Peek().pfunction.bNative || !function_stack.Peek().pfunction.bNative)) ) { s = 8; }
                   	else if ( (LA15_75 == FUNCTION || LA15_75 == PROPERTY) && ((function_stack.Peek().pfunction.bNative)) ) { s = 2; }

                   	 
                   	input.Seek(index15_75);
                   	if ( s >= 0 ) return s;
                   	break;

               	// State 22 checks the same conditions as state 15.
               	case 22 : 
                   	int LA15_76 = input.LA(1);
                   	 
                   	int index15_76 = input.Index;
                   	input.Rewind();
                   	s = -1;
                   	if ( (LA15_76 == AUTO || LA15_76 == AUTOREADONLY || LA15_76 == BETAONLY || LA15_76 == DEBUGONLY || LA15_76 == GLOBAL || LA15_76 == ID || LA15_76 == INTERNAL || LA15_76 == NATIVE || LA15_76 == PRIVATE || (LA15_76 >= PROTECTED && LA15_76 <= PROTECTSFUNCTIONLOGIC) || LA15_76 == REQUIRESGUARD || LA15_76 == SELFONLY) && ((function_stack.Peek().pfunction.bNative)) ) { s = 2; }
                   	else if ( (LA15_76 == CONST) && ((function_stack.Peek().pfunction.bNative || !function_stack.Peek().pfunction.bNative)) ) { s = CALL; }
                   	else if ( (LA15_76 == EOL) && ((function_stack.Peek().pfunction.bNative || !function_stack.Peek().pfunction.bNative)) ) { s = ARRAYREMOVE; }
                   	else if ( (LA15_76 == AND || LA15_76 == AS || LA15_76 == DIVIDE || LA15_76 == EQ || (LA15_76 >= GT && LA15_76 <= GTE) || LA15_76 == IS || (LA15_76 >= LT && LA15_76 <= MINUS) || LA15_76 == MOD || LA15_76 == MULT || LA15_76 == NE || LA15_76 == OR || LA15_76 == PLUS) && ((!function_stack.Peek().pfunction.bNative)) ) { s = 5; }

                   	 
                   	input.Seek(index15_76);
                   	if ( s >= 0 ) return s;
                   	break;

               	// State 23 checks the same conditions as state 15.
               	case 23 : 
                   	int LA15_77 = input.LA(1);
                   	 
                   	int index15_77 = input.Index;
                   	input.Rewind();
                   	s = -1;
                   	if ( (LA15_77 == AUTO || LA15_77 == AUTOREADONLY || LA15_77 == BETAONLY || LA15_77 == DEBUGONLY || LA15_77 == GLOBAL || LA15_77 == ID || LA15_77 == INTERNAL || LA15_77 == NATIVE || LA15_77 == PRIVATE || (LA15_77 >= PROTECTED && LA15_77 <= PROTECTSFUNCTIONLOGIC) || LA15_77 == REQUIRESGUARD || LA15_77 == SELFONLY) && ((function_stack.Peek().pfunction.bNative)) ) { s = 2; }
                   	else if ( (LA15_77 == CONST) && ((function_stack.Peek().pfunction.bNative || !function_stack.Peek().pfunction.bNative)) ) { s = CALL; }
                   	else if ( (LA15_77 == EOL) && ((function_stack.Peek().pfunction.bNative || !function_stack.Peek().pfunction.bNative)) ) { s = ARRAYREMOVE; }
                   	else if ( (LA15_77 == AND || LA15_77 == AS || LA15_77 == DIVIDE || LA15_77 == EQ || (LA15_77 >= GT && LA15_77 <= GTE) || LA15_77 == IS || (LA15_77 >= LT && LA15_77 <= MINUS) || LA15_77 == MOD || LA15_77 == MULT || LA15_77 == NE || LA15_77 == OR || LA15_77 == PLUS) && ((!function_stack.Peek().pfunction.bNative)) ) { s = 5; }

                   	 
                   	input.Seek(index15_77);
                   	if ( s >= 0 ) return s;
                   	break;

               	// State 24 is the shorter form of state 6: EOL continues for either flag, the
               	// modifier-like tokens including CONST lead to 2 only for natives, and there is no
               	// EQUALS exit.
               	case 24 : 
                   	int LA15_80 = input.LA(1);
                   	 
                   	int index15_80 = input.Index;
                   	input.Rewind();
                   	s = -1;
                   	// Because EOL is tested first and the second set lacks it, the order of the
                   	// two conditions does not change the outcome.
                   	if ( (LA15_80 == EOL) && ((function_stack.Peek().pfunction.bNative || !function_stack.Peek().pfunction.bNative)) ) { s = ARRAYREMOVE; }
                   	else if ( (LA15_80 == AUTO || LA15_80 == AUTOREADONLY || LA15_80 == BETAONLY || LA15_80 == CONST || LA15_80 == DEBUGONLY || LA15_80 == GLOBAL || LA15_80 == ID || LA15_80 == INTERNAL || LA15_80 == NATIVE || LA15_80 == PRIVATE || (LA15_80 >= PROTECTED && LA15_80 <= PROTECTSFUNCTIONLOGIC) || LA15_80 == REQUIRESGUARD || LA15_80 == SELFONLY) && ((function_stack.Peek().pfunction.bNative)) ) { s = 2; }

                   	 
                   	input.Seek(index15_80);
                   	if ( s >= 0 ) return s;
                   	break;

               	// State 25 checks the same token sets as states 4 and 13, but RBRACKET leads to
               	// the state numbered by COLON's value.
               	case 25 : 
                   	int LA15_84 = input.LA(1);
                   	 
                   	int index15_84 = input.Index;
                   	input.Rewind();
                   	s = -1;
                   	// Trace: RBRACKET with either flag value gives COLON's value, while NONE with
                   	// bNative true matches nothing and fails.
                   	if ( (LA15_84 == RBRACKET) && ((function_stack.Peek().pfunction.bNative || !function_stack.Peek().pfunction.bNative)) ) { s = COLON; }
                   	else if ( (LA15_84 == BOOL || LA15_84 == FLOAT || LA15_84 == ID || LA15_84 == INTEGER || LA15_84 == LENGTH || LA15_84 == LPAREN || LA15_84 == MINUS || LA15_84 == NEW || (LA15_84 >= NONE && LA15_84 <= NOT) || LA15_84 == STRING) && ((!function_stack.Peek().pfunction.bNative)) ) { s = 5; }

                   	 
                   	input.Seek(index15_84);
                   	if ( s >= 0 ) return s;
                   	break;

               	// State 26 has a single exit: ID leads to the state numbered by COMMA's value, for
               	// either flag value.
               	case 26 : 
                   	int LA15_86 = input.LA(1);
                   	 
                   	int index15_86 = input.Index;
                   	input.Rewind();
                   	s = -1;
                   	if ( (LA15_86 == ID) && ((function_stack.Peek().pfunction.bNative || !function_stack.Peek().pfunction.bNative)) ) { s = COMMA; }

                   	 
                   	input.Seek(index15_86);
                   	if ( s >= 0 ) return s;
                   	break;

               	// State 27 has a single exit: RBRACKET leads to the state numbered by COMMENT's
               	// value, for either flag value.
               	case 27 : 
                   	int LA15_87 = input.LA(1);
                   	 
                   	int index15_87 = input.Index;
                   	input.Rewind();
                   	s = -1;
                   	if ( (LA15_87 == RBRACKET) && ((function_stack.Peek().pfunction.bNative || !function_stack.Peek().pfunction.bNative)) ) { s = COMMENT; }

                   	 
                   	input.Seek(index15_87);
                   	if ( s >= 0 ) return s;
                   	break;

               	// State 28 checks the same conditions as state 8.
               	case 28 : 
                   	int LA15_88 = input.LA(1);
                   	 
                   	int index15_88 = input.Index;
                   	input.Rewind();
                   	s = -1;
                   	if ( (LA15_88 == ID) && ((function_stack.Peek().pfunction.bNative || !function_stack.Peek().pfunction.bNative)) ) { s = 8; }
                   	else if ( (LA15_88 == FUNCTION || LA15_88 == PROPERTY) && ((function_stack.Peek().pfunction.bNative)) ) { s = 2; }

                   	 
                   	input.Seek(index15_88);
                   	if ( s >= 0 ) return s;
                   	break;

               	// State 29 has the same shape as state 9, with COLON leading to the state numbered
               	// by CALLPARAMS's value and LBRACKET to the one numbered by CONST's value.
               	case 29 : 
                   	int LA15_90 = input.LA(1);
                   	 
                   	int index15_90 = input.Index;
                   	input.Rewind();
                   	s = -1;
                   	// ID, COLON and LBRACKET are accepted for either flag value; FUNCTION or
                   	// PROPERTY need a native function and the operator tokens a non-native one.
                   	if ( (LA15_90 == ID) && ((function_stack.Peek().pfunction.bNative || !function_stack.Peek().pfunction.bNative)) ) { s = 8; }
                   	else if ( (LA15_90 == COLON) && ((function_stack.Peek().pfunction.bNative || !function_stack.Peek().pfunction.bNative)) ) { s = CALLPARAMS; }
                   	else if ( (LA15_90 == LBRACKET) && ((function_stack.Peek().pfunction.bNative || !function_stack.Peek().pfunction.bNative)) ) { s = CONST; }
                   	else if ( (LA15_90 == FUNCTION || LA15_90 == PROPERTY) && ((function_stack.Peek().pfunction.bNative)) ) { s = 2; }
                   	else if ( (LA15_90 == AND || LA15_90 == AS || LA15_90 == DIVIDE || LA15_90 == DOT || (LA15_90 >= EOL && LA15_90 <= EQ) || (LA15_90 >= GT && LA15_90 <= GTE) || LA15_90 == IS || (LA15_90 >= LT && LA15_90 <= MINUS) || LA15_90 == MOD || LA15_90 == MULT || LA15_90 == NE || LA15_90 == OR || LA15_90 == PLUS) && ((!function_stack.Peek().pfunction.bNative)) ) { s = 5; }

                   	 
                   	input.Seek(index15_90);
                   	if ( s >= 0 ) return s;
                   	break;

               	// State 30 checks the same conditions as state 8.
               	case 30 : 
                   	int LA15_92 = input.LA(1);
                   	 
                   	int index15_92 = input.Index;
                   	input.Rewind();
                   	s = -1;
                   	if ( (LA15_92 == ID) && ((function_stack.Peek().pfunction.bNative || !function_stack.Peek().pfunction.bNative)) ) { s = 8; }
                   	else if ( (LA15_92 == FUNCTION || LA15_92 == PROPERTY) && ((function_stack.Peek().pfunction.bNative)) ) { s = 2; }

                   	 
                   	input.Seek(index15_92);
                   	if ( s >= 0 ) return s;
                   	break;

               	// State 31 checks the same conditions as state 25.
               	case 31 : 
                   	int LA15_95 = input.LA(1);
                   	 
                   	int index15_95 = input.Index;
                   	input.Rewind();
                   	s = -1;
                   	if ( (LA15_95 == RBRACKET) && ((function_stack.Peek().pfunction.bNative || !function_stack.Peek().pfunction.bNative)) ) { s = COLON; }
                   	else if ( (LA15_95 == BOOL || LA15_95 == FLOAT || LA15_95 == ID || LA15_95 == INTEGER || LA15_95 == LENGTH || LA15_95 == LPAREN || LA15_95 == MINUS || LA15_95 == NEW || (LA15_95 >= NONE && LA15_95 <= NOT) || LA15_95 == STRING) && ((!function_stack.Peek().pfunction.bNative)) ) { s = 5; }

                   	 
                   	input.Seek(index15_95);
                   	if ( s >= 0 ) return s;
                   	break;
		}

		// While the parser is backtracking, a failed prediction must not throw: the failed flag is
		// set and -1 returned so the enclosing speculative attempt can give up and let another
		// alternative be tried.
		if (state.backtracking > 0) {state.failed = true; return -1;}
		// The exception carries the decision's description, the decision number 15 and the saved
		// starting state _s, since s itself now holds -1.
		NoViableAltException nvae15 =
			new NoViableAltException(dfa.Description, 15, _s, input);
		// dfa.Error is called before throwing so the DFA can report the failure through its own
		// error hook.
		dfa.Error(nvae15);
		// Outside backtracking the failure propagates to the calling rule as a
		// NoViableAltException, which the rule's error handling then deals with.
		throw nvae15;
	}

}

}
