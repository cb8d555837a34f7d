/*
 * Records each system flag a script sets, together with its parameter list, and keeps only one
 * entry per flag value. Flags sit in a list that is searched linearly by value. Setting a flag
 * that is already set returns false and keeps the first parameters. TryGetFlagParams hands back
 * the stored list, or null when the flag is not set.
 */
using System.Collections.Generic;

namespace PCompiler
{
    internal class ScriptSystemFlags
    {
        public bool TrySetFlag(uint aFlag)
        {
            // Stores the flag with no parameters, so TryGetFlagParams later yields null for it.
            return TrySetFlag(aFlag, null);
        }

        public bool TrySetFlag(uint aFlag, List<string> aParams)
        {
            var wasntSet = !IsFlagSet(aFlag);

            if (wasntSet)
            {
                Flags.Add(new SystemFlag(aFlag, aParams));
            }

            return wasntSet;
        }

        public bool IsFlagSet(uint aFlag)
        {
            return Flags.FindIndex(curFlag => curFlag.Flag == aFlag) >= 0;
        }

        public bool TryGetFlagParams(uint aFlag, out List<string> arParams)
        {
            var flagIdx = Flags.FindIndex(curFlag => curFlag.Flag == aFlag);

            var isSet = flagIdx >= 0;
            if (isSet)
            {
                // A flag set without parameters also yields null here; only the return value tells
                // it apart from an unset flag.
                arParams = Flags[flagIdx].Parameters;
                return isSet;
            }

            arParams = null;
            return isSet;
        }

        private readonly List<SystemFlag> Flags = new List<SystemFlag>();

        private struct SystemFlag
        {
            public uint Flag;
            public List<string> Parameters;

            public SystemFlag(uint aFlag, List<string> aParameters)
            {
                Flag = aFlag;
                Parameters = aParameters;
            }
        }
    }
}
