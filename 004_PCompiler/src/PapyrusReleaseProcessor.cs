namespace PCompiler
{
  using System;
  using Antlr.Runtime;
  using Antlr.Runtime.Tree;
using System.Collections.Generic;
using System.CodeDom.Compiler;

[GeneratedCode("ANTLR", "3.4.1.9004")]
[CLSCompliant(false)]
public class PapyrusReleaseProcessor : TreeRewriter {
	private delegate Boolean FunctionPassesDelegate(ScriptObjectType apObjType, ScriptFunctionType apFuncType);

	private ScriptObjectType pObjType = null;
	private Dictionary<string, ScriptComplexType> pKnownTypes = null;
	private ScopeManager pScopeManager = new ScopeManager();

	private Boolean release;
	private Boolean final;

	public const int EOF=-1;
	public const int ALPHA=4;
	public const int AND=5;
	public const int ARRAYADD=6;
	public const int ARRAYCLEAR=7;
	public const int ARRAYFIND=8;
	public const int ARRAYFINDSTRUCT=9;
	public const int ARRAYGET=10;
	public const int ARRAYGETALLMATCHINGSTRUCTS=11;
	public const int ARRAYINSERT=12;
	public const int ARRAYREMOVE=13;
	public const int ARRAYREMOVELAST=14;
	public const int ARRAYRFIND=15;
	public const int ARRAYRFINDSTRUCT=16;
	public const int ARRAYSET=17;
	public const int AS=18;
	public const int AUTO=19;
	public const int AUTOPROP=20;
	public const int AUTOREADONLY=21;
	public const int BASETYPE=22;
	public const int BETAONLY=23;
	public const int BLOCK=24;
	public const int BOOL=25;
	public const int CALL=26;
	public const int CALLGLOBAL=27;
	public const int CALLPARAMS=28;
	public const int CALLPARENT=29;
	public const int COLON=30;
	public const int COMMA=31;
	public const int COMMENT=32;
	public const int CONST=33;
	public const int CUSTOMEVENT=34;
	public const int CUSTOMEVENTNAME=35;
	public const int DEBUGONLY=36;
	public const int DEPENDENTTYPE=37;
	public const int DIGIT=38;
	public const int DIVEQUALS=39;
	public const int DIVIDE=40;
	public const int DOCSTRING=41;
	public const int DOT=42;
	public const int DQUOTE=43;
	public const int EAT_EOL=44;
	public const int ELSE=45;
	public const int ELSEIF=46;
	public const int ELSETRYLOCKGUARD=47;
	public const int ENDEVENT=48;
	public const int ENDFUNCTION=49;
	public const int ENDGROUP=50;
	public const int ENDIF=51;
	public const int ENDLOCKGUARD=52;
	public const int ENDPROPERTY=53;
	public const int ENDSTATE=54;
	public const int ENDSTRUCT=55;
	public const int ENDTRYLOCKGUARD=56;
	public const int ENDWHILE=57;
	public const int EOL=58;
	public const int EQ=59;
	public const int EQUALS=60;
	public const int EVENT=61;
	public const int EXTENDS=62;
	public const int FADD=63;
	public const int FDIVIDE=64;
	public const int FLOAT=65;
	public const int FMULTIPLY=66;
	public const int FNEGATE=67;
	public const int FSUBTRACT=68;
	public const int FUNCTION=69;
	public const int GLOBAL=70;
	public const int GROUP=71;
	public const int GT=72;
	public const int GTE=73;
	public const int GUARD=74;
	public const int HEADER=75;
	public const int HEX_DIGIT=76;
	public const int IADD=77;
	public const int ID=78;
	public const int IDIVIDE=79;
	public const int IF=80;
	public const int IMPORT=81;
	public const int IMULTIPLY=82;
	public const int INEGATE=83;
	public const int INTEGER=84;
	public const int INTERNAL=85;
	public const int IS=86;
	public const int ISUBTRACT=87;
	public const int LBRACE=88;
	public const int LBRACKET=89;
	public const int LENGTH=90;
	public const int LOCKGUARD=91;
	public const int LPAREN=92;
	public const int LT=93;
	public const int LTE=94;
	public const int MINUS=95;
	public const int MINUSEQUALS=96;
	public const int MOD=97;
	public const int MODEQUALS=98;
	public const int MULT=99;
	public const int MULTEQUALS=100;
	public const int NATIVE=101;
	public const int NE=102;
	public const int NEW=103;
	public const int NEWARRAY=104;
	public const int NEWSTRUCT=105;
	public const int NOCODEASSIGN=106;
	public const int NONE=107;
	public const int NOT=108;
	public const int OBJECT=109;
	public const int OR=110;
	public const int PARAM=111;
	public const int PAREXPR=112;
	public const int PLUS=113;
	public const int PLUSEQUALS=114;
	public const int PRIVATE=115;
	public const int PROPERTY=116;
	public const int PROPFUNC=117;
	public const int PROPGET=118;
	public const int PROPSET=119;
	public const int PROTECTED=120;
	public const int PROTECTSFUNCTIONLOGIC=121;
	public const int RBRACE=122;
	public const int RBRACKET=123;
	public const int REMOTEEVENT=124;
	public const int REQUIRESGUARD=125;
	public const int RETURN=126;
	public const int RPAREN=127;
	public const int SCRIPTEVENTNAME=128;
	public const int SCRIPTNAME=129;
	public const int SELFONLY=130;
	public const int STATE=131;
	public const int STRCAT=132;
	public const int STRING=133;
	public const int STRUCT=134;
	public const int STRUCTGET=135;
	public const int STRUCTSET=136;
	public const int STRUCTVARNAME=137;
	public const int TRYLOCKGUARD=138;
	public const int UNARY_MINUS=139;
	public const int USER_FLAGS=140;
	public const int VAR=141;
	public const int VOID=142;
	public const int WHILE=143;
	public const int WS=144;
	public const int WS_CHAR=145;

	private ITreeAdaptor adaptor;

	public void SetUp(ScriptObjectType apObjType, Dictionary<string, ScriptComplexType> apKnownTypes, Boolean aRelease, Boolean aFinal)
	{
		pObjType = apObjType;
		pKnownTypes = apKnownTypes;
		pScopeManager.Reset(apObjType);
		release = aRelease;
		final = aFinal;
	}

	private Boolean IsInDebugOnlyScope()
	{
		ScriptFunctionType pFunc = pScopeManager.CurrentFunction;

		return (pFunc != null && pFunc.bDebugOnly) || pObjType.DebugOnly;
	}

	private Boolean IsInBetaOnlyScope()
	{
		ScriptFunctionType pFunc = pScopeManager.CurrentFunction;

		return (pFunc != null && pFunc.bBetaOnly) || pObjType.BetaOnly;
	}

	private Boolean GetFuncAndTest(String aSelf, ScriptFunctionName aFuncName, Boolean aIsGlobal, FunctionPassesDelegate aDelegate)
	{
		String objType = "";

		Boolean result = false;

		if (aIsGlobal == true)
		{
			objType = aSelf.ToLowerInvariant();
		}
		else
		{
			String lVarName = aSelf.ToLowerInvariant();

			ScriptVariableType lVarType;

			if (pObjType.TryGetVariable(lVarName, out lVarType) || pScopeManager.CurrentScope.TryGetVariable(lVarName, out lVarType))
			{
				objType = lVarType.VarType;
			}
		}

		if (pKnownTypes.ContainsKey(objType))
		{
			ScriptObjectType objScript = pKnownTypes[objType] as ScriptObjectType;
			ScriptFunctionType FuncType = null;

			while (objScript != null && FuncType == null)
			{
				if (objScript.TryGetFunction(aFuncName, out FuncType) == false || FuncType == null)
				{
					objScript = objScript.pParentObj;
				}
			}

			result = aDelegate(objScript, FuncType);
		}

		return result;
	}

	private static Boolean IsDebugFunction(ScriptObjectType apObjType, ScriptFunctionType apFuncType)
	{
		Boolean result = false;

		if (apObjType != null)
		{
			result = apObjType.DebugOnly;
		}

		if (result == false && apFuncType != null)
		{
			result = apFuncType.bDebugOnly;
		}

		return result;
	}

	private static Boolean IsBetaFunction(ScriptObjectType apObjType, ScriptFunctionType apFuncType)
	{
		Boolean result = false;

		if (apObjType != null)
		{
			result = apObjType.BetaOnly;
		}

		if (result == false && apFuncType != null)
		{
			result = apFuncType.bBetaOnly;
		}

		return result;
	}

	private Boolean ShouldRemoveFunctionCall(String aSelf, ScriptFunctionName aFuncName, Boolean aIsGlobal)
	{
		Boolean result = false;

		if (release == true)
		{
			result = (IsInDebugOnlyScope() == false) && GetFuncAndTest(aSelf, aFuncName, aIsGlobal, IsDebugFunction);
		}

		if (final == true && result == false)
		{
			result = (IsInBetaOnlyScope() == false) && GetFuncAndTest(aSelf, aFuncName, aIsGlobal, IsBetaFunction);
		}

		return result;
	}


    public PapyrusReleaseProcessor(ITreeNodeStream input)
		: this(input, new RecognizerSharedState()) {}

    public PapyrusReleaseProcessor(ITreeNodeStream input, RecognizerSharedState state)
		: base(input, state)
	{
		TreeAdaptor = adaptor ?? new CommonTreeAdaptor();
    }

	public ITreeAdaptor TreeAdaptor
	{
		get { return adaptor; }
		set { adaptor = value; }
	}

    		
	// $ANTLR start "topdown"
	[GrammarRule("topdown")]
	private AstTreeRuleReturnScope<CommonTree, CommonTree> topdown()
	{   
		AstTreeRuleReturnScope<CommonTree, CommonTree> retval = new AstTreeRuleReturnScope<CommonTree, CommonTree>();
		retval.Start = (CommonTree)input.LT(1);


		CommonTree retTree = null;

		AstTreeRuleReturnScope<CommonTree, CommonTree> enterFunction1 = null;
		AstTreeRuleReturnScope<CommonTree, CommonTree> enterState2 = null;
		AstTreeRuleReturnScope<CommonTree, CommonTree> enterProperty3 = null;
		AstTreeRuleReturnScope<CommonTree, CommonTree> enterBlock4 = null;

		try 
		{
			int alt3 = 4;
			switch ( input.LA(1) ) 
			{
			case EVENT:
			case FUNCTION:
			case REMOTEEVENT:
				{
				alt3 = 1;
				}
				break;
			case STATE:
				{
				alt3 = 2;
				}
				break;
			case PROPERTY:
				{
				alt3 = 3;
				}
				break;
			case BLOCK:
				{
				alt3 = 4;
				}
				break;
			default:
				if (state.backtracking > 0) {state.failed = true; return retval;}
				NoViableAltException nvae_d1s0 =
					new NoViableAltException("", 1, 0, input, 1);

				throw nvae_d1s0;
			}

			switch (alt3) 
			{
			case 1:
				{
				CommonTree rv = (CommonTree)input.LT(1);
				PushFollow(Follow._enterFunction_in_topdown82);
				enterFunction1 = enterFunction();
				PopFollow();
				if (state.failed) return retval;
				if ( state.backtracking == 1 )
				{
				if ( retTree == null ) { retTree = enterFunction1.Tree; }
				}

				if ( state.backtracking == 1 ) {

				retval.Tree = retTree;

				if (adaptor.GetParent(retval.Tree)!= null && adaptor.IsNil( adaptor.GetParent(retval.Tree) ) )
				    retval.Tree = (CommonTree)adaptor.GetParent(retval.Tree);
				}
				}
				break;
			case 2:
				{
				CommonTree rv = (CommonTree)input.LT(1);
				PushFollow(Follow._enterState_in_topdown87);
				enterState2 = enterState();
				PopFollow();
				if (state.failed) return retval;
				if ( state.backtracking == 1 )
				{
				if ( retTree == null ) { retTree = enterState2.Tree; }
				}

				if ( state.backtracking == 1 ) {

				retval.Tree = retTree;

				if (adaptor.GetParent(retval.Tree)!= null && adaptor.IsNil( adaptor.GetParent(retval.Tree) ) )
				    retval.Tree = (CommonTree)adaptor.GetParent(retval.Tree);
				}
				}
				break;
			case 3:
				{
				CommonTree rv = (CommonTree)input.LT(1);
				PushFollow(Follow._enterProperty_in_topdown92);
				enterProperty3 = enterProperty();
				PopFollow();
				if (state.failed) return retval;
				if ( state.backtracking == 1 )
				{
				if ( retTree == null ) { retTree = enterProperty3.Tree; }
				}

				if ( state.backtracking == 1 ) {

				retval.Tree = retTree;

				if (adaptor.GetParent(retval.Tree)!= null && adaptor.IsNil( adaptor.GetParent(retval.Tree) ) )
				    retval.Tree = (CommonTree)adaptor.GetParent(retval.Tree);
				}
				}
				break;
			case 4:
				{
				CommonTree rv = (CommonTree)input.LT(1);
				PushFollow(Follow._enterBlock_in_topdown97);
				enterBlock4 = enterBlock();
				PopFollow();
				if (state.failed) return retval;
				if ( state.backtracking == 1 )
				{
				if ( retTree == null ) { retTree = enterBlock4.Tree; }
				}

				if ( state.backtracking == 1 ) {

				retval.Tree = retTree;

				if (adaptor.GetParent(retval.Tree)!= null && adaptor.IsNil( adaptor.GetParent(retval.Tree) ) )
				    retval.Tree = (CommonTree)adaptor.GetParent(retval.Tree);
				}
				}
				break;

			}
		}
		catch (RecognitionException re) 
		{
			ReportError(re);
			Recover(input,re);
		}
		finally 
		{
        }
		return retval;
	}
    protected override IAstRuleReturnScope Topdown() { return topdown(); } 

	// $ANTLR start "bottomup"
	[GrammarRule("bottomup")]
	private AstTreeRuleReturnScope<CommonTree, CommonTree> bottomup()
	{   
		AstTreeRuleReturnScope<CommonTree, CommonTree> retval = new AstTreeRuleReturnScope<CommonTree, CommonTree>();
		retval.Start = (CommonTree)input.LT(1);


		CommonTree retTree = null;

		AstTreeRuleReturnScope<CommonTree, CommonTree> leaveFunction5 = null;
		AstTreeRuleReturnScope<CommonTree, CommonTree> leaveState6 = null;
		AstTreeRuleReturnScope<CommonTree, CommonTree> leaveProperty7 = null;
		AstTreeRuleReturnScope<CommonTree, CommonTree> leaveBlock8 = null;
		AstTreeRuleReturnScope<CommonTree, CommonTree> functionCall9 = null;

		try 
		{
			int alt4 = 5;
			switch ( input.LA(1) ) 
			{
			case EVENT:
			case FUNCTION:
			case REMOTEEVENT:
				{
				alt4 = 1;
				}
				break;
			case STATE:
				{
				alt4 = 2;
				}
				break;
			case PROPERTY:
				{
				alt4 = 3;
				}
				break;
			case BLOCK:
				{
				alt4 = 4;
				}
				break;
			case CALL:
			case CALLGLOBAL:
			case CALLPARENT:
				{
				alt4 = 5;
				}
				break;
			default:
				if (state.backtracking > 0) {state.failed = true; return retval;}
				NoViableAltException nvae_d2s0 =
					new NoViableAltException("", 2, 0, input, 1);

				throw nvae_d2s0;
			}

			switch (alt4) 
			{
			case 1:
				{
				CommonTree rv = (CommonTree)input.LT(1);
				PushFollow(Follow._leaveFunction_in_bottomup107);
				leaveFunction5 = leaveFunction();
				PopFollow();
				if (state.failed) return retval;
				if ( state.backtracking == 1 )
				{
				if ( retTree == null ) { retTree = leaveFunction5.Tree; }
				}

				if ( state.backtracking == 1 ) {

				retval.Tree = retTree;

				if (adaptor.GetParent(retval.Tree)!= null && adaptor.IsNil( adaptor.GetParent(retval.Tree) ) )
				    retval.Tree = (CommonTree)adaptor.GetParent(retval.Tree);
				}
				}
				break;
			case 2:
				{
				CommonTree rv = (CommonTree)input.LT(1);
				PushFollow(Follow._leaveState_in_bottomup112);
				leaveState6 = leaveState();
				PopFollow();
				if (state.failed) return retval;
				if ( state.backtracking == 1 )
				{
				if ( retTree == null ) { retTree = leaveState6.Tree; }
				}

				if ( state.backtracking == 1 ) {

				retval.Tree = retTree;

				if (adaptor.GetParent(retval.Tree)!= null && adaptor.IsNil( adaptor.GetParent(retval.Tree) ) )
				    retval.Tree = (CommonTree)adaptor.GetParent(retval.Tree);
				}
				}
				break;
			case 3:
				{
				CommonTree rv = (CommonTree)input.LT(1);
				PushFollow(Follow._leaveProperty_in_bottomup117);
				leaveProperty7 = leaveProperty();
				PopFollow();
				if (state.failed) return retval;
				if ( state.backtracking == 1 )
				{
				if ( retTree == null ) { retTree = leaveProperty7.Tree; }
				}

				if ( state.backtracking == 1 ) {

				retval.Tree = retTree;

				if (adaptor.GetParent(retval.Tree)!= null && adaptor.IsNil( adaptor.GetParent(retval.Tree) ) )
				    retval.Tree = (CommonTree)adaptor.GetParent(retval.Tree);
				}
				}
				break;
			case 4:
				{
				CommonTree rv = (CommonTree)input.LT(1);
				PushFollow(Follow._leaveBlock_in_bottomup122);
				leaveBlock8 = leaveBlock();
				PopFollow();
				if (state.failed) return retval;
				if ( state.backtracking == 1 )
				{
				if ( retTree == null ) { retTree = leaveBlock8.Tree; }
				}

				if ( state.backtracking == 1 ) {

				retval.Tree = retTree;

				if (adaptor.GetParent(retval.Tree)!= null && adaptor.IsNil( adaptor.GetParent(retval.Tree) ) )
				    retval.Tree = (CommonTree)adaptor.GetParent(retval.Tree);
				}
				}
				break;
			case 5:
				{
				CommonTree rv = (CommonTree)input.LT(1);
				PushFollow(Follow._functionCall_in_bottomup127);
				functionCall9 = functionCall();
				PopFollow();
				if (state.failed) return retval;
				if ( state.backtracking == 1 )
				{
				if ( retTree == null ) { retTree = functionCall9.Tree; }
				}

				if ( state.backtracking == 1 ) {

				retval.Tree = retTree;

				if (adaptor.GetParent(retval.Tree)!= null && adaptor.IsNil( adaptor.GetParent(retval.Tree) ) )
				    retval.Tree = (CommonTree)adaptor.GetParent(retval.Tree);
				}
				}
				break;

			}
		}
		catch (RecognitionException re) 
		{
			ReportError(re);
			Recover(input,re);
		}
		finally 
		{
        }
		return retval;
	}
    protected override IAstRuleReturnScope Bottomup() { return bottomup(); } 

	// $ANTLR start "enterFunction"
	[GrammarRule("enterFunction")]
	private AstTreeRuleReturnScope<CommonTree, CommonTree> enterFunction() 
	{
		AstTreeRuleReturnScope<CommonTree, CommonTree> retval = new AstTreeRuleReturnScope<CommonTree, CommonTree>();
		retval.Start = (CommonTree)input.LT(1);


		CommonTree retTree = null;


		CommonTree s = null;
		CommonTree ID10 = null;
		CommonTree HEADER11 = null;
		CommonTree wildcard12 = null;
		CommonTree wildcard13 = null;
		AstTreeRuleReturnScope<CommonTree, CommonTree> type14 = null;

		try 
		{
			{
			s=(CommonTree)input.LT(1);
			if ( input.LA(1)==EVENT||input.LA(1)==FUNCTION||input.LA(1)==REMOTEEVENT ) {
				input.Consume();
				state.errorRecovery = false;
				state.failed = false;
			}
			else {
				if (state.backtracking > 0) {state.failed = true; return retval;}
				MismatchedSetException mse = new MismatchedSetException(null,input);
				throw mse;
			}


			if ( state.backtracking == 1 )
			{
			if ( retTree == null ) { retTree = ((CommonTree)s); }
			}

			Match(input, TokenTypes.Down, null); if (state.failed) return retval;
			s=(CommonTree)input.LT(1);
			HEADER11=(CommonTree)Match(input,HEADER,Follow._HEADER_in_enterFunction149); if (state.failed) return retval;
			if ( state.backtracking == 1 )
			{
			if ( retTree == null ) { retTree = ((CommonTree)s); }
			}
			Match(input, TokenTypes.Down, null); if (state.failed) return retval;
			_ = (CommonTree)input.LT(1);
			PushFollow(Follow._type_in_enterFunction151);
			type14 = type();
			PopFollow();
			if (state.failed) return retval;
			if ( state.backtracking == 1 )
			{
			if ( retTree == null ) { retTree = type14.Tree; }
			}
			_ = (CommonTree)input.LT(1);
			ID10=(CommonTree)Match(input,ID,Follow._ID_in_enterFunction155); if (state.failed) return retval;
			if ( state.backtracking == 1 )
			{
			if ( retTree == null ) { retTree = ((CommonTree)s); }
			}
			while (true)
			{
				int alt5 = 2;
				int LA5_0 = input.LA(1);

				if ( ((LA5_0 >= ALPHA && LA5_0 <= WS_CHAR)) )
				{
					alt5 = 1;
				}

				if (alt5 != 1) break;

				_ = (CommonTree)input.LT(1);
				wildcard12=(CommonTree)input.LT(1);
				MatchAny(input); if (state.failed) return retval;
				if ( state.backtracking == 1 )
				{
				if ( retTree == null ) { retTree = ((CommonTree)wildcard12); }
				}
			}


			Match(input, TokenTypes.Up, null); if (state.failed) return retval;
			int alt6 = 2;
			int LA6_0 = input.LA(1);

			if ( ((LA6_0 >= ALPHA && LA6_0 <= WS_CHAR)) )
			{
				alt6 = 1;
			}

			if (alt6 == 1)
			{
				_ = (CommonTree)input.LT(1);
				wildcard13=(CommonTree)input.LT(1);
				MatchAny(input); if (state.failed) return retval;
				if ( state.backtracking == 1 )
				{
				if ( retTree == null ) { retTree = ((CommonTree)wildcard13); }
				}
			}


			Match(input, TokenTypes.Up, null); if (state.failed) return retval;

			if ( state.backtracking == 1 ) {

						pScopeManager.EnterFunction(new ScriptFunctionName(ID10.Text));
					
			}


			if ( state.backtracking == 1 ) {

			retval.Tree = retTree;

			if (adaptor.GetParent(retval.Tree)!= null && adaptor.IsNil( adaptor.GetParent(retval.Tree) ) )
			    retval.Tree = (CommonTree)adaptor.GetParent(retval.Tree);
			}
			}
        }

        catch (RecognitionException err1)
        {

            ReportError(err1);
            Recover(input, err1);
        }
        finally
        {
        }
		return retval;
	}

	// $ANTLR start "leaveFunction"
	[GrammarRule("leaveFunction")]
	private AstTreeRuleReturnScope<CommonTree, CommonTree> leaveFunction() 
	{
		AstTreeRuleReturnScope<CommonTree, CommonTree> retval = new AstTreeRuleReturnScope<CommonTree, CommonTree>();
		retval.Start = (CommonTree)input.LT(1);


		CommonTree retTree = null;


		CommonTree FUNCTION15 = null;
		CommonTree EVENT16 = null;
		CommonTree REMOTEEVENT17 = null;

		try 
		{
			{
			int alt7 = 3;
			switch ( input.LA(1) ) 
			{
			case FUNCTION:
				{
				alt7 = 1;
				}
				break;
			case EVENT:
				{
				alt7 = 2;
				}
				break;
			case REMOTEEVENT:
				{
				alt7 = 3;
				}
				break;
			default:
				if (state.backtracking > 0) {state.failed = true; return retval;}
				NoViableAltException nvae_d5s0 =
					new NoViableAltException("", 5, 0, input, 1);

				throw nvae_d5s0;
			}

			switch (alt7) 
			{
			case 1:
				{
				_ = (CommonTree)input.LT(1);
				FUNCTION15=(CommonTree)Match(input,FUNCTION,Follow._FUNCTION_in_leaveFunction176); if (state.failed) return retval;
				if ( state.backtracking == 1 )
				{
				if ( retTree == null ) { retTree = ((CommonTree)FUNCTION15); }
				}

				if ( state.backtracking == 1 ) {

							pScopeManager.LeaveFunction();
						
				}

				if ( state.backtracking == 1 ) {

				retval.Tree = retTree;

				if (adaptor.GetParent(retval.Tree)!= null && adaptor.IsNil( adaptor.GetParent(retval.Tree) ) )
				    retval.Tree = (CommonTree)adaptor.GetParent(retval.Tree);
				}
				}
				break;
			case 2:
				{
				_ = (CommonTree)input.LT(1);
				EVENT16=(CommonTree)Match(input,EVENT,Follow._EVENT_in_leaveFunction183); if (state.failed) return retval;
				if ( state.backtracking == 1 )
				{
				if ( retTree == null ) { retTree = ((CommonTree)EVENT16); }
				}

				if ( state.backtracking == 1 ) {

							pScopeManager.LeaveFunction();
						
				}

				if ( state.backtracking == 1 ) {

				retval.Tree = retTree;

				if (adaptor.GetParent(retval.Tree)!= null && adaptor.IsNil( adaptor.GetParent(retval.Tree) ) )
				    retval.Tree = (CommonTree)adaptor.GetParent(retval.Tree);
				}
				}
				break;
			case 3:
				{
				_ = (CommonTree)input.LT(1);
				REMOTEEVENT17=(CommonTree)Match(input,REMOTEEVENT,Follow._REMOTEEVENT_in_leaveFunction191); if (state.failed) return retval;
				if ( state.backtracking == 1 )
				{
				if ( retTree == null ) { retTree = ((CommonTree)REMOTEEVENT17); }
				}

				if ( state.backtracking == 1 ) {

							pScopeManager.LeaveFunction();
						
				}

				if ( state.backtracking == 1 ) {

				retval.Tree = retTree;

				if (adaptor.GetParent(retval.Tree)!= null && adaptor.IsNil( adaptor.GetParent(retval.Tree) ) )
				    retval.Tree = (CommonTree)adaptor.GetParent(retval.Tree);
				}
				}
				break;

			}


			}

        }
        catch (RecognitionException err2)
        {

            ReportError(err2);
            Recover(input, err2);
        }
        finally
        {
        }
		return retval;
	}

	// $ANTLR start "enterState"
	[GrammarRule("enterState")]
	private AstTreeRuleReturnScope<CommonTree, CommonTree> enterState() 
	{
		AstTreeRuleReturnScope<CommonTree, CommonTree> retval = new AstTreeRuleReturnScope<CommonTree, CommonTree>();
		retval.Start = (CommonTree)input.LT(1);


		CommonTree retTree = null;


		CommonTree s = null;
		CommonTree ID18 = null;
		CommonTree t = null;

		try 
		{
			{
			_ = (CommonTree)input.LT(1);
			s=(CommonTree)Match(input,STATE,Follow._STATE_in_enterState206); if (state.failed) return retval;


			if ( state.backtracking == 1 )
			{
			if ( retTree == null ) { retTree = ((CommonTree)s); }
			}

			Match(input, TokenTypes.Down, null); if (state.failed) return retval;
			_ = (CommonTree)input.LT(1);
			ID18=(CommonTree)Match(input,ID,Follow._ID_in_enterState210); if (state.failed) return retval;
			if ( state.backtracking == 1 )
			{
			if ( retTree == null ) { retTree = ((CommonTree)ID18); }
			}
			while (true)
			{
				int alt8 = 2;
				int LA8_0 = input.LA(1);

				if ( ((LA8_0 >= ALPHA && LA8_0 <= WS_CHAR)) )
				{
					alt8 = 1;
				}

				if (alt8 != 1) break;

				_ = (CommonTree)input.LT(1);
				t=(CommonTree)input.LT(1);
				MatchAny(input); if (state.failed) return retval;
				if ( state.backtracking == 1 )
				{
				if ( retTree == null ) { retTree = ((CommonTree)t); }
				}
			}


			Match(input, TokenTypes.Up, null); if (state.failed) return retval;

			if ( state.backtracking == 1 ) {

						pScopeManager.EnterState(new ScriptObjectStateName(ID18.Text));
					
			}


			if ( state.backtracking == 1 ) {

			retval.Tree = retTree;

			if (adaptor.GetParent(retval.Tree)!= null && adaptor.IsNil( adaptor.GetParent(retval.Tree) ) )
			    retval.Tree = (CommonTree)adaptor.GetParent(retval.Tree);
			}
			}
        }

        catch (RecognitionException err3)
        {

            ReportError(err3);
            Recover(input, err3);
        }
        finally
        {
        }
		return retval;
	}

	// $ANTLR start "leaveState"
	[GrammarRule("leaveState")]
	private AstTreeRuleReturnScope<CommonTree, CommonTree> leaveState() 
	{
		AstTreeRuleReturnScope<CommonTree, CommonTree> retval = new AstTreeRuleReturnScope<CommonTree, CommonTree>();
		retval.Start = (CommonTree)input.LT(1);


		CommonTree retTree = null;


		CommonTree s = null;

		try 
		{
			{
			_ = (CommonTree)input.LT(1);
			s=(CommonTree)Match(input,STATE,Follow._STATE_in_leaveState227); if (state.failed) return retval;
			if ( state.backtracking == 1 )
			{
			if ( retTree == null ) { retTree = ((CommonTree)s); }
			}

			if ( state.backtracking == 1 ) {

						pScopeManager.LeaveState();
					
			}

			if ( state.backtracking == 1 ) {

			retval.Tree = retTree;

			if (adaptor.GetParent(retval.Tree)!= null && adaptor.IsNil( adaptor.GetParent(retval.Tree) ) )
			    retval.Tree = (CommonTree)adaptor.GetParent(retval.Tree);
			}
			}

        }

        catch (RecognitionException err4)
        {

            ReportError(err4);
            Recover(input, err4);
        }
        finally
        {
        }
		return retval;
	}

	// $ANTLR start "enterProperty"
	[GrammarRule("enterProperty")]
	private AstTreeRuleReturnScope<CommonTree, CommonTree> enterProperty() 
	{
		AstTreeRuleReturnScope<CommonTree, CommonTree> retval = new AstTreeRuleReturnScope<CommonTree, CommonTree>();
		retval.Start = (CommonTree)input.LT(1);


		CommonTree retTree = null;


		CommonTree s = null;
		CommonTree ID20 = null;
		CommonTree HEADER21 = null;
		CommonTree wildcard22 = null;
		CommonTree wildcard23 = null;
		AstTreeRuleReturnScope<CommonTree, CommonTree> type24 = null;

		try 
		{
			{
			_ = (CommonTree)input.LT(1);
			s=(CommonTree)Match(input,PROPERTY,Follow._PROPERTY_in_enterProperty241); if (state.failed) return retval;


			if ( state.backtracking == 1 )
			{
			if ( retTree == null ) { retTree = ((CommonTree)s); }
			}

			Match(input, TokenTypes.Down, null); if (state.failed) return retval;
			s=(CommonTree)input.LT(1);
			HEADER21=(CommonTree)Match(input,HEADER,Follow._HEADER_in_enterProperty244); if (state.failed) return retval;
			if ( state.backtracking == 1 )
			{
			if ( retTree == null ) { retTree = ((CommonTree)s); }
			}
			Match(input, TokenTypes.Down, null); if (state.failed) return retval;
			_ = (CommonTree)input.LT(1);
			PushFollow(Follow._type_in_enterProperty246);
			type24 = type();
			PopFollow();
			if (state.failed) return retval;
			if ( state.backtracking == 1 )
			{
			if ( retTree == null ) { retTree = type24.Tree; }
			}
			_ = (CommonTree)input.LT(1);
			ID20=(CommonTree)Match(input,ID,Follow._ID_in_enterProperty250); if (state.failed) return retval;
			if ( state.backtracking == 1 )
			{
			if ( retTree == null ) { retTree = ((CommonTree)s); }
			}
			while (true)
			{
				int alt9 = 2;
				int LA9_0 = input.LA(1);

				if ( ((LA9_0 >= ALPHA && LA9_0 <= WS_CHAR)) )
				{
					alt9 = 1;
				}

				if (alt9 != 1) break;

				_ = (CommonTree)input.LT(1);
				wildcard22=(CommonTree)input.LT(1);
				MatchAny(input); if (state.failed) return retval;
				if ( state.backtracking == 1 )
				{
				if ( retTree == null ) { retTree = ((CommonTree)wildcard22); }
				}
			}


			Match(input, TokenTypes.Up, null); if (state.failed) return retval;
			while (true)
			{
				int alt10 = 2;
				int LA10_0 = input.LA(1);

				if ( ((LA10_0 >= ALPHA && LA10_0 <= WS_CHAR)) )
				{
					alt10 = 1;
				}

				if (alt10 != 1) break;

				_ = (CommonTree)input.LT(1);
				wildcard23=(CommonTree)input.LT(1);
				MatchAny(input); if (state.failed) return retval;
				if ( state.backtracking == 1 )
				{
				if ( retTree == null ) { retTree = ((CommonTree)wildcard23); }
				}
			}


			Match(input, TokenTypes.Up, null); if (state.failed) return retval;

			if ( state.backtracking == 1 ) {

						pScopeManager.EnterProperty(ID20.Text);
					
			}


			if ( state.backtracking == 1 ) {

			retval.Tree = retTree;

			if (adaptor.GetParent(retval.Tree)!= null && adaptor.IsNil( adaptor.GetParent(retval.Tree) ) )
			    retval.Tree = (CommonTree)adaptor.GetParent(retval.Tree);
			}
			}
        }

        catch (RecognitionException err5)
        {

            ReportError(err5);
            Recover(input, err5);
        }
        finally
        {
        }
		return retval;
	}

	// $ANTLR start "leaveProperty"
	[GrammarRule("leaveProperty")]
	private AstTreeRuleReturnScope<CommonTree, CommonTree> leaveProperty() 
	{
		AstTreeRuleReturnScope<CommonTree, CommonTree> retval = new AstTreeRuleReturnScope<CommonTree, CommonTree>();
		retval.Start = (CommonTree)input.LT(1);


		CommonTree retTree = null;


		CommonTree PROPERTY25 = null;

		try 
		{
			{
			_ = (CommonTree)input.LT(1);
			PROPERTY25=(CommonTree)Match(input,PROPERTY,Follow._PROPERTY_in_leaveProperty272); if (state.failed) return retval;
			if ( state.backtracking == 1 )
			{
			if ( retTree == null ) { retTree = ((CommonTree)PROPERTY25); }
			}

			if ( state.backtracking == 1 ) {

						pScopeManager.LeaveProperty();
					
			}

			if ( state.backtracking == 1 ) {

			retval.Tree = retTree;

			if (adaptor.GetParent(retval.Tree)!= null && adaptor.IsNil( adaptor.GetParent(retval.Tree) ) )
			    retval.Tree = (CommonTree)adaptor.GetParent(retval.Tree);
			}
			}

        }

        catch (RecognitionException err6)
        {

            ReportError(err6);
            Recover(input, err6);
        }
        finally
        {
        }
		return retval;
	}

	// $ANTLR start "enterBlock"
	[GrammarRule("enterBlock")]
	private AstTreeRuleReturnScope<CommonTree, CommonTree> enterBlock() 
	{
		AstTreeRuleReturnScope<CommonTree, CommonTree> retval = new AstTreeRuleReturnScope<CommonTree, CommonTree>();
		retval.Start = (CommonTree)input.LT(1);


		CommonTree retTree = null;


		CommonTree BLOCK26 = null;

		try 
		{
			{
			_ = (CommonTree)input.LT(1);
			BLOCK26=(CommonTree)Match(input,BLOCK,Follow._BLOCK_in_enterBlock285); if (state.failed) return retval;
			if ( state.backtracking == 1 )
			{
			if ( retTree == null ) { retTree = ((CommonTree)BLOCK26); }
			}

			if ( state.backtracking == 1 ) {

						pScopeManager.EnterBlock();
					
			}

			if ( state.backtracking == 1 ) {

			retval.Tree = retTree;

			if (adaptor.GetParent(retval.Tree)!= null && adaptor.IsNil( adaptor.GetParent(retval.Tree) ) )
			    retval.Tree = (CommonTree)adaptor.GetParent(retval.Tree);
			}
			}

        }

        catch (RecognitionException err7)
        {

            ReportError(err7);
            Recover(input, err7);
        }
        finally
        {
        }
		return retval;
	}

	// $ANTLR start "leaveBlock"
	[GrammarRule("leaveBlock")]
	private AstTreeRuleReturnScope<CommonTree, CommonTree> leaveBlock() 
	{
		AstTreeRuleReturnScope<CommonTree, CommonTree> retval = new AstTreeRuleReturnScope<CommonTree, CommonTree>();
		retval.Start = (CommonTree)input.LT(1);


		CommonTree retTree = null;


		CommonTree BLOCK27 = null;

		try 
		{
			{
			_ = (CommonTree)input.LT(1);
			BLOCK27=(CommonTree)Match(input,BLOCK,Follow._BLOCK_in_leaveBlock298); if (state.failed) return retval;
			if ( state.backtracking == 1 )
			{
			if ( retTree == null ) { retTree = ((CommonTree)BLOCK27); }
			}

			if ( state.backtracking == 1 ) {

						pScopeManager.LeaveBlock();
					
			}

			if ( state.backtracking == 1 ) {

			retval.Tree = retTree;

			if (adaptor.GetParent(retval.Tree)!= null && adaptor.IsNil( adaptor.GetParent(retval.Tree) ) )
			    retval.Tree = (CommonTree)adaptor.GetParent(retval.Tree);
			}
			}

        }

        catch (RecognitionException err8)
        {

            ReportError(err8);
            Recover(input, err8);
        }
        finally
        {
        }
		return retval;
	}

	// $ANTLR start "functionCall"
	[GrammarRule("functionCall")]
	private AstTreeRuleReturnScope<CommonTree, CommonTree> functionCall() 
	{
		AstTreeRuleReturnScope<CommonTree, CommonTree> retval = new AstTreeRuleReturnScope<CommonTree, CommonTree>();
		retval.Start = (CommonTree)input.LT(1);


		CommonTree retTree = null;


		CommonTree s = null;
		CommonTree CALL28 = null;
		CommonTree ID29 = null;
		CommonTree ID30 = null;
		CommonTree ID31 = null;
		CommonTree t = null;
		CommonTree CALLPARENT33 = null;
		CommonTree ID34 = null;
		CommonTree ID35 = null;
		CommonTree ID36 = null;
		CommonTree t3 = null;
		CommonTree CALLGLOBAL38 = null;
		CommonTree ID40 = null;
		CommonTree ID41 = null;
		CommonTree ID42 = null;
		CommonTree t7 = null;

		RewriteRuleNodeStream stream_CALL = new RewriteRuleNodeStream(adaptor, "token CALL");
		RewriteRuleNodeStream stream_ID = new RewriteRuleNodeStream(adaptor, "token ID");
		RewriteRuleNodeStream stream_CALLPARENT = new RewriteRuleNodeStream(adaptor, "token CALLPARENT");
		RewriteRuleNodeStream stream_CALLGLOBAL = new RewriteRuleNodeStream(adaptor, "token CALLGLOBAL");
		try 
		{
			int alt11 = 3;
			switch ( input.LA(1) ) 
			{
			case CALL:
				{
				alt11 = 1;
				}
				break;
			case CALLPARENT:
				{
				alt11 = 2;
				}
				break;
			case CALLGLOBAL:
				{
				alt11 = 3;
				}
				break;
			default:
				if (state.backtracking > 0) {state.failed = true; return retval;}
				NoViableAltException nvae_d9s0 =
					new NoViableAltException("", 9, 0, input, 1);

				throw nvae_d9s0;
			}

			switch (alt11) 
			{
			case 1:
				{
				{
				s=(CommonTree)input.LT(1);
				CommonTree savedNode = s;
				s=(CommonTree)input.LT(1);
				CALL28=(CommonTree)Match(input,CALL,Follow._CALL_in_functionCall312); if (state.failed) return retval;
				if ( state.backtracking == 1 )
				{
				stream_CALL.Add(CALL28);
				}
				if ( state.backtracking == 1 )
				{
				if ( retTree == null ) { retTree = ((CommonTree)s); }
				}
				Match(input, TokenTypes.Down, null); if (state.failed) return retval;
				s=(CommonTree)input.LT(1);
				ID29=(CommonTree)Match(input,ID,Follow._ID_in_functionCall316); if (state.failed) return retval;
				if ( state.backtracking == 1 ) stream_ID.Add(ID29);

				s=(CommonTree)input.LT(1);
				ID30=(CommonTree)Match(input,ID,Follow._ID_in_functionCall320); if (state.failed) return retval;
				if ( state.backtracking == 1 ) stream_ID.Add(ID30);

				s=(CommonTree)input.LT(1);
				ID31=(CommonTree)Match(input,ID,Follow._ID_in_functionCall324); if (state.failed) return retval;
				if ( state.backtracking == 1 ) stream_ID.Add(ID31);

				_ = (CommonTree)input.LT(1);
				t=(CommonTree)input.LT(1);
				MatchAny(input); if (state.failed) return retval;
				if ( state.backtracking == 1 )
				{
				if ( retTree == null ) { retTree = ((CommonTree)t); }
				}

				if ( !((ShouldRemoveFunctionCall(ID29.Text, new ScriptFunctionName(ID30.Text), false))) )
				{
					if (state.backtracking > 0) {state.failed = true; return retval;}
					throw new FailedPredicateException(input, "functionCall", "ShouldRemoveFunctionCall($self.Text, new ScriptFunctionName($name.Text), false)");
				}

				Match(input, TokenTypes.Up, null); if (state.failed) return retval;
				s = savedNode;

				}


				if ( state.backtracking == 1 )
				{
				// AST REWRITE
				retval.Tree = retTree;

				RewriteRuleNodeStream stream_retvar = new RewriteRuleNodeStream(adaptor, "token retvar", ID31);
				RewriteRuleSubtreeStream stream_retval = new RewriteRuleSubtreeStream(adaptor, "rule retval", ((object)retval != null ? ((CommonTree)retval.Tree) : null));

				retTree = (CommonTree)adaptor.Nil();
				{
					adaptor.AddChild(retTree, stream_retvar.NextNode());

				}


				retval.Tree = (CommonTree)adaptor.RulePostProcessing(retTree);
				if (retval.Tree != null)
					input.ReplaceChildren(adaptor.GetParent(retval.Start), adaptor.GetChildIndex(retval.Start), adaptor.GetChildIndex(s), retval.Tree);
				}
				}
				break;
			case 2:
				{
				{
				s=(CommonTree)input.LT(1);
				CommonTree savedNode = s;
				s=(CommonTree)input.LT(1);
				CALLPARENT33=(CommonTree)Match(input,CALLPARENT,Follow._CALLPARENT_in_functionCall343); if (state.failed) return retval;
				if ( state.backtracking == 1 )
				{
				stream_CALLPARENT.Add(CALLPARENT33);
				}
				if ( state.backtracking == 1 )
				{
				if ( retTree == null ) { retTree = ((CommonTree)s); }
				}
				Match(input, TokenTypes.Down, null); if (state.failed) return retval;
				s=(CommonTree)input.LT(1);
				ID34=(CommonTree)Match(input,ID,Follow._ID_in_functionCall347); if (state.failed) return retval;
				if ( state.backtracking == 1 ) stream_ID.Add(ID34);

				s=(CommonTree)input.LT(1);
				ID35=(CommonTree)Match(input,ID,Follow._ID_in_functionCall351); if (state.failed) return retval;
				if ( state.backtracking == 1 ) stream_ID.Add(ID35);

				s=(CommonTree)input.LT(1);
				ID36=(CommonTree)Match(input,ID,Follow._ID_in_functionCall355); if (state.failed) return retval;
				if ( state.backtracking == 1 ) stream_ID.Add(ID36);

				_ = (CommonTree)input.LT(1);
				t3=(CommonTree)input.LT(1);
				MatchAny(input); if (state.failed) return retval;
				if ( state.backtracking == 1 )
				{
				if ( retTree == null ) { retTree = ((CommonTree)t3); }
				}

				if ( !((ShouldRemoveFunctionCall(ID34.Text, new ScriptFunctionName(ID35.Text), false))) )
				{
					if (state.backtracking > 0) {state.failed = true; return retval;}
					throw new FailedPredicateException(input, "functionCall", "ShouldRemoveFunctionCall($self.Text, new ScriptFunctionName($name.Text), false)");
				}

				Match(input, TokenTypes.Up, null); if (state.failed) return retval;
				s = savedNode;

				}


				if ( state.backtracking == 1 )
				{
				// AST REWRITE
				retval.Tree = retTree;

				RewriteRuleNodeStream stream_retvar = new RewriteRuleNodeStream(adaptor, "token retvar", ID36);
				RewriteRuleSubtreeStream stream_retval = new RewriteRuleSubtreeStream(adaptor, "rule retval", ((object)retval != null ? ((CommonTree)retval.Tree) : null));

				retTree = (CommonTree)adaptor.Nil();
				{
					adaptor.AddChild(retTree, stream_retvar.NextNode());

				}


				retval.Tree = (CommonTree)adaptor.RulePostProcessing(retTree);
				if (retval.Tree != null)
					input.ReplaceChildren(adaptor.GetParent(retval.Start), adaptor.GetChildIndex(retval.Start), adaptor.GetChildIndex(s), retval.Tree);
				}
				}
				break;
			case 3:
				{
				{
				s=(CommonTree)input.LT(1);
				CommonTree savedNode = s;
				s=(CommonTree)input.LT(1);
				CALLGLOBAL38=(CommonTree)Match(input,CALLGLOBAL,Follow._CALLGLOBAL_in_functionCall374); if (state.failed) return retval;
				if ( state.backtracking == 1 )
				{
				stream_CALLGLOBAL.Add(CALLGLOBAL38);
				}
				if ( state.backtracking == 1 )
				{
				if ( retTree == null ) { retTree = ((CommonTree)s); }
				}
				Match(input, TokenTypes.Down, null); if (state.failed) return retval;
				s=(CommonTree)input.LT(1);
				ID40=(CommonTree)Match(input,ID,Follow._ID_in_functionCall378); if (state.failed) return retval;
				if ( state.backtracking == 1 ) stream_ID.Add(ID40);

				s=(CommonTree)input.LT(1);
				ID41=(CommonTree)Match(input,ID,Follow._ID_in_functionCall382); if (state.failed) return retval;
				if ( state.backtracking == 1 ) stream_ID.Add(ID41);

				s=(CommonTree)input.LT(1);
				ID42=(CommonTree)Match(input,ID,Follow._ID_in_functionCall386); if (state.failed) return retval;
				if ( state.backtracking == 1 ) stream_ID.Add(ID42);

				_ = (CommonTree)input.LT(1);
				t7=(CommonTree)input.LT(1);
				MatchAny(input); if (state.failed) return retval;
				if ( state.backtracking == 1 )
				{
				if ( retTree == null ) { retTree = ((CommonTree)t7); }
				}

				if ( !((ShouldRemoveFunctionCall(ID40.Text, new ScriptFunctionName(ID41.Text), true))) )
				{
					if (state.backtracking > 0) {state.failed = true; return retval;}
					throw new FailedPredicateException(input, "functionCall", "ShouldRemoveFunctionCall($objType.Text, new ScriptFunctionName($name.Text), true)");
				}

				Match(input, TokenTypes.Up, null); if (state.failed) return retval;
				s = savedNode;

				}


				if ( state.backtracking == 1 )
				{
				// AST REWRITE
				retval.Tree = retTree;

				RewriteRuleNodeStream stream_retvar = new RewriteRuleNodeStream(adaptor, "token retvar", ID42);
				RewriteRuleSubtreeStream stream_retval = new RewriteRuleSubtreeStream(adaptor, "rule retval", ((object)retval != null ? ((CommonTree)retval.Tree) : null));

				retTree = (CommonTree)adaptor.Nil();
				{
					adaptor.AddChild(retTree, stream_retvar.NextNode());

				}


				retval.Tree = (CommonTree)adaptor.RulePostProcessing(retTree);
				if (retval.Tree != null)
					input.ReplaceChildren(adaptor.GetParent(retval.Start), adaptor.GetChildIndex(retval.Start), adaptor.GetChildIndex(s), retval.Tree);
				}
				}
				break;

			}
        }

        catch (RecognitionException err9)
        {

            ReportError(err9);
            Recover(input, err9);
        }
        finally
        {
        }
		return retval;
	}

	// $ANTLR start "type"
	[GrammarRule("type")]
	private AstTreeRuleReturnScope<CommonTree, CommonTree> type() 
	{
		AstTreeRuleReturnScope<CommonTree, CommonTree> retval = new AstTreeRuleReturnScope<CommonTree, CommonTree>();
		retval.Start = (CommonTree)input.LT(1);


		CommonTree retTree = null;


		CommonTree t = null;
		CommonTree LBRACKET43 = null;
		CommonTree t3 = null;

		try 
		{
			{
			_ = (CommonTree)input.LT(1);
			t=(CommonTree)input.LT(1);
			MatchAny(input); if (state.failed) return retval;
			if ( state.backtracking == 1 )
			{
			if ( retTree == null ) { retTree = ((CommonTree)t); }
			}

			int alt12 = 2;
			if ( input.LA(1) == LBRACKET )
			{
				alt12 = 1;
			}

			if (alt12 == 1)
			{
				_ = (CommonTree)input.LT(1);
				LBRACKET43=(CommonTree)Match(input,LBRACKET,Follow._LBRACKET_in_type413); if (state.failed) return retval;
				if ( state.backtracking == 1 )
				{
				if ( retTree == null ) { retTree = ((CommonTree)LBRACKET43); }
				}
				_ = (CommonTree)input.LT(1);
				t3=(CommonTree)Match(input,RBRACKET,Follow._RBRACKET_in_type415); if (state.failed) return retval;
				if ( state.backtracking == 1 )
				{
				if ( retTree == null ) { retTree = ((CommonTree)t3); }
				}
			}


			if ( state.backtracking == 1 ) {

			retval.Tree = retTree;

			if (adaptor.GetParent(retval.Tree)!= null && adaptor.IsNil( adaptor.GetParent(retval.Tree) ) )
			    retval.Tree = (CommonTree)adaptor.GetParent(retval.Tree);
			}
			}

        }
        catch (RecognitionException err10)
        {

            ReportError(err10);
            Recover(input, err10);
        }
        finally
        {
        }
		return retval;
	}


		internal event InternalErrorEventHandler pErrorHandler;

        private void OnError(String asError, Int32 aiLineNumber, Int32 aiColumnNumber)
		{
			if (pErrorHandler != null)
			{
				pErrorHandler(this, new InternalErrorEventArgs(asError, aiLineNumber, aiColumnNumber));
			}
		}

    public override void DisplayRecognitionError(string[] asTokenNamesA, RecognitionException apException)
	{
		String lsMessage = GetErrorMessage(apException, asTokenNamesA);

		// Report the error
		OnError(lsMessage, apException.Line, apException.CharPositionInLine);
	}

    public override string[] TokenNames { get { return PapyrusReleaseProcessor.tokenNames; } }
    public override string GrammarFileName { get { return "PapyrusReleaseProcessor.g3"; } }

	internal static readonly string[] tokenNames = new string[] {
		"<invalid>", "<EOR>", "<DOWN>", "<UP>", "ALPHA", "AND", "ARRAYADD", "ARRAYCLEAR", "ARRAYFIND", "ARRAYFINDSTRUCT", 
		"ARRAYGET", "ARRAYGETALLMATCHINGSTRUCTS", "ARRAYINSERT", "ARRAYREMOVE", "ARRAYREMOVELAST", "ARRAYRFIND", 
		"ARRAYRFINDSTRUCT", "ARRAYSET", "AS", "AUTO", "AUTOPROP", "AUTOREADONLY", "BASETYPE", "BETAONLY", "BLOCK", 
		"BOOL", "CALL", "CALLGLOBAL", "CALLPARAMS", "CALLPARENT", "COLON", "COMMA", "COMMENT", "CONST", "CUSTOMEVENT", 
		"CUSTOMEVENTNAME", "DEBUGONLY", "DEPENDENTTYPE", "DIGIT", "DIVEQUALS", "DIVIDE", "DOCSTRING", "DOT", "DQUOTE", 
		"EAT_EOL", "ELSE", "ELSEIF", "ELSETRYLOCKGUARD", "ENDEVENT", "ENDFUNCTION", "ENDGROUP", "ENDIF", "ENDLOCKGUARD", 
		"ENDPROPERTY", "ENDSTATE", "ENDSTRUCT", "ENDTRYLOCKGUARD", "ENDWHILE", "EOL", "EQ", "EQUALS", "EVENT", "EXTENDS", 
		"FADD", "FDIVIDE", "FLOAT", "FMULTIPLY", "FNEGATE", "FSUBTRACT", "FUNCTION", "GLOBAL", "GROUP", "GT", "GTE", 
		"GUARD", "HEADER", "HEX_DIGIT", "IADD", "ID", "IDIVIDE", "IF", "IMPORT", "IMULTIPLY", "INEGATE", "INTEGER", 
		"INTERNAL", "IS", "ISUBTRACT", "LBRACE", "LBRACKET", "LENGTH", "LOCKGUARD", "LPAREN", "LT", "LTE", "MINUS", 
		"MINUSEQUALS", "MOD", "MODEQUALS", "MULT", "MULTEQUALS", "NATIVE", "NE", "NEW", "NEWARRAY", "NEWSTRUCT", 
		"NOCODEASSIGN", "NONE", "NOT", "OBJECT", "OR", "PARAM", "PAREXPR", "PLUS", "PLUSEQUALS", "PRIVATE", "PROPERTY", 
		"PROPFUNC", "PROPGET", "PROPSET", "PROTECTED", "PROTECTSFUNCTIONLOGIC", "RBRACE", "RBRACKET", "REMOTEEVENT", 
		"REQUIRESGUARD", "RETURN", "RPAREN", "SCRIPTEVENTNAME", "SCRIPTNAME", "SELFONLY", "STATE", "STRCAT", "STRING", 
		"STRUCT", "STRUCTGET", "STRUCTSET", "STRUCTVARNAME", "TRYLOCKGUARD", "UNARY_MINUS", "USER_FLAGS", "VAR", "VOID", 
		"WHILE", "WS", "WS_CHAR"
	};

    private static class Follow {
    	public static readonly BitSet _enterFunction_in_topdown82 = new BitSet(new ulong[]{0x0000000000000002UL});
    	public static readonly BitSet _enterState_in_topdown87 = new BitSet(new ulong[]{0x0000000000000002UL});
    	public static readonly BitSet _enterProperty_in_topdown92 = new BitSet(new ulong[]{0x0000000000000002UL});
    	public static readonly BitSet _enterBlock_in_topdown97 = new BitSet(new ulong[]{0x0000000000000002UL});
    	public static readonly BitSet _leaveFunction_in_bottomup107 = new BitSet(new ulong[]{0x0000000000000002UL});
    	public static readonly BitSet _leaveState_in_bottomup112 = new BitSet(new ulong[]{0x0000000000000002UL});
    	public static readonly BitSet _leaveProperty_in_bottomup117 = new BitSet(new ulong[]{0x0000000000000002UL});
    	public static readonly BitSet _leaveBlock_in_bottomup122 = new BitSet(new ulong[]{0x0000000000000002UL});
    	public static readonly BitSet _functionCall_in_bottomup127 = new BitSet(new ulong[]{0x0000000000000002UL});
    	public static readonly BitSet _set_in_enterFunction140 = new BitSet(new ulong[]{0x0000000000000004UL});
    	public static readonly BitSet _HEADER_in_enterFunction149 = new BitSet(new ulong[]{0x0000000000000004UL});
    	public static readonly BitSet _type_in_enterFunction151 = new BitSet(new ulong[]{0x0000000000000000UL, 0x0000000000004000UL});
    	public static readonly BitSet _ID_in_enterFunction155 = new BitSet(new ulong[]{0xFFFFFFFFFFFFFFF8UL, 0xFFFFFFFFFFFFFFFFUL, 0x000000000003FFFFUL});
    	public static readonly BitSet _FUNCTION_in_leaveFunction176 = new BitSet(new ulong[]{0x0000000000000002UL});
    	public static readonly BitSet _EVENT_in_leaveFunction183 = new BitSet(new ulong[]{0x0000000000000002UL});
    	public static readonly BitSet _REMOTEEVENT_in_leaveFunction191 = new BitSet(new ulong[]{0x0000000000000002UL});
    	public static readonly BitSet _STATE_in_enterState206 = new BitSet(new ulong[]{0x0000000000000004UL});
    	public static readonly BitSet _ID_in_enterState210 = new BitSet(new ulong[]{0xFFFFFFFFFFFFFFF8UL, 0xFFFFFFFFFFFFFFFFUL, 0x000000000003FFFFUL});
    	public static readonly BitSet _STATE_in_leaveState227 = new BitSet(new ulong[]{0x0000000000000002UL});
    	public static readonly BitSet _PROPERTY_in_enterProperty241 = new BitSet(new ulong[]{0x0000000000000004UL});
    	public static readonly BitSet _HEADER_in_enterProperty244 = new BitSet(new ulong[]{0x0000000000000004UL});
    	public static readonly BitSet _type_in_enterProperty246 = new BitSet(new ulong[]{0x0000000000000000UL, 0x0000000000004000UL});
    	public static readonly BitSet _ID_in_enterProperty250 = new BitSet(new ulong[]{0xFFFFFFFFFFFFFFF8UL, 0xFFFFFFFFFFFFFFFFUL, 0x000000000003FFFFUL});
    	public static readonly BitSet _PROPERTY_in_leaveProperty272 = new BitSet(new ulong[]{0x0000000000000002UL});
    	public static readonly BitSet _BLOCK_in_enterBlock285 = new BitSet(new ulong[]{0x0000000000000002UL});
    	public static readonly BitSet _BLOCK_in_leaveBlock298 = new BitSet(new ulong[]{0x0000000000000002UL});
    	public static readonly BitSet _CALL_in_functionCall312 = new BitSet(new ulong[]{0x0000000000000004UL});
    	public static readonly BitSet _ID_in_functionCall316 = new BitSet(new ulong[]{0x0000000000000000UL, 0x0000000000004000UL});
    	public static readonly BitSet _ID_in_functionCall320 = new BitSet(new ulong[]{0x0000000000000000UL, 0x0000000000004000UL});
    	public static readonly BitSet _ID_in_functionCall324 = new BitSet(new ulong[]{0xFFFFFFFFFFFFFFF0UL, 0xFFFFFFFFFFFFFFFFUL, 0x000000000003FFFFUL});
    	public static readonly BitSet _CALLPARENT_in_functionCall343 = new BitSet(new ulong[]{0x0000000000000004UL});
    	public static readonly BitSet _ID_in_functionCall347 = new BitSet(new ulong[]{0x0000000000000000UL, 0x0000000000004000UL});
    	public static readonly BitSet _ID_in_functionCall351 = new BitSet(new ulong[]{0x0000000000000000UL, 0x0000000000004000UL});
    	public static readonly BitSet _ID_in_functionCall355 = new BitSet(new ulong[]{0xFFFFFFFFFFFFFFF0UL, 0xFFFFFFFFFFFFFFFFUL, 0x000000000003FFFFUL});
    	public static readonly BitSet _CALLGLOBAL_in_functionCall374 = new BitSet(new ulong[]{0x0000000000000004UL});
    	public static readonly BitSet _ID_in_functionCall378 = new BitSet(new ulong[]{0x0000000000000000UL, 0x0000000000004000UL});
    	public static readonly BitSet _ID_in_functionCall382 = new BitSet(new ulong[]{0x0000000000000000UL, 0x0000000000004000UL});
    	public static readonly BitSet _ID_in_functionCall386 = new BitSet(new ulong[]{0xFFFFFFFFFFFFFFF0UL, 0xFFFFFFFFFFFFFFFFUL, 0x000000000003FFFFUL});
    	public static readonly BitSet _LBRACKET_in_type413 = new BitSet(new ulong[]{0x0000000000000000UL, 0x0800000000000000UL});
    	public static readonly BitSet _RBRACKET_in_type415 = new BitSet(new ulong[]{0x0000000000000002UL});
	}

}
}
