/*
 * Turns a script's top-level definition subtrees into StringTemplate output and stores each result
 * in the current script_stack entry. definitionOrBlock reads the next node type and hands the
 * subtree to the matching rule: fields, guards, functions, events, states, properties, groups or
 * structs. function and eventFunc each push their own scope entry and let a header rule fill it
 * with the name, flags, parameters and looked-up function type. Then codeBlock fills the body
 * lists, the rule renders a functionDef template, and the entry is popped in finally. Each rule
 * reports and recovers from its own recognition errors, so a caller can get back a result whose
 * Template or Name was never set.
 */
namespace PCompiler
{
  using System.CodeDom.Compiler;
  using System.Collections.Generic;

  using Antlr.Runtime;
  using Antlr.Runtime.Tree;
  using Antlr3.ST;
  using IList = System.Collections.IList;
  using ArrayList = System.Collections.ArrayList;

  using IDictionary = System.Collections.IDictionary;
  using Hashtable = System.Collections.Hashtable;

  public partial class PapyrusGen : Antlr.Runtime.Tree.TreeParser
  {
    #region Rules
    // $ANTLR start "definitionOrBlock"
    [GrammarRule("definitionOrBlock")]
    private Antlr.Runtime.Tree.TemplateTreeRuleReturnScope<Antlr3.ST.StringTemplate,CommonTree> definitionOrBlock()
    {
    	// Start records the subtree's first node, and retval gets no template here. Every result
    	// of this rule goes into the lists of the top script_stack entry, so the caller has to
    	// keep that entry on the stack for the whole call.
    	Antlr.Runtime.Tree.TemplateTreeRuleReturnScope<Antlr3.ST.StringTemplate,CommonTree> retval = new Antlr.Runtime.Tree.TemplateTreeRuleReturnScope<Antlr3.ST.StringTemplate,CommonTree>();
    	retval.Start = (CommonTree)input.LT(1);

    	global::Antlr.Runtime.Tree.TemplateTreeRuleReturnScope<Antlr3.ST.StringTemplate,CommonTree> fieldDefinition1 = default(global::Antlr.Runtime.Tree.TemplateTreeRuleReturnScope<Antlr3.ST.StringTemplate,CommonTree>);
    	global::Antlr.Runtime.Tree.TemplateTreeRuleReturnScope<Antlr3.ST.StringTemplate,CommonTree> guardDefinition2 = default(global::Antlr.Runtime.Tree.TemplateTreeRuleReturnScope<Antlr3.ST.StringTemplate,CommonTree>);
    	PapyrusGen.function_return function3 = default(PapyrusGen.function_return);
    	PapyrusGen.eventFunc_return eventFunc4 = default(PapyrusGen.eventFunc_return);
    	PapyrusGen.propertyBlock_return propertyBlock6 = default(PapyrusGen.propertyBlock_return);
    	global::Antlr.Runtime.Tree.TemplateTreeRuleReturnScope<Antlr3.ST.StringTemplate,CommonTree> groupBlock7 = default(global::Antlr.Runtime.Tree.TemplateTreeRuleReturnScope<Antlr3.ST.StringTemplate,CommonTree>);
    	global::Antlr.Runtime.Tree.TemplateTreeRuleReturnScope<Antlr3.ST.StringTemplate,CommonTree> structBlock8 = default(global::Antlr.Runtime.Tree.TemplateTreeRuleReturnScope<Antlr3.ST.StringTemplate,CommonTree>);


    	try
    	{
    	    // The starting value is never used, because each case below sets alt3 and the default
    	    // throws. For example, a REMOTEEVENT node gives 4 and reaches eventFunc, just as EVENT
    	    // does.
    	    int alt3=8;
    	    switch ( input.LA(1) ) 
    	    {
    	    case VAR:
    	    	{
    	        alt3 = 1;
    	        }
    	        break;
    	    case GUARD:
    	    	{
    	        alt3 = 2;
    	        }
    	        break;
    	    case FUNCTION:
    	    	{
    	        alt3 = 3;
    	        }
    	        break;
    	    case EVENT:
    	    case REMOTEEVENT:
    	    	{
    	        alt3 = 4;
    	        }
    	        break;
    	    case STATE:
    	    	{
    	        alt3 = 5;
    	        }
    	        break;
    	    case AUTOPROP:
    	    case PROPERTY:
    	    	{
    	        alt3 = 6;
    	        }
    	        break;
    	    case GROUP:
    	    	{
    	        alt3 = 7;
    	        }
    	        break;
    	    case STRUCT:
    	    	{
    	        alt3 = 8;
    	        }
    	        break;
    	    	default:
    	    	    // An unexpected node type is thrown here and handled by the catch at the end
    	    	    // of the method, so nothing is added to any script list for that subtree.
    	    	    NoViableAltException nvae_d3s0 =
    	    	        new NoViableAltException("", 4, 0, input, 1);

    	    	    throw nvae_d3s0;
    	    }

    	    switch (alt3) 
    	    {
    	        case 1 :
    	            {
    	            	// Every child rule call is wrapped in PushFollow and PopFollow, which keep
    	            	// the follow-set stack in step for error recovery inside the child rule.
    	            	PushFollow(Follow._fieldDefinition_in_definitionOrBlock305);
    	            	// Passing false builds the variableDef template without a docString
    	            	// attribute, even when the field has a DOCSTRING child.
    	            	fieldDefinition1 = fieldDefinition(false);
    	            	PopFollow();

    	            	// If fieldDefinition recovered from an error before setting its template,
    	            	// a null template is passed to Add.
    	            	script_stack.Peek().objVarDefinitions.Add((fieldDefinition1!=null?fieldDefinition1.Template:null));

    	            }
    	            break;
    	        case 2 :
    	            {
    	            	PushFollow(Follow._guardDefinition_in_definitionOrBlock317);
    	            	guardDefinition2 = guardDefinition();
    	            	PopFollow();

    	            	script_stack.Peek().objGuardDefinitions.Add((guardDefinition2!=null?guardDefinition2.Template:null));

    	            }
    	            break;
    	        case 3 :
    	            {
    	            	PushFollow(Follow._function_in_definitionOrBlock328);
    	            	// A script-level function belongs to the empty state and gets an empty
    	            	// property name. That empty name makes functionHeader look the function up
    	            	// with TryGetFunction rather than as a property accessor.
    	            	function3 = function(ScriptObjectStateName.EmptyC, "");
    	            	PopFollow();

    	            	// Only a function whose name equals OnBeginStateC or OnEndStateC sets a
    	            	// flag on the script scope; every function is still appended below.
    	            	if ((function3 != null ? function3.Name : default(ScriptFunctionName)) == ScriptFunctionName.OnBeginStateC)
    	            	{
    	            	  script_stack.Peek().hasBeginStateEvent = true;
    	            	}
    	            	else if ((function3 != null ? function3.Name : default(ScriptFunctionName)) == ScriptFunctionName.OnEndStateC)
    	            	{
    	            	  script_stack.Peek().hasEndStateEvent = true;
    	            	}
    	            	
    	            	// Functions and events declared outside any state block all go into
    	            	// objEmptyState, in source order.
    	            	script_stack.Peek().objEmptyState.Add((function3 != null ? function3.Template : null));

    	            }
    	            break;
    	        case 4 :
    	            {
    	            	PushFollow(Follow._eventFunc_in_definitionOrBlock341);
    	            	// eventFunc itself tells EVENT from REMOTEEVENT, so this call has no
    	            	// argument for that.
    	            	eventFunc4 = eventFunc(ScriptObjectStateName.EmptyC);
    	            	PopFollow();

    	            	// eventFunc returns the stored (possibly mangled) name, so for a remote
    	            	// event this comparison uses the value produced by MangleRemoteEventName.
    	            	if ((eventFunc4 != null ? eventFunc4.Name : default(ScriptFunctionName)) == ScriptFunctionName.OnBeginStateC)
    	            	{
    	            	  script_stack.Peek().hasBeginStateEvent = true;
    	            	}
    	            	else if ((eventFunc4 != null ? eventFunc4.Name : default(ScriptFunctionName)) == ScriptFunctionName.OnEndStateC)
    	            	{
    	            	  script_stack.Peek().hasEndStateEvent = true;
    	            	}
    	            	
    	            	script_stack.Peek().objEmptyState.Add((eventFunc4 != null ? eventFunc4.Template : null));

    	            }
    	            break;
    	        case 5 :
    	            {
    	            	PushFollow(Follow._stateBlock_in_definitionOrBlock353);
    	            	// The return value is discarded because stateBlock merges its output
    	            	// straight into the script scope's states table.
    	            	stateBlock();
    	            	PopFollow();


    	            }
    	            break;
    	        case 6 :
    	            {
    	            	PushFollow(Follow._propertyBlock_in_definitionOrBlock359);
    	            	propertyBlock6 = propertyBlock();
    	            	PopFollow();

    	            	// Each top-level property adds its template and its name to two separate
    	            	// lists. Properties inside a group go through groupBlock instead and are
    	            	// not added to objUngroupedProps here.
    	            	script_stack.Peek().objPropDefinitions.Add((propertyBlock6 != null ? propertyBlock6.Template : null));
    	            	script_stack.Peek().objUngroupedProps.Add((propertyBlock6 != null ? propertyBlock6.Name : null));

    	            }
    	            break;
    	        case 7 :
    	            {
    	            	PushFollow(Follow._groupBlock_in_definitionOrBlock370);
    	            	groupBlock7 = groupBlock();
    	            	PopFollow();

    	            	// The group's template is stored on its own, apart from the ungrouped
    	            	// property lists.
    	            	script_stack.Peek().objPropGroupDefinitions.Add((groupBlock7 != null ? groupBlock7.Template : null));

    	            }
    	            break;
    	        case 8 :
    	            {
    	            	PushFollow(Follow._structBlock_in_definitionOrBlock381);
    	            	structBlock8 = structBlock();
    	            	PopFollow();

    	            	// Structs are handled only here, and their template goes to
    	            	// objStructDefinitions.
    	            	script_stack.Peek().objStructDefinitions.Add((structBlock8 != null ? structBlock8.Template : null));

    	            }
    	            break;

    	    }
    	}
        catch (RecognitionException ex) 
    	{
    	    // The catch here covers the NoViableAltException thrown above; the child rules catch
    	    // their own errors.
    	    ReportError(ex);
    	    Recover(input,ex);
    	}
        finally
    	{
        }
        return retval;
    }
    // $ANTLR end "definitionOrBlock"

    // $ANTLR start "fieldDefinition"
    [GrammarRule("fieldDefinition")]
    private Antlr.Runtime.Tree.TemplateTreeRuleReturnScope<Antlr3.ST.StringTemplate,CommonTree> fieldDefinition(bool aOutputDocString)
    {
        // The scope entry is pushed before the defaults are written and popped in finally, so
        // nested field rules each work on their own values.
        fieldDefinition_stack.Push(new fieldDefinition_scope(this));
    	Antlr.Runtime.Tree.TemplateTreeRuleReturnScope<Antlr3.ST.StringTemplate,CommonTree> retval = new Antlr.Runtime.Tree.TemplateTreeRuleReturnScope<Antlr3.ST.StringTemplate,CommonTree>();
    	retval.Start = (CommonTree)input.LT(1);

    	CommonTree ID9 = null;
    	CommonTree CONST10 = null;
    	CommonTree DOCSTRING11 = null;
    	CommonTree USER_FLAGS12 = null;
    	global::Antlr.Runtime.Tree.TemplateTreeRuleReturnScope<Antlr3.ST.StringTemplate,CommonTree> constant13 = default(global::Antlr.Runtime.Tree.TemplateTreeRuleReturnScope<Antlr3.ST.StringTemplate,CommonTree>);
    	PapyrusGen.type_return type14 = default(PapyrusGen.type_return);


    	    // These defaults hold when the matching optional child is missing. For example, a
    	    // field with no constant child renders with initialValue "None" and an empty const
    	    // flag.
    	    fieldDefinition_stack.Peek().initialValue = "None";
    	    fieldDefinition_stack.Peek().constFlag = "";
    	    fieldDefinition_stack.Peek().docString = "";

    	try
    	{
    	    {
    	    	// The children must come in this order: type, name, user flags, optional CONST,
    	    	// optional constant, optional doc string, then Up.
    	    	Match(input,VAR,Follow._VAR_in_fieldDefinition410); 

    	    	Match(input, TokenTypes.Down, null); 
    	    	PushFollow(Follow._type_in_fieldDefinition412);
    	    	type14 = type();
    	    	PopFollow();

    	    	ID9=(CommonTree)Match(input,ID,Follow._ID_in_fieldDefinition416); 
    	    	USER_FLAGS12=(CommonTree)Match(input,USER_FLAGS,Follow._USER_FLAGS_in_fieldDefinition418); 
    	    	int alt4=2;
    	    	int LA4_0 = input.LA(1);

    	    	if ( (LA4_0 == CONST) )
    	    	{
    	    	    alt4 = 1;
    	    	}
    	    	switch (alt4) 
    	    	{
    	    	    case 1 :
    	    	        {
    	    	        	CONST10=(CommonTree)Match(input,CONST,Follow._CONST_in_fieldDefinition420); 

    	    	        }
    	    	        break;

    	    	}

    	    	int alt5=2;
    	    	int LA5_0 = input.LA(1);

    	    	// These are the token types that can start a constant; anything else means the
    	    	// field has no initial value.
    	    	if ( (LA5_0 == BOOL || LA5_0 == FLOAT || LA5_0 == INTEGER || LA5_0 == NONE || LA5_0 == STRING) )
    	    	{
    	    	    alt5 = 1;
    	    	}
    	    	switch (alt5) 
    	    	{
    	    	    case 1 :
    	    	        {
    	    	        	PushFollow(Follow._constant_in_fieldDefinition423);
    	    	        	constant13 = constant();
    	    	        	PopFollow();


    	    	        }
    	    	        break;

    	    	}

    	    	int alt6=2;
    	    	int LA6_0 = input.LA(1);

    	    	if ( (LA6_0 == DOCSTRING) )
    	    	{
    	    	    alt6 = 1;
    	    	}
    	    	switch (alt6) 
    	    	{
    	    	    case 1 :
    	    	        {
    	    	        	DOCSTRING11=(CommonTree)Match(input,DOCSTRING,Follow._DOCSTRING_in_fieldDefinition426); 

    	    	        }
    	    	        break;

    	    	}


    	    	Match(input, TokenTypes.Up, null); 

    	        // The initial value is the text of the constant subtree's first node. For example,
    	        // a constant node with text 5 gives initialValue "5", which replaces "None".
    	        if (((constant13 != null) ? (constant13.Start) : null) != null)
    	        {
    	          fieldDefinition_stack.Peek().initialValue = ((constant13 != null) ? (constant13.Start) : null).Text;
    	        }
    	        
    	        if (CONST10 != null)
    	        {
    	          // The const attribute is either the word const or the empty string, never
    	          // anything else.
    	          fieldDefinition_stack.Peek().constFlag = "const";
    	        }
    	        
    	        if (DOCSTRING11 != null)
    	        {
    	          fieldDefinition_stack.Peek().docString = DOCSTRING11.Text;
    	        }
    	        
    	        // The flag only decides whether docString goes into the template's attributes; the
    	        // doc string is read into the scope either way.
    	        if (aOutputDocString)
    	        {
    	          retval.Template = TemplateGroup.GetInstanceOf("variableDef",
    	          new Dictionary<string, object>() 
    	          {
    	            { "type", (type14 != null) ? type14.TypeString : null },
    	            { "name", ID9.Text },
    	            { "userFlags", USER_FLAGS12.Text },
    	            { "const", fieldDefinition_stack.Peek().constFlag },
    	            { "initialValue", fieldDefinition_stack.Peek().initialValue },
    	            { "docString", fieldDefinition_stack.Peek().docString },
    	          });
    	        }
    	        else
    	        {
    	          // This branch passes the same attributes minus docString.
    	          retval.Template = TemplateGroup.GetInstanceOf("variableDef",
    	          new Dictionary<string, object>() 
    	          {
    	            { "type", (type14 != null) ? type14.TypeString : null},
    	            { "name", ID9.Text },
    	            { "userFlags", USER_FLAGS12.Text },
    	            { "const", fieldDefinition_stack.Peek().constFlag },
    	            { "initialValue", fieldDefinition_stack.Peek().initialValue },
    	          });
    	        }
    	        

    	    }

    	}
        catch (RecognitionException ex) 
    	{
    	    ReportError(ex);
    	    Recover(input,ex);
    	}
        finally
    	{
            // Popping in finally keeps fieldDefinition_stack balanced even after a recovered
            // error.
            fieldDefinition_stack.Pop();
        }
        return retval;
    }
    // $ANTLR end "fieldDefinition"

    // $ANTLR start "guardDefinition"
    [GrammarRule("guardDefinition")]
    private Antlr.Runtime.Tree.TemplateTreeRuleReturnScope<Antlr3.ST.StringTemplate,CommonTree> guardDefinition()
    {
    	Antlr.Runtime.Tree.TemplateTreeRuleReturnScope<Antlr3.ST.StringTemplate,CommonTree> retval = new Antlr.Runtime.Tree.TemplateTreeRuleReturnScope<Antlr3.ST.StringTemplate,CommonTree>();
    	retval.Start = (CommonTree)input.LT(1);

    	CommonTree ID15 = null;

    	try
    	{
    	    {
    	    	// A guard is a GUARD node with a single ID child, and the template receives only
    	    	// that name.
    	    	Match(input,GUARD,Follow._GUARD_in_guardDefinition543); 

    	    	Match(input, TokenTypes.Down, null); 
    	    	ID15=(CommonTree)Match(input,ID,Follow._ID_in_guardDefinition545); 

    	    	Match(input, TokenTypes.Up, null); 

    	              retval.Template = TemplateGroup.GetInstanceOf("guardDef",
    	        	new Dictionary<string, object>() {
    	        	  { "name", ID15.Text }
    	              });
    	            

    	    }

    	}
        catch (RecognitionException ex) 
    	{
    	    ReportError(ex);
    	    Recover(input,ex);
    	}
        finally
    	{
        }
        return retval;
    }
    // $ANTLR end "guardDefinition"

    // $ANTLR start "function"
    [GrammarRule("function")]
    private PapyrusGen.function_return function(ScriptObjectStateName aState, string aPropertyName)
    {
        // Each call gets a fresh scope entry, so a property accessor compiled inside propertyBlock
        // does not disturb any other function's entry.
        function_stack.Push(new function_scope(this));
    	PapyrusGen.function_return retval = new PapyrusGen.function_return(this);
    	retval.Start = (CommonTree)input.LT(1);


    	    // The state and property name come from the caller, and functionHeader reads them to
    	    // choose how to look up the function type.
    	    function_stack.Peek().state = aState; 
    	    function_stack.Peek().funcName = new ScriptFunctionName("");
    	    function_stack.Peek().propertyName = aPropertyName;
    	    function_stack.Peek().returnType = "";
    	    function_stack.Peek().isNative = false;
    	    function_stack.Peek().isGlobal = false;
    	    // New lists are created per function; codeBlock fills statements and
    	    // funcVarDefinitions, and functionHeader replaces funcParams.
    	    function_stack.Peek().funcParams = new List<StringTemplate>();
    	    function_stack.Peek().funcVarDefinitions = new List<StringTemplate>();
    	    function_stack.Peek().statements = new List<StringTemplate>();
    	    function_stack.Peek().userFlags = "0";
    	    function_stack.Peek().docString = "";

    	try
    	{
    	    {
    	    	// functionHeader must run before codeBlock, because it sets funcType, whose
    	    	// FunctionScope is passed to codeBlock.
    	    	Match(input,FUNCTION,Follow._FUNCTION_in_function593); 

    	    	Match(input, TokenTypes.Down, null); 
    	    	PushFollow(Follow._functionHeader_in_function595);
    	    	functionHeader();
    	    	PopFollow();

    	    	int alt7=2;
    	    	int LA7_0 = input.LA(1);

    	    	// A function with no BLOCK child, such as a native one, skips codeBlock and
    	    	// renders with an empty body list.
    	    	if ( (LA7_0 == BLOCK) )
    	    	{
    	    	    alt7 = 1;
    	    	}
    	    	switch (alt7) 
    	    	{
    	    	    case 1 :
    	    	        {
    	    	        	PushFollow(Follow._codeBlock_in_function597);
    	    	        	// codeBlock appends to the lists it is given, so the template below
    	    	        	// sees the rendered statements and local variable definitions.
    	    	        	codeBlock(function_stack.Peek().statements, function_stack.Peek().funcVarDefinitions, function_stack.Peek().funcType.FunctionScope);
    	    	        	PopFollow();


    	    	        }
    	    	        break;

    	    	}


    	    	Match(input, TokenTypes.Up, null); 

    	              // The functionDef template reads every value from the scope entry, as left
    	              // by the header and body rules.
    	              retval.Template = TemplateGroup.GetInstanceOf("functionDef",
    	                new Dictionary<string, object>() {
    	                  { "funcName", function_stack.Peek().funcName },
    	                  { "returnType", function_stack.Peek().returnType },
    	                  { "isNative", function_stack.Peek().isNative },
    	                  { "isGlobal", function_stack.Peek().isGlobal },
    	                  { "funcParams", function_stack.Peek().funcParams },
    	                  { "funcVars", function_stack.Peek().funcVarDefinitions },
    	                  { "userFlags", function_stack.Peek().userFlags },
    	                  { "body", function_stack.Peek().statements },
    	                  { "docString", function_stack.Peek().docString }
    	                });
    	              // Name lets definitionOrBlock test for the begin-state and end-state events
    	              // without rendering the template.
    	              retval.Name = function_stack.Peek().funcName;
    	            

    	    }

    	}
        catch (RecognitionException ex) 
    	{
    	    ReportError(ex);
    	    Recover(input,ex);
    	}
        finally
    	{
            // The entry is popped in finally, so the template has to be built, as above, before
            // the entry goes away.
            function_stack.Pop();
        }
        return retval;
    }
    // $ANTLR end "function"

    // $ANTLR start "functionHeader"
    [GrammarRule("functionHeader")]
    private Antlr.Runtime.Tree.TemplateTreeRuleReturnScope<Antlr3.ST.StringTemplate,CommonTree> functionHeader()
    {
    	Antlr.Runtime.Tree.TemplateTreeRuleReturnScope<Antlr3.ST.StringTemplate,CommonTree> retval = new Antlr.Runtime.Tree.TemplateTreeRuleReturnScope<Antlr3.ST.StringTemplate,CommonTree>();
    	retval.Start = (CommonTree)input.LT(1);

    	CommonTree ID18 = null;
    	CommonTree NONE17 = null;
    	CommonTree DOCSTRING20 = null;
    	CommonTree USER_FLAGS19 = null;
    	PapyrusGen.callParameters_return callParameters21 = default(PapyrusGen.callParameters_return);
    	PapyrusGen.type_return type22 = default(PapyrusGen.type_return);

    	try
    	{
    	    {
    	    	// The HEADER children must come as return type or NONE, name, user flags, optional
    	    	// parameters, optional doc string.
    	    	Match(input,HEADER,Follow._HEADER_in_functionHeader689); 

    	    	Match(input, TokenTypes.Down, null); 
    	    	int alt8=2;
    	    	int LA8_0 = input.LA(1);

    	    	// A BASETYPE or ID token starts a return type subtree, while NONE means no return
    	    	// type; any other token throws NoViableAltException.
    	    	if ( (LA8_0 == BASETYPE || LA8_0 == ID) )
    	    	{
    	    	    alt8 = 1;
    	    	}
    	    	else if ( (LA8_0 == NONE) )
    	    	{
    	    	    alt8 = 2;
    	    	}
    	    	else 
    	    	{
    	    	    NoViableAltException nvae_d8s0 =
    	    	        new NoViableAltException("", 9, 0, input, 1);

    	    	    throw nvae_d8s0;
    	    	}
    	    	switch (alt8) 
    	    	{
    	    	    case 1 :
    	    	        {
    	    	        	PushFollow(Follow._type_in_functionHeader692);
    	    	        	type22 = type();
    	    	        	PopFollow();


    	    	        }
    	    	        break;
    	    	    case 2 :
    	    	        {
    	    	        	NONE17=(CommonTree)Match(input,NONE,Follow._NONE_in_functionHeader696); 

    	    	        }
    	    	        break;

    	    	}

    	    	ID18=(CommonTree)Match(input,ID,Follow._ID_in_functionHeader701); 
    	    	USER_FLAGS19=(CommonTree)Match(input,USER_FLAGS,Follow._USER_FLAGS_in_functionHeader703); 
    	    	int alt9=2;
    	    	int LA9_0 = input.LA(1);

    	    	if ( (LA9_0 == PARAM) )
    	    	{
    	    	    alt9 = 1;
    	    	}
    	    	switch (alt9) 
    	    	{
    	    	    case 1 :
    	    	        {
    	    	        	PushFollow(Follow._callParameters_in_functionHeader705);
    	    	        	callParameters21 = callParameters();
    	    	        	PopFollow();


    	    	        }
    	    	        break;

    	    	}

    	    	int alt10=2;
    	    	int LA10_0 = input.LA(1);

    	    	if ( (LA10_0 == DOCSTRING) )
    	    	{
    	    	    alt10 = 1;
    	    	}
    	    	switch (alt10) 
    	    	{
    	    	    case 1 :
    	    	        {
    	    	        	DOCSTRING20=(CommonTree)Match(input,DOCSTRING,Follow._DOCSTRING_in_functionHeader708); 

    	    	        }
    	    	        break;

    	    	}


    	    	Match(input, TokenTypes.Up, null); 

    	    	        // With no PARAM children this stores null, replacing the empty list that
    	    	        // function set as a default.
    	    	        function_stack.Peek().funcParams = (callParameters21 != null) ? callParameters21.Params : null;
    	    	        // When a type subtree was matched, its TypeString becomes the return type;
    	    	        // otherwise the NONE token's text is used. For example, a header that
    	    	        // begins with NONE stores that token's text.
    	    	        function_stack.Peek().returnType = (((type22 != null) ? ((CommonTree)type22.Start) : null) != null) ? ((type22 != null) ? type22.TypeString : null) : NONE17.Text;
    	    	        // The function name is built from the plain identifier text; unlike remote
    	    	        // events, functions get no mangled name.
    	    	        function_stack.Peek().funcName = new ScriptFunctionName(ID18.Text);
    	    	        function_stack.Peek().userFlags = USER_FLAGS19.Text;

    	    	        if (DOCSTRING20 != null)
    	    	        {
    	    	          function_stack.Peek().docString = DOCSTRING20.Text;
    	    	        }

    	    	        
    	    	        // An empty property name means an ordinary or state function, so the type
    	    	        // is looked up by the scope entry's state and the function name and
    	    	        // written straight into funcType.
    	    	        if (function_stack.Peek().propertyName == "")
    	    	        {
    	    	          ObjType.TryGetFunction(function_stack.Peek().state, function_stack.Peek().funcName, out function_stack.Peek().funcType);
    	    	        }
    	    	        else
    	    	        {
    	    	          ScriptPropertyType propType;
    	    	          // For an accessor the property is looked up by name, and its get or set
    	    	          // function is picked by comparing the function's name with PropertyGetC
    	    	          // and PropertySetC.
    	    	          ObjType.TryGetProperty(function_stack.Peek().propertyName, out propType);
    	    	          
    	    	          // A name equal to neither constant leaves funcType as it was, and that
    	    	          // value is then used for the mangling and flag reads below.
    	    	          if (function_stack.Peek().funcName == ScriptFunctionName.PropertyGetC)
    	    	          {
    	    	            function_stack.Peek().funcType = propType.pGetFunction;
    	    	          }
    	    	          else if (function_stack.Peek().funcName == ScriptFunctionName.PropertySetC)
    	    	          {
    	    	            function_stack.Peek().funcType = propType.pSetFunction;
    	    	          }
    	    	        }
    	    	        
    	    	        // Runs only after funcType has been chosen, and the native and global
    	    	        // flags are copied from that same funcType.
    	    	        MangleFunctionVariables(function_stack.Peek().funcType);
    	    	        function_stack.Peek().isNative = function_stack.Peek().funcType.bNative; 
    	    	        function_stack.Peek().isGlobal = function_stack.Peek().funcType.bGlobal;
    	    	      

    	    }

    	}
        catch (RecognitionException ex) 
    	{
    	    ReportError(ex);
    	    Recover(input,ex);
    	}
        finally
    	{
        }
        return retval;
    }
    // $ANTLR end "functionHeader"

    // $ANTLR start "eventFunc"
    [GrammarRule("eventFunc")]
    private PapyrusGen.eventFunc_return eventFunc(ScriptObjectStateName aState)
    {
        // eventFunc keeps its own stack, separate from function_stack, and eventHeader writes into
        // its top entry.
        eventFunc_stack.Push(new eventFunc_scope(this));
    	PapyrusGen.eventFunc_return retval = new PapyrusGen.eventFunc_return(this);
    	retval.Start = (CommonTree)input.LT(1);


    	    eventFunc_stack.Peek().state = aState; 
    	    // mangledFuncName starts empty and is set by eventHeader, to the mangled name for a
    	    // remote event or the plain name otherwise.
    	    eventFunc_stack.Peek().mangledFuncName = new ScriptFunctionName("");
    	    eventFunc_stack.Peek().returnType = "";
    	    eventFunc_stack.Peek().isNative = false;
    	    eventFunc_stack.Peek().isGlobal = false;
    	    eventFunc_stack.Peek().funcParams = new List<StringTemplate>();
    	    eventFunc_stack.Peek().funcVarDefinitions = new List<StringTemplate>();
    	    eventFunc_stack.Peek().statements = new List<StringTemplate>();
    	    eventFunc_stack.Peek().userFlags = "0";
    	    eventFunc_stack.Peek().docString = "";

    	try
    	{
    	    // The node type picks the branch, and the two branches differ only in the token
    	    // matched and the flag passed to eventHeader.
    	    int alt13=2;
    	    int LA13_0 = input.LA(1);

    	    if ( (LA13_0 == EVENT) )
    	    {
    	        alt13 = 1;
    	    }
    	    else if ( (LA13_0 == REMOTEEVENT) )
    	    {
    	        alt13 = 2;
    	    }
    	    else 
    	    {
    	        NoViableAltException nvae_d13s0 =
    	            new NoViableAltException("", 14, 0, input, 1);

    	        throw nvae_d13s0;
    	    }
    	    switch (alt13) 
    	    {
    	        case 1 :
    	            {
    	            	Match(input,EVENT,Follow._EVENT_in_eventFunc748); 

    	            	Match(input, TokenTypes.Down, null); 
    	            	PushFollow(Follow._eventHeader_in_eventFunc750);
    	            	// false keeps the event's plain name. The header must come before
    	            	// codeBlock, because it sets funcType, which codeBlock uses.
    	            	eventHeader(false);
    	            	PopFollow();

    	            	int alt11=2;
    	            	int LA11_0 = input.LA(1);

    	            	if ( (LA11_0 == BLOCK) )
    	            	{
    	            	    alt11 = 1;
    	            	}
    	            	switch (alt11) 
    	            	{
    	            	    case 1 :
    	            	        {
    	            	        	PushFollow(Follow._codeBlock_in_eventFunc753);
    	            	        	// The body is compiled with the event's function scope, taken
    	            	        	// from the funcType that eventHeader looked up.
    	            	        	codeBlock(eventFunc_stack.Peek().statements, eventFunc_stack.Peek().funcVarDefinitions, eventFunc_stack.Peek().funcType.FunctionScope);
    	            	        	PopFollow();


    	            	        }
    	            	        break;

    	            	}


    	            	Match(input, TokenTypes.Up, null); 

    	            	        // Events render through the same functionDef template as
    	            	        // functions, with the stored name in the funcName attribute.
    	            	        retval.Template = TemplateGroup.GetInstanceOf("functionDef",
    	            	            new Dictionary<string, object>() {
    	            	              { "funcName", eventFunc_stack.Peek().mangledFuncName },
    	            	              { "returnType", eventFunc_stack.Peek().returnType },
    	            	              { "isNative", eventFunc_stack.Peek().isNative },
    	            	              { "isGlobal", eventFunc_stack.Peek().isGlobal },
    	            	              { "funcParams", eventFunc_stack.Peek().funcParams },
    	            	              { "funcVars", eventFunc_stack.Peek().funcVarDefinitions },
    	            	              { "userFlags", eventFunc_stack.Peek().userFlags },
    	            	              { "body", eventFunc_stack.Peek().statements },
    	            	              { "docString", eventFunc_stack.Peek().docString }
    	            	            }
    	            	            );
    	            	         
    	            	        

    	            }
    	            break;
    	        case 2 :
    	            {
    	            	Match(input,REMOTEEVENT,Follow._REMOTEEVENT_in_eventFunc839); 

    	            	Match(input, TokenTypes.Down, null); 
    	            	PushFollow(Follow._eventHeader_in_eventFunc841);
    	            	// true makes eventHeader store the name returned by MangleRemoteEventName;
    	            	// the type lookup still uses the plain name.
    	            	eventHeader(true);
    	            	PopFollow();

    	            	int alt12=2;
    	            	int LA12_0 = input.LA(1);

    	            	if ( (LA12_0 == BLOCK) )
    	            	{
    	            	    alt12 = 1;
    	            	}
    	            	switch (alt12) 
    	            	{
    	            	    case 1 :
    	            	        {
    	            	        	PushFollow(Follow._codeBlock_in_eventFunc844);
    	            	        	// This is the same body handling as in the EVENT branch above.
    	            	        	codeBlock(eventFunc_stack.Peek().statements, eventFunc_stack.Peek().funcVarDefinitions, eventFunc_stack.Peek().funcType.FunctionScope);
    	            	        	PopFollow();


    	            	        }
    	            	        break;

    	            	}


    	            	Match(input, TokenTypes.Up, null); 

    	            	        retval.Template = TemplateGroup.GetInstanceOf("functionDef",
    	            	            new Dictionary<string, object>() {
    	            	              { "funcName", eventFunc_stack.Peek().mangledFuncName },
    	            	              { "returnType", eventFunc_stack.Peek().returnType },
    	            	              { "isNative", eventFunc_stack.Peek().isNative },
    	            	              { "isGlobal", eventFunc_stack.Peek().isGlobal },
    	            	              { "funcParams", eventFunc_stack.Peek().funcParams },
    	            	              { "funcVars", eventFunc_stack.Peek().funcVarDefinitions },
    	            	              { "userFlags", eventFunc_stack.Peek().userFlags },
    	            	              { "body", eventFunc_stack.Peek().statements },
    	            	              { "docString", eventFunc_stack.Peek().docString }
    	            	            }
    	            	            );
    	            	         
    	            	        

    	            }
    	            break;

    	    }

    	          // Name is set after either branch and is the mangled name for a remote event,
    	          // which is the value definitionOrBlock compares.
    	          retval.Name = eventFunc_stack.Peek().mangledFuncName;
    	        
    	}
        catch (RecognitionException ex) 
    	{
    	    ReportError(ex);
    	    Recover(input,ex);
    	}
        finally
    	{
            // The entry is popped in finally, keeping eventFunc_stack balanced after a recovered
            // error.
            eventFunc_stack.Pop();
        }
        return retval;
    }
    // $ANTLR end "eventFunc"
    #endregion Rules

  }
}
