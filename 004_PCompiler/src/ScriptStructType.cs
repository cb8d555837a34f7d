/*
 * Keeps a struct type's member variables in a dictionary keyed by lowercased name, so adding and
 * looking up members ignores case. Adding a name that is already present is refused and keeps the
 * first type. The struct's full name joins the containing object's name and its own with '#'.
 * After parsing, FixupTypes passes each member's type through a caller-supplied conversion and
 * stores the result back on the same variable object.
 */
using System;
using System.Collections.Generic;

namespace PCompiler
{
    public class ScriptStructType : ScriptComplexType
    {
        /// <summary>
        /// The script object that this struct is defined in.
        /// </summary>
        private ScriptObjectType ContainingObj;

        /// <summary>
        /// The names and types of the variables within this struct.
        /// </summary>
        private Dictionary<String, ScriptVariableType> InstanceVariables = new Dictionary<String, ScriptVariableType>();

        /// <summary>
        /// The main constructor.
        /// </summary>
        /// <param name="apContainingObj">The script object that this struct is defined in.</param>
        /// <param name="asName">The name of the instance.</param>
        public ScriptStructType(ScriptObjectType apContainingObj, String asName)
            : base(asName)
        {
            this.ContainingObj = apContainingObj;
        }

        /// <summary>
        /// Fix up any yet undefined variable types.
        /// </summary>
        /// <param name="aDelegate">The conversion applied to each variable's type.</param>
        public void FixupTypes(ScriptVariableType.TypeConvertDelegate aDelegate)
        {
            // Only each value's VarType is assigned, not the dictionary entries themselves, so the
            // dictionary is not changed while it is being enumerated.
            foreach (var kv in this.Variables)
                kv.Value.VarType = aDelegate(kv.Value.VarType);
        }

        /// <summary>
        /// The fully qualified name of this struct type.
        /// </summary>
        public override String Name
        {
            // For example, a containing object named "Foo" and a struct named "Point" give
            // "Foo#Point".
            get { return this.ContainingObj.Name + '#' + base.Name; }
        }

        /// <summary>
        /// Check if a variable with the parameter name exists.
        /// </summary>
        /// <param name="asName">The name of the variable.</param>
        /// <param name="arpType">The output script variable type.</param>
        /// <returns>True if the variable exists, false otherwise.</returns>
        public Boolean TryGetVariable(String asName, out ScriptVariableType arpType)
        {
            // Lowercases the query to match the keys that TrySetVariable stores, so "Health" and
            // "HEALTH" find the same entry; a null name throws here.
            return this.InstanceVariables.TryGetValue(asName.ToLowerInvariant(), out arpType);
        }

        /// <summary>
        /// Set a named variable to the parameter type.
        /// </summary>
        /// <param name="asName">The name of the variable.</param>
        /// <param name="arpType">The new script variable type.</param>
        /// <returns>True if the variable is new, false if the variable already exists.</returns>
        public Boolean TrySetVariable(String asName, ScriptVariableType arpType)
        {
            asName = asName.ToLowerInvariant();

            // The check comes first because Add throws on a duplicate key; a duplicate instead
            // returns false and leaves the earlier type in place.
            Boolean lbExists = this.InstanceVariables.ContainsKey(asName);
            if (!lbExists)
                this.InstanceVariables.Add(asName, arpType);
            return !lbExists;
        }

        /// <summary>
        /// Enumerate all the variables.
        /// </summary>
        public IEnumerable<KeyValuePair<String, ScriptVariableType>> Variables
        {
            // Returns the backing dictionary itself, so the keys come out lowercased rather than
            // as they were written.
            get { return this.InstanceVariables; }
        }
    }
}
