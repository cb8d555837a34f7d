/*
 * Walks subtrees of the parsed script and turns them into StringTemplate output, either returned
 * from a rule or appended to lists held in shared stack frames. The group header and group
 * property rules write into the current top frames of groupBlock_stack and script_stack, so a
 * caller must push those frames before calling them. structBlock pushes a structBlock_scope frame,
 * and structHeader and structField then fill its name and field list before the struct template is
 * built. codeBlock pushes a frame holding the caller's variable list and scope, then calls
 * statement once for each child; statement picks its branch from one token of lookahead. Every
 * rule matches a node, steps Down into its children, then steps Up, and it reports and recovers
 * from recognition errors instead of throwing them, so callers can receive a result with no
 * template.
 */
#pragma warning disable SA1201 // Elements should appear in the correct order
using System.Collections.Generic;
using Antlr.Runtime;
using Antlr.Runtime.Misc;
using Antlr3.ST;
using Antlr.Runtime.Tree;
namespace PCompiler
{
#pragma warning restore SA1201 // Elements should appear in the correct order
#pragma warning disable SA1516 // Elements should be separated by blank line
#pragma warning disable SA1505 // An opening brace should not be followed by a blank line




public partial class PapyrusGen : Antlr.Runtime.Tree.TreeParser {
    
    /// <summary>
    /// Matches ^(HEADER ID USER_FLAGS DOCSTRING?) and copies the token texts into the group frame
    /// at the top of groupBlock_stack, which must already be pushed. It builds no template of its
    /// own, so callers use it only for that side effect.
    /// </summary>
    [GrammarRule("groupHeader")]
    private Antlr.Runtime.Tree.TemplateTreeRuleReturnScope<StringTemplate, Antlr.Runtime.Tree.CommonTree> groupHeader() {
        Antlr.Runtime.Tree.TemplateTreeRuleReturnScope<StringTemplate, Antlr.Runtime.Tree.CommonTree> retval = new Antlr.Runtime.Tree.TemplateTreeRuleReturnScope<StringTemplate, Antlr.Runtime.Tree.CommonTree>();
		((Antlr.Runtime.Tree.TreeRuleReturnScope<Antlr.Runtime.Tree.CommonTree>) retval).Start = (CommonTree) input.LT(1);

        // These start as null so that the later check can tell whether the optional DOCSTRING
        // child was present.
        Antlr.Runtime.Tree.CommonTree groupName = null;
        Antlr.Runtime.Tree.CommonTree userFlags = null;
        Antlr.Runtime.Tree.CommonTree docString = null;
        try 
    	{
            // ^( HEADER ID USER_FLAGS ( DOCSTRING )? )
            {
            	// Matching HEADER, then Down, then the children, then Up walks exactly one HEADER
            	// subtree; any mismatch throws a RecognitionException, which the catch below
            	// handles.
            	Match(input,HEADER,Follow._HEADER_in_groupHeader1363); 

            	Match(input, TokenTypes.Down, null); 
            	groupName=(CommonTree)Match(input,ID,Follow._ID_in_groupHeader1365); 
            	userFlags=(CommonTree)Match(input,USER_FLAGS,Follow._USER_FLAGS_in_groupHeader1367); 
            	// ( DOCSTRING )?
            	int alt1 = 2;
            	try 
            	{
            	    // One token of lookahead decides the optional part: only a DOCSTRING node
            	    // selects alt1 = 1, and anything else, such as the Up marker, leaves alt1 at 2
            	    // so the switch matches nothing.
            	    int LA1_0 = input.LA(1);

            	    if ( (LA1_0 == DOCSTRING) )
            	    {
            	        alt1 = 1;
            	    }
            	}
            	finally 
            	{
            	}
            	switch (alt1) 
            	{
            	    case 1 :
            	        // DOCSTRING
            	        {
            	        	docString=(CommonTree)Match(input,DOCSTRING,Follow._DOCSTRING_in_groupHeader1369); 

            	        }
            	        break;

            	}


            	// Up must come after the optional DOCSTRING, because it closes the HEADER subtree
            	// that the docstring belongs to.
            	Match(input, TokenTypes.Up, null); 

               // The frame is written only after the whole subtree has matched; if a Match throws
               // first, these assignments are skipped and the frame keeps its earlier values.
               groupBlock_stack.Peek().groupName = groupName.Text;
               groupBlock_stack.Peek().userFlags = userFlags.Text;
               // Without a DOCSTRING child, docString stays null and the frame's docString is left
               // untouched rather than set to null.
               if(docString != null)
               {
               groupBlock_stack.Peek().docString = docString.Text;
               }
               
            }

        }
    	catch (RecognitionException re) 
    	{
    		// The error is reported, and Recover moves the input forward so the caller can go on;
    		// retval comes back with Start set but no template.
    		ReportError(re);
    		Recover(input,re);

        }
        finally 
    	{
        }
        return retval;
    }

    /// <summary>
    /// Handles one member of a group. A PROPERTY or AUTOPROP node is parsed as a property block, a
    /// VAR node as a field, and any other token raises NoViableAltException, which the catch below
    /// handles.
    /// </summary>
    [GrammarRule("groupProperty")]
    private Antlr.Runtime.Tree.TemplateTreeRuleReturnScope<StringTemplate, Antlr.Runtime.Tree.CommonTree> groupProperty() {
        Antlr.Runtime.Tree.TemplateTreeRuleReturnScope<StringTemplate, Antlr.Runtime.Tree.CommonTree> retval = new Antlr.Runtime.Tree.TemplateTreeRuleReturnScope<StringTemplate, Antlr.Runtime.Tree.CommonTree>();
		((Antlr.Runtime.Tree.TreeRuleReturnScope<Antlr.Runtime.Tree.CommonTree>) retval).Start = (CommonTree) input.LT(1);

        // propertyBlock_return carries both the property's Name and its full Template, and the
        // code below uses both.
        PapyrusGen.propertyBlock_return propertyBlock1 = default(PapyrusGen.propertyBlock_return);

        Antlr.Runtime.Tree.TemplateTreeRuleReturnScope<StringTemplate, Antlr.Runtime.Tree.CommonTree> fieldDefinition2 = default(Antlr.Runtime.Tree.TemplateTreeRuleReturnScope<StringTemplate, Antlr.Runtime.Tree.CommonTree>);
        
        
        try 
    	{
            // ( propertyBlock -> propertyInGroup[name=$propertyBlock.Name] | fieldDefinition[false] -> )
            int alt2 = 2;
            try 
            	{
            	    int LA2_0 = input.LA(1);

            	    if ( (LA2_0 == PROPERTY || LA2_0 == AUTOPROP) )
            	    {
            	        alt2 = 1;
            	    }
            	    else if ( (LA2_0 == VAR) )
            	    {
            	        alt2 = 2;
            	    }
            	    else
            	    {
            	        // For a token that is neither a property nor a VAR, the exception thrown
            	        // here is caught at the end of this method, so nothing is added to the
            	        // group or the script.
            	        NoViableAltException nvae2 =
            	            new NoViableAltException("", 27, 0, input, 1);

            	        throw nvae2;
            	    }
            	}
            	finally 
            	{
            	}
            	switch (alt2) 
            	{
            	    case 1 :
            	        // propertyBlock
            	        {
            	        	PushFollow(Follow._propertyBlock_in_groupProperty1388);
            	        	propertyBlock1 = propertyBlock();
            	        	PopFollow();

            	        	// TEMPLATE REWRITE
            	        	// -> propertyInGroup[name=$propertyBlock.Name]
            	        	{
            	        	    // A property in a group is recorded twice: a propertyInGroup
            	        	    // template holding only its name is rendered at once to a string
            	        	    // and added to the group's propEntries, while the full property
            	        	    // template goes to the script-level objPropDefinitions. The name
            	        	    // must therefore be final at this point, because later changes to
            	        	    // the template cannot reach the stored string.
            	        	    StringTemplate t = TemplateGroup.GetInstanceOf("propertyInGroup");
            	        	    t.SetAttribute("name", propertyBlock1 != null ? propertyBlock1.Name : null);
            	        	    groupBlock_stack.Peek().propEntries.Add(t.ToString());		script_stack.Peek().objPropDefinitions.Add((propertyBlock1 != null ? propertyBlock1.Template : null));

            	        	}

            	        	}
            	        	break;
            	    case 2 :
            	        // fieldDefinition[false]
            	        {
            	        	PushFollow(Follow._fieldDefinition_in_groupProperty1399);
            	        	// The false argument here differs from the true that structField
            	        	// passes to the same fieldDefinition rule.
            	        	fieldDefinition2 = fieldDefinition(false);
            	        	PopFollow();

            	        	// TEMPLATE REWRITE
            	        	// ->
            	        	{
            	        	    // A variable inside a group adds nothing to the group's own
            	        	    // entries; its definition template is appended only to the script
            	        	    // frame's objVarDefinitions.
            	        	    script_stack.Peek().objVarDefinitions.Add((fieldDefinition2 != null ? fieldDefinition2.Template : null));
            	        	}

            	        	}
            	        	break;

            	}
        }
    	catch (RecognitionException re) 
    	{
    		ReportError(re);
    		Recover(input,re);
    	}
        finally 
    	{
        }
        return retval;
    }

    /// <summary>
    /// Builds a structDef template from ^(STRUCT HEADER field+). The structBlock_scope frame is
    /// pushed before anything is matched, and structHeader and structField write into it while it
    /// is on top. The finally block pops it even when parsing fails.
    /// </summary>
    [GrammarRule("structBlock")]
    private Antlr.Runtime.Tree.TemplateTreeRuleReturnScope<StringTemplate, Antlr.Runtime.Tree.CommonTree> structBlock() {
        structBlock_stack.Push(new structBlock_scope(this));
        Antlr.Runtime.Tree.TemplateTreeRuleReturnScope<StringTemplate, Antlr.Runtime.Tree.CommonTree> retval = new Antlr.Runtime.Tree.TemplateTreeRuleReturnScope<StringTemplate, Antlr.Runtime.Tree.CommonTree>();
		((Antlr.Runtime.Tree.TreeRuleReturnScope<Antlr.Runtime.Tree.CommonTree>) retval).Start = (CommonTree) input.LT(1);

        try 
    	{
    	    // The name and field list are reset before any child runs, so the header and fields
    	    // always write into this structure's own frame.
    	    structBlock_stack.Peek().name = "";
    	    structBlock_stack.Peek().varDefinitions = new List<StringTemplate>();
            // ^( STRUCT structHeader ( structField )+ )
            {
            	Match(input,STRUCT,Follow._STRUCT_in_structBlock1429); 

            	Match(input, TokenTypes.Down, null); 
            	PushFollow(Follow._structHeader_in_structBlock1431);
            	structHeader();
            	PopFollow();

            	// ( structField )+
            	int cnt3 = 0;
            	try 
            	{
            	    // Implements (structField)+: each VAR node runs structField and raises cnt3.
            	    // When the next node is not VAR, the loop ends if at least one field was
            	    // matched and throws EarlyExitException otherwise. For example, with a header
            	    // followed by two VAR nodes, cnt3 goes 0, 1, 2, and then the Up marker makes
            	    // alt3 = 2 and the loop breaks.
            	    while (true) 
            	    {
            	        int alt3 = 2;
            	        try 
            	        	{
            	        	    int LA3_0 = input.LA(1);

            	        	    if ( (LA3_0 == VAR) )
            	        	    {
            	        	        alt3 = 1;
            	        	    }


            	        	}
            	        	finally 
            	        	{
            	        	}
            	        	if (alt3 == 1) 
            		    {
            		        // structField
            		        PushFollow(Follow._structField_in_structBlock1433);
            		        structField();
            		        PopFollow();
            		    }
            		    else
            		    {
            		        // A structure with no fields reaches this point with cnt3 still at 0
            		        // and throws, and that error is caught and reported below.
            		        if (cnt3 >= 1) break;
            		            EarlyExitException eee =
            		                new EarlyExitException(28, input);
            		            throw eee;
            	    }
            	    cnt3++;
            	    }
            	}
            	finally 
            	{
            	}


            	Match(input, TokenTypes.Up, null); 

        	    // The template is built only after Up has matched, from the name set by
        	    // structHeader and the list filled by structField. If an error is recovered from
        	    // earlier, retval.Template stays unset.
        	    retval.Template = TemplateGroup.GetInstanceOf("structDef", new System.Collections.Generic.Dictionary<string, object>() { { "name", structBlock_stack.Peek().name }, { "vars", structBlock_stack.Peek().varDefinitions } });
            	}
        }
    	catch (RecognitionException re) 
    	{
    		ReportError(re);
    		Recover(input,re);
    	}
        finally 
    	{

            // Popping in finally keeps an error in this rule from leaving a stale frame that an
            // enclosing rule would then see.
            structBlock_stack.Pop();
        }
        return retval;
    }

    /// <summary>
    /// Matches ^(HEADER ID) and stores the ID text as the structure's name. It relies on
    /// structBlock having pushed a frame, so it is only called from inside structBlock.
    /// </summary>
    [GrammarRule("structHeader")]
    private Antlr.Runtime.Tree.TemplateTreeRuleReturnScope<StringTemplate, Antlr.Runtime.Tree.CommonTree> structHeader() {
        Antlr.Runtime.Tree.TemplateTreeRuleReturnScope<StringTemplate, Antlr.Runtime.Tree.CommonTree> retval = new Antlr.Runtime.Tree.TemplateTreeRuleReturnScope<StringTemplate, Antlr.Runtime.Tree.CommonTree>();
		((Antlr.Runtime.Tree.TreeRuleReturnScope<Antlr.Runtime.Tree.CommonTree>) retval).Start = (CommonTree) input.LT(1);

        Antlr.Runtime.Tree.CommonTree id = null;

        try 
    	{
            // ^( HEADER id= ID )
            {
            	Match(input,HEADER,Follow._HEADER_in_structHeader1465); 

            	Match(input, TokenTypes.Down, null); 
            	id=(CommonTree)Match(input,ID,Follow._ID_in_structHeader1467); 

            	Match(input, TokenTypes.Up, null); 

               // The name overwrites the empty string that structBlock placed in the frame before
               // calling this rule.
               structBlock_stack.Peek().name = id.Text;
               
            }

        }
    	catch (RecognitionException re) 
    	{
    		ReportError(re);
    		Recover(input,re);

        }
        finally 
    	{
        }
        return retval;
    }

    /// <summary>
    /// Parses one structure member through fieldDefinition(true) and appends its template to the
    /// enclosing structBlock frame; it returns no template itself.
    /// </summary>
    [GrammarRule("structField")]
    private Antlr.Runtime.Tree.TemplateTreeRuleReturnScope<StringTemplate, Antlr.Runtime.Tree.CommonTree> structField() {
        Antlr.Runtime.Tree.TemplateTreeRuleReturnScope<StringTemplate, Antlr.Runtime.Tree.CommonTree> retval = new Antlr.Runtime.Tree.TemplateTreeRuleReturnScope<StringTemplate, Antlr.Runtime.Tree.CommonTree>();
		((Antlr.Runtime.Tree.TreeRuleReturnScope<Antlr.Runtime.Tree.CommonTree>) retval).Start = (CommonTree) input.LT(1);

        Antlr.Runtime.Tree.TemplateTreeRuleReturnScope<StringTemplate, Antlr.Runtime.Tree.CommonTree> fieldDefinition3 = default(Antlr.Runtime.Tree.TemplateTreeRuleReturnScope<StringTemplate, Antlr.Runtime.Tree.CommonTree>);
        
        
        try 
    	{
            // fieldDefinition[true]
            {
            	PushFollow(Follow._fieldDefinition_in_structField1485);
            	fieldDefinition3 = fieldDefinition(true);
            	PopFollow();

            	// TEMPLATE REWRITE
            	// ->
            	{
            	    // The template is added to the list even when fieldDefinition3 is null, in
            	    // which case a null entry is appended.
            	    structBlock_stack.Peek().varDefinitions.Add((fieldDefinition3 != null ? fieldDefinition3.Template : null));
            	}

            	}
        }
    	catch (RecognitionException re) 
    	{
    		ReportError(re);
    		Recover(input,re);
    	}
        finally 
    	{
        }
        return retval;
    }

    /// <summary>
    /// Matches ^(BLOCK statement*) and appends each statement's non-null template to aStatements,
    /// which belongs to the caller. The frame pushed here exposes aVarDefinitions and aCurrentScope
    /// to nested statement calls, so local definitions land in the caller's list and names resolve
    /// against the caller's scope.
    /// </summary>
    [GrammarRule("codeBlock")]
    private Antlr.Runtime.Tree.TemplateTreeRuleReturnScope<StringTemplate, Antlr.Runtime.Tree.CommonTree> codeBlock(List<StringTemplate> aStatements, List<StringTemplate> aVarDefinitions, ScriptScope aCurrentScope) {
        // The frame is pushed outside the try block and popped in its finally block, so every call
        // to this rule leaves codeBlock_stack as deep as it found it.
        codeBlock_stack.Push(new codeBlock_scope(this));
        Antlr.Runtime.Tree.TemplateTreeRuleReturnScope<StringTemplate, Antlr.Runtime.Tree.CommonTree> retval = new Antlr.Runtime.Tree.TemplateTreeRuleReturnScope<StringTemplate, Antlr.Runtime.Tree.CommonTree>();
		((Antlr.Runtime.Tree.TreeRuleReturnScope<Antlr.Runtime.Tree.CommonTree>) retval).Start = (CommonTree) input.LT(1);

        Antlr.Runtime.Tree.TemplateTreeRuleReturnScope<StringTemplate, Antlr.Runtime.Tree.CommonTree> statement4 = default(Antlr.Runtime.Tree.TemplateTreeRuleReturnScope<StringTemplate, Antlr.Runtime.Tree.CommonTree>);
        
        
        try 
    	{
            // Nested blocks push their own frames, so statement always reads the variable list and
            // scope of the innermost enclosing block. nextScopeChild starts at 0 again for every
            // block.
            codeBlock_stack.Peek().varDefs = aVarDefinitions;
            codeBlock_stack.Peek().currentScope = aCurrentScope;
            codeBlock_stack.Peek().nextScopeChild = 0;
            // ^( BLOCK ( statement )* )
            {
            	Match(input,BLOCK,Follow._BLOCK_in_codeBlock1516); 

            	// An empty BLOCK has no Down marker. In that case no statement is parsed and
            	// aStatements is returned unchanged.
            	if ( input.LA(1) == TokenTypes.Down )
            	{
            	    Match(input, TokenTypes.Down, null); 
            	    // ( statement )*
            	    try 
            	    {
            	    while (true) 
            	    {
            	        int alt4 = 2;
            	        try 
            	        	{
            	        	    int LA4_0 = input.LA(1);

            	        	    // This set test accepts every token type that can begin a
            	        	    // statement; any other token, normally the Up marker, ends the
            	        	    // loop.
            	        	    if ( ((LA4_0 >= AND && LA4_0 <= ARRAYRFINDSTRUCT) || LA4_0 == AS || (LA4_0 >= BOOL && LA4_0 <= CALLGLOBAL) || LA4_0 == CALLPARENT || LA4_0 == DOT || (LA4_0 >= EQ && LA4_0 <= EQUALS) || (LA4_0 >= FADD && LA4_0 <= FSUBTRACT) || (LA4_0 >= GT && LA4_0 <= GTE) || (LA4_0 >= IADD && LA4_0 <= IF) || (LA4_0 >= IMULTIPLY && LA4_0 <= INTEGER) || (LA4_0 >= IS && LA4_0 <= ISUBTRACT) || (LA4_0 >= LENGTH && LA4_0 <= LOCKGUARD) || (LA4_0 >= LT && LA4_0 <= LTE) || LA4_0 == MOD || LA4_0 == NE || (LA4_0 >= NEWARRAY && LA4_0 <= NOT) || LA4_0 == OR || LA4_0 == PAREXPR || LA4_0 == PROPGET || LA4_0 == RETURN || (LA4_0 >= STRCAT && LA4_0 <= STRING) || LA4_0 == STRUCTGET || LA4_0 == TRYLOCKGUARD || LA4_0 == VAR || LA4_0 == WHILE) )
            	        	    {
            	        	        alt4 = 1;
            	        	    }


            	        	}
            	        	finally 
            	        	{
            	        	}
            	        	// Leaving the loop here hands control to the Up match that closes the
            	        	// BLOCK subtree.
            	        	if (alt4 != 1) 
            		    {
            		        break;
            		    }

            		    // statement
            		    PushFollow(Follow._statement_in_codeBlock1524);
            		    statement4 = statement();
            		    PopFollow();

            		    // TEMPLATE REWRITE
            		    if((statement4 != null ? statement4.Template : null) != null)
            		    {
            		      // Statements that produce no template, such as a local definition with
            		      // no code to emit, are skipped, so aStatements holds only non-null
            		      // entries.
            		      aStatements.Add((statement4 != null ? statement4.Template : null));
            		    }
            	    }
            	    }
            	    finally 
            	    {
            	    }



            	    Match(input, TokenTypes.Up, null); 
            	}

            	}
        }
    	catch (RecognitionException re) 
    	{
    		ReportError(re);
    		Recover(input,re);
    	}
        finally 
    	{

            // The pop in finally runs on both success and recovered errors, so an outer block's
            // frame is back on top after this rule returns.
            codeBlock_stack.Pop();
        }
        return retval;
    }

    /// <summary>
    /// Turns a single statement node into a template. It pushes a statement_scope frame so that the
    /// assignment branch can keep the target's mangled name, then chooses one of nine branches from
    /// the next token. It must be called inside codeBlock, because two branches read
    /// codeBlock_stack.
    /// </summary>
    [GrammarRule("statement")]
    private Antlr.Runtime.Tree.TemplateTreeRuleReturnScope<StringTemplate, Antlr.Runtime.Tree.CommonTree> statement() {
        statement_stack.Push(new statement_scope(this));
        Antlr.Runtime.Tree.TemplateTreeRuleReturnScope<StringTemplate, Antlr.Runtime.Tree.CommonTree> retval = new Antlr.Runtime.Tree.TemplateTreeRuleReturnScope<StringTemplate, Antlr.Runtime.Tree.CommonTree>();
		((Antlr.Runtime.Tree.TreeRuleReturnScope<Antlr.Runtime.Tree.CommonTree>) retval).Start = (CommonTree) input.LT(1);

        Antlr.Runtime.Tree.CommonTree op = null;
        Antlr.Runtime.Tree.CommonTree id = null;
        PapyrusGen.localDefinition_return localDefinition5 = default(PapyrusGen.localDefinition_return);

        Antlr.Runtime.Tree.TemplateTreeRuleReturnScope<StringTemplate, Antlr.Runtime.Tree.CommonTree> l_value6 = default(Antlr.Runtime.Tree.TemplateTreeRuleReturnScope<StringTemplate, Antlr.Runtime.Tree.CommonTree>);

        PapyrusGen.expression_return expression7 = default(PapyrusGen.expression_return);

        Antlr.Runtime.Tree.TemplateTreeRuleReturnScope<StringTemplate, Antlr.Runtime.Tree.CommonTree> l_value8 = default(Antlr.Runtime.Tree.TemplateTreeRuleReturnScope<StringTemplate, Antlr.Runtime.Tree.CommonTree>);

        PapyrusGen.expression_return expression9 = default(PapyrusGen.expression_return);

        PapyrusGen.expression_return expression10 = default(PapyrusGen.expression_return);

        Antlr.Runtime.Tree.TemplateTreeRuleReturnScope<StringTemplate, Antlr.Runtime.Tree.CommonTree> return_stat11 = default(Antlr.Runtime.Tree.TemplateTreeRuleReturnScope<StringTemplate, Antlr.Runtime.Tree.CommonTree>);

        Antlr.Runtime.Tree.TemplateTreeRuleReturnScope<StringTemplate, Antlr.Runtime.Tree.CommonTree> lockBlock12 = default(Antlr.Runtime.Tree.TemplateTreeRuleReturnScope<StringTemplate, Antlr.Runtime.Tree.CommonTree>);

        Antlr.Runtime.Tree.TemplateTreeRuleReturnScope<StringTemplate, Antlr.Runtime.Tree.CommonTree> tryLockBlock13 = default(Antlr.Runtime.Tree.TemplateTreeRuleReturnScope<StringTemplate, Antlr.Runtime.Tree.CommonTree>);

        Antlr.Runtime.Tree.TemplateTreeRuleReturnScope<StringTemplate, Antlr.Runtime.Tree.CommonTree> ifBlock14 = default(Antlr.Runtime.Tree.TemplateTreeRuleReturnScope<StringTemplate, Antlr.Runtime.Tree.CommonTree>);

        Antlr.Runtime.Tree.TemplateTreeRuleReturnScope<StringTemplate, Antlr.Runtime.Tree.CommonTree> whileBlock15 = default(Antlr.Runtime.Tree.TemplateTreeRuleReturnScope<StringTemplate, Antlr.Runtime.Tree.CommonTree>);
        

        try 
    	{
            // ( localDefinition -> | ^( op= EQUALS id= ID l_value expression ) -> assign(target=$statement::mangledName, targetExpressions=$l_value.Template, source=$expression.RetValue, sourceExpressions=$expression.Template, lineNo=$op.Line) | ^( NOCODEASSIGN l_value expression ) -> noCodeAssign(targetExpressions=$l_value.Template, sourceExpressions=$expression.Template) | expression -> expression | return_stat | lockBlock | tryLockBlock | ifBlock | whileBlock )
            int alt5 = 9;
            	try 
            	{
            	    // One token is enough to choose the branch: VAR, EQUALS and NOCODEASSIGN each
            	    // have their own shape, the long case list covers tokens that start an
            	    // expression, and the remaining cases go to return, lock, try-lock, if and
            	    // while.
            	    switch (input.LA(1))
            	    {
            	    case VAR:
            	        alt5 = 1;
            	        break;
            	    case EQUALS:
            	        alt5 = 2;
            	        break;
            	    case NOCODEASSIGN:
            	        alt5 = 3;
            	        break;
            	    case AND:
            	    case ARRAYADD:
            	    case ARRAYCLEAR:
            	    case ARRAYFIND:
            	    case ARRAYFINDSTRUCT:
            	    case ARRAYGET:
            	    case ARRAYGETALLMATCHINGSTRUCTS:
            	    case ARRAYINSERT:
            	    case ARRAYREMOVE:
            	    case ARRAYREMOVELAST:
            	    case ARRAYRFIND:
            	    case ARRAYRFINDSTRUCT:
            	    case AS:
            	    case BOOL:
            	    case CALL:
            	    case CALLGLOBAL:
            	    case CALLPARENT:
            	    case DOT:
            	    case EQ:
            	    case FADD:
            	    case FDIVIDE:
            	    case FLOAT:
            	    case FMULTIPLY:
            	    case FNEGATE:
            	    case FSUBTRACT:
            	    case GT:
            	    case GTE:
            	    case IADD:
            	    case ID:
            	    case IDIVIDE:
            	    case IMULTIPLY:
            	    case INEGATE:
            	    case INTEGER:
            	    case IS:
            	    case ISUBTRACT:
            	    case LENGTH:
            	    case LT:
            	    case LTE:
            	    case MOD:
            	    case NE:
            	    case NEWARRAY:
            	    case NEWSTRUCT:
            	    case NONE:
            	    case NOT:
            	    case OR:
            	    case PAREXPR:
            	    case PROPGET:
            	    case STRCAT:
            	    case STRING:
            	    case STRUCTGET:
            	        alt5 = 4;
            	        break;
            	    case RETURN:
            	        alt5 = 5;
            	        break;
            	    case LOCKGUARD:
            	        alt5 = 6;
            	        break;
            	    case TRYLOCKGUARD:
            	        alt5 = 7;
            	        break;
            	    case IF:
            	        alt5 = 8;
            	        break;
            	    case WHILE:
            	        alt5 = 9;
            	        break;
            	    // For a token outside every case, the exception is caught at the end of this
            	    // method; the statement then returns no template and codeBlock drops it.
            	    default:
            	        NoViableAltException nvae_d5s0 =
            	            new NoViableAltException("", 30, 0, input, 1);

            	        throw nvae_d5s0;
            	    }
            	}
            	finally 
            	{
            	}
            	switch (alt5) 
            	{
            	    case 1 :
            	        // localDefinition
            	        {
            	        	PushFollow(Follow._localDefinition_in_statement1553);
            	        	localDefinition5 = localDefinition();
            	        	PopFollow();

            	        	// TEMPLATE REWRITE
            	        	// ->
            	        	{
                                // The local definition's template always goes into the enclosing
                                // block's variable list. The code to emit then depends on the
                                // initializer: a non-empty ExprVar produces an ASSIGN from that
                                // value into VarName, with ExprST carried as extra expressions.
                                codeBlock_stack.Peek().varDefs.Add((localDefinition5 != null ? localDefinition5.Template : null));
                                if((localDefinition5 != null ? localDefinition5.ExprVar : null) != "")
                                {
                                    retval.Template = TemplateGroup.GetInstanceOf("singleOpCommand", new System.Collections.Generic.Dictionary<string, object>() {{"command", "ASSIGN" },{"target", (localDefinition5 != null ? localDefinition5.VarName : null) }, {"source", (localDefinition5 != null ? localDefinition5.ExprVar : null) }, {"extraExpressions", (localDefinition5 != null ? localDefinition5.ExprST : null) }, {"lineNo", (localDefinition5 != null ? localDefinition5.LineNo : 0) }});
                                } else if((localDefinition5 != null ? localDefinition5.ExprST : null) != null)
                                {
                                    // When ExprVar is empty but ExprST is set, the initializer's
                                    // expressions are emitted on their own, without a separate
                                    // assignment command.
                                    retval.Template = (localDefinition5 != null ? localDefinition5.ExprST : null);
                                }
                                else
                                {
                                    // With no value to move and no expressions, the statement
                                    // yields null, so codeBlock adds nothing for it.
                                    retval.Template = null;
                                }
                            }

                        
                        	}
                        	break;
            	    case 2 :
            	        // ^( op= EQUALS id= ID l_value expression )
            	        {
            	        	// The EQUALS node is kept in op so that its source line can be passed
            	        	// to the assign template as lineNo.
            	        	op=(CommonTree)Match(input,EQUALS,Follow._EQUALS_in_statement1619); 

            	        	Match(input, TokenTypes.Down, null); 
            	        	id=(CommonTree)Match(input,ID,Follow._ID_in_statement1621); 
            	        	PushFollow(Follow._l_value_in_statement1623);
            	        	l_value6 = l_value();
            	        	PopFollow();

            	        	PushFollow(Follow._expression_in_statement1625);
            	        	expression7 = expression();
            	        	PopFollow();


            	        	Match(input, TokenTypes.Up, null); 
            	        	// The target's mangled name is resolved through the current block's
            	        	// scope only after the whole subtree has matched, then kept in this
            	        	// statement's frame for the template below. A recovered error before
            	        	// this point skips both the lookup and the template.
            	        	statement_stack.Peek().mangledName = ((codeBlock_scope)codeBlock_stack.Peek()).currentScope.GetMangledVariableName(id.Text);

            	        	// TEMPLATE REWRITE
            	        	// -> assign(target=$statement::mangledName, targetExpressions=$l_value.Template, source=$expression.RetValue, sourceExpressions=$expression.Template, lineNo=$op.Line)
            	        	{
            	        	    // The assignment gets the target's name and l_value expressions,
            	        	    // the source's RetValue as the value to store, and the source's
            	        	    // expression template as the code that computes it.
            	        	    retval.Template = TemplateGroup.GetInstanceOf("assign", new System.Collections.Generic.Dictionary<string, object>() {{"target", statement_stack.Peek().mangledName },{"targetExpressions", (l_value6 != null ? l_value6.Template : null) }, {"source", (expression7 != null ? expression7.RetValue : null) }, {"sourceExpressions", (expression7 != null ? expression7.Template : null) }, {"lineNo", op.Line }});
            	        	}

            	        	}
            	        	break;
            	    case 3 :
            	        // ^( NOCODEASSIGN l_value expression )
            	        {
            	        	// This has the same shape as the assignment branch but without an ID.
            	        	// Its template takes only the two expression lists and gets no target
            	        	// name and no line number.
            	        	Match(input,NOCODEASSIGN,Follow._NOCODEASSIGN_in_statement1670); 

            	        	Match(input, TokenTypes.Down, null); 
            	        	PushFollow(Follow._l_value_in_statement1672);
            	        	l_value8 = l_value();
            	        	PopFollow();

            	        	PushFollow(Follow._expression_in_statement1674);
            	        	expression9 = expression();
            	        	PopFollow();


            	        	Match(input, TokenTypes.Up, null); 

            	        	// TEMPLATE REWRITE
            	        	// -> noCodeAssign(targetExpressions=$l_value.Template, sourceExpressions=$expression.Template)
            	        	{
            	        	    retval.Template = TemplateGroup.GetInstanceOf("noCodeAssign", new System.Collections.Generic.Dictionary<string, object>() {{"targetExpressions", (l_value8 != null ? l_value8.Template : null) }, {"sourceExpressions", (expression9 != null ? expression9.Template : null) }});
            	        	}

            	        	}
            	        	break;
            	    case 4 :
            	        // expression
            	        {
            	        	PushFollow(Follow._expression_in_statement1698);
            	        	expression10 = expression();
            	        	PopFollow();

            	        	// TEMPLATE REWRITE
            	        	// -> expression
            	        	{
            	        	    // A bare expression passes its template through unchanged; the
            	        	    // expression's RetValue is not used.
            	        	    retval.Template = (expression10 != null ? expression10.Template : null);
            	        	}

            	        	}
            	        	break;
            	    case 5 :
            	        // return_stat
            	        {
            	        	PushFollow(Follow._return_stat_in_statement1709);
            	        	return_stat11 = return_stat();
            	        	PopFollow();

            	        	// Return, lock, try-lock, if and while statements hand their template
            	        	// through unchanged, so any null result from these rules is also
            	        	// dropped by codeBlock.
            	        	retval.Template = (return_stat11 != null ? return_stat11.Template : null);

            	        }
            	        	break;
            	    case 6 :
            	        // lockBlock
            	        {
            	        	PushFollow(Follow._lockBlock_in_statement1720);
            	        	lockBlock12 = lockBlock();
            	        	PopFollow();

            	        	retval.Template = (lockBlock12 != null ? lockBlock12.Template : null);

            	        }
            	        	break;
            	    case 7 :
            	        // tryLockBlock
            	        {
            	        	PushFollow(Follow._tryLockBlock_in_statement1731);
            	        	tryLockBlock13 = tryLockBlock();
            	        	PopFollow();

            	        	retval.Template = (tryLockBlock13 != null ? tryLockBlock13.Template : null);

            	        }
            	        	break;
            	    case 8 :
            	        // ifBlock
            	        {
            	        	PushFollow(Follow._ifBlock_in_statement1742);
            	        	ifBlock14 = ifBlock();
            	        	PopFollow();

            	        	retval.Template = (ifBlock14 != null ? ifBlock14.Template : null);

            	        }
            	        	break;
            	    case 9 :
            	        // whileBlock
            	        {
            	        	PushFollow(Follow._whileBlock_in_statement1753);
            	        	whileBlock15 = whileBlock();
            	        	PopFollow();

            	        	retval.Template = (whileBlock15 != null ? whileBlock15.Template : null);

            	        }
            	        	break;

            	}
        }
    	catch (RecognitionException re) 
    	{
    		ReportError(re);
    		Recover(input,re);
    	}
        finally 
    	{

            	
            	// Popping the statement frame in finally keeps statement_stack balanced when a
            	// branch throws and is recovered.
            	statement_stack.Pop();

        }
        return retval;
    }
    
}
}
