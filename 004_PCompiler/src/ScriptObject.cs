/*
 * Records the declarations found for each script object type while compiling: member variables
 * with their guards, guards, properties, groups, custom events, structs, and functions grouped by
 * state. Every string-keyed table lowercases names with ToLowerInvariant on both insert and
 * lookup, so lookups ignore case. Functions and states are keyed by ScriptFunctionName and
 * ScriptObjectStateName, which compare case-insensitively. Each TrySet method adds an entry only
 * when the name is new and returns false on a duplicate, leaving the first entry in place. Static
 * helpers split colon-separated namespaced names, and FixupTypes passes a type-conversion delegate
 * through every stored variable, property, state function and struct.
 */
using Antlr.Runtime;
using Antlr.Runtime.Tree;
using System;
using System.Collections.Generic;
using System.Linq;

namespace PCompiler
{
    /// <summary>
    /// Base for named script types. The name is lowercased once at construction, so Name returns
    /// the lowercase form unless a subclass overrides it, and it can be compared directly with
    /// other lowercased names.
    /// </summary>
    public class ScriptComplexType
    {
        public ScriptComplexType(string asName)
        {
            // asName must not be null, because ToLowerInvariant is called on it.
            sName = asName.ToLowerInvariant();
        }
        string sName;
        public virtual string Name
        {
            get { return sName; }
        }
    }

    /// <summary>
    /// Semantic information about a script object type
    /// </summary>
    public class ScriptObjectType : ScriptComplexType
    {
        //
        // Properties
        //
        public bool Const { get; }
        public bool Native { get; }
        public bool DebugOnly { get; }
        public bool BetaOnly { get; }


        /// <summary>
        /// Checks if this script Object inherits from the named parent object
        /// </summary>
        public bool IsChildOf(string aParentName)
        {
            // The walk starts at the direct parent, so an object is never its own child. For
            // example, with chain C to B to A, C.IsChildOf("A") checks B and then A and returns
            // true. The loop stops at the first match or at a null parent, and the argument is
            // lowercased to match the stored lowercase names.
            ScriptObjectType pObj = pParentObj;
            bool bChild = false;
            while (pObj != null && !bChild)
            {
                if (pObj.Name == aParentName.ToLowerInvariant())
                    bChild = true;
                pObj = pObj.pParentObj; 
            }
            return bChild;
        }

        //
        // Constants for use when looking up variables in the ScriptObject table
        //
        public const string sBaseScriptObject = "scriptobject";

        //
        // AST data
        // 
        public CommonTree pObjAST;
        public ITokenStream pObjTokenStream;
        /// <summary>
        /// Direct parent type, or null at the top of the hierarchy; IsChildOf follows this link
        /// upward.
        /// </summary>
        public ScriptObjectType pParentObj;
        public Dictionary<string, ScriptObjectType> pImportedTypes;
        public HashSet<string> pImportedNamespaces;

        /// <summary>
        /// MemberVariable
        /// </summary>
        readonly Dictionary<string, MemberVariable> pVariablesDict = new Dictionary<string, MemberVariable>();
        /// <summary>
        /// Pairs a member variable's type with the name of its guard. The guard is stored
        /// lowercased, so it can be looked up directly in the lowercased guard table.
        /// </summary>
        public struct MemberVariable
        {
            public readonly ScriptVariableType Type;
            public readonly string Guard;

            public MemberVariable(ScriptVariableType aType, string aGuard)
            {
                Type = aType;
                // aGuard must not be null, because it is lowercased here.
                Guard = aGuard.ToLowerInvariant();
            }
        }

        /// <summary>
        /// Attempts to retrieve a  variable type
        /// </summary>
        public bool TryGetVariable(string aName, out ScriptVariableType arType)
        {
            bool bFound;
            string sLookupName = aName.ToLowerInvariant();

            // "self" is answered before the table is searched, with a new variable type built from
            // this object's own name. It therefore resolves without being stored, and any stored
            // variable named self cannot be reached through this method.
            if (sLookupName == "self")
            {
                bFound = true;
                arType = new ScriptVariableType(Name);
            }
            else if (pVariablesDict.TryGetValue(sLookupName, out MemberVariable type))
            {
                bFound = true;
                arType = type.Type;
            }
            else
            {
                bFound = false;
                arType = null;
            }
            
            return bFound;
        }

        /// <summary>
        /// Adds a variable of the given type to the object.
        /// </summary>
        public bool TrySetVariable(string aName, ScriptVariableType apType, string aGuard)
        {
            string sLookupName = aName.ToLowerInvariant();
            // A duplicate name, compared after lowercasing, is rejected and the existing type and
            // guard are kept; for example, adding "Count" after "count" returns false.
            if (!pVariablesDict.ContainsKey(sLookupName))
            {
                pVariablesDict.Add(sLookupName, new MemberVariable(apType, aGuard));
                return true;
            }
            else
                return false;
        }

        public bool TryGetVariableGuard(string aName, out string arGuard)
        {
            bool bFound;
            string sLookupName = aName.ToLowerInvariant();

            // "self" reports an empty guard and counts as found, matching the special case in
            // TryGetVariable.
            if (sLookupName == "self")
            {
                bFound = true;
                arGuard = "";
            }
            else if (pVariablesDict.TryGetValue(sLookupName, out MemberVariable type))
            {
                bFound = true;
                arGuard = type.Guard;
            }
            else
            {
                bFound = false;
                arGuard = null;
            }

            return bFound;
        }

        public IEnumerable<KeyValuePair<string, MemberVariable>> Variables
        {
            get { return pVariablesDict;  }
        }

        public enum GuardType
        {
            Data,
            FunctionLogic
        }

        /// <summary>
        /// Lowercased guard names mapped to their kind; the first TrySetGuard for a name wins.
        /// </summary>
        private readonly Dictionary<string, GuardType> GuardDict = new Dictionary<string, GuardType>();

        /// <summary>
        /// Determines if a guard has already been defined
        /// </summary>
        public bool GuardExists(string aName)
        {
            return GuardDict.ContainsKey(aName.ToLowerInvariant());
        }

        public bool TryGetGuard(string aName, out GuardType arType)
        {
            return GuardDict.TryGetValue(aName.ToLowerInvariant(), out arType);
        }

        public bool TrySetGuard(string aName, GuardType aType)
        {
            string sLookupName = aName.ToLowerInvariant();
            bool bSuccess = !GuardDict.ContainsKey(sLookupName);
            if (bSuccess)
            {
                GuardDict.Add(sLookupName, aType);
            }
            return bSuccess;
        }

        public IEnumerable<KeyValuePair<string, GuardType>> Guards
        {
            get { return GuardDict; }
        }

        /// <summary>
        /// Properties defined on this object
        /// </summary>
        Dictionary<string, ScriptPropertyType> pPropertiesDict = new Dictionary<string, ScriptPropertyType>();

        /// <summary>
        /// Finds a specifically named property
        /// </summary>
        public bool TryGetProperty(string aName, out ScriptPropertyType arType)
        {
            return pPropertiesDict.TryGetValue(aName.ToLowerInvariant(), out arType);
        }

        /// <summary>
        /// Adds a property of the given type to the object.
        /// </summary>
        public bool TrySetProperty(string aName, ScriptVariableType aType, bool aIsAuto, MemberAccessType aAccessModifier, InstanceAccessType aInstanceAccess)
        {
            // The key is lowercased, but the shadow-variable root keeps aName's original casing.
            // Passing an empty root for a non-auto property is what leaves IsAuto false in
            // ScriptPropertyType.
            bool bSuccess = !pPropertiesDict.ContainsKey(aName.ToLowerInvariant());
            if (bSuccess)
            {
                pPropertiesDict.Add(aName.ToLowerInvariant(), new ScriptPropertyType(aType, (aIsAuto ? aName : ""), aAccessModifier, aInstanceAccess) );
            }
            return bSuccess;
        }

        /// <summary>
        /// Allows access to the full set of properties
        /// </summary>
        public IEnumerable<KeyValuePair<string, ScriptPropertyType>> Properties
        {
            get { return pPropertiesDict; }
        }


        /// <summary>
        /// The name of the "auto state" defined in this object, if any
        /// </summary>
        public ScriptObjectStateName AutoState = ScriptObjectStateName.EmptyC;

        /// <summary>
        /// Groups are kept in insertion order, and lookups are linear scans of lowercased names.
        /// TrySetGroup is the only method that adds to this list, and it refuses duplicates.
        /// </summary>
        List<string> pGroupsList = new List<string>();

        /// <summary>
        /// Determines if a group has already been defined
        /// </summary>
        public bool GroupExists(string aName)
        {
            return pGroupsList.Contains(aName.ToLowerInvariant());
        }

        public bool TrySetGroup(string aName)
        {
            bool bSuccess = !GroupExists(aName);
            if (bSuccess)
            {
                pGroupsList.Add(aName.ToLowerInvariant());
            }
            return bSuccess;
        }

        public IEnumerable<string> Groups
        {
            get { return pGroupsList; }
        }

        /// <summary>
        /// Functions grouped by state, with functions outside any state stored under
        /// ScriptObjectStateName.EmptyC. A state entry is created only when its first function is
        /// added, so a state that has no functions never appears in States.
        /// </summary>
        private Dictionary<ScriptObjectStateName, ScriptObjectState> pStatesDict = new Dictionary<ScriptObjectStateName, ScriptObjectState>();

        /// <summary>
        /// Attempts to retrieve the type of a function inside global scope
        /// </summary>
        public bool TryGetFunction(ScriptFunctionName aName, out ScriptFunctionType arType)
        {
            return TryGetFunction(ScriptObjectStateName.EmptyC, aName, out arType);
        }

        /// <summary>
        /// Attempts to retrieve the type of a function under inside a named state
        /// </summary>
        public bool TryGetFunction(ScriptObjectStateName aStateName, ScriptFunctionName aName, out ScriptFunctionType arType)
        {
            // arType is cleared first because && short-circuits when the state is missing, and the
            // second out assignment would then never run. The lookup does not fall back to EmptyC,
            // so a function defined only outside states is not found when a named state is given.
            arType = null;
            return pStatesDict.TryGetValue(aStateName, out ScriptObjectState pState)
               &&  pState.TryGetFunction(aName, out arType);
        }

        /// <summary>
        /// Attempts to add the type of a function inside global scope
        /// </summary>
        public bool TrySetFunction(ScriptFunctionName aName, ScriptFunctionType apType)
        {
            return TrySetFunction(ScriptObjectStateName.EmptyC, aName, apType);
        }

        /// <summary>
        /// Attempts to add the type of a function under inside a named state
        /// </summary>
        public bool TrySetFunction(ScriptObjectStateName aStateName, ScriptFunctionName aName, ScriptFunctionType apType)
        {
            // The first function added for a state creates that state's table.
            if (!pStatesDict.TryGetValue(aStateName, out ScriptObjectState pState ) )
            {
                // Not defined so create it
                pState = new ScriptObjectState();
                pStatesDict.Add(aStateName, pState );
            }

            return pState.TrySetFunction(aName, apType);
        }

        /// <summary>
        /// List out the states
        /// </summary>
        public IEnumerable<KeyValuePair<ScriptObjectStateName, ScriptObjectState>> States
        {
            get { return pStatesDict; }
        }

        /// <summary>
        /// Lowercased custom event names; TrySetCustomEvent returns true only when the name was not
        /// already present.
        /// </summary>
        private HashSet<string> pCustomEventsSet = new HashSet<string>();

        /// <summary>
        /// Determines if a custom event has already been defined
        /// </summary>
        public bool CustomEventDefined(string aName)
        {
            return pCustomEventsSet.Contains(aName.ToLowerInvariant());
        }

        /// <summary>
        /// Attempts to set a custom event
        /// </summary>
        public bool TrySetCustomEvent(string aName)
        {
            string sLookupName = aName.ToLowerInvariant();
            bool bFound = pCustomEventsSet.Contains(sLookupName);
            if (!bFound)
            {
                pCustomEventsSet.Add(sLookupName);
            }
            return !bFound;
        }

        public IEnumerable<string> CustomEvents
        {
            get { return pCustomEventsSet;  }
        }

        private Dictionary<string, ScriptStructType> pStructDict = new Dictionary<string, ScriptStructType>();

        /// <summary>
        /// Attempts to retrieve the type of a struct
        /// </summary>
        public bool TryGetStruct(string aName, out ScriptStructType arType)
        {
            return pStructDict.TryGetValue(aName.ToLowerInvariant(), out arType);
        }

        /// <summary>
        /// Attempts to add the type of a struct
        /// </summary>
        public bool TrySetStruct(string aName, ScriptStructType apType)
        {
            // A duplicate struct name, compared after lowercasing, returns false and keeps the
            // first struct type.
            bool bFound = pStructDict.ContainsKey(aName.ToLowerInvariant());
            if (!bFound)
            {
                pStructDict.Add(aName.ToLowerInvariant(), apType);
            }
            return !bFound;
        }

        /// <summary>
        /// List out the structs
        /// </summary>
        public IEnumerable<KeyValuePair<string, ScriptStructType>> Structs
        {
            get { return pStructDict; }
        }


        /// <summary>
        /// The base constructor lowercases the name. The four flags are get-only, so they are fixed
        /// for the life of the type.
        /// </summary>
        public ScriptObjectType(string aName, bool aIsConst, bool aNative, bool aDebugOnly, bool aBetaOnly) : base(aName)
        {
            Const = aIsConst;
            Native = aNative;
            DebugOnly = aDebugOnly;
            BetaOnly = aBetaOnly;
        }

        public static void SplitObjectAndNamespaces(string aFullName, out string arObjectName, out List<string> arNamespaces)
        {
            // Splitting "a:b:obj" gives "obj" and [a, b]. A name with no colon gives itself and an
            // empty list, and casing is kept as given.
            string[] asSplitName = aFullName.Split(new char[] { ':' });
            
            arObjectName = asSplitName.Last();
            arNamespaces = asSplitName.Take(asSplitName.Length - 1).ToList();
        }

        public static string GetRawObjectName(string aFullName)
        {
            string sResult = aFullName;
            // For "a:b:obj" the last colon is at index 3, so Substring(4, 7 - 3 - 1) yields "obj".
            // With no colon, the input is returned whole.
            int index = aFullName.LastIndexOf(':');
            if (index != -1)
            {
                sResult = aFullName.Substring(index + 1, aFullName.Length - index - 1);
            }

            return sResult;
        }

        public static bool IsInAnyNamespace(string aFullName)
        {
            // Any colon marks a namespaced name; a name without one is in the global namespace.
            return aFullName.Contains(':');
        }

        /// <summary>
        /// Returns true when aOtherType has no namespace. When both types have namespaces, it
        /// returns true only if this type's namespace list begins with every namespace of the
        /// other. It returns false when only the other type has a namespace, or when the other's
        /// list is longer.
        /// </summary>
        public bool IsInSameOrChildNamespace(ScriptObjectType aOtherType)
        {
            bool isInAnyNamespaceLocal = IsInAnyNamespace(Name);
            bool isInAnyNamespaceOther = IsInAnyNamespace(aOtherType.Name);

            bool result = true;

            if (isInAnyNamespaceLocal && isInAnyNamespaceOther)
            {
                string localObjectName, remoteObjectName;
                List<string> localNamespaces, remoteNamespaces;
                SplitObjectAndNamespaces(Name, out localObjectName, out localNamespaces);
                SplitObjectAndNamespaces(aOtherType.Name, out remoteObjectName, out remoteNamespaces);

                // For example, this type "a:b:x" checked against "a:y" compares [a] with the start
                // of [a, b] and returns true. Against "c:y" it returns false, and against
                // "a:b:c:y" the other list is longer, so the else branch returns false.
                if (localNamespaces.Count >= remoteNamespaces.Count) // Same or child
                {
                    var localNamespacesEnumerator = localNamespaces.GetEnumerator();
                    foreach (string remoteNamespace in remoteNamespaces)
                    {
                        // The local list is at least as long as the remote one, so MoveNext always
                        // succeeds here, and the loop stops at the first namespace that differs.
                        localNamespacesEnumerator.MoveNext();
                        result = localNamespacesEnumerator.Current.ToLowerInvariant() == remoteNamespace.ToLowerInvariant();

                        if (!result)
                            break;
                    }
                }
                else // Other is in child namespace of local
                {
                    result = false;
                }
            }
            else if (isInAnyNamespaceOther) // Other is in global namespace
            {
                // Only the other type has a namespace, so the result is false. When the other type
                // has none, neither branch runs and the result stays true whatever this type's
                // namespace is.
                result = false;
            }
            // Else local is in global namespace no need for additional checks, everyone referencing from there is welcome

            return result;
        }

        /// <summary>
        /// Runs the delegate over every stored type: member variables, properties together with
        /// their get and set functions, the functions of every state including EmptyC, and structs.
        /// </summary>
        public void FixupTypes(ScriptVariableType.TypeConvertDelegate aDelegate)
        {
            // Convert all variable declarations in this object
            foreach (KeyValuePair<string, MemberVariable> variable in Variables)
            {
                // The type object's VarType is reassigned, but the dictionary itself is not
                // modified, so changing it during this enumeration does not invalidate the
                // iterator.
                variable.Value.Type.VarType = aDelegate(variable.Value.Type.VarType);
            }

            // Convert all property definitions
            foreach (KeyValuePair<string, ScriptPropertyType> property in Properties)
            {
                property.Value.FixupTypes(aDelegate);
            }

            // Convert all function declarations in all states
            foreach (KeyValuePair<ScriptObjectStateName, ScriptObjectState> state in States)
            {
                state.Value.FixupTypes(aDelegate);
            }

            // Convert structs
            foreach (KeyValuePair<string, ScriptStructType> structType in Structs)
            {
                structType.Value.FixupTypes(aDelegate);
            }
        }

    }
}
