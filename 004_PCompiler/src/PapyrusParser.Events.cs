/*
 * Parses event declarations and their bodies and records each event as a function of the current
 * script object. eventHeader matches the keyword, a name from eventName, an optional parameter
 * list from callParameters, user flags and an optional terminator plus doc string. It then fills
 * the ScriptFunctionType on top of eventFunc_stack, which the caller must have pushed, and
 * registers every parameter as a defined local. eventBlock must run after the header for the same
 * eventFunc scope, because it reads the bNative flag the header set. Every semantic action and
 * tree rewrite is guarded by state.backtracking == 0, so a speculative trial run changes neither
 * the function model nor the tree.
 */
#pragma warning disable
using System;
using System.Collections.Generic;

using Antlr.Runtime;
using Antlr.Runtime.Tree;
using IList 		= System.Collections.IList;
using ArrayList 	= System.Collections.ArrayList;

using IDictionary	= System.Collections.IDictionary;
using Hashtable 	= System.Collections.Hashtable;


using Antlr.StringTemplate;
using Antlr.StringTemplate.Language;
using System.CodeDom.Compiler;
using System.ComponentModel.Design;

namespace PCompiler {
public partial class PapyrusParser : Parser
{
    /// <summary>
    /// Rule for `Event name ( parameters ) flags [terminator DOCSTRING]`, returning a HEADER
    /// subtree and whether the name was a remote (dotted) event.
    /// </summary>
    [GrammarRule("eventHeader")]
    private eventHeader_return eventHeader()
    {
        // Each call gets its own eventHeader scope holding the parameter lists and processed
        // flags; the finally block pops it on every exit, including the early returns on
        // state.failed.
        eventHeader_stack.Push(new eventHeader_scope(this));
        eventHeader_return retval = new eventHeader_return(this);
        // Start is kept for the token boundaries of the finished tree and for the span of an error
        // node if recognition fails.
        retval.Start = this.input.LT(1);
        object root = null;
        IToken eventToken = null;
        IToken lparenToken = null;
        IToken rparenToken = null;
        IToken docStringToken = null;
        eventName_return eventNameResult = null;
        AstParserRuleReturnScope<object, IToken> callParametersResult = null;
        userFlags_return userFlagsResult = null;
        AstParserRuleReturnScope<object, IToken> terminatorResult = null;
        // Rewrite streams buffer the matched tokens and subtrees until the tree is built at the
        // end of the rule; they are only filled when not backtracking.
        RewriteRuleTokenStream streamEvent = new RewriteRuleTokenStream(this.adaptor, "token EVENT");
        RewriteRuleTokenStream streamLparen = new RewriteRuleTokenStream(this.adaptor, "token LPAREN");
        RewriteRuleTokenStream streamRparen = new RewriteRuleTokenStream(this.adaptor, "token RPAREN");
        RewriteRuleTokenStream streamDocString = new RewriteRuleTokenStream(this.adaptor, "token DOCSTRING");
        RewriteRuleSubtreeStream streamEventName = new RewriteRuleSubtreeStream(this.adaptor, "rule eventName");
        RewriteRuleSubtreeStream streamCallParameters = new RewriteRuleSubtreeStream(this.adaptor, "rule callParameters");
        RewriteRuleSubtreeStream streamUserFlags = new RewriteRuleSubtreeStream(this.adaptor, "rule userFlags");
        RewriteRuleSubtreeStream streamTerminator = new RewriteRuleSubtreeStream(this.adaptor, "rule terminator");
        // The lists exist before any parameter is parsed so callParameters can append to them;
        // with no parameters they stay empty and the registration loop below runs zero times.
        this.eventHeader_stack.Peek().paramNames = new List<string>();
        this.eventHeader_stack.Peek().paramTypes = new List<ScriptVariableType>();
        try
        {
            // After every match or sub-rule call, state.failed is checked: during speculative
            // parsing a mismatch sets that flag instead of throwing, and the partial result is
            // returned so the enclosing predicate can reject this path.
            eventToken = (IToken)Match(this.input, PapyrusParser.EVENT, PapyrusParser.Follow._EVENT_in_eventHeader1278);
            if (state.failed)
            {
                return retval;
            }
            // Tokens are collected only outside backtracking, so a trial parse leaves nothing in
            // the rewrite streams.
            if (state.backtracking == 0)
            {
                streamEvent.Add(eventToken);
            }
            // PushFollow and PopFollow bracket the sub-rule call so error recovery knows which
            // tokens may follow it.
            PushFollow(PapyrusParser.Follow._eventName_in_eventHeader1280);
            eventNameResult = this.eventName();
            this.PopFollow();
            if (state.failed)
            {
                return retval;
            }
            if (state.backtracking == 0)
            {
                streamEventName.Add(eventNameResult.Tree);
            }
            lparenToken = (IToken)Match(this.input, PapyrusParser.LPAREN, PapyrusParser.Follow._LPAREN_in_eventHeader1282);
            if (state.failed)
            {
                return retval;
            }
            if (state.backtracking == 0)
            {
                streamLparen.Add(lparenToken);
            }
            // Alternative 2 means an empty parameter list; one token of lookahead picks
            // alternative 1 only when the next token is one of the listed types, for example an
            // ID, while `Event OnInit()` sees RPAREN and skips straight to the closing
            // parenthesis.
            int alt = 2;
            try
            {
                int la1 = this.input.LA(1);
                switch (la1)
                {
                case 22:
                case 35:
                case PapyrusParser.ID:
                case 128:
                case PapyrusParser.STRUCTVARNAME:
                    alt = 1;
                    break;
                }
            }
            finally
            {
            }
            if (alt == 1)
            {
                PushFollow(PapyrusParser.Follow._callParameters_in_eventHeader1284);
                // Both lists belong to this call's scope; the loop after parsing indexes them with
                // the same i, so each parameter must add one name and one type.
                callParametersResult = this.callParameters(this.eventHeader_stack.Peek().paramNames, this.eventHeader_stack.Peek().paramTypes);
                this.PopFollow();
                if (state.failed)
                {
                    return retval;
                }
                if (state.backtracking == 0)
                {
                    streamCallParameters.Add(callParametersResult.Tree);
                }
            }
            rparenToken = (IToken)Match(this.input, PapyrusParser.RPAREN, PapyrusParser.Follow._RPAREN_in_eventHeader1288);
            if (state.failed)
            {
                return retval;
            }
            if (state.backtracking == 0)
            {
                streamRparen.Add(rparenToken);
            }
            PushFollow(PapyrusParser.Follow._userFlags_in_eventHeader1290);
            // The system flags returned here are tested for bit 1u further down to decide bNative.
            userFlagsResult = this.userFlags(1u);
            this.PopFollow();
            if (state.failed)
            {
                return retval;
            }
            if (state.backtracking == 0)
            {
                streamUserFlags.Add(userFlagsResult.Tree);
            }
            // dfa17 decides whether a terminator followed by a DOCSTRING comes next; alternative 2
            // leaves the doc string absent and the terminator for the next rule.
            int docAlt = 2;
            try
            {
                docAlt = this.dfa17.Predict(this.input);
            }
            catch (NoViableAltException ex)
            {
                // The prediction failure is rethrown unchanged so the RecognitionException handler
                // at the end of the rule reports and recovers from it.
                throw;
            }
            finally
            {
            }
            if (docAlt == 1)
            {
                PushFollow(PapyrusParser.Follow._terminator_in_eventHeader1294);
                terminatorResult = this.terminator();
                this.PopFollow();
                if (state.failed)
                {
                    return retval;
                }
                if (state.backtracking == 0)
                {
                    streamTerminator.Add(terminatorResult.Tree);
                }
                // The doc string must come right after that terminator; any other token there is a
                // mismatch.
                docStringToken = (IToken)Match(this.input, PapyrusParser.DOCSTRING, PapyrusParser.Follow._DOCSTRING_in_eventHeader1296);
                if (state.failed)
                {
                    return retval;
                }
                if (state.backtracking == 0)
                {
                    streamDocString.Add(docStringToken);
                }
            }
            if (state.backtracking == 0)
            {
                // RemoteEvent is true only when eventName matched one of its dotted forms; it is
                // false when eventName returned no result.
                retval.RemoteEvent = eventNameResult != null && eventNameResult.RemoteEvent;
                // The function object lives on the enclosing eventFunc scope, not this rule's
                // scope, so it outlives the header and is what eventBlock and the statements see;
                // its name is the full event name, such as "Actor.OnDeath" for a remote event,
                // with the current object type and state name.
                eventFunc_stack.Peek().peventFunction = new ScriptFunctionType((eventNameResult != null) ? eventNameResult.RealEventName : default(ScriptFunctionName), pObjType.Name, eventFunc_stack.Peek().stateName, "", true);
                // Events are given the return type "none".
                eventFunc_stack.Peek().peventFunction.pRetType = new ScriptVariableType("none");
                // bNative comes from bit 1u of the system flags; eventBlock later requires a bare
                // terminator when this is set and a full body ending in ENDEVENT when it is not.
                eventFunc_stack.Peek().peventFunction.bNative = (userFlagsResult != null ? userFlagsResult.SystemFlags : null).IsFlagSet(1u);
                // The processed flags are stored in the scope because they become the text of the
                // USER_FLAGS node when the tree is built.
                eventHeader_stack.Peek().processedUserFlags = ProcessFuncUserFlags(userFlagsResult != null ? userFlagsResult.UserFlagList : null, eventToken);
                // Reserved variables are generated into the function before any parameter is
                // added.
                GenerateReservedFunctionVars(eventFunc_stack.Peek().peventFunction);
                // Each parameter is added to the function signature, declared as a local in the
                // function scope at the start token of the event name, and then marked as defined
                // there, so statements in the body can read it.
                for (int i = 0; i < eventHeader_stack.Peek().paramNames.Count; i++)
                {
                    eventFunc_stack.Peek().peventFunction.TryAddParam(eventHeader_stack.Peek().paramNames[i], eventHeader_stack.Peek().paramTypes[i]);
                    AddLocalVariable(eventFunc_stack.Peek().peventFunction.FunctionScope, eventHeader_stack.Peek().paramNames[i], eventHeader_stack.Peek().paramTypes[i], (eventNameResult != null) ? ((ParserRuleReturnScope<IToken>)eventNameResult).Start : null);
                    eventFunc_stack.Peek().peventFunction.FunctionScope.FlagVarAsDefined(eventHeader_stack.Peek().paramNames[i]);
                }
            }
            if (state.backtracking == 0)
            {
                // The tree is rebuilt as HEADER with children NONE, the event name, USER_FLAGS,
                // then the parameters and doc string only when they were matched.
                retval.Tree = root;
                RewriteRuleSubtreeStream streamRetval = new RewriteRuleSubtreeStream(this.adaptor, "rule retval", (retval != null) ? retval.Tree : null);
                root = this.adaptor.Nil();
                object headerRoot = this.adaptor.Nil();
                // The HEADER node takes its position from the first token of the event name and
                // has the text "header".
                headerRoot = this.adaptor.BecomeRoot(this.adaptor.Create(PapyrusParser.HEADER, (eventNameResult != null) ? ((ParserRuleReturnScope<IToken>)eventNameResult).Start : null, "header"), headerRoot);
                // The NONE child corresponds to the "none" return type set on the function above.
                this.adaptor.AddChild(headerRoot, this.adaptor.Create(PapyrusParser.NONE, "NONE"));
                this.adaptor.AddChild(headerRoot, streamEventName.NextTree());
                // USER_FLAGS takes its position from the Event keyword and its text from the
                // processed flags.
                this.adaptor.AddChild(headerRoot, this.adaptor.Create(PapyrusParser.USER_FLAGS, eventToken, this.eventHeader_stack.Peek().processedUserFlags));
                if (streamCallParameters.HasNext)
                {
                    // The parameters subtree may be a nil root with several children; adding a nil
                    // node adds its children, so each parameter becomes a direct child of HEADER,
                    // e.g. `(int a, float b)` gives two parameter children.
                    this.adaptor.AddChild(headerRoot, streamCallParameters.NextTree());
                }
                // Reset lets the optional streams be read again; the conditional adds make zero or
                // one copy of each.
                streamCallParameters.Reset();
                if (streamDocString.HasNext)
                {
                    this.adaptor.AddChild(headerRoot, streamDocString.NextNode());
                }
                streamDocString.Reset();
                this.adaptor.AddChild(root, headerRoot);
                retval.Tree = root;
            }
            // Stop is the last token consumed, used with Start to set the token span of the tree.
            retval.Stop = this.input.LT(-1);
            if (state.backtracking == 0)
            {
                // RulePostProcessing turns a nil root with a single child into that child, so the
                // rule's tree is the HEADER node itself.
                retval.Tree = adaptor.RulePostProcessing(root);
                adaptor.SetTokenBoundaries(retval.Tree, retval.Start, retval.Stop);
            }
        }
        catch (RecognitionException ex2)
        {
            // On a recognition error the rule reports it, resynchronises the input and returns an
            // error node spanning from Start to the last consumed token, so the caller keeps
            // parsing.
            ReportError(ex2);
            Recover(this.input, ex2);
            retval.Tree = this.adaptor.ErrorNode(this.input, retval.Start, this.input.LT(-1), ex2);
        }
        finally
        {
            // Popping here keeps eventHeader_stack balanced whatever path left the try block.
            this.eventHeader_stack.Pop();
        }
        return retval;
    }

    /// <summary>
    /// Rule for the event name in one of three forms: a script type, DOT and ID; ID, DOT, ID; or a
    /// plain ID. Each form yields a single ID node and a RealEventName.
    /// </summary>
    [GrammarRule("eventName")]
    private eventName_return eventName()
    {
        eventName_return retval = new eventName_return(this);
        retval.Start = this.input.LT(1);
        object root = null;
        IToken objectToken = null;
        IToken eventToken = null;
        IToken typeDotToken = null;
        IToken typeEventToken = null;
        IToken dotToken = null;
        IToken idToken = null;
        scriptType_return scriptTypeResult = null;
        object idNode = null;
        RewriteRuleTokenStream streamDot = new RewriteRuleTokenStream(this.adaptor, "token DOT");
        RewriteRuleTokenStream streamId = new RewriteRuleTokenStream(this.adaptor, "token ID");
        RewriteRuleSubtreeStream streamScriptType = new RewriteRuleSubtreeStream(this.adaptor, "rule scriptType");
        try
        {
            // Every form starts with an ID, so the second token steers the choice: DOT followed by
            // an ID tries the two dotted forms, COLON is allowed only when the scriptType
            // predicate succeeds, and LPAREN means a plain name, e.g. `OnHit(` selects alternative
            // 3.
            int alt = 3;
            try
            {
                if (this.input.LA(1) == PapyrusParser.ID)
                {
                    int la2 = this.input.LA(2);
                    if (la2 != PapyrusParser.DOT)
                    {
                        // With COLON and a failing synpred1 the code falls through to the LPAREN
                        // test, which then fails as well, so that input has no viable alternative.
                        if (la2 != PapyrusParser.COLON || !this.EvaluatePredicate(new Action(synpred1_Papyrus_fragment)))
                        {
                            if (la2 != PapyrusParser.LPAREN)
                            {
                                if (state.backtracking > 0)
                                {
                                    state.failed = true;
                                    return retval;
                                }
                                // Outside backtracking, an unusable second token raises
                                // NoViableAltException, which the handler at the end of this rule
                                // catches.
                                throw new NoViableAltException("", PapyrusParser.AS, 1, this.input, 2);
                            }
                            else
                            {
                                alt = 3;
                            }
                        }
                        else
                        {
                            alt = 1;
                        }
                    }
                    else if (this.input.LA(3) == PapyrusParser.ID)
                    {
                        this.input.LA(4);
                        // synpred1 (the scriptType form) is tried first; when it succeeds
                        // alternative 1 is taken without trying synpred2, so input matching both
                        // is read as a type-qualified name.
                        if (this.EvaluatePredicate(new Action(synpred1_Papyrus_fragment)))
                        {
                            alt = 1;
                        }
                        else
                        {
                            if (!this.EvaluatePredicate(new Action(synpred2_Papyrus_fragment)))
                            {
                                // When neither predicate matches `ID DOT ID ...`, speculative
                                // parsing fails quietly and normal parsing throws.
                                if (state.backtracking > 0)
                                {
                                    state.failed = true;
                                    return retval;
                                }
                                throw new NoViableAltException("", PapyrusParser.AS, 5, this.input, 4);
                            }
                            else
                            {
                                alt = 2;
                            }
                        }
                    }
                    else
                    {
                        // ID followed by DOT but not by a second ID cannot form any alternative.
                        if (state.backtracking > 0)
                        {
                            state.failed = true;
                            return retval;
                        }
                        throw new NoViableAltException("", PapyrusParser.AS, 2, this.input, 3);
                    }
                }
                else
                {
                    if (state.backtracking > 0)
                    {
                        state.failed = true;
                        return retval;
                    }
                    throw new NoViableAltException("", PapyrusParser.AS, 0, this.input, 1);
                }
            }
            finally
            {
            }
            switch (alt)
            {
                case 1:
                    {
                        // Alternative 1: a script type, a dot and the event identifier.
                        this.PushFollow(PapyrusParser.Follow._scriptType_in_eventName1349);
                        scriptTypeResult = this.scriptType();
                        this.PopFollow();
                        if (this.state.failed)
                        {
                            return retval;
                        }
                        if (this.state.backtracking == 0)
                        {
                            streamScriptType.Add(scriptTypeResult.Tree);
                        }
                        typeDotToken = (IToken)Match(this.input, PapyrusParser.DOT, PapyrusParser.Follow._DOT_in_eventName1351);
                        if (this.state.failed)
                        {
                            return retval;
                        }
                        if (this.state.backtracking == 0)
                        {
                            streamDot.Add(typeDotToken);
                        }
                        typeEventToken = (IToken)Match(this.input, PapyrusParser.ID, PapyrusParser.Follow._ID_in_eventName1353);
                        if (this.state.failed)
                        {
                            return retval;
                        }
                        if (this.state.backtracking == 0)
                        {
                            streamId.Add(typeEventToken);
                        }
                        if (this.state.backtracking == 0)
                        {
                            // The combined name joins the type's full name and the identifier with
                            // a dot, e.g. sFullType "Actor" and ID "OnDeath" give "Actor.OnDeath".
                            retval.RemoteEvent = true;
                            retval.RealEventName = new ScriptFunctionName(((scriptTypeResult != null) ? scriptTypeResult.sFullType : null) + "." + typeEventToken.Text);
                        }
                        if (this.state.backtracking == 0)
                        {
                            retval.Tree = root;
                            RewriteRuleSubtreeStream streamRetval = new RewriteRuleSubtreeStream(this.adaptor, "rule retval", (retval != null) ? retval.Tree : null);
                            root = this.adaptor.Nil();
                            // The whole dotted form collapses into one ID node carrying the
                            // combined name and placed at the start of the script type, so later
                            // tree walks see a single identifier.
                            this.adaptor.AddChild(root, this.adaptor.Create(PapyrusParser.ID, (scriptTypeResult != null) ? scriptTypeResult.Start : null, retval.RealEventName.Name));
                            retval.Tree = root;
                        }
                        break;
                    }
                case 2:
                    {
                        // Alternative 2: an object identifier, a dot and the event identifier.
                        objectToken = (IToken)this.Match(this.input, PapyrusParser.ID, PapyrusParser.Follow._ID_in_eventName1381);
                        if (this.state.failed)
                        {
                            return retval;
                        }
                        if (this.state.backtracking == 0)
                        {
                            streamId.Add(objectToken);
                        }
                        dotToken = (IToken)this.Match(this.input, PapyrusParser.DOT, PapyrusParser.Follow._DOT_in_eventName1383);
                        if (this.state.failed)
                        {
                            return retval;
                        }
                        if (this.state.backtracking == 0)
                        {
                            streamDot.Add(dotToken);
                        }
                        eventToken = (IToken)this.Match(this.input, PapyrusParser.ID, PapyrusParser.Follow._ID_in_eventName1387);
                        if (this.state.failed)
                        {
                            return retval;
                        }
                        if (this.state.backtracking == 0)
                        {
                            streamId.Add(eventToken);
                        }
                        if (this.state.backtracking == 0)
                        {
                            retval.RemoteEvent = true;
                            // The name is the two identifiers joined by a dot, e.g. "obj" and
                            // "OnEvent" give "obj.OnEvent", and the event is marked remote.
                            retval.RealEventName = new ScriptFunctionName(objectToken.Text + "." + eventToken.Text);
                        }
                        if (this.state.backtracking == 0)
                        {
                            retval.Tree = root;
                            RewriteRuleSubtreeStream streamRetval = new RewriteRuleSubtreeStream(this.adaptor, "rule retval", (retval != null) ? retval.Tree : null);
                            root = this.adaptor.Nil();
                            // As in alternative 1, one ID node with the combined name is built,
                            // here placed at the object token.
                            this.adaptor.AddChild(root, this.adaptor.Create(PapyrusParser.ID, objectToken, retval.RealEventName.Name));
                            retval.Tree = root;
                        }
                        break;
                    }
                case 3:
                    {
                        // Alternative 3: a plain identifier becomes an ID node copied from the
                        // token, and RemoteEvent is not set here.
                        root = this.adaptor.Nil();
                        idToken = (IToken)this.Match(this.input, PapyrusParser.ID, PapyrusParser.Follow._ID_in_eventName1406);
                        if (this.state.failed)
                        {
                            return retval;
                        }
                        if (this.state.backtracking == 0)
                        {
                            idNode = this.adaptor.Create(idToken);
                            this.adaptor.AddChild(root, idNode);
                        }
                        if (this.state.backtracking == 0)
                        {
                            retval.RealEventName = new ScriptFunctionName(idToken.Text);
                        }
                        break;
                    }
                default:
                    break;
            }
            // Stop marks the last consumed token of whichever form matched.
            retval.Stop = this.input.LT(-1);
            if (this.state.backtracking == 0)
            {
                retval.Tree = this.adaptor.RulePostProcessing((object)root);
                this.adaptor.SetTokenBoundaries((object)retval.Tree, retval.Start, retval.Stop);
            }
        }
        catch (RecognitionException ex)
        {
            // Errors are reported and recovered here, and an error node replaces the name tree.
            this.ReportError(ex);
            this.Recover(this.input, ex);
            retval.Tree = this.adaptor.ErrorNode(this.input, retval.Start, this.input.LT(-1), ex);
        }
        finally
        {
        }
        return retval;
    }

    /// <summary>
    /// Rule for the event body: a native event takes only a terminator and yields no tree, while a
    /// normal event takes a terminator, statements and ENDEVENT with its terminator, and yields a
    /// BLOCK node.
    /// </summary>
    [GrammarRule("eventBlock")]
    private AstParserRuleReturnScope<object, IToken> eventBlock()
    {
        AstParserRuleReturnScope<object, IToken> retval = new AstParserRuleReturnScope<object, IToken>();
        retval.Start = this.input.LT(1);
        object root = null;
        IToken endEventToken = null;
        AstParserRuleReturnScope<object, IToken> nativeTerminatorResult = null;
        AstParserRuleReturnScope<object, IToken> terminatorResult = null;
        AstParserRuleReturnScope<object, IToken> statementResult = null;
        AstParserRuleReturnScope<object, IToken> endTerminatorResult = null;
        RewriteRuleTokenStream streamEndEvent = new RewriteRuleTokenStream(this.adaptor, "token ENDEVENT");
        RewriteRuleSubtreeStream streamTerminator = new RewriteRuleSubtreeStream(this.adaptor, "rule terminator");
        RewriteRuleSubtreeStream streamStatement = new RewriteRuleSubtreeStream(this.adaptor, "rule statement");
        try
        {
            // dfa20 picks the alternative from the tokens; the semantic predicates below then
            // check that choice against bNative, which eventHeader must already have set on the
            // current eventFunc scope.
            int alt = dfa20.Predict(this.input);
            switch (alt)
            {
            case 1:
                {
                    // Predicted native but the function is not native: in backtracking this fails
                    // quietly, otherwise FailedPredicateException is thrown and caught by the
                    // rule's handler.
                    if (!this.eventFunc_stack.Peek().peventFunction.bNative)
                    {
                        if (this.state.backtracking > 0)
                        {
                            this.state.failed = true;
                            return retval;
                        }
                        throw new FailedPredicateException(this.input, "eventBlock", "$eventFunc::peventFunction.bNative");
                    }
                    this.PushFollow(PapyrusParser.Follow._terminator_in_eventBlock1426);
                    // A native event has no body, only the terminator ending its header line.
                    nativeTerminatorResult = this.terminator();
                    this.PopFollow();
                    if (this.state.failed)
                    {
                        return retval;
                    }
                    if (this.state.backtracking == 0)
                    {
                        streamTerminator.Add(nativeTerminatorResult.Tree);
                    }
                    if (this.state.backtracking == 0)
                    {
                        retval.Tree = root;
                        RewriteRuleSubtreeStream streamRetval = new RewriteRuleSubtreeStream(this.adaptor, "rule retval", (retval != null) ? retval.Tree : null);
                        root = this.adaptor.Nil();
                        // The tree is set to null, so a native event adds no BLOCK node to the
                        // parent.
                        root = null;
                        retval.Tree = root;
                    }
                    break;
                }
            case 2:
                {
                    // The reverse check: a full body is only accepted when the function is not
                    // native.
                    if (this.eventFunc_stack.Peek().peventFunction.bNative)
                    {
                        if (this.state.backtracking > 0)
                        {
                            this.state.failed = true;
                            return retval;
                        }
                        throw new FailedPredicateException(this.input, "eventBlock", "!$eventFunc::peventFunction.bNative");
                    }
                    this.PushFollow(PapyrusParser.Follow._terminator_in_eventBlock1441);
                    terminatorResult = this.terminator();
                    this.PopFollow();
                    if (this.state.failed)
                    {
                        return retval;
                    }
                    if (this.state.backtracking == 0)
                    {
                        streamTerminator.Add(terminatorResult.Tree);
                    }
                    try
                    {
                        while (true)
                        {
                            // The loop runs while the next token is one of the listed types that
                            // can start a statement; anything else, such as ENDEVENT, ends it, so
                            // `Event OnInit()` followed directly by `EndEvent` gives zero
                            // statements.
                            int loopAlt = 2;
                            try
                            {
                                int la1 = this.input.LA(1);
                                switch (la1)
                                {
                                case 22:
                                case 25:
                                case 65:
                                case PapyrusParser.ID:
                                case 80:
                                case 84:
                                case PapyrusParser.LENGTH:
                                case 91:
                                case PapyrusParser.LPAREN:
                                case 95:
                                case 103:
                                case PapyrusParser.NONE:
                                case PapyrusParser.NOT:
                                case 126:
                                case 133:
                                case 138:
                                case PapyrusParser.WHILE:
                                    loopAlt = 1;
                                    break;
                                }
                            }
                            finally
                            {
                            }
                            if (loopAlt != 1)
                            {
                                break;
                            }
                            this.PushFollow(PapyrusParser.Follow._statement_in_eventBlock1443);
                            // Statements are parsed against the function scope, which already
                            // holds the parameters registered by eventHeader.
                            statementResult = this.statement(this.eventFunc_stack.Peek().peventFunction.FunctionScope);
                            this.PopFollow();
                            if (this.state.failed)
                            {
                                return retval;
                            }
                            if (this.state.backtracking == 0)
                            {
                                streamStatement.Add(statementResult.Tree);
                            }
                        }
                    }
                    finally
                    {
                    }
                    // After the last statement, ENDEVENT and a terminator are both required.
                    endEventToken = (IToken)this.Match(this.input, PapyrusParser.ENDEVENT, PapyrusParser.Follow._ENDEVENT_in_eventBlock1447);
                    if (this.state.failed)
                    {
                        return retval;
                    }
                    if (this.state.backtracking == 0)
                    {
                        streamEndEvent.Add(endEventToken);
                    }
                    this.PushFollow(PapyrusParser.Follow._terminator_in_eventBlock1449);
                    endTerminatorResult = this.terminator();
                    this.PopFollow();
                    if (this.state.failed)
                    {
                        return retval;
                    }
                    if (this.state.backtracking == 0)
                    {
                        streamTerminator.Add(endTerminatorResult.Tree);
                    }
                    if (this.state.backtracking == 0)
                    {
                        retval.Tree = root;
                        RewriteRuleSubtreeStream streamRetval = new RewriteRuleSubtreeStream(this.adaptor, "rule retval", (retval != null) ? retval.Tree : null);
                        root = this.adaptor.Nil();
                        // The rewrite builds a BLOCK node with one child per statement in source
                        // order; with zero statements the BLOCK is still created, just empty.
                        object blockRoot = this.adaptor.Nil();
                        blockRoot = this.adaptor.BecomeRoot(this.adaptor.Create(PapyrusParser.BLOCK, "BLOCK"), blockRoot);
                        while (streamStatement.HasNext)
                        {
                            this.adaptor.AddChild(blockRoot, streamStatement.NextTree());
                        }
                        // Reset allows the statement stream to be read again after all its
                        // subtrees were added.
                        streamStatement.Reset();
                        this.adaptor.AddChild(root, blockRoot);
                        retval.Tree = root;
                    }
                    break;
                }
            default:
                break;
            }
            retval.Stop = this.input.LT(-1);
            if (this.state.backtracking == 0)
            {
                // RulePostProcessing turns a nil root with one child into that child, giving BLOCK
                // as the rule's tree.
                retval.Tree = this.adaptor.RulePostProcessing((object)root);
                this.adaptor.SetTokenBoundaries((object)retval.Tree, retval.Start, retval.Stop);
            }
        }
        catch (RecognitionException ex)
        {
            // On a recognition error the rule returns an error node spanning from Start to the
            // last consumed token.
            this.ReportError(ex);
            this.Recover(this.input, ex);
            retval.Tree = this.adaptor.ErrorNode(this.input, retval.Start, this.input.LT(-1), ex);
        }
        finally
        {
        }
        return retval;
    }

    /// <summary>
    /// Rule for a comma-separated list of one or more parameters; both lists are passed through to
    /// each callParameter so names and types accumulate in declaration order.
    /// </summary>
    [GrammarRule("callParameters")]
    private AstParserRuleReturnScope<object, IToken> callParameters(List<string> apParamNamesA, List<ScriptVariableType> apParamTypesA)
    {
        AstParserRuleReturnScope<object, IToken> retval = new AstParserRuleReturnScope<object, IToken>();
        retval.Start = this.input.LT(1);
        object root = null;
        IToken commaToken = null;
        AstParserRuleReturnScope<object, IToken> firstParameterResult = null;
        AstParserRuleReturnScope<object, IToken> nextParameterResult = null;
        RewriteRuleTokenStream streamComma = new RewriteRuleTokenStream(this.adaptor, "token COMMA");
        RewriteRuleSubtreeStream streamCallParameter = new RewriteRuleSubtreeStream(this.adaptor, "rule callParameter");
        try
        {
            this.PushFollow(PapyrusParser.Follow._callParameter_in_callParameters1475);
            // The first parameter is required, because eventHeader calls this rule only when
            // lookahead has already found a token that can start a parameter.
            firstParameterResult = this.callParameter(apParamNamesA, apParamTypesA);
            this.PopFollow();
            if (this.state.failed)
            {
                return retval;
            }
            if (this.state.backtracking == 0)
            {
                streamCallParameter.Add(firstParameterResult.Tree);
            }
            try
            {
                while (true)
                {
                    // Each pass continues only when the next token is COMMA, e.g. `int a, float
                    // b)` parses a, consumes the comma, parses b and stops at RPAREN.
                    int alt = 2;
                    try
                    {
                        if (this.input.LA(1) == PapyrusParser.COMMA)
                        {
                            alt = 1;
                        }
                    }
                    finally
                    {
                    }
                    if (alt != 1)
                    {
                        break;
                    }
                    commaToken = (IToken)Match(this.input, PapyrusParser.COMMA, PapyrusParser.Follow._COMMA_in_callParameters1479);
                    if (this.state.failed)
                    {
                        return retval;
                    }
                    if (this.state.backtracking == 0)
                    {
                        streamComma.Add(commaToken);
                    }
                    this.PushFollow(PapyrusParser.Follow._callParameter_in_callParameters1481);
                    nextParameterResult = this.callParameter(apParamNamesA, apParamTypesA);
                    this.PopFollow();
                    if (this.state.failed)
                    {
                        return retval;
                    }
                    if (this.state.backtracking == 0)
                    {
                        streamCallParameter.Add(nextParameterResult.Tree);
                    }
                }
            }
            finally
            {
            }
            // The result is a nil root whose children are the parameter subtrees, which the header
            // then splices in as separate children.
            if (this.state.backtracking == 0)
            {
                retval.Tree = root;
                RewriteRuleSubtreeStream streamRetval = new RewriteRuleSubtreeStream(this.adaptor, "rule retval", (retval != null) ? retval.Tree : null);
                root = this.adaptor.Nil();
                // An empty parameter stream throws RewriteEarlyExitException, since this rule
                // needs at least one parameter.
                if (!streamCallParameter.HasNext)
                {
                    throw new RewriteEarlyExitException();
                }
                while (streamCallParameter.HasNext)
                {
                    this.adaptor.AddChild(root, streamCallParameter.NextTree());
                }
                streamCallParameter.Reset();
                retval.Tree = root;
            }
            retval.Stop = this.input.LT(-1);
            if (this.state.backtracking == 0)
            {
                // With one parameter, post-processing returns that parameter's subtree itself;
                // with several, the nil root holding them is kept.
                retval.Tree = this.adaptor.RulePostProcessing(root);
                this.adaptor.SetTokenBoundaries(retval.Tree, retval.Start, retval.Stop);
            }
        }
        catch (RecognitionException ex)
        {
            // On a recognition error the rule reports it, resynchronises and returns an error node
            // in place of the parameter list.
            ReportError(ex);
            Recover(this.input, ex);
            retval.Tree = this.adaptor.ErrorNode(this.input, retval.Start, this.input.LT(-1), ex);
        }
        finally
        {
        }
        return retval;
    }
}
}
