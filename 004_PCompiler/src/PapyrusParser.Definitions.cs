/*
 * Parses declarations of a scripting language with the ANTLR 3 runtime: fields, guards, custom
 * events, imports and functions. Each rule turns a token sequence into a syntax tree and returns
 * extra data such as names, types and guards. Every rule follows the same pattern: it consumes
 * tokens or calls subrules and returns at once if state.failed is set, and it runs semantic
 * actions and builds trees only when state.backtracking is 0. fieldDefinition and function push a
 * per-call scope onto a stack and pop it in finally, so rules called beneath them see the top
 * entry. Semantic checks report problems through OnError without stopping the parse, while syntax
 * errors are reported, recovered from and replaced by an error node.
 */
namespace PCompiler
{
#pragma warning disable 168, 219
#pragma warning disable 162

    using Antlr.Runtime;
    using Hashtable = System.Collections.Hashtable;
    using ArrayList = System.Collections.Generic.List<object>;

    using Antlr.Runtime.Tree;
    using stringtemplate = Antlr.StringTemplate.StringTemplate;
    using StringTemplateGroup = Antlr.StringTemplate.StringTemplateGroup;

    using System.CodeDom.Compiler;


    public partial class PapyrusParser : global::Antlr.Runtime.Parser
    {
		// $ANTLR start "fieldDefinition"
		// Papyrus.g:300:3: fieldDefinition[bool aIsStructVar] : ( type ID ( EQUALS signedConstant )? userFlags TERM ( DOCSTRING terminator )? -> ^( VARIABLE type ID USER_FLAGS ( signedConstant )? ( DOCSTRING )? ) | type ID ( EQUALS signedConstant )? userFlags CONST TERM ( DOCSTRING terminator )? -> ^( VARIABLE type ID USER_FLAGS CONST ( signedConstant )? ( DOCSTRING )? ) );
		[GrammarRule("fieldDefinition")]
		private fieldDefinition_return fieldDefinition(bool aIsStructVar)
		{
			// Pushes a fresh scope whose isConst and processedVarFlags are read later by the tree
			// rewrite. The matching Pop sits in the finally block, so the stack stays balanced on
			// early return or exception.
			fieldDefinition_stack.Push(new fieldDefinition_scope(this));
		    fieldDefinition_return retval = new fieldDefinition_return(this);
		    // Start records the declaration's first token so the finished tree, or an error node,
		    // can span from it.
		    retval.Start = input.LT(1);

		    object root_0 = null;

		    IToken ID39 = null;
		    IToken EQUALS40 = null;
		    IToken DOCSTRING44 = null;
		    type_return type38 = default(type_return);

		    signedConstant_return signedConstant41 = default(signedConstant_return);

		    userFlags_return userFlags42 = default(userFlags_return);

		    AstParserRuleReturnScope<object, IToken> terminator43 = default(AstParserRuleReturnScope<object, IToken>);
		    AstParserRuleReturnScope<object, IToken> terminator45 = default(AstParserRuleReturnScope<object, IToken>);

		    // Each matched token or subtree is queued in one of these streams, and the rewrite
		    // below pulls them back out in the order the output tree needs.
		    RewriteRuleTokenStream stream_ID = new RewriteRuleTokenStream(adaptor,"token ID");
		    RewriteRuleTokenStream stream_EQUALS = new RewriteRuleTokenStream(adaptor,"token EQUALS");
		    RewriteRuleTokenStream stream_DOCSTRING = new RewriteRuleTokenStream(adaptor,"token DOCSTRING");
		    RewriteRuleSubtreeStream stream_type = new RewriteRuleSubtreeStream(adaptor,"rule type");
		    RewriteRuleSubtreeStream stream_signedConstant = new RewriteRuleSubtreeStream(adaptor,"rule signedConstant");
		    RewriteRuleSubtreeStream stream_userFlags = new RewriteRuleSubtreeStream(adaptor,"rule userFlags");
		    RewriteRuleSubtreeStream stream_terminator = new RewriteRuleSubtreeStream(adaptor,"rule terminator");
		     // These defaults are what the caller gets if parsing fails before the action block:
		     // an empty name, no type, no guard and a non-const scope.
		     retval.VarName = "";retval.VarType = null;retval.RequiredGuard = "";fieldDefinition_stack.Peek().processedVarFlags = "";fieldDefinition_stack.Peek().isConst = false; 
		    try 
		    	{
		    	    // Papyrus.g:306:9: ( type ID ( EQUALS signedConstant )? userFlags TERM ( DOCSTRING terminator )? -> ^( VARIABLE type ID USER_FLAGS ( signedConstant )? ( DOCSTRING )? ) | type ID ( EQUALS signedConstant )? userFlags CONST TERM ( DOCSTRING terminator )? -> ^( VARIABLE type ID USER_FLAGS CONST ( signedConstant )? ( DOCSTRING )? ) )
		    	    // Papyrus.g:307:9: type ID ( EQUALS signedConstant )? userFlags TERM ( DOCSTRING terminator )?
		    	    {
		    	    	// One path parses both forms named in the rule text, and no CONST token is
		    	    	// matched here. Const-ness is read from the system flags that userFlags
		    	    	// returns, and only the rewrite branches on it. PushFollow and the _fsp
		    	    	// decrement after each call bracket the subrule so error recovery knows
		    	    	// which tokens may follow it.
		    	    	PushFollow(Follow._type_in_fieldDefinition801);
		    	    	type38 = type();

		    	    	state._fsp--;
		    	    	// A failed match while backtracking sets state.failed instead of throwing,
		    	    	// so each step returns immediately; the finally block still pops the
		    	    	// scope.
		    	    	if (state.failed) return retval;
		    	    	// Trees are collected only when not speculating, so a trial parse builds
		    	    	// nothing.
		    	    	if ( (state.backtracking == 0) ) stream_type.Add(type38.Tree);
		    	    	ID39=(IToken)Match(input,ID,Follow._ID_in_fieldDefinition803); if (state.failed) return retval; 
		    	    	if ( (state.backtracking == 0) ) stream_ID.Add(ID39);

		    	    	// Papyrus.g:307:17: ( EQUALS signedConstant )?
		    	    	int alt23 = 2;
		    	    	try 
		    	    	{
		    	    	    // One token of lookahead decides the optional initializer: EQUALS
		    	    	    // selects alternative 1, and anything else leaves alt23 at 2 and skips
		    	    	    // it.
		    	    	    int LA23_0 = input.LA(1);

		    	    	    if ((LA23_0 == EQUALS))
		    	    	    {
		    	    	        alt23 = 1;
		    	    	    }
		    	    	}
		    	    	finally 	
		    	    	{
		    	    	}

		    	    	switch (alt23) 
		    	    	{
		    	    	    case 1 :
		    	    	        // Papyrus.g:307:18: EQUALS signedConstant
		    	    	        {
		    	    	        	EQUALS40=(IToken)Match(input,EQUALS,Follow._EQUALS_in_fieldDefinition806); if (state.failed) return retval; 
		    	    	        	if ( (state.backtracking == 0) ) stream_EQUALS.Add(EQUALS40);

		    	    	        	PushFollow(Follow._signedConstant_in_fieldDefinition808);
		    	    	        	signedConstant41 = signedConstant();

		    	    	        	state._fsp--;
		    	    	        	if (state.failed) return retval;
		    	    	        	if ( (state.backtracking == 0) ) stream_signedConstant.Add(signedConstant41.Tree);

		    	    	        }
		    	    	        break;

		    	    	}


		    	    	PushFollow(Follow._userFlags_in_fieldDefinition812);
		    	    	// userFlags receives a fixed argument here, whereas guardDefinition passes
		    	    	// SystemFlagProtectsFunctionLogicC. Its SystemFlags result drives the
		    	    	// const and guard checks below.
		    	    	userFlags42 = userFlags(160);

		    	    	state._fsp--;
		    	    	if (state.failed) return retval;
		    	    	if ( (state.backtracking == 0) ) stream_userFlags.Add(userFlags42.Tree);
		    	    	PushFollow(Follow._terminator_in_fieldDefinition815);
		    	    	terminator43 = terminator();

		    	    	state._fsp--;
		    	    	if (state.failed) return retval;
		    	    	if ( (state.backtracking == 0) ) stream_terminator.Add(terminator43.Tree);

		    	    	// Papyrus.g:308:17: ( DOCSTRING terminator )?
		    	    	int alt24 = 2;
		    	    	try 
		    	    	{
		    	    	    // A DOCSTRING right after the terminator attaches documentation and
		    	    	    // must be followed by its own terminator.
		    	    	    int LA24_0 = input.LA(1);

		    	    	    if ((LA24_0 == DOCSTRING))
		    	    	    {
		    	    	        alt24 = 1;
		    	    	    }
		    	    	}
		    	    	finally 	
		    	    	{
		    	    	}

		    	    	switch (alt24) 
		    	    	{
		    	    	    case 1 :
		    	    	        // Papyrus.g:308:18: DOCSTRING terminator
		    	    	        {
		    	    	        	// DOCSTRING44 stays null unless this branch runs, and that
		    	    	        	// null is what the non-struct check later tests.
		    	    	        	DOCSTRING44=(IToken)Match(input,DOCSTRING,Follow._DOCSTRING_in_fieldDefinition818); if (state.failed) return retval; 
		    	    	        	if ( (state.backtracking == 0) ) stream_DOCSTRING.Add(DOCSTRING44);

		    	    	        	PushFollow(Follow._terminator_in_fieldDefinition820);
		    	    	        	terminator45 = terminator();

		    	    	        	state._fsp--;
		    	    	        	if (state.failed) return retval;
		    	    	        	if ( (state.backtracking == 0) ) stream_terminator.Add(terminator45.Tree);

		    	    	        }
		    	    	        break;

		    	    	}

		    	    	if ( (state.backtracking == 0) ) {
		    	    	    // isConst is stored on the scope rather than in a local because the
		    	    	    // rewrite branch below reads it back from the top of the stack.
		    	    	    fieldDefinition_stack.Peek().isConst = userFlags42.SystemFlags.IsFlagSet(SystemFlagConstC);
		    	    		    retval.VarType = new ScriptVariableType(type38.pType, fieldDefinition_stack.Peek().isConst);
		    	    		    // The initial value is copied only when an initializer subtree was
		    	    		    // built. Without EQUALS, signedConstant41 stays at its default
		    	    		    // null and InitialValue is left as the constructor set it.
		    	    		    if ((signedConstant41 != null ? signedConstant41.Tree : null) != null)
		    	    		        retval.VarType.InitialValue = signedConstant41.sValue;

		    	    		    // Example: a const declaration with no initializer arrives here
		    	    		    // with signedConstant41 null and isConst true, so an error is
		    	    		    // reported at the name's position. Parsing continues and a tree is
		    	    		    // still built.
		    	    		    if ((signedConstant41 != null ? signedConstant41.Tree : null) == null && fieldDefinition_stack.Peek().isConst)
		    	    		        OnError(@"const variables must be given an initial value", ID39.Line, ID39.CharPositionInLine);

		    	    		    // The four struct-member rules are checked independently, so one
		    	    		    // declaration can produce several errors.
		    	    		    if (aIsStructVar)
		    	    		    {
		    	    		        if (fieldDefinition_stack.Peek().isConst)
		    	    		            OnError(@"struct variables cannot be const", ID39.Line, ID39.CharPositionInLine);
		    	    		        if (retval.VarType.IsArray)
		    	    		            OnError(@"struct variables cannot be arrays", ID39.Line, ID39.CharPositionInLine);
		    	    		        if (retval.VarType.VarType == @"var")
		    	    		            OnError(@"structs may not contain var variables", ID39.Line, ID39.CharPositionInLine);
		    	    		        if (userFlags42.SystemFlags.IsFlagSet(SystemFlagRequiresGuardC))
		    	    		            OnError(@"structs may not contain variables that require guards", ID39.Line, ID39.CharPositionInLine);
		    	    		    }
		    	    		    else
		    	    		    {
		    	    		        // The only check for non-struct variables is the docstring
		    	    		        // check; a struct member may carry a docstring.
		    	    		        if (DOCSTRING44 != null)
		    	    		            OnError(@"object variables cannot have documentation strings", ID39.Line, ID39.CharPositionInLine);
		    	    		    }

		    	    		    retval.VarName = ID39.Text;
		    	    		    // The processed flag string becomes the text of the USER_FLAGS
		    	    		    // node in the rewritten tree.
		    	    		    fieldDefinition_stack.Peek().processedVarFlags = ProcessVarUserFlags(userFlags42.UserFlagList, aIsStructVar, ID39);

		    	    		    System.Collections.Generic.List<string> flagParams;
		    	    		    // Only the parameters of the requires-guard flag matter here, and
		    	    		    // a flag with no parameters leaves RequiredGuard empty. Example:
		    	    		    // parameters A and B report an error, yet RequiredGuard still
		    	    		    // becomes A.
		    	    		    if (userFlags42.SystemFlags.TryGetFlagParams(SystemFlagRequiresGuardC, out flagParams) && flagParams != null && flagParams.Count > 0)
		    	    		    {
		    	    		      if (flagParams.Count > 1)
		    	    		        OnError(@"variables may not require more than one guard", ID39.Line, ID39.CharPositionInLine);
		    	    		      retval.RequiredGuard = flagParams[0];
		    	    		    }
		    	    	}


		    	    	// AST REWRITE
		    	    	// elements:          type, ID, signedConstant, DOCSTRING
		    	    	// token labels:      
		    	    	// rule labels:       retval
		    	    	// token list labels: 
		    	    	// rule list labels:  
		    	    	// wildcard labels: 
		    	    	if ( (state.backtracking == 0) )
		    	    	{
		    	    	  // root_0 is still null at this point. The rewrite starts a new nil root
		    	    	  // and hangs the VAR subtree under it.
		    	    	  retval.Tree = root_0;
		    	    	  RewriteRuleSubtreeStream stream_retval = new RewriteRuleSubtreeStream(adaptor, "rule retval", retval!=null ? retval.Tree : null);

		    	    	  root_0 = (object)adaptor.Nil();
		    	    	  // 351:9: -> {isConst}?
		    	    	  if (fieldDefinition_stack.Peek().isConst)
		    	    	  {
		    	    	      // Papyrus.g:351:22: ^( VARIABLE type ID USER_FLAGS CONST ( signedConstant )? ( DOCSTRING )? )
		    	    	      {
		    	    	      // Const form: a VAR node, made from the name token with text
		    	    	      // "variable", gets the type, the name, a USER_FLAGS node, a CONST
		    	    	      // marker, and then the optional initializer and docstring, in that
		    	    	      // order.
		    	    	      object root_1 = (object)adaptor.Nil();
		    	    	      root_1 = (object)adaptor.BecomeRoot(adaptor.Create(VAR, ID39, "variable"), root_1);

		    	    	      adaptor.AddChild(root_1, stream_type.NextTree());
		    	    	      // NextTree and NextNode each return the single element queued during
		    	    	      // parsing, so each stream is read once per branch.
		    	    	      adaptor.AddChild(root_1, stream_ID.NextNode());
		    	    	      // The USER_FLAGS and CONST nodes are created from the ID token for
		    	    	      // their position rather than taken from the input.
		    	    	      adaptor.AddChild(root_1, (object)adaptor.Create(USER_FLAGS, ID39, fieldDefinition_stack.Peek().processedVarFlags));
		    	    	      adaptor.AddChild(root_1, (object)adaptor.Create(CONST, ID39, @"CONST"));
		    	    	      // Papyrus.g:351:93: ( signedConstant )?
		    	    	      if (stream_signedConstant.HasNext)
		    	    	      {
		    	    	          adaptor.AddChild(root_1, stream_signedConstant.NextTree());

		    	    	      }
		    	    	      // Resetting rewinds the optional stream. Each optional stream holds
		    	    	      // at most one element here because its part matches zero or one
		    	    	      // time.
		    	    	      stream_signedConstant.Reset();
		    	    	      // Papyrus.g:351:109: ( DOCSTRING )?
		    	    	      if (stream_DOCSTRING.HasNext)
		    	    	      {
		    	    	          adaptor.AddChild(root_1, stream_DOCSTRING.NextNode());

		    	    	      }
		    	    	      stream_DOCSTRING.Reset();

		    	    	      adaptor.AddChild(root_0, root_1);
		    	    	      }

		    	    	  }
		    	    	  else // 352:11: -> ^( VARIABLE type ID USER_FLAGS ( signedConstant )? ( DOCSTRING )? )
		    	    	  {
		    	    	      // Papyrus.g:352:19: ^( VARIABLE type ID USER_FLAGS ( signedConstant )? ( DOCSTRING )? )
		    	    	      {
		    	    	      // Non-const form: this branch matches the const branch above except
		    	    	      // that no CONST node is added.
		    	    	      object root_1 = (object)adaptor.Nil();
		    	    	      root_1 = (object)adaptor.BecomeRoot(adaptor.Create(VAR, ID39, "variable"), root_1);

		    	    	      adaptor.AddChild(root_1, stream_type.NextTree());
		    	    	      adaptor.AddChild(root_1, stream_ID.NextNode());
		    	    	      adaptor.AddChild(root_1, (object)adaptor.Create(USER_FLAGS, ID39, fieldDefinition_stack.Peek().processedVarFlags));
		    	    	      // Papyrus.g:352:43: ( signedConstant )?
		    	    	      if (stream_signedConstant.HasNext)
		    	    	      {
		    	    	          adaptor.AddChild(root_1, stream_signedConstant.NextTree());

		    	    	      }
		    	    	      stream_signedConstant.Reset();
		    	    	      // Papyrus.g:352:59: ( DOCSTRING )?
		    	    	      if (stream_DOCSTRING.HasNext)
		    	    	      {
		    	    	          adaptor.AddChild(root_1, stream_DOCSTRING.NextNode());

		    	    	      }
		    	    	      stream_DOCSTRING.Reset();

		    	    	      adaptor.AddChild(root_0, root_1);
		    	    	      }

		    	    	  }


		    	    	  retval.Tree = root_0;

		    	    	}
		    	    }

		    	    // Stop is the last token consumed, so the tree's token range runs from the
		    	    // type through the final terminator.
		    	    retval.Stop = input.LT(-1);

		    	    if ( (state.backtracking == 0) )
		    	    {
		    	    // RulePostProcessing collapses the nil root, so the returned tree is the VAR
		    	    // subtree itself.
		    	    retval.Tree = adaptor.RulePostProcessing(root_0);
		    	    adaptor.SetTokenBoundaries(retval.Tree, retval.Start, retval.Stop);
		    	    }
		    	}

		    	catch (RecognitionException e) 
		    	{
		    	 // A syntax error is reported and the input resynchronized. The result gets an
		    	 // error node spanning the tokens consumed, so the caller still receives a tree.
		    	 ReportError(e);
		    	  Recover(input,e);
		    	retval.Tree = (object)adaptor.ErrorNode(input, retval.Start, input.LT(-1), e);
		    	}
		    	finally 
		    	{
		    	    fieldDefinition_stack.Pop();
		    	}
		    return retval;
		}

		// $ANTLR start "guardDefinition"
		// Papyrus.g:359:3: guardDefinition : GUARD ID userFlags terminator -> ^( GUARD ID ) ;
		[GrammarRule("guardDefinition")]
		private guardDefinition_return guardDefinition()
		{
		    // Parses a guard declaration and returns its name and whether the
		    // ProtectsFunctionLogic flag is set. Only the GUARD token and the name reach the tree.
		    guardDefinition_return retval = new guardDefinition_return(this);
		    retval.Start = input.LT(1);

		    object root_0 = null;

		    IToken GUARD46 = null;
		    IToken ID47 = null;
		    userFlags_return userFlags48 = default(userFlags_return);

		    AstParserRuleReturnScope<object, IToken> terminator49 = default(AstParserRuleReturnScope<object, IToken>);

		    RewriteRuleTokenStream stream_GUARD = new RewriteRuleTokenStream(adaptor,"token GUARD");
		    RewriteRuleTokenStream stream_ID = new RewriteRuleTokenStream(adaptor,"token ID");
		    RewriteRuleSubtreeStream stream_userFlags = new RewriteRuleSubtreeStream(adaptor,"rule userFlags");
		    RewriteRuleSubtreeStream stream_terminator = new RewriteRuleSubtreeStream(adaptor,"rule terminator");
		     // Name stays empty if the parse fails before the action runs.
		     retval.Name = ""; 
		    try 
		    	{
		    	    // Papyrus.g:362:9: ( GUARD ID userFlags terminator -> ^( GUARD ID ) )
		    	    // Papyrus.g:362:17: GUARD ID userFlags terminator
		    	    {
		    	    	GUARD46=(IToken)Match(input,GUARD,Follow._GUARD_in_guardDefinition900); if (state.failed) return retval; 
		    	    	if ( (state.backtracking == 0) ) stream_GUARD.Add(GUARD46);

		    	    	ID47=(IToken)Match(input,ID,Follow._ID_in_guardDefinition902); if (state.failed) return retval; 
		    	    	if ( (state.backtracking == 0) ) stream_ID.Add(ID47);

		    	    	PushFollow(Follow._userFlags_in_guardDefinition904);
		    	    	userFlags48 = userFlags(SystemFlagProtectsFunctionLogicC);

		    	    	state._fsp--;
		    	    	if (state.failed) return retval;
		    	    	if ( (state.backtracking == 0) ) stream_userFlags.Add(userFlags48.Tree);
		    	    	PushFollow(Follow._terminator_in_guardDefinition907);
		    	    	terminator49 = terminator();

		    	    	state._fsp--;
		    	    	if (state.failed) return retval;
		    	    	if ( (state.backtracking == 0) ) stream_terminator.Add(terminator49.Tree);

		    	    	if ( (state.backtracking == 0) )
		    	    	{
		    	    	  // GuardType is 1 when the flag is set and 0 otherwise, cast to the enum.
		    	    	  // The flags and terminator are not kept in the tree.
		    	    	  retval.Name = ID47.Text; retval.GuardType = (ScriptObjectType.GuardType)(userFlags48.SystemFlags.IsFlagSet(SystemFlagProtectsFunctionLogicC) ? 1 : 0);
		    	    	}


		    	    	// AST REWRITE
		    	    	// elements:          ID, GUARD
		    	    	// token labels:      
		    	    	// rule labels:       retval
		    	    	// token list labels: 
		    	    	// rule list labels:  
		    	    	// wildcard labels: 
		    	    	if ( (state.backtracking == 0) )
		    	    	{
		    	    	  retval.Tree = root_0;
		    	    	  RewriteRuleSubtreeStream stream_retval = new RewriteRuleSubtreeStream(adaptor, "rule retval", retval!=null ? retval.Tree : null);

		    	    	  root_0 = (object)adaptor.Nil();
		    	    	  // 364:25: -> ^( GUARD ID )
		    	    	  {
		    	    	      // Papyrus.g:364:33: ^( GUARD ID )
		    	    	      {
		    	    	      object root_1 = (object)adaptor.Nil();
		    	    	      // The GUARD token itself becomes the root, with the name token as
		    	    	      // its only child.
		    	    	      root_1 = (object)adaptor.BecomeRoot(stream_GUARD.NextNode(), root_1);

		    	    	      adaptor.AddChild(root_1, stream_ID.NextNode());

		    	    	      adaptor.AddChild(root_0, root_1);
		    	    	      }

		    	    	  }

		    	    	  retval.Tree = root_0;

		    	    	}
		    	    }

		    	    retval.Stop = input.LT(-1);

		    	    if ( (state.backtracking == 0) )
		    	    {
		    	    retval.Tree = adaptor.RulePostProcessing(root_0);
		    	    adaptor.SetTokenBoundaries(retval.Tree, retval.Start, retval.Stop);
		    	    }
		    	}

		    	catch (RecognitionException e) 
		    	{
		    	 ReportError(e);
		    	  Recover(input,e);
		    	retval.Tree = (object)adaptor.ErrorNode(input, retval.Start, input.LT(-1), e);
		    	}
		    	finally 
		    	{
		    	}
		    return retval;
		}

		// $ANTLR start "customEventDefinition"
		// Papyrus.g:366:3: customEventDefinition returns [string sEventName] : CUSTOMEVENT ^ ID terminator ! ;
		[GrammarRule("customEventDefinition")]
		private customEventDefinition_return customEventDefinition()
		{
		    // Parses a custom event declaration using inline tree operators rather than a rewrite.
		    // CUSTOMEVENT becomes the root, the name becomes its child, and the terminator's tree
		    // is discarded.
		    customEventDefinition_return retval = new customEventDefinition_return(this);
		    retval.Start = input.LT(1);

		    object root_0 = null;

		    IToken CUSTOMEVENT50 = null;
		    IToken ID51 = null;
		    AstParserRuleReturnScope<object, IToken> terminator52 = default(AstParserRuleReturnScope<object, IToken>);

		    object CUSTOMEVENT50_tree=null;
		    object ID51_tree=null;

		     // sEventName stays empty unless the terminator matches and the parser is not
		     // speculating.
		     retval.sEventName = ""; 
		    try 
		    	{
		    	    // Papyrus.g:368:9: ( CUSTOMEVENT ^ ID terminator ! )
		    	    // Papyrus.g:368:12: CUSTOMEVENT ^ ID terminator !
		    	    {
		    	    	root_0 = (object)adaptor.Nil();

		    	    	CUSTOMEVENT50=(IToken)Match(input,CUSTOMEVENT,Follow._CUSTOMEVENT_in_customEventDefinition945); if (state.failed) return retval; 
		    	    	if ( state.backtracking == 0 )
		    	    	{CUSTOMEVENT50_tree = (object)adaptor.Create(CUSTOMEVENT50);
		    	    		// BecomeRoot makes the keyword node the parent of anything added to
		    	    		// root_0 afterwards, which is how the name ends up as its child.
		    	    		root_0 = (object)adaptor.BecomeRoot(CUSTOMEVENT50_tree, root_0);
		    	    	}
		    	    	ID51=(IToken)Match(input,ID,Follow._ID_in_customEventDefinition948); if (state.failed) return retval; 
		    	    	if ( state.backtracking == 0 )
		    	    	{ID51_tree = (object)adaptor.Create(ID51);
		    	    		adaptor.AddChild(root_0, ID51_tree);
		    	    	}
		    	    	PushFollow(Follow._terminator_in_customEventDefinition950);
		    	    	terminator52 = terminator();

		    	    	state._fsp--;
		    	    	if (state.failed) return retval;
		    	    	if ( (state.backtracking == 0) )
		    	    	{
		    	    	   retval.sEventName = ID51.Text; 
		    	    	}

		    	    }

		    	    retval.Stop = input.LT(-1);

		    	    if ( (state.backtracking == 0) )
		    	    {
		    	    retval.Tree = adaptor.RulePostProcessing(root_0);
		    	    adaptor.SetTokenBoundaries(retval.Tree, retval.Start, retval.Stop);
		    	    }
		    	}

		    	catch (RecognitionException e) 
		    	{
		    	 ReportError(e);
		    	  Recover(input,e);
		    	retval.Tree = (object)adaptor.ErrorNode(input, retval.Start, input.LT(-1), e);
		    	}
		    	finally 
		    	{
		    	}
		    return retval;
		}

		// $ANTLR start "import_obj"
		// Papyrus.g:378:3: import_obj returns [string sImport] : IMPORT scriptType terminator ;
		[GrammarRule("import_obj")]
		private AstParserRuleReturnScope<object, IToken> import_obj()
		{
			// Parses an import line into a tree rooted at IMPORT with the script type as its
			// child, then registers the import.
			AstParserRuleReturnScope<object, IToken> retval = new AstParserRuleReturnScope<object, IToken>();
			retval.Start = input.LT(1);

		    object root_0 = null;

		    IToken IMPORT53 = null;
		    scriptType_return scriptType54 = default(scriptType_return);

		    AstParserRuleReturnScope<object, IToken> terminator55 = default(AstParserRuleReturnScope<object, IToken>);

		    object IMPORT53_tree=null;

		    try 
		    	{
		    	    // Papyrus.g:380:9: ( IMPORT scriptType terminator )
		    	    // Papyrus.g:380:13: IMPORT scriptType terminator
		    	    {
		    	    	root_0 = (object)adaptor.Nil();

		    	    	IMPORT53=(IToken)Match(input,IMPORT,Follow._IMPORT_in_import_obj970); if (state.failed) return retval;
		    	    	if ( state.backtracking == 0 )
		    	    	{IMPORT53_tree = (object)adaptor.Create(IMPORT53);
		    	    		root_0 = (object)adaptor.BecomeRoot(IMPORT53_tree, root_0);
		    	    	}
		    	    	PushFollow(Follow._scriptType_in_import_obj973);
		    	    	scriptType54 = scriptType();

		    	    	state._fsp--;
		    	    	if (state.failed) return retval;
		    	    	// The scriptType tree is added as a child. The terminator call that
		    	    	// follows on the same line does not add its result to the tree.
		    	    	if ( state.backtracking == 0 ) adaptor.AddChild(root_0, scriptType54.Tree);PushFollow(Follow._terminator_in_import_obj975);
		    	    	terminator55 = terminator();

		    	    	state._fsp--;
		    	    	if (state.failed) return retval;
		    	    	if ( state.backtracking == 0 )
		    	    	{
		    	    	 // Registration happens only after the terminator matches and only when
		    	    	 // not speculating. It passes the type's full name and its first token,
		    	    	 // with null guards on both.
		    	    	 AddImport(scriptType54!=null ? scriptType54.sFullType : null, scriptType54!=null ? scriptType54.Start : null); 
		    	    	}

		    	    }

		    	    retval.Stop = input.LT(-1);

		    	    if ( (state.backtracking == 0) )
		    	    {
		    	    retval.Tree = adaptor.RulePostProcessing(root_0);
		    	    adaptor.SetTokenBoundaries(retval.Tree, retval.Start, retval.Stop);
		    	    }
		    	}

		    	catch (RecognitionException e) 
		    	{
		    	 ReportError(e);
		    	  Recover(input,e);
		    	retval.Tree = (object)adaptor.ErrorNode(input, retval.Start, input.LT(-1), e);
		    	}
		    	finally 
		    	{
		    	}
		    return retval;
		}

		// $ANTLR start "function"
		// Papyrus.g:387:3: function[bool aAllowGlobal, ScriptObjectStateName aStateName, string aPropertyName] returns [string FuncName, FunctionInfo pFunction] : functionHeader functionBlock -> ^( FUNCTION functionHeader ( functionBlock )? ) ;
		[GrammarRule("function")]
		private function_return function(bool aAllowGlobal, ScriptObjectStateName aStateName, string aPropertyName)
		{
			// Pushes the function scope and fills it from the arguments before any subrule runs.
			// Rules called during the header and body therefore see this call's allowGlobal, state
			// name and property name.
			function_stack.Push(new function_scope(this));
		    function_return retval = new function_return(this);
		    retval.Start = input.LT(1);

		    object root_0 = null;

		    AstParserRuleReturnScope<object, IToken> functionHeader56 = default(AstParserRuleReturnScope<object, IToken>);

		    AstParserRuleReturnScope<object, IToken> functionBlock57 = default(AstParserRuleReturnScope<object, IToken>);


		    RewriteRuleSubtreeStream stream_functionHeader = new RewriteRuleSubtreeStream(adaptor,"rule functionHeader");
		    RewriteRuleSubtreeStream stream_functionBlock = new RewriteRuleSubtreeStream(adaptor,"rule functionBlock");
		     function_stack.Peek().allowGlobal = aAllowGlobal; function_stack.Peek().stateName = aStateName;function_stack.Peek().propertyName = aPropertyName; 
		    try 
		    	{
		    	    // Papyrus.g:391:9: ( functionHeader functionBlock -> ^( FUNCTION functionHeader ( functionBlock )? ) )
		    	    // Papyrus.g:391:17: functionHeader functionBlock
		    	    {
		    	    	PushFollow(Follow._functionHeader_in_function1013);
		    	    	functionHeader56 = functionHeader();

		    	    	state._fsp--;
		    	    	if (state.failed) return retval;
		    	    	if ( (state.backtracking == 0) ) stream_functionHeader.Add(functionHeader56.Tree);
		    	    	// functionBlock is always parsed here, yet the rewrite still treats its
		    	    	// tree as optional.
		    	    	PushFollow(Follow._functionBlock_in_function1015);
		    	    	functionBlock57 = functionBlock();

		    	    	state._fsp--;
		    	    	if (state.failed) return retval;
		    	    	if ( (state.backtracking == 0) ) stream_functionBlock.Add(functionBlock57.Tree);


		    	    	// AST REWRITE
		    	    	// elements:          functionBlock, functionHeader
		    	    	// token labels:      
		    	    	// rule labels:       retval
		    	    	// token list labels: 
		    	    	// rule list labels:  
		    	    	// wildcard labels: 
		    	    	if ( (state.backtracking == 0) )
		    	    	{
		    	    	  retval.Tree = root_0;
		    	    	  RewriteRuleSubtreeStream stream_retval = new RewriteRuleSubtreeStream(adaptor, "rule retval", retval!=null ? retval.Tree : null);

		    	    	  root_0 = (object)adaptor.Nil();
		    	    	  // 392:17: -> ^( FUNCTION functionHeader ( functionBlock )? )
		    	    	  {
		    	    	      // Papyrus.g:392:25: ^( FUNCTION functionHeader ( functionBlock )? )
		    	    	      {
		    	    	      object root_1 = (object)adaptor.Nil();
		    	    	      // The FUNCTION node takes its position from the header's first
		    	    	      // token. The body subtree is added only when functionBlock produced
		    	    	      // one.
		    	    	      root_1 = (object)adaptor.BecomeRoot(adaptor.Create(FUNCTION, functionHeader56!=null ? functionHeader56.Start : null, "function"), root_1);

		    	    	      adaptor.AddChild(root_1, stream_functionHeader.NextTree());
		    	    	      // Papyrus.g:392:52: ( functionBlock )?
		    	    	      if (stream_functionBlock.HasNext)
		    	    	      {
		    	    	          adaptor.AddChild(root_1, stream_functionBlock.NextTree());

		    	    	      }
		    	    	      stream_functionBlock.Reset();

		    	    	      adaptor.AddChild(root_0, root_1);
		    	    	      }

		    	    	  }

		    	    	  retval.Tree = root_0;

		    	    	}
		    	    }

		    	    retval.Stop = input.LT(-1);

		    	    if ( (state.backtracking == 0) )
		    	    {
		    	    retval.Tree = adaptor.RulePostProcessing(root_0);
		    	    adaptor.SetTokenBoundaries(retval.Tree, retval.Start, retval.Stop);
		    	    }
		    	    if ( (state.backtracking == 0) )
		    	    {
		    	      // FuncName and pFunction come from the scope's pfunction, which this method
		    	      // never assigns, so it must be filled while the header or body is parsed.
		    	      // This step runs before finally pops the scope.
		    	      retval.FuncName = function_stack.Peek().pfunction.Name; retval.pFunction = function_stack.Peek().pfunction; 
		    	    }
		    	}

		    	catch (RecognitionException e) 
		    	{
		    	 ReportError(e);
		    	  Recover(input,e);
		    	retval.Tree = (object)adaptor.ErrorNode(input, retval.Start, input.LT(-1), e);
		    	}
		    	finally 
		    	{
		    	    // The pop runs even after errors, so the stack returns to its depth at entry.
		    	    function_stack.Pop();
		    	}
		    return retval;
		}

    }
}
