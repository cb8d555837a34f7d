/*
 * Holds the data that ScriptObjectType stores for each property and each state. For a property,
 * that is its type, its access settings, its optional get and set functions and, for auto
 * properties, a mangled shadow variable name; for a state, it is the function table.
 * ScriptFunctionName and ScriptObjectStateName wrap strings as dictionary keys that compare
 * case-insensitively under the current culture, so differently cased spellings of a name map to
 * one entry. The FixupTypes methods here are reached from ScriptObjectType.FixupTypes and forward
 * the conversion delegate to each function type.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;

namespace PCompiler
{
    public class ScriptPropertyType
    {
        /// <summary>
        /// A non-empty aShadowVarNameRoot marks the property as auto and builds its shadow name by
        /// wrapping the root; for example, root Health gives "::Health_var". With a null or empty
        /// root, IsAuto stays false and MangledShadowVariableName stays null.
        /// </summary>
        public ScriptPropertyType(ScriptVariableType aPropType, string aShadowVarNameRoot, MemberAccessType aAccessModifier, InstanceAccessType aInstanceAccess)
        {
            pType = aPropType;
            Access = aAccessModifier;
            InstanceAccess = aInstanceAccess;

            if (!string.IsNullOrEmpty(aShadowVarNameRoot))
            {
                IsAuto = true;
                MangledShadowVariableName = MangledNamePrefixC + aShadowVarNameRoot + MangledNameSuffixC;
            }
        }

        /// <summary>
        /// Reverses the wrapping: "::Health_var" has 12 characters, so Substring(2, 12 - 6) returns
        /// "Health". Names lacking the prefix or the suffix come back unchanged, as do null and
        /// empty input.
        /// </summary>
        public static string DemangleShadowVariableName(string aMangledName)
        {
            string pResult = aMangledName;
            if (!string.IsNullOrEmpty(aMangledName))
            {
                if (aMangledName.StartsWith(MangledNamePrefixC) && aMangledName.EndsWith(MangledNameSuffixC))
                {
                    pResult = aMangledName.Substring(MangledNamePrefixC.Length, aMangledName.Length - (MangledNamePrefixC.Length + MangledNameSuffixC.Length));
                }
            }
            return pResult;
        }

        /// <summary>
        /// The get and set slots stay null until a function is attached, so each is converted only
        /// when present.
        /// </summary>
        public void FixupTypes(ScriptVariableType.TypeConvertDelegate aDelegate)
        {
            // Convert the property type itself
            pType.VarType = aDelegate(pType.VarType);

            // Convert the get/set functions if we've parsed them
            if (pGetFunction != null)
                pGetFunction.FixupTypes(aDelegate);

            if (pSetFunction != null)
                pSetFunction.FixupTypes(aDelegate);
        }

        public enum FunctionType
        {
            Getter,
            Setter
        }

        /// <summary>
        /// Returns the stored accessor, which may be null. A value outside Getter and Setter
        /// asserts in debug builds and yields null.
        /// </summary>
        public ScriptFunctionType GetFunction(FunctionType aType)
        {
            switch (aType)
            {
                case FunctionType.Getter:
                    return pGetFunction;

                case FunctionType.Setter:
                    return pSetFunction;
            }

            Debug.Assert(false, "get or set not determined");
            return null;
        }


        /// <summary>
        /// Declared type of the property; FixupTypes replaces its VarType in place.
        /// </summary>
        public ScriptVariableType pType;

        //
        // Properties
        //
        public bool IsAuto { get; }
        public MemberAccessType Access;
        public InstanceAccessType InstanceAccess = InstanceAccessType.AnyInstance;

        //
        // ScriptFunctionTypes
        //
        public ScriptFunctionType pGetFunction;
        /// <summary>
        /// Public accessor slots filled in by other code; ScopeManager.EnterFunction reads them
        /// when a get or set body is entered.
        /// </summary>
        public ScriptFunctionType pSetFunction;
        public string MangledShadowVariableName { get; }
        /// <summary>
        /// The constructor and DemangleShadowVariableName share this prefix and suffix, so changing
        /// either affects both directions.
        /// </summary>
        private const string MangledNamePrefixC = "::";
        private const string MangledNameSuffixC = "_var";
    }

    public static class ScriptPropertyTypeExtensions
    {
        /// <summary>
        /// Returns the same strings as ScriptFunctionName.PropertyGetC and PropertySetC, which
        /// turns a FunctionType into its lookup name. An unknown value asserts and returns a
        /// placeholder.
        /// </summary>
        public static string GetFunctionName(this ScriptPropertyType.FunctionType aType)
        {
            switch (aType)
            {
                case ScriptPropertyType.FunctionType.Getter:
                    return "get";

                case ScriptPropertyType.FunctionType.Setter:
                    return "set";
            }

            Debug.Assert(false, "Missing Type");
            return "<unknown>";
        }
    }

    /// <summary>
    /// Implements a name for <see cref="ScriptFunctionType"/>s with name comparison that is invariant of string case.
    /// </summary>
    public readonly struct ScriptFunctionName : IEquatable<ScriptFunctionName>
    {
        public ScriptFunctionName(string aName)
        {
            Name = aName;
        }

        public string Name { get; }

        public override bool Equals(object apOther) =>
            apOther is ScriptFunctionName other && Equals(other);

        /// <summary>
        /// Hashing and equality both use CurrentCultureIgnoreCase, which keeps them consistent, so
        /// "OnBeginState" and "onbeginstate" are the same dictionary key. The result depends on the
        /// current culture.
        /// </summary>
        public override int GetHashCode() => StringComparer.CurrentCultureIgnoreCase.GetHashCode(Name);

        public override string ToString() => Name;

        public bool Equals(ScriptFunctionName apOther) => StringComparer.CurrentCultureIgnoreCase.Equals(Name, apOther.Name);

        public static bool operator ==(ScriptFunctionName apLeft, ScriptFunctionName apRight) => apLeft.Equals(apRight);
        public static bool operator !=(ScriptFunctionName apLeft, ScriptFunctionName apRight) => !apLeft.Equals(apRight);

        /// <summary>
        /// Defines the function name of a property's get function.
        /// </summary>
        public static readonly ScriptFunctionName PropertyGetC = new ScriptFunctionName("get");

        /// <summary>
        /// Defines the function name of a property's set function.
        /// </summary>
        public static readonly ScriptFunctionName PropertySetC = new ScriptFunctionName("set");

        /// <summary>
        /// Defines the special function name for the function that implicitly runs when a
        /// state is entered.
        /// </summary>
        public static readonly ScriptFunctionName OnBeginStateC = new ScriptFunctionName("OnBeginState");

        /// <summary>
        /// Defines the special function name for the function that implicitly runs when a
        /// state is exited.
        /// </summary>
        public static readonly ScriptFunctionName OnEndStateC = new ScriptFunctionName("OnEndState");
    }

    public class ScriptObjectState
    {
        /// <summary>
        /// List out the functions
        /// </summary>
        public IEnumerable<KeyValuePair<ScriptFunctionName, ScriptFunctionType>> Functions
        {
            get { return pFunctionsDict; }
        }

        //
        // Function indices
        //
        private readonly Dictionary<ScriptFunctionName, ScriptFunctionType> pFunctionsDict =
            new Dictionary<ScriptFunctionName, ScriptFunctionType>();

        /// <summary>
        /// Attempts to retrieve the type of a function in this state
        /// </summary>
        public bool TryGetFunction(ScriptFunctionName aName, out ScriptFunctionType arType)
        {
            return pFunctionsDict.TryGetValue(aName, out arType);
        }

        /// <summary>
        /// Attempts to add the type of a function to this state
        /// </summary>
        internal bool TrySetFunction(ScriptFunctionName aName, ScriptFunctionType apType)
        {
            // A name that matches an existing one case-insensitively is rejected, and the first
            // function type is kept.
            bool bSuccess = !pFunctionsDict.ContainsKey(aName);
            if (bSuccess)
            {
                pFunctionsDict.Add(aName, apType);
            }
            return bSuccess;
        }

        internal bool HasFunction(ScriptFunctionName aName)
        {
            return pFunctionsDict.ContainsKey(aName);
        }

        /// <summary>
        /// Called from ScriptObjectType.FixupTypes once for each state, including the EmptyC state
        /// that holds global functions.
        /// </summary>
        internal void FixupTypes(ScriptVariableType.TypeConvertDelegate apDelegate)
        {
            foreach (KeyValuePair<ScriptFunctionName, ScriptFunctionType> function in pFunctionsDict)
            {
                function.Value.FixupTypes(apDelegate);
            }
        }

    }

    /// <summary>
    /// State key with the same case-insensitive equality and hashing as ScriptFunctionName.
    /// </summary>
    public readonly struct ScriptObjectStateName : IEquatable<ScriptObjectStateName>
    {
        public ScriptObjectStateName(string aName)
        {
            Name = aName;
        }

        public string Name { get; }

        public override bool Equals(object apOther) =>
            apOther is ScriptObjectStateName other && Equals(other);

        public override int GetHashCode() => StringComparer.CurrentCultureIgnoreCase.GetHashCode(Name);

        public override string ToString() => Name;


        public bool Equals(ScriptObjectStateName apOther) => StringComparer.CurrentCultureIgnoreCase.Equals(Name, apOther.Name);

        public static bool operator ==(ScriptObjectStateName apLeft, ScriptObjectStateName apRight) => apLeft.Equals(apRight);
        public static bool operator !=(ScriptObjectStateName apLeft, ScriptObjectStateName apRight) => !apLeft.Equals(apRight);

        /// <summary>
        /// Marks being outside any named state: ScriptObjectType stores global functions under it,
        /// AutoState defaults to it, and ScopeManager resets to it.
        /// </summary>
        public static readonly ScriptObjectStateName EmptyC = new ScriptObjectStateName("");
    }
}
