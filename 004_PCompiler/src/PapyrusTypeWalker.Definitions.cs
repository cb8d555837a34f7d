/*
 * Walks the definition subtrees of a script's syntax tree, copies each matched subtree into an
 * output tree and runs semantic checks on the definitions. definitionOrBlock reads the type of the
 * next node and hands off to one of nine sub-rules. fieldDefinition, guardDefinition and
 * customEventDefinition each match their node and then pass the name, token and related data to a
 * Check method. function pushes a scope onto function_stack and walks the header and optional
 * body. It then checks the function and clears pUnusedTempVarsByType before popping the scope. A
 * RecognitionException in any rule is reported and recovered from locally, and the rule returns
 * whatever tree it had built so far.
 */
namespace PCompiler
{
    #pragma warning disable CA1050
    using Antlr.Runtime;
    using Hashtable = System.Collections.Hashtable;
    using Antlr.Runtime.Tree;

    using Antlr.Runtime.Misc;
    public partial class PapyrusTypeWalker : TreeParser
    {
        // $ANTLR start "definitionOrBlock"
        // F:\\PapyrusTypeWalker.g:242:1: definitionOrBlock : ( fieldDefinition[false] | guardDefinition | customEventDefinition -> | function[ScriptObjectStateName.EmptyC, ""] | eventFunc[ScriptObjectStateName.EmptyC] | stateBlock | propertyBlock | groupBlock | structBlock );
        [GrammarRule("definitionOrBlock")]
        private AstTreeRuleReturnScope<CommonTree,CommonTree> definitionOrBlock()
        {   
            // Result scope shared by every alternative: Start marks the first input node, and Tree
            // receives the rebuilt subtree at the end.
            AstTreeRuleReturnScope<CommonTree,CommonTree> retval = new AstTreeRuleReturnScope<CommonTree,CommonTree>();
            retval.Start = (CommonTree)input.LT(1);
            CommonTree root_0 = null;

            // Each sub-rule result keeps its default (null) unless its alternative is chosen, so
            // at most one of these nine is ever assigned in a call.
            AstTreeRuleReturnScope<CommonTree,CommonTree> fieldDefinition1 = default(AstTreeRuleReturnScope<CommonTree,CommonTree>);
            AstTreeRuleReturnScope<CommonTree,CommonTree> guardDefinition2 = default(AstTreeRuleReturnScope<CommonTree,CommonTree>);
            AstTreeRuleReturnScope<CommonTree,CommonTree> customEventDefinition3 = default(AstTreeRuleReturnScope<CommonTree,CommonTree>);
            function_return function4 = default(function_return);
            AstTreeRuleReturnScope<CommonTree,CommonTree> eventFunc5 = default(AstTreeRuleReturnScope<CommonTree,CommonTree>);
            AstTreeRuleReturnScope<CommonTree,CommonTree> stateBlock6 = default(AstTreeRuleReturnScope<CommonTree,CommonTree>);
            AstTreeRuleReturnScope<CommonTree,CommonTree> propertyBlock7 = default(AstTreeRuleReturnScope<CommonTree,CommonTree>);
            AstTreeRuleReturnScope<CommonTree,CommonTree> groupBlock8 = default(AstTreeRuleReturnScope<CommonTree,CommonTree>);
            AstTreeRuleReturnScope<CommonTree,CommonTree> structBlock9 = default(AstTreeRuleReturnScope<CommonTree,CommonTree>);
            RewriteRuleSubtreeStream stream_customEventDefinition = new RewriteRuleSubtreeStream(this.adaptor,"rule customEventDefinition");
            // DebugEnterRule and DebugExitRule bracket the rule for a debug listener; the outer
            // finally makes sure the exit call runs even when an exception leaves the rule.
            try { DebugEnterRule(GrammarFileName, "definitionOrBlock");
            DebugLocation(242, 1);
            try 
            {
                // F:\\PapyrusTypeWalker.g:243:6: ( fieldDefinition[false] | guardDefinition | customEventDefinition -> | function[ScriptObjectStateName.EmptyC, ""] | eventFunc[ScriptObjectStateName.EmptyC] | stateBlock | propertyBlock | groupBlock | structBlock )
                int alt4=9;
                try { DebugEnterDecision(4, decisionCanBacktrack[4]);
                // One node of lookahead decides the alternative: the token type of the next tree
                // node maps directly to a sub-rule, so no backtracking is needed.
                switch ( input.LA(1) ) 
                {
                case VAR:
                	{
                    alt4 = 1;
                    }
                    break;
                case GUARD:
                	{
                    alt4 = 2;
                    }
                    break;
                case CUSTOMEVENT:
                	{
                    alt4 = 3;
                    }
                    break;
                case FUNCTION:
                	{
                    alt4 = 4;
                    }
                    break;
                // This alternative accepts two token types, written by number with no named
                // constant here.
                case EVENT:
                case REMOTEEVENT:
                	{
                    alt4 = 5;
                    }
                    break;
                case STATE:
                	{
                    alt4 = 6;
                    }
                    break;
                // Two token types, both given by number, lead to the property block alternative.
                case AUTOPROP:
                case PROPERTY:
                	{
                    alt4 = 7;
                    }
                    break;
                case GROUP:
                	{
                    alt4 = 8;
                    }
                    break;
                case STRUCT:
                	{
                    alt4 = 9;
                    }
                    break;
				// Any other node type cannot start a definition, so a NoViableAltException is
				// raised; the catch below reports it and resynchronises the input.
				default:
				    NoViableAltException nvae__ = new NoViableAltException("", 4, 0, input, 1);
				
				    DebugRecognitionException(nvae__);
				    throw nvae__;
                }
                } finally { DebugExitDecision(4); }
                switch (alt4) 
                {
                    case 1 :
                        DebugEnterAlt(1);
                        // F:\\PapyrusTypeWalker.g:246:11: fieldDefinition[false]
                        {
                        	// A nil root collects the single child subtree; RulePostProcessing
                        	// later collapses a nil root with one child into that child.
                        	root_0 = (CommonTree)adaptor.Nil();

                        	DebugLocation(246, 36);
                        	// F:\\PapyrusTypeWalker.g:246:11: fieldDefinition[false]
                        	{
                        		DebugLocation(246, 11);
                        		// PushFollow stacks the follow set used for error recovery inside
                        		// the called rule; PopFollow removes it again once the call
                        		// returns.
                        		PushFollow(Follow._fieldDefinition_in_definitionOrBlock127);
                        		// Passes false for aIsStruct, so fields reached through this path
                        		// are checked as member variables, not struct fields.
                        		fieldDefinition1 = fieldDefinition(false);
                        		PopFollow();
                        		adaptor.AddChild(root_0, fieldDefinition1.Tree);

                        	}


                        }
                        break;
                    case 2 :
                        DebugEnterAlt(2);
                        // F:\\PapyrusTypeWalker.g:247:11: guardDefinition
                        {
                        	root_0 = (CommonTree)adaptor.Nil();

                        	DebugLocation(247, 11);
                        	PushFollow(Follow._guardDefinition_in_definitionOrBlock134);
                        	guardDefinition2 = guardDefinition();
                        	PopFollow();
                        	adaptor.AddChild(root_0, guardDefinition2.Tree);

                        }
                        break;
                    case 3 :
                        DebugEnterAlt(3);
                        // F:\\PapyrusTypeWalker.g:248:11: customEventDefinition
                        {
                        	// No nil root is created before this call because the rewrite below
                        	// replaces root_0 completely.
                        	DebugLocation(248, 11);
                        	PushFollow(Follow._customEventDefinition_in_definitionOrBlock140);
                        	// The custom event is still matched and checked inside
                        	// customEventDefinition, even though its tree is dropped from the
                        	// output afterwards.
                        	customEventDefinition3 = customEventDefinition();
                        	PopFollow();
                        	stream_customEventDefinition.Add(customEventDefinition3.Tree);

                        	{
 // AST REWRITE

                        	// rule labels:       retval
                        	retval.Tree = root_0;
                        	RewriteRuleSubtreeStream stream_retval = new RewriteRuleSubtreeStream(adaptor, "rule retval", retval!=null ? retval.Tree : null);

                        	// The empty rewrite sets root_0 to null, so a custom event definition
                        	// adds no node to the output tree; RulePostProcessing below then sees
                        	// a null root.
                        	root_0 = (CommonTree)adaptor.Nil();
                        	// 250:4: -> 
                        	{
                        	    root_0 = null;
                        	}
                        	retval.Tree = root_0;
                        	}
                        }
                        break;
                    case 4 :
                        DebugEnterAlt(4);
                        // F:\\PapyrusTypeWalker.g:251:11: function[ScriptObjectStateName.EmptyC, \"\"]
                        {
                        	root_0 = (CommonTree)adaptor.Nil();

                        	DebugLocation(251, 11);
                        	PushFollow(Follow._function_in_definitionOrBlock152);
                        	// A function at this level belongs to no state and no property, so it
                        	// receives ScriptObjectStateName.EmptyC and an empty property name.
                        	// The empty name later skips the unused-guard report in function.
                        	function4 = function(ScriptObjectStateName.EmptyC, "");
                        	PopFollow();
                        	adaptor.AddChild(root_0, function4.Tree);

                        }
                        break;
                    case 5 :
                        DebugEnterAlt(5);
                        // F:\\PapyrusTypeWalker.g:252:11: eventFunc[ScriptObjectStateName.EmptyC]
                        {
                        	root_0 = (CommonTree)adaptor.Nil();

                        	DebugLocation(252, 11);
                        	PushFollow(Follow._eventFunc_in_definitionOrBlock160);
                        	// Events at this level are also given ScriptObjectStateName.EmptyC as
                        	// their state.
                        	eventFunc5 = eventFunc(ScriptObjectStateName.EmptyC);
                        	PopFollow();
                        	adaptor.AddChild(root_0, eventFunc5.Tree);

                        }
                        break;
                    case 6 :
                        DebugEnterAlt(6);
                        // F:\\PapyrusTypeWalker.g:253:11: stateBlock
                        {
                        	root_0 = (CommonTree)adaptor.Nil();

                        	DebugLocation(253, 11);
                        	PushFollow(Follow._stateBlock_in_definitionOrBlock167);
                        	stateBlock6 = stateBlock();
                        	PopFollow();
                        	adaptor.AddChild(root_0, stateBlock6.Tree);

                        }
                        break;
                    case 7 :
                        DebugEnterAlt(7);
                        // F:\\PapyrusTypeWalker.g:254:11: propertyBlock
                        {
                        	root_0 = (CommonTree)adaptor.Nil();

                        	DebugLocation(254, 11);
                        	PushFollow(Follow._propertyBlock_in_definitionOrBlock173);
                        	propertyBlock7 = propertyBlock();
                        	PopFollow();
                        	adaptor.AddChild(root_0, propertyBlock7.Tree);

                        }
                        break;
                    case 8 :
                        DebugEnterAlt(8);
                        // F:\\PapyrusTypeWalker.g:255:11: groupBlock
                        {
                        	root_0 = (CommonTree)adaptor.Nil();

                        	DebugLocation(255, 11);
                        	PushFollow(Follow._groupBlock_in_definitionOrBlock179);
                        	groupBlock8 = groupBlock();
                        	PopFollow();
                        	adaptor.AddChild(root_0, groupBlock8.Tree);

                        }
                        break;
                    case 9 :
                        DebugEnterAlt(9);
                        // F:\\PapyrusTypeWalker.g:256:11: structBlock
                        {
                        	root_0 = (CommonTree)adaptor.Nil();

                        	DebugLocation(256, 11);
                        	PushFollow(Follow._structBlock_in_definitionOrBlock185);
                        	structBlock9 = structBlock();
                        	PopFollow();
                        	adaptor.AddChild(root_0, structBlock9.Tree);

                        }
                        break;

                }

                // Reduces the nil root to the actual subtree for the chosen alternative, or leaves
                // null in the custom event case.
                retval.Tree = (CommonTree)adaptor.RulePostProcessing(root_0);
            }
            
            catch (RecognitionException re)
    	    {
                // ReportError records the problem and Recover consumes nodes to resynchronise, so
                // the walk continues with the next definition instead of aborting the pass.
                ReportError(re);
                Recover(input, re);
            }
            finally 
            {
        
        }
        DebugLocation(257, 5);
        } finally { DebugExitRule(GrammarFileName, "definitionOrBlock"); }
        // After a recovered error, the returned Tree may be null or only partly built.
        return retval;

        }
        // $ANTLR end "definitionOrBlock"

        // $ANTLR start "fieldDefinition"
        // F:\\PapyrusTypeWalker.g:262:2: fieldDefinition[bool aIsStruct] : ^( VAR type ID USER_FLAGS ( CONST )? ( constant )? ( DOCSTRING )? ) ;
        [GrammarRule("fieldDefinition")]
        private AstTreeRuleReturnScope<CommonTree,CommonTree> fieldDefinition(bool aIsStruct)
        {   
            // Matches one VAR subtree of the form type, ID, USER_FLAGS, then an optional CONST,
            // constant and DOCSTRING, in that fixed order.
            AstTreeRuleReturnScope<CommonTree,CommonTree> retval = new AstTreeRuleReturnScope<CommonTree,CommonTree>();
            retval.Start = (CommonTree)input.LT(1);
            CommonTree root_0 = null;

            CommonTree VAR16 = null;
            CommonTree ID10 = null;
            CommonTree USER_FLAGS11 = null;
            CommonTree CONST12 = null;
            CommonTree DOCSTRING15 = null;
            // type13 and constant14 stay null until their sub-rules run. The check at the end
            // relies on this to tell a missing constant from one that is present.
            type_return type13 = default(type_return);
            constant_return constant14 = default(constant_return);

            CommonTree VAR16_tree=null;
            CommonTree ID10_tree=null;
            CommonTree USER_FLAGS11_tree=null;
            CommonTree CONST12_tree=null;
            CommonTree DOCSTRING15_tree=null;

            try { DebugEnterRule(GrammarFileName, "fieldDefinition");
            DebugLocation(262, 2);
            try 
            {
            	// F:\\PapyrusTypeWalker.g:263:6: ( ^( VAR type ID USER_FLAGS ( CONST )? ( constant )? ( DOCSTRING )? ) )
            	DebugEnterAlt(1);
            	// F:\\PapyrusTypeWalker.g:263:8: ^( VAR type ID USER_FLAGS ( CONST )? ( constant )? ( DOCSTRING )? )
            	{
            		root_0 = (CommonTree)adaptor.Nil();

            		DebugLocation(263, 8);
            		{
            		// root_1 holds the copied VAR node together with its children; it is attached
            		// to root_0 only after the whole subtree has matched.
            		CommonTree root_1 = (CommonTree)adaptor.Nil();
            		DebugLocation(263, 10);
            		// Match throws a RecognitionException if the next node is not VAR, which sends
            		// control to the catch and skips the definition check.
            		VAR16 = (CommonTree)Match(input,VAR,Follow._VAR_in_fieldDefinition200);
            		// DupNode copies the input node so the output tree does not share nodes with
            		// the input tree.
            		VAR16_tree = (CommonTree)adaptor.DupNode(VAR16);

            		// BecomeRoot makes the copied VAR node the parent of everything added to
            		// root_1 afterwards.
            		root_1 = (CommonTree)adaptor.BecomeRoot(VAR16_tree, root_1);


            		// The Down token steps into the VAR node's children; the matching Up token
            		// further on steps back out.
            		Match(input, TokenTypes.Down, null);
            		DebugLocation(263, 14);
            		PushFollow(Follow._type_in_fieldDefinition202);
            		type13 = type();
            		PopFollow();
            		adaptor.AddChild(root_1, type13.Tree);
            		DebugLocation(263, 19);
            		ID10 = (CommonTree)Match(input,ID,Follow._ID_in_fieldDefinition206);
            		ID10_tree = (CommonTree)adaptor.DupNode(ID10);

            		adaptor.AddChild(root_1, ID10_tree);
            		DebugLocation(263, 22);
            		// USER_FLAGS is required, while everything after it is optional and is decided
            		// by a single lookahead each.
            		USER_FLAGS11 = (CommonTree)Match(input,USER_FLAGS,Follow._USER_FLAGS_in_fieldDefinition208);
            		USER_FLAGS11_tree = (CommonTree)adaptor.DupNode(USER_FLAGS11);

            		adaptor.AddChild(root_1, USER_FLAGS11_tree);
            		DebugLocation(263, 33);
            		// F:\\PapyrusTypeWalker.g:263:33: ( CONST )?
            		int alt1=2;
            		try { DebugEnterSubRule(1);
            		try { DebugEnterDecision(1, decisionCanBacktrack[1]);
            		// A CONST child is matched only when it is the very next node; otherwise alt1
            		// stays 2 and the subrule is skipped.
            		int LA1_0 = input.LA(1);

            		if ((LA1_0==CONST))
            		{
            			alt1 = 1;
            		}
            		} finally { DebugExitDecision(1); }
            		switch (alt1) 
            		{
            			case 1 :
            				DebugEnterAlt(1);
            				// F:\\PapyrusTypeWalker.g:263:33: CONST
            				{
            					DebugLocation(263, 33);
            					CONST12 = (CommonTree)Match(input,CONST,Follow._CONST_in_fieldDefinition210);
            					CONST12_tree = (CommonTree)adaptor.DupNode(CONST12);

            					adaptor.AddChild(root_1, CONST12_tree);

            				}
            				break;

            		}
            		} finally { DebugExitSubRule(1); }

            		DebugLocation(263, 40);
            		// F:\\PapyrusTypeWalker.g:263:41: ( constant )?
            		int alt2=2;
            		try { DebugEnterSubRule(2);
            		try { DebugEnterDecision(2, decisionCanBacktrack[2]);
            		int LA2_0 = input.LA(1);

            		// A constant is recognised by its first node: STRING or one of four token
            		// types given by number. Any other node leaves constant14 null.
            		if ((LA2_0==BOOL||LA2_0==FLOAT||LA2_0==INTEGER||LA2_0==NONE||LA2_0==STRING))
            		{
            			alt2 = 1;
            		}
            		} finally { DebugExitDecision(2); }
            		switch (alt2) 
            		{
            			case 1 :
            				DebugEnterAlt(1);
            				// F:\\PapyrusTypeWalker.g:263:41: constant
            				{
            					DebugLocation(263, 41);
            					PushFollow(Follow._constant_in_fieldDefinition213);
            					constant14 = constant();
            					PopFollow();
            					adaptor.AddChild(root_1, constant14.Tree);

            				}
            				break;

            		}
            		} finally { DebugExitSubRule(2); }

            		DebugLocation(263, 51);
            		// F:\\PapyrusTypeWalker.g:263:52: ( DOCSTRING )?
            		int alt3=2;
            		try { DebugEnterSubRule(3);
            		try { DebugEnterDecision(3, decisionCanBacktrack[3]);
            		int LA3_0 = input.LA(1);

            		// An optional DOCSTRING may only come last, after any CONST or constant.
            		if ((LA3_0==DOCSTRING))
            		{
            			alt3 = 1;
            		}
            		} finally { DebugExitDecision(3); }
            		switch (alt3) 
            		{
            			case 1 :
            				DebugEnterAlt(1);
            				// F:\\PapyrusTypeWalker.g:263:52: DOCSTRING
            				{
            					DebugLocation(263, 52);
            					DOCSTRING15 = (CommonTree)Match(input,DOCSTRING,Follow._DOCSTRING_in_fieldDefinition216);
            					DOCSTRING15_tree = (CommonTree)adaptor.DupNode(DOCSTRING15);

            					adaptor.AddChild(root_1, DOCSTRING15_tree);

            				}
            				break;

            		}
            		} finally { DebugExitSubRule(3); }


            		// Matching Up confirms there are no extra children after the optional parts;
            		// an unexpected child raises a RecognitionException here.
            		Match(input, TokenTypes.Up, null);
            		adaptor.AddChild(root_0, root_1);
            		}

            		DebugLocation(264, 3);
            		// The check runs only after the whole subtree has matched. It receives the
            		// field name, the parsed type (null if type13 is null), the constant's first
            		// token (null when there is no constant), Struct or Object from aIsStruct, and
            		// the ID token for error positions. Example: a field without an initial value
            		// leaves constant14 null, so null is passed as the value token.
            		CheckVariableDefinition(ID10.Text, type13 != null ? type13.pType : null, constant14 != null && constant14.Start != null ? constant14.Start.Token : null, aIsStruct ? VarDefinitionLocation.Struct : VarDefinitionLocation.Object, ID10.Token);

            	}

            	// Collapses the nil root so the returned tree is the copied VAR subtree itself.
            	retval.Tree = (CommonTree)adaptor.RulePostProcessing(root_0);
            }
            
            catch (RecognitionException re)
    	    {
                ReportError(re);
                Recover(input, re);
            }
            finally 
            {
        
        }
        DebugLocation(265, 6);
        } finally { DebugExitRule(GrammarFileName, "fieldDefinition"); }
        return retval;

        }
        // $ANTLR end "fieldDefinition"

        // $ANTLR start "guardDefinition"
        // F:\\PapyrusTypeWalker.g:268:2: guardDefinition : ^( GUARD ID ) ;
        [GrammarRule("guardDefinition")]
        private AstTreeRuleReturnScope<CommonTree,CommonTree> guardDefinition()
        {   
            // Matches a GUARD node with exactly one ID child and passes that name to
            // CheckGuardDefinition.
            AstTreeRuleReturnScope<CommonTree,CommonTree> retval = new AstTreeRuleReturnScope<CommonTree,CommonTree>();
            retval.Start = (CommonTree)input.LT(1);
            CommonTree root_0 = null;

            CommonTree GUARD18 = null;
            CommonTree ID17 = null;

            CommonTree GUARD18_tree=null;
            CommonTree ID17_tree=null;

            try { DebugEnterRule(GrammarFileName, "guardDefinition");
            DebugLocation(268, 2);
            try 
            {
            	// F:\\PapyrusTypeWalker.g:269:6: ( ^( GUARD ID ) )
            	DebugEnterAlt(1);
            	// F:\\PapyrusTypeWalker.g:269:8: ^( GUARD ID )
            	{
            		root_0 = (CommonTree)adaptor.Nil();

            		DebugLocation(269, 8);
            		{
            		CommonTree root_1 = (CommonTree)adaptor.Nil();
            		DebugLocation(269, 10);
            		GUARD18 = (CommonTree)Match(input,GUARD,Follow._GUARD_in_guardDefinition237);
            		GUARD18_tree = (CommonTree)adaptor.DupNode(GUARD18);

            		root_1 = (CommonTree)adaptor.BecomeRoot(GUARD18_tree, root_1);


            		// Down and Up around the single ID require that the GUARD node has exactly one
            		// child.
            		Match(input, TokenTypes.Down, null);
            		DebugLocation(269, 16);
            		ID17 = (CommonTree)Match(input,ID,Follow._ID_in_guardDefinition239);
            		ID17_tree = (CommonTree)adaptor.DupNode(ID17);

            		adaptor.AddChild(root_1, ID17_tree);

            		Match(input, TokenTypes.Up, null);
            		adaptor.AddChild(root_0, root_1);
            		}

            		DebugLocation(270, 3);
            		// The ID token is passed along with the name so that a reported problem can
            		// point at the guard's position in the source.
            		CheckGuardDefinition(ID17.Text, ID17.Token);

            	}

            	retval.Tree = (CommonTree)adaptor.RulePostProcessing(root_0);
            }
            
            catch (RecognitionException re)
    	    {
                ReportError(re);
                Recover(input, re);
            }
            finally 
            {
        
        }
        DebugLocation(271, 6);
        } finally { DebugExitRule(GrammarFileName, "guardDefinition"); }
        return retval;

        }
        // $ANTLR end "guardDefinition"

        // $ANTLR start "customEventDefinition"
        // F:\\PapyrusTypeWalker.g:273:2: customEventDefinition : ^( CUSTOMEVENT ID ) ;
        [GrammarRule("customEventDefinition")]
        private AstTreeRuleReturnScope<CommonTree,CommonTree> customEventDefinition()
        {   
            // Matches a CUSTOMEVENT node with exactly one ID child and runs
            // CheckCustomEventDefinition on the name.
            AstTreeRuleReturnScope<CommonTree,CommonTree> retval = new AstTreeRuleReturnScope<CommonTree,CommonTree>();
            retval.Start = (CommonTree)input.LT(1);
            CommonTree root_0 = null;

            CommonTree CUSTOMEVENT20 = null;
            CommonTree ID19 = null;

            CommonTree CUSTOMEVENT20_tree=null;
            CommonTree ID19_tree=null;

            try { DebugEnterRule(GrammarFileName, "customEventDefinition");
            DebugLocation(273, 2);
            try 
            {
            	// F:\\PapyrusTypeWalker.g:274:6: ( ^( CUSTOMEVENT ID ) )
            	DebugEnterAlt(1);
            	// F:\\PapyrusTypeWalker.g:274:8: ^( CUSTOMEVENT ID )
            	{
            		root_0 = (CommonTree)adaptor.Nil();

            		DebugLocation(274, 8);
            		{
            		CommonTree root_1 = (CommonTree)adaptor.Nil();
            		DebugLocation(274, 10);
            		CUSTOMEVENT20 = (CommonTree)Match(input,CUSTOMEVENT,Follow._CUSTOMEVENT_in_customEventDefinition259);
            		CUSTOMEVENT20_tree = (CommonTree)adaptor.DupNode(CUSTOMEVENT20);

            		root_1 = (CommonTree)adaptor.BecomeRoot(CUSTOMEVENT20_tree, root_1);


            		Match(input, TokenTypes.Down, null);
            		DebugLocation(274, 22);
            		ID19 = (CommonTree)Match(input,ID,Follow._ID_in_customEventDefinition261);
            		ID19_tree = (CommonTree)adaptor.DupNode(ID19);

            		adaptor.AddChild(root_1, ID19_tree);

            		Match(input, TokenTypes.Up, null);
            		adaptor.AddChild(root_0, root_1);
            		}

            		DebugLocation(275, 3);
            		// This check runs before definitionOrBlock drops the custom event from the
            		// output tree, so every matched custom event is still checked.
            		CheckCustomEventDefinition(ID19.Text, ID19.Token);

            	}

            	retval.Tree = (CommonTree)adaptor.RulePostProcessing(root_0);
            }
            
            catch (RecognitionException re)
    	    {
                ReportError(re);
                Recover(input, re);
            }
            finally 
            {
        
        }
        DebugLocation(276, 6);
        } finally { DebugExitRule(GrammarFileName, "customEventDefinition"); }
        return retval;

        }
        // $ANTLR end "customEventDefinition"

        // $ANTLR start "function"
        // F:\\PapyrusTypeWalker.g:282:1: function[ScriptObjectStateName aStateName, string aPropertyName] returns [ScriptFunctionName Name] : ^( FUNCTION functionHeader ( codeBlock[function_stack.Peek().pfunctionType, function_stack.Peek().pfunctionType.FunctionScope] )? ) ;
        [GrammarRule("function")]
        private function_return function(ScriptObjectStateName aStateName, string aPropertyName)
        {   
        	// A fresh function_scope is pushed for each call and popped in the finally below, so
        	// every function always sees its own stateName, propertyName and pfunctionType through
        	// function_stack.Peek().
        	function_stack.Push(new function_scope(this));

            function_return retval = new function_return(this);
            retval.Start = (CommonTree)input.LT(1);
            CommonTree root_0 = null;

            CommonTree FUNCTION21 = null;
            functionHeader_return functionHeader22 = default(functionHeader_return);
            AstTreeRuleReturnScope<CommonTree,CommonTree> codeBlock23 = default(AstTreeRuleReturnScope<CommonTree,CommonTree>);

            CommonTree FUNCTION21_tree=null;


            // Stored before any matching starts, so that rules called from here can read the state
            // and property names through function_stack.
            function_stack.Peek().stateName = aStateName;
            function_stack.Peek().propertyName = aPropertyName;

            try { DebugEnterRule(GrammarFileName, "function");
            DebugLocation(282, 1);
            try 
            {
            	// F:\\PapyrusTypeWalker.g:288:6: ( ^( FUNCTION functionHeader ( codeBlock[function_stack.Peek().pfunctionType, function_stack.Peek().pfunctionType.FunctionScope] )? ) )
            	DebugEnterAlt(1);
            	// F:\\PapyrusTypeWalker.g:288:8: ^( FUNCTION functionHeader ( codeBlock[function_stack.Peek().pfunctionType, function_stack.Peek().pfunctionType.FunctionScope] )? )
            	{
            		root_0 = (CommonTree)adaptor.Nil();

            		DebugLocation(288, 8);
            		{
            		CommonTree root_1 = (CommonTree)adaptor.Nil();
            		DebugLocation(288, 10);
            		// retval.Start was set to this FUNCTION node, and CheckFunction later uses its
            		// token as the error position.
            		FUNCTION21 = (CommonTree)Match(input,FUNCTION,Follow._FUNCTION_in_function300);
            		FUNCTION21_tree = (CommonTree)adaptor.DupNode(FUNCTION21);

            		root_1 = (CommonTree)adaptor.BecomeRoot(FUNCTION21_tree, root_1);


            		Match(input, TokenTypes.Down, null);
            		DebugLocation(288, 19);
            		PushFollow(Follow._functionHeader_in_function302);
            		// The header is walked before the body. codeBlock below reads pfunctionType
            		// and its FunctionScope from the current scope on the stack.
            		functionHeader22 = functionHeader();
            		PopFollow();
            		adaptor.AddChild(root_1, functionHeader22.Tree);
            		DebugLocation(288, 34);
            		// F:\\PapyrusTypeWalker.g:288:34: ( codeBlock[function_stack.Peek().pfunctionType, function_stack.Peek().pfunctionType.FunctionScope] )?
            		int alt5=2;
            		try { DebugEnterSubRule(5);
            		try { DebugEnterDecision(5, decisionCanBacktrack[5]);
            		int LA5_0 = input.LA(1);

            		// The body is optional: it is walked only if the next child is a BLOCK node,
            		// so a function without a body never reaches codeBlock.
            		if ((LA5_0==BLOCK))
            		{
            			alt5 = 1;
            		}
            		} finally { DebugExitDecision(5); }
            		switch (alt5) 
            		{
            			case 1 :
            				DebugEnterAlt(1);
            				// F:\\PapyrusTypeWalker.g:288:34: codeBlock[function_stack.Peek().pfunctionType, function_stack.Peek().pfunctionType.FunctionScope]
            				{
            					DebugLocation(288, 34);
            					PushFollow(Follow._codeBlock_in_function304);
            					// The body is walked using the function's type and its own scope,
            					// so names inside the block resolve against this function's scope.
            					codeBlock23 = codeBlock(((function_scope)function_stack.Peek()).pfunctionType, ((function_scope)function_stack.Peek()).pfunctionType.FunctionScope);
            					PopFollow();
            					adaptor.AddChild(root_1, codeBlock23.Tree);

            				}
            				break;

            		}
            		} finally { DebugExitSubRule(5); }


            		Match(input, TokenTypes.Up, null);
            		adaptor.AddChild(root_0, root_1);
            		}

            		DebugLocation(289, 3);
            		// Name falls back to the default ScriptFunctionName when the header result is
            		// null.
            		retval.Name =  functionHeader22 != null ? functionHeader22.FuncName : default(ScriptFunctionName);
            	        // Only functions given a nonempty property name get the unused-guard
            	        // report. Example: when called from definitionOrBlock, aPropertyName is
            	        // "", so ReportUnusedGuards is skipped.
            	        if (function_stack.Peek().propertyName != "")
            	        {
            	            // Guards left unused in the function's scope are reported at the
            	            // FUNCTION token's position.
            	            ReportUnusedGuards(function_stack.Peek().pfunctionType.FunctionScope, FUNCTION21.Token);
            	        }

            	}

            	retval.Tree = (CommonTree)adaptor.RulePostProcessing(root_0);
            	        // CheckFunction runs only after the header and body have been fully
            	        // walked. If a RecognitionException is thrown earlier, both this check and
            	        // the clear below are skipped.
            	        CheckFunction(function_stack.Peek().pfunctionType, retval.Start.Token);
            	        // Clears the temporary-variable tracking so that entries recorded while
            	        // walking this function do not carry over into the next function.
            	        pUnusedTempVarsByType.Clear();
            }
            
            catch (RecognitionException re)
    	    {
                ReportError(re);
                Recover(input, re);
            }
            finally 
            {
        
            	// Popping in finally keeps function_stack balanced on every exit path, including
            	// exceptions that are not RecognitionExceptions and therefore leave the rule.
            	function_stack.Pop();
            }
            DebugLocation(296, 6);
        } finally { DebugExitRule(GrammarFileName, "function"); }
        // retval.Name is the default value when the header result was null.
        return retval;

        }
        // $ANTLR end "function"
     


    }
}
#pragma warning restore 162, 219, 1591
