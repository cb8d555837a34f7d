/*
 * A user flag from the flags file: its bit value and on which constructs it may stand.
 * SinglePapyrusFlag is one named flag at a bit index; CompositePapyrusFlag joins several.
 * FlagIsValid tells whether a flag may stand on the construct being checked.
 */
namespace PCompiler
{
    internal interface IPapyrusFlag
    {
        uint Value { get; }
        bool AllowedOnObj { get; }
        bool AllowedOnProp { get; }
        bool AllowedOnVar { get; }
        bool AllowedOnStructVar { get; }
        bool AllowedOnFunc { get; }
        bool AllowedOnGroup { get; }
    }

    internal delegate bool FlagIsValid(IPapyrusFlag apFlag);

    internal class SinglePapyrusFlag : IPapyrusFlag
    {
        public SinglePapyrusFlag(int aiIndex, bool abOnObj, bool abOnProp, bool abOnVar, bool abOnStructVar, bool abOnFunc, bool abOnGroup)
        {
            Index = aiIndex;
            AllowedOnObj = abOnObj;
            AllowedOnProp = abOnProp;
            AllowedOnVar = abOnVar;
            AllowedOnStructVar = abOnStructVar;
            AllowedOnFunc = abOnFunc;
            AllowedOnGroup = abOnGroup;
        }

        public int Index { get; }
        public uint Value => 1u << Index;
        public bool AllowedOnObj { get; }
        public bool AllowedOnProp { get; }
        public bool AllowedOnVar { get; }
        public bool AllowedOnStructVar { get; }
        public bool AllowedOnFunc { get; }
        public bool AllowedOnGroup { get; }
    }
}
