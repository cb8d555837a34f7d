/*
 * Parses property groups and structure definitions, turning token sequences into syntax-tree nodes
 * while registering each group, structure and structure field with the compiler. groupBlock calls
 * groupHeader and then one or more propertyBlock rules. structBlock calls structHeader and then
 * one or more fieldDefinition rules. groupHeader and structBlock each push a scope object and pop
 * it in a finally block, and nested rules read or write that scope. For example, structHeader
 * stores the structure name in the structBlock scope, and structBlock reads it back when
 * registering each field, so structHeader must run inside structBlock. Side effects and tree
 * building happen only when backtracking is zero, and recognition errors are reported, recovered
 * from and replaced by an error node.
 */
using Antlr.Runtime;
using IList		= System.Collections.IList;
using ArrayList		= System.Collections.ArrayList;

using IDictionary	= System.Collections.IDictionary;
using Hashtable		= System.Collections.Hashtable;

using Antlr.Runtime.Tree;
using System.Collections.Generic;

namespace  PCompiler 
{
public partial class PapyrusParser : Parser {

    /// <summary>
    /// Matches a group header, at least one property block, ENDGROUP and a terminator, and rewrites
    /// them as a GROUP node whose children are the header subtree followed by the property block
    /// subtrees in source order. ENDGROUP and the terminator are consumed but left out of the tree.
    /// </summary>
    [GrammarRule("groupBlock")]
    private AstParserRuleReturnScope<object, IToken> groupBlock()
    {
        // Start is captured before anything is consumed, so error nodes and token boundaries set
        // at the end cover the rule's whole span.
        AstParserRuleReturnScope<object, IToken> retval = new AstParserRuleReturnScope<object, IToken>();
        retval.Start = input.LT(1);

        object root_0 = null;

        IToken ENDGROUP1 = null;
        AstParserRuleReturnScope<object, IToken> groupHeader0 = default(AstParserRuleReturnScope<object, IToken>);
        AstParserRuleReturnScope<object, IToken> propertyBlock2 = default(AstParserRuleReturnScope<object, IToken>);
        AstParserRuleReturnScope<object, IToken> terminator3 = default(AstParserRuleReturnScope<object, IToken>);


        // These streams collect the matched pieces for the rewrite step below. They are filled
        // only when not backtracking, so speculative passes leave them empty and build no tree.
        RewriteRuleTokenStream stream_ENDGROUP = new RewriteRuleTokenStream(adaptor, "token ENDGROUP");
        RewriteRuleSubtreeStream stream_groupHeader = new RewriteRuleSubtreeStream(adaptor, "rule groupHeader");
        RewriteRuleSubtreeStream stream_propertyBlock = new RewriteRuleSubtreeStream(adaptor, "rule propertyBlock");
        RewriteRuleSubtreeStream stream_terminator = new RewriteRuleSubtreeStream(adaptor, "rule terminator");
        try 
    	{
    	    // PapyrusParser.g:396:5: ( groupHeader ( propertyBlock )+ ENDGROUP terminator -> ^( GROUP groupHeader ( propertyBlock )+ ) )
    	    // PapyrusParser.g:397:9: groupHeader ( propertyBlock )+ ENDGROUP terminator
    	    {
    	    	// PushFollow records what may follow the sub-rule, so that recovery inside
    	    	// groupHeader can resynchronise. Each push is paired with the PopFollow after the
    	    	// call.
    	    	PushFollow(Follow._groupHeader_in_groupBlock1936);
    	    	groupHeader0 = groupHeader();

    	    	PopFollow();
    	    	// During speculative parsing a failure sets state.failed instead of throwing, and
    	    	// the rule returns at once without building anything.
    	    	if (state.failed) return retval;
    	    	if ( state.backtracking == 0 ) stream_groupHeader.Add(groupHeader0.Tree);
    	    	// PapyrusParser.g:398:13: ( propertyBlock )+
    	    	int cnt1 = 0;
    	    	do 
    	    	{
    	    	    // alt1 starts as 2, which leaves the loop, and a lookahead of BASETYPE or ID
    	    	    // selects another property block. For tokens ID, ID, ENDGROUP, the first two
    	    	    // passes pick alt 1 and the third sees ENDGROUP and picks 2.
    	    	    int alt1 = 2;
    	    	    try 
    	    	    {
    	    	        int LA1_0 = input.LA(1);

    	    	        if ( (LA1_0 == BASETYPE || LA1_0 == ID) )
    	    	        {
    	    	            alt1 = 1;
    	    	        }
    	    	    }
    	    	    finally
    	    		{
    	    	    }
    	    	    switch ( alt1 ) 
    			    {
    				case 1 :
    				    // PapyrusParser.g:398:15: propertyBlock
    				    {
    				    	PushFollow(Follow._propertyBlock_in_groupBlock1938);
    				    	propertyBlock2 = propertyBlock();

    				    	PopFollow();
    				    	if (state.failed) return retval;
    				    	if ( state.backtracking == 0 ) stream_propertyBlock.Add(propertyBlock2.Tree);

    				    }
    				    break;

    				default:
    				    // The loop is left once at least one block has been parsed. With none, a
    				    // speculative pass fails quietly, while a real pass throws an
    				    // EarlyExitException that the catch below reports and recovers from.
    				    if ( cnt1 >= 1 ) goto loop1;
    				    if ( state.backtracking > 0 ) {state.failed = true; return retval;}
    		            EarlyExitException eee = new EarlyExitException(31, input);
    		            throw eee;
    	    	    }
    	    	    cnt1++;
    	    	} while (true);

    	    	loop1:
    	    		;	// Stops C# compiler whining that label 'loop1' has no statements

    	    	// If the next token is not ENDGROUP, Match either flags failure during speculation
    	    	// or signals a mismatch, and the rule returns early when failed is set.
    	    	ENDGROUP1=(IToken)Match(input,ENDGROUP,Follow._ENDGROUP_in_groupBlock1941); if (state.failed) return retval; 
    	    	if ( state.backtracking == 0 ) stream_ENDGROUP.Add(ENDGROUP1);

    	    	PushFollow(Follow._terminator_in_groupBlock1943);
    	    	terminator3 = terminator();

    	    	PopFollow();
    	    	if (state.failed) return retval;
    	    	if ( state.backtracking == 0 ) stream_terminator.Add(terminator3.Tree);


    	    	// AST REWRITE
    	    	// elements:          groupHeader, propertyBlock
    	    	// token labels:      
    	    	// rule labels:       retval
    	    	// token list labels: 
    	    	// rule list labels:  
    	    	// wildcard labels: 
    	    	if ( state.backtracking == 0 ) {
    	    	retval.Tree = root_0;
    	    	RewriteRuleSubtreeStream stream_retval = new RewriteRuleSubtreeStream(adaptor, "rule retval", retval!=null ? retval.Tree : null);

    	    	// Nil gives an empty list root. BecomeRoot then makes the GROUP node the parent of
    	    	// everything added to root_1. The GROUP node takes the header's first token, the
    	    	// GROUP keyword, for its position, and "group" as its text.
    	    	root_0 = (object)adaptor.Nil();
    	    	// 403:9: -> ^( GROUP groupHeader ( propertyBlock )+ )
    	    	{
    	    	    // PapyrusParser.g:404:13: ^( GROUP groupHeader ( propertyBlock )+ )
    	    	    {
    	    	    object root_1 = (object)adaptor.Nil();
    	    	    root_1 = (object)adaptor.BecomeRoot((object)adaptor.Create(GROUP, (groupHeader0 != null ? ((IToken)groupHeader0.Start) : null), "group"), root_1);

    	    	    adaptor.AddChild(root_1, stream_groupHeader.NextTree());
    	    	    // The "+" in the rewrite demands at least one collected property block, which
    	    	    // the parse loop above already guarantees.
    	    	    if ( !(stream_propertyBlock.HasNext) ) {
    	    	        throw new RewriteEarlyExitException();
    	    	    }
    	    	    while ( stream_propertyBlock.HasNext )
    	    	    {
    	    	        adaptor.AddChild(root_1, stream_propertyBlock.NextTree());

    	    	    }
    	    	    // Reset rewinds the stream so its elements could be read again. Here they are
    	    	    // consumed once.
    	    	    stream_propertyBlock.Reset();

    	    	    adaptor.AddChild(root_0, root_1);
    	    	    }

    	    	}

    	    	retval.Tree = root_0;
    	    	}
    	    }

    	    // Stop is the last consumed token (LT(-1)), so Start..Stop spans exactly what this
    	    // rule matched.
    	    retval.Stop = input.LT(-1);

    		// RulePostProcessing turns a nil root holding a single child into that child, so
    		// callers receive the GROUP node rather than a list wrapper.
    		if ( state.backtracking == 0 )
    		{	retval.Tree = adaptor.RulePostProcessing(root_0);
    			adaptor.SetTokenBoundaries(retval.Tree, retval.Start, retval.Stop);}
    	
        }
        
    	catch (RecognitionException e) {
    	  // ReportError records the error, and Recover skips tokens until one in the follow set,
    	  // so the caller can keep parsing. The error node then stands in for the tree, so callers
    	  // still get a node even though failed is not set.
    	  ReportError(e);
    	  Recover(input,e);
        retval.Tree = adaptor.ErrorNode(input, retval.Start, input.LT(-1), e);
    	}
    	finally 
    	{
        }
        return retval;
    }

    /// <summary>
    /// Matches GROUP, a name, user flags and a terminator, optionally followed by a docstring and
    /// another terminator. It turns the flags into a stored value, registers the group name with
    /// the compiler, and rewrites to a HEADER node holding the name, a USER_FLAGS node and, if
    /// present, the docstring.
    /// </summary>
    [GrammarRule("groupHeader")]
    private AstParserRuleReturnScope<object, IToken> groupHeader()
    {
    	// The scope pushed here carries the processed flags from the action below to the rewrite.
    	// It is popped in the finally block, so early returns and errors also remove it.
    	groupHeader_stack.Push(new groupHeader_scope(this));
        AstParserRuleReturnScope<object, IToken> retval = new AstParserRuleReturnScope<object, IToken>();
        retval.Start = input.LT(1);

        object root_0 = null;

        IToken GROUP4 = null;
        IToken ID5 = null;
        IToken DOCSTRING8 = null;
        userFlags_return userFlags6 = default(userFlags_return);
        AstParserRuleReturnScope<object, IToken> terminator7 = default(AstParserRuleReturnScope<object, IToken>);
        AstParserRuleReturnScope<object, IToken> terminator9 = default(AstParserRuleReturnScope<object, IToken>);


        RewriteRuleTokenStream stream_GROUP = new RewriteRuleTokenStream(adaptor, "token GROUP");
        RewriteRuleTokenStream stream_ID = new RewriteRuleTokenStream(adaptor, "token ID");
        RewriteRuleTokenStream stream_DOCSTRING = new RewriteRuleTokenStream(adaptor, "token DOCSTRING");
        RewriteRuleSubtreeStream stream_userFlags = new RewriteRuleSubtreeStream(adaptor, "rule userFlags");
        RewriteRuleSubtreeStream stream_terminator = new RewriteRuleSubtreeStream(adaptor, "rule terminator");
        try 
    	{
    	    // PapyrusParser.g:407:5: ( GROUP ID userFlags terminator ( DOCSTRING terminator )? -> ^( HEADER ID USER_FLAGS[$GROUP, groupHeader::userFlags] ( DOCSTRING )? ) )
    	    // PapyrusParser.g:408:9: GROUP ID userFlags terminator ( DOCSTRING terminator )?
    	    {
    	    	GROUP4=(IToken)Match(input,GROUP,Follow._GROUP_in_groupHeader1974); if (state.failed) return retval; 
    	    	if ( state.backtracking == 0 ) stream_GROUP.Add(GROUP4);

    	    	ID5=(IToken)Match(input,ID,Follow._ID_in_groupHeader1976); if (state.failed) return retval; 
    	    	if ( state.backtracking == 0 ) stream_ID.Add(ID5);

    	    	PushFollow(Follow._userFlags_in_groupHeader1978);
    	    	userFlags6 = userFlags(0);

    	    	PopFollow();
    	    	if (state.failed) return retval;
    	    	if ( state.backtracking == 0 ) stream_userFlags.Add(userFlags6.Tree);
    	    	PushFollow(Follow._terminator_in_groupHeader1981);
    	    	terminator7 = terminator();

    	    	PopFollow();
    	    	if (state.failed) return retval;
    	    	if ( state.backtracking == 0 ) stream_terminator.Add(terminator7.Tree);
    	    	// PapyrusParser.g:408:39: ( DOCSTRING terminator )?
    	    	int alt2 = 2;
    	    	try 
    	    	{
    	    	    // One token of lookahead decides the optional part: DOCSTRING enters it, and
    	    	    // anything else skips it with nothing added.
    	    	    int LA2_0 = input.LA(1);

    	    	    if ( (LA2_0 == DOCSTRING) )
    	    	    {
    	    	        alt2 = 1;
    	    	    }
    	    	}
    	    	finally 
    	    	{
    	    	}
    	    	switch (alt2) 
    	    	{
    	    	    case 1 :
    	    	        // PapyrusParser.g:408:40: DOCSTRING terminator
    	    	        {
    	    	        	DOCSTRING8=(IToken)Match(input,DOCSTRING,Follow._DOCSTRING_in_groupHeader1984); if (state.failed) return retval; 
    	    	        	if ( state.backtracking == 0 ) stream_DOCSTRING.Add(DOCSTRING8);

    	    	        	PushFollow(Follow._terminator_in_groupHeader1986);
    	    	        	terminator9 = terminator();

    	    	        	PopFollow();
    	    	        	if (state.failed) return retval;
    	    	        	if ( state.backtracking == 0 ) stream_terminator.Add(terminator9.Tree);

    	    	        }
    	    	        break;

    	    	}

    	    	if ( state.backtracking == 0 ) {
    	    	   // The flags are processed only after the whole header, including the optional
    	    	   // docstring, has matched. The GROUP token is passed along, and the result is
    	    	   // kept in the scope because the USER_FLAGS node built in the rewrite reads it.
    	    	   // If the userFlags result is missing, null is passed for the list.
    	    	   groupHeader_stack.Peek().userFlags = ProcessGroupUserFlags((userFlags6 != null ? userFlags6.UserFlagList : null), GROUP4 ); 
    	    	}
    	    	if ( state.backtracking == 0 ) {
    	    	   // The group is registered under its name with the GROUP token for location.
    	    	   // This happens only outside speculation, so backtracking passes never register
    	    	   // it.
    	    	   AddObjectGroup(ID5.Text, GROUP4); 
    	    	}

    	    	// AST REWRITE
    	    	// elements:          ID, DOCSTRING
    	    	// token labels:      
    	    	// rule labels:       retval
    	    	// token list labels: 
    	    	// rule list labels:  
    	    	// wildcard labels: 
    	    	if ( state.backtracking == 0 ) {
    	    	retval.Tree = root_0;
    	    	RewriteRuleSubtreeStream stream_retval = new RewriteRuleSubtreeStream(adaptor, "rule retval", retval!=null ? retval.Tree : null);

    	    	root_0 = (object)adaptor.Nil();
    	    	// 411:9: -> ^( HEADER ID USER_FLAGS[$GROUP, groupHeader::userFlags] ( DOCSTRING )? )
    	    	{
    	    	    // PapyrusParser.g:412:13: ^( HEADER ID USER_FLAGS[$GROUP, groupHeader::userFlags] ( DOCSTRING )? )
    	    	    {
    	    	    object root_1 = (object)adaptor.Nil();
    	    	    // HEADER takes the name token for its position, and the name token itself is
    	    	    // added as its first child.
    	    	    root_1 = (object)adaptor.BecomeRoot((object)adaptor.Create(HEADER, ID5, "header"), root_1);

    	    	    adaptor.AddChild(root_1, stream_ID.NextNode());
    	    	    // The USER_FLAGS node is positioned at the GROUP keyword and uses the
    	    	    // processed flags from the scope as its text. If that value is changed or
    	    	    // cleared before this point, the tree carries the changed value.
    	    	    adaptor.AddChild(root_1, (object)adaptor.Create(USER_FLAGS, GROUP4, groupHeader_stack.Peek().userFlags));
    	    	    // PapyrusParser.g:413:13: ( DOCSTRING )?
    	    	    if ( stream_DOCSTRING.HasNext )
    	    	    {
    	    	        adaptor.AddChild(root_1, stream_DOCSTRING.NextNode());

    	    	    }
    	    	    // The docstring stream is rewound after its single optional use.
    	    	    stream_DOCSTRING.Reset();

    	    	    adaptor.AddChild(root_0, root_1);
    	    	    }

    	    	}

    	    	retval.Tree = root_0;
    	    	}
    	    }

    	    retval.Stop = input.LT(-1);

    		if ( state.backtracking == 0 )
    		{	retval.Tree = adaptor.RulePostProcessing(root_0);
    			adaptor.SetTokenBoundaries(retval.Tree, retval.Start, retval.Stop);}
    	
        }
        
    	catch (RecognitionException e) {
    	  ReportError(e);
    	  Recover(input,e);
        retval.Tree = adaptor.ErrorNode(input, retval.Start, input.LT(-1), e);
    	}
    	finally 
    	{
            // Popping here in finally keeps groupHeader_stack balanced whatever path the rule
            // leaves by, including early return and caught errors.
            groupHeader_stack.Pop();

        }
        return retval;
    }

    /// <summary>
    /// Matches a structure header, one or more field definitions, ENDSTRUCT and a terminator, and
    /// builds a STRUCT node whose children are the header and the fields in order. The scope pushed
    /// here holds the structure name, which structHeader writes and each field registration reads,
    /// and it is popped in finally on every exit.
    /// </summary>
    [GrammarRule("structBlock")]
    private AstParserRuleReturnScope<object, IToken> structBlock()
    {
    	structBlock_stack.Push(new structBlock_scope(this));
        AstParserRuleReturnScope<object, IToken> retval = new AstParserRuleReturnScope<object, IToken>();
        retval.Start = input.LT(1);

        object root_0 = null;

        IToken ENDSTRUCT11 = null;
        AstParserRuleReturnScope<object, IToken> structHeader10 = default(AstParserRuleReturnScope<object, IToken>);
        fieldDefinition_return fieldDefinition12 = default(fieldDefinition_return);
        AstParserRuleReturnScope<object, IToken> terminator13 = default(AstParserRuleReturnScope<object, IToken>);


        RewriteRuleTokenStream stream_ENDSTRUCT = new RewriteRuleTokenStream(adaptor, "token ENDSTRUCT");
        RewriteRuleSubtreeStream stream_structHeader = new RewriteRuleSubtreeStream(adaptor, "rule structHeader");
        RewriteRuleSubtreeStream stream_fieldDefinition = new RewriteRuleSubtreeStream(adaptor, "rule fieldDefinition");
        RewriteRuleSubtreeStream stream_terminator = new RewriteRuleSubtreeStream(adaptor, "rule terminator");
        try 
    	{
    	    // PapyrusParser.g:431:5: ( structHeader ( fieldDefinition )+ ENDSTRUCT terminator -> ^( STRUCT structHeader ( fieldDefinition )+ ) )
    	    // PapyrusParser.g:432:9: structHeader ( fieldDefinition )+ ENDSTRUCT terminator
    	    {
    	    	PushFollow(Follow._structHeader_in_structBlock2028);
    	    	structHeader10 = structHeader();

    	    	PopFollow();
    	    	if (state.failed) return retval;
    	    	if ( state.backtracking == 0 ) stream_structHeader.Add(structHeader10.Tree);
    	    	// PapyrusParser.g:433:13: ( fieldDefinition )+
    	    	int cnt3 = 0;
    	    	do 
    	    	{
    	    	    int alt3 = 2;
    	    	    try 
    	    	    {
    	    	        int LA3_0 = input.LA(1);

    	    	        // As with property blocks, a lookahead of BASETYPE or ID starts another
    	    	        // field definition, and anything else ends the loop.
    	    	        if ( (LA3_0 == BASETYPE || LA3_0 == ID) )
    	    	        {
    	    	            alt3 = 1;
    	    	        }
    	    	    }
    	    	    finally
    	    		{
    	    	    }
    	    	    switch ( alt3 ) 
    			    {
    				case 1 :
    				    // PapyrusParser.g:433:15: fieldDefinition
    				    {
    				    	PushFollow(Follow._fieldDefinition_in_structBlock2031);
    				    	fieldDefinition12 = fieldDefinition(true);

    				    	PopFollow();
    				    	if (state.failed) return retval;
    				    	if ( state.backtracking == 0 ) stream_fieldDefinition.Add(fieldDefinition12.Tree);
    				    	if ( state.backtracking == 0 ) {
    				    	   // Each field is registered as soon as it parses, using the
    				    	   // structure name that structHeader stored in the scope, plus the
    				    	   // field's name, type and first token for location. Fields are
    				    	   // therefore registered in source order, after the structure itself.
    				    	   // A missing result passes null for each of these values.
    				    	   AddStructVariable(structBlock_stack.Peek().structName, (fieldDefinition12 != null ? fieldDefinition12.VarName : null), (fieldDefinition12 != null ? fieldDefinition12.VarType : null), (fieldDefinition12 != null ? ((IToken)fieldDefinition12.Start) : null)); 
    				    	}

    				    }
    				    break;

    				default:
    				    // A structure with no fields fails quietly during speculation, and
    				    // otherwise throws an EarlyExitException that is reported and recovered
    				    // from below.
    				    if ( cnt3 >= 1 ) goto loop3;
    				    if ( state.backtracking > 0 ) {state.failed = true; return retval;}
    		            EarlyExitException eee = new EarlyExitException(33, input);
    		            throw eee;
    	    	    }
    	    	    cnt3++;
    	    	} while (true);

    	    	loop3:
    	    		;	// Stops C# compiler whining that label 'loop3' has no statements

    	    	// ENDSTRUCT and the terminator that follows it are consumed but not placed in the
    	    	// tree.
    	    	ENDSTRUCT11=(IToken)Match(input,ENDSTRUCT,Follow._ENDSTRUCT_in_structBlock2047); if (state.failed) return retval; 
    	    	if ( state.backtracking == 0 ) stream_ENDSTRUCT.Add(ENDSTRUCT11);

    	    	PushFollow(Follow._terminator_in_structBlock2049);
    	    	terminator13 = terminator();

    	    	PopFollow();
    	    	if (state.failed) return retval;
    	    	if ( state.backtracking == 0 ) stream_terminator.Add(terminator13.Tree);


    	    	// AST REWRITE
    	    	// elements:          structHeader, fieldDefinition
    	    	// token labels:      
    	    	// rule labels:       retval
    	    	// token list labels: 
    	    	// rule list labels:  
    	    	// wildcard labels: 
    	    	if ( state.backtracking == 0 ) {
    	    	retval.Tree = root_0;
    	    	RewriteRuleSubtreeStream stream_retval = new RewriteRuleSubtreeStream(adaptor, "rule retval", retval!=null ? retval.Tree : null);

    	    	root_0 = (object)adaptor.Nil();
    	    	// 437:9: -> ^( STRUCT structHeader ( fieldDefinition )+ )
    	    	{
    	    	    // PapyrusParser.g:438:13: ^( STRUCT structHeader ( fieldDefinition )+ )
    	    	    {
    	    	    object root_1 = (object)adaptor.Nil();
    	    	    // The STRUCT node takes the header's first token, the STRUCT keyword, for its
    	    	    // position, and "struct" as its text.
    	    	    root_1 = (object)adaptor.BecomeRoot((object)adaptor.Create(STRUCT, (structHeader10 != null ? ((IToken)structHeader10.Start) : null), "struct"), root_1);

    	    	    adaptor.AddChild(root_1, stream_structHeader.NextTree());
    	    	    // At least one field subtree must be collected for the "+" in the rewrite,
    	    	    // which the parse loop above already ensures.
    	    	    if ( !(stream_fieldDefinition.HasNext) ) {
    	    	        throw new RewriteEarlyExitException();
    	    	    }
    	    	    while ( stream_fieldDefinition.HasNext )
    	    	    {
    	    	        adaptor.AddChild(root_1, stream_fieldDefinition.NextTree());

    	    	    }
    	    	    stream_fieldDefinition.Reset();

    	    	    adaptor.AddChild(root_0, root_1);
    	    	    }

    	    	}

    	    	retval.Tree = root_0;
    	    	}
    	    }

    	    retval.Stop = input.LT(-1);

    		if ( state.backtracking == 0 )
    		{	retval.Tree = adaptor.RulePostProcessing(root_0);
    			// Token boundaries let later stages map the STRUCT node back to the source span
    			// from the header through the final terminator.
    			adaptor.SetTokenBoundaries(retval.Tree, retval.Start, retval.Stop);}
    	
        }
        
    	catch (RecognitionException e) {
    	  ReportError(e);
    	  Recover(input,e);
        retval.Tree = adaptor.ErrorNode(input, retval.Start, input.LT(-1), e);
    	}
    	finally 
    	{
            // Popping here removes the structure name scope even when a field or ENDSTRUCT fails
            // to parse.
            structBlock_stack.Pop();

        }
        return retval;
    }

    /// <summary>
    /// Matches STRUCT, a name and a terminator. It stores the name in the enclosing structBlock
    /// scope and registers the structure, then rewrites to a HEADER node with the name as its only
    /// child, leaving out the keyword and terminator. It relies on structBlock having pushed a
    /// scope first.
    /// </summary>
    [GrammarRule("structHeader")]
    private AstParserRuleReturnScope<object, IToken> structHeader()
    {
        AstParserRuleReturnScope<object, IToken> retval = new AstParserRuleReturnScope<object, IToken>();
        retval.Start = input.LT(1);

        object root_0 = null;

        IToken STRUCT14 = null;
        IToken ID15 = null;
        AstParserRuleReturnScope<object, IToken> terminator16 = default(AstParserRuleReturnScope<object, IToken>);


        RewriteRuleTokenStream stream_STRUCT = new RewriteRuleTokenStream(adaptor, "token STRUCT");
        RewriteRuleTokenStream stream_ID = new RewriteRuleTokenStream(adaptor, "token ID");
        RewriteRuleSubtreeStream stream_terminator = new RewriteRuleSubtreeStream(adaptor, "rule terminator");
        try 
    	{
    	    // PapyrusParser.g:442:5: ( STRUCT ID terminator -> ^( HEADER ID ) )
    	    // PapyrusParser.g:443:9: STRUCT ID terminator
    	    {
    	    	STRUCT14=(IToken)Match(input,STRUCT,Follow._STRUCT_in_structHeader2076); if (state.failed) return retval; 
    	    	if ( state.backtracking == 0 ) stream_STRUCT.Add(STRUCT14);

    	    	ID15=(IToken)Match(input,ID,Follow._ID_in_structHeader2078); if (state.failed) return retval; 
    	    	if ( state.backtracking == 0 ) stream_ID.Add(ID15);

    	    	PushFollow(Follow._terminator_in_structHeader2080);
    	    	terminator16 = terminator();

    	    	PopFollow();
    	    	if (state.failed) return retval;
    	    	if ( state.backtracking == 0 ) stream_terminator.Add(terminator16.Tree);
    	    	if ( state.backtracking == 0 ) {
    	    	   // The name is stored before any field is parsed, so every later
    	    	   // AddStructVariable call in structBlock sees it. It is written only outside
    	    	   // speculation, just like the registrations that read it.
    	    	   structBlock_stack.Peek().structName = ID15.Text; 
    	    	}
    	    	if ( state.backtracking == 0 ) {
    	    	   // The structure is registered with its STRUCT token for location, before any of
    	    	   // its fields are added.
    	    	   AddObjectStruct(ID15.Text, STRUCT14); 
    	    	}

    	    	// AST REWRITE
    	    	// elements:          ID
    	    	// token labels:      
    	    	// rule labels:       retval
    	    	// token list labels: 
    	    	// rule list labels:  
    	    	// wildcard labels: 
    	    	if ( state.backtracking == 0 ) {
    	    	retval.Tree = root_0;
    	    	RewriteRuleSubtreeStream stream_retval = new RewriteRuleSubtreeStream(adaptor, "rule retval", retval!=null ? retval.Tree : null);

    	    	root_0 = (object)adaptor.Nil();
    	    	// 446:9: -> ^( HEADER ID )
    	    	{
    	    	    // PapyrusParser.g:447:13: ^( HEADER ID )
    	    	    {
    	    	    object root_1 = (object)adaptor.Nil();
    	    	    // The HEADER node is positioned at the name token, which is also added as its
    	    	    // child, mirroring the group header minus flags and docstring.
    	    	    root_1 = (object)adaptor.BecomeRoot((object)adaptor.Create(HEADER, ID15, "header"), root_1);

    	    	    adaptor.AddChild(root_1, stream_ID.NextNode());

    	    	    adaptor.AddChild(root_0, root_1);
    	    	    }

    	    	}

    	    	retval.Tree = root_0;
    	    	}
    	    }

    	    retval.Stop = input.LT(-1);

    		if ( state.backtracking == 0 )
    		{	retval.Tree = adaptor.RulePostProcessing(root_0);
    			adaptor.SetTokenBoundaries(retval.Tree, retval.Start, retval.Stop);}
    	
        }
        
    	catch (RecognitionException e) {
    	  ReportError(e);
    	  Recover(input,e);
        // On error the header tree becomes an error node. The name may not have been stored in the
        // scope yet, so fields registered afterwards may use whatever name the scope holds.
        retval.Tree = adaptor.ErrorNode(input, retval.Start, input.LT(-1), e);
    	}
    	finally 
    	{
        }
        return retval;
    }

}
}
