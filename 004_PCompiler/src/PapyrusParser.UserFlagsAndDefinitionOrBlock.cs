/*
 * Parses the flag list that can precede a declaration and the top-level items of a script,
 * building an ANTLR 3 syntax tree and recording each definition with the script through helper
 * methods. userFlags calls userFlag once for each flag token in a row and passes every parsed
 * flag, with the caller's allowed-flags mask, to ProcessUserFlag. It then runs ValidateSystemFlags
 * on the collected result. userFlag turns one keyword, one identifier, or a guard requirement with
 * its parenthesised guard list into a numeric flag type, its text and optional guard tokens.
 * definitionOrBlock predicts which kind of item comes next and calls the matching rule; fields,
 * guards, custom events, functions and events are then registered through Add* helpers. Tree
 * building and registration are skipped while the parser is backtracking, so a speculative parse
 * leaves no side effects.
 */
using System.Collections.Generic;
using Antlr.Runtime;
using Hashtable = System.Collections.Hashtable;
using Antlr.Runtime.Tree;

namespace  PCompiler 
{
public partial class PapyrusParser : Parser {

    // $ANTLR start "userFlags"
    [GrammarRule("userFlags")]
    private PapyrusParser.userFlags_return userFlags(uint aFlagsAllowed)
    {   
        // Parses zero or more flags in a row. SystemFlags and the string list UserFlagList hold
        // the combined result; both are passed to ProcessUserFlag for every flag, together with
        // aFlagsAllowed. The returned tree is a flat list of the matched flag tokens. An empty
        // flag list is valid: the loop exits on the first token, and the empty collections still
        // go through ValidateSystemFlags.
        PapyrusParser.userFlags_return retval = new PapyrusParser.userFlags_return(this);
        retval.Start = input.LT(1);
        object root_0 = null;

        PapyrusParser.userFlag_return userFlag38 = default(PapyrusParser.userFlag_return);
        
        // These are created on every call, so each flag list starts from empty collections. The
        // same two instances are reused on every pass of the loop below, so they accumulate over
        // the whole list.
        retval.SystemFlags = new ScriptSystemFlags();
        retval.UserFlagList = new List<string>();

        try 
    	{
            {
            	root_0 = (object)adaptor.Nil();
            	
            	// Runs once per flag. The token types listed below must stay identical to the
            	// alternatives that userFlag accepts. A token that entered this loop but had no
            	// alternative there would raise a NoViableAltException instead of ending the list.
            	while (true)
            	{
            	    // 2 means stop and 1 means another flag follows. Any token outside these
            	    // fourteen types ends the flag list without consuming anything.
            	    int alt5 = 2;
            	    switch (input.LA(1))
            	    {
            	    case AUTO:
            	    case AUTOREADONLY:
            	    case BETAONLY:
            	    case CONST:
            	    case DEBUGONLY:
            	    case GLOBAL:
            	    case ID:
            	    case INTERNAL:
            	    case NATIVE:
            	    case PRIVATE:
            	    case PROTECTED:
            	    case PROTECTSFUNCTIONLOGIC:
            	    case REQUIRESGUARD:
            	    case SELFONLY:
            	        alt5 = 1;
            	        break;
            	    }

            	    if (alt5 != 1)
            	    {
            	        break;
            	    }

            	    // Pushing the follow set lets error recovery inside userFlag know which tokens
            	    // may legally come after a flag. It is popped again before the result is used.
            	    PushFollow(Follow._userFlag_in_userFlags477);
            	    userFlag38 = userFlag();
            	    PopFollow();
            	    // A failed speculative match returns at once with whatever was built so far.
            	    // The remaining flags are not parsed and ValidateSystemFlags is not run.
            	    if (state.failed) return retval;
            	    if ( state.backtracking == 0 )
            	    {
            	      adaptor.AddChild(root_0, userFlag38.Tree);}
            	    if ( state.backtracking == 0 )
            	    {
            	      // Each flag is handed over as soon as it is parsed, in source order,
            	      // together with its type code, text, guard tokens (null for most flags) and
            	      // its first token.
            	      ProcessUserFlag(aFlagsAllowed, userFlag38.FlagType, userFlag38.FlagText, userFlag38.FlagParams, retval.SystemFlags, retval.UserFlagList, userFlag38.Start);}
            	}

            }

            // Stop is the last consumed token, LT(-1). With an empty flag list this is the token
            // before Start, so the recorded span covers no flag tokens.
            retval.Stop = input.LT(-1);

            if ( state.backtracking == 0 )
            {	retval.Tree = (object)adaptor.RulePostProcessing(root_0);
            	adaptor.SetTokenBoundaries(retval.Tree, (IToken) retval.Start, (IToken) retval.Stop);}
            if ( state.backtracking == 0 )
            {
               // Validation runs once, after the whole list, so it sees the combined flags rather
               // than one flag at a time; retval.Start is passed along with them. Like the other
               // actions, it is skipped during backtracking.
               ValidateSystemFlags(retval.SystemFlags, retval.Start); }

        }
        catch (RecognitionException e)
    	{
            // On a syntax error, the error is reported and Recover skips tokens to resynchronise.
            // The tree becomes an error node covering the tokens consumed so far, and
            // ValidateSystemFlags is not run on this path.
            ReportError(e);
            Recover(input,e);
    		// Conversion of the second argument necessary, but harmless
    		retval.Tree = (object)adaptor.ErrorNode(input, (IToken) retval.Start, input.LT(-1), e);

        }
        return retval;

    }
    // $ANTLR end "userFlags"

    // $ANTLR start "userFlag"
    [GrammarRule("userFlag")]
    private PapyrusParser.userFlag_return userFlag()
    {   
        // Matches exactly one flag, chosen by the single next token. It reports the flag as
        // FlagType (a numeric code), FlagText (the matched token's text) and FlagParams (guard
        // tokens, used only by the guard-requirement form). Each alternative builds a flat tree of
        // its matched tokens under a nil root.
        PapyrusParser.userFlag_return retval = new PapyrusParser.userFlag_return(this);
        retval.Start = input.LT(1);
        object root_0 = null;

        IToken firstGuardId = null;
        IToken NATIVE53 = null;
        IToken GLOBAL54 = null;
        IToken AUTO39 = null;
        IToken AUTOREADONLY40 = null;
        IToken DEBUGONLY41 = null;
        IToken BETAONLY42 = null;
        IToken CONST43 = null;
        IToken REQUIRESGUARD44 = null;
        IToken LPAREN45 = null;
        IToken COMMA46 = null;
        IToken RPAREN47 = null;
        IToken PROTECTSFUNCTIONLOGIC48 = null;
        IToken SELFONLY49 = null;
        IToken PRIVATE50 = null;
        IToken PROTECTED51 = null;
        IToken INTERNAL52 = null;
        IToken ID55 = null;
        IToken guardId = null;
        List<IToken> list_guardId = null;
        object firstGuardId_tree=null;
        object NATIVE53_tree=null;
        object GLOBAL54_tree=null;
        object AUTO39_tree=null;
        object AUTOREADONLY40_tree=null;
        object DEBUGONLY41_tree=null;
        object BETAONLY42_tree=null;
        object CONST43_tree=null;
        object REQUIRESGUARD44_tree=null;
        object LPAREN45_tree=null;
        object COMMA46_tree=null;
        object RPAREN47_tree=null;
        object PROTECTSFUNCTIONLOGIC48_tree=null;
        object SELFONLY49_tree=null;
        object PRIVATE50_tree=null;
        object PROTECTED51_tree=null;
        object INTERNAL52_tree=null;
        object ID55_tree=null;
        object guardId_tree=null;
        
        // These defaults are returned unless an alternative overrides them. An identifier flag
        // keeps FlagType 0, and every form except REQUIRESGUARD keeps FlagParams null, so
        // consumers of FlagParams have to accept null.
        retval.FlagType = 0u; retval.FlagText = ""; retval.FlagParams = null;

        try 
    	{
            // For every recognised token, the switch below overwrites the initial 14. One token of
            // lookahead is enough because each flag form starts with its own token type.
            int alt7 = 14;
            switch ( input.LA(1) ) 
            {
            case NATIVE:
            	{
                alt7 = 1;
                }
                break;
            case GLOBAL:
            	{
                alt7 = 2;
                }
                break;
            case AUTO:
            	{
                alt7 = 3;
                }
                break;
            case AUTOREADONLY:
            	{
                alt7 = 4;
                }
                break;
            case DEBUGONLY:
            	{
                alt7 = 5;
                }
                break;
            case BETAONLY:
            	{
                alt7 = 6;
                }
                break;
            case CONST:
            	{
                alt7 = 7;
                }
                break;
            case REQUIRESGUARD:
            	{
                alt7 = 8;
                }
                break;
            case PROTECTSFUNCTIONLOGIC:
            	{
                alt7 = 9;
                }
                break;
            case SELFONLY:
            	{
                alt7 = 10;
                }
                break;
            case PRIVATE:
            	{
                alt7 = 11;
                }
                break;
            case PROTECTED:
            	{
                alt7 = 12;
                }
                break;
            case INTERNAL:
            	{
                alt7 = 13;
                }
                break;
            case ID:
            	{
                alt7 = 14;
                }
                break;
            	default:
            	    // While backtracking, a token that cannot start a flag only marks the attempt
            	    // as failed, so the enclosing predicate can try another path. Otherwise it is
            	    // a real syntax error, raised as a NoViableAltException and handled by the
            	    // catch block below.
            	    if ( state.backtracking > 0 ) {state.failed = true; return retval;}
            	    NoViableAltException nvae_d7s0 =
            	        new NoViableAltException("", 7, 0, input, 1);

            	    throw nvae_d7s0;
            }

            switch (alt7) 
            {
                case 1 :
                    {
                    	// Nil creates an empty list root, and the tokens added to it stay
                    	// siblings. RulePostProcessing later collapses a list with one child to
                    	// that child.
                    	root_0 = (object)adaptor.Nil();

                    	NATIVE53 = (IToken)Match(input,NATIVE,Follow._NATIVE_in_userFlag510); if (state.failed) return retval; 
                    	if ( state.backtracking == 0 )
                    	{
                    	NATIVE53_tree = (object)adaptor.Create(NATIVE53);
                    	adaptor.AddChild(root_0, NATIVE53_tree);
                    	}
                    	if ( state.backtracking == 0 )
                    	{
                    	   // The first four alternatives use the literal codes 1, 2, 4 and 8.
                    	   // These are distinct powers of two, each occupying its own bit; for
                    	   // example, 2 combined with 4 by OR gives 6, from which both can be read
                    	   // back.
                    	   retval.FlagType = 1u; retval.FlagText = NATIVE53.Text; }

                    }
                    break;
                case 2 :
                    {
                    	root_0 = (object)adaptor.Nil();

                    	GLOBAL54 = (IToken)Match(input,GLOBAL,Follow._GLOBAL_in_userFlag521); if (state.failed) return retval; 
                    	if ( state.backtracking == 0 )
                    	{
                    	GLOBAL54_tree = (object)adaptor.Create(GLOBAL54);
                    	adaptor.AddChild(root_0, GLOBAL54_tree);
                    	}
                    	if ( state.backtracking == 0 )
                    	{
                    	   retval.FlagType = 2u; retval.FlagText = GLOBAL54.Text; }

                    }
                    break;
                case 3 :
                    {
                    	root_0 = (object)adaptor.Nil();

                    	AUTO39=(IToken)Match(input,AUTO,Follow._AUTO_in_userFlag532); if (state.failed) return retval; 
                    	if ( state.backtracking == 0 )
                    	{
                    	AUTO39_tree = (object)adaptor.Create(AUTO39);
                    	adaptor.AddChild(root_0, AUTO39_tree);
                    	}
                    	if ( state.backtracking == 0 )
                    	{
                    	  retval.FlagType = 4u; retval.FlagText = AUTO39.Text; }

                    }
                    break;
                case 4 :
                    {
                    	root_0 = (object)adaptor.Nil();

                    	AUTOREADONLY40=(IToken)Match(input,AUTOREADONLY,Follow._AUTOREADONLY_in_userFlag543); if (state.failed) return retval; 
                    	if ( state.backtracking == 0 )
                    	{
                    	AUTOREADONLY40_tree = (object)adaptor.Create(AUTOREADONLY40);
                    	adaptor.AddChild(root_0, AUTOREADONLY40_tree);
                    	}
                    	if ( state.backtracking == 0 )
                    	{
                    	  retval.FlagType = 8u; retval.FlagText = AUTOREADONLY40.Text; }

                    }
                    break;
                case 5 :
                    {
                    	root_0 = (object)adaptor.Nil();

                    	DEBUGONLY41=(IToken)Match(input,DEBUGONLY,Follow._DEBUGONLY_in_userFlag554); if (state.failed) return retval; 
                    	if ( state.backtracking == 0 )
                    	{
                    	DEBUGONLY41_tree = (object)adaptor.Create(DEBUGONLY41);
                    	adaptor.AddChild(root_0, DEBUGONLY41_tree);
                    	}
                    	if ( state.backtracking == 0 )
                    	{
                    	   // From here on the codes come from named constants. FlagText is always
                    	   // the matched token's own text, so the spelling written in the source
                    	   // is what the caller receives.
                    	   retval.FlagType = SystemFlagDebugOnlyC; retval.FlagText = DEBUGONLY41.Text; }

                    }
                    break;
                case 6 :
                    {
                    	root_0 = (object)adaptor.Nil();

                    	BETAONLY42=(IToken)Match(input,BETAONLY,Follow._BETAONLY_in_userFlag565); if (state.failed) return retval; 
                    	if ( state.backtracking == 0 )
                    	{
                    	BETAONLY42_tree = (object)adaptor.Create(BETAONLY42);
                    	adaptor.AddChild(root_0, BETAONLY42_tree);
                    	}
                    	if ( state.backtracking == 0 )
                    	{
                    	   retval.FlagType = SystemFlagBetaOnlyC; retval.FlagText = BETAONLY42.Text; }

                    }
                    break;
                case 7 :
                    {
                    	root_0 = (object)adaptor.Nil();

                    	CONST43=(IToken)Match(input,CONST,Follow._CONST_in_userFlag576); if (state.failed) return retval; 
                    	if ( state.backtracking == 0 )
                    	{
                    	CONST43_tree = (object)adaptor.Create(CONST43);
                    	adaptor.AddChild(root_0, CONST43_tree);
                    	}
                    	if ( state.backtracking == 0 )
                    	{
                    	   retval.FlagType = SystemFlagConstC; retval.FlagText = CONST43.Text; }

                    }
                    break;
                case 8 :
                    {
                    	root_0 = (object)adaptor.Nil();

                    	// This form requires a parenthesised list of at least one identifier after
                    	// the keyword. Each Match fails, or throws outside backtracking, if its
                    	// token is missing; empty parentheses are rejected at the first ID.
                    	REQUIRESGUARD44=(IToken)Match(input,REQUIRESGUARD,Follow._REQUIRESGUARD_in_userFlag587); if (state.failed) return retval; 
                    	if ( state.backtracking == 0 )
                    	{
                    	REQUIRESGUARD44_tree = (object)adaptor.Create(REQUIRESGUARD44);
                    	adaptor.AddChild(root_0, REQUIRESGUARD44_tree);
                    	}

                    	LPAREN45=(IToken)Match(input,LPAREN,Follow._LPAREN_in_userFlag589); if (state.failed) return retval; 
                    	if ( state.backtracking == 0 )
                    	{
                    	LPAREN45_tree = (object)adaptor.Create(LPAREN45);
                    	adaptor.AddChild(root_0, LPAREN45_tree);
                    	}

                    	// The first guard is kept in its own variable, apart from the list,
                    	// because the grammar requires it while the rest are optional.
                    	firstGuardId=(IToken)Match(input,ID,Follow._ID_in_userFlag593); if (state.failed) return retval; 
                    	if ( state.backtracking == 0 )
                    	{
                    	firstGuardId_tree = (object)adaptor.Create(firstGuardId);
                    	adaptor.AddChild(root_0, firstGuardId_tree);
                    	}

                    	// Reads zero or more further guards, each introduced by a comma. The loop
                    	// ends at the first token that is not a comma, and that token must then be
                    	// the closing parenthesis.
                    	while (true)
                    	{
                    	    int alt6 = 2;
                    	    if ( input.LA(1) == COMMA )
                    	    {
                    	        alt6 = 1;
                    	    }

                    	    if (alt6 != 1)
                    	    {
                    	        break;
                    	    }

                    	    COMMA46=(IToken)Match(input,COMMA,Follow._COMMA_in_userFlag596); if (state.failed) return retval; 
                    	    if ( state.backtracking == 0 )
                    	    {
                    	    COMMA46_tree = (object)adaptor.Create(COMMA46);
                    	    adaptor.AddChild(root_0, COMMA46_tree);
                    	    }

                    	    guardId=(IToken)Match(input,ID,Follow._ID_in_userFlag600); if (state.failed) return retval; 
                    	    if ( state.backtracking == 0 )
                    	    {
                    	    guardId_tree = (object)adaptor.Create(guardId);
                    	    adaptor.AddChild(root_0, guardId_tree);
                    	    }

                    	    // The list is created lazily, so with a single guard it stays null.
                    	    // For three guards A, B and C, firstGuardId is A and list_guardId
                    	    // holds B and C.
                    	    if ( list_guardId == null ) list_guardId = new List<IToken>();
                    	    list_guardId.Add(guardId);
                    	}

                    	RPAREN47=(IToken)Match(input,RPAREN,Follow._RPAREN_in_userFlag604); if (state.failed) return retval; 
                    	if ( state.backtracking == 0 )
                    	{
                    	RPAREN47_tree = (object)adaptor.Create(RPAREN47);
                    	adaptor.AddChild(root_0, RPAREN47_tree);
                    	}
                    	if ( state.backtracking == 0 )
                    	{
                    	   // CreateTokenList receives the first guard separately from the
                    	   // remaining ones, which may be null, and its result becomes FlagParams.
                    	   // All three results are assigned only after the closing parenthesis
                    	   // matched.
                    	   retval.FlagType = SystemFlagRequiresGuardC; retval.FlagText = REQUIRESGUARD44.Text; retval.FlagParams = CreateTokenList(firstGuardId, list_guardId); }

                    }
                    break;
                case 9 :
                    {
                    	root_0 = (object)adaptor.Nil();

                    	PROTECTSFUNCTIONLOGIC48=(IToken)Match(input,PROTECTSFUNCTIONLOGIC,Follow._PROTECTSFUNCTIONLOGIC_in_userFlag615); if (state.failed) return retval; 
                    	if ( state.backtracking == 0 )
                    	{
                    	PROTECTSFUNCTIONLOGIC48_tree = (object)adaptor.Create(PROTECTSFUNCTIONLOGIC48);
                    	adaptor.AddChild(root_0, PROTECTSFUNCTIONLOGIC48_tree);
                    	}
                    	if ( state.backtracking == 0 )
                    	{
                    	   retval.FlagType = SystemFlagProtectsFunctionLogicC; retval.FlagText = PROTECTSFUNCTIONLOGIC48.Text; }

                    }
                    break;
                case 10 :
                    {
                    	root_0 = (object)adaptor.Nil();

                    	SELFONLY49=(IToken)Match(input,SELFONLY,Follow._SELFONLY_in_userFlag626); if (state.failed) return retval; 
                    	if ( state.backtracking == 0 )
                    	{
                    	SELFONLY49_tree = (object)adaptor.Create(SELFONLY49);
                    	adaptor.AddChild(root_0, SELFONLY49_tree);
                    	}
                    	if ( state.backtracking == 0 )
                    	{
                    	   retval.FlagType = SystemFlagSelfOnlyC; retval.FlagText = SELFONLY49.Text; }

                    }
                    break;
                case 11 :
                    {
                    	root_0 = (object)adaptor.Nil();

                    	// The access-level keywords follow the same single-token pattern as the
                    	// others, each with its own named constant.
                    	PRIVATE50=(IToken)Match(input,PRIVATE,Follow._PRIVATE_in_userFlag637); if (state.failed) return retval; 
                    	if ( state.backtracking == 0 )
                    	{
                    	PRIVATE50_tree = (object)adaptor.Create(PRIVATE50);
                    	adaptor.AddChild(root_0, PRIVATE50_tree);
                    	}
                    	if ( state.backtracking == 0 )
                    	{
                    	   retval.FlagType = SystemFlagPrivateC; retval.FlagText = PRIVATE50.Text;}

                    }
                    break;
                case 12 :
                    {
                    	root_0 = (object)adaptor.Nil();

                    	PROTECTED51=(IToken)Match(input,PROTECTED,Follow._PROTECTED_in_userFlag648); if (state.failed) return retval; 
                    	if ( state.backtracking == 0 )
                    	{
                    	PROTECTED51_tree = (object)adaptor.Create(PROTECTED51);
                    	adaptor.AddChild(root_0, PROTECTED51_tree);
                    	}
                    	if ( state.backtracking == 0 )
                    	{
                    	   retval.FlagType = SystemFlagProtectedC; retval.FlagText = PROTECTED51.Text;}

                    }
                    break;
                case 13 :
                    {
                    	root_0 = (object)adaptor.Nil();

                    	INTERNAL52=(IToken)Match(input,INTERNAL,Follow._INTERNAL_in_userFlag659); if (state.failed) return retval; 
                    	if ( state.backtracking == 0 )
                    	{
                    	INTERNAL52_tree = (object)adaptor.Create(INTERNAL52);
                    	adaptor.AddChild(root_0, INTERNAL52_tree);
                    	}
                    	if ( state.backtracking == 0 )
                    	{
                    	   retval.FlagType = SystemFlagInternalC; retval.FlagText = INTERNAL52.Text; }

                    }
                    break;
                case 14 :
                    {
                    	root_0 = (object)adaptor.Nil();

                    	// Any identifier is accepted as a flag. Only its text is returned;
                    	// FlagType stays at the default 0 and FlagParams stays null.
                    	ID55=(IToken)Match(input,ID,Follow._ID_in_userFlag670); if (state.failed) return retval; 
                    	if ( state.backtracking == 0 )
                    	{
                    	ID55_tree = (object)adaptor.Create(ID55);
                    	adaptor.AddChild(root_0, ID55_tree);
                    	}
                    	if ( state.backtracking == 0 )
                    	{
                    	   retval.FlagText = ID55.Text; }

                    }
                    break;

            }
            // Stop is set before the tree is finished, so SetTokenBoundaries can record the span
            // from Start to Stop.
            retval.Stop = input.LT(-1);

            if ( state.backtracking == 0 )
            {	retval.Tree = (object)adaptor.RulePostProcessing(root_0);
            	adaptor.SetTokenBoundaries(retval.Tree, (IToken) retval.Start, (IToken) retval.Stop);}

        }
        catch (RecognitionException e)
    	{
            // Every alternative assigns its results only after all of its tokens have matched. So
            // on this error path FlagType, FlagText and FlagParams keep their defaults, and the
            // tree is an error node.
            ReportError(e);
            Recover(input,e);
    		// Conversion of the second argument necessary, but harmless
    		retval.Tree = (object)adaptor.ErrorNode(input, (IToken) retval.Start, input.LT(-1), e);

        }
        return retval;

    }
    // $ANTLR end "userFlag"

    // $ANTLR start "definitionOrBlock"
    [GrammarRule("definitionOrBlock")]
    private AstParserRuleReturnScope<object, IToken> definitionOrBlock()
    {   
        // Parses one top-level item of a script: a field, guard, custom event, import, function,
        // event, or a state, property, group or struct block. Fields, guards, custom events,
        // functions and events are registered with the script right after their subrule returns,
        // so registration follows source order. Blocks only contribute their tree, and an import
        // contributes no tree at all.
        AstParserRuleReturnScope<object, IToken> retval = new AstParserRuleReturnScope<object, IToken>();
        retval.Start = input.LT(1);
        object root_0 = null;

        PapyrusParser.fieldDefinition_return fieldDefinition55 = default(PapyrusParser.fieldDefinition_return);

        PapyrusParser.guardDefinition_return guardDefinition56 = default(PapyrusParser.guardDefinition_return);

        PapyrusParser.customEventDefinition_return customEventDefinition57 = default(PapyrusParser.customEventDefinition_return);

        AstParserRuleReturnScope<object, IToken> import_obj58 = default(AstParserRuleReturnScope<object, IToken>);

        PapyrusParser.function_return function59 = default(PapyrusParser.function_return);

        PapyrusParser.eventFunc_return eventFunc60 = default(PapyrusParser.eventFunc_return);

        AstParserRuleReturnScope<object, IToken> stateBlock61 = default(AstParserRuleReturnScope<object, IToken>);

        AstParserRuleReturnScope<object, IToken> propertyBlock62 = default(AstParserRuleReturnScope<object, IToken>);

        AstParserRuleReturnScope<object, IToken> groupBlock63 = default(AstParserRuleReturnScope<object, IToken>);

        AstParserRuleReturnScope<object, IToken> structBlock64 = default(AstParserRuleReturnScope<object, IToken>);


        // Holds the import subtree for the rewrite performed in the import alternative.
        RewriteRuleSubtreeStream stream_import_obj = new RewriteRuleSubtreeStream(adaptor, "rule import_obj");
        
        try
        {
            int alt8 = 10;
            // The DFA looks as many tokens ahead as needed to choose among the ten alternatives,
            // because a single token does not always separate them.
            alt8 = dfa8.Predict(input);
            switch (alt8) 
            {
                case 1 :
                    {
                    	root_0 = (object)adaptor.Nil();

                    	PushFollow(Follow._fieldDefinition_in_definitionOrBlock685);
                    	fieldDefinition55 = fieldDefinition(false);
                    	PopFollow();
                    	if (state.failed) return retval;
                    	if ( state.backtracking == 0 ) adaptor.AddChild(root_0, fieldDefinition55.Tree);
                    	if ( state.backtracking == 0 )
                    	{
                    	   // The field is registered with its name, type, required-guard token and
                    	   // first token. Each argument falls back to null if the subrule result
                    	   // is null. Because this runs only outside backtracking, a field is
                    	   // registered once even if a predicate parsed it speculatively first.
                    	   AddObjectVariable(fieldDefinition55!=null?fieldDefinition55.VarName:default(string), fieldDefinition55!=null?fieldDefinition55.VarType:default(ScriptVariableType), fieldDefinition55!=null?fieldDefinition55.RequiredGuard:default(string), fieldDefinition55!=null?((IToken)fieldDefinition55.Start):default(IToken)); }

                    }
                    break;
                case 2 :
                    {
                    	root_0 = (object)adaptor.Nil();

                    	PushFollow(Follow._guardDefinition_in_definitionOrBlock697);
                    	guardDefinition56 = guardDefinition();
                    	PopFollow();
                    	if (state.failed) return retval;
                    	if ( state.backtracking == 0 ) adaptor.AddChild(root_0, guardDefinition56.Tree);
                    	if ( state.backtracking == 0 )
                    	{
                    	   // A guard is registered by its name token and guard type. If the
                    	   // subrule result is null, the type falls back to the default value of
                    	   // ScriptObjectType.GuardType.
                    	   AddObjectGuard(guardDefinition56!=null?guardDefinition56.Name:default(string), guardDefinition56!=null?guardDefinition56.GuardType:default(ScriptObjectType.GuardType), guardDefinition56!=null?((IToken)guardDefinition56.Start):default(IToken)); }

                    }
                    break;
                case 3 :
                    {
                    	root_0 = (object)adaptor.Nil();

                    	PushFollow(Follow._customEventDefinition_in_definitionOrBlock708);
                    	customEventDefinition57 = customEventDefinition();
                    	PopFollow();
                    	if (state.failed) return retval;
                    	if ( state.backtracking == 0 ) adaptor.AddChild(root_0, customEventDefinition57.Tree);
                    	if ( state.backtracking == 0 )
                    	{
                    	   // A custom event is registered by its name token and start token only;
                    	   // no type or flags are passed here.
                    	   AddObjectCustomEvent(customEventDefinition57!=null?customEventDefinition57.sEventName:default(string), customEventDefinition57!=null?((IToken)customEventDefinition57.Start):default(IToken)); }

                    }
                    break;
                case 4 :
                    {
                    	// The import is parsed and its subtree is collected, but the rewrite below
                    	// replaces this rule's tree with nothing, so an import adds no node to the
                    	// script tree.
                    	PushFollow(Follow._import_obj_in_definitionOrBlock719);
                    	import_obj58 = import_obj();
                    	PopFollow();
                    	if (state.failed) return retval;
                    	if ( state.backtracking == 0 ) stream_import_obj.Add(import_obj58.Tree);
                    	if ( state.backtracking == 0 )
                    	{
                    	  // The current tree is first exposed as retval.Tree for the stream. Then
                    	  // root_0 is set to null, so RulePostProcessing below receives null and
                    	  // the import yields an empty tree.
                    	  retval.Tree = root_0;
                    	  RewriteRuleSubtreeStream stream_retval = new RewriteRuleSubtreeStream(adaptor, "rule retval", retval!=null ? retval.Tree : null);

                    	  root_0 = (object)adaptor.Nil();
                    	  {
                    	      root_0 = null;
                    	  }

                    	  retval.Tree = root_0;
                    	}

                    }
                    break;
                case 5 :
                    {
                    	root_0 = (object)adaptor.Nil();

                    	PushFollow(Follow._function_in_definitionOrBlock731);
                    	// A script-level function is parsed with true, the empty state name
                    	// ScriptObjectStateName.EmptyC, and an empty string. The same empty state
                    	// name is passed to eventFunc below.
                    	function59 = function(true, ScriptObjectStateName.EmptyC, "");
                    	PopFollow();
                    	if (state.failed) return retval;
                    	if ( state.backtracking == 0 ) adaptor.AddChild(root_0, function59.Tree);
                    	if ( state.backtracking == 0 )
                    	{
                    	   // Functions and events are both registered through AddObjectFunction.
                    	   // The last argument is false for functions and true for events. A null
                    	   // subrule result falls back to default values for the name, function
                    	   // object and token.
                    	   AddObjectFunction(function59 == null ? default(ScriptFunctionName) : function59.FuncName, function59!=null?function59.pFunction:default(ScriptFunctionType), function59!=null?((IToken)function59.Start):default(IToken), false); }

                    }
                    break;
                case 6 :
                    {
                    	root_0 = (object)adaptor.Nil();

                    	PushFollow(Follow._eventFunc_in_definitionOrBlock744);
                    	eventFunc60 = eventFunc(ScriptObjectStateName.EmptyC);
                    	PopFollow();
                    	if (state.failed) return retval;
                    	if ( state.backtracking == 0 ) adaptor.AddChild(root_0, eventFunc60.Tree);
                    	if ( state.backtracking == 0 )
                    	{
                    	   // An event passes its EventName and pEventFunction in the places where
                    	   // a function passes FuncName and pFunction.
                    	   AddObjectFunction(eventFunc60 == null ? default(ScriptFunctionName) : eventFunc60.EventName, eventFunc60!=null?eventFunc60.pEventFunction:default(ScriptFunctionType), eventFunc60!=null?((IToken)eventFunc60.Start):default(IToken), true); }

                    }
                    break;
                case 7 :
                    {
                    	root_0 = (object)adaptor.Nil();

                    	// State, property, group and struct blocks are only added to the tree;
                    	// nothing in this rule registers them with the script.
                    	PushFollow(Follow._stateBlock_in_definitionOrBlock756);
                    	stateBlock61 = stateBlock();
                    	PopFollow();
                    	if (state.failed) return retval;
                    	if ( state.backtracking == 0 ) adaptor.AddChild(root_0, stateBlock61.Tree);

                    }
                    break;
                case 8 :
                    {
                    	root_0 = (object)adaptor.Nil();

                    	PushFollow(Follow._propertyBlock_in_definitionOrBlock762);
                    	propertyBlock62 = propertyBlock();
                    	PopFollow();
                    	if (state.failed) return retval;
                    	if ( state.backtracking == 0 ) adaptor.AddChild(root_0, propertyBlock62.Tree);

                    }
                    break;
                case 9 :
                    {
                    	root_0 = (object)adaptor.Nil();

                    	PushFollow(Follow._groupBlock_in_definitionOrBlock768);
                    	groupBlock63 = groupBlock();
                    	PopFollow();
                    	if (state.failed) return retval;
                    	if ( state.backtracking == 0 ) adaptor.AddChild(root_0, groupBlock63.Tree);

                    }
                    break;
                case 10 :
                    {
                    	root_0 = (object)adaptor.Nil();

                    	PushFollow(Follow._structBlock_in_definitionOrBlock774);
                    	structBlock64 = structBlock();
                    	PopFollow();
                    	if (state.failed) return retval;
                    	if ( state.backtracking == 0 ) adaptor.AddChild(root_0, structBlock64.Tree);

                    }
                    break;

            }
            retval.Stop = input.LT(-1);

            // The tree is finalised only outside backtracking. A speculative pass therefore
            // returns with retval.Tree still unset and no boundaries recorded.
            if ( state.backtracking == 0 )
            {	retval.Tree = (object)adaptor.RulePostProcessing(root_0);
            	adaptor.SetTokenBoundaries(retval.Tree, (IToken) retval.Start, (IToken) retval.Stop);}

        }
        catch (RecognitionException e)
    	{
            // Errors in any alternative, including those thrown by the DFA prediction, end here.
            // They produce an error node spanning from the item's first token to the last token
            // consumed.
            ReportError(e);
            Recover(input,e);
    		// Conversion of the second argument necessary, but harmless
    		retval.Tree = (object)adaptor.ErrorNode(input, (IToken) retval.Start, input.LT(-1), e);

        }
        return retval;

    }
    // $ANTLR end "definitionOrBlock"

}


}
