/*
 * Translates expression and assignment subtrees into output templates while walking a parsed tree.
 * array_atom and array_func_or_id handle an optional indexed array read and otherwise defer to
 * atom and func_or_id. atom handles parentheses, new arrays and new structs and defers the rest to
 * func_or_id, which handles calls, property and struct reads, bare identifiers and array length;
 * property_set and struct_set emit writes. Rules with alternatives look one node ahead, match the
 * node and its children in a fixed order, mangle identifiers through the current scope of the top
 * code block, and return a result name in RetValue together with a filled template. Rules that
 * push a per-call scope for selfName pop it in a finally block, so the stacks stay balanced even
 * when a recognition error is reported and recovered.
 */
using System.Collections.Generic;
using Antlr.Runtime;
using Antlr.Runtime.Tree;

using Antlr3.ST;

namespace PCompiler
{
public partial class PapyrusGen : Antlr.Runtime.Tree.TreeParser
{
    // $ANTLR start "array_atom"
    [GrammarRule("array_atom")]
    private array_atom_return array_atom()
    {
        // Pushed before anything else so the Peek().selfName write below lands in this call's
        // scope; nested calls made through atom push and pop their own entries before returning,
        // so when selfName is set the top entry belongs to this call again.
        array_atom_stack.Push(new array_atom_scope(this));
        array_atom_return retval = new array_atom_return(this);
        // Records the first node of the subtree this rule covers; LT(1) only looks at the node and
        // does not consume it.
        retval.Start = (CommonTree)input.LT(1);
        CommonTree retId = default(CommonTree);
        CommonTree arrayId = default(CommonTree);
        CommonTree s = default(CommonTree);
        expression_return expression2 = default(expression_return);
        atom_return atom3 = default(atom_return);
        atom_return a = default(atom_return);

         try 
    	{
    	    // alt46 selects the alternative: 1 for an indexed read, 2 for anything handed on to
    	    // atom.
    	    int alt46 = 2;
    	    try
    	    {
    	        int LA46_0 = input.LA(1);

    	        // One node of lookahead decides; any node outside the else-if set fails with
    	        // NoViableAltException before anything is consumed, and since that is a
    	        // RecognitionException the catch below reports it.
    	        if ( (LA46_0 == ARRAYGET) )
    	        {
    	            alt46 = 1;
    	        }
    	        else if ( ((LA46_0 >= ARRAYADD && LA46_0 <= ARRAYFINDSTRUCT) || (LA46_0 >= ARRAYGETALLMATCHINGSTRUCTS && LA46_0 <= ARRAYRFINDSTRUCT) || (LA46_0 >= CALL && LA46_0 <= CALLGLOBAL) || LA46_0 == CALLPARENT || LA46_0 == ID || LA46_0 == LENGTH || (LA46_0 >= NEWARRAY && LA46_0 <= NEWSTRUCT) || LA46_0 == PAREXPR || LA46_0 == PROPGET || LA46_0 == STRUCTGET) )
    	        {
    	            alt46 = 2;
    	        }
    	        else 
    	        {
    	            NoViableAltException nvae_d46s0 =
    	                new NoViableAltException("", 44, 0, input, 1);

    	            throw nvae_d46s0;
    	        }
    	    }
    	    finally
    	    {
    	    }

    	    switch (alt46) 
    	    {
    	        case 1 :
    	            {
    	            // The ARRAYGET node is kept in s only to supply the line number for the
    	            // template.
    	            s = (CommonTree)Match(input,ARRAYGET,Follow._ARRAYGET_in_array_atom3795); 

    	            // Down enters the ARRAYGET children and the Up below leaves them; the children
    	            // must come in this exact order: result ID, array ID, the array's atom, then
    	            // the index expression.
    	            Match(input, TokenTypes.Down, null); 
    	            retId = (CommonTree)Match(input,ID,Follow._ID_in_array_atom3799); 
    	            arrayId = (CommonTree)Match(input,ID,Follow._ID_in_array_atom3803); 
    	            // PushFollow and PopFollow bracket each sub-rule call so that error recovery
    	            // inside it knows what may follow; they must stay paired.
    	            PushFollow(Follow._atom_in_array_atom3805);
    	            // atom yields the code that computes the array operand; only its Template is
    	            // used below, not its RetValue.
    	            atom3 = atom();
    	            PopFollow();

    	            PushFollow(Follow._expression_in_array_atom3807);
    	            // The index expression contributes both its result name (index) and the code
    	            // that computes it (indexExpressions).
    	            expression2 = expression();
    	            PopFollow();


    	            Match(input, TokenTypes.Up, null); 
    	             // Example: for result ID x and array ID arr, RetValue becomes x's mangled
    	             // name in the innermost code block's current scope and selfName becomes arr's
    	             // mangled name.
    	             retval.RetValue = codeBlock_stack.Peek().currentScope.GetMangledVariableName((retId != null ? retId.Text : null));
    	             array_atom_stack.Peek().selfName = codeBlock_stack.Peek().currentScope.GetMangledVariableName((arrayId != null ? arrayId.Text : null)); 
    	             // The dictionary keys are the attribute names of the arrayGet template and
    	             // must match it; lineNo falls back to 0 when no ARRAYGET node was captured.
    	             retval.Template = TemplateGroup.GetInstanceOf("arrayGet", new Dictionary<string, object> { {"retValue", retval.RetValue}, {"selfName", array_atom_stack.Peek().selfName}, {"index", (expression2 != null ? expression2.RetValue : null)}, {"arrayExpressions", (atom3 != null ? atom3.Template : null)}, {"indexExpressions", (expression2 != null ? expression2.Template : null)}, {"lineNo", (s != null ? s.Line : 0)}}); 

    	            }
    	            break;
    	        case 2 :
    	            {
    	            PushFollow(Follow._atom_in_array_atom3856);
    	            a = atom();
    	            PopFollow();

    	             // Without an index, the result is whatever atom produced, passed through
    	             // unchanged.
    	             retval.RetValue = (a != null ? a.RetValue : null); retval.Template = (a != null ? a.Template : null); 

    	            }
    	            break;

    	    }
    	}
    	catch (RecognitionException e)
    	{
    		// Recover skips input so the walk can continue; retval is still returned with whatever
    		// RetValue and Template were set before the error, possibly null.
    		ReportError(e);
    		Recover(input, e);
    	}
    	finally
    	{
            // Popping in finally keeps array_atom_stack balanced on a normal return, a caught
            // error and an exception that escapes.
            array_atom_stack.Pop();
    	}
        return retval;
    }

    // $ANTLR start "atom"
    [GrammarRule("atom")]
    private atom_return atom()
    {
        // atom keeps no per-call scope, unlike the rules around it, because none of its
        // alternatives stores a selfName.
        atom_return retval = new atom_return(this);
        retval.Start = (CommonTree)input.LT(1);
        CommonTree arraySize = default(CommonTree);
        CommonTree ID3 = default(CommonTree);
        CommonTree s = default(CommonTree);
        expression_return expression4 = default(expression_return);
        expression_return expression5 = default(expression_return);
        func_or_id_return f = default(func_or_id_return);

         try 
    	{
    	    int alt47 = 4;
    	    try
    	    {
    	        // PAREXPR, NEWARRAY and NEWSTRUCT each have their own alternative, and every other
    	        // listed type goes to func_or_id; ARRAYGET is not listed, so atom rejects it, and
    	        // array_atom tests for it before calling atom.
    	        switch (input.LA(1))
    	        {
    	            case PAREXPR:
    	                alt47 = 1;
    	                break;
    	            case NEWARRAY:
    	                alt47 = 2;
    	                break;
    	            case NEWSTRUCT:
    	                alt47 = 3;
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
    	            case ID:
    	            case LENGTH:
    	            case PROPGET:
    	            case STRUCTGET:
    	                alt47 = 4;
    	                break;
    	            // Any other node type fails here, before anything is consumed.
    	            default:
    	                NoViableAltException nvae_d47s0 =
    	                    new NoViableAltException("", 45, 0, input, 1);

    	                throw nvae_d47s0;
    	        }
    	    }
    	    finally
    	    {
    	    }
    	    switch (alt47) 
    	    {
    	        case 1 :
    	            {
    	            Match(input,PAREXPR,Follow._PAREXPR_in_atom3879); 

    	            Match(input, TokenTypes.Down, null); 
    	            PushFollow(Follow._expression_in_atom3881);
    	            expression4 = expression();
    	            PopFollow();


    	            Match(input, TokenTypes.Up, null); 
    	             // Parentheses produce no code of their own: the inner expression's result
    	             // name and template are passed through.
    	             retval.RetValue = (expression4 != null ? expression4.RetValue : null); retval.Template = (expression4 != null ? expression4.Template : null); 

    	            }
    	            break;
    	        case 2 :
    	            {
    	            // The NEWARRAY node is kept as arraySize only for its line number; the size
    	            // itself comes from the first child expression.
    	            arraySize = (CommonTree)Match(input,NEWARRAY,Follow._NEWARRAY_in_atom3894); 

    	            Match(input, TokenTypes.Down, null); 
    	            PushFollow(Follow._expression_in_atom3896);
    	            expression5 = expression();
    	            PopFollow();

    	            // The second child names the destination variable that will hold the new
    	            // array.
    	            ID3 = (CommonTree)Match(input,ID,Follow._ID_in_atom3900); 

    	            Match(input, TokenTypes.Up, null); 
    	             // Example: for a size expression whose RetValue is t and destination a,
    	             // RetValue becomes a's mangled name and newArray receives dest, size t, and
    	             // the code computing t as sizeExpressions.
    	             retval.RetValue = codeBlock_stack.Peek().currentScope.GetMangledVariableName((ID3 != null ? ID3.Text : null)); retval.Template = TemplateGroup.GetInstanceOf("newArray", new Dictionary<string, object> {{"dest", retval.RetValue}, {"size", (expression5 != null ? expression5.RetValue : null)}, {"sizeExpressions", (expression5 != null ? expression5.Template : null)}, {"lineNo", (arraySize != null ? arraySize.Line : 0)}}); 

    	            }
    	            break;
    	        case 3 :
    	            {
    	            s = (CommonTree)Match(input,NEWSTRUCT,Follow._NEWSTRUCT_in_atom3940); 

    	            Match(input, TokenTypes.Down, null); 
    	            ID3 = (CommonTree)Match(input,ID,Follow._ID_in_atom3944); 

    	            Match(input, TokenTypes.Up, null); 
    	             // A new struct has only a destination ID child, so newStruct receives just
    	             // that mangled name and the line number.
    	             retval.RetValue = codeBlock_stack.Peek().currentScope.GetMangledVariableName((ID3 != null ? ID3.Text : null)); retval.Template = TemplateGroup.GetInstanceOf("newStruct", new Dictionary<string, object> {{"dest", retval.RetValue}, {"lineNo", (s != null ? s.Line : 0)}}); 

    	            }
    	            break;
    	        case 4 :
    	            {
    	            PushFollow(Follow._func_or_id_in_atom3973);
    	            f = func_or_id();
    	            PopFollow();

    	             // All remaining node types are delegated to func_or_id and passed through
    	             // unchanged.
    	             retval.RetValue = (f != null ? f.RetValue : null); retval.Template = (f != null ? f.Template : null); 

    	            }
    	            break;

    	    }
    	}
    	catch (RecognitionException e)
    	{
    		// As in array_atom, the error is reported and recovered, and the partly filled retval
    		// is returned.
    		ReportError(e);
    		Recover(input, e);
    	}
    	finally
    	{
    	}
        return retval;
    }

    // $ANTLR start "array_func_or_id"
    [GrammarRule("array_func_or_id")]
    private array_func_or_id_return array_func_or_id()
    {
        // Same shape as array_atom, but both the array operand and the fallback go through
        // func_or_id, so PAREXPR, NEWARRAY and NEWSTRUCT are not accepted here.
        array_func_or_id_stack.Push(new array_func_or_id_scope(this));
        array_func_or_id_return retval = new array_func_or_id_return(this);
        retval.Start = (CommonTree)input.LT(1);
        CommonTree retId = default(CommonTree);
        CommonTree arrayId = default(CommonTree);
        CommonTree s = default(CommonTree);
        expression_return expression6 = default(expression_return);
        func_or_id_return func_or_id7 = default(func_or_id_return);
        func_or_id_return f = default(func_or_id_return);

         try 
    	{
    	    int alt48 = 2;
    	    try
    	    {
    	        int LA48_0 = input.LA(1);

    	        // The lookahead set matches array_atom's without NEWARRAY, NEWSTRUCT and PAREXPR;
    	        // ARRAYGET selects the indexed read.
    	        if ( (LA48_0 == ARRAYGET) )
    	        {
    	            alt48 = 1;
    	        }
    	        else if ( ((LA48_0 >= ARRAYADD && LA48_0 <= ARRAYFINDSTRUCT) || (LA48_0 >= ARRAYGETALLMATCHINGSTRUCTS && LA48_0 <= ARRAYRFINDSTRUCT) || (LA48_0 >= CALL && LA48_0 <= CALLGLOBAL) || LA48_0 == CALLPARENT || LA48_0 == ID || LA48_0 == LENGTH || LA48_0 == PROPGET || LA48_0 == STRUCTGET) )
    	        {
    	            alt48 = 2;
    	        }
    	        else 
    	        {
    	            NoViableAltException nvae_d48s0 =
    	                new NoViableAltException("", 46, 0, input, 1);

    	            throw nvae_d48s0;
    	        }
    	    }
    	    finally
    	    {
    	    }

    	    switch (alt48) 
    	    {
    	        case 1 :
    	            {
    	            s = (CommonTree)Match(input,ARRAYGET,Follow._ARRAYGET_in_array_func_or_id4000); 

    	            Match(input, TokenTypes.Down, null); 
    	            retId = (CommonTree)Match(input,ID,Follow._ID_in_array_func_or_id4004); 
    	            arrayId = (CommonTree)Match(input,ID,Follow._ID_in_array_func_or_id4008); 
    	            PushFollow(Follow._func_or_id_in_array_func_or_id4010);
    	            // func_or_id7 supplies only the code for the array operand, as
    	            // arrayExpressions.
    	            func_or_id7 = func_or_id();
    	            PopFollow();

    	            PushFollow(Follow._expression_in_array_func_or_id4012);
    	            expression6 = expression();
    	            PopFollow();


    	            Match(input, TokenTypes.Up, null); 
    	             // The result and array IDs are mangled in the current code-block scope;
    	             // selfName is written into this call's scope and read straight back for the
    	             // template.
    	             retval.RetValue = codeBlock_stack.Peek().currentScope.GetMangledVariableName((retId != null ? retId.Text : null));
    	             array_func_or_id_stack.Peek().selfName = codeBlock_stack.Peek().currentScope.GetMangledVariableName((arrayId != null ? arrayId.Text : null)); 
    	             // Uses the same arrayGet template and keys as array_atom, so both paths fill
    	             // the indexed-read template identically for the same inputs.
    	             retval.Template = TemplateGroup.GetInstanceOf("arrayGet", new Dictionary<string, object> { {"retValue", retval.RetValue}, {"selfName", array_func_or_id_stack.Peek().selfName}, {"index", (expression6 != null ? expression6.RetValue : null)}, {"arrayExpressions", (func_or_id7 != null ? func_or_id7.Template : null)}, {"indexExpressions", (expression6 != null ? expression6.Template : null)}, {"lineNo", (s != null ? s.Line : 0)}}); 

    	            }
    	            break;
    	        case 2 :
    	            {
    	            PushFollow(Follow._func_or_id_in_array_func_or_id4061);
    	            f = func_or_id();
    	            PopFollow();

    	             // Without an index, func_or_id's result passes through unchanged.
    	             retval.RetValue = (f != null ? f.RetValue : null); retval.Template = (f != null ? f.Template : null); 

    	            }
    	            break;

    	    }
    	}
    	catch (RecognitionException e)
    	{
    		ReportError(e);
    		Recover(input, e);
    	}
    	finally
    	{
            // Popped in finally so the stack stays balanced whether or not an error occurred.
            array_func_or_id_stack.Pop();
    	}
        return retval;
    }

    // $ANTLR start "func_or_id"
    [GrammarRule("func_or_id")]
    private func_or_id_return func_or_id()
    {
        // The scope pushed here carries selfName for the property, struct and length alternatives.
        func_or_id_stack.Push(new func_or_id_scope(this));
        func_or_id_return retval = new func_or_id_return(this);
        retval.Start = (CommonTree)input.LT(1);
        CommonTree id1 = default(CommonTree);
        CommonTree s = default(CommonTree);
        CommonTree var = default(CommonTree);
        CommonTree ID9 = default(CommonTree);
        CommonTree arr = default(CommonTree);
        CommonTree ID10 = default(CommonTree);
        function_call_return function_call9 = default(function_call_return);

         try 
    	{
    	    int alt49 = 5;
    	    try
    	    {
    	        // CALL, CALLGLOBAL, ARRAYGETALLMATCHINGSTRUCTS, ARRAYRFINDSTRUCT and the numeric
    	        // types listed with them all go to function_call; PROPGET, STRUCTGET, ID and
    	        // LENGTH each have their own alternative.
    	        switch (input.LA(1))
    	        {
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
    	                alt49 = 1;
    	                break;
    	            case PROPGET:
    	                alt49 = 2;
    	                break;
    	            case STRUCTGET:
    	                alt49 = 3;
    	                break;
    	            case ID:
    	                alt49 = 4;
    	                break;
    	            case LENGTH:
    	                alt49 = 5;
    	                break;
    	            default:
    	                NoViableAltException nvae_d49s0 =
    	                    new NoViableAltException("", 47, 0, input, 1);

    	                throw nvae_d49s0;
    	        }
    	    }
    	    finally
    	    {
    	    }
    	    switch (alt49) 
    	    {
    	        case 1 :
    	            {
    	            PushFollow(Follow._function_call_in_func_or_id4087);
    	            function_call9 = function_call();
    	            PopFollow();

    	             // function_call's result name and template are passed through unchanged.
    	             retval.RetValue = (function_call9 != null ? function_call9.RetValue : null); retval.Template = (function_call9 != null ? function_call9.Template : null); 

    	            }
    	            break;
    	        case 2 :
    	            {
    	            // PROPGET has three ID children, in order: the object, the property name, and
    	            // the destination variable.
    	            s = (CommonTree)Match(input,PROPGET,Follow._PROPGET_in_func_or_id4099); 

    	            Match(input, TokenTypes.Down, null); 
    	            ID9 = (CommonTree)Match(input,ID,Follow._ID_in_func_or_id4103); 
    	            ID10 = (CommonTree)Match(input,ID,Follow._ID_in_func_or_id4107); 
    	            var = (CommonTree)Match(input,ID,Follow._ID_in_func_or_id4111); 

    	            Match(input, TokenTypes.Up, null); 
    	             // The object and destination are mangled, but the property name goes into
    	             // name as raw text; for children obj, Health and h, selfName is obj mangled,
    	             // name is Health, and RetValue is h mangled.
    	             func_or_id_stack.Peek().selfName = codeBlock_stack.Peek().currentScope.GetMangledVariableName((ID9 != null ? ID9.Text : null)); retval.RetValue = codeBlock_stack.Peek().currentScope.GetMangledVariableName((var != null ? var.Text : null)); retval.Template = TemplateGroup.GetInstanceOf("propGet", new Dictionary<string, object> {{"selfName", func_or_id_stack.Peek().selfName}, {"name", (ID10 != null ? ID10.Text : null)}, {"retValue", retval.RetValue}, {"lineNo", (s != null ? s.Line : 0)}}); 

    	            }
    	            break;
    	        case 3 :
    	            {
    	            // STRUCTGET uses the same three-ID layout and the same mangling as PROPGET;
    	            // only the template differs.
    	            s = (CommonTree)Match(input,STRUCTGET,Follow._STRUCTGET_in_func_or_id4151); 

    	            Match(input, TokenTypes.Down, null); 
    	            ID9 = (CommonTree)Match(input,ID,Follow._ID_in_func_or_id4155); 
    	            ID10 = (CommonTree)Match(input,ID,Follow._ID_in_func_or_id4159); 
    	            var = (CommonTree)Match(input,ID,Follow._ID_in_func_or_id4163); 

    	            Match(input, TokenTypes.Up, null); 
    	             func_or_id_stack.Peek().selfName = codeBlock_stack.Peek().currentScope.GetMangledVariableName((ID9 != null ? ID9.Text : null)); retval.RetValue = codeBlock_stack.Peek().currentScope.GetMangledVariableName((var != null ? var.Text : null)); retval.Template = TemplateGroup.GetInstanceOf("structGet", new Dictionary<string, object> {{"selfName", func_or_id_stack.Peek().selfName}, {"name", (ID10 != null ? ID10.Text : null)}, {"retValue", retval.RetValue}, {"lineNo", (s != null ? s.Line : 0)}}); 

    	            }
    	            break;
    	        case 4 :
    	            {
    	            id1 = (CommonTree)Match(input,ID,Follow._ID_in_func_or_id4202); 
    	             // A bare identifier yields only its mangled name; Template is left null, so
    	             // this alternative contributes a name but no code.
    	             retval.RetValue = codeBlock_stack.Peek().currentScope.GetMangledVariableName((id1 != null ? id1.Text : null)); 

    	            }
    	            break;
    	        case 5 :
    	            {
    	            // LENGTH has two ID children: the first is mangled into selfName and the
    	            // second into RetValue, and arrayLength receives both along with the line
    	            // number.
    	            s = (CommonTree)Match(input,LENGTH,Follow._LENGTH_in_func_or_id4214); 

    	            Match(input, TokenTypes.Down, null); 
    	            ID9 = (CommonTree)Match(input,ID,Follow._ID_in_func_or_id4218); 
    	            arr = (CommonTree)Match(input,ID,Follow._ID_in_func_or_id4222); 

    	            Match(input, TokenTypes.Up, null); 
    	             func_or_id_stack.Peek().selfName = codeBlock_stack.Peek().currentScope.GetMangledVariableName((ID9 != null ? ID9.Text : null)); retval.RetValue = codeBlock_stack.Peek().currentScope.GetMangledVariableName((arr != null ? arr.Text : null)); retval.Template = TemplateGroup.GetInstanceOf("arrayLength", new Dictionary<string, object> {{"selfName", func_or_id_stack.Peek().selfName}, {"retValue", retval.RetValue}, {"lineNo", (s != null ? s.Line : 0)}}); 

    	            }
    	            break;

    	    }
    	}
    	catch (RecognitionException e)
    	{
    		ReportError(e);
    		Recover(input, e);
    	}
    	finally
    	{
            // Popped in finally so nested func_or_id calls and errors leave the stack balanced.
            func_or_id_stack.Pop();
    	}
        return retval;
    }

    // $ANTLR start "property_set"
    [GrammarRule("property_set")]
    private TemplateTreeRuleReturnScope<StringTemplate, CommonTree> property_set()
    {
        // Only one tree shape is accepted here, so there is no prediction step before the PROPSET
        // match.
        property_set_stack.Push(new property_set_scope(this));
        // The return scope carries only a Template; a property write gives callers no result name.
        TemplateTreeRuleReturnScope<StringTemplate, CommonTree> retval = new TemplateTreeRuleReturnScope<StringTemplate, CommonTree>();
        retval.Start = (CommonTree)input.LT(1);
        CommonTree ID11 = default(CommonTree);
        CommonTree id2 = default(CommonTree);
        CommonTree s = default(CommonTree);
        idOrConstant_return idOrConstant11 = default(idOrConstant_return);

         try 
    	{
    	    {
    	    s = (CommonTree)Match(input,PROPSET,Follow._PROPSET_in_property_set4268); 

    	    Match(input, TokenTypes.Down, null); 
    	    // Children in order: the object ID, the property name ID, then the value to store.
    	    ID11 = (CommonTree)Match(input,ID,Follow._ID_in_property_set4272); 
    	    id2 = (CommonTree)Match(input,ID,Follow._ID_in_property_set4276); 
    	    PushFollow(Follow._idOrConstant_in_property_set4280);
    	    // Only idOrConstant's RetValue becomes param; its Template is not passed to propSet.
    	    idOrConstant11 = idOrConstant();
    	    PopFollow();


    	    Match(input, TokenTypes.Up, null); 
    	     // Example: for obj, Health and a value whose RetValue is v, propSet receives selfName
    	     // as obj mangled, name as Health unmangled, and param as v as-is.
    	     property_set_stack.Peek().selfName = codeBlock_stack.Peek().currentScope.GetMangledVariableName((ID11 != null ? ID11.Text : null)); retval.Template = TemplateGroup.GetInstanceOf("propSet", new Dictionary<string, object> {{"selfName", property_set_stack.Peek().selfName}, {"name", (id2 != null ? id2.Text : null)}, {"param", (idOrConstant11 != null ? idOrConstant11.RetValue : null)}, {"lineNo", (s != null ? s.Line : 0)}}); 

    	    }

    	}
    	catch (RecognitionException e)
    	{
    		ReportError(e);
    		Recover(input, e);
    	}
    	finally
    	{
            // Popped in finally, matching the push at the start of the rule.
            property_set_stack.Pop();
    	}
        return retval;
    }

    // $ANTLR start "struct_set"
    [GrammarRule("struct_set")]
    private TemplateTreeRuleReturnScope<StringTemplate, CommonTree> struct_set()
    {
        // Mirrors property_set for STRUCTSET nodes and fills the structSet template instead.
        struct_set_stack.Push(new struct_set_scope(this));
        TemplateTreeRuleReturnScope<StringTemplate, CommonTree> retval = new TemplateTreeRuleReturnScope<StringTemplate, CommonTree>();
        retval.Start = (CommonTree)input.LT(1);
        CommonTree ID12 = default(CommonTree);
        CommonTree id3 = default(CommonTree);
        CommonTree s = default(CommonTree);
        idOrConstant_return idOrConstant12 = default(idOrConstant_return);

         try 
    	{
    	    {
    	    s = (CommonTree)Match(input,STRUCTSET,Follow._STRUCTSET_in_struct_set4331); 

    	    Match(input, TokenTypes.Down, null); 
    	    ID12 = (CommonTree)Match(input,ID,Follow._ID_in_struct_set4335); 
    	    // The member name is kept as raw text; only the target ID is mangled.
    	    id3 = (CommonTree)Match(input,ID,Follow._ID_in_struct_set4339); 
    	    PushFollow(Follow._idOrConstant_in_struct_set4343);
    	    // The value's RetValue is used as param as-is, and its Template is dropped, just as in
    	    // property_set.
    	    idOrConstant12 = idOrConstant();
    	    PopFollow();


    	    Match(input, TokenTypes.Up, null); 
    	     struct_set_stack.Peek().selfName = codeBlock_stack.Peek().currentScope.GetMangledVariableName((ID12 != null ? ID12.Text : null)); retval.Template = TemplateGroup.GetInstanceOf("structSet", new Dictionary<string, object> {{"selfName", struct_set_stack.Peek().selfName}, {"name", (id3 != null ? id3.Text : null)}, {"param", (idOrConstant12 != null ? idOrConstant12.RetValue : null)}, {"lineNo", (s != null ? s.Line : 0)}}); 

    	    }

    	}
    	catch (RecognitionException e)
    	{
    		ReportError(e);
    		Recover(input, e);
    	}
    	finally
    	{
            // Popped in finally, matching the push at the start of the rule.
            struct_set_stack.Pop();
    	}
        return retval;
    }
}
}
