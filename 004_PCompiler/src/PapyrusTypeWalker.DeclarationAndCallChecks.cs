/*
 * Type-checks script declarations and calls while walking the parsed tree, reporting every problem
 * through OnError and carrying on. Call checks pick a function by how it is reached: a synthetic
 * signature for built-in array methods, the named script's own globals, or members found up the
 * parent chain. Each path then hands the argument list to SortAndCheckFunctionParameters and
 * yields the return type, or none on failure. Declaration checks share the current script in
 * pObjType and compare each function, remote event, property or struct against its own empty state
 * or its ancestors. CreateBlockTree then emits a block with declarations for the temporaries
 * collected while checking.
 */
#pragma warning disable 168, 219
#pragma warning disable 162

namespace PCompiler
{
    public partial class PapyrusTypeWalker : global::Antlr.Runtime.Tree.TreeParser
    {
		/// <summary>
		/// Resolves a call on an array value by building a native, non-global signature for the
		/// built-in method, then checking arguments against it like any other call. Yields none
		/// when the name is unknown or the arguments fail the check. For example, Find on an int[]
		/// gets the signature (int akElement, int aiStartIndex = 0) returning int.
		/// </summary>
		private ScriptVariableType CheckArrayFunctionCall( ScriptVariableType apSelfType, ScriptFunctionName aName, System.Collections.Generic.List<string> apTargetParamNames, System.Collections.Generic.List<ScriptVariableType> apParamTypes, System.Collections.Generic.List<global::Antlr.Runtime.IToken> apParamTokens, ref System.Collections.Generic.List<global::Antlr.Runtime.Tree.CommonTree> arParamExpressions, global::Antlr.Runtime.IToken apNameToken, ScriptScope apCurrentScope, System.Collections.Generic.Dictionary<string, ScriptVariableType> apTempVars  )
		{
			// Default result, returned unchanged whenever the lookup or the argument check fails.
			ScriptVariableType pScriptVariableType1 = new ScriptVariableType("none");
			// Element type of the array, used as the akElement parameter type so that only
			// matching elements can be passed to Find, Add and Insert.
			ScriptVariableType pScriptVariableType2 = new ScriptVariableType(apSelfType.ArrayElementType);
			// Owner type is the array type itself, in the empty state with no property name.
			ScriptFunctionType pScriptFunctionType1 = new ScriptFunctionType(aName, apSelfType.VarType, ScriptObjectStateName.EmptyC, "", false);
			pScriptFunctionType1.bNative = true;
			pScriptFunctionType1.bGlobal = false;

			

			// Lowercasing makes the method name case-insensitive, so Find, FIND and find all reach
			// the same case.
			switch ( aName.Name.ToLowerInvariant() )
			{
			case "find":
			{
				pScriptFunctionType1.pRetType = new ScriptVariableType("int");
				pScriptFunctionType1.TryAddParam("akElement", pScriptVariableType2);
				ScriptVariableType pScriptVariableType3 = new ScriptVariableType("int");
				pScriptVariableType3.InitialValue = "0";
				pScriptFunctionType1.TryAddParam("aiStartIndex", pScriptVariableType3);
				break;
			}
			// Same shape as find, but the start index defaults to -1.
			case "rfind":
			{
				pScriptFunctionType1.pRetType = new ScriptVariableType("int");
				pScriptFunctionType1.TryAddParam("akElement", pScriptVariableType2);
				ScriptVariableType pScriptVariableType3 = new ScriptVariableType("int");
				pScriptVariableType3.InitialValue = "-1";
				pScriptFunctionType1.TryAddParam("aiStartIndex", pScriptVariableType3);
				break;
			}
			case "findstruct":
			{
				pScriptFunctionType1.pRetType = new ScriptVariableType("int");
				// The structvarname/dependenttype pair follows the ordering rule enforced in
				// CheckFunctionParameters. The struct member name comes first, and the element's
				// type depends on which member is named.
				pScriptFunctionType1.TryAddParam("asVarName", new ScriptVariableType("structvarname"));
				pScriptFunctionType1.TryAddParam("akElement", new ScriptVariableType("dependenttype"));
				ScriptVariableType pScriptVariableType3 = new ScriptVariableType("int");
				pScriptVariableType3.InitialValue = "0";
				pScriptFunctionType1.TryAddParam("aiStartIndex", pScriptVariableType3);
				break;
			}
			case "rfindstruct":
			{
				pScriptFunctionType1.pRetType = new ScriptVariableType("int");
				pScriptFunctionType1.TryAddParam("asVarName", new ScriptVariableType("structvarname"));
				pScriptFunctionType1.TryAddParam("akElement", new ScriptVariableType("dependenttype"));
				ScriptVariableType pScriptVariableType3 = new ScriptVariableType("int");
				pScriptVariableType3.InitialValue = "-1";
				pScriptFunctionType1.TryAddParam("aiStartIndex", pScriptVariableType3);
				break;
			}
			// Returns the array type itself, because the result is the subset of matching
			// elements; searching runs from aiStartIndex 0 to aiEndIndex -1 unless arguments
			// override them.
			case "getallmatchingstructs":
			{
				pScriptFunctionType1.pRetType = new ScriptVariableType(apSelfType.VarType);
				pScriptFunctionType1.TryAddParam("asVarName", new ScriptVariableType("structvarname"));
				pScriptFunctionType1.TryAddParam("akElement", new ScriptVariableType("dependenttype"));
				ScriptVariableType pScriptVariableType3 = new ScriptVariableType("int");
				pScriptVariableType3.InitialValue = "0";
				pScriptFunctionType1.TryAddParam("aiStartIndex", pScriptVariableType3);
				pScriptVariableType3 = new ScriptVariableType("int");
				pScriptVariableType3.InitialValue = "-1";
				pScriptFunctionType1.TryAddParam("aiEndIndex", pScriptVariableType3);
				break;
			}
			case "add":
			{
				pScriptFunctionType1.pRetType = new ScriptVariableType("none");
				pScriptFunctionType1.TryAddParam("akElement", pScriptVariableType2);
				ScriptVariableType pScriptVariableType3 = new ScriptVariableType("int");
				pScriptVariableType3.InitialValue = "1";
				pScriptFunctionType1.TryAddParam("aiCount", pScriptVariableType3);
				break;
			}
			case "insert":
			{
				pScriptFunctionType1.pRetType = new ScriptVariableType("none");
				pScriptFunctionType1.TryAddParam("akElement", pScriptVariableType2);
				pScriptFunctionType1.TryAddParam("aiLocation", new ScriptVariableType("int"));
				break;
			}
			// RemoveLast and Clear take no parameters, so any argument supplied should fail the
			// parameter check.
			case "removelast":
			{
				pScriptFunctionType1.pRetType = new ScriptVariableType("none");
				break;
			}
			case "remove":
			{
				pScriptFunctionType1.pRetType = new ScriptVariableType("none");
				pScriptFunctionType1.TryAddParam("aiLocation", new ScriptVariableType("int"));
				ScriptVariableType pScriptVariableType3 = new ScriptVariableType("int");
				pScriptVariableType3.InitialValue = "1";
				pScriptFunctionType1.TryAddParam("aiCount", pScriptVariableType3);
				break;
			}
			case "clear":
			{
				pScriptFunctionType1.pRetType = new ScriptVariableType("none");
				break;
			}
			// Any other name is not a built-in array method, and clearing the signature skips the
			// argument check below.
			default:
			{
				OnError(string.Format("{0} is not a function or does not exist", aName), apNameToken.Line, apNameToken.CharPositionInLine);
				pScriptFunctionType1 = null;
				break;
			}
			}

			// Argument matching can rewrite arParamExpressions (passed by ref) and may use
			// apTempVars; it runs only when a signature was built.
			if (pScriptFunctionType1 != null && this.SortAndCheckFunctionParameters(pScriptFunctionType1, apSelfType, apTargetParamNames, apParamTypes, apParamTokens, ref arParamExpressions, apNameToken, apCurrentScope, apTempVars))
			{
				pScriptVariableType1 = pScriptFunctionType1.pRetType;
			}
			
			return pScriptVariableType1;
		}


		/// <summary>
		/// Handles Script.Function() style calls. The function must be declared directly on the
		/// named script type and flagged global. No parent chain is searched, unlike member calls.
		/// Yields none after any error.
		/// </summary>
		private ScriptVariableType CheckGlobalFunctionCall( ScriptVariableType apSelfType, ScriptFunctionName aName, System.Collections.Generic.List<string> apTargetParamNames, System.Collections.Generic.List<ScriptVariableType> apParamTypes, System.Collections.Generic.List<global::Antlr.Runtime.IToken> apParamTokens, ref System.Collections.Generic.List<global::Antlr.Runtime.Tree.CommonTree> arParamExpressions, global::Antlr.Runtime.IToken apNameToken, ScriptScope apCurrentScope, System.Collections.Generic.Dictionary<string, ScriptVariableType> apTempVars  )
		{
			ScriptVariableType pScriptVariableType = new ScriptVariableType("none");

			ScriptObjectType pScriptObjectType = GetKnownType(apSelfType.VarType) as ScriptObjectType;
			if (pScriptObjectType != null)
			{
				ScriptFunctionType pScriptFunctionType;
				if (pScriptObjectType.TryGetFunction(aName, out pScriptFunctionType))
				{
					if (pScriptFunctionType.bGlobal)
					{
						// Access is checked even when the parameters later fail, so both kinds of
						// error can be reported for one call.
						this.CheckFunctionAccess(pScriptObjectType, pScriptFunctionType, apNameToken);

						if (SortAndCheckFunctionParameters(pScriptFunctionType, apSelfType, apTargetParamNames, apParamTypes, apParamTokens, ref arParamExpressions, apNameToken, apCurrentScope, apTempVars))
						{
							pScriptVariableType = pScriptFunctionType.pRetType;
						}
						
					}
					else
					{
						OnError($"{aName} is not a global function", apNameToken.Line, apNameToken.CharPositionInLine);
					}

				}
				else
				{
					OnError($"{aName} is not a function or does not exist", apNameToken.Line, apNameToken.CharPositionInLine);
				}
			}
			else
			{
				OnError($"{apSelfType.VarType} is not a known user-defined script type", apNameToken.Line, apNameToken.CharPositionInLine);
			}

			return pScriptVariableType;
		}


		/// <summary>
		/// Handles calls on an object value. The search runs from the value's script type up
		/// through its parents until some level defines the name. Only non-global functions may be
		/// called this way. Access and instance checks use the level where the function was found.
		/// </summary>
		private ScriptVariableType CheckMemberFunctionCall( ScriptVariableType apSelfType, ScriptFunctionName aName, System.Collections.Generic.List<string> apTargetParamNames, System.Collections.Generic.List<ScriptVariableType> apParamTypes, System.Collections.Generic.List<global::Antlr.Runtime.IToken> apParamTokens, ref System.Collections.Generic.List<global::Antlr.Runtime.Tree.CommonTree> arParamExpressions, global::Antlr.Runtime.IToken apNameToken, CallingInstance aInstanceType, ScriptScope apCurrentScope, System.Collections.Generic.Dictionary<string, ScriptVariableType> apTempVars  )
		{
			ScriptVariableType pScriptVariableType = new ScriptVariableType("none");

			ScriptObjectType pScriptObjectType = GetKnownType(apSelfType.VarType) as ScriptObjectType;
			if (pScriptObjectType != null)
			{
				ScriptObjectType pDefinedObject = pScriptObjectType;
				ScriptFunctionType pScriptFunctionType = null;
				// Stops at the first, most derived definition. When no level defines the name the
				// loop ends with pDefinedObject null and the function still unset.
				while (pDefinedObject != null && pScriptFunctionType == null)
				{
					if (!pDefinedObject.TryGetFunction(aName, out pScriptFunctionType))
					{
						pDefinedObject = pDefinedObject.pParentObj;
					}
				}

				if (pScriptFunctionType != null)
				{
					if (!pScriptFunctionType.bGlobal)
					{
						this.CheckFunctionAccess(pDefinedObject, pScriptFunctionType, apNameToken);
						// Besides general access rules, checks whether the calling instance kind
						// given by aInstanceType may call this function on the object where it is
						// defined.
						this.CheckFunctionInstanceAccess(aInstanceType, pDefinedObject, pScriptFunctionType, apNameToken);

						if (SortAndCheckFunctionParameters(pScriptFunctionType, apSelfType, apTargetParamNames, apParamTypes, apParamTokens, ref arParamExpressions, apNameToken, apCurrentScope, apTempVars))
						{
							pScriptVariableType = pScriptFunctionType.pRetType;
						}
						
					}
					else
					{
						OnError(string.Format("global function {0} cannot be called on an object", aName), apNameToken.Line, apNameToken.CharPositionInLine);
					}
				}
				else
				{
					OnError(string.Format("{0} is not a function or does not exist", aName), apNameToken.Line, apNameToken.CharPositionInLine);
				}
			}
			else
			{
				OnError(apSelfType.VarType + " is not a known user-defined script type", apNameToken.Line, apNameToken.CharPositionInLine);
			}

			return pScriptVariableType;
		}


		/// <summary>
		/// Validates a return statement against the enclosing function. apType is null for a bare
		/// return with no value, which is only legal when the function returns none.
		/// </summary>
		private void CheckReturnType( ScriptFunctionType apFunctionType, ScriptVariableType apType, global::Antlr.Runtime.IToken apReturnToken )
		{
			if (apType != null)
			{
				// Object-typed functions may return none even when no auto-cast exists, because
				// the second clause is false exactly when the return type is an object and the
				// value type is none. An int returned from a float function depends only on
				// CanAutoCast.
				if (!CanAutoCast(apFunctionType.pRetType, apType)
					&& (!apFunctionType.pRetType.IsObjectType
						|| (apFunctionType.pRetType.IsObjectType && apType.VarType != "none")))
				{
					// Picks the explanation: a value returned from a none function says the
					// function returns nothing, otherwise the types are unrelated.
					string aWhy = (apFunctionType.pRetType.VarType == "none") ? "the function does not return a value" : "the types do not match (cast missing or types unrelated)";
					OnError(string.Format("cannot return a {0} from {1}, {2}", apType.VarType, apFunctionType.Name, aWhy), apReturnToken.Line, apReturnToken.CharPositionInLine);
				}
			}
			else
			{
				if (apFunctionType.pRetType.VarType != "none")
				{
					OnError(string.Format("you must return a {0} value from {1}", apFunctionType.pRetType.VarType, apFunctionType.Name), apReturnToken.Line, apReturnToken.CharPositionInLine);
				}
			}
		}


		/// <summary>
		/// Enforces declaration-order rules on a function's parameter list. Once any parameter has
		/// a default, every later one must have one too. Special pseudo-types must follow a
		/// parameter of a suitable kind. Reports each violation and keeps scanning.
		/// </summary>
		private void CheckFunctionParameters( ScriptFunctionType apFunctionType, global::Antlr.Runtime.IToken apScriptToken )
		{
			bool bHadDefault = false;
			for (int i = 0; i < apFunctionType.ParamTypes.Count; i++)
			{
				ScriptVariableType pParam = apFunctionType.ParamTypes[i];

				// For (int a, int b = 0, int c), b sets the flag and c then errors. Parameters
				// before the first default are never checked here.
				if (!bHadDefault && pParam.HasInitialValue)
				{
					bHadDefault = true;
				}
				else if (bHadDefault && !pParam.HasInitialValue)
				{
					OnError(string.Format("function {0} parameter {1} must have a default value since a previous parameter has a default value", apFunctionType.Name, apFunctionType.ParamNames[i]), apScriptToken.Line, apScriptToken.CharPositionInLine);
				}

				// Event-name parameters must be first or follow an object type, or an array of
				// objects, which identifies whose events are named.
				if (pParam.VarType == "scripteventname" || pParam.VarType == "customeventname")
				{
					if (i > 0)
					{
						ScriptVariableType pPrevParam = apFunctionType.ParamTypes[i - 1];
						if (!pPrevParam.IsObjectType || (pPrevParam.IsArray && !pPrevParam.IsElementObjectType))
						{
							OnError(string.Format("function {0} parameter {1} is an {2} type and must be preceded by a script type of some kind, or be the first parameter", apFunctionType.Name, apFunctionType.ParamNames[i], apFunctionType.ParamTypes[i].VarType), apScriptToken.Line, apScriptToken.CharPositionInLine);
						}
					}
				}
				else if (pParam.VarType == "structvarname")
				{
					if (i > 0)
					{
						ScriptVariableType pPrevParam = apFunctionType.ParamTypes[i - 1];
						if (!pPrevParam.IsStructType || (pPrevParam.IsArray && !pPrevParam.IsElementStructType))
						{
							OnError(string.Format("function {0} parameter {1} is an {2} type and must be preceded by a struct type of some kind, or be the first parameter", apFunctionType.Name, apFunctionType.ParamNames[i], apFunctionType.ParamTypes[i].VarType), apScriptToken.Line, apScriptToken.CharPositionInLine);
						}
					}
				}
				else if (pParam.VarType == "dependenttype")
				{
					bool bIsValid = false;
					if (i > 0)
					{
						ScriptVariableType pPrevParam = apFunctionType.ParamTypes[i - 1];
						bIsValid = pPrevParam.VarType == "structvarname";
					}
					if (!bIsValid)
					{
						OnError(string.Format("function {0} parameter {1} is an {2} type and must be preceded by a struct var name", apFunctionType.Name, apFunctionType.ParamNames[i], apFunctionType.ParamTypes[i].VarType), apScriptToken.Line, apScriptToken.CharPositionInLine);
					}
				}
			}
		}


		/// <summary>
		/// Compares one boolean attribute, chosen by the predicate, between a function and the
		/// definition it overrides. Reports an error when the two differ, naming the current script
		/// in pObjType and the script that holds the overridden definition.
		/// </summary>
		private void CheckFunctionAttribute( ScriptFunctionType apFunctionType, ScriptObjectType apObjDefinedIn, ScriptFunctionType apFunctionToCheckAgainst, System.Predicate<ScriptFunctionType> aFunctionPredicate, string aTrueString, string aFalseString, global::Antlr.Runtime.IToken apScriptToken )
		{
			bool bTrue = aFunctionPredicate(apFunctionType);
			bool bOtherTrue = aFunctionPredicate(apFunctionToCheckAgainst);
			if (bTrue != bOtherTrue)
			{
				string sStateName = (apFunctionType.StateName == ScriptObjectStateName.EmptyC) ? "the empty state" : string.Format("state {0}", apFunctionType.StateName);
				// The true/false labels describe each side, so a non-native override of a native
				// function reads as the override being non-native.
				string sType = bTrue ? aTrueString : aFalseString;
				string sOhterType = bOtherTrue ? aTrueString : aFalseString;
				OnError(string.Format("{0} in {1} on script {2} cannot override {3} function in script {4} because it is {5}", apFunctionType.Name, sStateName, pObjType.Name, sOhterType, apObjDefinedIn.Name, sType), apScriptToken.Line, apScriptToken.CharPositionInLine);
			}
		}


		/// <summary>
		/// Checks that a function can legally override or re-state an existing definition.
		/// apObjDefinedIn equal to pObjType means the comparison is against this script's own
		/// empty-state version; any other script means a parent. Fatal problems clear bOk and
		/// suppress the later, more detailed signature comparisons.
		/// </summary>
		private void CheckOverrideFunctionImpl( ScriptFunctionType apFunctionType, ScriptObjectType apObjDefinedIn, ScriptFunctionType apFunctionToCheckAgainst, global::Antlr.Runtime.IToken apScriptToken )
		{
			bool bOk = true;

			// A global function may appear again within its own script, but a parent already
			// defining the name makes it an error.
			if (apFunctionType.bGlobal && apObjDefinedIn != pObjType)
			{
				bOk = false;
				OnError(string.Format("global function {0} already defined in parent script {1}", apFunctionType.Name, apObjDefinedIn.Name), apScriptToken.Line, apScriptToken.CharPositionInLine);
			}

			// Events are exempt, so a non-native script may still implement an event declared by a
			// native parent.
			if (bOk && apObjDefinedIn.Native && !pObjType.Native && !apFunctionToCheckAgainst.IsEvent)
			{
				bOk = false;
				OnError(string.Format("function {0} cannot override function defined in {1} because functions defined in non-native scripts cannot override functions in native scripts", apFunctionType.Name, apObjDefinedIn.Name), apScriptToken.Line, apScriptToken.CharPositionInLine);
			}

			string sStateName;
			if ( apFunctionType.StateName == ScriptObjectStateName.EmptyC )
			{
				sStateName = "the empty state";
			}
			else
			{
				sStateName = string.Format("state {0}", apFunctionType.StateName);
			}

			if (bOk)
			{
				if (apObjDefinedIn != pObjType)
				{
					// Parent definitions that need guards or are private cannot be overridden at
					// all. Both are checked so both errors can be reported.
					if (apFunctionToCheckAgainst.RequiredGuards.Count > 0)
					{
						bOk = false;
						OnError(string.Format("function {0} cannot override function defined in {1} because it requires guards, which are private and self-only", apFunctionType.Name, apObjDefinedIn.Name), apScriptToken.Line, apScriptToken.CharPositionInLine);
					}

					if (apFunctionToCheckAgainst.Access == MemberAccessType.Private)
					{
						bOk = false;
						OnError(string.Format("function {0} cannot override function defined in {1} because it is private", apFunctionType.Name, apObjDefinedIn.Name), apScriptToken.Line, apScriptToken.CharPositionInLine);
					}
				}
				else
				{
					// Within one script, a state's version must require exactly the same set of
					// guards as the empty-state version, in any order.
					if (!apFunctionType.RequiredGuards.SetEquals(apFunctionToCheckAgainst.RequiredGuards))
					{
						bOk = false;
						OnError(string.Format("the required guards of function {0} in {1} on script {2} does not match the empty state", apFunctionType.Name, sStateName, pObjType.Name), apScriptToken.Line, apScriptToken.CharPositionInLine);
					}
				}
			}

			if (bOk)
			{
				// The native, debug-only and beta-only flags must all match the overridden
				// definition, and each mismatch is reported separately.
				CheckFunctionAttribute(apFunctionType, apObjDefinedIn, apFunctionToCheckAgainst, (ScriptFunctionType func) => func.bNative, "native", "non-native", apScriptToken);
				CheckFunctionAttribute(apFunctionType, apObjDefinedIn, apFunctionToCheckAgainst, (ScriptFunctionType func) => func.bDebugOnly, "debug", "non-debug", apScriptToken);
				CheckFunctionAttribute(apFunctionType, apObjDefinedIn, apFunctionToCheckAgainst, (ScriptFunctionType func) => func.bBetaOnly, "beta", "non-beta", apScriptToken);

				if (apFunctionType.Access != apFunctionToCheckAgainst.Access)
				{
					if (apObjDefinedIn == pObjType)
					{
						OnError(string.Format("function {0} must be defined as {1} to match the empty state", apFunctionType.Name, apFunctionToCheckAgainst.Access), apScriptToken.Line, apScriptToken.CharPositionInLine);
					}
					else
					{
						OnError(string.Format("function {0} must be defined as {1} to match the definition in {2}", apFunctionType.Name, apFunctionToCheckAgainst.Access, apObjDefinedIn.Name), apScriptToken.Line, apScriptToken.CharPositionInLine);
					}
				}

				// Blocks reusing a name across kinds, for example declaring a function where the
				// other definition is an event.
				if (apFunctionToCheckAgainst.IsEvent != apFunctionType.IsEvent)
				{
					string sDefinedType = "event";
					string sOtherBeingUsed = "a function";
					if (!apFunctionType.IsEvent)
					{
						sDefinedType = "function";
						sOtherBeingUsed = "an event";
					}
					OnError(string.Format("cannot define {0} {1} in {2} on script {3} with the same name as {4} in script {5}", sDefinedType, apFunctionType.Name, sStateName, pObjType.Name, sOtherBeingUsed, apObjDefinedIn.Name), apScriptToken.Line, apScriptToken.CharPositionInLine);
				}

				// Only the first mismatch found is reported, in the order parameter types,
				// parameter defaults, then return type.
				string sProblem = "";
				if (!apFunctionType.ParamTypesMatch(apFunctionToCheckAgainst))
				{
					sProblem = "parameter types";
				}
				else if (!apFunctionType.ParamDefaultsMatch(apFunctionToCheckAgainst))
				{
					sProblem = "parameter defaults";
				}
				else if (apFunctionType.pRetType.VarType != apFunctionToCheckAgainst.pRetType.VarType)
				{
					sProblem = "return type";
				}
				if (!string.IsNullOrEmpty(sProblem))
				{
					if (apObjDefinedIn == pObjType)
					{
						OnError(string.Format("the {0} of function {1} in {2} on script {3} does not match the empty state", sProblem, apFunctionType.Name, sStateName, pObjType.Name), apScriptToken.Line, apScriptToken.CharPositionInLine);
					}
					else
					{
						OnError(string.Format("the {0} of function {1} in {2} on script {3} do not match the original script {4}", sProblem, apFunctionType.Name, sStateName, pObjType.Name, apObjDefinedIn.Name), apScriptToken.Line, apScriptToken.CharPositionInLine);
					}
				}					
			}
		}


		/// <summary>
		/// Validates a function's own declaration and then, when a matching definition exists, its
		/// override rules. The native flag needs a native script, required guards must exist on the
		/// current script, and parameter order rules come from CheckFunctionParameters.
		/// </summary>
		private void CheckFunctionImpl( ScriptFunctionType aFunctionType, ScriptObjectType aObjDefinedIn, ScriptFunctionType aFunctionToCheckAgainst, global::Antlr.Runtime.IToken aErrorToken )
		{
			if (aFunctionType.bNative && !pObjType.Native)
			{
				OnError(string.Format("{0}() cannot be defined as native because the script is not flagged as native", aFunctionType.Name), aErrorToken.Line, aErrorToken.CharPositionInLine);
			}

			foreach (string sGuard in aFunctionType.RequiredGuards)
			{
				if (!pObjType.GuardExists(sGuard))
				{
					OnError(string.Format("{0}() cannot require guard {1} because a guard with that name does not exist", aFunctionType.Name, sGuard), aErrorToken.Line, aErrorToken.CharPositionInLine);
				}
			}

			// Runs before the override check so parameter-order errors appear even when no other
			// definition exists.
			CheckFunctionParameters(aFunctionType, aErrorToken);

			if (aFunctionToCheckAgainst != null)
			{
				CheckOverrideFunctionImpl(aFunctionType, aObjDefinedIn, aFunctionToCheckAgainst, aErrorToken);
			}
		}


		/// <summary>
		/// Finds the definition a newly declared function must agree with, then validates it.
		/// Property accessors skip the search entirely. A state function is matched first against
		/// this script's empty state, and otherwise up the parent chain.
		/// </summary>
		private void CheckFunction( ScriptFunctionType aFunctionType, global::Antlr.Runtime.IToken aErrorToken )
		{
			ScriptFunctionType pFunctionDef = null;

			// Starts at the parent so an empty-state function is compared only with ancestors and
			// not with itself.
			ScriptObjectType pParentObj = pObjType.pParentObj;
			if (string.IsNullOrEmpty(aFunctionType.PropertyName))
			{
				if (aFunctionType.StateName != ScriptObjectStateName.EmptyC)
				{
					// Pointing pParentObj at this script makes the override check treat the match
					// as the empty-state version of the same script.
					if (pObjType.TryGetFunction(aFunctionType.Name, out pFunctionDef))
					{
						// check against self
						pParentObj = pObjType;
					}
				}

				// go up the chain looking for our function
				while (pParentObj != null && pFunctionDef == null)
				{
					if (!pParentObj.TryGetFunction(aFunctionType.Name, out pFunctionDef))
					{
						pParentObj = pParentObj.pParentObj;
					}
				}
			}

			// and if it wasn't found, it better not be anywhere!
			if (pFunctionDef == null)
			{
				// A function in a named state needs an empty-state or inherited definition to
				// match. A brand-new event is only allowed on native scripts, unless it is a
				// remote event.
				if (aFunctionType.StateName != ScriptObjectStateName.EmptyC)
				{
					OnError(string.Format("{0}() cannot be defined in state {1} without also being defined in the empty state", aFunctionType.Name, aFunctionType.StateName), aErrorToken.Line, aErrorToken.CharPositionInLine);
				}

				if (aFunctionType.IsEvent && !aFunctionType.IsRemoteEvent && !pObjType.Native)
				{
					OnError(string.Format("new event {0}() cannot be defined because the script is not flagged as native. Event name is likely misspelled", aFunctionType.Name), aErrorToken.Line, aErrorToken.CharPositionInLine);
				}
			}

			// When nothing was found, pParentObj is null after a full search, or the direct parent
			// for accessors. The override check is then skipped because the definition is null.
			CheckFunctionImpl(aFunctionType, pParentObj, pFunctionDef, aErrorToken);
		}

		/// <summary>
		/// Validates a handler for an event raised by another script, named in the form
		/// Script.Event. The event must exist on that script or be a custom event it defines, and
		/// that script must be the least derived one defining it. The handler's first parameter
		/// must be the source object. Its remaining parameters are checked against the event like
		/// an override.
		/// </summary>
		private void CheckRemoteEvent( ScriptFunctionType apEventType, global::Antlr.Runtime.IToken apScriptToken )
		{
			// The handler first goes through the normal function checks under its full dotted
			// name.
			CheckFunction(apEventType, apScriptToken);

			// Exactly one dot is required. A name with none, or with two such as a.b.c, is
			// reported as invalid.
			string[] vNameParts = apEventType.Name.Name.Split(new char[] { '.' });
			if (vNameParts.Length == 2)
			{
				string sRemoteObjTypeName = vNameParts[0].ToLowerInvariant();
				var remoteEventName = new ScriptFunctionName(vNameParts[1]);

				ScriptObjectType pRemoteObjType = GetKnownType(sRemoteObjTypeName) as ScriptObjectType;
				if (pRemoteObjType != null)
				{
					ScriptFunctionType pRemoteEventType;
					bool bRemoteEventExists = pRemoteObjType.TryGetFunction(remoteEventName, out pRemoteEventType);
					if (!bRemoteEventExists && pRemoteObjType.CustomEventDefined(remoteEventName.Name))
					{
						bRemoteEventExists = true;
						pRemoteEventType = new ScriptFunctionType(remoteEventName, pRemoteObjType.Name, ScriptObjectStateName.EmptyC, string.Empty, true);
						pRemoteEventType.TryAddParam("args", new ScriptVariableType("var[]"));
					}

					if (bRemoteEventExists)
					{
						if (pRemoteEventType.IsEvent)
						{
							bool bIsOverride = false;
							ScriptObjectType pOverrideParent = pRemoteObjType.pParentObj;
							ScriptObjectType pOverriddenObj = null;
							// Walks every ancestor without stopping early, so pOverriddenObj ends
							// as the most distant ancestor that also defines the name, and that
							// one is suggested in the error.
							while (pOverrideParent != null)
							{
								ScriptFunctionType pOverriddeEventDef;
								if (pOverrideParent.TryGetFunction(remoteEventName, out pOverriddeEventDef))
								{
									bIsOverride = true;
									pOverriddenObj = pOverrideParent;
								}
								pOverrideParent = pOverrideParent.pParentObj;
							}

							if (bIsOverride)
							{
								OnError(string.Format("{0} is not the source of the {1} event, only the least derived type may be listened to. {2} should be used instead", sRemoteObjTypeName, remoteEventName, pOverriddenObj.Name), apScriptToken.Line, apScriptToken.CharPositionInLine);
							}

							// Copies let the source-object parameter be removed without changing
							// the handler's own parameter lists.
							System.Collections.Generic.List<ScriptVariableType> vParamTypes = new System.Collections.Generic.List<ScriptVariableType>(apEventType.ParamTypes);
							System.Collections.Generic.List<string> vParamNames = new System.Collections.Generic.List<string>(apEventType.ParamNames);
							if (apEventType.ParamTypes.Count > 0)
							{
								// Compares against the lowercased script name taken from the event
								// name, so the first parameter's type must be spelled as that
								// lowercased name.
								if (apEventType.ParamTypes[0].VarType != sRemoteObjTypeName)
								{
									OnError("First parameter must match the object type the event is coming from, which is " + sRemoteObjTypeName, apScriptToken.Line, apScriptToken.CharPositionInLine);
								}
								vParamTypes.RemoveAt(0);
								vParamNames.RemoveAt(0);
							}
							else
							{
								OnError(string.Format("{0} must contain at least one parameter which is the source of the event", apEventType.Name), apScriptToken.Line, apScriptToken.CharPositionInLine);
							}

							// Rebuilds the handler without its first parameter. For example, a
							// handler taking (source, int x) is checked as taking (int x) against
							// the event's own signature.
							ScriptFunctionType pAdjustedEventType = new ScriptFunctionType(apEventType.Name, pObjType.Name, apEventType.StateName, string.Empty, true);
							for (int i = 0; i < vParamTypes.Count; i++)
							{
								pAdjustedEventType.TryAddParam(vParamNames[i], vParamTypes[i]);
							}

							CheckFunctionImpl(pAdjustedEventType, pRemoteObjType, pRemoteEventType, apScriptToken);
						}
						else
						{
							OnError(string.Format("{0} is not an event, and so cannot be listened to", remoteEventName), apScriptToken.Line, apScriptToken.CharPositionInLine);
						}
					}
					else
					{
						OnError(string.Format("{0} does not exist because {1} cannot generate {2} events", apEventType.Name, sRemoteObjTypeName, remoteEventName), apScriptToken.Line, apScriptToken.CharPositionInLine);
					}
				}
				else
				{
					OnError(string.Format("{0} is not a known script type and therefore cannot be the source of the {1} event", sRemoteObjTypeName, remoteEventName), apScriptToken.Line, apScriptToken.CharPositionInLine);
				}
			}
			else
			{
				OnError(string.Format("{0} is an invalid remote event name", apEventType.Name), apScriptToken.Line, apScriptToken.CharPositionInLine);
			}
		}


		/// <summary>
		/// Checks an explicit cast and always returns the target type, so later checking continues
		/// even after an incompatible cast is reported. Identical types always pass; otherwise the
		/// rule depends on the source type.
		/// </summary>
		private ScriptVariableType CheckCast( ScriptVariableType apSourceType, ScriptVariableType apTargetType, global::Antlr.Runtime.IToken apCastToken, bool abIsArrayElement = false )
		{
			bool bCanCast = true;

			if (apTargetType.VarType != apSourceType.VarType)
			{
				switch (apSourceType.VarType)
				{
				case "none":
					// None converts only to string, bool or var. None to int is rejected.
					bCanCast = (apTargetType.VarType == "string") || (apTargetType.VarType == "bool") || (apTargetType.VarType == "var");
					break;

				case "string":
					// Basic values convert among themselves and to var, but never to object or
					// array types. For example, int to string passes and int to an object type
					// fails.
					bCanCast = ((!apTargetType.IsObjectType) && (!apTargetType.IsArray));
					break;

				case "int":
					bCanCast = ((!apTargetType.IsObjectType) && (!apTargetType.IsArray));
					break;

				case "float":
					bCanCast = ((!apTargetType.IsObjectType) && (!apTargetType.IsArray));
					break;

				case "bool":
					bCanCast = ((!apTargetType.IsObjectType) && (!apTargetType.IsArray));
					break;

				case "var":
					// Var may become anything except an array.
					bCanCast = !apTargetType.IsArray;
					break;

				case "void":
					bCanCast = false;
					break;

				default:
					// Arrays convert to none, string or bool, or to another array. For example,
					// int[] to float[] is accepted here, and the element cast is checked
					// recursively, reporting any element error itself.
					if (apSourceType.IsArray)
					{
						bCanCast = ((apTargetType.VarType == "none") || (apTargetType.VarType == "string") || (apTargetType.VarType == "bool"));
						if (!bCanCast && apTargetType.IsArray)
						{
							bCanCast = true;
							ScriptVariableType pTargetElemTypeRes = CheckCast(new ScriptVariableType(apSourceType.ArrayElementType), new ScriptVariableType(apTargetType.ArrayElementType), apCastToken, true);
						}
					}
					else if (apSourceType.IsStructType)
					{
						// Structs only convert to none, string, bool or var, never to another
						// struct or an object.
						bCanCast = ((apTargetType.VarType == "none") || (apTargetType.VarType == "string") || (apTargetType.VarType == "bool") || (apTargetType.VarType == "var"));
					}
					else
					{
						// Object values allow the same simple targets. Casting to another object
						// type needs both types known and related by inheritance in either
						// direction, so both up-casts and down-casts pass.
						bCanCast = (apTargetType.VarType == "none") || (apTargetType.VarType == "string") || (apTargetType.VarType == "bool") || (apTargetType.VarType == "var");
						if (!bCanCast && apTargetType.IsObjectType)
						{
							ScriptObjectType pTargetObjType = GetKnownType(apTargetType.VarType) as ScriptObjectType;
							ScriptObjectType pSourceObjType = GetKnownType(apSourceType.VarType) as ScriptObjectType;
							if (pTargetObjType == null)
							{
								// An unknown type gets its own message, followed by the general
								// incompatibility error below.
								bCanCast = false;
								OnError(string.Format("cannot convert to unknown type {0}{1}", apTargetType.VarType, abIsArrayElement ? "[]" : ""), apCastToken.Line, apCastToken.CharPositionInLine);
							}
							else if (pSourceObjType == null)
							{
								bCanCast = false;
								OnError(string.Format("cannot convert from unknown type {0}{1}", apSourceType.VarType, abIsArrayElement ? "[]" : ""), apCastToken.Line, apCastToken.CharPositionInLine);
							}
							else
							{
								bCanCast = pSourceObjType.IsChildOf(pTargetObjType.Name) || pTargetObjType.IsChildOf(pSourceObjType.Name);
							}
						}
					}
					break;
				}
			}

			if (!bCanCast)
			{
				OnError(string.Format("cannot cast a {0}{2} to a {1}{2}, types are incompatible", apSourceType.VarType, apTargetType.VarType, abIsArrayElement ? "[]" : ""), apCastToken.Line, apCastToken.CharPositionInLine);
			}

			return apTargetType;
		}


		/// <summary>
		/// Rejects a property whose name is already used by a parent script. The search starts at
		/// the direct parent, so this script's own properties are not considered. The error names
		/// the nearest parent defining it.
		/// </summary>
		private void CheckPropertyOverride( string asPropName, global::Antlr.Runtime.IToken apSourceToken )
		{
			ScriptObjectType pParentObj = pObjType.pParentObj;
			ScriptPropertyType pExisting = null;
			while (pParentObj != null && pExisting == null)
			{
				if (!pParentObj.TryGetProperty(asPropName, out pExisting))
				{
					pParentObj = pParentObj.pParentObj;
				}
			}

			if (pExisting != null)
			{
				OnError(string.Format("script property {0} already defined on parent {1}", asPropName, pParentObj.Name), apSourceToken.Line, apSourceToken.CharPositionInLine);
			}
		}


		/// <summary>
		/// Checks an explicit property accessor against the signature the property's type implies.
		/// A getter takes nothing and returns the property type; a setter takes one parameter of
		/// that type. arIsGet reports which kind was seen, and stays false for setters and invalid
		/// names.
		/// </summary>
		private void CheckPropertyFunction( string aPropName, ScriptFunctionName aFuncName, out bool arIsGet, global::Antlr.Runtime.IToken apSourceToken )
		{
			arIsGet = false;

			ScriptPropertyType pProperty;
			// Properties are looked up by lowercased name; a miss means the property should
			// already have been registered, hence the internal-error message.
			if (pObjType.TryGetProperty(aPropName.ToLowerInvariant(), out pProperty))
			{
				ScriptFunctionType pExistingPropFunc = null;
				string sFuncType = "";
				ScriptFunctionType pExpectedFuncType = null;
				if (aFuncName == ScriptFunctionName.PropertyGetC)
				{
					pExistingPropFunc = pProperty.pGetFunction;
					pExpectedFuncType = new ScriptFunctionType(aFuncName, this.pObjType.Name, ScriptObjectStateName.EmptyC, aPropName, false);
					pExpectedFuncType.pRetType = pProperty.pType;
					sFuncType = "getter";
					arIsGet = true;
				}
				else if (aFuncName == ScriptFunctionName.PropertySetC)
				{
					pExistingPropFunc = pProperty.pSetFunction;
					pExpectedFuncType = new ScriptFunctionType(aFuncName, this.pObjType.Name, ScriptObjectStateName.EmptyC, aPropName, false);
					pExpectedFuncType.TryAddParam("value", pProperty.pType);
					sFuncType = "setter";
				}
				else
				{
					OnError(string.Format("Function {0} on property {1} must be either a get or set", aFuncName, aPropName), apSourceToken.Line, apSourceToken.CharPositionInLine);
				}

				// Comparison is skipped when the name was neither get nor set, or when the
				// property has no stored accessor of that kind.
				if (pExpectedFuncType != null && pExistingPropFunc != null)
				{
					string sFailReason = "";
					// Parameter types are checked before return type, and only the first failure
					// is reported.
					if (!pExistingPropFunc.ParamTypesMatch(pExpectedFuncType))
					{
						sFailReason = "parameters";
					}
					else if (pExistingPropFunc.pRetType.VarType != pExpectedFuncType.pRetType.VarType)
					{
						sFailReason = "return type";
					}
					if (!string.IsNullOrEmpty(sFailReason))
					{
						OnError(sFuncType + " for property " + aPropName + " does not have the correct " + sFailReason, apSourceToken.Line, apSourceToken.CharPositionInLine);
					}
				}
			}
			else
			{
				OnError("internal error: cannot find property " + aPropName, apSourceToken.Line, apSourceToken.CharPositionInLine);
			}
		}


		/// <summary>
		/// Same parent-chain walk as CheckPropertyOverride, but for struct names: a struct cannot
		/// redefine one from any ancestor, while the current script's own structs are not checked
		/// here.
		/// </summary>
		private void CheckStructOverride( string asStructName, global::Antlr.Runtime.IToken apSourceToken )
		{
			ScriptObjectType pParentObj = pObjType.pParentObj;
			ScriptStructType pExisting = null;
			while (pParentObj != null && pExisting == null)
			{
				if (!pParentObj.TryGetStruct(asStructName, out pExisting))
				{
					pParentObj = pParentObj.pParentObj;
				}
			}

			if (pExisting != null)
			{
				OnError(string.Format("script struct {0} already defined on parent {1}", asStructName, pParentObj.Name), apSourceToken.Line, apSourceToken.CharPositionInLine);
			}
		}


		/// <summary>
		/// Builds a block node whose children are one VAR declaration per temporary variable
		/// collected during checking, followed by the original statements. Declarations come first
		/// so every temporary is declared before any statement that uses it.
		/// </summary>
		private global::Antlr.Runtime.Tree.CommonTree CreateBlockTree( global::Antlr.Runtime.IToken apBlockToken, System.Collections.IList apStatementsA, System.Collections.Generic.Dictionary<string, ScriptVariableType> apTempVars )
		{
			global::Antlr.Runtime.Tree.CommonTree pRetNode = new global::Antlr.Runtime.Tree.CommonTree(apBlockToken);

			// generate declarations
			foreach (string sVarName in apTempVars.Keys)
			{
				ScriptVariableType pVarType = apTempVars[sVarName];
				// New tokens are copied from the block token, so generated declarations share its
				// position for later error reporting.
				global::Antlr.Runtime.CommonToken info2 = new global::Antlr.Runtime.CommonToken(apBlockToken);
				// Object types are written as identifiers and everything else as base types,
				// matching how declared types appear in the tree.
				if (pVarType.IsObjectType)
				{
					info2.Type = ID;
				}
				else
				{
					info2.Type = BASETYPE;
				}
				info2.Text = pVarType.VarType;

				global::Antlr.Runtime.CommonToken info = new global::Antlr.Runtime.CommonToken(apBlockToken);
				info.Type = ID;
				info.Text = sVarName;

				// Each declaration is a VAR node with the type as first child and the name as
				// second.
				global::Antlr.Runtime.Tree.CommonTree tDeclareTree = new global::Antlr.Runtime.Tree.CommonTree(new global::Antlr.Runtime.CommonToken(apBlockToken){Type = VAR, Text = "VAR"});
				tDeclareTree.AddChild(new global::Antlr.Runtime.Tree.CommonTree(info2));
				tDeclareTree.AddChild(new global::Antlr.Runtime.Tree.CommonTree(info));
				pRetNode.AddChild(tDeclareTree);
			}

			// begin copy
			if ( apStatementsA != null )
			{
				foreach (global::Antlr.Runtime.Tree.ITree tNode in apStatementsA)
				{
					pRetNode.AddChild(tNode);
				}
			}
			
			return pRetNode;
		}



    }
}
