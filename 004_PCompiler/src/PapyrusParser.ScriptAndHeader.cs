/*
 * Adds to an ANTLR 3 parser the flag checks and helpers that its grammar actions call, and the two
 * rules that parse the top of a script. script() reads an optional leading line terminator and
 * then the header. It then repeats definitionOrBlock while the next token can start one, requires
 * end of input, and builds an OBJECT node whose first child is the header subtree. header()
 * matches the script name, an optional parent, user flags and an optional doc string, and sets
 * pObjType and pParentObjName. ValidateSystemFlags reads pObjType.Name, so header() must have run
 * before any member's flags are checked. Every problem goes through OnError to pErrorHandler with
 * a line and column.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using Antlr.Runtime;
using Stack = System.Collections.Generic.Stack<object>;
using IDictionary       = System.Collections.IDictionary;
using Hashtable         = System.Collections.Hashtable;

    using Antlr.Runtime.Tree;

namespace  PCompiler 
{
public partial class PapyrusParser : Parser
{
    /// <summary>
    /// Checks each conflicting combination on its own and does not stop at the first one, so one
    /// member can get several errors, all reported at aErrorToken. For example, RequiresGuard with
    /// SelfOnly and Private reports the SelfOnly conflict and the access-modifier conflict. Private
    /// satisfies SelfOnly, and only one modifier is set, so no further error follows.
    /// </summary>
    void ValidateSystemFlags(ScriptSystemFlags aSystemFlags, IToken aErrorToken)
    {
        Boolean bRequiresGuard = aSystemFlags.IsFlagSet(SystemFlagRequiresGuardC);
        // bGlobal is read from the literal bit 2u and is used only by the SelfOnly check below.
        Boolean bGlobal = aSystemFlags.IsFlagSet(2u);
        Boolean bSelf = aSystemFlags.IsFlagSet(SystemFlagSelfOnlyC);
        Boolean bPrivate = aSystemFlags.IsFlagSet(SystemFlagPrivateC);
        Boolean bProtected = aSystemFlags.IsFlagSet(SystemFlagProtectedC);
        Boolean bInternal = aSystemFlags.IsFlagSet(SystemFlagInternalC);

        // Counts how many of the three access modifiers are set. For example, Private plus
        // Internal gives 1 + 0 + 1 = 2, which triggers the multiple-modifier error further down.
        int iAccessModifierFlagSetCount = (bPrivate ? 1 : 0) + (bProtected ? 1 : 0) + (bInternal ? 1 : 0);

        if (bRequiresGuard)
        {
            if (bSelf)
            {
                OnError(
                    "RequiresGuard cannot be used with SelfOnly, "
                        + "as requiring a guard implies self-only",
                    aErrorToken.Line, 
                    aErrorToken.CharPositionInLine);
            }
            // Any access modifier is rejected together with RequiresGuard, even when only one is
            // set.
            if (bPrivate || bProtected || bInternal)
            {
                OnError(
                    "RequiresGuard cannot be used with an access modifier, "
                        + "as requiring a guard implies private",
                    aErrorToken.Line, 
                    aErrorToken.CharPositionInLine);
            }
        }

        if (bSelf)
        {
            // Internal alone does not satisfy this test, so SelfOnly with Internal is reported
            // here.
            if (!(bPrivate || bProtected))
            {
                OnError(
                    "SelfOnly is only allowed on private or protected members", 
                    aErrorToken.Line, 
                    aErrorToken.CharPositionInLine);
            }
            if (bGlobal)
            {
                OnError( 
                    "SelfOnly is not allowed on global members, as there is no self", 
                    aErrorToken.Line, 
                    aErrorToken.CharPositionInLine);
            }
        }

        // This test runs whatever the guard checks found, so RequiresGuard with Private and
        // Protected reports both the guard error and this one.
        if (iAccessModifierFlagSetCount > 1)
        {
            OnError( 
                    "Multiple access modifiers not allowed on the same member",
                    aErrorToken.Line, 
                    aErrorToken.CharPositionInLine);
        }

        // The test uses the name of the current script, which is why pObjType must already be set
        // by header().
        if (bInternal && !ScriptObjectType.IsInAnyNamespace(pObjType.Name))
        {
            OnError(
                "Internal access modifier only allowed on members of scripts inside a namespace",
                aErrorToken.Line,
                aErrorToken.CharPositionInLine);
        }
    }

    /// <summary>
    /// Returns a new list with aFirstToken first and then the tokens of aNextTokens in their order.
    /// A null aNextTokens gives a one-element list, and aFirstToken is added even when it is null.
    /// </summary>
    List<IToken> CreateTokenList(IToken aFirstToken, List<IToken> aNextTokens)
    {
        List<IToken> aListA = new List<IToken> {aFirstToken};
        if (aNextTokens != null)
        {
            aListA.AddRange(aNextTokens);
        }

        return aListA;
    }

    /// <summary>
    /// Looks up each flag in pFlagDict by its lower-case form, so flag names match regardless of
    /// case. Each flag that apIsValid accepts ORs its Value into the mask. An unknown or disallowed
    /// flag reports an error at apSourceToken and adds no bits. A duplicate flag ORs the same bits
    /// again without an error. A null or empty list yields "0". For example, accepted flags with
    /// values 1 and 4 yield "5".
    /// </summary>
    String ProcessUserFlags(
            List<String> apFlagListA, 
            FlagIsValid  apIsValid, 
            String       asErrorTypeStr, 
            IToken       apSourceToken)
    {
        UInt32 uiFlags = 0;

        if (apFlagListA != null)
        {
            foreach (String sUserFlag in apFlagListA)
            {
                // Lowercasing with the invariant culture keeps lookups independent of the
                // machine's locale; error messages still show the flag as it was written.
                String sLowerUserFlag = sUserFlag.ToLowerInvariant();
                
                if (pFlagDict.ContainsKey(sLowerUserFlag))
                {
                    IPapyrusFlag aFlag = pFlagDict[sLowerUserFlag];

                    // A flag that is known but not allowed on this kind of target is reported, and
                    // its bits are left out, instead of being counted as unknown.
                    if (!apIsValid(aFlag))
                    {
                        OnError(String.Format("Flag {0} is not allowed on {1}", sUserFlag, asErrorTypeStr), apSourceToken.Line, apSourceToken.CharPositionInLine);
                    }
                    else
                    {
                        uiFlags |= aFlag.Value;
                    }
                }
                else
                {
                    OnError(String.Format("Unknown user flag {0}", sUserFlag), apSourceToken.Line, apSourceToken.CharPositionInLine);
                }
            }
        }

        // The mask is returned as decimal text because header() uses this string as the text of a
        // USER_FLAGS tree node.
        return uiFlags.ToString();
    }
        
    /// <summary>
    /// Accepts only flags whose AllowedOnObj is set; "scripts" is the target named in error
    /// messages.
    /// </summary>
    String ProcessObjectUserFlags(List<String> apFlagListA, IToken apSourceToken)
    {
        return ProcessUserFlags(
                        apFlagListA,
                        (IPapyrusFlag apFlag) => { return apFlag.AllowedOnObj; }, 
                        "scripts", 
                        apSourceToken);
    }

    /// <summary>
    /// abIsStruct chooses both the permission that is tested (struct variable or plain variable)
    /// and the wording of the error.
    /// </summary>
    String ProcessVarUserFlags(List<String> apFlagListA, Boolean abIsStruct, IToken apSourceToken)
    {
        return ProcessUserFlags(
                        apFlagListA,
                        (IPapyrusFlag apFlag) => 
                            abIsStruct ? apFlag.AllowedOnStructVar : apFlag.AllowedOnVar,
                        abIsStruct ? "struct variables" : "variables",
                        apSourceToken);
    }

    String ProcessPropUserFlags(List<String> apFlagListA, IToken apSourceToken)
    {
        return ProcessUserFlags(
                        apFlagListA, 
                        (IPapyrusFlag apFlag) => { return apFlag.AllowedOnProp; },
                        "properties", 
                        apSourceToken);
    }

    /// <summary>
    /// An auto property yields two masks, one for the property and one for its variable. Each known
    /// flag goes into every mask it is allowed on, so a flag allowed on both appears in both.
    /// Unlike ProcessUserFlags, there is no single validity test. Both out strings are always
    /// assigned and are "0" when the list is null.
    /// </summary>
    void ProcessAutoPropUserFlags(List<String> apFlagListA, IToken apSourceToken, out String arsPropFlags, out String arsVarFlags)
    {
        UInt32 uiPropFlags = 0;
        UInt32 uiVarFlags = 0;

        if (apFlagListA != null)
        {
            foreach (String sUserFlag in apFlagListA)
            {
                String sLowerUserFlag = sUserFlag.ToLowerInvariant();
                
                if (pFlagDict.ContainsKey(sLowerUserFlag))
                {
                    IPapyrusFlag aFlag = pFlagDict[sLowerUserFlag];

                    if (aFlag.AllowedOnProp)
                    {
                        uiPropFlags |= aFlag.Value;
                    }
                    if (aFlag.AllowedOnVar)
                    {
                        uiVarFlags |= aFlag.Value;
                    }

                    // This test comes after both ORs, so a flag allowed on only one side is kept
                    // there and dropped from the other without any error. Only a flag allowed on
                    // neither side is reported.
                    if (!aFlag.AllowedOnProp && !aFlag.AllowedOnVar)
                    { 
                        OnError(String.Format("Flag {0} is not allowed on a auto property", sUserFlag), apSourceToken.Line, apSourceToken.CharPositionInLine);
                    }
                }
                else
                {
                    OnError(String.Format("Unknown user flag {0}", sUserFlag), apSourceToken.Line, apSourceToken.CharPositionInLine);
                }
            }
        }

        arsPropFlags = uiPropFlags.ToString();
        arsVarFlags = uiVarFlags.ToString();
    }

    String ProcessGroupUserFlags(List<String> apFlagListA, IToken apSourceTokenA)
    {
        return ProcessUserFlags(
                        apFlagListA,
                        (IPapyrusFlag apFlag) => { return apFlag.AllowedOnGroup; },
                        "groups",
                        apSourceTokenA);
    }
    
    String ProcessFuncUserFlags(List<String> apFlagListA, IToken apSourceToken)
    {
        return ProcessUserFlags(
                        apFlagListA, 
                        (IPapyrusFlag apFlag) => { return apFlag.AllowedOnFunc; },
                        "functions", 
                        apSourceToken);
    }


    public Dictionary<String, IToken> pImportedItems = new Dictionary<String, IToken>();

    public PapyrusParser(ITokenStream input)
    	: this(input, new RecognizerSharedState())
    {
    }

    /// <summary>
    /// The recognizer state passed in is handed to the base Parser. A CommonTreeAdaptor is then
    /// installed, and the rule methods use it to build every tree node.
    /// </summary>
    public PapyrusParser(ITokenStream input, RecognizerSharedState state)
    	: base(input, state) 
    {
        ITreeAdaptor tree_adaptor_ = null;
		TreeAdaptor = tree_adaptor_ ?? new CommonTreeAdaptor();
    }
        
    public ITreeAdaptor TreeAdaptor
    {
        get { return this.adaptor; }
        set {
    	    this.adaptor = value;
    	}
    }
    public override String[] TokenNames { get { return PapyrusParser.tokenNames; } }
    public override String GrammarFileName { get { return "Papyrus.g3"; } }

    
    /// <summary>
    /// There is one stack per grammar rule that has a scope. A rule pushes a fresh scope on entry
    /// and pops it in its finally block, so nested calls each see their own scope data through
    /// Peek().
    /// </summary>
    protected readonly Antlr.Runtime.Misc.ListStack<header_scope> header_stack = new Antlr.Runtime.Misc.ListStack<header_scope>();
    protected readonly Antlr.Runtime.Misc.ListStack<fieldDefinition_scope> fieldDefinition_stack = new Antlr.Runtime.Misc.ListStack<fieldDefinition_scope>();
    protected readonly Antlr.Runtime.Misc.ListStack<function_scope> function_stack = new Antlr.Runtime.Misc.ListStack<function_scope>();
    protected readonly Antlr.Runtime.Misc.ListStack<functionHeader_scope> functionHeader_stack = new Antlr.Runtime.Misc.ListStack<functionHeader_scope>();
    protected readonly Antlr.Runtime.Misc.ListStack<eventFunc_scope> eventFunc_stack = new Antlr.Runtime.Misc.ListStack<eventFunc_scope>();
    protected readonly Antlr.Runtime.Misc.ListStack<eventHeader_scope> eventHeader_stack = new Antlr.Runtime.Misc.ListStack<eventHeader_scope>();
    protected readonly Antlr.Runtime.Misc.ListStack<callParameter_scope> callParameter_stack = new Antlr.Runtime.Misc.ListStack<callParameter_scope>();
    protected readonly Antlr.Runtime.Misc.ListStack<propertyBlock_scope> propertyBlock_stack = new Antlr.Runtime.Misc.ListStack<propertyBlock_scope>();
    protected readonly Antlr.Runtime.Misc.ListStack<propertyHeader_scope> propertyHeader_stack = new Antlr.Runtime.Misc.ListStack<propertyHeader_scope>();
    protected readonly Antlr.Runtime.Misc.ListStack<groupHeader_scope> groupHeader_stack = new Antlr.Runtime.Misc.ListStack<groupHeader_scope>();
    protected readonly Antlr.Runtime.Misc.ListStack<structBlock_scope> structBlock_stack = new Antlr.Runtime.Misc.ListStack<structBlock_scope>();
    protected readonly Antlr.Runtime.Misc.ListStack<localDefinition_scope> localDefinition_stack = new Antlr.Runtime.Misc.ListStack<localDefinition_scope>();
    protected readonly Antlr.Runtime.Misc.ListStack<lockBlock_scope> lockBlock_stack = new Antlr.Runtime.Misc.ListStack<lockBlock_scope>();
    protected readonly Antlr.Runtime.Misc.ListStack<tryLockBlock_scope> tryLockBlock_stack = new Antlr.Runtime.Misc.ListStack<tryLockBlock_scope>();
    protected readonly Antlr.Runtime.Misc.ListStack<elseTryLockBlock_scope> elseTryLockBlock_stack = new Antlr.Runtime.Misc.ListStack<elseTryLockBlock_scope>();
    protected readonly Antlr.Runtime.Misc.ListStack<ifBlock_scope> ifBlock_stack = new Antlr.Runtime.Misc.ListStack<ifBlock_scope>();
    protected readonly Antlr.Runtime.Misc.ListStack<elseIfBlock_scope> elseIfBlock_stack = new Antlr.Runtime.Misc.ListStack<elseIfBlock_scope>();
    protected readonly Antlr.Runtime.Misc.ListStack<elseBlock_scope> elseBlock_stack = new Antlr.Runtime.Misc.ListStack<elseBlock_scope>();
    protected readonly Antlr.Runtime.Misc.ListStack<whileBlock_scope> whileBlock_stack = new Antlr.Runtime.Misc.ListStack<whileBlock_scope>();


    /// <summary>
    /// Receives both the semantic errors raised by the checks above and the syntax errors passed on
    /// by DisplayRecognitionError.
    /// </summary>
    internal event InternalErrorEventHandler pErrorHandler;

    /// <summary>
    /// When nothing is subscribed to pErrorHandler, the error is dropped without any other output.
    /// </summary>
    void OnError(String asError, int aiLineNumber, int aiColumnNumber)
    {
        if (pErrorHandler != null)
        {
            pErrorHandler(this, new InternalErrorEventArgs(asError, aiLineNumber, aiColumnNumber));
        }
    }

    /// <summary>
    /// Replaces ANTLR's default error display, so syntax errors reach the same handler with the
    /// line and column that the exception records.
    /// </summary>
    public override void DisplayRecognitionError(String[] asTokenNamesA, RecognitionException apException)
    {
        String sMessage = GetErrorMessage(apException, asTokenNamesA);

        OnError(sMessage, apException.Line, apException.CharPositionInLine);
    }

    /// <summary>
    /// Entry rule for a whole script. When state.backtracking is above zero it only matches tokens
    /// and builds no tree. When it is zero it also stores the finished tree and the token stream on
    /// pObjType.
    /// </summary>
    [GrammarRule("script")]
    public AstParserRuleReturnScope<object, IToken> script()
    {
        AstParserRuleReturnScope<object, IToken> retval = new AstParserRuleReturnScope<object, IToken>();
        retval.Start = input.LT(1);

        object root_0 = null;
        IToken EOF3 = null;
        AstParserRuleReturnScope<object, IToken> terminator1 = null;
        AstParserRuleReturnScope<object, IToken> header2 = null;
        AstParserRuleReturnScope<object, IToken> definitionOrBlock4 = null;

        RewriteRuleTokenStream stream_EOF = new RewriteRuleTokenStream(adaptor, "token EOF");
        RewriteRuleSubtreeStream stream_terminator = new RewriteRuleSubtreeStream(adaptor, "rule terminator");
        RewriteRuleSubtreeStream stream_header = new RewriteRuleSubtreeStream(adaptor, "rule header");
        RewriteRuleSubtreeStream stream_definitionOrBlock = new RewriteRuleSubtreeStream(adaptor, "rule definitionOrBlock");

        try
        {
            // A single leading terminator is consumed only when EOL is the very next token, so a
            // script may begin with blank lines before its header.
            if (input.LA(1) == EOL)
            {
                PushFollow(Follow._terminator_in_script335);
                terminator1 = terminator();
                PopFollow();
                // Each sub-rule call is followed by a check of state.failed, so a failure while
                // backtracking returns at once without adding to the rewrite streams.
                if (state.failed) return retval;
                if (state.backtracking == 0) stream_terminator.Add(terminator1.Tree);
            }

            PushFollow(Follow._header_in_script338);
            header2 = header();
            PopFollow();
            if (state.failed) return retval;
            if (state.backtracking == 0) stream_header.Add(header2.Tree);

            while (true)
            {
                int iNextToken = input.LA(1);
                // Compares the lookahead with a fixed set of token types, given partly as literal
                // numbers and partly as ID and STRUCT. Any other token ends the loop. Zero
                // definitions are allowed, so a script made only of a header is valid.
                Boolean bStartsDefinition =
                    iNextToken == AUTO || iNextToken == BASETYPE || iNextToken == CUSTOMEVENT ||
                    iNextToken == EVENT || iNextToken == FUNCTION || iNextToken == GROUP ||
                    iNextToken == GUARD || iNextToken == ID || iNextToken == IMPORT ||
                    iNextToken == STATE || iNextToken == STRUCT;

                if (!bStartsDefinition)
                {
                    break;
                }

                PushFollow(Follow._definitionOrBlock_in_script340);
                definitionOrBlock4 = definitionOrBlock();
                PopFollow();
                if (state.failed) return retval;
                if (state.backtracking == 0) stream_definitionOrBlock.Add(definitionOrBlock4.Tree);
            }

            // After the loop, any token that cannot start a definition must be EOF; otherwise
            // Match raises the recognition error that is handled below.
            EOF3 = (IToken)Match(input, EOF, Follow._EOF_in_script343);
            if (state.failed) return retval;
            if (state.backtracking == 0) stream_EOF.Add(EOF3);

            if (state.backtracking == 0)
            {
                retval.Tree = root_0;
                root_0 = adaptor.Nil();

                object root_1 = adaptor.Nil();
                // The OBJECT node takes the header's first token, so the position of the tree's
                // root points back to the script header.
                root_1 = adaptor.BecomeRoot(adaptor.Create(OBJECT, header2 != null ? header2.Start : null, "object"), root_1);
                // The header subtree is always the first child; the definitions follow in the
                // order they were parsed.
                adaptor.AddChild(root_1, stream_header.NextTree());
                while (stream_definitionOrBlock.HasNext)
                {
                    adaptor.AddChild(root_1, stream_definitionOrBlock.NextTree());
                }
                // Resetting the stream after it has been drained lets it be replayed if it is read
                // again.
                stream_definitionOrBlock.Reset();
                adaptor.AddChild(root_0, root_1);

                retval.Tree = root_0;
            }

            // LT(-1) is the last token consumed, so Stop marks the end of the rule's span for
            // SetTokenBoundaries.
            retval.Stop = input.LT(-1);

            if (state.backtracking == 0)
            {
                // RulePostProcessing is given the nil root that holds the OBJECT node, and its
                // result becomes the tree returned by this rule.
                retval.Tree = adaptor.RulePostProcessing(root_0);
                adaptor.SetTokenBoundaries(retval.Tree, retval.Start, retval.Stop);
            }

            if (state.backtracking == 0)
            {
                // Later stages read the tree and tokens through pObjType. This depends on header()
                // having created pObjType earlier in this same rule.
                pObjType.pObjAST = (CommonTree)retval.Tree;
                pObjType.pObjTokenStream = input;
            }
        }
        catch (RecognitionException re)
        {
            // A syntax error is reported and the parser resynchronises. The rule then returns an
            // error node for the tokens consumed so far, and in this case pObjType does not
            // receive a tree.
            ReportError(re);
            Recover(input, re);
            retval.Tree = adaptor.ErrorNode(input, retval.Start, input.LT(-1), re);
        }

        return retval;
    }

    /// <summary>
    /// Parses the script header and pushes a header_scope that holds the parent-name override and
    /// the flag string while the tree is being rewritten. The scope is popped on every exit.
    /// </summary>
    [GrammarRule("header")]
    private AstParserRuleReturnScope<object, IToken> header()
    {
        header_stack.Push(new header_scope(this));
        AstParserRuleReturnScope<object, IToken> retval = new AstParserRuleReturnScope<object, IToken>();
        retval.Start = input.LT(1);

        object root_0 = null;
        IToken SCRIPTNAME5 = null;
        IToken EXTENDS6 = null;
        IToken DOCSTRING8 = null;
        scriptType_return objName = null;
        scriptType_return parent = null;
        userFlags_return userFlags7 = null;
        AstParserRuleReturnScope<object, IToken> terminator9 = null;
        AstParserRuleReturnScope<object, IToken> terminator10 = null;

        RewriteRuleTokenStream stream_SCRIPTNAME = new RewriteRuleTokenStream(adaptor, "token SCRIPTNAME");
        RewriteRuleTokenStream stream_EXTENDS = new RewriteRuleTokenStream(adaptor, "token EXTENDS");
        RewriteRuleTokenStream stream_DOCSTRING = new RewriteRuleTokenStream(adaptor, "token DOCSTRING");
        RewriteRuleSubtreeStream stream_scriptType = new RewriteRuleSubtreeStream(adaptor, "rule scriptType");
        RewriteRuleSubtreeStream stream_userFlags = new RewriteRuleSubtreeStream(adaptor, "rule userFlags");
        RewriteRuleSubtreeStream stream_terminator = new RewriteRuleSubtreeStream(adaptor, "rule terminator");

        try
        {
            SCRIPTNAME5 = (IToken)Match(input, SCRIPTNAME, Follow._SCRIPTNAME_in_header377);
            if (state.failed) return retval;
            if (state.backtracking == 0) stream_SCRIPTNAME.Add(SCRIPTNAME5);

            PushFollow(Follow._scriptType_in_header381);
            objName = scriptType();
            PopFollow();
            if (state.failed) return retval;
            if (state.backtracking == 0) stream_scriptType.Add(objName.Tree);

            // The parent clause is optional. When it is absent, parent stays null, and the
            // semantic action below chooses an implicit parent.
            if (input.LA(1) == EXTENDS)
            {
                EXTENDS6 = (IToken)Match(input, EXTENDS, Follow._EXTENDS_in_header384);
                if (state.failed) return retval;
                if (state.backtracking == 0) stream_EXTENDS.Add(EXTENDS6);

                PushFollow(Follow._scriptType_in_header388);
                parent = scriptType();
                PopFollow();
                if (state.failed) return retval;
                if (state.backtracking == 0) stream_scriptType.Add(parent.Tree);
            }

            PushFollow(Follow._userFlags_in_header392);
            // The system flags returned here are read below to build pObjType, and the user flag
            // list is turned into the header's flag mask.
            userFlags7 = userFlags(113u);
            PopFollow();
            if (state.failed) return retval;
            if (state.backtracking == 0) stream_userFlags.Add(userFlags7.Tree);

            PushFollow(Follow._terminator_in_header395);
            terminator9 = terminator();
            PopFollow();
            if (state.failed) return retval;
            if (state.backtracking == 0) stream_terminator.Add(terminator9.Tree);

            // A doc string is taken only directly after the header's terminator, and it must have
            // a terminator of its own.
            if (input.LA(1) == DOCSTRING)
            {
                DOCSTRING8 = (IToken)Match(input, DOCSTRING, Follow._DOCSTRING_in_header398);
                if (state.failed) return retval;
                if (state.backtracking == 0) stream_DOCSTRING.Add(DOCSTRING8);

                PushFollow(Follow._terminator_in_header400);
                terminator10 = terminator();
                PopFollow();
                if (state.failed) return retval;
                if (state.backtracking == 0) stream_terminator.Add(terminator10.Tree);
            }

            if (state.backtracking == 0)
            {
                // The name is checked before pObjType is built from it; any problem is reported at
                // the start of the name.
                CheckObjectName(objName != null ? objName.sFullType : null, objName != null ? objName.Start : null);
                // The script type is built from the full name and four bits of the header's system
                // flags, one of which is tested with the literal 1u.
                pObjType = new ScriptObjectType(
                                objName != null ? objName.sFullType : null,
                                (userFlags7 != null ? userFlags7.SystemFlags : null).IsFlagSet(SystemFlagConstC),
                                (userFlags7 != null ? userFlags7.SystemFlags : null).IsFlagSet(1u),
                                (userFlags7 != null ? userFlags7.SystemFlags : null).IsFlagSet(SystemFlagDebugOnlyC),
                                (userFlags7 != null ? userFlags7.SystemFlags : null).IsFlagSet(SystemFlagBetaOnlyC));

                // An empty override means the tree uses the explicit parent subtree, if one
                // exists. It is reset before the branch so that only the implicit-parent case sets
                // it.
                header_stack.Peek().parentNameOverride = "";
                // There are three cases. A written parent with a non-empty name becomes the parent
                // token. With no parent written, any script not named "scriptobject" gets
                // "scriptobject" as an implicit parent, and the override is set. The script named
                // "scriptobject" itself gets an empty parent name. For example, "Scriptname Foo"
                // yields parent "scriptobject".
                if (parent != null && parent.Start != null && parent.sFullType != "")
                {
                    pParentObjName = CreateToken(parent.Start, ID, parent.sFullType);
                }
                else if (pObjType.Name != "scriptobject")
                {
                    header_stack.Peek().parentNameOverride = "scriptobject";
                    pParentObjName = CreateToken(objName != null ? objName.Start : null, ID, "scriptobject");
                }
                else
                {
                    pParentObjName = CreateToken(objName != null ? objName.Start : null, ID, "");
                }

                // User flags are checked against the rules for scripts, and any errors are
                // reported at the Scriptname keyword token.
                header_stack.Peek().objFlags = ProcessObjectUserFlags(userFlags7 != null ? userFlags7.UserFlagList : null, SCRIPTNAME5);
            }

            if (state.backtracking == 0)
            {
                retval.Tree = root_0;
                RewriteRuleSubtreeStream stream_objName = new RewriteRuleSubtreeStream(adaptor, "rule objName", objName != null ? objName.Tree : null);
                RewriteRuleSubtreeStream stream_parent = new RewriteRuleSubtreeStream(adaptor, "rule parent", parent != null ? parent.Tree : null);
                root_0 = adaptor.Nil();

                // With an implicit parent, the root is the name, followed by USER_FLAGS, a
                // synthetic ID node "scriptobject" and the optional doc string. Either way, the
                // parent takes the slot after USER_FLAGS.
                if (header_stack.Peek().parentNameOverride != "")
                {
                    object root_1 = adaptor.Nil();
                    root_1 = adaptor.BecomeRoot(stream_objName.NextNode(), root_1);
                    // The node text is the decimal mask string from ProcessObjectUserFlags, for
                    // example "0" when no flags were given.
                    adaptor.AddChild(root_1, adaptor.Create(USER_FLAGS, SCRIPTNAME5, header_stack.Peek().objFlags));
                    adaptor.AddChild(root_1, adaptor.Create(ID, SCRIPTNAME5, header_stack.Peek().parentNameOverride));
                    if (stream_DOCSTRING.HasNext)
                    {
                        adaptor.AddChild(root_1, stream_DOCSTRING.NextNode());
                    }
                    stream_DOCSTRING.Reset();
                    adaptor.AddChild(root_0, root_1);
                }
                else
                {
                    object root_1 = adaptor.Nil();
                    root_1 = adaptor.BecomeRoot(stream_objName.NextNode(), root_1);
                    adaptor.AddChild(root_1, adaptor.Create(USER_FLAGS, SCRIPTNAME5, header_stack.Peek().objFlags));
                    // The parent subtree is added only when one was parsed. For the script named
                    // "scriptobject" no parent child appears, and the doc string follows
                    // USER_FLAGS directly.
                    if (stream_parent.HasNext)
                    {
                        adaptor.AddChild(root_1, stream_parent.NextTree());
                    }
                    stream_parent.Reset();
                    if (stream_DOCSTRING.HasNext)
                    {
                        adaptor.AddChild(root_1, stream_DOCSTRING.NextNode());
                    }
                    stream_DOCSTRING.Reset();
                    adaptor.AddChild(root_0, root_1);
                }

                retval.Tree = root_0;
            }

            retval.Stop = input.LT(-1);

            if (state.backtracking == 0)
            {
                retval.Tree = adaptor.RulePostProcessing(root_0);
                adaptor.SetTokenBoundaries(retval.Tree, retval.Start, retval.Stop);
            }
        }
        catch (RecognitionException re)
        {
            ReportError(re);
            Recover(input, re);
            retval.Tree = adaptor.ErrorNode(input, retval.Start, input.LT(-1), re);
        }
        finally
        {
            // Popping in finally removes this rule's scope on every exit, including the early
            // returns on state.failed and the recognition-error path, so the next
            // header_stack.Peek() never sees stale data.
            header_stack.Pop();
        }

        return retval;
    }

}
}
