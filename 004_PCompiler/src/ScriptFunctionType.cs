/*
 * The signature and settings of one function or event: its name, owning script, state and
 * property, return type, parameters (declared in the function's root scope as they are added),
 * native/global/debug/beta settings, access, and the guards it requires. The parameters' scope
 * tree is the function's FunctionScope.
 */
using System;
using System.Collections.Generic;

namespace PCompiler
{
    public class ScriptFunctionType
    {
        public ScriptFunctionType(ScriptFunctionName aName, string asObjName, ScriptObjectStateName aStateName, string asPropertyName, bool abIsEvent)
        {
            Name = aName;
            ObjName = asObjName;
            StateName = aStateName;
            PropertyName = asPropertyName;
            IsEvent = abIsEvent;
            FunctionScope = new ScriptScope(null, aName.Name);
        }

        public ScriptFunctionName Name { get; }

        public string ObjName { get; }

        public ScriptObjectStateName StateName { get; }

        public string PropertyName { get; }

        public bool IsEvent { get; }

        /// <summary>An event of another script, named "Script.Event".</summary>
        public bool IsRemoteEvent => IsEvent && Name.Name != null && Name.Name.Contains(".");

        public ScriptVariableType pRetType = new ScriptVariableType("none");
        public bool bNative;
        public bool bGlobal;
        public bool bDebugOnly;
        public bool bBetaOnly;

        public MemberAccessType Access { get; set; } = MemberAccessType.Public;

        public InstanceAccessType InstanceAccess { get; set; } = InstanceAccessType.Normal;

        public List<string> ParamNames { get; } = new List<string>();

        public List<ScriptVariableType> ParamTypes { get; } = new List<ScriptVariableType>();

        public ScriptScope FunctionScope { get; }

        public HashSet<string> RequiredGuards { get; } = new HashSet<string>();

        /// <summary>Adds a parameter and declares it in the function scope; false for a repeated name.</summary>
        public bool TryAddParam(string asName, ScriptVariableType apType)
        {
            string sName = asName.ToLowerInvariant();
            if (ParamNames.Contains(sName))
            {
                return false;
            }
            ParamNames.Add(sName);
            ParamTypes.Add(apType);
            return true;
        }

        /// <summary>The guards are held for the whole body; the caller locked them, so they are not unlocked here.</summary>
        public void AddRequiredGuards(IEnumerable<string> aGuards)
        {
            foreach (string sGuard in aGuards)
            {
                if (RequiredGuards.Add(sGuard.ToLowerInvariant()))
                {
                    FunctionScope.TryAddLock(sGuard, false);
                }
            }
        }

        public bool ParamTypesMatch(ScriptFunctionType apOther) => ParamsMatch(apOther, type => type.VarType);

        public bool ParamDefaultsMatch(ScriptFunctionType apOther) => ParamsMatch(apOther, type => type.InitialValue);

        private bool ParamsMatch(ScriptFunctionType apOther, Func<ScriptVariableType, string> aPart)
        {
            if (ParamTypes.Count != apOther.ParamTypes.Count)
            {
                return false;
            }
            for (int i = 0; i < ParamTypes.Count; i++)
            {
                if (aPart(ParamTypes[i]) != aPart(apOther.ParamTypes[i]))
                {
                    return false;
                }
            }
            return true;
        }

        public void FixupTypes(ScriptVariableType.TypeConvertDelegate aDelegate)
        {
            pRetType.VarType = aDelegate(pRetType.VarType);
            FunctionScope.FixupTypes(aDelegate);
        }
    }
}
