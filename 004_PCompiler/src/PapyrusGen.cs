using System;
using System.Collections.Generic;
using System.Text;
using System.Linq;
using System.IO;
using Antlr.Runtime;
using Hashtable = System.Collections.Hashtable;
using Antlr.Runtime.Tree;
namespace  PCompiler 
{
using Antlr.Runtime;
using IList 		= System.Collections.IList;
using ArrayList 	= System.Collections.ArrayList;

using IDictionary	= System.Collections.IDictionary;
using Hashtable 	= System.Collections.Hashtable;

using Antlr3.ST;

[System.CodeDom.Compiler.GeneratedCode("ANTLR", "3.4.1.9004")]
[System.CLSCompliant(false)]
public partial class PapyrusGen : Antlr.Runtime.Tree.TreeParser 
{
    public const int EOF = -1;
    public const int ALPHA = 4;
    public const int AND = 5;
    public const int ARRAYADD = 6;
    public const int ARRAYCLEAR = 7;
    public const int ARRAYFIND = 8;
    public const int ARRAYFINDSTRUCT = 9;
    public const int ARRAYGET = 10;
    public const int ARRAYGETALLMATCHINGSTRUCTS = 11;
    public const int ARRAYINSERT = 12;
    public const int ARRAYREMOVE = 13;
    public const int ARRAYREMOVELAST = 14;
    public const int ARRAYRFIND = 15;
    public const int ARRAYRFINDSTRUCT = 16;
    public const int ARRAYSET = 17;
    public const int AS = 18;
    public const int AUTO = 19;
    public const int AUTOPROP = 20;
    public const int AUTOREADONLY = 21;
    public const int BASETYPE = 22;
    public const int BETAONLY = 23;
    public const int BLOCK = 24;
    public const int BOOL = 25;
    public const int CALL = 26;
    public const int CALLGLOBAL = 27;
    public const int CALLPARAMS = 28;
    public const int CALLPARENT = 29;
    public const int COLON = 30;
    public const int COMMA = 31;
    public const int COMMENT = 32;
    public const int CONST = 33;
    public const int CUSTOMEVENT = 34;
    public const int CUSTOMEVENTNAME = 35;
    public const int DEBUGONLY = 36;
    public const int DEPENDENTTYPE = 37;
    public const int DIGIT = 38;
    public const int DIVEQUALS = 39;
    public const int DIVIDE = 40;
    public const int DOCSTRING = 41;
    public const int DOT = 42;
    public const int DQUOTE = 43;
    public const int EAT_EOL = 44;
    public const int ELSE = 45;
    public const int ELSEIF = 46;
    public const int ELSETRYLOCKGUARD = 47;
    public const int ENDEVENT = 48;
    public const int ENDFUNCTION = 49;
    public const int ENDGROUP = 50;
    public const int ENDIF = 51;
    public const int ENDLOCKGUARD = 52;
    public const int ENDPROPERTY = 53;
    public const int ENDSTATE = 54;
    public const int ENDSTRUCT = 55;
    public const int ENDTRYLOCKGUARD = 56;
    public const int ENDWHILE = 57;
    public const int EOL = 58;
    public const int EQ = 59;
    public const int EQUALS = 60;
    public const int EVENT = 61;
    public const int EXTENDS = 62;
    public const int FADD = 63;
    public const int FDIVIDE = 64;
    public const int FLOAT = 65;
    public const int FMULTIPLY = 66;
    public const int FNEGATE = 67;
    public const int FSUBTRACT = 68;
    public const int FUNCTION = 69;
    public const int GLOBAL = 70;
    public const int GROUP = 71;
    public const int GT = 72;
    public const int GTE = 73;
    public const int GUARD = 74;
    public const int HEADER = 75;
    public const int HEX_DIGIT = 76;
    public const int IADD = 77;
    public const int ID = 78;
    public const int IDIVIDE = 79;
    public const int IF = 80;
    public const int IMPORT = 81;
    public const int IMULTIPLY = 82;
    public const int INEGATE = 83;
    public const int INTEGER = 84;
    public const int INTERNAL = 85;
    public const int IS = 86;
    public const int ISUBTRACT = 87;
    public const int LBRACE = 88;
    public const int LBRACKET = 89;
    public const int LENGTH = 90;
    public const int LOCKGUARD = 91;
    public const int LPAREN = 92;
    public const int LT = 93;
    public const int LTE = 94;
    public const int MINUS = 95;
    public const int MINUSEQUALS = 96;
    public const int MOD = 97;
    public const int MODEQUALS = 98;
    public const int MULT = 99;
    public const int MULTEQUALS = 100;
    public const int NATIVE = 101;
    public const int NE = 102;
    public const int NEW = 103;
    public const int NEWARRAY = 104;
    public const int NEWSTRUCT = 105;
    public const int NOCODEASSIGN = 106;
    public const int NONE = 107;
    public const int NOT = 108;
    public const int OBJECT = 109;
    public const int OR = 110;
    public const int PARAM = 111;
    public const int PAREXPR = 112;
    public const int PLUS = 113;
    public const int PLUSEQUALS = 114;
    public const int PRIVATE = 115;
    public const int PROPERTY = 116;
    public const int PROPFUNC = 117;
    public const int PROPGET = 118;
    public const int PROPSET = 119;
    public const int PROTECTED = 120;
    public const int PROTECTSFUNCTIONLOGIC = 121;
    public const int RBRACE = 122;
    public const int RBRACKET = 123;
    public const int REMOTEEVENT = 124;
    public const int REQUIRESGUARD = 125;
    public const int RETURN = 126;
    public const int RPAREN = 127;
    public const int SCRIPTEVENTNAME = 128;
    public const int SCRIPTNAME = 129;
    public const int SELFONLY = 130;
    public const int STATE = 131;
    public const int STRCAT = 132;
    public const int STRING = 133;
    public const int STRUCT = 134;
    public const int STRUCTGET = 135;
    public const int STRUCTSET = 136;
    public const int STRUCTVARNAME = 137;
    public const int TRYLOCKGUARD = 138;
    public const int UNARY_MINUS = 139;
    public const int USER_FLAGS = 140;
    public const int VAR = 141;
    public const int VOID = 142;
    public const int WHILE = 143;
    public const int WS = 144;
    public const int WS_CHAR = 145;

    private Dictionary<string, IPapyrusFlag> FlagDict = null;

    // Metadata (in the Papyrus sense) about the object being built, e.g. is it a script or a struct?
    private ScriptObjectType ObjType;

    // Variables used for name-mangling to ensure variables defined at different scope levels have unique names in the AST.
    int CurMangleSuffix = 0;

    // Variable used when generating unique labels for jumping around.
    int CurLabelSuffix = 0;


    private StringTemplateGroup _templateGroup = new StringTemplateGroup("PapyrusGenTemplates", typeof(Antlr3.ST.Language.AngleBracketTemplateLexer));

    protected readonly Antlr.Runtime.Misc.ListStack<script_scope> script_stack = new Antlr.Runtime.Misc.ListStack<script_scope>();
    protected readonly Antlr.Runtime.Misc.ListStack<fieldDefinition_scope> fieldDefinition_stack = new Antlr.Runtime.Misc.ListStack<fieldDefinition_scope>();
    protected readonly Antlr.Runtime.Misc.ListStack<function_scope> function_stack = new Antlr.Runtime.Misc.ListStack<function_scope>();
    protected readonly Antlr.Runtime.Misc.ListStack<eventFunc_scope> eventFunc_stack = new Antlr.Runtime.Misc.ListStack<eventFunc_scope>();
    protected readonly Antlr.Runtime.Misc.ListStack<propertyBlock_scope> propertyBlock_stack = new Antlr.Runtime.Misc.ListStack<propertyBlock_scope>();
    protected readonly Antlr.Runtime.Misc.ListStack<groupBlock_scope> groupBlock_stack = new Antlr.Runtime.Misc.ListStack<groupBlock_scope>();
    protected readonly Antlr.Runtime.Misc.ListStack<structBlock_scope> structBlock_stack = new Antlr.Runtime.Misc.ListStack<structBlock_scope>();
    protected readonly Antlr.Runtime.Misc.ListStack<codeBlock_scope> codeBlock_stack = new Antlr.Runtime.Misc.ListStack<codeBlock_scope>();
    protected readonly Antlr.Runtime.Misc.ListStack<statement_scope> statement_stack = new Antlr.Runtime.Misc.ListStack<statement_scope>();
    protected readonly Antlr.Runtime.Misc.ListStack<l_value_scope> l_value_stack = new Antlr.Runtime.Misc.ListStack<l_value_scope>();
    protected readonly Antlr.Runtime.Misc.ListStack<basic_l_value_scope> basic_l_value_stack = new Antlr.Runtime.Misc.ListStack<basic_l_value_scope>();
    protected readonly Antlr.Runtime.Misc.ListStack<array_atom_scope> array_atom_stack = new Antlr.Runtime.Misc.ListStack<array_atom_scope>();
    protected readonly Antlr.Runtime.Misc.ListStack<array_func_or_id_scope> array_func_or_id_stack = new Antlr.Runtime.Misc.ListStack<array_func_or_id_scope>();
    protected readonly Antlr.Runtime.Misc.ListStack<func_or_id_scope> func_or_id_stack = new Antlr.Runtime.Misc.ListStack<func_or_id_scope>();
    protected readonly Antlr.Runtime.Misc.ListStack<property_set_scope> property_set_stack = new Antlr.Runtime.Misc.ListStack<property_set_scope>();
    protected readonly Antlr.Runtime.Misc.ListStack<struct_set_scope> struct_set_stack = new Antlr.Runtime.Misc.ListStack<struct_set_scope>();
    protected readonly Antlr.Runtime.Misc.ListStack<return_stat_scope> return_stat_stack = new Antlr.Runtime.Misc.ListStack<return_stat_scope>();
    protected readonly Antlr.Runtime.Misc.ListStack<lockBlock_scope> lockBlock_stack = new Antlr.Runtime.Misc.ListStack<lockBlock_scope>();
    protected readonly Antlr.Runtime.Misc.ListStack<tryLockBlock_scope> tryLockBlock_stack = new Antlr.Runtime.Misc.ListStack<tryLockBlock_scope>();
    protected readonly Antlr.Runtime.Misc.ListStack<elseTryLockBlock_scope> elseTryLockBlock_stack = new Antlr.Runtime.Misc.ListStack<elseTryLockBlock_scope>();
    protected readonly Antlr.Runtime.Misc.ListStack<ifBlock_scope> ifBlock_stack = new Antlr.Runtime.Misc.ListStack<ifBlock_scope>();
    protected readonly Antlr.Runtime.Misc.ListStack<elseIfBlock_scope> elseIfBlock_stack = new Antlr.Runtime.Misc.ListStack<elseIfBlock_scope>();
    protected readonly Antlr.Runtime.Misc.ListStack<elseBlock_scope> elseBlock_stack = new Antlr.Runtime.Misc.ListStack<elseBlock_scope>();
    protected readonly Antlr.Runtime.Misc.ListStack<whileBlock_scope> whileBlock_stack = new Antlr.Runtime.Misc.ListStack<whileBlock_scope>();
    protected readonly Antlr.Runtime.Misc.ListStack<function_call_scope> function_call_stack = new Antlr.Runtime.Misc.ListStack<function_call_scope>();

    private void OnError(String  aError, int aLineNumber, int aColumnNumber)
    {

        pErrorHandler?.Invoke(this, new InternalErrorEventArgs(aError, aLineNumber, aColumnNumber));
    }

    public override void DisplayRecognitionError(String[]  aTokenNames, Antlr.Runtime.RecognitionException aException)
    {
        var errorHeader = GetErrorMessage(aException, aTokenNames);
        OnError(errorHeader, aException.Line, aException.CharPositionInLine);
    }

    #region Parameter Set-Get


    /// <summary>
    /// Sets the flags known to be used by the compiler
    /// </summary>
    internal Dictionary<string, IPapyrusFlag> KnownUserFlags
    {
        set
        {
            FlagDict = value;
        }
    }




    /// <summary>
    /// Takes an input string and converts it into quoted form, as specified by the BNF for StringLiteral:  
    /// Double-quote, characters except double-quote and escaping characters (\, r, n, t, ", '), double-quote
    /// </summary>
    private string MakeQuotedString(string aOriginalString)
    {
        StringBuilder quotedStringBuilder = new StringBuilder(aOriginalString);

        quotedStringBuilder.Replace(@"\", @"\\"); // replace backslash first, before we introduce escaping backslashes
        quotedStringBuilder.Replace("\n", @"\n");
        quotedStringBuilder.Replace("\r", @"\r");
        quotedStringBuilder.Replace("\t", @"\t");
        quotedStringBuilder.Replace("\"", @"\""");

        quotedStringBuilder.Insert(0, '\"');
        quotedStringBuilder.Append('\"');

        return quotedStringBuilder.ToString();
    }

    private void HandleUngroupedProperties(List<string> aUngroupedProps, List<StringTemplate> aGroupDefinitions)
    {
        if (aUngroupedProps.Count > 0)
        {
            StringTemplate propTemplate = TemplateGroup.GetInstanceOf("propertyGroup");

            propTemplate.SetAttribute("name", "");
            propTemplate.SetAttribute("userFlags", "0");
            propTemplate.SetAttribute("docString", "");

            var propsInGroup = new List<StringTemplate>();
            foreach (string ungroupedProp in aUngroupedProps)
            {
                StringTemplate propInGroupTemplate = TemplateGroup.GetInstanceOf("propertyInGroup");

                propInGroupTemplate.SetAttribute("name", ungroupedProp);

                propsInGroup.Add(propInGroupTemplate);
            }

            propTemplate.SetAttribute("propertiesInGroup", propsInGroup);

            aGroupDefinitions.Add(propTemplate);
        }
    }

    private List<StringTemplate> GenerateScopeExitExpressions(ScriptScope aScope, int aLineNumber)
    {
        var lockExpressions = new List<StringTemplate>(); // innermost guards will be added first

        var lockLists = aScope.BuildGuardsToUnlockOnExit();
        lockLists.Reverse();

        foreach (var lockList in lockLists)
        {
            StringTemplate unlockGuardTemplate = TemplateGroup.GetInstanceOf("unlockGuards");
            unlockGuardTemplate.SetAttribute("names", lockList);
            unlockGuardTemplate.SetAttribute("lineNo", aLineNumber);

            lockExpressions.Add(unlockGuardTemplate);
        }

        return lockExpressions;
    }
    #endregion


    #region Mangling Functions
    private ScriptFunctionName MangleRemoteEventName(ScriptFunctionName aOriginalName)
    {
        var nameSplit = aOriginalName.Name.Split('.');
        string objectName = aOriginalName.Name;
        if (nameSplit.Length >= 2)
        {
            objectName = nameSplit[0] + "_" + nameSplit[1];
        }

        return new ScriptFunctionName("::remote_" + objectName);
    }

    private string MangleVariableName(string aOriginalName)
    {
        string result = $"::mangled_{aOriginalName}_{CurMangleSuffix}";
        CurMangleSuffix++;

        return result;
    }

    private void MangleFunctionVariables(ScriptFunctionType aFunction)
    {
        MangleScopeVariables(aFunction.FunctionScope, new HashSet<string>());
    }

    private void MangleScopeVariables(ScriptScope aCurrentScope, HashSet<string> aAlreadyDefinedVars)
    {
        // For each variable in the current scope...
        foreach (var varEntry in aCurrentScope.Variables)
        {
            string varName = varEntry.Key.ToLowerInvariant();

            // Was this variable already defined in a enclosing scope?
            if (aAlreadyDefinedVars.Contains(varName))
            {
                // Yes, in which case we need to mangle the name to prevent collisions.
                aCurrentScope.pMangledVarNames.Add(varName, MangleVariableName(varEntry.Key));
            }
            else
            {
                // No var with that name already defined in an enclosing scope.
                aAlreadyDefinedVars.Add(varName);
            }
        }

        // Recurse into child scopes.
        foreach (var childScope in aCurrentScope.Children)
        {
            MangleScopeVariables(childScope, aAlreadyDefinedVars);
        }
    }
    #endregion



    private string GenerateLabel()
    {
        string result = $"label{CurLabelSuffix}";
        CurLabelSuffix++;

        return result;
    }



    //////// Papyrus Compile Info Setup
    static DateTime UnixEpoc => new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);

    static long ToUnixTime(DateTime aDateTime)
    {
        return Convert.ToInt64((aDateTime - UnixEpoc).TotalSeconds);
    }

    private string GetFileModTimeUnix(string aFilename) 
    {
        FileInfo srcFileInfo = new FileInfo(aFilename);
        return ToUnixTime(srcFileInfo.LastWriteTime.ToUniversalTime()).ToString();
    }

    private string GetCompileTimeUnix()
    {
        return ToUnixTime(DateTime.UtcNow).ToString();
    }

    // Figure out which user flags were used, so we can generate legacy papyrus code for them
    private Dictionary<string, int> ConstructUserFlagRefInfo()
    {
        Dictionary<string, int> result = new Dictionary<string, int>();
        foreach (var kvp in FlagDict)
        {
            if (kvp.Value is SinglePapyrusFlag)
            {
                result.Add(kvp.Key, ((SinglePapyrusFlag)kvp.Value).Index);
            }
        }

        return result;
    }



    public PapyrusGen( ITreeNodeStream input )
    		: this( input, new RecognizerSharedState() ) {}

    public PapyrusGen( ITreeNodeStream input, RecognizerSharedState state )
    		: base(input, state) {
    }
    
    public StringTemplateGroup TemplateGroup
    {
        get { return _templateGroup; }
        set { _templateGroup = value; }
    }
    
    public override String[] TokenNames {
    	get { return PapyrusGen.tokenNames; }
    }
    
    public override String GrammarFileName {
    	get { return "PapyrusGen.g3"; }
    }

    internal event InternalErrorEventHandler pErrorHandler;

    [Antlr.Runtime.GrammarRuleAttribute("script")]
	public Antlr.Runtime.Tree.TemplateTreeRuleReturnScope<StringTemplate, Antlr.Runtime.Tree.CommonTree> script(String aSourceFilename, ScriptObjectType aObj) {
		script_stack.Push(new script_scope(this));

		Antlr.Runtime.Tree.TemplateTreeRuleReturnScope<StringTemplate, Antlr.Runtime.Tree.CommonTree> retval = new Antlr.Runtime.Tree.TemplateTreeRuleReturnScope<StringTemplate, Antlr.Runtime.Tree.CommonTree>();
		retval.Start = ((Antlr.Runtime.Tree.CommonTree)input.LT(1));


        script_stack.Peek().objName = "";
        script_stack.Peek().parentName = "";
        script_stack.Peek().objStructDefinitions = new List<StringTemplate>();
        script_stack.Peek().objVarDefinitions = new List<StringTemplate>();
        script_stack.Peek().objGuardDefinitions = new List<StringTemplate>();
        script_stack.Peek().objPropDefinitions = new List<StringTemplate>();
        script_stack.Peek().objPropGroupDefinitions = new List<StringTemplate>();
        script_stack.Peek().objUngroupedProps = new List<string>();

        script_stack.Peek().initialState = ScriptObjectStateName.EmptyC;
        script_stack.Peek().objEmptyState = new List<StringTemplate>();
        script_stack.Peek().states = new Dictionary<ScriptObjectStateName, string>();

        script_stack.Peek().hasBeginStateEvent = false;
        script_stack.Peek().hasEndStateEvent = false;

        script_stack.Peek().modTimeUnix = "";
        script_stack.Peek().compileTimeUnix = "";
        script_stack.Peek().fileName = "";
        script_stack.Peek().userName = "";
        script_stack.Peek().computerName = "";
        script_stack.Peek().objFlags = "";
        script_stack.Peek().docString = "";
        script_stack.Peek().constFlag = "";

        ObjType = aObj;

		try 
    	{
    	    {
    	    	Match(input,OBJECT,Follow._OBJECT_in_script82); 

    	    	Match(input, TokenTypes.Down, null); 
    	    	PushFollow(Follow._header_in_script84);
    	    	header();
    	    	PopFollow();

    	    	while (true) 
    	    	{
    	    	    int alt1 = 2;
    	    	    try 
    	    	    {
    	    	        int LA1_0 = input.LA(1);

    	    	        if ( (LA1_0 == AUTOPROP || LA1_0 == EVENT || LA1_0 == FUNCTION || LA1_0 == GROUP || LA1_0 == GUARD || LA1_0 == PROPERTY || LA1_0 == REMOTEEVENT || LA1_0 == STATE || LA1_0 == STRUCT || LA1_0 == VAR) )
    	    	        {
    	    	            alt1 = 1;
    	    	        }


    	    	    }
    	    		finally 
    	    	    {
    	    	    	// Do nothing
    	    	    }

    	    	    if (alt1 != 1)
    	    	    {
    	    	        break;
    	    	    }

    	    	    PushFollow(Follow._definitionOrBlock_in_script86);
    	    	    definitionOrBlock();
    	    	    PopFollow();
    	    	}

    	    	Match(input, TokenTypes.Up, null); 

    	    	script_stack.Peek().modTimeUnix = GetFileModTimeUnix(aSourceFilename);
    	    	script_stack.Peek().compileTimeUnix = GetCompileTimeUnix();
    	    	script_stack.Peek().fileName = MakeQuotedString(Path.GetFileName(aSourceFilename));
    	    	script_stack.Peek().userName = MakeQuotedString("<SUPPRESSED>");
    	    	script_stack.Peek().computerName = MakeQuotedString("<SUPPRESSED>");

    	    	script_stack.Peek().userFlagsRef = ConstructUserFlagRefInfo();

    	    	HandleUngroupedProperties(script_stack.Peek().objUngroupedProps, script_stack.Peek().objPropGroupDefinitions);

    	    	{
    	    	    retval.Template = TemplateGroup.GetInstanceOf("object",
    	    	    new System.Collections.Generic.Dictionary<string, object>() {{"objName", script_stack.Peek().objName}, {"parent", script_stack.Peek().parentName}, {"const", script_stack.Peek().constFlag}, {"structDefs", script_stack.Peek().objStructDefinitions}, {"variableDefs", script_stack.Peek().objVarDefinitions}, {"guardDefs", script_stack.Peek().objGuardDefinitions}, {"properties", script_stack.Peek().objPropDefinitions}, {"propertyGroups", script_stack.Peek().objPropGroupDefinitions}, {"initialState", script_stack.Peek().initialState}, {"emptyStateFuncs", script_stack.Peek().objEmptyState}, {"stateFuncs", script_stack.Peek().states}, {"fileName", script_stack.Peek().fileName}, {"modTimeUnix", script_stack.Peek().modTimeUnix}, {"compileTimeUnix", script_stack.Peek().compileTimeUnix}, {"userName", script_stack.Peek().userName}, {"computerName", script_stack.Peek().computerName}, {"userFlags", script_stack.Peek().objFlags}, {"userFlagsRef", script_stack.Peek().userFlagsRef}, {"docString", script_stack.Peek().docString}}
    	    	    );
    	    	    

    	    	}


    	    }

    	}
    	catch (RecognitionException e)
    	{
    	    ReportError(e);
    		Recover(input,e);
    	}
    	finally 
    	{
        	script_stack.Pop();
        }
        return retval;
    }

    [Antlr.Runtime.GrammarRuleAttribute("header")]
	private Antlr.Runtime.Tree.TemplateTreeRuleReturnScope<StringTemplate, Antlr.Runtime.Tree.CommonTree> header() {

		Antlr.Runtime.Tree.TemplateTreeRuleReturnScope<StringTemplate, Antlr.Runtime.Tree.CommonTree> retval = new Antlr.Runtime.Tree.TemplateTreeRuleReturnScope<StringTemplate, Antlr.Runtime.Tree.CommonTree>();
		retval.Start = ((Antlr.Runtime.Tree.CommonTree)input.LT(1));


		Antlr.Runtime.Tree.CommonTree objName1 = null;
		Antlr.Runtime.Tree.CommonTree scriptName2 = null;
		Antlr.Runtime.Tree.CommonTree flags3 = null;
		Antlr.Runtime.Tree.CommonTree DocString4 = null;

		try 
    	{
    	    {
    	    objName1 = (Antlr.Runtime.Tree.CommonTree)Match(input,ID,Follow._ID_in_header276); 

    	    Match(input, TokenTypes.Down, null); 

    	    flags3 = (Antlr.Runtime.Tree.CommonTree)Match(input,USER_FLAGS,Follow._USER_FLAGS_in_header278); 

    	    int alt2 = 2;
    	    try 
    	    {
    	        int LA2_0 = input.LA(1);

    	        if ( (LA2_0 == ID) )
    	        {
    	            alt2 = 1;
    	        }
    	    }
    		finally 
    	    {
    	    	// Do nothing
    	    }
    	    switch (alt2) 
    	    {
    	        case 1 :
    	            {
    	            	scriptName2=(Antlr.Runtime.Tree.CommonTree)Match(input,ID,Follow._ID_in_header282); 

    	            }
    	            break;

    	    }

    	    int alt3 = 2;
    	    try 
    	    {
    	        int LA3_0 = input.LA(1);

    	        if ( (LA3_0 == DOCSTRING) )
    	        {
    	            alt3 = 1;
    	        }
    	    }
    		finally 
    	    {
    	    	// Do nothing
    	    }
    	    switch (alt3) 
    	    {
    	        case 1 :
    	            {
    	            	DocString4=(Antlr.Runtime.Tree.CommonTree)Match(input,DOCSTRING,Follow._DOCSTRING_in_header285); 

    	            }
    	            break;

    	    }


    	    Match(input, TokenTypes.Up, null); 

    	    script_stack.Peek().objName = objName1.Text;

    	    script_stack.Peek().objFlags = flags3.Text;

    	    if (scriptName2 != null)
    	    {
    	        script_stack.Peek().parentName = scriptName2.Text;
    	    }

    	    if (this.ObjType.Const)
    	    {
    	        script_stack.Peek().constFlag = "const";
    	    }

    	    if (DocString4 != null)
    	    {
    	        script_stack.Peek().docString = DocString4.Text;
    	    }

    	    }

    	}
    	catch (RecognitionException e)
    	{
    	    ReportError(e);
    		Recover(input,e);
    	}
    	finally 
    	{
        }
        return retval;
    }
}
} // namespace PCompiler
