using Antlr.Runtime;
using Antlr.Runtime.Tree;
using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.Linq;

namespace PCompiler
{
    [GeneratedCode("ANTLR", "3.4.1.9004")]
    [CLSCompliant(false)]
    public partial class PapyrusTypeWalker : TreeParser
    {
        // The following members are filled out by
        // the caller to initilize the walker.
        Dictionary<string, ScriptComplexType> pKnownTypes;
        ScriptObjectType pObjType;
        Compiler pCompiler;

        // Local members used to create unique temp values
        int iCurVarSuffix;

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

        private bool IsKnownType( ScriptVariableType apType )
        {
            bool result = false;
            if (apType.IsArray)
            {
                result = pKnownTypes.ContainsKey(apType.ArrayElementType);
            }
            else
            {
                result = pKnownTypes.ContainsKey(apType.VarType);
            }
            return result;
        }

        private bool IsKnownType( string asType )
        {
            return IsKnownType(new ScriptVariableType(asType));
        }

        private ScriptComplexType GetKnownType(ScriptVariableType apType)
        {
            return pCompiler.GetKnownType(apType);
        }

        private ScriptComplexType GetKnownType(string asType)
        {
            return GetKnownType(new ScriptVariableType(asType));
        }

        // Publically fetch known type info
        public Dictionary<string, ScriptComplexType> KnownTypes
        {
            get
            {
                return pKnownTypes;
            }
        }

        private string DisambiguateType(string asRawType, IToken apErrorToken)
        {
            return pCompiler.DisambiguateType(asRawType, apErrorToken, pObjType);
        }
        
        // Checks to see if the value token of the specified type is acceptable
        // as an initializer.
        private bool ValueTypeMatches( ScriptVariableType apType, IToken apValue )
        {
            bool bMatches = false;
            switch(apType.VarType)
            {
                case "int":
                    bMatches = apValue.Type == INTEGER;
                    break;
                case "float":
                    bMatches = apValue.Type == FLOAT;
                    break;
                case "bool":
                    bMatches = apValue.Type == BOOL;
                    break;
                case "string":
                    bMatches = apValue.Type == STRING;
                    break;
                default:
                    bMatches = apValue.Type == NONE;
                    break;
            }
            return bMatches;
        }

        private ScriptVariableType GetVariableType(ScriptFunctionType apFunction, ScriptScope apCurrentScope, IToken apVarToken)
        {
            ScriptVariableType varType;
            bool bFound;
            string sVarName = apVarToken.Text.ToLowerInvariant();

            // Try local scope for bare function call or function-global
            if (!apCurrentScope.TryGetVariable(sVarName, out varType, out bFound))
            {
                // Local scope didn't have the variable, try the script if we're not local
                if ((apFunction.bGlobal == false) && (pObjType.TryGetVariable(sVarName, out varType)))
                {
                    bFound = true;
                }
            }

            if (!bFound)
            {
                OnError(String.Format("variable {0} is undefined", apVarToken.Text), apVarToken.Line, apVarToken.CharPositionInLine);
                varType = new ScriptVariableType("none");
            }

            return varType;
        }

        private string GetVariableGuard(ScriptFunctionType aFunction, ScriptScope aCurrentScope, IToken aVarToken)
        {
            string sGuard = "";
            bool bFound;
            string sVarName = aVarToken.Text.ToLowerInvariant();

            ScriptVariableType varType;
            if (!aCurrentScope.TryGetVariable(sVarName, out varType, out bFound))
            {
                // Local scope didn't have the variable, try the script if we're not local
                if ((aFunction.bGlobal == false) && pObjType.TryGetVariableGuard(sVarName, out sGuard))
                {
                    bFound = true;
                }
            }

            if (!bFound)
            {
                OnError("variable " + aVarToken.Text + " is undefined", aVarToken.Line, aVarToken.CharPositionInLine);
            }

            return sGuard;
        }

        private HashSet<string> GetFunctionGuards( ScriptObjectType aOwningObjType, ScriptFunctionName aName, IToken aFunctionToken )
        {
            HashSet<string> requiredGuards;
            ScriptFunctionType function;
            if (aOwningObjType.TryGetFunction(aName, out function))
            {
                requiredGuards = function.RequiredGuards;
            }
            else
            {
                // Check if the function was private and thus should have been found
                ScriptObjectType parent = aOwningObjType.pParentObj;
                bool hasRequiredGuards = false;
                while (parent != null)
                {
                    ScriptFunctionType inheritedFunction;
                    if (parent.TryGetFunction(aName, out inheritedFunction))
                    {
                        hasRequiredGuards = inheritedFunction.RequiredGuards.Count > 0;
                        break;
                    }
                    parent = parent.pParentObj;
                }

                if (hasRequiredGuards)
                {
                    OnError(String.Format("function {0} cannot be called because it requires guards on script {1} which are private and self-only", aName, parent.Name), aFunctionToken.Line, aFunctionToken.CharPositionInLine);
                }

                requiredGuards = new HashSet<string>();
            }
            return requiredGuards;
        }

        private HashSet<string> GetPropertyGuards( ScriptObjectType aOwningObjType, IToken aNameToken, ScriptPropertyType.FunctionType aFuncType )
        {
            HashSet<string> requiredGuards;
            ScriptPropertyType property;
            if (aOwningObjType.TryGetProperty(aNameToken.Text, out property))
            {
                requiredGuards = property.GetFunction(aFuncType)?.RequiredGuards ?? new HashSet<string>();
            }
            else
            {
                // Check if the property was private and thus should have been found
                ScriptObjectType parent = aOwningObjType.pParentObj;
                bool hasRequiredGuards = false;
                while (parent != null)
                {
                    ScriptPropertyType inheritedProperty;
                    if (parent.TryGetProperty(aNameToken.Text, out inheritedProperty))
                    {

                        hasRequiredGuards = inheritedProperty.GetFunction(aFuncType)?.RequiredGuards.Count > 0;
                        break;
                    }
                    parent = parent.pParentObj;
                }

                if (hasRequiredGuards)
                {
                    OnError("property " + aNameToken.Text + " " + aFuncType.GetFunctionName() + " cannot be called because it requires guards on script " + parent.Name + " which are private and self-only", aNameToken.Line, aNameToken.CharPositionInLine);
                }

                requiredGuards = new HashSet<string>();
            }
            return requiredGuards;
        }

        private bool IsLocalProperty(string asName)
        {
            ScriptPropertyType temp;
            ScriptObjectType current = pObjType;
            bool bFound = false;
            while ((!bFound) && (current != null))
            {
                bFound = current.TryGetProperty(asName, out temp);
                current = current.pParentObj;
            }
            return bFound;
        }

        private struct PropertyAndObjectType
        {
            public ScriptPropertyType PropertyType { get; set; }
            public ScriptObjectType OwningObjectType { get; set; }
        }

        private PropertyAndObjectType GetPropertyInfo(ScriptVariableType aObjType, IToken aIDToken, ScriptPropertyType.FunctionType aFuncType )
        {
            ScriptPropertyType property = null;
            ScriptObjectType validObjType = GetKnownType(aObjType) as ScriptObjectType;

            if (validObjType != null)
            {
                // We have a name on an actual template on which to access it.
                // Find out what the type is and return it.
                while ((property == null) && (validObjType != null))
                {
                    if (!validObjType.TryGetProperty(aIDToken.Text, out property))
                    {
                        // On to the fall-back position
                        validObjType = validObjType.pParentObj;
                    }
                }

                if (property != null)
                {
                    // Right either way, let's check that we can access this particular function
                    switch (aFuncType)
                    {
                        case ScriptPropertyType.FunctionType.Getter:
                            if (property.pGetFunction == null)
                            {
                                OnError("property " + aIDToken.Text + " on script " + validObjType.Name + " is write-only, you cannot retrieve a value from it", aIDToken.Line, aIDToken.CharPositionInLine);
                            }
                            break;
                        case ScriptPropertyType.FunctionType.Setter:
                            if (property.pSetFunction == null)
                            {
                                OnError("property " + aIDToken.Text + " on script " + validObjType.Name + " is read-only, you cannot give it a value", aIDToken.Line, aIDToken.CharPositionInLine);
                            }
                            break;
                        default:
                            OnError("Internal error: Unknown property function type for " + aIDToken.Text + " on script " + validObjType.Name, aIDToken.Line, aIDToken.CharPositionInLine);
                            break;
                    }
                }
                else
                {
                    OnError(aIDToken.Text + " is not a property on script " + aObjType.VarType + " or one of its parents", aIDToken.Line, aIDToken.CharPositionInLine);
                }
            }
            else // Object type not found, so we know this is going to fail
            {
                OnError(aObjType.VarType + " is not a known user-defined script type", aIDToken.Line, aIDToken.CharPositionInLine);
            }

            if (property == null)
            {
                property = new ScriptPropertyType(new ScriptVariableType("none"), "", MemberAccessType.Public, InstanceAccessType.AnyInstance);
            }

            return new PropertyAndObjectType
            {
                PropertyType = property,
                OwningObjectType = validObjType
            };
        }

        private void GetStructInfo(ScriptVariableType apStructType, IToken apIDToken, out ScriptVariableType arpVarType )
        {
            ScriptStructType validObjType = GetKnownType(apStructType) as ScriptStructType;

            if (validObjType != null)
            {
                // We have a name on an actual template on which to access it.
                // Find out what the type is and return it.
                if (!validObjType.TryGetVariable(apIDToken.Text, out arpVarType))
                {
                    arpVarType = new ScriptVariableType("none");
                    OnError(String.Format("struct {0} does not contain a member named {1}", apStructType.VarType, apIDToken.Text), apIDToken.Line, apIDToken.CharPositionInLine);
                    return;
                }                
            }
            else // Object type not found, so we know this is going to fail
            {
                arpVarType = new ScriptVariableType("none");
                OnError(String.Format("{0} is not a known user-defined struct type", apStructType.VarType), apIDToken.Line, apIDToken.CharPositionInLine);
                return;
            }
        }

        private bool IsGlobalFunction(ScriptVariableType apType, ScriptFunctionName aFuncName )
        {
            bool bGlobal = false;
            ScriptObjectType validObjType = GetKnownType(apType) as ScriptObjectType;
            ScriptFunctionType function;
            if ((validObjType != null) && validObjType.TryGetFunction(aFuncName, out function))
            {
                bGlobal = function.bGlobal;
            }
            return bGlobal;
        }

        // Runs up the inheritance tree, and finds what type of owning object a function
        // called by name might belong to.  This function will return this script if the function
        // is on this script (public or protected), or its parents.
        // Note: private functions will only be valid when called on self, even though this method
        // would try to find it on parent scripts
        private ScriptVariableType FindFunctionOwningType( ScriptFunctionName aFuncName, out bool arCallingOnSelf, IToken apTargetToken )
        {
            ScriptVariableType retType = new ScriptVariableType(pObjType.Name);
            arCallingOnSelf = true;

            ScriptFunctionType temp;
            if (!pObjType.TryGetFunction(aFuncName, out temp))
            {
                bool foundFunction = false;
                ScriptObjectType parent = pObjType.pParentObj;
                while ((parent != null) && (!foundFunction))
                {
                    if (parent.TryGetFunction(aFuncName, out temp))
                    {
                        foundFunction = true;
                    }
                    parent = parent.pParentObj;
                }

                if (!foundFunction)
                {
                    // Look through the global namespaces for a function with the right name
                    foreach( ScriptObjectType importedType in pObjType.pImportedTypes.Values )
                    {
                        if (importedType.TryGetFunction(aFuncName, out temp))
                        {
                            if (!arCallingOnSelf)
                            {
                                OnError(String.Format("Function {0} is ambiguous between types {1} and {2}", aFuncName, retType.VarType, importedType.Name), apTargetToken.Line, apTargetToken.CharPositionInLine);
                            }
                            retType = new ScriptVariableType(importedType.Name);
                            arCallingOnSelf = false;
                        }
                    }
                }
            }

            return retType;
        }

        private enum VarDefinitionLocation
        {
            Function,
            Object,
            Struct
        }

        private void CheckVariableDefinition(string aName, ScriptVariableType aType, IToken aInitialValue, VarDefinitionLocation aLocation, IToken aTargetToken)
        {
            CheckTypeAndValue(aType, aInitialValue, aTargetToken);
            CheckMemberName(aName, (aLocation == PapyrusTypeWalker.VarDefinitionLocation.Struct) ? MemberType.StructMember : MemberType.Variable, aTargetToken);

            switch (aLocation) {
                case VarDefinitionLocation.Object:
                    string sGuard;
                    if (pObjType.TryGetVariableGuard(aName.ToLowerInvariant(), out sGuard) && !String.IsNullOrEmpty(sGuard))
                    {
                        ScriptObjectType.GuardType guardType;
                        if (!pObjType.TryGetGuard(sGuard, out guardType))
                        {
                            OnError( ScriptPropertyType.DemangleShadowVariableName(aName) + " cannot require guard " + sGuard + " because a guard with that name does not exist", aTargetToken.Line, aTargetToken.CharPositionInLine);
                        }
                        else if (guardType == ScriptObjectType.GuardType.FunctionLogic)
                        {
                            OnError(ScriptPropertyType.DemangleShadowVariableName(aName) + " cannot require guard " + sGuard + " because the guard is flagged as protecting function logic only", aTargetToken.Line, aTargetToken.CharPositionInLine);
                        }
                    }
                    break;

                case VarDefinitionLocation.Struct:
                    if (aType.IsStructType)
                    {
                        OnError("struct variables cannot be structs themselves", aTargetToken.Line, aTargetToken.CharPositionInLine);
                    }
                    break;

                case VarDefinitionLocation.Function:
                    ScriptVariableType temp;
                    if (pObjType.TryGetVariable(aName.ToLowerInvariant(), out temp))
                    {
                        OnError("variable " + aName + " already defined as a script variable", aTargetToken.Line, aTargetToken.CharPositionInLine);
                    }
                    break;
            }
            
            if (aLocation != VarDefinitionLocation.Function)
            {
                if (aType.IsObjectType)
                {
                    ScriptObjectType objTypeDef = GetKnownType(aType) as ScriptObjectType;
                    if (objTypeDef != null && objTypeDef.Const)
                    {
                        OnError("const type " + aType.VarType + " may not be used to define script variables or properties", aTargetToken.Line, aTargetToken.CharPositionInLine);
                    }
                }
            }
        }

        private void CheckGuardDefinition(string aName, IToken aTargetToken)
        {
            CheckMemberName(aName, MemberType.Guard, aTargetToken);
            ScriptObjectType.GuardType type;
            if (pObjType.TryGetGuard(aName, out type))
            {
                if (type == ScriptObjectType.GuardType.Data)
                {
                    string guardName = aName.ToLowerInvariant();
                    bool isUsed = false;
                    foreach (var variable in pObjType.Variables)
                    {
                        if (variable.Value.Guard == guardName)
                        {
                            isUsed = true;
                            break;
                        }
                    }

                    if (!isUsed)
                    {
                        OnError("guard " + aName + " is not protecting any variables or auto properties", aTargetToken.Line, aTargetToken.CharPositionInLine);
                    }
                }
            }
        }

        enum MemberType
        {
            Variable,
            StructMember,
            Property,
            Guard,
        }
        private void CheckMemberName(string aName, MemberType aType, IToken aTargetToken)
        {
            string sTypeString;
            switch (aType) {
                case MemberType.Variable:
                case MemberType.StructMember:
                    sTypeString = "variable";
                    break;
                case MemberType.Property:
                    sTypeString = "property";
                    break;
                case MemberType.Guard:
                    sTypeString = "guard";
                    break;
                default:
                    throw new ArgumentException("Unknown member type", nameof(aType));
            }

            string name = aName.ToLowerInvariant();
            if (GetKnownType(name) != null)
            {
                OnError(sTypeString + " " + aName + " cannot have the same name as a known type or script", aTargetToken.Line, aTargetToken.CharPositionInLine);
                return;
            }

            if (aType != MemberType.StructMember)
            {
                ScriptVariableType temp;
                if (aType != MemberType.Variable && pObjType.TryGetVariable(name, out temp))
                {
                    OnError(sTypeString + " " + aName + " cannot have the same name as a variable", aTargetToken.Line, aTargetToken.CharPositionInLine);
                }

                if (aType != MemberType.Property)
                {
                    ScriptObjectType current = pObjType;
                    while (current != null)
                    {
                        ScriptPropertyType temp2;
                        if (current.TryGetProperty(name, out temp2))
                        {
                            OnError(sTypeString + " " + aName + " already defined as a property in " + current.Name, aTargetToken.Line, aTargetToken.CharPositionInLine);
                        }
                        current = current.pParentObj;
                    }
                }

                if (aType != MemberType.Guard)
                {
                    if (pObjType.GuardExists(name))
                    {
                        OnError(sTypeString + " " + aName + " cannot have the same name as a guard", aTargetToken.Line, aTargetToken.CharPositionInLine);
                    }
                }
            }
        }

        // Checks to see if the given type exists.
        private void CheckType(ScriptVariableType apType, IToken apErrorToken)
        {
            if ((!IsKnownType(apType)) && (GetKnownType(apType) == null))
            {
                OnError(String.Format("unknown type {0}", apType.VarType), apErrorToken.Line, apErrorToken.CharPositionInLine);
            }
        }

        // Checks to see if the given type exists, and that 
        // apValue is a reasonable initial value 
        private void CheckTypeAndValue(ScriptVariableType apType, IToken apValue, IToken apErrorToken)
        {
            if (!IsKnownType(apType))
            {
                // Check if this is a user-defined type - it may not be a valid template, in which case it's invalid anyway
                if (GetKnownType(apType) == null)
                {
                    OnError(String.Format("unknown type {0}", apType.VarType), apErrorToken.Line, apErrorToken.CharPositionInLine);
                }
            }
            else if( apValue != null )
            {
                if( !ValueTypeMatches(apType, apValue) )
                {
                    OnError(String.Format("cannot initialize a {0} to {1}", apType.VarType, apValue.Text), apErrorToken.Line, apErrorToken.CharPositionInLine);
                }
            }
        }

        // Throws an error if the custom event can't be defined due to a conflict with existing event names
        private void CheckCustomEventDefinition(string aName, IToken apTargetToken)
        {
            if (GetKnownType(aName) != null)
            {
                OnError("cannot name a custom event the same as a known type or script", apTargetToken.Line, apTargetToken.CharPositionInLine);
                return;
            }

            ScriptFunctionType temp;
            ScriptObjectType current = pObjType;
            while (current != null)
            {
                if (current.TryGetFunction(new ScriptFunctionName(aName), out temp))
                {
                    string sFunctionType = temp.IsEvent ? "event" : "function";
                    string sOnType = (current == pObjType) ? "this script" : "parent script " + current.Name;
                    OnError("custom event " + aName + " conflicts with " + sFunctionType + " name on " + sOnType, apTargetToken.Line, apTargetToken.CharPositionInLine);
                    return;
                }
                else if ((current != pObjType) && (current.CustomEventDefined(aName)))
                {
                    OnError("custom event " + aName + " already defined in parent script " + current.Name, apTargetToken.Line, apTargetToken.CharPositionInLine);
                    return;
                }
                current = current.pParentObj;
            }
        }

        // This function checks to see if two variable types are related in a 
        // way that it is okay to assign a source to a destination type
        // However, if this function returns true, you *may* need to explicitly add a cast tag,
        // Use the AutoCast function to produce a cast if needed.
        private bool CanAutoCast( ScriptVariableType apTarget, ScriptVariableType apSource )
        {
            bool retVal = (apTarget.VarType == apSource.VarType);

            // If the source is void, never allow it to do an autocast or a cast
            if (retVal || (apSource.VarType == "void"))
            {
                return retVal;
            }
            
            if (apTarget.IsArray)
            {
                // array types have to match exactly
                if (apSource.VarType == "none")
                {
                    retVal = true;
                }
            }
            else if( apTarget.IsStructType )
            {
                // struct types have to match exactly
                if (apSource.VarType == "none")
                {
                    retVal = true;
                }
            }
            else if (!apTarget.IsObjectType)
            {
                // Implicit casts allowed for primitive types
                if (apTarget.VarType == "bool")
                {
                    // certainly bool to bool
                    retVal = true;
                }
                else if (apTarget.VarType == "string")
                {
                    // anything to string
                    retVal = true;
                }
                else if (apTarget.VarType == "float")
                {
                    // int to float
                    retVal = (apSource.VarType == "int");
                }
                else if( apTarget.VarType == "scripteventname" )
                {
                    // string to scripteventname
                    retVal = (apSource.VarType == "string");
                }
                else if (apTarget.VarType == "customeventname")
                {
                    // string to customeventname
                    retVal = (apSource.VarType == "string");
                }
                else if (apTarget.VarType == "structvarname")
                {
                    // string to structvarname
                    retVal = (apSource.VarType == "string");
                }
                else if (apTarget.VarType == "var")
                {
                    // anything but an array can go to var
                    retVal = !apSource.IsArray;
                }
            }
            else
            {
                // None can be converted to any object type
                if (apSource.VarType == "none")
                {
                    retVal = true;
                }
                else
                {
                    // Object type are possibly compatible if the source type is a valid script.
                    // In order for the source type to be a valid script the source type object
                    // must be of a type that extends the target type.
                    ScriptObjectType validObjType = GetKnownType(apSource) as ScriptObjectType;
                    retVal = ((validObjType != null) && validObjType.IsChildOf( apTarget.VarType ));
                }
            }

            return retVal;
        }

        // This function returns a CommonTree that wraps apTreeToCast in a cast (through the AS keyword)
        // if apSourceType and apDestType are not compatible types, or are related by a string conversion.
        // This function returns the passed in tree unaltered if the types are exactly the same
        private CommonTree AutoCast( CommonTree apTreeToCast, ScriptVariableType apSourceType, ScriptVariableType apDestType, ScriptScope apCurrentScope, Dictionary<string, ScriptVariableType> apTempVars, out string arsNewTempVar )
        {
            if ((apTreeToCast == null) ||
                (apSourceType.VarType == apDestType.VarType) ||
                (apDestType.VarType == "scripteventname") ||
                (apDestType.VarType == "customeventname") ||
                (apDestType.VarType == "structvarname"))
            {
                arsNewTempVar = "";
                return apTreeToCast;
            }

            // We need to formally cast apTreeToCast using the AS keyword
            arsNewTempVar = GenerateTempVariable(apDestType, apCurrentScope, apTempVars);

            CommonToken asToken = new CommonToken(apTreeToCast.Token);
            asToken.Type = AS;
            asToken.Text = "AS";

            CommonToken idToken = new CommonToken(apTreeToCast.Token);
            idToken.Type = ID;
            idToken.Text = arsNewTempVar;

            CommonTree parExpr = new CommonTree(new CommonToken(apTreeToCast.Token) { Type = PAREXPR, Text = "()" });
            parExpr.AddChild(apTreeToCast);

            CommonTree retTree = new CommonTree(asToken);
            retTree.AddChild(new CommonTree(idToken));
            retTree.AddChild(parExpr);

            return retTree;
        }

        // This function returns a CommonTree that wraps apTreeToCast in a cast (through the AS keyword)
        // if the return type of the function program we're in is different from apSourceType.
        // This function returns the passed in tree unaltered if there is no need to cast
        // You must pass in either a valid aFuncName or a valid aPropertyName, but not both.
        // If the function is a property getter, the getter is checked, otherwise the setter is checked, because setter return types must match their value type.
        private CommonTree AutoCastReturn(CommonTree apTreeToCast, ScriptVariableType apSourceType, ScriptFunctionName aFuncName, string aPropertyName, ScriptScope apCurrentScope, Dictionary<string, ScriptVariableType> apTempVars, IToken apRetToken)
        {
            // Look up the function and see what its return type is
            ScriptFunctionType validFunction = null;
            if (aPropertyName == "")
            {
                if (!pObjType.TryGetFunction(aFuncName, out validFunction))
                {
                    OnError( String.Format("internal error: cannot type-check return because function {0} is not on object {1}", aFuncName, pObjType.Name), apRetToken.Line, apRetToken.CharPositionInLine);
                }
            }
            else
            {
                ScriptPropertyType validProperty;
                if (pObjType.TryGetProperty(aPropertyName, out validProperty))

                {
                    if (aFuncName == ScriptFunctionName.PropertyGetC)
                    {
                        validFunction = validProperty.pGetFunction;
                    }
                    else if (aFuncName == ScriptFunctionName.PropertySetC)
                    {
                        validFunction = validProperty.pSetFunction;
                    }
                    else
                    {
                        OnError(String.Format("Error: Function {0} in property {1} must be either {2} or {3}", aFuncName, aPropertyName, ScriptFunctionName.PropertyGetC, ScriptFunctionName.PropertySetC), apRetToken.Line, apRetToken.CharPositionInLine);
                    }
                }
                else
                {
                    OnError("internal error: cannot type-check return because property " + aPropertyName + " is not on object " + pObjType.Name, apRetToken.Line, apRetToken.CharPositionInLine);
                }
            }

            // Cast if needed and return
            if (validFunction != null)
            {
                string dummy;
                return AutoCast(apTreeToCast, apSourceType, validFunction.pRetType, apCurrentScope, apTempVars, out dummy);
            }
            else
            {
                // In error situation, don't cast
                return apTreeToCast;
            }
        }

        // This function checks to see if apSource can be assigned to apTarget
        private void CheckAssignmentType( ScriptVariableType apTarget, ScriptVariableType apSource, IToken apTargetToken )
        {
            if ((apTarget != null) && (apSource != null))
            {
                if (!CanAutoCast(apTarget, apSource))
                {
                    OnError(String.Format("type mismatch while assigning to a {0} (cast missing or types unrelated)", apTarget.VarType), apTargetToken.Line, apTargetToken.CharPositionInLine);
                }
            }
        }

        // Determines the type of a comparison expression between two types that would be
        // passed to the given comparison operator token. Returns the output type of a comparison
        private ScriptVariableType CheckComparisonType( ScriptVariableType apTypeA, ScriptVariableType apTypeB, IToken apOpToken, out bool arbCastToA )
        {
            arbCastToA = true;
            if ((apTypeA.VarType == "var") || (apTypeB.VarType == "var"))
            {
                OnError(String.Format("cannot compare {0} types", "var"), apOpToken.Line, apOpToken.CharPositionInLine);
            }
            else
            {
                bool bIsEQNE = (apOpToken.Type == EQ) || (apOpToken.Type == NE);

                if ((apTypeA.VarType == "none") || (apTypeB.VarType == "none"))
                {
                    // Check to see if the other item being compared is a valid comparee against 'none'
                    ScriptVariableType vtype = ( apTypeA.VarType == "none" ) ? apTypeB : apTypeA;

                    if (!(vtype.IsObjectType || vtype.IsArray || vtype.IsStructType || (vtype.VarType == "none")))
                    {
                        OnError(String.Format("cannot compare a {0} to a {1} (cast missing or types unrelated)", apTypeA.VarType, apTypeB.VarType), apOpToken.Line, apOpToken.CharPositionInLine);
                    }
                    if( !bIsEQNE )
                    {
                        OnError("cannot relatively compare variables to None", apOpToken.Line, apOpToken.CharPositionInLine);
                    }

                    // At least one of the two source types must be none, so the only 
                    // valid autocast we could possibly have is A to B has apTypeA is not none
                    arbCastToA = (apTypeA.VarType != "none");
                }
                else
                {
                    if (!CanAutoCast(apTypeA, apTypeB))
                    {
                        if (!CanAutoCast(apTypeB, apTypeA))
                        {
                            OnError(String.Format("cannot compare a {0} to a {1} (cast missing or types unrelated)", apTypeA.VarType, apTypeB.VarType), apOpToken.Line, apOpToken.CharPositionInLine);
                        }
                        else
                        {
                            arbCastToA = false;
                        }
                    }
                    else
                    {
                        // Arrays, objects and bools must compare by == or !=
                        if (!bIsEQNE && (apTypeA.IsObjectType || apTypeA.IsArray || (apTypeA.VarType == "bool")))
                        {
                            OnError(String.Format("cannot relatively compare variables of type {0}", apTypeA.VarType), apOpToken.Line, apOpToken.CharPositionInLine);
                        }
                    }
                }
            }

            return new ScriptVariableType("bool");
        }

        // This function takes in two expressions that are assumed to have already
        // been through a binary expression type check and returns a pair of
        // expressions that can be used for a binary comparison between those
        // types.  A temp variable is declared and an AS tree is possibly returned
        // to make sure the two are properly compared.
        private void HandleComparisonExpression(string asExprAVar, ScriptVariableType apExprAType, CommonTree apExprATree, string asExprBVar, ScriptVariableType apExprBType, CommonTree apExprBTree, IToken apComparisonToken, ScriptScope apCurrentScope, Dictionary<string, ScriptVariableType> apTempVars, out string arsResultVar, out ScriptVariableType arpResultType, out IToken arpResultToken, out CommonTree arpATreeOut, out CommonTree arpBTreeOut)
        {
            bool bCastToA = false; // if true, cast to a, if false, cast to b (from a)

            // First, type check
            arpResultType = CheckComparisonType(apExprAType, apExprBType, apComparisonToken, out bCastToA);

            // Second, autocast if needed
            if (bCastToA)
            {
                arpATreeOut = apExprATree;
                string temp;
                arpBTreeOut = AutoCast(apExprBTree, apExprBType, apExprAType, apCurrentScope, apTempVars, out temp);
            }
            else
            {
                string temp;
                arpATreeOut = AutoCast(apExprATree, apExprAType, apExprBType, apCurrentScope, apTempVars, out temp);
                arpBTreeOut = apExprBTree;
            }

            // Generate the result var
            arsResultVar = GenerateTempVariable(arpResultType, apCurrentScope, apTempVars);
            arpResultToken = new CommonToken(apComparisonToken);
            arpResultToken.Type = ID;
            arpResultToken.Text = arsResultVar;
        }

        private void CheckGuardLock( List<CommonTree> aGuardNames, ScriptFunctionType aFunction)
        {
            foreach (CommonTree guard in aGuardNames)
            {
                string sGuardName = guard.Text;
                if (!pObjType.GuardExists(sGuardName.ToLowerInvariant()))
                {
                    OnError("guard " + sGuardName + " is undefined", guard.Line, guard.CharPositionInLine);
                }
                else if (aFunction.bGlobal)
                {
                    OnError("Guards cannot be locked in global functions", guard.Line, guard.CharPositionInLine);
                }
            }
        }
    }
}
