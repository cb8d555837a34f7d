/*
 * Type-checks one comparison node in the walked tree and rebuilds it around the result.
 * bool_expression picks one of seven alternatives from the type of the next node. Each of the six
 * operator branches descends into the operator node and walks the left operand recursively as
 * bool_expression and the right operand as add_expression. It then passes both sides' names, types
 * and trees to HandleComparisonExpression, along with the operator token and the innermost code
 * block's scope and temporaries. The handler's outputs become the rule's return values and the
 * children of the rebuilt operator node. The seventh alternative returns add_expression's results
 * unchanged. Every call needs a codeBlock frame already on codeBlock_stack, because the operator
 * branches peek it.
 */
#pragma warning disable 168, 219
#pragma warning disable 162
using Antlr.Runtime;
using Hashtable = System.Collections.Hashtable;


using Antlr.Runtime.Tree;
using StringTemplate = Antlr.StringTemplate.StringTemplate;
using StringTemplateGroup = Antlr.StringTemplate.StringTemplateGroup;

namespace PCompiler 
{
	public partial class PapyrusTypeWalker : TreeParser 
	{
		// $ANTLR start "bool_expression"
		// parser/PapyrusTypeWalker.g:1224:1: bool_expression returns [string sVarName, string pType, CommonTree pVarToken] : ( ^( EQ a= bool_expression b= add_expression ) | ^( NE a= bool_expression b= add_expression ) | ^( GT a= bool_expression b= add_expression ) | ^( LT a= bool_expression b= add_expression ) | ^( GTE a= bool_expression b= add_expression ) | ^( LTE a= bool_expression b= add_expression ) |c= add_expression );
		[GrammarRule("bool_expression")]
		private PapyrusTypeWalker.bool_expression_return bool_expression()
		{
		// Each call pushes its own frame so that the paTree/pbTree outputs written by nested calls
		// cannot overwrite this call's values. The left operand is itself a bool_expression, so
		// nested calls do occur. The finally block pops the frame even when recognition fails,
		// which keeps the stack balanced for the caller.
		bool_expression_stack.Push(new bool_expression_scope(this));
		
		        // retval carries the three rule outputs (sVarName, pType, pVarToken) and the
		        // rebuilt Tree back to the caller.
		        PapyrusTypeWalker.bool_expression_return retval = new PapyrusTypeWalker.bool_expression_return(this);
		        // Records the first node of this rule's input as the start of the returned range.
		        retval.Start = (CommonTree)input.LT(1);
		        
		        // root_0 starts null. Each branch replaces it with a nil root before adding
		        // children, and RulePostProcessing at the end turns it into the final tree.
		        CommonTree root_0 = default(CommonTree);

		        // Only the reference for the operator actually matched is set. That node's Token
		        // supplies both the rebuilt tree's root, through its stream, and the position of
		        // the new ID node.
		        CommonTree _EQ55 = null;
		        CommonTree _NE56 = null;
		        CommonTree _GT57 = null;
		        CommonTree _LT58 = null;
		        CommonTree _GTE59 = null;
		        CommonTree _LTE60 = null;
		        // a and b hold the results for the left and right operands of a comparison. c
		        // holds the result of the pass-through alternative.
		        PapyrusTypeWalker.bool_expression_return a = default(PapyrusTypeWalker.bool_expression_return);

		        PapyrusTypeWalker.add_expression_return b = default(PapyrusTypeWalker.add_expression_return);

		        PapyrusTypeWalker.add_expression_return c = default(PapyrusTypeWalker.add_expression_return);


		        // Each matched operator node is added to its stream so the rewrite can take it
		        // back with NextNode and reuse it as the new root.
		        RewriteRuleNodeStream stream_EQ = new RewriteRuleNodeStream(adaptor, "token EQ");
		        RewriteRuleNodeStream stream_NE = new RewriteRuleNodeStream(adaptor, "token NE");
		        RewriteRuleNodeStream stream_GT = new RewriteRuleNodeStream(adaptor, "token GT");
		        RewriteRuleNodeStream stream_LT = new RewriteRuleNodeStream(adaptor, "token LT");
		        RewriteRuleNodeStream stream_GTE = new RewriteRuleNodeStream(adaptor, "token GTE");
		        RewriteRuleNodeStream stream_LTE = new RewriteRuleNodeStream(adaptor, "token LTE");
		        RewriteRuleSubtreeStream stream_bool_expression = new RewriteRuleSubtreeStream(adaptor, "rule bool_expression");
		        RewriteRuleSubtreeStream stream_add_expression = new RewriteRuleSubtreeStream(adaptor, "rule add_expression");
		    try 
			{
				// parser/PapyrusTypeWalker.g:1227:5: ( ^( EQ a= bool_expression b= add_expression ) | ^( NE a= bool_expression b= add_expression ) | ^( GT a= bool_expression b= add_expression ) | ^( LT a= bool_expression b= add_expression ) | ^( GTE a= bool_expression b= add_expression ) | ^( LTE a= bool_expression b= add_expression ) |c= add_expression )
				int alt15 = 7;
				try 
				{
				    // The choice depends only on the type of the next node. Any of the six
				    // operators selects its comparison branch, the listed token types select the
				    // plain add_expression branch, and anything else throws.
				    switch (input.LA(1)) 
				    {
				    	case EQ:
				    		{
				    		alt15 = 1;
				    		}
				    		break;
				    	case NE:
				    		{
				    		alt15 = 2;
				    		}
				    		break;
				    	case GT:
				    		{
				    		alt15 = 3;
				    		}
				    		break;
				    	case LT:
				    		{
				    		alt15 = 4;
				    		}
				    		break;
				    	case GTE:
				    		{
				    		alt15 = 5;
				    		}
				    		break;
				    	case LTE:
				    		{
				    		alt15 = 6;
				    		}
				    		break;
				    	// These are the node types accepted as the start of a plain
				    	// add_expression. A type missing from this list reaches default and is
				    	// rejected, even if add_expression itself could handle it.
				    	case ARRAYGET:
				    	case ARRAYSET:
				    	case AS:
				    	case BOOL:
				    	case CALL:
				    	case DIVIDE:
				    	case DOT:
				    	case FLOAT:
				    	case ID:
				    	case INTEGER:
				    	case IS:
				    	case LENGTH:
				    	case MINUS:
				    	case MOD:
				    	case MULT:
				    	case NEWARRAY:
				    	case NEWSTRUCT:
				    	case NONE:
				    	case NOT:
				    	case PAREXPR:
				    	case PLUS:
				    	case STRING:
				    	case UNARY_MINUS:
				    		{
				    		alt15 = 7;
				    		}
				    		break;
				    	default:
				    	    // The exception is caught by the outer handler, which reports it and
				    	    // recovers instead of letting it escape this method.
				    	    NoViableAltException nvae_d38s0 =
				    	        new NoViableAltException("", 38, 0, input, 1);

				    	    throw nvae_d38s0;
				    }
				
				} 
				finally 
				{
				}
				
				switch (alt15) 
				{
				    // Comparison branch for EQ. The other five operator branches repeat these
				    // steps exactly, differing only in the node type they match and the token they
				    // pass on.
				    case 1 :
				        // parser/PapyrusTypeWalker.g:1227:9: ^( EQ a= bool_expression b= add_expression )
				        {
				        CommonTree root_1 = (CommonTree)adaptor.Nil();

				        _EQ55 = (CommonTree)input.LT(1);
				        // Match checks that the next node has type EQ, consumes it and returns it.
				        // A mismatch raises a RecognitionException, which is handled by the outer
				        // catch.
				        _EQ55 = (CommonTree)Match(input, EQ, Follow._EQ_in_bool_expression1597); 
				        stream_EQ.Add(_EQ55);


				        // Down and the later Up bracket the operator's two children. Without them
				        // the operands would be matched as siblings of the operator rather than as
				        // its children.
				        Match(input, TokenTypes.Down, null); 
				        _ = (CommonTree)input.LT(1);
				        // PushFollow and PopFollow keep the follow-set stack in step with the
				        // recursive call, so error recovery inside the operand knows what may come
				        // next.
				        PushFollow(Follow._bool_expression_in_bool_expression1601);
				        // The left operand is walked first and fully, depth-first. In a chain such
				        // as ((x < y) == z), the inner comparison is checked and rebuilt before
				        // the outer one sees its result type.
				        a = bool_expression();
				        	PopFollow();

				        stream_bool_expression.Add(a.Tree);
				        _ = (CommonTree)input.LT(1);
				        PushFollow(Follow._add_expression_in_bool_expression1605);
				        // The right operand is walked as add_expression, not bool_expression, so
				        // only the left side recurses into this rule.
				        b = add_expression();
				        	PopFollow();

				        // The walked operand trees are collected here. The rewrite below takes the
				        // operand children from HandleComparisonExpression's outputs rather than
				        // from these streams.
				        stream_add_expression.Add(b.Tree);

				        Match(input, TokenTypes.Up, null); 

				        adaptor.AddChild(root_0, root_1);

				        
				        // The a/b null checks fall back to default values for each argument. All
				        // outputs come from the handler: the result name, type and token go to
				        // retval, and the two operand trees go to this call's frame. The nested
				        // calls have already popped their frames, so Peek here returns the frame
				        // pushed at the top of this call.
				        HandleComparisonExpression((a != null ? a.sVarName : default(string)), (a != null ? a.pType : default(string)), (a != null ? ((CommonTree)a.Tree) : default(CommonTree)), (b != null ? b.sVarName : default(string)), (b != null ? b.pType : default(string)), (b != null ? ((CommonTree)b.Tree) : default(CommonTree)), _EQ55.Token, ((codeBlock_scope)codeBlock_stack.Peek()).pcurrentScope, ((codeBlock_scope)codeBlock_stack.Peek()).ptempVars, out retval.sVarName, out retval.pType, out retval.pVarToken, out bool_expression_stack.Peek().paTree, out bool_expression_stack.Peek().pbTree);
				        				        
				        // AST REWRITE
				        // elements:          EQ, add_expression, add_expression
				        // token labels:      
				        // rule labels:       retval
				        // token list labels: 
				        // rule list labels:  
				        // wildcard labels: 
				        retval.Tree = root_0;
				        RewriteRuleSubtreeStream stream_retval = new RewriteRuleSubtreeStream(adaptor, "rule retval", retval != null ? retval.Tree : null);

				        // The rewrite starts a fresh nil root. Everything walked above is replaced
				        // by the tree built in this block.
				        root_0 = (CommonTree)adaptor.Nil();
				        // 1236:8: -> ^( EQ ID $paTree $pbTree)
				        {
				            // parser/PapyrusTypeWalker.g:1236:29: ^( EQ ID $paTree $pbTree)
				            {
				            CommonTree root_2 = (CommonTree)adaptor.Nil();
				            // The EQ node taken back from its stream becomes the root. The result
				            // is (EQ ID paTree pbTree): the operator, then the result name, then
				            // the two operands.
				            root_2 = (CommonTree)adaptor.BecomeRoot(stream_EQ.NextNode(), root_2);

				            // The ID node takes its token's position from the operator but its
				            // text from the handler's result name. For example, if the handler
				            // returns sVarName "t", the tree reads (== t L R).
				            adaptor.AddChild(root_2, (CommonTree)adaptor.Create(ID, _EQ55.Token, retval.sVarName));
				            // The operands come from this call's frame, so whatever trees
				            // HandleComparisonExpression returned replace the ones that were
				            // walked.
				            adaptor.AddChild(root_2, bool_expression_stack.Peek().paTree);
				            adaptor.AddChild(root_2, bool_expression_stack.Peek().pbTree);

				            adaptor.AddChild(root_0, root_2);
				            }

				        }

				        // Final tree for this branch. It is passed through RulePostProcessing
				        // after the switch.
				        retval.Tree = root_0;
				        }

				        break;
				    // NE branch: the same steps as EQ, with the NE node as the root of the rebuilt
				    // tree.
				    case 2 :
				        // parser/PapyrusTypeWalker.g:1237:13: ^( NE a= bool_expression b= add_expression )
				        {
				        CommonTree root_1 = (CommonTree)adaptor.Nil();

				        _NE56 = (CommonTree)input.LT(1);
				        _NE56 = (CommonTree)Match(input, NE, Follow._NE_in_bool_expression1638); 
				        stream_NE.Add(_NE56);


				        Match(input, TokenTypes.Down, null); 
				        _ = (CommonTree)input.LT(1);
				        PushFollow(Follow._bool_expression_in_bool_expression1642);
				        a = bool_expression();
				        	PopFollow();

				        stream_bool_expression.Add(a.Tree);
				        _ = (CommonTree)input.LT(1);
				        PushFollow(Follow._add_expression_in_bool_expression1646);
				        b = add_expression();
				        	PopFollow();

				        stream_add_expression.Add(b.Tree);

				        Match(input, TokenTypes.Up, null); 

				        adaptor.AddChild(root_0, root_1);

				        
				        // The NE token is what the handler receives as the operator. The scope and
				        // temporaries come from the innermost code block, exactly as in the EQ
				        // branch.
				        HandleComparisonExpression((a != null ? a.sVarName : default(string)), (a != null ? a.pType : default(string)), (a != null ? ((CommonTree)a.Tree) : default(CommonTree)), (b != null ? b.sVarName : default(string)), (b != null ? b.pType : default(string)), (b != null ? ((CommonTree)b.Tree) : default(CommonTree)), _NE56.Token, ((codeBlock_scope)codeBlock_stack.Peek()).pcurrentScope, ((codeBlock_scope)codeBlock_stack.Peek()).ptempVars, out retval.sVarName, out retval.pType, out retval.pVarToken, out bool_expression_stack.Peek().paTree, out bool_expression_stack.Peek().pbTree);
				        				        
				        // AST REWRITE
				        // elements:          NE, add_expression, add_expression
				        // token labels:      
				        // rule labels:       retval
				        // token list labels: 
				        // rule list labels:  
				        // wildcard labels: 
				        retval.Tree = root_0;
				        RewriteRuleSubtreeStream stream_retval = new RewriteRuleSubtreeStream(adaptor, "rule retval", retval != null ? retval.Tree : null);

				        root_0 = (CommonTree)adaptor.Nil();
				        // 1246:8: -> ^( NE ID $paTree $pbTree)
				        {
				            // parser/PapyrusTypeWalker.g:1246:31: ^( NE ID $paTree $pbTree)
				            {
				            CommonTree root_2 = (CommonTree)adaptor.Nil();
				            // The NE node matched above becomes the root of (NE ID paTree pbTree).
				            root_2 = (CommonTree)adaptor.BecomeRoot(stream_NE.NextNode(), root_2);

				            adaptor.AddChild(root_2, (CommonTree)adaptor.Create(ID, _NE56.Token, retval.sVarName));
				            adaptor.AddChild(root_2, bool_expression_stack.Peek().paTree);
				            adaptor.AddChild(root_2, bool_expression_stack.Peek().pbTree);

				            adaptor.AddChild(root_0, root_2);
				            }

				        }

				        retval.Tree = root_0;
				        }

				        break;
				    // GT branch: the same steps as EQ, with the GT node as the root of the rebuilt
				    // tree.
				    case 3 :
				        // parser/PapyrusTypeWalker.g:1247:13: ^( GT a= bool_expression b= add_expression )
				        {
				        CommonTree root_1 = (CommonTree)adaptor.Nil();

				        _GT57 = (CommonTree)input.LT(1);
				        _GT57 = (CommonTree)Match(input, GT, Follow._GT_in_bool_expression1679); 
				        stream_GT.Add(_GT57);


				        Match(input, TokenTypes.Down, null); 
				        _ = (CommonTree)input.LT(1);
				        PushFollow(Follow._bool_expression_in_bool_expression1683);
				        a = bool_expression();
				        	PopFollow();

				        stream_bool_expression.Add(a.Tree);
				        _ = (CommonTree)input.LT(1);
				        PushFollow(Follow._add_expression_in_bool_expression1687);
				        b = add_expression();
				        	PopFollow();

				        stream_add_expression.Add(b.Tree);

				        Match(input, TokenTypes.Up, null); 

				        adaptor.AddChild(root_0, root_1);

				        
				        // Passes the GT token so the handler knows which comparison it is
				        // checking. The outputs land in retval and this call's frame.
				        HandleComparisonExpression((a != null ? a.sVarName : default(string)), (a != null ? a.pType : default(string)), (a != null ? ((CommonTree)a.Tree) : default(CommonTree)), (b != null ? b.sVarName : default(string)), (b != null ? b.pType : default(string)), (b != null ? ((CommonTree)b.Tree) : default(CommonTree)), _GT57.Token, ((codeBlock_scope)codeBlock_stack.Peek()).pcurrentScope, ((codeBlock_scope)codeBlock_stack.Peek()).ptempVars, out retval.sVarName, out retval.pType, out retval.pVarToken, out bool_expression_stack.Peek().paTree, out bool_expression_stack.Peek().pbTree);
				        				        
				        // AST REWRITE
				        // elements:          GT, add_expression, add_expression
				        // token labels:      
				        // rule labels:       retval
				        // token list labels: 
				        // rule list labels:  
				        // wildcard labels: 
				        retval.Tree = root_0;
				        RewriteRuleSubtreeStream stream_retval = new RewriteRuleSubtreeStream(adaptor, "rule retval", retval != null ? retval.Tree : null);

				        root_0 = (CommonTree)adaptor.Nil();
				        // 1256:8: -> ^( GT ID $paTree $pbTree)
				        {
				            // parser/PapyrusTypeWalker.g:1256:30: ^( GT ID $paTree $pbTree)
				            {
				            CommonTree root_2 = (CommonTree)adaptor.Nil();
				            // The GT node matched above becomes the root of (GT ID paTree pbTree).
				            root_2 = (CommonTree)adaptor.BecomeRoot(stream_GT.NextNode(), root_2);

				            adaptor.AddChild(root_2, (CommonTree)adaptor.Create(ID, _GT57.Token, retval.sVarName));
				            adaptor.AddChild(root_2, bool_expression_stack.Peek().paTree);
				            adaptor.AddChild(root_2, bool_expression_stack.Peek().pbTree);

				            adaptor.AddChild(root_0, root_2);
				            }

				        }

				        retval.Tree = root_0;
				        }

				        break;
				    // LT branch: the same steps as EQ, with the LT node as the root of the rebuilt
				    // tree.
				    case 4 :
				        // parser/PapyrusTypeWalker.g:1257:13: ^( LT a= bool_expression b= add_expression )
				        {
				        CommonTree root_1 = (CommonTree)adaptor.Nil();

				        _LT58 = (CommonTree)input.LT(1);
				        _LT58 = (CommonTree)Match(input, LT, Follow._LT_in_bool_expression1720); 
				        stream_LT.Add(_LT58);


				        Match(input, TokenTypes.Down, null); 
				        _ = (CommonTree)input.LT(1);
				        PushFollow(Follow._bool_expression_in_bool_expression1724);
				        a = bool_expression();
				        	PopFollow();

				        stream_bool_expression.Add(a.Tree);
				        _ = (CommonTree)input.LT(1);
				        PushFollow(Follow._add_expression_in_bool_expression1728);
				        b = add_expression();
				        	PopFollow();

				        stream_add_expression.Add(b.Tree);

				        Match(input, TokenTypes.Up, null); 

				        adaptor.AddChild(root_0, root_1);

				        
				        // Passes the LT token. The result name the handler returns also becomes
				        // the text of the ID child built below.
				        HandleComparisonExpression((a != null ? a.sVarName : default(string)), (a != null ? a.pType : default(string)), (a != null ? ((CommonTree)a.Tree) : default(CommonTree)), (b != null ? b.sVarName : default(string)), (b != null ? b.pType : default(string)), (b != null ? ((CommonTree)b.Tree) : default(CommonTree)), _LT58.Token, ((codeBlock_scope)codeBlock_stack.Peek()).pcurrentScope, ((codeBlock_scope)codeBlock_stack.Peek()).ptempVars, out retval.sVarName, out retval.pType, out retval.pVarToken, out bool_expression_stack.Peek().paTree, out bool_expression_stack.Peek().pbTree);
				        				        
				        // AST REWRITE
				        // elements:          LT, add_expression, add_expression
				        // token labels:      
				        // rule labels:       retval
				        // token list labels: 
				        // rule list labels:  
				        // wildcard labels: 
				        retval.Tree = root_0;
				        RewriteRuleSubtreeStream stream_retval = new RewriteRuleSubtreeStream(adaptor, "rule retval", retval != null ? retval.Tree : null);

				        root_0 = (CommonTree)adaptor.Nil();
				        // 1266:8: -> ^( LT ID $paTree $pbTree)
				        {
				            // parser/PapyrusTypeWalker.g:1266:30: ^( LT ID $paTree $pbTree)
				            {
				            CommonTree root_2 = (CommonTree)adaptor.Nil();
				            // The LT node matched above becomes the root of (LT ID paTree pbTree).
				            root_2 = (CommonTree)adaptor.BecomeRoot(stream_LT.NextNode(), root_2);

				            adaptor.AddChild(root_2, (CommonTree)adaptor.Create(ID, _LT58.Token, retval.sVarName));
				            adaptor.AddChild(root_2, bool_expression_stack.Peek().paTree);
				            adaptor.AddChild(root_2, bool_expression_stack.Peek().pbTree);

				            adaptor.AddChild(root_0, root_2);
				            }

				        }

				        retval.Tree = root_0;
				        }

				        break;
				    // GTE branch: the same steps as EQ, with the GTE node as the root of the
				    // rebuilt tree.
				    case 5 :
				        // parser/PapyrusTypeWalker.g:1267:13: ^( GTE a= bool_expression b= add_expression )
				        {
				        CommonTree root_1 = (CommonTree)adaptor.Nil();

				        _GTE59 = (CommonTree)input.LT(1);
				        _GTE59 = (CommonTree)Match(input, GTE, Follow._GTE_in_bool_expression1761); 
				        stream_GTE.Add(_GTE59);


				        Match(input, TokenTypes.Down, null); 
				        _ = (CommonTree)input.LT(1);
				        PushFollow(Follow._bool_expression_in_bool_expression1765);
				        a = bool_expression();
				        	PopFollow();

				        stream_bool_expression.Add(a.Tree);
				        _ = (CommonTree)input.LT(1);
				        PushFollow(Follow._add_expression_in_bool_expression1769);
				        b = add_expression();
				        	PopFollow();

				        stream_add_expression.Add(b.Tree);

				        Match(input, TokenTypes.Up, null); 

				        adaptor.AddChild(root_0, root_1);

				        
				        // Passes the GTE token, with the current code block's scope and
				        // temporaries, to the shared handler.
				        HandleComparisonExpression((a != null ? a.sVarName : default(string)), (a != null ? a.pType : default(string)), (a != null ? ((CommonTree)a.Tree) : default(CommonTree)), (b != null ? b.sVarName : default(string)), (b != null ? b.pType : default(string)), (b != null ? ((CommonTree)b.Tree) : default(CommonTree)), _GTE59.Token, ((codeBlock_scope)codeBlock_stack.Peek()).pcurrentScope, ((codeBlock_scope)codeBlock_stack.Peek()).ptempVars, out retval.sVarName, out retval.pType, out retval.pVarToken, out bool_expression_stack.Peek().paTree, out bool_expression_stack.Peek().pbTree);
				        				        
				        // AST REWRITE
				        // elements:          GTE, add_expression, add_expression
				        // token labels:      
				        // rule labels:       retval
				        // token list labels: 
				        // rule list labels:  
				        // wildcard labels: 
				        retval.Tree = root_0;
				        RewriteRuleSubtreeStream stream_retval = new RewriteRuleSubtreeStream(adaptor, "rule retval", retval != null ? retval.Tree : null);

				        root_0 = (CommonTree)adaptor.Nil();
				        // 1277:8: -> ^( GTE ID $paTree $pbTree)
				        {
				            // parser/PapyrusTypeWalker.g:1277:31: ^( GTE ID $paTree $pbTree)
				            {
				            CommonTree root_2 = (CommonTree)adaptor.Nil();
				            // The GTE node matched above becomes the root of (GTE ID paTree
				            // pbTree).
				            root_2 = (CommonTree)adaptor.BecomeRoot(stream_GTE.NextNode(), root_2);

				            adaptor.AddChild(root_2, (CommonTree)adaptor.Create(ID, _GTE59.Token, retval.sVarName));
				            adaptor.AddChild(root_2, bool_expression_stack.Peek().paTree);
				            adaptor.AddChild(root_2, bool_expression_stack.Peek().pbTree);

				            adaptor.AddChild(root_0, root_2);
				            }

				        }

				        retval.Tree = root_0;
				        }

				        break;
				    // LTE branch: the same steps as EQ, with the LTE node as the root of the
				    // rebuilt tree.
				    case 6 :
				        // parser/PapyrusTypeWalker.g:1278:13: ^( LTE a= bool_expression b= add_expression )
				        {
				        CommonTree root_1 = (CommonTree)adaptor.Nil();

				        _LTE60 = (CommonTree)input.LT(1);
				        _LTE60 = (CommonTree)Match(input, LTE, Follow._LTE_in_bool_expression1802); 
				        stream_LTE.Add(_LTE60);


				        Match(input, TokenTypes.Down, null); 
				        _ = (CommonTree)input.LT(1);
				        PushFollow(Follow._bool_expression_in_bool_expression1806);
				        a = bool_expression();
				        	PopFollow();

				        stream_bool_expression.Add(a.Tree);
				        _ = (CommonTree)input.LT(1);
				        PushFollow(Follow._add_expression_in_bool_expression1810);
				        b = add_expression();
				        	PopFollow();

				        stream_add_expression.Add(b.Tree);

				        Match(input, TokenTypes.Up, null); 

				        adaptor.AddChild(root_0, root_1);

				        
				        // Passes the LTE token. As in every operator branch, the operand trees
				        // come back through this call's frame.
				        HandleComparisonExpression((a != null ? a.sVarName : default(string)), (a != null ? a.pType : default(string)), (a != null ? ((CommonTree)a.Tree) : default(CommonTree)), (b != null ? b.sVarName : default(string)), (b != null ? b.pType : default(string)), (b != null ? ((CommonTree)b.Tree) : default(CommonTree)), _LTE60.Token, ((codeBlock_scope)codeBlock_stack.Peek()).pcurrentScope, ((codeBlock_scope)codeBlock_stack.Peek()).ptempVars, out retval.sVarName, out retval.pType, out retval.pVarToken, out bool_expression_stack.Peek().paTree, out bool_expression_stack.Peek().pbTree);
				        				        
				        // AST REWRITE
				        // elements:          LTE, add_expression, add_expression
				        // token labels:      
				        // rule labels:       retval
				        // token list labels: 
				        // rule list labels:  
				        // wildcard labels: 
				        retval.Tree = root_0;
				        RewriteRuleSubtreeStream stream_retval = new RewriteRuleSubtreeStream(adaptor, "rule retval", retval != null ? retval.Tree : null);

				        root_0 = (CommonTree)adaptor.Nil();
				        // 1288:8: -> ^( LTE ID $paTree $pbTree)
				        {
				            // parser/PapyrusTypeWalker.g:1288:31: ^( LTE ID $paTree $pbTree)
				            {
				            CommonTree root_2 = (CommonTree)adaptor.Nil();
				            // The LTE node matched above becomes the root of (LTE ID paTree
				            // pbTree).
				            root_2 = (CommonTree)adaptor.BecomeRoot(stream_LTE.NextNode(), root_2);

				            adaptor.AddChild(root_2, (CommonTree)adaptor.Create(ID, _LTE60.Token, retval.sVarName));
				            adaptor.AddChild(root_2, bool_expression_stack.Peek().paTree);
				            adaptor.AddChild(root_2, bool_expression_stack.Peek().pbTree);

				            adaptor.AddChild(root_0, root_2);
				            }

				        }

				        retval.Tree = root_0;
				        }

				        break;
				    // Pass-through branch. No comparison is checked and HandleComparisonExpression
				    // is not called.
				    case 7 :
				        // parser/PapyrusTypeWalker.g:1289:11: c= add_expression
				        {
				        root_0 = (CommonTree)adaptor.Nil();

				        _ = (CommonTree)input.LT(1);
				        PushFollow(Follow._add_expression_in_bool_expression1842);
				        c = add_expression();
				        	PopFollow();

				        // The single child under the nil root is c's own tree, so the input
				        // subtree comes back unchanged.
				        adaptor.AddChild(root_0, c.Tree);

				        
				        // All three outputs are forwarded from add_expression, so an expression
				        // without a comparison keeps its own type, variable name and token.
				        retval.pType = (c != null ? c.pType : default(string));
				        retval.sVarName = (c != null ? c.sVarName : default(string));
				        retval.pVarToken = (c != null ? c.pVarToken : default(IToken));
				        
				        }

				        break;

				}
				// A nil root holding exactly one child collapses to that child. In the
				// pass-through branch this is c.Tree itself, and in the operator branches it is
				// the operator-rooted tree.
				retval.Tree = (CommonTree)adaptor.RulePostProcessing(root_0);

			}

			catch (RecognitionException re) 
			{
				// On a recognition error the error is reported and the input is resynchronised.
				// retval is then returned with only the outputs set before the failure; the rest
				// stay at their defaults.
				ReportError(re);
				Recover(input, re);
			}
			finally 
			{
			    // Runs on both success and error paths, so this call's frame is always removed
			    // before control returns to the caller.
			    bool_expression_stack.Pop();
			}
			return retval;
		}
	}
}
