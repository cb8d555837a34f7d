/*
 * Walks the syntax tree for assignment targets and for short-circuit "or" and "and" expressions,
 * turning each matched subtree into a StringTemplate built from the shared TemplateGroup. l_value
 * looks up to five nodes ahead to pick one of three shapes. A parenthesised dot target or a
 * parenthesised array write is handled in l_value itself, and every other target is handed to
 * basic_l_value. basic_l_value picks its shape from a single node and recurses through dotted
 * chains. expression and and_expression recurse on their left operand and call the next lower rule
 * for the right one, naming the result by a mangled temporary so that callers can use it as an
 * operand. All four rules read codeBlock_stack.Peek().currentScope, so a code block scope must
 * already be on that stack when they run. l_value and basic_l_value push their own scope objects
 * on entry and pop them on exit.
 */
using System.Collections.Generic;
using Antlr.Runtime;

using IList 		= System.Collections.IList;
using ArrayList 	= System.Collections.ArrayList;
using Dictionary = System.Collections.Generic.Dictionary<string, object>;
using Antlr3.ST;
using Antlr.Runtime.Tree;

namespace PCompiler {
public partial class PapyrusGen : Antlr.Runtime.Tree.TreeParser {
    /// <summary>
    /// Optional per-rule hooks; if no other part of this partial class implements them, the
    /// language drops the calls in l_value entirely.
    /// </summary>
    partial void EnterRule_l_value();
    partial void LeaveRule_l_value();

    // $ANTLR start "l_value"
    // Papyrus.g:490:1: l_value returns [StringTemplate Template] : ( ^( DOT ^( PAREXPR expression ) ( property_set | struct_set ) ) | ^( ARRAYSET idOrConstant ID ^( PAREXPR expression ) expression ) | basic_l_value );
    [GrammarRule("l_value")]
    private Antlr.Runtime.Tree.TemplateTreeRuleReturnScope<Antlr3.ST.StringTemplate, Antlr.Runtime.Tree.CommonTree> l_value()
    {
        // The enter steps here are paired with the leave steps in the finally block below, in
        // reverse order, so tracing and debugging stay balanced even when a RecognitionException
        // escapes the rule body.
        EnterRule_l_value();
        EnterRule("l_value", 68);
        TraceIn("l_value", 68);
        // Each l_value call gets a fresh scope object, so a nested l_value reached through
        // expression() cannot overwrite the selfName of this call; the matching Pop in the finally
        // block keeps the stack depth unchanged on every exit path.
        l_value_stack.Push(new l_value_scope(this));
        // retval records the first node of this subtree as its Start and is returned even after an
        // error, so its Template can still be null at the end.
        Antlr.Runtime.Tree.TemplateTreeRuleReturnScope<Antlr3.ST.StringTemplate, Antlr.Runtime.Tree.CommonTree> retval =
    	new Antlr.Runtime.Tree.TemplateTreeRuleReturnScope<Antlr3.ST.StringTemplate, Antlr.Runtime.Tree.CommonTree>();
        ((Antlr.Runtime.Tree.TreeRuleReturnScope<Antlr.Runtime.Tree.CommonTree>)retval).Start = (Antlr.Runtime.Tree.CommonTree)input.LT(1);

        // Node and sub-rule results start as null and are only filled by the alternative that
        // runs, which is why every template argument below is read through a null check.
        Antlr.Runtime.Tree.CommonTree ID197 = null;
        Antlr.Runtime.Tree.CommonTree ARRAYSET198 = null;
        PapyrusGen.expression_return expression196 = default(PapyrusGen.expression_return);
        Antlr.Runtime.Tree.TemplateTreeRuleReturnScope<Antlr3.ST.StringTemplate, Antlr.Runtime.Tree.CommonTree> propertyOrStructSet195 = default(Antlr.Runtime.Tree.TemplateTreeRuleReturnScope<Antlr3.ST.StringTemplate, Antlr.Runtime.Tree.CommonTree>);
        PapyrusGen.idOrConstant_return idOrConstant199 = default(PapyrusGen.idOrConstant_return);
        PapyrusGen.expression_return expression200 = default(PapyrusGen.expression_return);
        PapyrusGen.expression_return expression201 = default(PapyrusGen.expression_return);
        Antlr.Runtime.Tree.TemplateTreeRuleReturnScope<Antlr3.ST.StringTemplate, Antlr.Runtime.Tree.CommonTree> basic_l_value202 = default(Antlr.Runtime.Tree.TemplateTreeRuleReturnScope<Antlr3.ST.StringTemplate, Antlr.Runtime.Tree.CommonTree>);

        // The outer try only guarantees DebugExitRule; the inner try handles recognition errors
        // and rule cleanup.
        try { DebugEnterRule(GrammarFileName, "l_value");
        try 
    	{
    	    // Papyrus.g:491:5: ( ^( DOT ^( PAREXPR expression ) ( property_set | struct_set ) ) | ^( ARRAYSET idOrConstant ID ^( PAREXPR expression ) expression ) | basic_l_value )
    	    int alt78 = 3;
    	    // Decision 78 picks alternative 1 (parenthesised dot target), 2 (array write with a
    	    // parenthesised array expression) or 3 (anything basic_l_value accepts); on success
    	    // alt78 is always overwritten, and every other path throws.
    	    try { DebugEnterDecision(78, false);
    	    // The first node alone cannot separate the alternatives for DOT and ARRAYSET, because
    	    // basic_l_value also starts with those node types, so those cases look deeper.
    	    switch (input.LA(1))
    	    {
    	    case DOT:
    	        {
    	        // A DOT target must have children, so the second lookahead has to be the Down
    	        // marker of the tree stream; anything else cannot be parsed by any alternative.
    	        int LA78_1 = input.LA(2);

    	        if ( (LA78_1 == TokenTypes.Down) )
    	        {
    	            int LA78_4 = input.LA(3);

    	            // The first child of DOT decides the case: PAREXPR means the parenthesised
    	            // form of alternative 1, while the listed call, id and struct-get starts
    	            // belong to basic_l_value's DOT alternative.
    	            if ( (LA78_4 == PAREXPR) )
    	            {
    	                alt78 = 1;
    	            }
    	            else if ( ((LA78_4 >= ARRAYADD && LA78_4 <= ARRAYRFINDSTRUCT) || (LA78_4 >= CALL && LA78_4 <= CALLGLOBAL) || LA78_4 == CALLPARENT || LA78_4 == ID || LA78_4 == LENGTH || LA78_4 == PROPGET || LA78_4 == STRUCTGET) )
    	            {
    	                alt78 = 3;
    	            }
    	            else
    	            {
    	                // No alternative fits at lookahead depth 3; NoViableAltException is a
    	                // RecognitionException, so it is caught by the handler at the end of this
    	                // method.
    	                NoViableAltException nvae_d78s4 = new NoViableAltException("", 78, 4, input, 3);
    	                DebugRecognitionException(nvae_d78s4);
    	                throw nvae_d78s4;
    	            }
    	        }
    	        else
    	        {
    	            NoViableAltException nvae_d78s1 = new NoViableAltException("", 78, 1, input, 2);
    	            DebugRecognitionException(nvae_d78s1);
    	            throw nvae_d78s1;
    	        }
    	        }
    	        break;
    	    // An ARRAYSET node needs five nodes of lookahead: ARRAYSET, Down, the source operand,
    	    // the array ID, then the node that tells the two array-write forms apart.
    	    case ARRAYSET:
    	        {
    	        int LA78_2 = input.LA(2);

    	        if ( (LA78_2 == TokenTypes.Down) )
    	        {
    	            // The third node is the first child, the operand parsed by idOrConstant; each
    	            // accepted node type leads to the same check on the fourth and fifth nodes.
    	            switch (input.LA(3))
    	            {
    	            case ID:
    	                {
    	                int LA78_7 = input.LA(4);

    	                // The second child must be an ID in both array-write forms, so any other
    	                // node here is an error.
    	                if ( (LA78_7 == ID) )
    	                {
    	                    int LA78_12 = input.LA(5);

    	                    // Trace for ARRAYSET, Down, ID, ID, PAREXPR: the fifth node is
    	                    // PAREXPR, so alt78 becomes 2 and l_value parses the parenthesised
    	                    // array expression itself; a fifth node such as a call start gives 3
    	                    // and basic_l_value's func_or_id form instead.
    	                    if ( (LA78_12 == PAREXPR) )
    	                    {
    	                        alt78 = 2;
    	                    }
    	                    else if ( ((LA78_12 >= ARRAYADD && LA78_12 <= ARRAYFINDSTRUCT) || (LA78_12 >= ARRAYGETALLMATCHINGSTRUCTS && LA78_12 <= ARRAYRFINDSTRUCT) || (LA78_12 >= CALL && LA78_12 <= CALLGLOBAL) || LA78_12 == CALLPARENT || LA78_12 == ID || LA78_12 == LENGTH || LA78_12 == PROPGET || LA78_12 == STRUCTGET) )
    	                    {
    	                        alt78 = 3;
    	                    }
    	                    else
    	                    {
    	                        NoViableAltException nvae_d78s12 = new NoViableAltException("", 78, 12, input, 5);
    	                        DebugRecognitionException(nvae_d78s12);
    	                        throw nvae_d78s12;
    	                    }
    	                }
    	                else
    	                {
    	                    NoViableAltException nvae_d78s7 = new NoViableAltException("", 78, 7, input, 4);
    	                    DebugRecognitionException(nvae_d78s7);
    	                    throw nvae_d78s7;
    	                }
    	                }
    	                break;
    	            // These further node types are accepted as the first child of ARRAYSET; the
    	            // check that follows repeats the ID case exactly.
    	            case FLOAT:
    	            case INTEGER:
    	                {
    	                int LA78_8 = input.LA(4);

    	                if ( (LA78_8 == ID) )
    	                {
    	                    int LA78_12 = input.LA(5);

    	                    if ( (LA78_12 == PAREXPR) )
    	                    {
    	                        alt78 = 2;
    	                    }
    	                    else if ( ((LA78_12 >= ARRAYADD && LA78_12 <= ARRAYFINDSTRUCT) || (LA78_12 >= ARRAYGETALLMATCHINGSTRUCTS && LA78_12 <= ARRAYRFINDSTRUCT) || (LA78_12 >= CALL && LA78_12 <= CALLGLOBAL) || LA78_12 == CALLPARENT || LA78_12 == ID || LA78_12 == LENGTH || LA78_12 == PROPGET || LA78_12 == STRUCTGET) )
    	                    {
    	                        alt78 = 3;
    	                    }
    	                    else
    	                    {
    	                        NoViableAltException nvae_d78s12 = new NoViableAltException("", 78, 12, input, 5);
    	                        DebugRecognitionException(nvae_d78s12);
    	                        throw nvae_d78s12;
    	                    }
    	                }
    	                else
    	                {
    	                    NoViableAltException nvae_d78s8 = new NoViableAltException("", 78, 8, input, 4);
    	                    DebugRecognitionException(nvae_d78s8);
    	                    throw nvae_d78s8;
    	                }
    	                }
    	                break;
    	            // Same fourth and fifth node check as for the other accepted first-child
    	            // types.
    	            case STRING:
    	                {
    	                int LA78_9 = input.LA(4);

    	                if ( (LA78_9 == ID) )
    	                {
    	                    int LA78_12 = input.LA(5);

    	                    if ( (LA78_12 == PAREXPR) )
    	                    {
    	                        alt78 = 2;
    	                    }
    	                    else if ( ((LA78_12 >= ARRAYADD && LA78_12 <= ARRAYFINDSTRUCT) || (LA78_12 >= ARRAYGETALLMATCHINGSTRUCTS && LA78_12 <= ARRAYRFINDSTRUCT) || (LA78_12 >= CALL && LA78_12 <= CALLGLOBAL) || LA78_12 == CALLPARENT || LA78_12 == ID || LA78_12 == LENGTH || LA78_12 == PROPGET || LA78_12 == STRUCTGET) )
    	                    {
    	                        alt78 = 3;
    	                    }
    	                    else
    	                    {
    	                        NoViableAltException nvae_d78s12 = new NoViableAltException("", 78, 12, input, 5);
    	                        DebugRecognitionException(nvae_d78s12);
    	                        throw nvae_d78s12;
    	                    }
    	                }
    	                else
    	                {
    	                    NoViableAltException nvae_d78s9 = new NoViableAltException("", 78, 9, input, 4);
    	                    DebugRecognitionException(nvae_d78s9);
    	                    throw nvae_d78s9;
    	                }
    	                }
    	                break;
    	            // Same fourth and fifth node check as for the other accepted first-child
    	            // types.
    	            case BOOL:
    	                {
    	                int LA78_10 = input.LA(4);

    	                if ( (LA78_10 == ID) )
    	                {
    	                    int LA78_12 = input.LA(5);

    	                    if ( (LA78_12 == PAREXPR) )
    	                    {
    	                        alt78 = 2;
    	                    }
    	                    else if ( ((LA78_12 >= ARRAYADD && LA78_12 <= ARRAYFINDSTRUCT) || (LA78_12 >= ARRAYGETALLMATCHINGSTRUCTS && LA78_12 <= ARRAYRFINDSTRUCT) || (LA78_12 >= CALL && LA78_12 <= CALLGLOBAL) || LA78_12 == CALLPARENT || LA78_12 == ID || LA78_12 == LENGTH || LA78_12 == PROPGET || LA78_12 == STRUCTGET) )
    	                    {
    	                        alt78 = 3;
    	                    }
    	                    else
    	                    {
    	                        NoViableAltException nvae_d78s12 = new NoViableAltException("", 78, 12, input, 5);
    	                        DebugRecognitionException(nvae_d78s12);
    	                        throw nvae_d78s12;
    	                    }
    	                }
    	                else
    	                {
    	                    NoViableAltException nvae_d78s10 = new NoViableAltException("", 78, 10, input, 4);
    	                    DebugRecognitionException(nvae_d78s10);
    	                    throw nvae_d78s10;
    	                }
    	                }
    	                break;
    	            // Same fourth and fifth node check as for the other accepted first-child
    	            // types.
    	            case NONE:
    	                {
    	                int LA78_11 = input.LA(4);

    	                if ( (LA78_11 == ID) )
    	                {
    	                    int LA78_12 = input.LA(5);

    	                    if ( (LA78_12 == PAREXPR) )
    	                    {
    	                        alt78 = 2;
    	                    }
    	                    else if ( ((LA78_12 >= ARRAYADD && LA78_12 <= ARRAYFINDSTRUCT) || (LA78_12 >= ARRAYGETALLMATCHINGSTRUCTS && LA78_12 <= ARRAYRFINDSTRUCT) || (LA78_12 >= CALL && LA78_12 <= CALLGLOBAL) || LA78_12 == CALLPARENT || LA78_12 == ID || LA78_12 == LENGTH || LA78_12 == PROPGET || LA78_12 == STRUCTGET) )
    	                    {
    	                        alt78 = 3;
    	                    }
    	                    else
    	                    {
    	                        NoViableAltException nvae_d78s12 = new NoViableAltException("", 78, 12, input, 5);
    	                        DebugRecognitionException(nvae_d78s12);
    	                        throw nvae_d78s12;
    	                    }
    	                }
    	                else
    	                {
    	                    NoViableAltException nvae_d78s11 = new NoViableAltException("", 78, 11, input, 4);
    	                    DebugRecognitionException(nvae_d78s11);
    	                    throw nvae_d78s11;
    	                }
    	                }
    	                break;
    	            // The first child of ARRAYSET is none of the types idOrConstant is expected to
    	            // start with here, so parsing stops at depth 3.
    	            default:
    	                {
    	                    NoViableAltException nvae_d78s5 = new NoViableAltException("", 78, 5, input, 3);
    	                    DebugRecognitionException(nvae_d78s5);
    	                    throw nvae_d78s5;
    	                }
    	            }
    	        }
    	        else
    	        {
    	            NoViableAltException nvae_d78s2 = new NoViableAltException("", 78, 2, input, 2);
    	            DebugRecognitionException(nvae_d78s2);
    	            throw nvae_d78s2;
    	        }
    	        }
    	        break;
    	    // These node types are the ones basic_l_value sends to function_call; together with
    	    // ID, PROPSET and STRUCTSET they can only start basic_l_value, so one node of
    	    // lookahead is enough.
    	    case ARRAYADD:
    	    case ARRAYCLEAR:
    	    case ARRAYFIND:
    	    case ARRAYFINDSTRUCT:
    	    case ARRAYGETALLMATCHINGSTRUCTS:
    	    case ARRAYINSERT:
    	    case ARRAYREMOVE:
    	    case ARRAYREMOVELAST:
    	    case ARRAYRFIND:
    	    case ARRAYRFINDSTRUCT:
    	    case CALL:
    	    case CALLGLOBAL:
    	    case CALLPARENT:
    	    case ID:
    	    case PROPSET:
    	    case STRUCTSET:
    	        {
    	        alt78 = 3;
    	        }
    	        break;
    	    default:
    	        {
    	            // A first node outside every listed type matches none of the three forms.
    	            NoViableAltException nvae_d78s0 = new NoViableAltException("", 78, 0, input, 1);
    	            DebugRecognitionException(nvae_d78s0);
    	            throw nvae_d78s0;
    	        }
    	    }
    	    } finally { DebugExitDecision(78); }

    	    // Each case below must consume exactly the subtree that the lookahead above predicted,
    	    // or the Match calls will throw.
    	    switch (alt78) 
    	    {
    	        case 1 :
    	            DebugEnterAlt(1);
    	            // Papyrus.g:491:9: ^( DOT ^( PAREXPR expression ) ( property_set | struct_set ) )
    	            {
    	            // The expected shape is DOT(PAREXPR(expression) setter); the Down and Up
    	            // markers step into and out of each node's child list in the flat tree stream.
    	            Match(input,DOT,Follow._DOT_in_l_value1880); 
    	            Match(input, TokenTypes.Down, null); 
    	            Match(input, PAREXPR, Follow._PAREXPR_in_l_value1883); 
    	            Match(input, TokenTypes.Down, null); 
    	            PushFollow(Follow._expression_in_l_value1887);
    	            expression196 = expression();
    	            PopFollow();

    	            // This Up closes PAREXPR; the Up at the end of this block closes DOT.
    	            Match(input, TokenTypes.Up, null);
    	            // Papyrus.g:490:50: ( property_set | struct_set )
    	            int alt71 = 2;
    	            try { DebugEnterSubRule(71);
    	            try { DebugEnterDecision(71, false);
    	            int LA71_0 = input.LA(1);

    	            if ( (LA71_0 == PROPSET) )
    	            {
    	                alt71 = 1;
    	            }
    	            else if ( (LA71_0 == STRUCTSET) )
    	            {
    	                alt71 = 2;
    	            }
    	            else 
    	            {
    	                // After the parenthesised expression, only a property or struct write is
    	                // allowed as the second child of DOT.
    	                NoViableAltException nvae_d71s0 =
    	                    new NoViableAltException("", 71, 0, input, 1);

    	                DebugRecognitionException(nvae_d71s0);
    	                throw nvae_d71s0;
    	            }
    	            } finally { DebugExitDecision(71); }

    	            switch (alt71) 
    	            {
    	                case 1 :
    	                    DebugEnterAlt(1);
    	                    // Papyrus.g:490:50: property_set
    	                    {
    	                    	PushFollow(Follow._property_set_in_l_value1893);
    	                    	propertyOrStructSet195 = property_set();
    	                    	PopFollow();

    	                    }
    	                    break;
    	                case 2 :
    	                    DebugEnterAlt(2);
    	                    // Papyrus.g:491:50: struct_set
    	                    {
    	                    	PushFollow(Follow._struct_set_in_l_value1899);
    	                    	propertyOrStructSet195 = struct_set();
    	                    	PopFollow();

    	                    }
    	                    break;

    	            }
    	            } finally { DebugExitSubRule(71); }

    	            Match(input, TokenTypes.Up, null); 

    	            // The "dot" template receives the code for the parenthesised object expression
    	            // as aTemplate and the setter's code as bTemplate; a null sub-result is passed
    	            // to the template as null.
    	            retval.Template = TemplateGroup.GetInstanceOf("dot",
    	                new System.Collections.Generic.Dictionary<string, object>()
    	                	{{ "aTemplate", ((expression196 != null) ? expression196.Template : null) }, { "bTemplate", ((propertyOrStructSet195 != null) ? propertyOrStructSet195.Template : null) }});

    	            }
    	            break;
    	        case 2 :
    	            DebugEnterAlt(2);
    	            // Papyrus.g:498:5: ^( ARRAYSET idOrConstant ID ^( PAREXPR expression ) expression )
    	            {
    	            // The ARRAYSET node is kept because its Line becomes lineNo for the template.
    	            ARRAYSET198=(Antlr.Runtime.Tree.CommonTree)Match(input,ARRAYSET,Follow._ARRAYSET_in_l_value1925); 
    	            Match(input, TokenTypes.Down, null); 
    	            PushFollow(Follow._idOrConstant_in_l_value1929);
    	            idOrConstant199 = idOrConstant();
    	            PopFollow();

    	            // This ID names the array variable; it is mangled at the line that sets
    	            // selfName, once the whole subtree has been matched.
    	            ID197=(Antlr.Runtime.Tree.CommonTree)Match(input,ID,Follow._ID_in_l_value1933); 
    	            // The PAREXPR child wraps the expression that produces the array; the
    	            // expression after it is the index.
    	            Match(input, PAREXPR, Follow._PAREXPR_in_l_value1936); 
    	            Match(input, TokenTypes.Down, null); 
    	            PushFollow(Follow._expression_in_l_value1940);
    	            expression200 = expression();
    	            PopFollow();

    	            Match(input, TokenTypes.Up, null);
    	            PushFollow(Follow._expression_in_l_value1945);
    	            expression201 = expression();
    	            PopFollow();

    	            Match(input, TokenTypes.Up, null);
    	            // The mangled name is stored in this call's l_value scope before the template
    	            // is built, and the template reads it back from there; this needs a code block
    	            // scope on codeBlock_stack.
    	            l_value_stack.Peek().selfName = codeBlock_stack.Peek().currentScope.GetMangledVariableName(((ID197 != null) ? ID197.Text : null));

    	            // The arraySet template gets the source operand's value name, the mangled
    	            // array name, the index expression's value name, the code that computes the
    	            // array and the index, and the ARRAYSET line, or 0 when the node is null.
    	            retval.Template = TemplateGroup.GetInstanceOf("arraySet",
    	                new System.Collections.Generic.Dictionary<string, object>()
    	                	{{ "sourceName", ((idOrConstant199 != null) ? idOrConstant199.RetValue : null) }, { "selfName", l_value_stack.Peek().selfName }, { "index", ((expression201 != null) ? expression201.RetValue : null) }, { "arrayExpressions", ((expression200 != null) ? expression200.Template : null) }, { "indexExpressions", ((expression201 != null) ? expression201.Template : null) }, { "lineNo", ((ARRAYSET198 != null) ? ARRAYSET198.Line : 0) }});

    	            }
    	            break;
    	        case 3 :
    	            DebugEnterAlt(3);
    	            // Papyrus.g:506:5: basic_l_value
    	            {
    	            	PushFollow(Follow._basic_l_value_in_l_value1994);
    	            	basic_l_value202 = basic_l_value();
    	            	PopFollow();


    	            	// The basic_l_value result is passed through unchanged.
    	            	retval.Template =  ((basic_l_value202 != null) ? basic_l_value202.Template : null);

    	            }
    	            break;

    	    }

    	}
    	catch (RecognitionException recognitionException)
    	{

    	    // ReportError records the problem and Recover resynchronizes the input, so parsing can
    	    // go on; the caller then gets retval with whatever Template was set before the error,
    	    // often null.
    	    ReportError(recognitionException);
    	    Recover(input,recognitionException);
    	}
    	finally
    	{
    	    TraceOut("l_value", 68);
    	    LeaveRule("l_value", 68);
    	    LeaveRule_l_value();
    	    // Popping in the finally block keeps l_value_stack balanced after both a normal return
    	    // and a recovered error.
    	    l_value_stack.Pop();

    	}
        } finally { DebugExitRule(GrammarFileName, "l_value"); }
        return retval;
    }
    // $ANTLR end "l_value"

    partial void EnterRule_basic_l_value();
    /// <summary>
    /// Optional hook, matched with EnterRule_basic_l_value and called from the finally block of
    /// basic_l_value.
    /// </summary>
    partial void LeaveRule_basic_l_value();

    // $ANTLR start "basic_l_value"
    // Papyrus.g:506:1: basic_l_value returns [StringTemplate Template] : ( ^( DOT array_func_or_id basic_l_value ) | function_call | property_set | struct_set | ^( ARRAYSET idOrConstant ID func_or_id expression ) | ID );
    [GrammarRule("basic_l_value")]
    private Antlr.Runtime.Tree.TemplateTreeRuleReturnScope<Antlr3.ST.StringTemplate, Antlr.Runtime.Tree.CommonTree> basic_l_value()
    {
        // Enter steps here are undone in reverse order in the finally block, like in l_value.
        EnterRule_basic_l_value();
        EnterRule("basic_l_value", 69);
        TraceIn("basic_l_value", 69);
        // A fresh scope object per call gives each nested basic_l_value, including the recursive
        // DOT case, its own selfName slot.
        basic_l_value_stack.Push(new basic_l_value_scope(this));
        Antlr.Runtime.Tree.TemplateTreeRuleReturnScope<Antlr3.ST.StringTemplate, Antlr.Runtime.Tree.CommonTree> retval =
    	new Antlr.Runtime.Tree.TemplateTreeRuleReturnScope<Antlr3.ST.StringTemplate, Antlr.Runtime.Tree.CommonTree>();
        ((Antlr.Runtime.Tree.TreeRuleReturnScope<Antlr.Runtime.Tree.CommonTree>)retval).Start = (Antlr.Runtime.Tree.CommonTree)input.LT(1);

        // Locals stay null unless their alternative runs, and the template arguments below check
        // each one for null.
        Antlr.Runtime.Tree.CommonTree ID203 = null;
        Antlr.Runtime.Tree.CommonTree ARRAYSET204 = null;
        Antlr.Runtime.Tree.CommonTree ID206 = null;
        PapyrusGen.array_func_or_id_return array_func_or_id202 = default(PapyrusGen.array_func_or_id_return);
        Antlr.Runtime.Tree.TemplateTreeRuleReturnScope<Antlr3.ST.StringTemplate, Antlr.Runtime.Tree.CommonTree> basic_l_value74 = default(Antlr.Runtime.Tree.TemplateTreeRuleReturnScope<Antlr3.ST.StringTemplate, Antlr.Runtime.Tree.CommonTree>);
        PapyrusGen.function_call_return function_call205 = default(PapyrusGen.function_call_return);
        Antlr.Runtime.Tree.TemplateTreeRuleReturnScope<Antlr3.ST.StringTemplate, Antlr.Runtime.Tree.CommonTree> property_set207 = default(Antlr.Runtime.Tree.TemplateTreeRuleReturnScope<Antlr3.ST.StringTemplate, Antlr.Runtime.Tree.CommonTree>);
        Antlr.Runtime.Tree.TemplateTreeRuleReturnScope<Antlr3.ST.StringTemplate, Antlr.Runtime.Tree.CommonTree> struct_set208 = default(Antlr.Runtime.Tree.TemplateTreeRuleReturnScope<Antlr3.ST.StringTemplate, Antlr.Runtime.Tree.CommonTree>);
        PapyrusGen.idOrConstant_return idOrConstant205 = default(PapyrusGen.idOrConstant_return);
        PapyrusGen.func_or_id_return func_or_id206 = default(PapyrusGen.func_or_id_return);
        PapyrusGen.expression_return expression207 = default(PapyrusGen.expression_return);

        try { DebugEnterRule(GrammarFileName, "basic_l_value");
        try 
    	{
    	    // Papyrus.g:507:5: ( ^( DOT array_func_or_id basic_l_value ) | function_call | property_set | struct_set | ^( ARRAYSET idOrConstant ID func_or_id expression ) | ID )
    	    int alt79 = 6;
    	    // Decision 79 chooses by the first node alone, since each of the six alternatives
    	    // starts with a distinct node type or set of types.
    	    try { DebugEnterDecision(79, false);
    	    switch (input.LA(1))
    	    {
    	    case DOT:
    	        {
    	        // DOT is taken without looking further; l_value has already sent the parenthesised
    	        // DOT form to its own alternative 1 before calling here.
    	        alt79 = 1;
    	        }
    	        break;
    	    case ARRAYADD:
    	    case ARRAYCLEAR:
    	    case ARRAYFIND:
    	    case ARRAYFINDSTRUCT:
    	    case ARRAYGETALLMATCHINGSTRUCTS:
    	    case ARRAYINSERT:
    	    case ARRAYREMOVE:
    	    case ARRAYREMOVELAST:
    	    case ARRAYRFIND:
    	    case ARRAYRFINDSTRUCT:
    	    case CALL:
    	    case CALLGLOBAL:
    	    case CALLPARENT:
    	        {
    	        // Each of these node types starts a function call used as the target.
    	        alt79 = 2;
    	        }
    	        break;
    	    case PROPSET:
    	        {
    	        alt79 = 3;
    	        }
    	        break;
    	    case STRUCTSET:
    	        {
    	        alt79 = 4;
    	        }
    	        break;
    	    case ARRAYSET:
    	        {
    	        alt79 = 5;
    	        }
    	        break;
    	    case ID:
    	        {
    	        alt79 = 6;
    	        }
    	        break;
    	    default:
    	        {
    	            // A first node outside the listed types cannot start any basic target.
    	            NoViableAltException nvae_d79s0 = new NoViableAltException("", 79, 0, input, 1);
    	            DebugRecognitionException(nvae_d79s0);
    	            throw nvae_d79s0;
    	        }
    	    }
    	    } finally { DebugExitDecision(79); }

    	    // The matched alternative consumes its whole subtree and sets retval.Template from the
    	    // sub-rule result.
    	    switch (alt79) 
    	    {
    	        case 1 :
    	            DebugEnterAlt(1);
    	            // Papyrus.g:507:9: ^( DOT array_func_or_id basic_l_value )
    	            {
    	            // The shape DOT(array_func_or_id basic_l_value) nests to the right, so a chain
    	            // of three parts arrives as DOT(a, DOT(b, c)) and yields dot(a, dot(b, c))
    	            // through the recursive call.
    	            Match(input,DOT,Follow._DOT_in_basic_l_value2017); 
    	            Match(input, TokenTypes.Down, null); 
    	            PushFollow(Follow._array_func_or_id_in_basic_l_value2021);
    	            array_func_or_id202 = array_func_or_id();
    	            PopFollow();

    	            PushFollow(Follow._basic_l_value_in_basic_l_value2025);
    	            // The recursion ends when the inner target is not another DOT, for example a
    	            // property_set or a plain ID.
    	            basic_l_value74 = basic_l_value();
    	            PopFollow();


    	            Match(input, TokenTypes.Up, null);
    	            // aTemplate holds the code for the object part and bTemplate holds the code
    	            // for the rest of the chain; a null sub-result becomes a null argument.
    	            retval.Template = TemplateGroup.GetInstanceOf("dot",
    	                new System.Collections.Generic.Dictionary<string, object>()
    	                	{{ "aTemplate", ((array_func_or_id202 != null) ? array_func_or_id202.Template : null) }, { "bTemplate", ((basic_l_value74 != null) ? basic_l_value74.Template : null) }});

    	            }
    	            break;
    	        case 2 :
    	            DebugEnterAlt(2);
    	            // Papyrus.g:512:5: function_call
    	            {
    	            	PushFollow(Follow._function_call_in_basic_l_value2049);
    	            	function_call205 = function_call();
    	            	PopFollow();


    	            	// The call's template is the target's template unchanged.
    	            	retval.Template =  ((function_call205 != null) ? function_call205.Template : null);

    	            }
    	            break;
    	        case 3 :
    	            DebugEnterAlt(3);
    	            // Papyrus.g:514:5: property_set
    	            {
    	            	PushFollow(Follow._property_set_in_basic_l_value2060);
    	            	property_set207 = property_set();
    	            	PopFollow();


    	            	// A property write is passed through as this target's template.
    	            	retval.Template =  ((property_set207 != null) ? property_set207.Template : null);

    	            }
    	            break;
    	        case 4 :
    	            DebugEnterAlt(4);
    	            // Papyrus.g:516:5: struct_set
    	            {
    	            	PushFollow(Follow._struct_set_in_basic_l_value2071);
    	            	struct_set208 = struct_set();
    	            	PopFollow();


    	            	// A struct write is passed through as this target's template.
    	            	retval.Template =  ((struct_set208 != null) ? struct_set208.Template : null);

    	            }
    	            break;
    	        case 5 :
    	            DebugEnterAlt(5);
    	            // Papyrus.g:517:5: ^( ARRAYSET idOrConstant ID func_or_id expression )
    	            {
    	            // The shape is ARRAYSET(idOrConstant ID func_or_id expression); unlike
    	            // l_value's array form, the array operand comes from func_or_id, with no
    	            // PAREXPR around it.
    	            ARRAYSET204=(Antlr.Runtime.Tree.CommonTree)Match(input,ARRAYSET,Follow._ARRAYSET_in_basic_l_value2083); 
    	            Match(input, TokenTypes.Down, null); 
    	            PushFollow(Follow._idOrConstant_in_basic_l_value2087);
    	            idOrConstant205 = idOrConstant();
    	            PopFollow();

    	            // This ID names the array variable and is mangled at the line that sets
    	            // selfName.
    	            ID203=(Antlr.Runtime.Tree.CommonTree)Match(input,ID,Follow._ID_in_basic_l_value2091); 
    	            PushFollow(Follow._func_or_id_in_basic_l_value2093);
    	            func_or_id206 = func_or_id();
    	            PopFollow();

    	            PushFollow(Follow._expression_in_basic_l_value2095);
    	            expression207 = expression();
    	            PopFollow();

    	            Match(input, TokenTypes.Up, null);

    	            		// The mangled name goes into this call's scope, so a nested
    	            		// basic_l_value with its own scope cannot change it; this needs a code
    	            		// block scope on codeBlock_stack.
    	            		basic_l_value_stack.Peek().selfName = codeBlock_stack.Peek().currentScope.GetMangledVariableName(((ID203 != null) ? ID203.Text : null));
    	            	// Same arraySet template arguments as in l_value, except that
    	            	// arrayExpressions is the func_or_id template; lineNo falls back to 0 when
    	            	// the ARRAYSET node is null.
    	            	retval.Template = TemplateGroup.GetInstanceOf("arraySet",
    	            	    new System.Collections.Generic.Dictionary<string, object>()
    	            	    	{{ "sourceName", ((idOrConstant205 != null) ? idOrConstant205.RetValue : null) }, { "selfName", basic_l_value_stack.Peek().selfName }, { "index", ((expression207 != null) ? expression207.RetValue : null) }, { "arrayExpressions", ((func_or_id206 != null) ? func_or_id206.Template : null) }, { "indexExpressions", ((expression207 != null) ? expression207.Template : null) }, { "lineNo", ((ARRAYSET204 != null) ? ARRAYSET204.Line : 0) }});

    	            }
    	            break;
    	        case 6 :
    	            DebugEnterAlt(6);
    	            // Papyrus.g:529:5: ID
    	            {
    	            	ID206=(Antlr.Runtime.Tree.CommonTree)Match(input,ID,Follow._ID_in_basic_l_value2144); 

    	            }
    	            break;

    	    }

    	}
    	catch (RecognitionException recognitionException)
    	{

    	    // After reporting and recovery, retval is returned with its Template possibly still
    	    // null.
    	    ReportError(recognitionException);
    	    Recover(input,recognitionException);
    	}
    	finally
    	{
    	    TraceOut("basic_l_value", 69);
    	    LeaveRule("basic_l_value", 69);
    	    LeaveRule_basic_l_value();
    	    // The pop in the finally block balances the push at entry on every exit path.
    	    basic_l_value_stack.Pop();

    	}
        } finally { DebugExitRule(GrammarFileName, "basic_l_value"); }
        return retval;
    }
    // $ANTLR end "basic_l_value"

    partial void EnterRule_expression();
    /// <summary>
    /// Optional hook, matched with EnterRule_expression and called from this rule's finally block.
    /// </summary>
    partial void LeaveRule_expression();

    // $ANTLR start "expression"
    // Papyrus.g:538:1: expression returns [string RetValue, StringTemplate Template] : ( ^(op= OR target1= ID expression and_expression ) | and_expression );
    [GrammarRule("expression")]
    private PapyrusGen.expression_return expression()
    {
        // Unlike the two target rules, expression pushes no scope of its own, so its finally block
        // has no stack to pop.
        EnterRule_expression();
        EnterRule("expression", 70);
        TraceIn("expression", 70);
        // The return object carries RetValue, the name the caller uses as this expression's
        // result, and Template, the code that computes it.
        PapyrusGen.expression_return retval = new PapyrusGen.expression_return(this);
        ((Antlr.Runtime.Tree.TreeRuleReturnScope<Antlr.Runtime.Tree.CommonTree>)retval).Start = (Antlr.Runtime.Tree.CommonTree)input.LT(1);

        // op keeps the OR node for its line number, and target1 keeps the ID child that names the
        // result temporary.
        Antlr.Runtime.Tree.CommonTree op = null;
        Antlr.Runtime.Tree.CommonTree target1 = null;
        PapyrusGen.expression_return expression208 = default(PapyrusGen.expression_return);
        PapyrusGen.and_expression_return and_expression209 = default(PapyrusGen.and_expression_return);
        PapyrusGen.and_expression_return and_expression210 = default(PapyrusGen.and_expression_return);

        try { DebugEnterRule(GrammarFileName, "expression"); 
        try 
    	{
    	    // Papyrus.g:539:5: ( ^(op= OR target1= ID expression and_expression ) | and_expression )
    	    int alt80 = 2;
    	    try { DebugEnterDecision(80, false);
    	    // One node of lookahead is enough: OR starts alternative 1, and every other listed
    	    // type starts an and_expression.
    	    int LA80_0 = input.LA(1);

    	    if ( (LA80_0 == OR) )
    	    {
    	        alt80 = 1;
    	    }
    	    else if ( ((LA80_0 >= AND && LA80_0 <= ARRAYRFINDSTRUCT) || LA80_0 == AS || (LA80_0 >= BOOL && LA80_0 <= CALLGLOBAL) || LA80_0 == CALLPARENT || LA80_0 == DOT || LA80_0 == EQ || (LA80_0 >= FADD && LA80_0 <= FSUBTRACT) || (LA80_0 >= GT && LA80_0 <= GTE) || (LA80_0 >= IADD && LA80_0 <= IDIVIDE) || (LA80_0 >= IMULTIPLY && LA80_0 <= INTEGER) || (LA80_0 >= IS && LA80_0 <= ISUBTRACT) || LA80_0 == LENGTH || (LA80_0 >= LT && LA80_0 <= LTE) || LA80_0 == MOD || LA80_0 == NE || (LA80_0 >= NEWARRAY && LA80_0 <= NEWSTRUCT) || (LA80_0 >= NONE && LA80_0 <= NOT) || LA80_0 == PAREXPR || LA80_0 == PROPGET || (LA80_0 >= STRCAT && LA80_0 <= STRING) || LA80_0 == STRUCTGET) )
    	    {
    	        alt80 = 2;
    	    }
    	    else
    	    {
    	        // The node can start neither an "or" nor an "and" expression.
    	        NoViableAltException nvae_d80s0 = new NoViableAltException("", 80, 0, input, 1);
    	        DebugRecognitionException(nvae_d80s0);
    	        throw nvae_d80s0;
    	    }
    	    } finally { DebugExitDecision(80); }

    	    switch (alt80) 
    	    {
    	        case 1 :
    	            DebugEnterAlt(1);
    	            // Papyrus.g:539:9: ^(op= OR target1= ID expression and_expression )
    	            {
    	            // The shape is OR(ID expression and_expression): the left operand recurses
    	            // into expression, so a chain such as x or y or z arrives as OR(t2, OR(t1, x,
    	            // y), z), and the right operand is one level lower.
    	            op=(Antlr.Runtime.Tree.CommonTree)Match(input,OR,Follow._OR_in_expression2162); 
    	            Match(input, TokenTypes.Down, null); 
    	            target1=(Antlr.Runtime.Tree.CommonTree)Match(input,ID,Follow._ID_in_expression2164); 
    	            PushFollow(Follow._expression_in_expression2168);
    	            // For the chain example, this recursive call builds the inner OR first and
    	            // returns t1's mangled name as its RetValue, which becomes arg1 of the outer
    	            // node.
    	            expression208 = expression();
    	            PopFollow();

    	            PushFollow(Follow._and_expression_in_expression2172);
    	            and_expression209 = and_expression();
    	            PopFollow();


    	            // This Up closes the OR node after all three children have been read.
    	            Match(input, TokenTypes.Up, null);
    	            // The result name is the mangled temporary from the ID child, so a parent
    	            // operator or assignment refers to that temporary and not to the operand
    	            // values.
    	            retval.RetValue = codeBlock_stack.Peek().currentScope.GetMangledVariableName(((target1 != null) ? target1.Text : null));

    	            // The orExpression template gets the target name, both operand value names,
    	            // the code that computes each operand, a label from GenerateLabel and the OR
    	            // line, or 0; GenerateLabel is called once for each OR node, while its
    	            // template is being built.
    	            retval.Template = TemplateGroup.GetInstanceOf("orExpression",
    	                new System.Collections.Generic.Dictionary<string, object>()
    	                	{{ "target", retval.RetValue }, { "arg1", ((expression208 != null) ? expression208.RetValue : null) }, { "arg2", ((and_expression209 != null) ? and_expression209.RetValue : null) }, { "extraExpressions1", ((expression208 != null) ? expression208.Template : null) }, { "extraExpressions2", ((and_expression209 != null) ? and_expression209.Template : null) }, { "endLabel", GenerateLabel() }, { "lineNo", ((op != null) ? op.Line : 0) }});

    	            }
    	            break;
    	        case 2 :
    	            DebugEnterAlt(2);
    	            // Papyrus.g:556:11: and_expression
    	            {
    	            // Without an OR node, both RetValue and Template come straight from
    	            // and_expression, so no temporary or label is added.
    	            PushFollow(Follow._and_expression_in_expression2226);
    	            and_expression210 = and_expression();
    	            PopFollow();

    	            // Both values fall back to null if the sub-rule result is null.
    	            retval.RetValue = (and_expression210 != null) ? and_expression210.RetValue : null;
    	            retval.Template = (and_expression210 != null) ? and_expression210.Template : null;
    	            }
    	            break;

    	    }
        }
        	catch (RecognitionException recognitionException)
        	{
        	    // On an error, RetValue and Template stay as set before the failure, possibly
        	    // null, and the caller still receives retval.
        	    ReportError(recognitionException);
        	    Recover(input,recognitionException);
        	}
        finally 
    	{
            // These leave steps mirror the enter steps at the top of the method.
            TraceOut("expression", 70);
            LeaveRule("expression", 70);
            LeaveRule_expression();
        }
        } finally { DebugExitRule(GrammarFileName, "expression"); }
        return retval;
    }
    // $ANTLR end "expression"

    partial void EnterRule_and_expression();
    /// <summary>
    /// Optional hook, matched with EnterRule_and_expression and called from this rule's finally
    /// block.
    /// </summary>
    partial void LeaveRule_and_expression();

    // $ANTLR start "and_expression"
    // Papyrus.g:560:1: and_expression returns [string RetValue, StringTemplate Template] : ( ^(op= AND target2= ID and_expression bool_expression ) | bool_expression );
    [GrammarRule("and_expression")]
    private PapyrusGen.and_expression_return and_expression()
    {
        // Same pattern as expression one level down: AND nodes recurse on the left, and the right
        // operand comes from bool_expression.
        EnterRule_and_expression();
        EnterRule("and_expression", 71);
        TraceIn("and_expression", 71);
        // RetValue names the value holding this expression's result, and Template is the code that
        // produces it.
        PapyrusGen.and_expression_return retval = new PapyrusGen.and_expression_return(this);
        ((Antlr.Runtime.Tree.TreeRuleReturnScope<Antlr.Runtime.Tree.CommonTree>)retval).Start = (Antlr.Runtime.Tree.CommonTree)input.LT(1);

        // op keeps the AND node for its line number, and target2 keeps the ID child that names the
        // result temporary.
        Antlr.Runtime.Tree.CommonTree op = null;
        Antlr.Runtime.Tree.CommonTree target2 = null;
        PapyrusGen.and_expression_return and_expression211 = default(PapyrusGen.and_expression_return);
        PapyrusGen.bool_expression_return bool_expression212 = default(PapyrusGen.bool_expression_return);
        PapyrusGen.bool_expression_return bool_expression213 = default(PapyrusGen.bool_expression_return);

        try { DebugEnterRule(GrammarFileName, "and_expression"); 
        try 
    	{
    	    // Papyrus.g:561:5: ( ^(op= AND target2= ID and_expression bool_expression ) | bool_expression )
    	    int alt81 = 2;
    	    try { DebugEnterDecision(81, false);
    	    // AND starts alternative 1, and the listed types start a bool_expression.
    	    int LA81_0 = input.LA(1);

    	    if ( (LA81_0 == AND) )
    	    {
    	        alt81 = 1;
    	    }
    	    else if ( ((LA81_0 >= ARRAYADD && LA81_0 <= ARRAYRFINDSTRUCT) || LA81_0 == AS || (LA81_0 >= BOOL && LA81_0 <= CALLGLOBAL) || LA81_0 == CALLPARENT || LA81_0 == DOT || LA81_0 == EQ || (LA81_0 >= FADD && LA81_0 <= FSUBTRACT) || (LA81_0 >= GT && LA81_0 <= GTE) || (LA81_0 >= IADD && LA81_0 <= IDIVIDE) || (LA81_0 >= IMULTIPLY && LA81_0 <= INTEGER) || (LA81_0 >= IS && LA81_0 <= ISUBTRACT) || LA81_0 == LENGTH || (LA81_0 >= LT && LA81_0 <= LTE) || LA81_0 == MOD || LA81_0 == NE || (LA81_0 >= NEWARRAY && LA81_0 <= NEWSTRUCT) || (LA81_0 >= NONE && LA81_0 <= NOT) || LA81_0 == PAREXPR || LA81_0 == PROPGET || (LA81_0 >= STRCAT && LA81_0 <= STRING) || LA81_0 == STRUCTGET) )
    	    {
    	        alt81 = 2;
    	    }
    	    else
    	    {
    	        // The node can start neither an AND node nor a bool_expression.
    	        NoViableAltException nvae_d81s0 = new NoViableAltException("", 81, 0, input, 1);
    	        DebugRecognitionException(nvae_d81s0);
    	        throw nvae_d81s0;
    	    }
    	    } finally { DebugExitDecision(81); }

    	    switch (alt81) 
    	    {
    	        case 1 :
    	            DebugEnterAlt(1);
    	            // Papyrus.g:562:5: ^(op= AND target2= ID and_expression bool_expression )
    	            {
    	            // The shape is AND(ID and_expression bool_expression), so a chain such as x
    	            // and y and z arrives as AND(t2, AND(t1, x, y), z), and the inner node's
    	            // temporary t1 becomes arg1 of the outer one.
    	            op=(Antlr.Runtime.Tree.CommonTree)Match(input,AND,Follow._AND_in_and_expression2248); 
    	            Match(input, TokenTypes.Down, null); 
    	            target2=(Antlr.Runtime.Tree.CommonTree)Match(input,ID,Follow._ID_in_and_expression2250); 
    	            PushFollow(Follow._and_expression_in_and_expression2254);
    	            // The recursive call handles nested AND nodes on the left side; it ends once
    	            // the left child is a plain bool_expression.
    	            and_expression211 = and_expression();
    	            PopFollow();

    	            PushFollow(Follow._bool_expression_in_and_expression2258);
    	            bool_expression212 = bool_expression();
    	            PopFollow();


    	            // This Up closes the AND node after its three children.
    	            Match(input, TokenTypes.Up, null);
    	            // The AND node's result lives in the mangled temporary named by its ID child,
    	            // which the caller uses as the operand value.
    	            retval.RetValue = codeBlock_stack.Peek().currentScope.GetMangledVariableName(((target2 != null) ? target2.Text : null));

    	            // The andExpression template takes the same argument names as orExpression,
    	            // with its own GenerateLabel call for each AND node and the AND line as
    	            // lineNo, or 0 if the node is null.
    	            retval.Template = TemplateGroup.GetInstanceOf("andExpression",
    	                new System.Collections.Generic.Dictionary<string, object>()
    	                	{{ "target", retval.RetValue }, { "arg1", ((and_expression211 != null) ? and_expression211.RetValue : null) }, { "arg2", ((bool_expression212 != null) ? bool_expression212.RetValue : null) }, { "extraExpressions1", ((and_expression211 != null) ? and_expression211.Template : null) }, { "extraExpressions2", ((bool_expression212 != null) ? bool_expression212.Template : null) }, { "endLabel", GenerateLabel() }, { "lineNo", ((op != null) ? op.Line : 0) }});

    	            }
    	            break;
    	        case 2 :
    	            DebugEnterAlt(2);
    	            // Papyrus.g:579:11: bool_expression
    	            {
    	            // Without an AND node, the bool_expression results pass through unchanged,
    	            // with no temporary and no label.
    	            PushFollow(Follow._bool_expression_in_and_expression2312);
    	            bool_expression213 = bool_expression();
    	            PopFollow();

    	            // Both values fall back to null if the sub-rule result is null.
    	            retval.RetValue = (bool_expression213 != null) ? bool_expression213.RetValue : null;
    	            retval.Template = (bool_expression213 != null) ? bool_expression213.Template : null;
    	            }
    	            break;

    	    }
        }
        	catch (RecognitionException recognitionException)
        	{
        	    // After reporting and recovery, retval is returned with whatever RetValue and
        	    // Template were set before the error.
        	    ReportError(recognitionException);
        	    Recover(input,recognitionException);
        	}
        finally 
    	{
            // These leave steps mirror the enter steps at the top of the method.
            TraceOut("and_expression", 71);
            LeaveRule("and_expression", 71);
            LeaveRule_and_expression();
        }
        } finally { DebugExitRule(GrammarFileName, "and_expression"); }
        return retval;
    }
    // $ANTLR end "and_expression"
}
}
