/*
 * Parses three pieces of a script: a single call parameter, a whole state block, and one function
 * or event inside a state. Each rule looks at the next token to pick an alternative, matches
 * tokens and calls sub-rules, and then, only when not backtracking, records what it read through
 * AddFunctionParameter, SetAutoState or AddObjectFunction and rewrites the matched tokens into a
 * tree. stateBlock calls stateFuncOrEvent in a loop, giving each call a state name built from the
 * state's ID, and stateFuncOrEvent passes that name on to the function or eventFunc rule and to
 * AddObjectFunction. While backtracking, a mismatch only sets state.failed and returns; otherwise
 * a RecognitionException is reported, recovered from and turned into an error node.
 */
using System.Collections.Generic;
using Antlr.Runtime;
using IList = System.Collections.IList;
using ArrayList = System.Collections.ArrayList;

using IDictionary = System.Collections.IDictionary;
using Hashtable = System.Collections.Hashtable;
using Antlr.Runtime.Tree;
using RewriteRuleITokenStream = Antlr.Runtime.Tree.RewriteRuleTokenStream;

namespace PCompiler
{
#pragma warning disable CA1707 // Identifiers should not contain underscores
	public partial class PapyrusParser : Parser
	{
		/// <summary>
		/// Reads one parameter and appends its name and type to the two caller-owned lists through
		/// AddFunctionParameter, so the lists grow in the order parameters are read. Every
		/// alternative ends in an ID, and the PARAM tree node takes its position from that name
		/// token.
		/// </summary>
		[GrammarRule ( "callParameter" )]
		private AstParserRuleReturnScope<object, IToken> callParameter ( List<string> apParamNamesA, List<ScriptVariableType> apParamTypesA ) {
			// The scope pushed here is popped in the finally block, so every exit keeps the stack
			// balanced, including early returns on state.failed and caught errors.
			callParameter_stack.Push ( new PapyrusParser.callParameter_scope ( this ) );
			AstParserRuleReturnScope<object, IToken> retval = new AstParserRuleReturnScope<object, IToken> ();
			// Start is the first token not yet consumed; together with Stop, which is set after
			// matching, it marks the token range of the result tree.
			retval.Start = input.LT ( 1 );

			object root_0 = null;

			// Labels for alternatives that do not run stay null; name is the only label set in
			// every alternative.
			IToken name = null;
			IToken eq = null;
			IToken sevname = null;
			IToken cevname = null;
			IToken cvarname = null;
			PapyrusParser.type_return type84 = default ( PapyrusParser.type_return );
			PapyrusParser.signedConstant_return signedConstant85 = default ( PapyrusParser.signedConstant_return );

			// These streams collect matched tokens and subtrees, and the rewrite step takes from
			// them to build the tree.
			RewriteRuleITokenStream stream_ID = new RewriteRuleITokenStream ( adaptor, "token ID" );
			RewriteRuleITokenStream stream_EQUALS = new RewriteRuleITokenStream ( adaptor, "token EQUALS" );
			RewriteRuleITokenStream stream_SCRIPTEVENTNAME = new RewriteRuleITokenStream ( adaptor, "token SCRIPTEVENTNAME" );
			RewriteRuleITokenStream stream_CUSTOMEVENTNAME = new RewriteRuleITokenStream ( adaptor, "token CUSTOMEVENTNAME" );
			RewriteRuleITokenStream stream_STRUCTVARNAME = new RewriteRuleITokenStream ( adaptor, "token STRUCTVARNAME" );
			RewriteRuleSubtreeStream stream_type = new RewriteRuleSubtreeStream ( adaptor, "rule type" );
			RewriteRuleSubtreeStream stream_signedConstant = new RewriteRuleSubtreeStream ( adaptor, "rule signedConstant" );
			try {
				int alt85 = 4;
				// One token of lookahead picks the alternative: BASETYPE or ID starts a typed
				// parameter, and each of the three special name tokens picks its own alternative.
				switch ( input.LA ( 1 ) ) {
				case BASETYPE:
				case ID: {
						alt85 = 1;
					}
					break;
				case SCRIPTEVENTNAME: {
						alt85 = 2;
					}
					break;
				case CUSTOMEVENTNAME: {
						alt85 = 3;
					}
					break;
				case STRUCTVARNAME: {
						alt85 = 4;
					}
					break;
				default:
					// Under backtracking an unexpected token only flags failure, so the enclosing
					// speculative parse can try something else; otherwise the exception goes to
					// the catch below.
					if ( state.backtracking > 0 ) { state.failed = true; return retval; }
					NoViableAltException nvae = new NoViableAltException ( "", BETAONLY, 0, input, 1 );

					throw nvae;
				}

				switch ( alt85 ) {
				case 1: {
						// The follow set pushed around each sub-rule call tells error recovery
						// which tokens may come next.
						PushFollow ( Follow._type_in_callParameter1509 );
						type84 = type ();

						PopFollow ();
						if ( state.failed ) {
							return retval;
						}

						// Subtrees and tokens are collected only when not backtracking, because no
						// tree is built during a speculative parse.
						if ( state.backtracking == 0 ) stream_type.Add ( type84.Tree );
						name = ( IToken ) Match ( input, ID, Follow._ID_in_callParameter1513 );
						if ( state.failed ) {
							return retval;
						}

						if ( state.backtracking == 0 ) { stream_ID.Add ( name ); }

						// The default value is optional. It is parsed only when the very next
						// token is EQUALS, and then a signedConstant must follow or the rule
						// fails.
						int alt86 = 2;
						try {
							int LA86_1 = input.LA ( 1 );

							if ( ( LA86_1 == EQUALS ) ) {
								alt86 = 1;
							}
						} finally {
						}

						if ( alt86 == 1 ) {
							// eq= EQUALS signedConstant
							{
								eq = ( IToken ) Match ( input, EQUALS, Follow._EQUALS_in_callParameter1516 );
								if ( state.failed ) {
									return retval;
								}

								if ( state.backtracking == 0 ) { stream_EQUALS.Add ( eq ); }

								PushFollow ( Follow._signedConstant_in_callParameter1518 );
								signedConstant85 = signedConstant ();

								PopFollow ();
								if ( state.failed ) {
									return retval;
								}

								if ( state.backtracking == 0 ) stream_signedConstant.Add ( signedConstant85.Tree );
							}
						}

						if ( state.backtracking == 0 ) {
							// The parameter is recorded before its tree is built. The type comes
							// from the type rule's pType, and the default is the constant's
							// sValue, or null when the EQUALS branch did not run and
							// signedConstant85 is still unset.
							AddFunctionParameter ( apParamNamesA, apParamTypesA, name.Text, ( type84 != null ? type84.pType : null ), ( signedConstant85 != null ? signedConstant85.sValue : null ), name );
						}

						if ( state.backtracking == 0 ) {

							// AST REWRITE
							// elements:          name, signedConstant, type
							// token labels:      name
							// rule labels:       retval
							if ( state.backtracking == 0 ) {
								retval.Tree = root_0;
								RewriteRuleITokenStream stream_name = new RewriteRuleITokenStream ( adaptor, "token name", name );
								RewriteRuleSubtreeStream stream_retval = new RewriteRuleSubtreeStream ( adaptor, "rule retval", retval != null ? retval.Tree : null );

								root_0 = ( object ) adaptor.Nil ();
								// -> ^( PARAM type $name ( signedConstant )? )
								{
									{
										object root_1 = ( object ) adaptor.Nil ();
										// Example: a type subtree, ID x, EQUALS and a constant
										// become ^(PARAM type x constant), and without a default
										// the PARAM node has only two children. The PARAM node
										// carries name's position but the text "parameter".
										root_1 = ( object ) adaptor.BecomeRoot ( ( object ) adaptor.Create ( PARAM, name, "parameter" ), root_1 );

										adaptor.AddChild ( root_1, stream_type.NextTree () );
										adaptor.AddChild ( root_1, stream_name.NextNode () );
										// ( signedConstant )?
										if ( stream_signedConstant.HasNext ) {
											adaptor.AddChild ( root_1, stream_signedConstant.NextTree () );
										}
										stream_signedConstant.Reset ();

										adaptor.AddChild ( root_0, root_1 );
									}

								}

								retval.Tree = root_0;
							}
						}
					}
					break;
				case 2: {
						sevname = ( IToken ) Match ( input, SCRIPTEVENTNAME, Follow._SCRIPTEVENTNAME_in_callParameter1549 );
						if ( state.failed ) {
							return retval;
						}

						if ( state.backtracking == 0 ) { stream_SCRIPTEVENTNAME.Add ( sevname ); }

						name = ( IToken ) Match ( input, ID, Follow._ID_in_callParameter1551 );
						if ( state.failed ) {
							return retval;
						}

						if ( state.backtracking == 0 ) { stream_ID.Add ( name ); }

						if ( state.backtracking == 0 ) {
							// The symbol records a scripteventname variable type, but the tree
							// below gives the parameter a BASETYPE node with text "string", so
							// later tree passes see a string parameter. This alternative accepts
							// no default value.
							AddFunctionParameter ( apParamNamesA, apParamTypesA, name.Text, ConstructVarType ( "scripteventname", null ), null, name );
						}

						if ( state.backtracking == 0 ) {

							// AST REWRITE
							// elements:          ID, SCRIPTEVENTNAME
							// rule labels:       retval
							if ( state.backtracking == 0 ) {
								retval.Tree = root_0;
								RewriteRuleSubtreeStream stream_retval = new RewriteRuleSubtreeStream ( adaptor, "rule retval", retval != null ? retval.Tree : null );

								root_0 = ( object ) adaptor.Nil ();
								// -> ^( PARAM BASETYPE[ \"string\", sevname ] ID )
								{
									{
										object root_1 = ( object ) adaptor.Nil ();
										root_1 = ( object ) adaptor.BecomeRoot ( ( object ) adaptor.Create ( PARAM, name, "parameter" ), root_1 );

										// The BASETYPE node is created from the SCRIPTEVENTNAME
										// token, so it keeps that token's position while its text
										// is replaced by "string".
										adaptor.AddChild ( root_1, ( object ) adaptor.Create ( BASETYPE, sevname, "string" ) );
										adaptor.AddChild ( root_1, stream_ID.NextNode () );

										adaptor.AddChild ( root_0, root_1 );
									}

								}

								retval.Tree = root_0;
							}
						}
					}
					break;
				case 3: {
						cevname = ( IToken ) Match ( input, CUSTOMEVENTNAME, Follow._CUSTOMEVENTNAME_in_callParameter1578 );
						if ( state.failed ) {
							return retval;
						}

						if ( state.backtracking == 0 ) { stream_CUSTOMEVENTNAME.Add ( cevname ); }

						name = ( IToken ) Match ( input, ID, Follow._ID_in_callParameter1580 );
						if ( state.failed ) {
							return retval;
						}

						if ( state.backtracking == 0 ) { stream_ID.Add ( name ); }

						if ( state.backtracking == 0 ) {
							// Same shape as the script-event alternative: a customeventname type
							// is recorded for the symbol and the tree gets a string BASETYPE.
							AddFunctionParameter ( apParamNamesA, apParamTypesA, name.Text, ConstructVarType ( "customeventname", null ), null, name );
						}

						if ( state.backtracking == 0 ) {

							// AST REWRITE
							// elements:          ID, CUSTOMEVENTNAME
							// rule labels:       retval
							if ( state.backtracking == 0 ) {
								retval.Tree = root_0;
								RewriteRuleSubtreeStream stream_retval = new RewriteRuleSubtreeStream ( adaptor, "rule retval", retval != null ? retval.Tree : null );

								root_0 = ( object ) adaptor.Nil ();
								// -> ^( PARAM BASETYPE[ \"string\", cevname ] ID )
								{
									{
										object root_1 = ( object ) adaptor.Nil ();
										root_1 = ( object ) adaptor.BecomeRoot ( ( object ) adaptor.Create ( PARAM, name, "parameter" ), root_1 );

										adaptor.AddChild ( root_1, ( object ) adaptor.Create ( BASETYPE, cevname, "string" ) );
										adaptor.AddChild ( root_1, stream_ID.NextNode () );

										adaptor.AddChild ( root_0, root_1 );
									}

								}

								retval.Tree = root_0;
							}
						}
					}
					break;
				case 4: {
						cvarname = ( IToken ) Match ( input, STRUCTVARNAME, Follow._STRUCTVARNAME_in_callParameter1607 );
						if ( state.failed ) {
							return retval;
						}

						if ( state.backtracking == 0 ) { stream_STRUCTVARNAME.Add ( cvarname ); }

						name = ( IToken ) Match ( input, ID, Follow._ID_in_callParameter1609 );
						if ( state.failed ) {
							return retval;
						}

						if ( state.backtracking == 0 ) { stream_ID.Add ( name ); }

						if ( state.backtracking == 0 ) {
							// Same shape again: a structvarname type is recorded for the symbol
							// and the tree gets a string BASETYPE placed at the STRUCTVARNAME
							// token.
							AddFunctionParameter ( apParamNamesA, apParamTypesA, name.Text, ConstructVarType ( "structvarname", null ), null, name );
						}

						if ( state.backtracking == 0 ) {

							// AST REWRITE
							// elements:          STRUCTVARNAME, ID
							// rule labels:       retval
							if ( state.backtracking == 0 ) {
								retval.Tree = root_0;
								RewriteRuleSubtreeStream stream_retval = new RewriteRuleSubtreeStream ( adaptor, "rule retval", retval != null ? retval.Tree : null );

								root_0 = ( object ) adaptor.Nil ();
								// -> ^( PARAM BASETYPE[ \"string\", cvarname ] ID )
								{
									{
										object root_1 = ( object ) adaptor.Nil ();
										root_1 = ( object ) adaptor.BecomeRoot ( ( object ) adaptor.Create ( PARAM, name, "parameter" ), root_1 );

										adaptor.AddChild ( root_1, ( object ) adaptor.Create ( BASETYPE, cvarname, "string" ) );
										adaptor.AddChild ( root_1, stream_ID.NextNode () );

										adaptor.AddChild ( root_0, root_1 );
									}

								}

								retval.Tree = root_0;
							}
						}
					}
					break;

				}
				// LT(-1) is the last token consumed by whichever alternative ran, and it closes
				// the tree's token range.
				retval.Stop = input.LT ( -1 );

				if ( state.backtracking == 0 ) {

					// RulePostProcessing removes the nil root around the single PARAM subtree.
					// This step and the boundary setting are skipped while backtracking.
					retval.Tree = ( object ) adaptor.RulePostProcessing ( root_0 );
					adaptor.SetTokenBoundaries ( retval.Tree, ( IToken ) retval.Start, ( IToken ) retval.Stop );
				}
			} catch ( RecognitionException re ) {
				// Errors do not propagate. After reporting, Recover skips input to resynchronize,
				// and the caller gets an error node spanning from Start to the last consumed
				// token.
				ReportError ( re );
				Recover ( input, re );
				retval.Tree = ( object ) adaptor.ErrorNode ( input, ( IToken ) retval.Start, input.LT ( -1 ), re );
			} finally {
				callParameter_stack.Pop ();
			}

			return retval;
		}


		/// <summary>
		/// Reads an optional AUTO, then STATE, the state's ID and a terminator, then any number of
		/// functions or events, then ENDSTATE and a terminator. The semantic checks run only after
		/// the whole block is parsed, so by then the contained members are already registered
		/// through stateFuncOrEvent.
		/// </summary>
		[GrammarRule ( "stateBlock" )]
		private AstParserRuleReturnScope<object, IToken> stateBlock () {
			AstParserRuleReturnScope<object, IToken> retval = new AstParserRuleReturnScope<object, IToken> ();
			retval.Start = input.LT ( 1 );

			object root_0 = null;

			IToken autostate = null;
			IToken sstate = null;
			IToken id = null;
			IToken estate = null;
			AstParserRuleReturnScope<object, IToken> terminator97 = null;
			AstParserRuleReturnScope<object, IToken> terminator98 = null;
			AstParserRuleReturnScope<object, IToken> stateFuncOrEvent99 = null;

			RewriteRuleITokenStream stream_AUTO = new RewriteRuleITokenStream ( adaptor, "token AUTO" );
			RewriteRuleITokenStream stream_STATE = new RewriteRuleITokenStream ( adaptor, "token STATE" );
			RewriteRuleITokenStream stream_ID = new RewriteRuleITokenStream ( adaptor, "token ID" );
			RewriteRuleITokenStream stream_ENDSTATE = new RewriteRuleITokenStream ( adaptor, "token ENDSTATE" );
			RewriteRuleSubtreeStream stream_terminator = new RewriteRuleSubtreeStream ( adaptor, "rule terminator" );
			RewriteRuleSubtreeStream stream_stateFuncOrEvent = new RewriteRuleSubtreeStream ( adaptor, "rule stateFuncOrEvent" );
			try {
				// (autostate= AUTO )? sstate= STATE id= ID terminator ( stateFuncOrEvent[new ScriptObjectStateName($id.text)] )* estate= ENDSTATE terminator
				{
					// (autostate= AUTO )?
					int	alt93 = 2;
					try {
						int LA93_1 = input.LA ( 1 );

						// AUTO is taken only if it is the very next token. Otherwise autostate
						// stays null, and that later decides whether SetAutoState is called.
						if ( ( LA93_1 == AUTO ) ) {
							alt93 = 1;
						}
					} finally {
					}
					if ( alt93 == 1 ) {
						// autostate= AUTO
						{
							autostate = ( IToken ) Match ( input, AUTO, Follow._AUTO_in_stateBlock1643 );
							if ( state.failed ) {
								return retval;
							}

							if ( state.backtracking == 0 ) { stream_AUTO.Add ( autostate ); }

						}
					}

					// STATE and the ID are required. Outside backtracking, a missing token throws
					// and ends in the catch below.
					sstate = ( IToken ) Match ( input, STATE, Follow._STATE_in_stateBlock1646 );
					if ( state.failed ) {
						return retval;
					}

					if ( state.backtracking == 0 ) { stream_STATE.Add ( sstate ); }

					id = ( IToken ) Match ( input, ID, Follow._ID_in_stateBlock1648 );
					if ( state.failed ) {
						return retval;
					}

					if ( state.backtracking == 0 ) { stream_ID.Add ( id ); }

					PushFollow ( Follow._terminator_in_stateBlock1650 );
					terminator97 = terminator ();

					PopFollow ();
					if ( state.failed ) {
						return retval;
					}

					if ( state.backtracking == 0 ) stream_terminator.Add ( terminator97.Tree );
					// ( stateFuncOrEvent[new ScriptObjectStateName($id.text)] )*
					while ( true ) {

						int alt94 = 2;
						try {
							int LA94_0 = input.LA ( 1 );

							// The loop continues while the next token can start a member:
							// BASETYPE, ID, EVENT or FUNCTION, which together are the cases
							// stateFuncOrEvent accepts. Any other token ends the loop, and that
							// token must then be ENDSTATE.
							if ( ( LA94_0 == BASETYPE || LA94_0 == ID || LA94_0 == EVENT || LA94_0 == FUNCTION ) ) {
								alt94 = 1;
							}


						} finally {
						}

						if ( alt94 != 1 ) {
							break;
						}

						// stateFuncOrEvent[new ScriptObjectStateName($id.text)]
						{
							PushFollow ( Follow._stateFuncOrEvent_in_stateBlock1653 );
							// Each member gets its own ScriptObjectStateName built from the
							// state's ID text, so every function or event is registered under this
							// state.
							stateFuncOrEvent99 = stateFuncOrEvent ( new ScriptObjectStateName ( id.Text ) );

							PopFollow ();
							if ( state.failed ) {
								return retval;
							}

							if ( state.backtracking == 0 ) stream_stateFuncOrEvent.Add ( stateFuncOrEvent99.Tree );
						}
					}

					// estate= ENDSTATE
					{
						estate = ( IToken ) Match ( input, ENDSTATE, Follow._ENDSTATE_in_stateBlock1658 );
						if ( state.failed ) {
							return retval;
						}

						if ( state.backtracking == 0 ) { stream_ENDSTATE.Add ( estate ); }

					}

					PushFollow ( Follow._terminator_in_stateBlock1660 );
					terminator98 = terminator ();

					PopFollow ();
					if ( state.failed ) {
						return retval;
					}

					if ( state.backtracking == 0 ) stream_terminator.Add ( terminator98.Tree );
					if ( state.backtracking == 0 ) {
						// Because this check runs after the body is parsed, a const script still
						// has its state's members registered and its tree built. The error is
						// reported at the line and column of the STATE token.
						if ( pObjType.Const ) { OnError ( "const scripts may not have states", sstate.Line, sstate.CharPositionInLine ); }

						// Only a block that begins with AUTO calls SetAutoState, passing a new
						// state name and the AUTO token.
						if ( autostate != null ) { SetAutoState ( new ScriptObjectStateName ( id.Text ), autostate ); }
					}

					if ( state.backtracking == 0 ) {

						// AST REWRITE
						// elements:          AUTO, STATE, ID, stateFuncOrEvent
						// rule labels:       retval
						if ( state.backtracking == 0 ) {
							retval.Tree = root_0;
							RewriteRuleSubtreeStream stream_retval = new RewriteRuleSubtreeStream ( adaptor, "rule retval", retval != null ? retval.Tree : null );

							root_0 = ( object ) adaptor.Nil ();
							// -> ^( STATE ID ( AUTO )? ( stateFuncOrEvent )* )
							{
								{
									object root_1 = ( object ) adaptor.Nil ();
									// The STATE token becomes the root. Example: AUTO STATE
									// Waiting with two members is rewritten to ^(STATE Waiting
									// AUTO m1 m2); AUTO moves after the ID, and ENDSTATE and both
									// terminators are left out of the tree.
									root_1 = ( object ) adaptor.BecomeRoot ( stream_STATE.NextNode (), root_1 );

									adaptor.AddChild ( root_1, stream_ID.NextNode () );
									// ( AUTO )?
									if ( stream_AUTO.HasNext ) {
										adaptor.AddChild ( root_1, stream_AUTO.NextNode () );
									}
									stream_AUTO.Reset ();
									// ( stateFuncOrEvent )*
									while ( stream_stateFuncOrEvent.HasNext ) {
										adaptor.AddChild ( root_1, stream_stateFuncOrEvent.NextTree () );

									}
									stream_stateFuncOrEvent.Reset ();

									adaptor.AddChild ( root_0, root_1 );
								}

							}

							retval.Tree = root_0;
						}
					}
				}

				retval.Stop = input.LT ( -1 );

				if ( state.backtracking == 0 ) {

					retval.Tree = ( object ) adaptor.RulePostProcessing ( root_0 );
					adaptor.SetTokenBoundaries ( retval.Tree, ( IToken ) retval.Start, ( IToken ) retval.Stop );
				}
			} catch ( RecognitionException re ) {
				ReportError ( re );
				Recover ( input, re );
				// As in callParameter, a recognition error yields an error node instead of an
				// exception. The const check and SetAutoState do not run if the error occurs
				// before them.
				retval.Tree = ( object ) adaptor.ErrorNode ( input, ( IToken ) retval.Start, input.LT ( -1 ), re );
			} finally {
			}

			return retval;
		}


		/// <summary>
		/// Parses one member of a state and registers it with AddObjectFunction under aState. No
		/// rewrite is applied, so the sub-rule's tree becomes the result once post-processing
		/// removes the nil root.
		/// </summary>
		[GrammarRule ( "stateFuncOrEvent" )]
		private AstParserRuleReturnScope<object, IToken> stateFuncOrEvent ( ScriptObjectStateName aState ) {
			AstParserRuleReturnScope<object, IToken> retval = new AstParserRuleReturnScope<object, IToken> ();
			retval.Start = input.LT ( 1 );

			object root_0 = null;

			PapyrusParser.function_return function100 = default ( PapyrusParser.function_return );
			PapyrusParser.eventFunc_return eventFunc101 = default ( PapyrusParser.eventFunc_return );

			try {
				// ( function[ false, aState, \"\" ] | eventFunc[aState] )
				int	alt96 = 2;
				try {
					int LA96_0 = input.LA ( 1 );

					// BASETYPE, ID or FUNCTION selects a function and EVENT selects an event.
					// This set must match the loop condition in stateBlock, or a member that the
					// loop accepts would fail here with no viable alternative.
					if ( ( LA96_0 == BASETYPE || LA96_0 == ID || LA96_0 == FUNCTION ) ) {
						alt96 = 1;
					} else if ( ( LA96_0 == EVENT ) ) {
						alt96 = 2;
					} else {
						if ( state.backtracking > 0 ) { state.failed = true; return retval; }
						NoViableAltException nvae = new NoViableAltException ( "", CALL, 0, input, 1 );

						throw nvae;
					}
				} finally {
				}
				switch ( alt96 ) {
				case 1: {
						// function[ false, aState, \"\" ]
						{
							root_0 = ( object ) adaptor.Nil ();

							PushFollow ( Follow._function_in_stateFuncOrEvent1695 );
							function100 = function ( false, aState, "" );

							PopFollow ();
							if ( state.failed ) {
								return retval;
							}

							if ( state.backtracking == 0 ) adaptor.AddChild ( root_0, function100.Tree );
							if ( state.backtracking == 0 ) {
								// Registration runs only after the member parsed successfully and
								// only when not backtracking. The final argument is false here and
								// true in the event branch. If the return value is null, the call
								// falls back to a default ScriptFunctionName and passes null for
								// the function and the start token.
								AddObjectFunction ( aState, ( function100 != null ? function100.FuncName : default ( ScriptFunctionName ) ), ( function100 != null ? function100.pFunction : null ), ( function100 != null ? function100.Start : null ), false );
							}
						}
					}
					break;
				case 2: {
						// eventFunc[aState]
						{
							root_0 = ( object ) adaptor.Nil ();

							PushFollow ( Follow._eventFunc_in_stateFuncOrEvent1708 );
							eventFunc101 = eventFunc ( aState );

							PopFollow ();
							if ( state.failed ) {
								return retval;
							}

							if ( state.backtracking == 0 ) adaptor.AddChild ( root_0, eventFunc101.Tree );
							if ( state.backtracking == 0 ) {
								// Same registration for an event, using its EventName and
								// pEventFunction, with the final argument true.
								AddObjectFunction ( aState, ( eventFunc101 != null ? eventFunc101.EventName : default ( ScriptFunctionName ) ), ( eventFunc101 != null ? eventFunc101.pEventFunction : null ), ( eventFunc101 != null ? eventFunc101.Start : null ), true );
							}
						}
					}
					break;

				}
				retval.Stop = input.LT ( -1 );

				if ( state.backtracking == 0 ) {

					retval.Tree = ( object ) adaptor.RulePostProcessing ( root_0 );
					adaptor.SetTokenBoundaries ( retval.Tree, ( IToken ) retval.Start, ( IToken ) retval.Stop );
				}
			} catch ( RecognitionException re ) {
				ReportError ( re );
				Recover ( input, re );
				// A failed member yields an error node. stateBlock's loop then checks the next
				// token again, so the remaining members are still parsed after recovery.
				retval.Tree = ( object ) adaptor.ErrorNode ( input, ( IToken ) retval.Start, input.LT ( -1 ), re );
			} finally {
			}

			return retval;
		}
	}
#pragma warning restore CA1707 // Identifiers should not contain underscores
}
