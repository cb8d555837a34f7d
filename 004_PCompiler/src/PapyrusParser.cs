namespace PCompiler {
	using System;
	using System.Collections.Generic;
	using Antlr.Runtime;
	using Hashtable       = System.Collections.Hashtable;


	using Antlr.Runtime.Tree;

[System.CodeDom.Compiler.GeneratedCodeAttribute("ANTLR", "3.4.1.9004")]
[System.CLSCompliant(false)]
 public partial class PapyrusParser : Parser
 {
    private ScriptObjectType pObjType;
    private IToken pParentObjName;
    
    private void AddImport(string asItem, IToken apErrorToken)
    {
        string sItem = asItem.ToLowerInvariant();
        if(pImportedItems.ContainsKey(sItem))
        {
            OnError(string.Format("{0} imported more then once", asItem), apErrorToken.Line, apErrorToken.CharPositionInLine);
        }
        else
        {
            pImportedItems.Add(sItem, apErrorToken);
        }
    }
    
    public ScriptObjectType ParsedObject
    {
        get
        {
            return pObjType;
        }
    }
    
    public IToken ParentObjName
    {
        get
        {
            return pParentObjName;
        }
    }
    
    // Known user flags
    private Dictionary<string, IPapyrusFlag> pFlagDict;
    
    // User flags
    private const uint UserFlagC = 0x0000;
    
    // System flags
    private const uint SystemFlagNativeC                    = 0x0001;    // Scripts & Functions
    private const uint SystemFlagGlobalC                    = 0x0002;    // Functions
    private const uint SystemFlagAutoC                      = 0x0004;    // Scripts
    private const uint SystemFlagAutoReadOnlyC              = 0x0008;    // Scripts
    private const uint SystemFlagDebugOnlyC                 = 0x0010;    // Functions
    private const uint SystemFlagConstC                     = 0x0020;    // Scripts
    private const uint SystemFlagBetaOnlyC                  = 0x0040;    // Scripts & Functions
    private const uint SystemFlagRequiresGuardC             = 0x0080;    // Functions
    private const uint SystemFlagProtectsFunctionLogicC     = 0x0100;    // Functions    
    private const uint SystemFlagSelfOnlyC                  = 0x0200;    // Functions    
    
    // general access permission modifiers
    private const uint SystemFlagPrivateC                   = 0x0400;
    private const uint SystemFlagProtectedC                 = 0x0800;
    private const uint SystemFlagInternalC                  = 0x1000;

    // all access modifiers
    private const uint SystemFlagAllAccessModifiersC        = 0x1e00;  // Variables, Functions, Properties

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

    private ITreeAdaptor adaptor;
    private DFA8 dfa8;
    private DFA13 dfa13;
    private DFA15 dfa15;
    private DFA17 dfa17;
    private DFA20 dfa20;
    private DFA76 dfa76;

    internal Dictionary<string, IPapyrusFlag> KnownUserFlags
    {
        set
        {
            pFlagDict = value;
        }
    }

    private ScriptVariableType ConstructVarType(string asType, IToken apInitialValue)
    {
        ScriptVariableType Type = new ScriptVariableType(asType);
        if(apInitialValue != null)
        {
            Type.InitialValue = apInitialValue.Text;
        }
        return Type;
    }

    private string ConvertIdListToType(IToken apFirstIDToken, IList<IToken> apIDTokensA)
    {
        string sType = apFirstIDToken.Text;
        if(apIDTokensA != null)
        {
            foreach(IToken Token in apIDTokensA)
            {
                sType = sType + ":" + Token.Text;
            }
        }
        
        return sType;
    }

    private void SetAutoState(ScriptObjectStateName aState, IToken apAutoToken)
    {
        if(pObjType.AutoState != ScriptObjectStateName.EmptyC && pObjType.AutoState != aState)
        {
            OnError(string.Format("script already has the automatic state set to {0}, cannot have more then one", pObjType.AutoState), apAutoToken.Line, apAutoToken.CharPositionInLine);
        }
        else
        {
            pObjType.AutoState = aState;
        }
    }

    private void AddObjectVariable(string aName, ScriptVariableType aType, string aRequiredGuard, IToken aSourceToken)
    {
        if(pObjType.Native || pObjType.Const && !aType.IsConst)
        {
            OnError((pObjType.Native ? "native" : "const") + " scripts may not contain data, script variable " + aName + " cannot be defined", aSourceToken.Line, aSourceToken.CharPositionInLine);
        }
        
        if(!pObjType.TrySetVariable(aName, aType, aRequiredGuard))
        {
            OnError("script variable " + aName + " already defined", aSourceToken.Line, aSourceToken.CharPositionInLine);
        }
    }
    
    private void AddObjectGuard(string aName, ScriptObjectType.GuardType aGuardType, IToken aSourceToken)
    {
        if(pObjType.Native)
        {
            OnError("native scripts may not contain data, script guard " + aName + " cannot be defined", aSourceToken.Line, aSourceToken.CharPositionInLine);
        }
        
        if(!pObjType.TrySetGuard(aName, aGuardType))
        {
            OnError("script guard " + aName + " already defined", aSourceToken.Line, aSourceToken.CharPositionInLine);
        }
    }

    private void AddObjectCustomEvent(string asName, IToken apSourceToken)
    {
        if(pObjType.Native)
        {
            OnError(string.Format("native scripts may not contain custom events, custom event {0} cannot be defined", asName), apSourceToken.Line, apSourceToken.CharPositionInLine);
        }
        
        if(!pObjType.TrySetCustomEvent(asName))
        {
            OnError(string.Format("custom event {0} already defined", asName), apSourceToken.Line, apSourceToken.CharPositionInLine);
        }
    }
    
    private void AddObjectProperty(ScriptVariableType aType, string aName, IToken aSourceToken, bool aHasShadowVariable, MemberAccessType aAccessModifier, InstanceAccessType aInstanceAccess)
    {
        string sLowerName = aName.ToLowerInvariant();
        if(sLowerName == "self" || sLowerName == "parent")
        {
            OnError("you cannot have a property named " + aName, aSourceToken.Line, aSourceToken.CharPositionInLine);
        }
        
        if(aHasShadowVariable)
        {
            if(pObjType.Native)
            {
                OnError("native scripts may not contain data, script auto property " + aName + " cannot be defined", aSourceToken.Line, aSourceToken.CharPositionInLine);
            }
            if(pObjType.Const && !aType.IsConst)
            {
                OnError("const scripts may only contain const auto properties. Property " + aName + " cannot be defined", aSourceToken.Line, aSourceToken.CharPositionInLine);
            }
        }

        if(!pObjType.TrySetProperty(aName, aType, aHasShadowVariable, aAccessModifier, aInstanceAccess))
        {
            OnError("script property " + aName + " already defined", aSourceToken.Line, aSourceToken.CharPositionInLine);
        }
    }
    
    private void AddObjectGroup(string asName, IToken apSourceToken)
    {
        if(!pObjType.TrySetGroup(asName))
        {
            OnError(string.Format("script group {0} already defined", asName), apSourceToken.Line, apSourceToken.CharPositionInLine);
        }
    }
    
    private void AddObjectStruct(string asName, IToken apSourceToken)
    {
        if(!pObjType.TrySetStruct(asName, new ScriptStructType(pObjType, asName)))
        {
            OnError(string.Format("script struct {0} already defined", asName), apSourceToken.Line, apSourceToken.CharPositionInLine);
        }
    }
    
    private void AddStructVariable(string asStructName, string asVarName, ScriptVariableType apVarType, IToken apSourceToken)
    {
        ScriptStructType StructType;
        if(pObjType.TryGetStruct(asStructName, out StructType))
        {
            if(!StructType.TrySetVariable(asVarName, apVarType))
            {
                OnError(string.Format("struct variable {0} already defined", asVarName), apSourceToken.Line, apSourceToken.CharPositionInLine);
            }
        }
        else
        {
            OnError(string.Format("internal error: cannot find struct {0}", asStructName), apSourceToken.Line, apSourceToken.CharPositionInLine);
        }        
    }
    
    private void TrySetPropertyFunction(string aPropName, ScriptFunctionType apFunctionType, IToken apSourceToken)
    {
        ScriptPropertyType PropType;
        if(pObjType.TryGetProperty(aPropName, out PropType))
        {
            if(apFunctionType.Name == ScriptFunctionName.PropertyGetC)
            {
                if(PropType.pGetFunction == null)
                {
                    PropType.pGetFunction = apFunctionType;
                }
                else
                {
                    OnError("script property " + aPropName + " already has a get function defined", apSourceToken.Line, apSourceToken.CharPositionInLine);
                }
            }
            else if(apFunctionType.Name == ScriptFunctionName.PropertySetC)
            {
                if(PropType.pSetFunction == null)
                {
                    PropType.pSetFunction = apFunctionType;
                }
                else
                {
                    OnError("script property " + aPropName + " already has a set function defined", apSourceToken.Line, apSourceToken.CharPositionInLine);
                }
            }
            else
            {
                OnError("script property " + aPropName + " can only contain get or set functions", apSourceToken.Line, apSourceToken.CharPositionInLine);
            }
        }
        else
        {
            OnError("internal error: cannot find property " + aPropName, apSourceToken.Line, apSourceToken.CharPositionInLine);
        }    
    }
    
    private void AddObjectFunction(ScriptFunctionName aName, ScriptFunctionType apType, IToken apSourceToken, bool aIsEvent)
    {
        AddObjectFunction(ScriptObjectStateName.EmptyC, aName, apType, apSourceToken, aIsEvent);
    }
    
    private void AddObjectFunction(ScriptObjectStateName aStateName, ScriptFunctionName aName, ScriptFunctionType apType, IToken apSourceToken, bool aIsEvent)
    {
        if(!pObjType.TrySetFunction(aStateName, aName, apType))
        {
            string sFuncType = aIsEvent ? "event" : "function";
            OnError(string.Format("script {0} {1} already defined in the same state", sFuncType, aName), apSourceToken.Line, apSourceToken.CharPositionInLine);
        }
    }
    
    private void AddFunctionParameter(List<string> apParamNamesA, List<ScriptVariableType> apParamTypesA, string asName, ScriptVariableType apType, string asDefaultValue, IToken apErrorToken)
    {
        if(asDefaultValue != null)
        {
            apType.InitialValue = asDefaultValue;
        }
        
        if(apParamNamesA.IndexOf(asName.ToLowerInvariant()) == -1)
        {
            apParamNamesA.Add(asName.ToLowerInvariant());
            apParamTypesA.Add(apType);
        }
        else
        {
            OnError(string.Format("parameter {0} already defined", asName), apErrorToken.Line, apErrorToken.CharPositionInLine);
        }
    }
    
    private void AddLocalVariable(ScriptScope apCurrentScope, string asName, ScriptVariableType apType, IToken apSourceToken)
    {
        ScriptVariableType ExistingVarType;
        if(pObjType.TryGetVariable(asName, out ExistingVarType))
        {
            OnError(string.Format("function variable {0} already defined in the containing script", asName), apSourceToken.Line, apSourceToken.CharPositionInLine);
        }
        else if(apCurrentScope.VariableWouldShadow(asName))
        {
            OnError(string.Format("function variable {0} may not shadow a previously defined variable", asName), apSourceToken.Line, apSourceToken.CharPositionInLine);
        } 
        else if(!apCurrentScope.TryDefineVariable(asName, apType))
        {
            OnError(string.Format("function variable {0} already defined in the same scope", asName), apSourceToken.Line, apSourceToken.CharPositionInLine);
        }
    }
    
    private void AddLocksToScope(List<IToken> aGuards, ScriptScope aCurrentScope)
    {
        foreach(IToken GuardToken in aGuards)
        {
            string sGuardName = GuardToken.Text;
            if(!aCurrentScope.TryAddLock(sGuardName, true))
            {
                OnError("guard " + sGuardName + " is already locked, and does not need to be locked again", GuardToken.Line, GuardToken.CharPositionInLine);
            }
        }
    }

    private CommonTree CreateDefaultValueTree(ScriptVariableType apType, IToken apSourceToken)
    {
        CommonTree DefaultValueTree = null;
        
        if(apType.IsArray || apType.IsObjectType)
        {
            DefaultValueTree = new CommonTree(CreateToken(apSourceToken, NONE, "none"));
        }
        else
        {
            IToken DefaultValueToken = null;
            switch(apType.VarType)
            {
            case "none":
                DefaultValueToken = CreateToken(apSourceToken, NONE, "none");
                break;
            case "int":
                DefaultValueToken = CreateToken(apSourceToken, INTEGER, "0");
                break;
            case "float":
                DefaultValueToken = CreateToken(apSourceToken, FLOAT, "0.0");
                break;
            case "string":
                DefaultValueToken = CreateToken(apSourceToken, STRING, "\"\"");
                break;
            case "bool":
                DefaultValueToken = CreateToken(apSourceToken, BOOL, "false");
                break;
            case "var":
                DefaultValueToken = CreateToken(apSourceToken, NONE, "none");
                break;
            default:
                OnError(string.Format("cannot calculate default value of unknown type {0}", apType.VarType), apSourceToken.Line, apSourceToken.CharPositionInLine);
                DefaultValueToken = CreateToken(apSourceToken, NONE, "none");
                break;
            }
            DefaultValueTree = new CommonTree(DefaultValueToken);
        }
        
        return DefaultValueTree;
    }

    private void GenerateReservedFunctionVars(ScriptFunctionType apFunctionType)
    {
        // all non-global functions have an implicit "self" and "parent" variable defined
        if(!apFunctionType.bGlobal)
        {
            apFunctionType.FunctionScope.TryDefineVariable("self", new ScriptVariableType(pObjType.Name));
            apFunctionType.FunctionScope.FlagVarAsDefined("self");
            
            if(pParentObjName != null && pParentObjName.Text != "")
            {
                apFunctionType.FunctionScope.TryDefineVariable("parent", new ScriptVariableType(pParentObjName.Text));
                apFunctionType.FunctionScope.FlagVarAsDefined("parent");
            }

            // create "__state" variable, used in state managment switch
            apFunctionType.FunctionScope.TryDefineVariable("__state", new ScriptVariableType("string"));
            apFunctionType.FunctionScope.FlagVarAsDefined("__state");
            apFunctionType.FunctionScope.pMangledVarNames.Add("__state", "::state");
        }
    }

    private void CheckObjectName(string asNameToken, IToken apErrorToken)
    {
        if(asNameToken.ToLowerInvariant() == "self" || asNameToken.ToLowerInvariant() == "parent")
        {
            OnError(string.Format("script name {0} is invalid, please pick a different one", asNameToken), apErrorToken.Line, apErrorToken.CharPositionInLine);
        }
    }
    
    private IToken CreateToken(IToken apBaseToken, int aiType, string asText)
    {
        return new CommonToken(apBaseToken){ Type = aiType, Text = asText };
    }
    
    private CommonTree CreateAutoPropertyVarTree(string aVarName, ITree aTypeTree, ScriptVariableType aType, string aVarUserFlags, ITree aVarInitialValue
                                                , string aRequiredGuard, IToken aRootToken)
    {
        IToken VarToken = CreateToken(aRootToken, VAR, "variable");
        IToken IDToken = CreateToken(aRootToken, ID, aVarName);
        IToken UserFlagsToken = CreateToken(aRootToken, USER_FLAGS, aVarUserFlags);
    
        // build tree for variable
        CommonTree VarTree = new CommonTree(VarToken);
        VarTree.AddChild(aTypeTree);
        VarTree.AddChild(new CommonTree(IDToken));
        VarTree.AddChild(new CommonTree(UserFlagsToken));
        
        if(aType.IsConst)
        {
            IToken ConstToken = CreateToken(aRootToken, CONST, "const");
            VarTree.AddChild(new CommonTree(ConstToken));
        }
        if(aVarInitialValue != null)
        {
            VarTree.AddChild(aVarInitialValue);
        }
        
        AddObjectVariable(aVarName, aType, aRequiredGuard, aRootToken);
        
        return VarTree;
    }
    
    private CommonTree CreateTypeTree(ScriptVariableType apType, IToken apRootToken)
    {
        CommonTree TypeTree = new CommonTree();
        {
            int aiElementTokenType = apType.IsObjectType ? ID : BASETYPE;
            string asType = apType.VarType;
            
            if(apType.IsArray)
            {
                asType = apType.ArrayElementType;
                aiElementTokenType = apType.IsElementObjectType ? ID : BASETYPE;
            }
        
            IToken ElementTypeToken = CreateToken(apRootToken, aiElementTokenType, asType);
            TypeTree.AddChild(new CommonTree(ElementTypeToken));
            
            // add brackets for array types
            if(apType.IsArray)
            {
                IToken BracketLeftToken = CreateToken(apRootToken, LBRACKET, "[");
                TypeTree.AddChild(new CommonTree(BracketLeftToken));
                IToken BracketRightToken = CreateToken(apRootToken, RBRACKET, "]");
                TypeTree.AddChild(new CommonTree(BracketRightToken));
            }
        }
        
        return TypeTree;
    }
    
    private CommonTree CreateAutoPropertyTree(ITree aHeader, string aPropertyName, ScriptVariableType aType, string aVarUserFlags, ITree aVarInitialValue
                                             , string aRequiredGuard)
    {    
        IToken RootToken = ((CommonTree)aHeader).Token;
        
        CommonTree TypeTree = CreateTypeTree(aType, RootToken);
    
        string sMangledVariableName = "";
        ScriptPropertyType PropType;
        if(pObjType.TryGetProperty(aPropertyName, out PropType))
        {
            sMangledVariableName = PropType.MangledShadowVariableName;
        }
        
        if(sMangledVariableName.Length == 0)
        {
            OnError("script does not appear to have a properly-constructed auto property named " + aPropertyName, aHeader.Line, aHeader.CharPositionInLine);
        }
        
        CommonTree VarTree = CreateAutoPropertyVarTree(sMangledVariableName, TypeTree, aType, aVarUserFlags, aVarInitialValue, aRequiredGuard, RootToken);

        List<string> RequiredGuards;
        if(!String.IsNullOrEmpty(aRequiredGuard))
        {
            RequiredGuards = new List<string>();
            RequiredGuards.Add(aRequiredGuard);
        }
        else
        {
            RequiredGuards = null;
        }
        
        ScriptFunctionType PropFuncType = new ScriptFunctionType(ScriptFunctionName.PropertyGetC, pObjType.Name, ScriptObjectStateName.EmptyC, aPropertyName, false);
        PropFuncType.pRetType = aType;
        if(RequiredGuards != null)
        {
            PropFuncType.AddRequiredGuards(RequiredGuards);
        }
        TrySetPropertyFunction(aPropertyName, PropFuncType, RootToken);
        
        if(aType.IsConst == false)
        {
            PropFuncType = new ScriptFunctionType(ScriptFunctionName.PropertySetC, pObjType.Name, ScriptObjectStateName.EmptyC, aPropertyName, false);
            PropFuncType.TryAddParam("value", aType);
            if(RequiredGuards != null)
            {
                PropFuncType.AddRequiredGuards(RequiredGuards);
            }
            TrySetPropertyFunction(aPropertyName, PropFuncType, RootToken);
        }
        
        // property tree
        IToken PropToken = CreateToken(RootToken, AUTOPROP, "autoProperty");     
        CommonTree PropTree = new CommonTree(PropToken);
        PropTree.AddChild(aHeader);
        // adding the mangled variable name
        IToken IDToken = CreateToken(RootToken, ID, sMangledVariableName);
        PropTree.AddChild(new CommonTree(IDToken));
        
        CommonTree ResultTree = new CommonTree();     
        ResultTree.AddChild(VarTree);
        ResultTree.AddChild(PropTree);

        return ResultTree;
    }
    
    private CommonTree CreateAutoReadOnlyPropertyGetFunction(string aPropertyName, ITree apValue, ITree apTypeTree, ScriptVariableType apType, IToken apRootToken)
    {
        // Header tree
        CommonTree HeaderTree = new CommonTree(CreateToken(apRootToken, HEADER, "header"));
        HeaderTree.AddChild(apTypeTree);
        HeaderTree.AddChild(new CommonTree(CreateToken(apRootToken, ID, ScriptFunctionName.PropertyGetC.Name)));
        HeaderTree.AddChild(new CommonTree(CreateToken(apRootToken, USER_FLAGS, "0")));

        // Return statement
        CommonTree ReturnTree = new CommonTree(CreateToken(apRootToken, RETURN, "return"));
        ReturnTree.AddChild(apValue);
        
        // block
        CommonTree BlockTree = new CommonTree(CreateToken(apRootToken, BLOCK, "block"));
        BlockTree.AddChild(ReturnTree);
        
        // function type
        CommonTree FunctionTree = new CommonTree(CreateToken(apRootToken, FUNCTION, "function"));
        FunctionTree.AddChild(HeaderTree);
        FunctionTree.AddChild(BlockTree);

        // prop type        
        ScriptFunctionType PropFuncType = new ScriptFunctionType(ScriptFunctionName.PropertyGetC, pObjType.Name, ScriptObjectStateName.EmptyC, aPropertyName, false);
        PropFuncType.pRetType = apType;
        TrySetPropertyFunction(aPropertyName, PropFuncType, apRootToken);
        
        CommonTree PropFuncTree = new CommonTree(CreateToken(apRootToken, PROPFUNC, "propfunc"));
        PropFuncTree.AddChild(FunctionTree);

        return PropFuncTree;
    }
    
    private CommonTree CreateAutoReadOnlyPropertyTree(ITree apHeader, string asPropertyName, ScriptVariableType apType, ITree apValue)
    {
        IToken RootToken = ((CommonTree)apHeader).Token;
        
        CommonTree TypeTree = CreateTypeTree(apType, RootToken);

        CommonTree PropFuncTree = CreateAutoReadOnlyPropertyGetFunction(asPropertyName, apValue, TypeTree, apType, RootToken);

        CommonTree PropTree = new CommonTree(CreateToken(RootToken, PROPERTY, "property"));
        PropTree.AddChild(apHeader);
        PropTree.AddChild(PropFuncTree);

        return PropTree;
    }

    private void ProcessUserFlag(uint aFlagsAllowed, uint aFlagType, string aFlagString, List<IToken> aFlagParams, ScriptSystemFlags aSystemFlags, List<string> aUserFlagList, IToken aErrorToken)
    {
        if(aFlagType == UserFlagC)
        {
            string sFlagName = aFlagString.ToLowerInvariant();
            if(aUserFlagList.Contains(sFlagName))
            {
                OnError(aFlagString + " flag cannot be used more then once", aErrorToken.Line, aErrorToken.CharPositionInLine);
            }
            else
            {
                aUserFlagList.Add(sFlagName);
            }
        }
        else if((aFlagsAllowed & aFlagType) != 0)
        {
            List<string> Params = null;
            if(aFlagParams != null && aFlagParams.Count > 0)
            {
                Params = new List<string>();
                foreach(IToken Param in aFlagParams)
                {
                    string ParamName = Param.Text.ToLowerInvariant();
                    if(Params.Contains(ParamName))
                    {
                        OnError("Parameter " + Param.Text + " for flag " + aFlagString + " cannot be used more then once", Param.Line, Param.CharPositionInLine);
                    }
                    else
                    {
                        Params.Add(ParamName);
                    }
                }
            }
            if(!aSystemFlags.TrySetFlag(aFlagType, Params))
            {
                OnError(aFlagString + " flag cannot be used more then once", aErrorToken.Line, aErrorToken.CharPositionInLine);
            }
        }
        else
        {
            OnError(aFlagString + " flag not allowed", aErrorToken.Line, aErrorToken.CharPositionInLine);
        }
    }

    // converts the access flags to the member access type
    private MemberAccessType ConvertAccessFlags(ScriptSystemFlags aSystemFlags)
    {
        if(aSystemFlags.IsFlagSet(SystemFlagPrivateC))
        {
            return MemberAccessType.Private;
        }
        else if(aSystemFlags.IsFlagSet(SystemFlagProtectedC))
        {
            return MemberAccessType.Protected;
        }
        else if(aSystemFlags.IsFlagSet(SystemFlagInternalC))
        {
            return MemberAccessType.Internal;
        }
        return MemberAccessType.Public;
    }
 }
}
