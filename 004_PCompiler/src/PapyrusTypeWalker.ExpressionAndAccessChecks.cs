/*
 * Type-checks expressions, assignments and function calls for the tree walker, and reports every
 * problem through OnError with the offending token's line and column instead of throwing.
 * CanAutoCast takes the target type first and the source type second. The arithmetic checks use it
 * to pick which operand's type wins. The Handle methods then AutoCast the other operand and take a
 * result temp from GenerateTempVariable, which shares the pUnusedTempVarsByType pool and the
 * iCurVarSuffix counter with the MarkTempVarAsUnused methods. Function calls go through sorting,
 * default filling, special-parameter fix-up and a final type check, in that order. Guard checks
 * flag guards as used on the current scope, so that ReportUnusedGuards and CheckFunctionGuardUsage
 * can later report guards that were locked or required but never needed.
 */
namespace PCompiler
{
using System;
using System.Collections.Generic;
using System.Linq;

using Antlr.Runtime;
using Antlr.Runtime.Tree;

public partial class PapyrusTypeWalker : TreeParser
{
    /// <summary>
    /// Reports, for each function name, the guards that every state's version of that function left
    /// unused. The first version seen seeds the set and each later version is intersected into it,
    /// so a guard survives only if no version used it. For example, versions leaving {a, b} and {b}
    /// unused yield {b}. Functions with no RequiredGuards are skipped entirely.
    /// </summary>
    private void CheckFunctionGuardUsage()
    {
        // Maps each function name to the guards still unused in every version of it checked so
        // far.
        var functionGuards = new Dictionary<ScriptFunctionName, HashSet<string>>();
        foreach (var state in pObjType.States)
        {
            foreach (var func in state.Value.Functions)
            {
                if (func.Value.RequiredGuards.Count > 0)
                {
                    var guards = func.Value.FunctionScope.GetLocallyUnusedGuards(pObjType);
                    if (!functionGuards.TryGetValue(func.Key, out var guardsForFunc))
                    {
                        guardsForFunc = new HashSet<string>(guards);
                        functionGuards.Add(func.Key, guardsForFunc);
                    }
                    guardsForFunc.IntersectWith(guards);
                }
            }
        }

        foreach (var item in functionGuards)
        {
            if (item.Value.Count > 0)
            {
                // The error is placed at the function's identifier in the empty state when one was
                // recorded; otherwise line and column are reported as -1.
                EmptyStateFunctionIDTokens.TryGetValue(item.Key, out var funcIDToken);
                OnError($"Guards were required by {item.Key}, but no version of the function in any state required the following guards: {string.Join(", ", item.Value.ToArray())}", funcIDToken?.Line ?? -1, funcIDToken?.CharPositionInLine ?? -1);
            }
        }
    }

    /// <summary>
    /// Reports the guards locked in aScope that nothing inside it flagged as used, at the scope's
    /// end token; a null or empty result reports nothing.
    /// </summary>
    private void ReportUnusedGuards(ScriptScope aScope, IToken aEndToken)
    {
        var unusedGuards = aScope.GetLocallyUnusedGuards(pObjType);
        if (unusedGuards != null && unusedGuards.Count > 0)
        {
            OnError($"Guards were locked, but no members requiring them were used: {string.Join(", ", unusedGuards.ToArray())}", aEndToken.Line, aEndToken.CharPositionInLine);
        }
    }

    /// <summary>
    /// A condition is valid only if its type can be autocast to bool; the type itself is not
    /// changed here.
    /// </summary>
    private void CheckConditionType(ScriptVariableType apConditionType, IToken apOpToken)
    {
        if (!CanAutoCast(new ScriptVariableType("bool"), apConditionType))
        {
            OnError($"cannot cast a {apConditionType.VarType} to a bool to perform a condition check", apOpToken.Line, apOpToken.CharPositionInLine);
        }
    }

    // do the type check for add/subtract operations and return the resultant type + gather information on how the types need to be autocast
    //  this function does not do the casting itself, as the autocast process requires knowledge of if the variables are temporary or not
    //   and is done elsewhere
    private ScriptVariableType CheckAddSubtractType(ScriptVariableType apTypeA, ScriptVariableType apTypeB, IToken apOpToken, out bool arbCastToA, out bool arbIsConcat)
    {
        // Both PLUS and the subtract operator come through here, and anything that is not PLUS is
        // worded as subtraction in the error.
        bool bIsAdd = apOpToken.Type == PLUS;

        // a default of true is basically here to kill the operation and avoid duplicate errors
        bool bIsOpValid = true;

        // Concatenation applies only to PLUS with at least one string operand; subtracting from or
        // to a string goes to the numeric branch below.
        arbIsConcat = bIsAdd && (apTypeA.VarType == "string" || apTypeB.VarType == "string");
        if (arbIsConcat)
        {
            // if this is a concatenation, see if we should cast to A, otherwise we'll cast to B
            arbCastToA = apTypeA.VarType == "string";
            // The string side becomes the cast target, so "a" + 1 checks whether the int can
            // become a string and returns string as the result type.
            if (arbCastToA)
            {
                bIsOpValid = CanAutoCast(apTypeA, apTypeB);
            }
            else
            {
                bIsOpValid = CanAutoCast(apTypeB, apTypeA);
            }
        }
        else
        {
            // try to cast to A first
            arbCastToA = true;
            // Because CanAutoCast takes the target first, this asks whether B can take A's type.
            if (!CanAutoCast(apTypeA, apTypeB))
            {
                // failed to cast to A, cast to B instead
                if (!CanAutoCast(apTypeB, apTypeA))
                {
                    // Neither direction casts, so the operation is invalid; the result below still
                    // falls back to A because arbCastToA stays true.
                    bIsOpValid = false;
                }
                else
                {
                    // Only B's type can take A, so B wins. For example, if A is int, B is float
                    // and int cannot take a float, the result is float and A gets cast.
                    arbCastToA = false;
                    if (apTypeB.VarType != "int" && apTypeB.VarType != "float")
                    {
                        // cannot add/subtract between types that are not numbers
                        bIsOpValid = false;
                    }
                }
            }
            else if (apTypeA.VarType != "int" && apTypeA.VarType != "float")
            {
                // cannot add/subtract between types that are not numbers
                bIsOpValid = false;
            }
        }

        // One error is reported per operation, worded by whether it was treated as a
        // concatenation.
        if (!bIsOpValid)
        {
            string sError;
            if (arbIsConcat)
            {
                sError = string.Format("cannot concatenate a {0} and a {1}", apTypeA.VarType, apTypeB.VarType);
            }
            else
            {
                string sOp = bIsAdd ? "add" : "subtract";
                string sPrepWord = bIsAdd ? "to" : "from";
                sError = string.Format("cannot {0} a {1} {2} a {3} (cast missing or types unrelated)", sOp, apTypeA.VarType, sPrepWord, apTypeB.VarType);
            }
            OnError(sError, apOpToken.Line, apOpToken.CharPositionInLine);
        }

        // The chosen target type is returned even after an error, so the caller can keep walking
        // the tree with a usable type.
        if (arbCastToA)
        {
            return apTypeA;
        }

        return apTypeB;
    }

    /// <summary>
    /// Runs the add/subtract check, then casts whichever operand is not the target through AutoCast
    /// and allocates a temp of the result type to hold the value. The target side's tree passes
    /// through unchanged. arbIsInt tells the caller whether integer or float arithmetic applies,
    /// and abIsConcat whether this is a string join.
    /// </summary>
    private void HandleAddSubtractExpression(string asExprAVar, ScriptVariableType apExprAType, CommonTree apExprATree, string asExprBVar, ScriptVariableType apExprBType, CommonTree apExprBTree, IToken apMathToken, ScriptScope apCurrentScope, Dictionary<string, ScriptVariableType> apTempVars, out bool abIsConcat, out bool arbIsInt, out string arsResultVar, out ScriptVariableType arpResultType, out IToken arpResultToken, out CommonTree arpATreeOut, out CommonTree arpBTreeOut)
    {
        bool bCastToA = false;
        arpResultType = CheckAddSubtractType(apExprAType, apExprBType, apMathToken, out bCastToA, out abIsConcat);
        arbIsInt = arpResultType.VarType == "int";

        // cast the types as appropriate
        string sCastVar;
        if (bCastToA)
        {
            arpATreeOut = apExprATree;
            // AutoCast reports the name of any temp it used in sCastVar, but that name is not kept
            // here.
            arpBTreeOut = AutoCast(apExprBTree, apExprBType, apExprAType, apCurrentScope, apTempVars, out sCastVar);
        }
        else
        {
            arpATreeOut = AutoCast(apExprATree, apExprAType, apExprBType, apCurrentScope, apTempVars, out sCastVar);
            arpBTreeOut = apExprBTree;
        }

        // generate the token for our new result variable
        arsResultVar = GenerateTempVariable(arpResultType, apCurrentScope, apTempVars);
        // The result token copies the operator token, so later errors about the result still point
        // at the operator's line and column; it then becomes an ID naming the new temp.
        arpResultToken = new CommonToken(apMathToken);
        arpResultToken.Type = ID;
        arpResultToken.Text = arsResultVar;
    }

    // do the type check for multiply/divide operations and return the resultant type + gather information on how the types need to be autocast
    //  this function does not do the casting itself, as the autocast process requires knowledge of if the variables are temporary or not
    //   and is done elsewhere
    private ScriptVariableType CheckMultDivideType(ScriptVariableType apTypeA, ScriptVariableType apTypeB, IToken apOpToken, out bool arbCastToA)
    {
        // MULT selects the multiply wording; every other operator token reaching this method is
        // described as a division.
        string sOp = apOpToken.Type == MULT ? "multiply" : "divide";
        string sPrepWord = apOpToken.Type == MULT ? "with" : "from";

        // The message is built up front because two separate failure paths below report it.
        string sError = string.Format("cannot {0} a {1} {2} a {3} (cast missing or types unrelated)", sOp, apTypeA.VarType, sPrepWord, apTypeB.VarType);

        // a default of true is basically here to kill the operation and avoid duplicate errors
        bool bIsTypeValid = true;

        // try to cast to A first
        arbCastToA = true;
        // Same target-first order as add/subtract: A's type is tried as the target before B's.
        if (!CanAutoCast(apTypeA, apTypeB))
        {
            // failed to cast to A, cast to B instead
            if (!CanAutoCast(apTypeB, apTypeA))
            {
                // When neither operand casts to the other, the error is reported here and
                // bIsTypeValid stays true, so the later check does not report it a second time.
                OnError(sError, apOpToken.Line, apOpToken.CharPositionInLine);
            }
            else
            {
                arbCastToA = false;
                if (apTypeB.VarType != "int" && apTypeB.VarType != "float")
                {
                    // cannot multiply/divide between types that are not numbers
                    bIsTypeValid = false;
                }
            }
        }
        else if (apTypeA.VarType != "int" && apTypeA.VarType != "float")
        {
            // cannot multiply/divide between types that are not numbers
            bIsTypeValid = false;
        }

        // This is false only when the operand types cast but the chosen type is not int or float,
        // as with two bools.
        if (!bIsTypeValid)
        {
            OnError(sError, apOpToken.Line, apOpToken.CharPositionInLine);
        }

        if (arbCastToA)
        {
            return apTypeA;
        }

        return apTypeB;
    }

    private void HandleMultDivideExpression(string asExprAVar, ScriptVariableType apExprAType, CommonTree apExprATree, string asExprBVar, ScriptVariableType apExprBType, CommonTree apExprBTree, IToken apMathToken, ScriptScope apCurrentScope, Dictionary<string, ScriptVariableType> apTempVars, out bool arbIsInt, out string arsResultVar, out ScriptVariableType arpResultType, out IToken arpResultToken, out CommonTree arpATreeOut, out CommonTree arpBTreeOut)
    {
        bool bCastToA = false;
        // Mirrors HandleAddSubtractExpression, except there is no string form, so no concatenation
        // flag comes back.
        arpResultType = CheckMultDivideType(apExprAType, apExprBType, apMathToken, out bCastToA);
        arbIsInt = arpResultType.VarType == "int";

        // cast the types as appropriate
        string sCastVar;
        if (bCastToA)
        {
            arpATreeOut = apExprATree;
            arpBTreeOut = AutoCast(apExprBTree, apExprBType, apExprAType, apCurrentScope, apTempVars, out sCastVar);
        }
        else
        {
            arpATreeOut = AutoCast(apExprATree, apExprAType, apExprBType, apCurrentScope, apTempVars, out sCastVar);
            arpBTreeOut = apExprBTree;
        }

        // generate the token for our new result variable
        arsResultVar = GenerateTempVariable(arpResultType, apCurrentScope, apTempVars);
        arpResultToken = new CommonToken(apMathToken);
        arpResultToken.Type = ID;
        arpResultToken.Text = arsResultVar;
    }

    // do the type check for modulus operations and return the resultant type
    private ScriptVariableType CheckModType(ScriptVariableType apTypeA, ScriptVariableType apTypeB, IToken apOpToken)
    {
        // cannot calculate the modulus of types that are not integers
        if (apTypeA.VarType != "int" || apTypeB.VarType != "int")
        {
            // Reported once against the operator token when either side is not int, as in 7 % 2.0.
            OnError("Cannot calculate the modulus of non-integers", apOpToken.Line, apOpToken.CharPositionInLine);
        }

        // MOD (%) only works on int so just hard code the return type
        return apTypeA;
    }

    // do the type check for negation operators and return the resultant type
    private ScriptVariableType CheckNegationType(ScriptVariableType apType, IToken apOpToken)
    {
        // cannot negate types that are not numbers
        if (apType.VarType != "int" && apType.VarType != "float")
        {
            // Only int and float pass; the operand type is returned unchanged either way, since
            // negation keeps the numeric type.
            OnError("Cannot negate a non-numeric type", apOpToken.Line, apOpToken.CharPositionInLine);
        }

        return apType;
    }

    /// <summary>
    /// Returns the name of a temp variable of apType, reusing a released name of the same type
    /// before creating a new one. Only newly created names are added to apTempVars and defined on
    /// the root scope, so a reused name is never added to that dictionary twice. Callers hand names
    /// back through MarkTempVarAsUnused once the value is consumed.
    /// </summary>
    private string GenerateTempVariable(ScriptVariableType apType, ScriptScope apCurrentScope, Dictionary<string, ScriptVariableType> apTempVars)
    {
        string sTempVar = "";

        // a temp variable of none type is a special case, we don't want to create an unused temp var for it, just use the existing ::nonevar
        bool bIsNewVar = false;
        if (apType.VarType == "none")
        {
            sTempVar = "::nonevar";
            // ::nonevar is shared by every none-typed value; it is registered only the first time,
            // when the scope cannot yet find it.
            bIsNewVar = !apCurrentScope.TryGetVariable(sTempVar, out _);
        }
        else
        {
            // try to grab a temp variable from our list of unused ones
            if (pUnusedTempVarsByType.TryGetValue(apType.VarType, out List<string> unusedVarsOfType) && unusedVarsOfType.Count > 0)
            {
                // The oldest released name of this type is handed out first.
                sTempVar = unusedVarsOfType[0];
                unusedVarsOfType.RemoveAt(0);

                // if the list is now empty, remove the entry from the dictionary
                if (unusedVarsOfType.Count == 0)
                {
                    // Dropping emptied lists keeps the pool holding only types that have a name
                    // ready for reuse.
                    pUnusedTempVarsByType.Remove(apType.VarType);
                }
            }
            else
            {
                // no unused variables, create a new brand new one
                sTempVar = $"::temp{iCurVarSuffix}";
                // The counter only grows, so new names never clash. For example, with
                // iCurVarSuffix at 3 this call yields ::temp3 and the next new temp is ::temp4.
                iCurVarSuffix++;

                bIsNewVar = true;
            }
        }

        if (bIsNewVar)
        {
            // add variable to our pool of temp variables to add to every state
            apTempVars.Add(sTempVar, apType);

            // define the variable in the scope and flag it as defined
            apCurrentScope.Root.TryDefineVariable(sTempVar, apType);
            // Definition goes to the root scope rather than the current one, so the temp is
            // declared for the whole function and not only for the nested scope that first needed
            // it.
            apCurrentScope.Root.FlagVarAsDefined(sTempVar);
        }

        return sTempVar;
    }

    // convenience function for marking variables as unused when their usage is done
    private void MarkTempVarAsUnused(string aVarName, ScriptVariableType aVarType)
    {
        // Creates the per-type list the first time a name of that type is released.
        if (!pUnusedTempVarsByType.TryGetValue(aVarType.VarType, out List<string> unusedVarsOfType))
        {
            unusedVarsOfType = new List<string>();
            pUnusedTempVarsByType.Add(aVarType.VarType, unusedVarsOfType);
        }

        // The Contains check keeps one name from entering the pool twice, which would let
        // GenerateTempVariable hand the same temp to two live values.
        if (!unusedVarsOfType.Contains(aVarName))
            unusedVarsOfType.Add(aVarName);
    }

    // convenience function for marking ever variable in our list of temp variables as unused when their usage is done
    private void MarkAllTempVarsAsUnused(Dictionary<string, ScriptVariableType> apTempVars)
    {
        // Releases every temp in apTempVars under its recorded type; the dictionary itself is left
        // untouched.
        foreach (var varEntry in apTempVars)
        {
            MarkTempVarAsUnused(varEntry.Key, varEntry.Value);
        }
    }

    /// <summary>
    /// Maps a variable type to the literal token kind used for a constant of that type. var and
    /// none both map to NONE, and every other type, such as an object or array type, stays ID.
    /// </summary>
    private int TypeToToken(ScriptVariableType apType)
    {
        int iToken = ID;
        switch (apType.VarType)
        {
            case "int":
                iToken = INTEGER;
                break;
            case "float":
                iToken = FLOAT;
                break;
            case "string":
                iToken = STRING;
                break;
            case "bool":
                iToken = BOOL;
                break;
            case "var":
                iToken = NONE;
                break;
            case "none":
                iToken = NONE;
                break;
        }

        return iToken;
    }

    private void CheckVariableGuardAccess(ScriptFunctionType aFunction, ScriptScope aCurrentScope, IToken aNameToken)
    {
        // A null or empty guard name means the variable is unguarded and needs no check.
        string VarGuard = GetVariableGuard(aFunction, aCurrentScope, aNameToken);
        if (!string.IsNullOrEmpty(VarGuard))
        {
            if (aCurrentScope.GuardIsLocked(VarGuard))
            {
                // Flagging the guard as used keeps ReportUnusedGuards from reporting this lock.
                aCurrentScope.FlagGuardAsUsed(VarGuard);
            }
            else
            {
                OnError($"variable {aNameToken.Text} requires guard {VarGuard} to be locked", aNameToken.Line, aNameToken.CharPositionInLine);
            }
        }
    }

    /// <summary>
    /// Checks each guard required by a function of this script against the locks held in the
    /// current scope. Held guards are flagged as used, and missing ones are collected so a single
    /// error lists them all, such as "requires guard(s) a, b".
    /// </summary>
    private void CheckFunctionGuardAccess(ScriptScope aCurrentScope, ScriptFunctionName aName, IToken aErrorToken)
    {
        var funcGuards = GetFunctionGuards(pObjType, aName, aErrorToken);
        if (funcGuards.Count > 0)
        {
            var missingGuards = new List<string>();
            foreach (var guard in funcGuards)
            {
                if (aCurrentScope.GuardIsLocked(guard))
                {
                    aCurrentScope.FlagGuardAsUsed(guard);
                }
                else
                {
                    missingGuards.Add(guard);
                }
            }

            if (missingGuards.Count > 0)
            {
                OnError($"function {aName} requires guard(s) {string.Join(", ", missingGuards.ToArray())} to be locked", aErrorToken.Line, aErrorToken.CharPositionInLine);
            }
        }
    }

    /// <summary>
    /// A call to another script's function is allowed only if that function requires no guards,
    /// since those guards are private and self-only to their script. An owning type that does not
    /// resolve to a script object is reported as unknown.
    /// </summary>
    private void CheckExternalFunctionGuardAccess(ScriptVariableType aOwningType, ScriptFunctionName aName, IToken aErrorToken)
    {
        if (GetKnownType(aOwningType.VarType) is ScriptObjectType objType)
        {
            var funcGuards = GetFunctionGuards(objType, aName, aErrorToken);
            if (funcGuards.Count > 0)
            {
                OnError($"function {aName} cannot be called because it requires guards on script {objType.Name} which are private and self-only", aErrorToken.Line, aErrorToken.CharPositionInLine);
            }
        }
        else
        {
            OnError($"{aOwningType.VarType} is not a known user-defined script type", aErrorToken.Line, aErrorToken.CharPositionInLine);
        }
    }

    /// <summary>
    /// Property counterpart of CheckFunctionGuardAccess: the guards come from the getter or setter
    /// chosen by aFuncType, and missing ones are reported together.
    /// </summary>
    private void CheckPropertyGuardAccess(ScriptScope aCurrentScope, IToken aNameToken, ScriptPropertyType.FunctionType aFuncType)
    {
        var funcGuards = GetPropertyGuards(pObjType, aNameToken, aFuncType);
        if (funcGuards.Count > 0)
        {
            var missingGuards = new List<string>();
            foreach (var guard in funcGuards)
            {
                if (aCurrentScope.GuardIsLocked(guard))
                {
                    aCurrentScope.FlagGuardAsUsed(guard);
                }
                else
                {
                    missingGuards.Add(guard);
                }
            }

            if (missingGuards.Count > 0)
            {
                OnError($"property {aNameToken.Text} {aFuncType.GetFunctionName()} requires guard(s) {string.Join(", ", missingGuards.ToArray())} to be locked", aNameToken.Line, aNameToken.CharPositionInLine);
            }
        }
    }

    /// <summary>
    /// Property counterpart of CheckExternalFunctionGuardAccess; any guard on the chosen accessor
    /// of another script's property is an error.
    /// </summary>
    private void CheckExternalPropertyGuardAccess(ScriptVariableType aOwningType, IToken aNameToken, ScriptPropertyType.FunctionType aFuncType)
    {
        if (GetKnownType(aOwningType.VarType) is ScriptObjectType objType)
        {
            var funcGuards = GetPropertyGuards(objType, aNameToken, aFuncType);
            if (funcGuards.Count > 0)
            {
                OnError($"property {aNameToken.Text} {aFuncType.GetFunctionName()} cannot be called because it requires guards on script {objType.Name} which are private and self-only", aNameToken.Line, aNameToken.CharPositionInLine);
            }
        }
        else
        {
            OnError($"{aOwningType.VarType} is not a known user-defined script type", aNameToken.Line, aNameToken.CharPositionInLine);
        }
    }

    /// <summary>
    /// Decides whether a member declared in aSelfType is visible from pObjType, the script being
    /// compiled. Public is always visible, private only within the same script, protected within
    /// the same script or any script below it, and internal follows the namespace rule.
    /// </summary>
    private bool IsMemberAccessible(MemberAccessType aAccessType, ScriptObjectType aSelfType, IToken aErrorToken)
    {
        switch (aAccessType)
        {
            case MemberAccessType.Public:
            {
                return true;
            }
            case MemberAccessType.Private:
            {
                return aSelfType == pObjType;
            }
            case MemberAccessType.Protected:
            {
                bool bIsAccessible = aSelfType == pObjType;
                // Walks pObjType's ancestors: the increment part tests the current ancestor and
                // then advances. With C extending B extending A and the member declared in A, B
                // fails on the first step and A matches on the second.
                for (var iter = pObjType.pParentObj; !bIsAccessible && iter != null; bIsAccessible = aSelfType == iter, iter = iter.pParentObj) ;
                return bIsAccessible;
            }
            case MemberAccessType.Internal:
            {
                return pObjType.IsInSameOrChildNamespace(aSelfType);
            }
        }

        // Reached only for an access value not handled above; the member is then treated as
        // inaccessible.
        OnError("Internal error: Unknown member access type", aErrorToken.Line, aErrorToken.CharPositionInLine);
        return false;
    }

    /// <summary>
    /// Checks the property's own access first and the accessor's access only if the property is
    /// visible, so at most one error is reported.
    /// </summary>
    private void CheckPropertyAccess(ScriptObjectType aSelfType, ScriptPropertyType aProperty, IToken aNameToken, ScriptPropertyType.FunctionType aFuncType)
    {
        if (IsMemberAccessible(aProperty.Access, aSelfType, aNameToken))
        {
            var func = aProperty.GetFunction(aFuncType);
            if (func != null && !IsMemberAccessible(func.Access, aSelfType, aNameToken))
            {
                OnError($"Cannot access {func.Access} {aFuncType.GetFunctionName()} on property {aNameToken.Text} declared in {aSelfType.Name}", aNameToken.Line, aNameToken.CharPositionInLine);
            }
        }
        else
        {
            OnError($"Cannot access {aProperty.Access} property {aNameToken.Text} declared in {aSelfType.Name}", aNameToken.Line, aNameToken.CharPositionInLine);
        }
    }

    /// <summary>
    /// Checks self-only restrictions, first on the property and then on the chosen accessor,
    /// against whether the access goes through self. An instance-access value other than SelfOnly
    /// or AnyInstance leaves bAccessible false, so the accessor is not checked.
    /// </summary>
    private void CheckPropertyInstanceAccess(CallingInstance aInstanceType, ScriptObjectType aSelfType, ScriptPropertyType aProperty, IToken aNameToken, ScriptPropertyType.FunctionType aFuncType)
    {
        bool bAccessible = false;
        InstanceAccessType instanceAccess = aProperty.InstanceAccess;
        if (instanceAccess == InstanceAccessType.SelfOnly)
        {
            if (aInstanceType == CallingInstance.Self)
            {
                bAccessible = true;
            }
            else
            {
                OnError($"Cannot access self-only property {aNameToken.Text} declared in {aSelfType.Name}", aNameToken.Line, aNameToken.CharPositionInLine);
            }
        }
        else if (instanceAccess == InstanceAccessType.AnyInstance)
        {
            bAccessible = true;
        }

        if (bAccessible)
        {
            var func = aProperty.GetFunction(aFuncType);
            if (func != null)
            {
                // The accessor's own setting is checked separately, so a property open to any
                // instance can still have a self-only getter or setter.
                instanceAccess = func.InstanceAccess;
                if (instanceAccess == InstanceAccessType.SelfOnly && aInstanceType != CallingInstance.Self)
                {
                    OnError($"Cannot access self-only {aFuncType.GetFunctionName()} on property {aNameToken.Text} declared in {aSelfType.Name}", aNameToken.Line, aNameToken.CharPositionInLine);
                }
            }
        }
    }

    /// <summary>
    /// Returns the type of an assignment target and reports an error when that target is read-only.
    /// </summary>
    private ScriptVariableType GetLValueType(ScriptFunctionType apFunction, ScriptScope apCurrentScope, IToken apNameToken)
    {
        ScriptVariableType varType = new ScriptVariableType("none");
        // self and parent are matched case-insensitively and are always read-only; their returned
        // type stays none because no lookup is made.
        string varName = apNameToken.Text.ToLowerInvariant();
        bool isConst = varName == "self" || varName == "parent";
        if (!isConst)
        {
            varType = GetVariableType(apFunction, apCurrentScope, apNameToken);
            isConst = varType.IsConst;
        }

        if (isConst)
        {
            OnError($"variable {apNameToken.Text} is read-only, you cannot assign a value to it", apNameToken.Line, apNameToken.CharPositionInLine);
        }

        // The type is returned even after the read-only error, so checking of the assignment can
        // continue.
        return varType;
    }

    // this function will sort the parameters passed into the function call into the correct order as they're declared in the function
    // it will also detect any errors in passing/assigning parameters, like passing too many
    private bool SortFunctionParameters(ScriptFunctionType apFunction, List<string> asTargetParamNamesA, List<ScriptVariableType> apParamTypesA, List<IToken> apParamTokensA, List<CommonTree> apParamExpressionsA, IToken apNameToken, out List<ScriptVariableType> arpSortedTypesA, out List<IToken> arpSortedTokensA, out List<CommonTree> arpSortedExpressionsA)
    {
        bool bSuccess = true;

        // the output to return, a sorted version of the input containing exactly the number of parameters the function needs
        arpSortedTypesA = new List<ScriptVariableType>(apFunction.ParamNames.Count);
        // All three outputs are padded with nulls up to the declared parameter count. Named
        // arguments can then be written into any slot, and an empty slot later tells
        // FillFunctionDefaultParameters to supply a default.
        arpSortedTokensA = new List<IToken>(apFunction.ParamNames.Count);
        arpSortedExpressionsA = new List<CommonTree>(apFunction.ParamNames.Count);
        for (int i = 0; i < apFunction.ParamNames.Count; i++)
        {
            arpSortedTypesA.Add(null);
            arpSortedTokensA.Add(null);
            arpSortedExpressionsA.Add(null);
        }

        // special case: if parameter count is zero, we pass in a null array, so don't bother checking the input

        if (apParamTypesA != null)
        {
            // flag to know when we've hit a named parameter, everything after it must have a name assigned to it
            bool bNamedParams = false;

            // use a flag to easily break out of the loop when we hit an error
            bool bIsVarArg = false;
            // bIsVarArg ends the loop at the first surplus argument, so too many arguments are
            // reported only once.
            for (int iParam = 0; !bIsVarArg && iParam < apParamTypesA.Count; iParam++)
            {
                // just easier to work with smaller name lets...
                string sParamName = asTargetParamNamesA[iParam];
                var typeA = apParamTypesA[iParam];
                IToken tokA = apParamTokensA[iParam];
                CommonTree treeA = apParamExpressionsA[iParam];

                // error checks
                bool bError = false;
                // For example, three arguments passed to a two-parameter function fail at the
                // third.
                if (iParam >= apFunction.ParamTypes.Count)
                {
                    // we're out of room in the target structure!
                    bSuccess = false;
                    bIsVarArg = true;
                    OnError("too many arguments passed to function", apNameToken.Line, apNameToken.CharPositionInLine);
                }
                else if (bNamedParams && sParamName == "")
                {
                    // see if we're being passed named parameters after we have already been passed named parameters, if so we need all parameters named
                    bSuccess = false;
                    bError = true;
                    // Positional arguments may come before named ones but never after them, so f(a
                    // = 1, 2) fails here while f(1, b = 2) is accepted.
                    OnError($"argument {iParam + 1} must be explicitly assigned to a parameter", tokA.Line, tokA.CharPositionInLine);
                }
                else if (!bNamedParams && sParamName != "")
                {
                    // see if we found our first named parameter, if so, the rest of them must be names, we cannot mix and match
                    bNamedParams = true;
                }

                // doing the assignment
                if (!bIsVarArg && !bError)
                {
                    // the index to assign to - defaults to the current index but can be otherwise
                    int index = iParam;

                    // basic check for assigning to params by name
                    if (bNamedParams)
                    {
                        // The passed name is lowercased before the search, so it matches only
                        // ParamNames as stored. For f(x, y), the call f(y = 2, x = 1) puts 2 in
                        // slot 1 and 1 in slot 0.
                        index = apFunction.ParamNames.IndexOf(sParamName.ToLowerInvariant());
                        if (index == -1)
                        {
                            // could not find the parameter in the function declaration
                            bSuccess = false;
                            // The loop carries on after this error, so later arguments are still
                            // checked.
                            OnError($"cannot find a parameter named {sParamName}", tokA.Line, tokA.CharPositionInLine);
                        }
                        else if (arpSortedExpressionsA[index] != null)
                        {
                            // oh no, they tried to assign to a parameter twice!
                            bSuccess = false;
                            // A non-null expression in the slot means an earlier argument, named
                            // or positional, already filled it.
                            OnError($"parameter {sParamName} was assigned to more then once", apNameToken.Line, apNameToken.CharPositionInLine);
                        }
                        else
                        {
                            // this one parameter looks good!
                            arpSortedExpressionsA[index] = treeA;
                            arpSortedTypesA[index] = typeA;
                            arpSortedTokensA[index] = tokA;
                        }
                    }
                    else
                    {
                        // not assigned to parameters by name, assign them straight
                        arpSortedExpressionsA[index] = treeA;
                        arpSortedTypesA[index] = typeA;
                        arpSortedTokensA[index] = tokA;
                    }
                }
            }
        }

        return bSuccess;
    }

    /// <summary>
    /// Fills every slot the caller left null with the parameter's default as a literal tree, so
    /// later steps see a complete argument list. A missing argument without a default gets a none
    /// literal and fails the call.
    /// </summary>
    private bool FillFunctionDefaultParameters(ScriptFunctionType apFunction, List<ScriptVariableType> apSortedTypesA, List<IToken> apSortedTokensA, List<CommonTree> apSortedExpressionsA, IToken apNameToken)
    {
        bool bSuccess = true;

        // fill in default values for parameters not specified - do this first as it may be used to autocast if the param has a dependent type declaration
        for (int i = 0; i < apFunction.ParamTypes.Count; i++)
        {
            if (apSortedExpressionsA[i] == null)
            {
                var tType = apFunction.ParamTypes[i];

                if (tType.HasInitialValue)
                {
                    // Object-typed defaults come back from TypeToToken as ID and are turned into
                    // NONE. A float default becomes a FLOAT token carrying the initial value text,
                    // while an object default becomes a NONE token.
                    int iToken = TypeToToken(tType);
                    if (iToken == ID)
                    {
                        iToken = NONE;
                    }

                    // update the token we're going to pass through the walker since the grammer won't do it for us
                    apSortedTokensA[i] = new CommonToken(iToken, tType.InitialValue);
                    // A fresh tree is built from the token because an omitted argument has no
                    // parsed expression.
                    apSortedExpressionsA[i] = new CommonTree(apSortedTokensA[i]);
                }
                else
                {
                    // no value passed in and no default, this is an error
                    OnError($"argument {apFunction.ParamNames[i]} is not specified and has no default value", apNameToken.Line, apNameToken.CharPositionInLine);
                    bSuccess = false;

                    // set a default to make sure we don't crash elsewhere
                    apSortedTokensA[i] = new CommonToken(NONE, "none");
                    apSortedExpressionsA[i] = new CommonTree(apSortedTokensA[i]);
                }

                // fill in the gap so type checking goes google
                apSortedTypesA[i] = tType;
            }
        }

        return bSuccess;
    }

    /// <summary>
    /// Produces the target type list for the type check, replacing each dependenttype placeholder
    /// with the type of the struct member named just before it. structvarname, scripteventname and
    /// customeventname arguments must be string literals naming a real member or event of the
    /// previous argument's type, or of apSelfType for the first parameter. Any failure clears
    /// bSuccess, and a failed dependenttype adds no entry, leaving arFixedUpTypes shorter than the
    /// parameter list.
    /// </summary>
    private bool FixUpSpecialFunctionParameters(ScriptFunctionType apFunction, ScriptVariableType apSelfType, List<ScriptVariableType> apSortedTypes, List<IToken> apSortedTokens, out List<ScriptVariableType> arFixedUpTypes)
    {
        bool bSuccess = true;
        arFixedUpTypes = new List<ScriptVariableType>(apSortedTypes.Count);
        ScriptVariableType tStructType = null;

        // look for special parameter types and fix them up as necessary
        for (int i = 0; i < apFunction.ParamTypes.Count; i++)
        {
            var tFuncParamType = apFunction.ParamTypes[i];
            IToken tok = apSortedTokens[i];

            // special handling for these types
            // check for event and struct variable names, which are turned into strings internally, and do some error checking to make sure you named an actual member
            bool bSts = tFuncParamType.VarType == "structvarname";
            // For example, with parameters (struct value, structvarname, dependenttype) and
            // arguments (s, "count", 5), "count" must be a member of s's struct type and 5 is
            // checked against that member's type.
            if (tFuncParamType.VarType == "scripteventname" || tFuncParamType.VarType == "customeventname" || bSts)
            {
                tStructType = null;
                arFixedUpTypes.Add(tFuncParamType);

                // Only a raw string literal can be checked against member names at compile time.
                if (tok.Type != STRING)
                {
                    bSuccess = false;
                    OnError("argument " + apFunction.ParamNames[i] + " must be a raw string and not a variable", tok.Line, tok.CharPositionInLine);
                }
                else
                {
                    // get the registered type so we have access to the member information
                    ScriptVariableType tOwningObjType;
                    // The owner is the argument just before this one, or the calling object's type
                    // when the name is the first parameter.
                    if (i == 0)
                    {
                        tOwningObjType = apSelfType;
                    }
                    else
                    {
                        tOwningObjType = apSortedTypes[i - 1];
                    }
                    // For an array, the element type is used, so names are looked up on what the
                    // array holds.
                    if (tOwningObjType.IsArray)
                    {
                        tOwningObjType = new ScriptVariableType(tOwningObjType.ArrayElementType);
                    }
                    // GetKnownType may give a struct, an object or another complex type; the
                    // branches below test which one they need.
                    ScriptComplexType tOwningObjCplxType = GetKnownType(tOwningObjType);

                    // strip the quotes off to make this easier to check
                    string sStrippedName = apSortedTokens[i].Text;
                    // A string literal token keeps its quotes, so the first and last characters
                    // are dropped to get the bare name, for example count from "count".
                    if (sStrippedName[0] == '"')
                    {
                        sStrippedName = sStrippedName.Substring(1, sStrippedName.Length - 2);
                    }

                    // struct variables and events require slightly different handling
                    if (bSts)
                    {
                        bool bVariableFound = false;
                        if (tOwningObjCplxType is ScriptStructType tOwningStructType)
                        {
                            // On success, tStructType holds the member's type for a following
                            // dependenttype parameter.
                            bVariableFound = tOwningStructType.TryGetVariable(sStrippedName, out tStructType);
                        }

                        // error handling
                        if (!bVariableFound)
                        {
                            bSuccess = false;
                            OnError(sStrippedName + " is not a variable in a " + tOwningObjType.VarType + " struct", tok.Line, tok.CharPositionInLine);
                        }
                    }
                    else
                    {
                        // search through the object we have and all its parents for our event or custom event
                        bool bCustomEvent = tFuncParamType.VarType == "customeventname";
                        var tIter = tOwningObjCplxType as ScriptObjectType;
                        bool bSoughtItemFound = false;
                        // Walks from the owning object up through its parents until the name is
                        // found; an owner that is not a script object makes tIter null, so the
                        // search ends at once.
                        for (; !bSoughtItemFound && tIter != null; tIter = tIter.pParentObj)
                        {
                            if (bCustomEvent)
                            {
                                // important to search only the current object level, since duplicates can exist in the hiearchy
                                bSoughtItemFound = tIter.CustomEventDefined(sStrippedName);

                                // For example, a custom event OnHit found on script Foo has its
                                // argument text rewritten to "Foo_OnHit", quotes included, tying
                                // it to the script that defines it.
                                if (bSoughtItemFound)
                                {
                                    // also important because you can actually declare two copies of the same event with different parameter types in the global scope, so fix it to avoid referring
                                    // to the wrong event
                                    apSortedTokens[i].Text = $"\"{tIter.Name}_{sStrippedName}\"";
                                }
                            }
                            else
                            {
                                // everything in the global scope is actually one giant event, so fetch it from the global scope
                                bSoughtItemFound = tIter.TryGetFunction(ScriptObjectStateName.EmptyC, new ScriptFunctionName(sStrippedName), out var tFoundFunc) && tFoundFunc.IsEvent;
                            }
                        }

                        // error handling
                        if (!bSoughtItemFound)
                        {
                            bSuccess = false;
                            string sEventErrType = bCustomEvent ? "a custom" : "an";
                            OnError($"{sStrippedName} is not {sEventErrType} event on {tOwningObjType.VarType} or one if its parents", tok.Line, tok.CharPositionInLine);
                        }
                    }
                }
            }
            else if (tFuncParamType.VarType == "dependenttype")
            {
                // tStructType is set only by a successful structvarname lookup and is cleared by
                // every other parameter kind except dependenttype, so it is non-null only after a
                // valid struct member name.
                if (tStructType != null)
                {
                    // the dependent parameter takes the type of the struct variable named before it
                    arFixedUpTypes.Add(tStructType);
                }
                else
                {
                    bSuccess = false;
                    OnError("Unable to calculate dependent type for parameter " + apFunction.ParamNames[i], tok.Line, tok.CharPositionInLine);
                }
            }
            else
            {
                // copy the type
                arFixedUpTypes.Add(tFuncParamType);

                // if the previous parameter is not a struct type, and this is a normal parameter - we're done and can safely clear the state in this function
                tStructType = null;
            }
        }

        return bSuccess;
    }

    // this function does the final check off all parameters passed to a function to make sure they'll work and autocasts parameters as needed
    private bool TypeCheckFunctionParameters(List<ScriptVariableType> apTargetTypesA, List<ScriptVariableType> apSortedTypesA, List<IToken> apSortedTokensA, List<CommonTree> apSortedExpressionsA, ScriptScope apCurrentScope, Dictionary<string, ScriptVariableType> apTempVars, IToken apNameToken)
    {
        bool bSuccess = true;

        // track any variables we had to cast
        Dictionary<string, ScriptVariableType> tCastedVarTypes = new Dictionary<string, ScriptVariableType>();
        // Compares each argument's type with its target type; a slot with a null sorted type is
        // skipped.
        for (int i = 0; i < apTargetTypesA.Count; i++)
        {
            var targetType = apTargetTypesA[i];
            var sortedType = apSortedTypesA[i];
            if (sortedType != null)
            {
                // A failed cast is still accepted when the target is an object type and the
                // argument is none, since none can be passed to any object parameter.
                if (!CanAutoCast(targetType, sortedType))
                {
                    // special case: assigning none is allowed for any type!
                    if (!targetType.IsObjectType || (targetType.IsObjectType && sortedType.VarType != "none"))
                    {
                        bSuccess = false;
                        OnError($"type mismatch on parameter {i + 1} - cannot pass a {sortedType.VarType} to a {targetType.VarType}", apSortedTokensA[i].Line, apSortedTokensA[i].CharPositionInLine);
                    }
                }
                else
                {
                    // cast the variable and assign the cast type & expression as needed
                    apSortedExpressionsA[i] = AutoCast(apSortedExpressionsA[i], sortedType, targetType, apCurrentScope, apTempVars, out var castVar);

                    // track any variables we're casting
                    if (castVar != "")
                    {
                        // Temps created by AutoCast are recorded by name together with the target
                        // type they were cast to.
                        tCastedVarTypes.Add(castVar, targetType);
                    }
                }
            }
        }

        return bSuccess;
    }

    // sort the parameters in a function call so they're in order and do our basic autocasting and safety checks
    private bool SortAndCheckFunctionParameters(ScriptFunctionType apFunction, ScriptVariableType apSelfType, List<string> asTargetParamNamesA, List<ScriptVariableType> apParamTypesA, List<IToken> apParamTokensA, ref List<CommonTree> arpParamExpressionsA, IToken apNameToken, ScriptScope apCurrentScope, Dictionary<string, ScriptVariableType> apTempVars)
    {
        // Sort the parameters based on their variable name if all params are named parameters
        //   [since we error out if we get named and unnamed params mixed, this just comes down to checking if you used the first param by name or not]
        bool bSuccess = SortFunctionParameters(apFunction, asTargetParamNamesA, apParamTypesA, apParamTokensA, arpParamExpressionsA, apNameToken, out var tSortedTypes, out var tSortedTokens, out var tSortedExpr);

        // fill in optional parameters that were not passed
        bSuccess = bSuccess && FillFunctionDefaultParameters(apFunction, tSortedTypes, tSortedTokens, tSortedExpr, apNameToken);

        // Fix-up and the type check need a complete, ordered list, so they run only if sorting and
        // default filling succeeded. The && before TypeCheckFunctionParameters also keeps it from
        // reading a fixed-up list that a failed dependenttype left short.
        if (bSuccess)
        {
            // fix up special parameter types such as event names, struct variable names and dependent types
            bSuccess = FixUpSpecialFunctionParameters(apFunction, apSelfType, tSortedTypes, tSortedTokens, out var tFixedupTypes);

            // typecheck has to happen after the default values are generated because it doesn't know enough to infer types in that case
            bSuccess = bSuccess && TypeCheckFunctionParameters(tFixedupTypes, tSortedTypes, tSortedTokens, tSortedExpr, apCurrentScope, apTempVars, apNameToken);
        }

        // The caller's expression list is replaced by the sorted one even on failure, so its trees
        // are in declaration order with whatever defaults and casts were applied.
        arpParamExpressionsA = tSortedExpr;
        return bSuccess;
    }

    /// <summary>
    /// Reports a function that is not visible from the current script under IsMemberAccessible's
    /// rules.
    /// </summary>
    private void CheckFunctionAccess(ScriptObjectType aSelfType, ScriptFunctionType aFunction, IToken aNameToken)
    {
        if (!IsMemberAccessible(aFunction.Access, aSelfType, aNameToken))
        {
            OnError($"Cannot access {aFunction.Access} function {aFunction.Name} declared in {aSelfType.Name}", aNameToken.Line, aNameToken.CharPositionInLine);
        }
    }

    /// <summary>
    /// Only self-only functions are restricted, and they must be called through self; every other
    /// instance-access value passes.
    /// </summary>
    private void CheckFunctionInstanceAccess(CallingInstance aInstanceType, ScriptObjectType aSelfType, ScriptFunctionType aFunction, IToken aNameToken)
    {
        InstanceAccessType instanceAccess = aFunction.InstanceAccess;
        if (instanceAccess != InstanceAccessType.SelfOnly)
        {
            return;
        }

        if (aInstanceType != CallingInstance.Self)
        {
            OnError($"Cannot access self-only function {aFunction.Name} declared in {aSelfType.Name}", aNameToken.Line, aNameToken.CharPositionInLine);
        }
    }
}
}
