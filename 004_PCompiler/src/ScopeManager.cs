/*
 * Tracks where a walk of a parsed script currently is within one object type: which state and
 * property it is inside, which function type is being compiled, and which nested scope matches the
 * current block. Reset must run first, with the object type whose tables are consulted. Callers
 * pair each Enter call with its Leave in nesting order, entering a property before its accessor
 * functions and a function before its blocks. EnterFunction finds the function type in the
 * object's tables, and EnterBlock and LeaveBlock walk that function's scope tree by counting child
 * blocks in the order they are met.
 */
using System.Collections.Generic;
using System.Diagnostics;

namespace PCompiler
{
    internal class ScopeManager
    {
        /// <summary>
        /// Stores the CurrentFunction as an additional layer of indirection because pCurrentFuncType.FunctionScope may be null
        /// even if we are inside a function. This can happen when we, for example, enter a function declaration between the function name and
        /// the block that makes up the function body.
        /// </summary>
        public ScriptFunctionType CurrentFunction => pCurrentFuncType;

        /// <summary>
        /// The scope we are currently in
        /// </summary>
        public ScriptScope CurrentScope { get; private set; }

        /// <summary>
        /// The object type of the object we are currently in
        /// </summary>
        private ScriptObjectType pObjType;

        /// <summary>
        /// Determines the current scriptobject state the parser is in (Auto or otherwise)
        /// </summary>
        private ScriptObjectStateName CurrentState;

        /// <summary>
        /// Indicates that we are currently parsing the get or set function of a property.
        /// </summary>
        private string CurrentProperty;

        /// <summary>
        /// The FunctionType we are currently in
        /// </summary>
        private ScriptFunctionType pCurrentFuncType;

        /// <summary>
        /// Determines what the next child scope will be for each level of scope indexing and children
        /// </summary>
        private Stack<int> pNextScopeIndicies;


        /// <summary>
        /// Resets the ScopeManager
        /// </summary>
        public void Reset(ScriptObjectType apObjType)
        {
            // Clears every position for a new object. Until this runs, pObjType is null and
            // EnterFunction would throw.
            pObjType = apObjType;
            CurrentState = ScriptObjectStateName.EmptyC;
            CurrentProperty = "";
            pCurrentFuncType = null;
            CurrentScope = null;
            pNextScopeIndicies = null;
        }

        /// <summary>
        /// Updates the scope manager while entering a state declaration
        /// </summary>
        public void EnterState(ScriptObjectStateName aStateName)
        {
            CurrentState = aStateName;
        }

        /// <summary>
        /// Updates the scope manager while leaving a state declaration
        /// </summary>
        public void LeaveState()
        {
            CurrentState = ScriptObjectStateName.EmptyC;
        }

        /// <summary>
        /// Updates the scope manager while entering a property
        /// </summary>
        public void EnterProperty(string aPropertyName)
        {
            CurrentProperty = aPropertyName;
        }

        /// <summary>
        /// Updates the scope manager while leaving a property
        /// </summary>
        public void LeaveProperty()
        {
            CurrentProperty = "";
        }

        /// <summary>
        /// Updates the scope manager while entering a function declaration
        /// </summary>
        public void EnterFunction(ScriptFunctionName aFunctionName)
        {
            // Inside a property, the function comes from the property's accessor slots rather than
            // from the state tables. The property must already be registered under
            // CurrentProperty, or pProp is null and the accesses below throw; an accessor slot
            // that was never filled leaves pCurrentFuncType null.
            if (CurrentProperty != "")
            {
                pObjType.TryGetProperty(CurrentProperty, out ScriptPropertyType pProp);
                if (aFunctionName == ScriptFunctionName.PropertyGetC)
                {
                    pCurrentFuncType = pProp.pGetFunction;
                }
                else if (aFunctionName == ScriptFunctionName.PropertySetC)
                {
                    pCurrentFuncType = pProp.pSetFunction;
                }
                else
                {
                    // Any other name asserts and leaves pCurrentFuncType unchanged.
                    Debug.Assert(false, "property can only have get or set functions");
                }
            }
            else
            {
                // Outside a property, only the current state is searched, which is EmptyC outside
                // state blocks. A miss leaves pCurrentFuncType null, because
                // ScriptObjectType.TryGetFunction clears its out argument.
                pObjType.TryGetFunction(CurrentState, aFunctionName, out pCurrentFuncType);
            }
        }

        /// <summary>
        /// Updates the scope manager while leaving a function declaration
        /// </summary>
        public void LeaveFunction()
        {
            pCurrentFuncType = null;
        }

        /// <summary>
        /// Updates the scope manager while entering a block
        /// </summary>
        public void EnterBlock()
        {
            // A null CurrentScope marks the function's outermost block, which maps to the
            // function's own scope. A new stack starts with index 0 for the first child, and
            // pCurrentFuncType must be set at this point.
            if (CurrentScope == null)
            {
                CurrentScope = pCurrentFuncType.FunctionScope;
                pNextScopeIndicies = new Stack<int>();
                pNextScopeIndicies.Push(0);
            }
            else
            {
                // A nested block descends to the child whose index is on top of the stack and then
                // pushes 0 for its own children, so the i-th block met under a scope maps to
                // Children[i].
                int iNextScopeIndex = pNextScopeIndicies.Peek();
                CurrentScope = CurrentScope.Children[iNextScopeIndex];
                pNextScopeIndicies.Push(0);
            }
        }

        /// <summary>
        /// Updates the scope manager while leaving a block
        /// </summary>
        public void LeaveBlock()
        {
            // Popping this block's counter and incrementing the parent's moves on to the next
            // sibling. For example, from body scope F with stack [0], entering a block gives
            // F.Children[0] and [0,0], leaving gives F and [1], and the next block enters
            // F.Children[1]. Leaving the outermost block empties the stack, so no increment
            // happens.
            CurrentScope = CurrentScope.Parent;
            pNextScopeIndicies.Pop();
            if (CurrentScope != null && pNextScopeIndicies.Count != 0)
            {
                int iNextScopeIndex = pNextScopeIndicies.Pop();
                pNextScopeIndicies.Push(iNextScopeIndex + 1);
            }
        }
    }
}
