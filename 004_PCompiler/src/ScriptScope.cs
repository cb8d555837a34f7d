/*
 * One block scope of a function: the variables declared in it (with whether each is defined yet
 * and used), the guards it locks, the mangled names given to variables that repeat an enclosing
 * scope's name, and its child scopes in the order their blocks appear. Lookups walk out through
 * the parents to the function's root scope.
 */
using System.Collections.Generic;

namespace PCompiler
{
    public class ScriptScope
    {
        private readonly HashSet<string> pDefinedVars = new HashSet<string>();
        private readonly HashSet<string> pUsedVars = new HashSet<string>();
        // Guard name -> whether the guard is unlocked when the scope is left early.
        private readonly Dictionary<string, bool> pLocks = new Dictionary<string, bool>();
        private readonly HashSet<string> pUsedGuards = new HashSet<string>();

        public ScriptScope(ScriptScope apParent, string asName)
        {
            Parent = apParent;
            Name = asName;
            apParent?.Children.Add(this);
        }

        public string Name { get; }

        public ScriptScope Parent { get; }

        public List<ScriptScope> Children { get; } = new List<ScriptScope>();

        public ScriptScope Root => Parent == null ? this : Parent.Root;

        /// <summary>The variables declared in this scope, by lower-case name.</summary>
        public Dictionary<string, ScriptVariableType> Variables { get; } = new Dictionary<string, ScriptVariableType>();

        /// <summary>Lower-case variable name -> name used in the generated code.</summary>
        public Dictionary<string, string> pMangledVarNames { get; } = new Dictionary<string, string>();

        public bool TryDefineVariable(string asName, ScriptVariableType apType)
        {
            string sName = asName.ToLowerInvariant();
            if (Variables.ContainsKey(sName))
            {
                return false;
            }
            Variables.Add(sName, apType);
            return true;
        }

        /// <summary>Marks a declared variable as defined from here on, so reads find it.</summary>
        public void FlagVarAsDefined(string asName)
        {
            pDefinedVars.Add(asName.ToLowerInvariant());
        }

        /// <summary>True when an enclosing scope already declares the name.</summary>
        public bool VariableWouldShadow(string asName)
        {
            return Parent != null && Parent.FindDeclaring(asName.ToLowerInvariant()) != null;
        }

        public bool TryGetVariable(string asName, out ScriptVariableType arType)
        {
            return TryGetVariable(asName, out arType, out _);
        }

        /// <summary>
        /// Finds the variable in this or an enclosing scope. arbFound tells whether it is declared;
        /// the result is true only when it is also defined at this point.
        /// </summary>
        public bool TryGetVariable(string asName, out ScriptVariableType arType, out bool arbFound)
        {
            string sName = asName.ToLowerInvariant();
            ScriptScope declaring = FindDeclaring(sName);
            arbFound = declaring != null;
            arType = arbFound ? declaring.Variables[sName] : null;
            return arbFound && declaring.pDefinedVars.Contains(sName);
        }

        public string GetMangledVariableName(string asName)
        {
            if (asName == null)
            {
                return null;
            }
            string sName = asName.ToLowerInvariant();
            ScriptScope declaring = FindDeclaring(sName);
            if (declaring != null && declaring.pMangledVarNames.TryGetValue(sName, out string sMangled))
            {
                return sMangled;
            }
            return asName;
        }

        public bool TryFlagVarAsUsed(string asName)
        {
            string sName = asName.ToLowerInvariant();
            ScriptScope declaring = FindDeclaring(sName);
            declaring?.pUsedVars.Add(sName);
            return declaring != null;
        }

        public bool TryGetVarUsed(string asName, out bool arbUsed)
        {
            string sName = asName.ToLowerInvariant();
            ScriptScope declaring = FindDeclaring(sName);
            arbUsed = declaring != null && declaring.pUsedVars.Contains(sName);
            return declaring != null;
        }

        /// <summary>Forgets every use recorded in this scope and those inside it.</summary>
        public void ClearUsedVars()
        {
            pUsedVars.Clear();
            foreach (ScriptScope child in Children)
            {
                child.ClearUsedVars();
            }
        }

        /// <summary>
        /// Locks a guard for this scope; abUnlockOnExit marks a lock this scope took itself, which
        /// must be released when the code leaves early. False when the guard is already locked.
        /// </summary>
        public bool TryAddLock(string asGuard, bool abUnlockOnExit)
        {
            string sGuard = asGuard.ToLowerInvariant();
            if (GuardIsLocked(sGuard))
            {
                return false;
            }
            pLocks.Add(sGuard, abUnlockOnExit);
            return true;
        }

        public bool GuardIsLocked(string asGuard)
        {
            return FindLocking(asGuard.ToLowerInvariant()) != null;
        }

        public void FlagGuardAsUsed(string asGuard)
        {
            string sGuard = asGuard.ToLowerInvariant();
            FindLocking(sGuard)?.pUsedGuards.Add(sGuard);
        }

        /// <summary>
        /// The guards this scope locks that nothing used; guards that protect function logic
        /// count as used by being locked.
        /// </summary>
        public List<string> GetLocallyUnusedGuards(ScriptObjectType apObjType)
        {
            var unused = new List<string>();
            foreach (string sGuard in pLocks.Keys)
            {
                if (!pUsedGuards.Contains(sGuard)
                    && !(apObjType.TryGetGuard(sGuard, out ScriptObjectType.GuardType guardType) && guardType == ScriptObjectType.GuardType.FunctionLogic))
                {
                    unused.Add(sGuard);
                }
            }
            return unused;
        }

        /// <summary>
        /// The guards to unlock when leaving from this scope, one list per scope that took locks,
        /// outermost first.
        /// </summary>
        public List<List<string>> BuildGuardsToUnlockOnExit()
        {
            List<List<string>> lists = Parent == null ? new List<List<string>>() : Parent.BuildGuardsToUnlockOnExit();
            var own = new List<string>();
            foreach (KeyValuePair<string, bool> lockEntry in pLocks)
            {
                if (lockEntry.Value)
                {
                    own.Add(lockEntry.Key);
                }
            }
            if (own.Count > 0)
            {
                lists.Add(own);
            }
            return lists;
        }

        internal void FixupTypes(ScriptVariableType.TypeConvertDelegate aDelegate)
        {
            foreach (ScriptVariableType type in Variables.Values)
            {
                type.VarType = aDelegate(type.VarType);
            }
            foreach (ScriptScope child in Children)
            {
                child.FixupTypes(aDelegate);
            }
        }

        private ScriptScope FindDeclaring(string asName)
        {
            return Variables.ContainsKey(asName) ? this : Parent?.FindDeclaring(asName);
        }

        private ScriptScope FindLocking(string asGuard)
        {
            return pLocks.ContainsKey(asGuard) ? this : Parent?.FindLocking(asGuard);
        }
    }
}
