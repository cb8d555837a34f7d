/*
 * The type of a variable, parameter, property or value: its type name (lower case; "[]" ends an
 * array type, "#" joins a struct's owning script and struct name), whether it is const, and the
 * text of its initial value when one is given.
 */
namespace PCompiler
{
    public class ScriptVariableType
    {
        /// <summary>Maps a type name to another, e.g. to its fully qualified form.</summary>
        public delegate string TypeConvertDelegate(string asType);

        private string sVarType;

        public ScriptVariableType(string asType)
        {
            VarType = asType;
        }

        public ScriptVariableType(ScriptVariableType apType, bool abIsConst)
            : this(apType.VarType)
        {
            InitialValue = apType.InitialValue;
            IsConst = abIsConst;
        }

        /// <summary>Generated rule code hands type names where types are expected.</summary>
        public static implicit operator ScriptVariableType(string asType) => asType == null ? null : new ScriptVariableType(asType);

        public string VarType
        {
            get { return sVarType; }
            set { sVarType = value?.ToLowerInvariant(); }
        }

        public string InitialValue { get; set; }

        public bool HasInitialValue => InitialValue != null;

        public bool IsConst { get; set; }

        public bool IsArray => sVarType.EndsWith("[]");

        /// <summary>The element type name of an array type.</summary>
        public string ArrayElementType => IsArray ? sVarType.Substring(0, sVarType.Length - 2) : sVarType;

        public bool IsStructType => !IsArray && sVarType.Contains("#");

        /// <summary>Any type that is not a base type (or a member or event name), an array or a struct names a script.</summary>
        public bool IsObjectType => !IsArray && !IsStructType && !IsBaseType(sVarType);

        public bool IsElementObjectType => IsArray && new ScriptVariableType(ArrayElementType).IsObjectType;

        public bool IsElementStructType => IsArray && new ScriptVariableType(ArrayElementType).IsStructType;

        private static bool IsBaseType(string asType)
        {
            switch (asType)
            {
                case "int":
                case "float":
                case "bool":
                case "string":
                case "var":
                case "none":
                case "structvarname":
                case "scripteventname":
                case "customeventname":
                    return true;
                default:
                    return false;
            }
        }

        public override string ToString() => sVarType;
    }
}
