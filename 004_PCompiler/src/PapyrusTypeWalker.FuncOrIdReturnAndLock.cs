/*
 * Type-checks and rewrites three statement and expression forms in the walked syntax tree. These
 * are the last element of a dotted access (a function call, a plain identifier or a length query),
 * return statements, and guarded lock blocks. Each rule pushes its own scope object on entry and
 * pops it in a finally block, and reads the shared state on top of codeBlock_stack: the current
 * function type, the current scope, its temp-variable list and the next-child counter. Semantic
 * errors go through OnError, and the walk carries on so that one pass can report several problems.
 * Grammar mismatches are reported and recovered from inside each rule.
 */
namespace PCompiler {
using Antlr.Runtime;
using Hashtable = System.Collections.Hashtable;
using Antlr.Runtime.Tree;
using System.Collections.Generic;

public partial class PapyrusTypeWalker : TreeParser
{
	// $ANTLR start "func_or_id"
	// TypeGenerator.g:873:1: func_or_id[ScriptVariableType apSelfType, string asSelfName] : ( function_call[apSelfType, asSelfName] -> function_call | ID -> ID | LENGTH -> ^( LENGTH ID ID ) );
	[GrammarRule("func_or_id")]
	private PapyrusTypeWalker.func_or_id_return func_or_id(ScriptVariableType apSelfType, string asSelfName)
	{
		// This scope holds the bisStruct, bisProperty and bisLocalAutoProperty flags that the ID
		// branch sets and the rewrite below reads to pick a tree shape; popping it in the finally
		// block keeps nested calls from seeing each other's flags.
		func_or_id_stack.Push(new func_or_id_scope(this));
		PapyrusTypeWalker.func_or_id_return retval = new PapyrusTypeWalker.func_or_id_return(this);
		retval.Start = (CommonTree)input.LT(1);

		CommonTree root_0 = null;
		CommonTree _last = null;

		CommonTree ID11 = null;
		CommonTree LENGTH13 = null;
		PapyrusTypeWalker.function_call_return function_call12 = default(PapyrusTypeWalker.function_call_return);

		// These streams collect matched nodes so the rewrite step can reuse the original ID or
		// LENGTH node instead of creating a new one.
		RewriteRuleNodeStream stream_ID = new RewriteRuleNodeStream(adaptor, "token ID");
		RewriteRuleNodeStream stream_LENGTH = new RewriteRuleNodeStream(adaptor, "token LENGTH");
		try
		{
		// TypeGenerator.g:884:4: ( function_call[apSelfType, asSelfName] -> function_call | ID -> ID | LENGTH -> ^( LENGTH ID ID ) )
		int alt20 = 3;
		try
		            {
		    // One token of lookahead picks the alternative: CALL selects a function call, ID a
		    // plain identifier and LENGTH an array length query; any other token throws
		    // NoViableAltException, which the outer catch reports and recovers from.
		    switch (input.LA(1))
		    {
		    case CALL:
		    	{
		        alt20 = 1;
		        }
		        break;
		    case ID:
		    	{
		        alt20 = 2;
		        }
		        break;
		    case LENGTH:
		    	{
		        alt20 = 3;
		        }
		        break;
		    	default:
		    	    NoViableAltException nvae_d20s0 =
		    	        new NoViableAltException("", 47, 0, input, 1);
		    	    throw nvae_d20s0;
		    }
		            }
		            finally
		            {
		                }
		switch (alt20) 
		{
		case 1 :
		    // TypeGenerator.g:884:8: function_call[apSelfType, asSelfName]
		    {
		    	root_0 = (CommonTree)adaptor.Nil();

		    	_last = (CommonTree)input.LT(1);

		    	PushFollow(Follow._function_call_in_func_or_id2762);
		    	// The same self type and name are passed on, and the call's result type, variable
		    	// name and token are copied unchanged; this branch adds the call's tree as it is,
		    	// with no rewrite.
		    	function_call12 = function_call(apSelfType, asSelfName);
		    	PopFollow();

		    	adaptor.AddChild(root_0, function_call12.Tree);

		        retval.pType = (function_call12 != null ? function_call12.pType : null);retval.sVarName = (function_call12 != null ? function_call12.VarName : null);retval.pVarToken = (function_call12 != null ? function_call12.pVarToken : null);

		    }
		    break;
		case 2 :
		    // TypeGenerator.g:886:8: ID
		    {
		    	_last = (CommonTree)input.LT(1);
		    	ID11=(CommonTree)Match(input,ID,Follow._ID_in_func_or_id2774); 
		    	stream_ID.Add(ID11);

		    	// bisStruct is cleared first because only the dotted-member path below sets it,
		    	// and the rewrite tests it before the property flags.
		    	func_or_id_stack.Peek().bisStruct = false;
		    	
		    	// An identifier that names a known type resolves to that type, with an empty
		    	// variable name and the identifier's own token as the result.
		    	ScriptComplexType sct = GetKnownType((ID11 != null ? ID11.Text : null));
		    	
		    	// found a type name for the identifier
		    	if (sct != null)
		    	{
		    	    // When asSelfName is anything other than the "!first" marker, the identifier
		    	    // follows another value, so a type name here is an error; the type is still
		    	    // returned so checking can continue.
		    	    if (asSelfName != "!first") {
		    	        OnError(string.Format("the type name {0} cannot be used as a property", (ID11 != null ? ID11.Text : null)), ID11.Line, ID11.CharPositionInLine);
		    	    }
		    	    
		    	    retval.pType = new ScriptVariableType(sct.Name);
		    	    retval.sVarName = "";
                    retval.pVarToken = ID11.Token;
		    	}
		    	else if (asSelfName != "!first")
		    	{
		    	
		            // Lower-casing makes the "self" and "parent" tests below case-insensitive, so
		            // "Self" or "PARENT" are caught as well.
		            string sQuery = asSelfName.ToLowerInvariant();
		            func_or_id_stack.Peek().bisStruct = apSelfType.IsStructType;
			
		    	    // Both errors below only report, and the code still falls through to the
		    	    // member lookup so its own diagnostics and result type are produced.
		    	    if (sQuery == "")
		    	    {
		    	        OnError(string.Format("a {0} cannot be used directly on a type, it must be used on a variable", func_or_id_stack.Peek().bisStruct ? "struct variable" : "property"), ID11.Line, ID11.CharPositionInLine);
		    	    }
		    	    else if (sQuery == "parent")
		    	    {
		    	        OnError("a property cannot be used on the special parent variable, use the property directly instead", ID11.Line, ID11.CharPositionInLine);
		    	    }


		    	    // For a struct owner, GetStructInfo supplies the member type through its out
		    	    // parameter, and none of the property access checks are run.
		    	    if (func_or_id_stack.Peek().bisStruct)
		    	    {
		    	    	ScriptVariableType pStructVarType;
		    	        GetStructInfo(apSelfType, ID11.Token, out pStructVarType);
		    	        retval.pType = pStructVarType;
		    	    }
		    	    else
		    	    {
		    	        // verify we have get access
		    	        CheckExternalPropertyGuardAccess(apSelfType, ID11.Token, ScriptPropertyType.FunctionType.Getter);
		    	        PropertyAndObjectType porAndType = GetPropertyInfo(apSelfType, ID11.Token, ScriptPropertyType.FunctionType.Getter);
		    	        CheckPropertyAccess(porAndType.OwningObjectType, porAndType.PropertyType, ID11.Token, ScriptPropertyType.FunctionType.Getter);
		    	        CallingInstance eInstance = (sQuery == "self" ? CallingInstance.Self : CallingInstance.External);
		    	        CheckPropertyInstanceAccess(eInstance, porAndType.OwningObjectType, porAndType.PropertyType, ID11.Token, ScriptPropertyType.FunctionType.Getter);		    	            
		    	        
		    	        retval.pType = porAndType.PropertyType.pType;
		    	        func_or_id_stack.Peek().bisProperty = true;
		    	    }
		    	    
		    	    // The value read is given a fresh temp variable in the current scope, and the
		    	    // token is copied from the identifier with its text swapped to the temp name,
		    	    // so its position still points at the identifier; for example a.b becomes
		    	    // propget(a, b, temp).
		    	    retval.sVarName = GenerateTempVariable(retval.pType, codeBlock_stack.Peek().pcurrentScope, codeBlock_stack.Peek().ptempVars);
		            retval.pVarToken = new CommonToken(ID11.Token);
		            retval.pVarToken.Text = retval.sVarName;
		    	}
                else if (!codeBlock_stack.Peek().pfunctionType.bGlobal && IsLocalProperty((ID11 != null ? ID11.Text : null)))
                {
                    func_or_id_stack.Peek().bisProperty = true;

                    // The guard check here is given the current scope rather than an owner type,
                    // because the owner is implicitly the current object.
                    CheckPropertyGuardAccess(codeBlock_stack.Peek().pcurrentScope, ID11.Token, ScriptPropertyType.FunctionType.Getter);

                    // the identifier is a property of the current object
                    PropertyAndObjectType porAndType = GetPropertyInfo(new ScriptVariableType(pObjType.Name), ID11.Token, ScriptPropertyType.FunctionType.Getter);
                    CheckPropertyAccess(porAndType.OwningObjectType, porAndType.PropertyType, ID11.Token, ScriptPropertyType.FunctionType.Getter);
                    CheckPropertyInstanceAccess(CallingInstance.Self, porAndType.OwningObjectType, porAndType.PropertyType, ID11.Token, ScriptPropertyType.FunctionType.Getter);

                    retval.pType = porAndType.PropertyType.pType;

                    // When the property has a mangled shadow variable, the read uses that variable
                    // directly and the rewrite emits a single ID node with that name instead of a
                    // propget.
                    if (!string.IsNullOrEmpty(porAndType.PropertyType.MangledShadowVariableName))
                    {
                        func_or_id_stack.Peek().bisLocalAutoProperty = true;
                        retval.sVarName = porAndType.PropertyType.MangledShadowVariableName;
                    }
                    else
                    {
                        // Without a shadow variable the read needs a temp and an explicit owner,
                        // so asSelfName is replaced and the propget below is emitted as
                        // propget(self, name, temp).
                        retval.sVarName = GenerateTempVariable(retval.pType, codeBlock_stack.Peek().pcurrentScope, codeBlock_stack.Peek().ptempVars);

		    	        // convert the property access to self.blah, since code gen won't recognize blah otherwise
		    	        asSelfName = "self";
                    }
                    
		            retval.pVarToken = new CommonToken(ID11.Token);
		            retval.pVarToken.Text = retval.sVarName;
                }
                else
                {
                    // Anything else is treated as a variable: guard access is checked, its type
                    // comes from the function and scope, and the original ID node is kept as the
                    // tree.
                    CheckVariableGuardAccess(codeBlock_stack.Peek().pfunctionType, codeBlock_stack.Peek().pcurrentScope, ID11.Token);
                    retval.pType = GetVariableType(codeBlock_stack.Peek().pfunctionType, codeBlock_stack.Peek().pcurrentScope, ID11.Token);
                    func_or_id_stack.Peek().bisProperty = false;
                    retval.sVarName = (ID11 != null ? ID11.Text : null);
                    retval.pVarToken = ID11.Token;
                }
                
                
                
		    	// AST REWRITE
		    	// elements:          ID, ID
		    	// token labels:      
		    	// rule labels:       retval
		    	// token list labels: 
		    	// rule list labels:  
		    	// wildcard labels: 
		    	{
		    	retval.Tree = root_0;
		    	RewriteRuleSubtreeStream stream_retval = new RewriteRuleSubtreeStream(adaptor, "rule retval", retval!=null ? retval.Tree : null);

		    	root_0 = (CommonTree)adaptor.Nil();
		    	// 1010:8: -> 
		    	{
		    	    
		    	    // The flags choose the output: STRUCTGET(owner, member, temp), PROPGET(owner,
		    	    // property, temp), a lone ID naming the shadow variable, or the untouched ID;
		    	    // a type name ends in the last case only when bisProperty is not set.
		    	    if (func_or_id_stack.Peek().bisStruct)
		    	    {
		    	        CommonTree root_1 = (CommonTree)adaptor.Nil();
		    	        root_1 = (CommonTree)adaptor.BecomeRoot((CommonTree)adaptor.Create(STRUCTGET, ID11.Token, "structget"), root_1);

		    	        adaptor.AddChild(root_1, (CommonTree)adaptor.Create(ID, ID11.Token, asSelfName));
		    	        adaptor.AddChild(root_1, stream_ID.NextNode());
		    	        adaptor.AddChild(root_1, (CommonTree)adaptor.Create(ID, ID11.Token, retval.sVarName));

		    	          adaptor.AddChild(root_0, root_1);
		    	    }
		    	    else if (func_or_id_stack.Peek().bisProperty && !func_or_id_stack.Peek().bisLocalAutoProperty)
		    	    {
		    	        CommonTree root_1 = (CommonTree)adaptor.Nil();
		    	        root_1 = (CommonTree)adaptor.BecomeRoot((CommonTree)adaptor.Create(PROPGET, ID11.Token, "propget"), root_1);

		    	        adaptor.AddChild(root_1, (CommonTree)adaptor.Create(ID, ID11.Token, asSelfName));
		    	        adaptor.AddChild(root_1, stream_ID.NextNode());
		    	        adaptor.AddChild(root_1, (CommonTree)adaptor.Create(ID, ID11.Token, retval.sVarName));

		    	          adaptor.AddChild(root_0, root_1);
		    	    }
                    else if (func_or_id_stack.Peek().bisProperty && func_or_id_stack.Peek().bisLocalAutoProperty)
                    {
                        CommonTree root_1 = (CommonTree)adaptor.Nil();
                        root_1 = (CommonTree)adaptor.BecomeRoot((CommonTree)adaptor.Create(ID, retval.pVarToken, retval.sVarName), root_1);

                        adaptor.AddChild(root_0, root_1);
                    }
		    	    else
		    	    {
		    	        adaptor.AddChild(root_0, stream_ID.NextNode());
		    	    }

		    	}

		    	retval.Tree = root_0;}
		    }
		    break;
		case 3 :
		    // TypeGenerator.g:1011:4: LENGTH
		    {
		    	_last = (CommonTree)input.LT(1);
		    	LENGTH13=(CommonTree)Match(input,LENGTH,Follow._LENGTH_in_func_or_id2853); 
		    	stream_LENGTH.Add(LENGTH13);

		    	// A length query with nothing before it, or on a non-array value, is reported, but
		    	// the result is still typed int so the expression around it can be checked.
		    	if (asSelfName == "!first") {
		    	    OnError("length must be called on an array", LENGTH13.Line, LENGTH13.CharPositionInLine);
		    	}
		    	else if (!apSelfType.IsArray) { // not an array
		    	    OnError(string.Format("cannot get the length of {0} as it isn't an array", asSelfName), LENGTH13.Line, LENGTH13.CharPositionInLine);
		    	}

                retval.pType = new ScriptVariableType("int");
		    	retval.sVarName = GenerateTempVariable(retval.pType, codeBlock_stack.Peek().pcurrentScope, codeBlock_stack.Peek().ptempVars);
                // The LENGTH token is copied and retyped as ID so that the result token stands for
                // the temp variable and keeps the position of the length keyword.
                retval.pVarToken = new CommonToken(LENGTH13.Token);
                retval.pVarToken.Type = ID;
                retval.pVarToken.Text = retval.sVarName;

		    	// AST REWRITE
		    	// elements:          ID, ID, LENGTH
		    	// token labels:      
		    	// rule labels:       retval
		    	// token list labels: 
		    	// rule list labels:  
		    	// wildcard labels: 
		    	{
		    	retval.Tree = root_0;
		    	RewriteRuleSubtreeStream stream_retval = new RewriteRuleSubtreeStream(adaptor, "rule retval", retval!=null ? retval.Tree : null);

		    	root_0 = (CommonTree)adaptor.Nil();
		    	// 1033:4: -> ^( LENGTH ID ID )
		    	{
		    	    // TypeGenerator.g:1033:7: ^( LENGTH ID ID )
		    	    {
		    	    // The rewrite keeps the LENGTH node as root with two ID children, the array's
		    	    // name and the temp that receives the length.
		    	    CommonTree root_1 = (CommonTree)adaptor.Nil();
		    	    root_1 = (CommonTree)adaptor.BecomeRoot(stream_LENGTH.NextNode(), root_1);

		    	    adaptor.AddChild(root_1, (CommonTree)adaptor.Create(ID, LENGTH13.Token, asSelfName));
		    	    adaptor.AddChild(root_1, (CommonTree)adaptor.Create(ID, LENGTH13.Token, retval.sVarName));

		    	    adaptor.AddChild(root_0, root_1);
		    	    }

		    	}

		    	retval.Tree = root_0;}
		    }
		    break;

		}
		// RulePostProcessing turns the nil-rooted list into the final single tree for this rule.
		retval.Tree = (CommonTree)adaptor.RulePostProcessing(root_0);
		}
		        catch (RecognitionException re) 
		        {
		            // After a grammar error retval is still returned, holding whatever fields had
		            // been set before the mismatch.
		            ReportError(re);
		            Recover(input, re);
		        }
		finally 
		{
		    func_or_id_stack.Pop();
		}
		return retval;
	}
	// $ANTLR end "func_or_id"
	// $ANTLR start "return_stat"
	// TypeGenerator.g:1018:1: return_stat : ( ^( RETURN expression ) -> ^( RETURN ) | RETURN );
	[GrammarRule("return_stat")]
	private AstTreeRuleReturnScope<CommonTree, CommonTree> return_stat()
	{
		return_stat_stack.Push(new return_stat_scope(this));
		AstTreeRuleReturnScope<CommonTree, CommonTree> retval = new AstTreeRuleReturnScope<CommonTree, CommonTree>();
		retval.Start = (CommonTree)input.LT(1);

		CommonTree root_0 = default(CommonTree);
		CommonTree _last = default(CommonTree);

		CommonTree RETURN14 = default(CommonTree);
		CommonTree RETURN17 = default(CommonTree);
		CommonTree RETURN18 = default(CommonTree);
		PapyrusTypeWalker.expression_return expression15 = default(PapyrusTypeWalker.expression_return);


		RewriteRuleNodeStream stream_RETURN = new RewriteRuleNodeStream(adaptor,"token RETURN");
		RewriteRuleSubtreeStream stream_expression = new RewriteRuleSubtreeStream(adaptor,"rule expression");
		try
		{
		// TypeGenerator.g:1019:4: ( ^( RETURN expression ) -> ^( RETURN ) | RETURN )
		int alt22 = 2;
		try
		            {
		    // Two tokens of lookahead: RETURN followed by DOWN has a child expression; RETURN
		    // followed by any token in the list below is a bare return; anything else is a grammar
		    // error.
		    int LA22_0 = input.LA(1);

		    if ((LA22_0 == RETURN))
		    {
		        int LA22_1 = input.LA(2);

		        if ((LA22_1 == DOWN))
		        {
		            alt22 = 1;
		        }
		        else if ( (LA22_1 == UP || LA22_1 == AND || LA22_1 == ARRAYGET || (LA22_1 >= ARRAYSET && LA22_1 <= AS) || (LA22_1 >= BOOL && LA22_1 <= CALL) || LA22_1 == DIVIDE || LA22_1 == DOT || (LA22_1 >= EQ && LA22_1 <= EQUALS) || LA22_1 == FLOAT || (LA22_1 >= GT && LA22_1 <= GTE) || LA22_1 == ID || LA22_1 == IF || LA22_1 == INTEGER || LA22_1 == IS || (LA22_1 >= LENGTH && LA22_1 <= LOCKGUARD) || (LA22_1 >= LT && LA22_1 <= MINUS) || LA22_1 == MOD || LA22_1 == MULT || LA22_1 == NE || (LA22_1 >= NEWARRAY && LA22_1 <= NEWSTRUCT) || (LA22_1 >= NONE && LA22_1 <= NOT) || LA22_1 == OR || (LA22_1 >= PAREXPR && LA22_1 <= PLUS) || LA22_1 == RETURN || LA22_1 == STRING || (LA22_1 >= TRYLOCKGUARD && LA22_1 <= UNARY_MINUS) || LA22_1 == VAR || LA22_1 == WHILE))
		        {
		            alt22 = 2;
		        }
		        else 
		        {
		            NoViableAltException nvae_d22s1 =
		                new NoViableAltException("", 48, 1, input, 2);

		            throw nvae_d22s1;
		        }
		    }
		    else 
		    {
		        NoViableAltException nvae_d22s0 =
		            new NoViableAltException("", 48, 0, input, 1);

		        throw nvae_d22s0;
		    }
		}
		finally
		{
		}
		switch (alt22) 
		{
		case 1 :
		    // TypeGenerator.g:1019:8: ^( RETURN expression )
		    {
		    	{
		    	CommonTree _first_1 = (CommonTree)input.LT(1);
		    	CommonTree root_1 = (CommonTree)adaptor.Nil();

		    	_last = (CommonTree)input.LT(1);
		    	RETURN14=(CommonTree)Match(input,RETURN,Follow._RETURN_in_return_stat2891); 
		    	stream_RETURN.Add(RETURN14);


		    	// DOWN and UP bracket the RETURN node's children, so exactly one expression
		    	// subtree is consumed between them.
		    	Match(input, TokenTypes.Down, null); 
		    	_last = (CommonTree)input.LT(1);
		    	PushFollow(Follow._expression_in_return_stat2893);
		    	expression15 = expression();
		    	PopFollow();

		    	stream_expression.Add(expression15.Tree);

		    	Match(input, TokenTypes.Up, null); 
		    	adaptor.AddChild(root_0, root_1);
		    	}

		        // The expression type is checked against the function's declared return type
		        // before the cast step runs.
		        CheckReturnType(codeBlock_stack.Peek().pfunctionType, (expression15 != null ? expression15.pType : null), RETURN14.Token);

		        // AutoCastReturn is given the expression, its type, the function and property
		        // names, the current scope and its temps; the tree it returns is stored in this
		        // rule's scope and replaces the original expression under RETURN.
		        return_stat_stack.Peek().pexpressionTree = AutoCastReturn((expression15 != null ? expression15.Tree : null), (expression15 != null ? expression15.pType : null), codeBlock_stack.Peek().pfunctionType.Name, codeBlock_stack.Peek().pfunctionType.PropertyName, codeBlock_stack.Peek().pcurrentScope, codeBlock_stack.Peek().ptempVars, RETURN14.Token);

		    	// AST REWRITE
		    	// elements:          RETURN, RETURN
		    	// token labels:      
		    	// rule labels:       retval
		    	// token list labels: 
		    	// rule list labels:  
		    	// wildcard labels: 
		    	{
		    	retval.Tree = root_0;
		    	RewriteRuleSubtreeStream stream_retval = new RewriteRuleSubtreeStream(adaptor, "rule retval", retval!=null ? retval.Tree : null);

		    	root_0 = (CommonTree)adaptor.Nil();
		    	// 1027:4: -> ^( RETURN )
		    	{
		    	    // TypeGenerator.g:1027:7: ^( RETURN )
		    	    {
		    	    CommonTree root_1 = (CommonTree)adaptor.Nil();
		    	    root_1 = (CommonTree)adaptor.BecomeRoot(stream_RETURN.NextNode(), root_1);

		    	    // The only child of the rewritten RETURN is the stored tree, so the original
		    	    // expression appears in the output only through what AutoCastReturn returned.
		    	    adaptor.AddChild(root_1, return_stat_stack.Peek().pexpressionTree);

		    	    adaptor.AddChild(root_0, root_1);
		    	    }

		    	}

		    	retval.Tree = root_0;}
		    }
		    break;
		case 2 :
		    // TypeGenerator.g:1028:4: RETURN
		    {
		    	root_0 = (CommonTree)adaptor.Nil();

		    	_last = (CommonTree)input.LT(1);
		    	RETURN17=(CommonTree)Match(input,RETURN,Follow._RETURN_in_return_stat2916); 
		    	// A bare return is copied with DupNode, so the output tree holds its own node
		    	// rather than the input node.
		    	RETURN18 = (CommonTree)adaptor.DupNode(RETURN17);


		    	adaptor.AddChild(root_0, RETURN18);


		        // Passing null as the expression type lets CheckReturnType judge whether this
		        // function may return without a value.
		        CheckReturnType(codeBlock_stack.Peek().pfunctionType, null, RETURN17.Token);

		    }
		    break;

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
		    return_stat_stack.Pop();
		}
		return retval;
	}
	// $ANTLR end "return_stat"
	// $ANTLR start "lockBlock"
	// TypeGenerator.g:1441:1: lockBlock : ^( LOCKGUARD ( ID )+ codeBlock ENDLOCKGUARD ) ;
	[GrammarRule("lockBlock")]
	private AstTreeRuleReturnScope<CommonTree, CommonTree> lockBlock()
	{
		lockBlock_stack.Push(new lockBlock_scope(this));
		AstTreeRuleReturnScope<CommonTree, CommonTree> retval = new AstTreeRuleReturnScope<CommonTree, CommonTree>();
		retval.Start = (CommonTree)input.LT(1);

		CommonTree root_0 = default(CommonTree);
		CommonTree _last = default(CommonTree);

		CommonTree LOCKGUARD20 = default(CommonTree);
		CommonTree ID21 = default(CommonTree);
		CommonTree ENDLOCKGUARD23 = default(CommonTree);
		List<CommonTree> guardVariables = default(List<CommonTree>);
		AstTreeRuleReturnScope<CommonTree, CommonTree> codeBlock22 = default(AstTreeRuleReturnScope<CommonTree, CommonTree>);
		CommonTree LOCKGUARD20_tree=default(CommonTree);
		CommonTree ID21_tree=default(CommonTree);

		// The lock block's scope is the child of the current scope at index inextScopeChild; it is
		// read before the body is walked, and the counter only moves on after a successful walk,
		// so later sibling blocks take the following children in order.
		lockBlock_stack.Peek().childScope = codeBlock_stack.Peek().pcurrentScope.Children[codeBlock_stack.Peek().inextScopeChild];
		try 
    	{
    	// TypeGenerator.g:1444:5: ( ^( LOCKGUARD ( ID )+ codeBlock ENDLOCKGUARD ) )
    	// TypeGenerator.g:1445:6: ^( LOCKGUARD ( ID )+ codeBlock ENDLOCKGUARD )
    	{
    		root_0 = (CommonTree)adaptor.Nil();

    		CommonTree _first_1 = (CommonTree)input.LT(1);
    		CommonTree root_1 = (CommonTree)adaptor.Nil();
    		_last = (CommonTree)input.LT(1);
    		LOCKGUARD20=(CommonTree)Match(input,LOCKGUARD,Follow._LOCKGUARD_in_lockBlock2949); 
    		LOCKGUARD20_tree = (CommonTree)adaptor.DupNode(LOCKGUARD20);

    		root_1 = (CommonTree)adaptor.BecomeRoot(LOCKGUARD20_tree, root_1);

    		Match(input, TokenTypes.Down, null); 
    		// TypeGenerator.g:1446:7: ( ID )+
    		int cnt23 = 0;
    		// This loop implements ( ID )+: each guard identifier is duplicated into the output
    		// tree and the original node is collected, and if no ID comes first an
    		// EarlyExitException is thrown.
    		while (true)
    		{
    			int alt23 = 2;
    			int LA23_0 = input.LA(1);

    			if ((LA23_0 == ID))
    			{
    			    alt23 = 1;
    			}

    			if (alt23 == 1)
    			{
    			    // TypeGenerator.g:0:0: ID
    			    _last = (CommonTree)input.LT(1);
    			    ID21=(CommonTree)Match(input,ID,Follow._ID_in_lockBlock2954); 
    			    ID21_tree = (CommonTree)adaptor.DupNode(ID21);


    			    adaptor.AddChild(root_1, ID21_tree);
    			    // The list is created only once the first guard is seen, so it is never empty
    			    // when it exists.
    			    if (guardVariables == null) guardVariables = new List<CommonTree>();
    			    guardVariables.Add(ID21);
    			}
    			else
    			{
    			    if (cnt23 >= 1)
    			        break;

    		        EarlyExitException eee = new EarlyExitException(49, input);
    		        throw eee;
    			}
    			cnt23++;
    		}

    		_last = (CommonTree)input.LT(1);
    		PushFollow(Follow._codeBlock_in_lockBlock2958);
    		// The body is walked with the same function type but with the lock block's child
    		// scope, so names declared inside belong to that scope.
    		codeBlock22 = codeBlock(codeBlock_stack.Peek().pfunctionType, lockBlock_stack.Peek().childScope);
    		PopFollow();

    		adaptor.AddChild(root_1, codeBlock22.Tree);
    		_last = (CommonTree)input.LT(1);
    		ENDLOCKGUARD23=(CommonTree)Match(input,ENDLOCKGUARD,Follow._ENDLOCKGUARD_in_lockBlock2961); 
    		// ENDLOCKGUARD is kept as the last child, so the output tree is LOCKGUARD(guard IDs,
    		// body, ENDLOCKGUARD).
    		CommonTree ENDLOCKGUARD23_tree = (CommonTree)adaptor.DupNode(ENDLOCKGUARD23);

    		adaptor.AddChild(root_1, ENDLOCKGUARD23_tree);


    		Match(input, TokenTypes.Up, null); adaptor.AddChild(root_0, root_1);
    	}


    	// The guard checks run only after the whole body has been walked; CheckGuardLock receives
    	// the collected guard list and the function type.
    	CheckGuardLock(guardVariables, codeBlock_stack.Peek().pfunctionType);

    	// ReportUnusedGuards receives the lock block's child scope and the LOCKGUARD token.
    	ReportUnusedGuards(lockBlock_stack.Peek().childScope, LOCKGUARD20.Token);


    	retval.Tree = (CommonTree)adaptor.RulePostProcessing(root_0);
    	// The counter is not advanced when a grammar error skips to the catch block, so after a
    	// failed lock block the next block reads the same child scope.
    	codeBlock_stack.Peek().inextScopeChild++;
    	}
        catch (RecognitionException re) 
        {
            ReportError(re);
            Recover(input, re);
        }
        finally
    	{
        	// Popping in finally keeps lockBlock_stack balanced on both the success path and the
        	// error path.
        	lockBlock_stack.Pop();
        }
        return retval;

    }
	// $ANTLR end "lockBlock"
}
}
