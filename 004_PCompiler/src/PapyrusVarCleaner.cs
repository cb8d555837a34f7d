namespace PCompiler
{
	using System.Collections.Generic;
	using Antlr.Runtime;
	using IList 			= System.Collections.IList;
	using ArrayList 		= System.Collections.ArrayList;

	using IDictionary		= System.Collections.IDictionary;
	using Hashtable 		= System.Collections.Hashtable;

using System;
using Antlr.Runtime.Tree;

using Antlr.Runtime.Misc;
[System.CodeDom.Compiler.GeneratedCode("ANTLR", "3.4.1.9004")]
[System.CLSCompliant(false)]
public class PapyrusVarCleaner : TreeRewriter	{
  public enum CleanupPass
  {
    SCAN      = 0,
    CLEANUP   = 1
  }
  
  private CleanupPass ePassType;
  private ScriptObjectType pObjType;
  private bool bInVarDefinition;
  
  ScopeManager pScopeManager = new ScopeManager();
  
  private ITreeAdaptor adaptor;
  
  public void SetUp(ScriptObjectType apObjType, CleanupPass aePassType)
  {
    ePassType   = aePassType;
    pObjType    = apObjType;
    bInVarDefinition   = false;
    pScopeManager.Reset(pObjType);
  }
  
  public bool IsVarUsed(string asVarName)
  {
    bool bVarIsUsedInScope = true;
    if(ePassType == CleanupPass.CLEANUP && pScopeManager.CurrentScope != null)
      pScopeManager.CurrentScope.TryGetVarUsed(asVarName, out bVarIsUsedInScope);
    return bVarIsUsedInScope;
  }
  
  public void HandleIDUse(string asID)
  {
    if(bInVarDefinition == false && pScopeManager.CurrentScope != null)
      pScopeManager.CurrentScope.TryFlagVarAsUsed(asID);
  }
  
  internal event InternalErrorEventHandler pErrorHandler;
  private void OnError(string asError, int aiLineNumber, int aiColumnNumber)
  {
    if(pErrorHandler != null)
      pErrorHandler(this, new InternalErrorEventArgs(asError, aiLineNumber, aiColumnNumber));
  }


public PapyrusVarCleaner(ITreeNodeStream input)
	: this(input, new RecognizerSharedState())
{
}

public PapyrusVarCleaner(ITreeNodeStream input, RecognizerSharedState state)
	: base(input, state)
{
	ITreeAdaptor treeAdaptor = null;
	this.TreeAdaptor = (treeAdaptor != null) ? treeAdaptor : new CommonTreeAdaptor();

}

public ITreeAdaptor TreeAdaptor
{
	get { return this.adaptor; }
	set {
    	this.adaptor = value;
    }
}
public override string[] TokenNames {
	get { return PapyrusVarCleaner.tokenNames; }
}

public override string GrammarFileName {
	get { return "PapyrusVarCleaner.g3"; }
}

public override void DisplayRecognitionError(string[] asTokenNamesA, RecognitionException apException) {
	string err = GetErrorMessage(apException, asTokenNamesA);
	OnError( err, apException.Line, apException.CharPositionInLine);
}

protected override IAstRuleReturnScope Topdown() { return topdown(); }

// $ANTLR start "topdown"
[GrammarRule("topdown")]
private AstTreeRuleReturnScope<CommonTree, CommonTree> topdown()
{
	AstTreeRuleReturnScope<CommonTree, CommonTree> retval = new AstTreeRuleReturnScope<CommonTree, CommonTree>();
	retval.Start = (CommonTree)input.LT(1);

	CommonTree _first_0 = null;
	CommonTree _last = null;

	AstTreeRuleReturnScope<CommonTree, CommonTree> enterFunction42 = default(AstTreeRuleReturnScope<CommonTree, CommonTree>);

	AstTreeRuleReturnScope<CommonTree, CommonTree> enterState43 = default(AstTreeRuleReturnScope<CommonTree, CommonTree>);

	AstTreeRuleReturnScope<CommonTree, CommonTree> enterProperty44 = default(AstTreeRuleReturnScope<CommonTree, CommonTree>);

	AstTreeRuleReturnScope<CommonTree, CommonTree> enterBlock45 = default(AstTreeRuleReturnScope<CommonTree, CommonTree>);

	AstTreeRuleReturnScope<CommonTree, CommonTree> enterVarDefinition46 = default(AstTreeRuleReturnScope<CommonTree, CommonTree>);

		try
		{
		  	int alt1 = 5;
		  	switch (input.LA(1))
		  	{
		  	case FUNCTION:
		  	case EVENT:
		  	case REMOTEEVENT:
		  		{
		  		alt1 = 1;
		  		}
		  		break;
		  	case STATE:
		  		{
		  		alt1 = 2;
		  		}
		  		break;
		  	case PROPERTY:
		  		{
		  		alt1 = 3;
		  		}
		  		break;
		  	case BLOCK:
		  		{
		  		alt1 = 4;
		  		}
		  		break;
		  	case VAR:
		  		{
		  		alt1 = 5;
		  		}
		  		break;
		  		default:
		  		    if (state.backtracking > 0) {state.failed = true; return retval;}
		  		    NoViableAltException nvae_d1s0 =
		  		        new NoViableAltException("", 1, 0, input, 1);

		  		    throw nvae_d1s0;
		  	}

		  	switch (alt1)
		  	{
		  	case 1:
		  	    {
		  	    _last = (CommonTree)input.LT(1);
		  	    PushFollow(Follow._enterFunction_in_topdown82);
		  	    enterFunction42 = enterFunction();
		  	    PopFollow();

		  	    if (state.failed) return retval;
		  	    if (state.backtracking == 1 && _first_0 == null)
		  	    	_first_0 = enterFunction42.Tree;

		  	    if (state.backtracking == 1)
		  	    {
		  	    retval.Tree = _first_0;
		  	    if (adaptor.GetParent(retval.Tree) != null && adaptor.IsNil(adaptor.GetParent(retval.Tree)))
		  	    	retval.Tree = (CommonTree)adaptor.GetParent(retval.Tree);
		  	    }
		  	    }
		  	    break;
		  	case 2:
		  	    {
		  	    _last = (CommonTree)input.LT(1);
		  	    PushFollow(Follow._enterState_in_topdown87);
		  	    enterState43 = enterState();
		  	    PopFollow();

		  	    if (state.failed) return retval;
		  	    if (state.backtracking == 1 && _first_0 == null)
		  	    	_first_0 = enterState43.Tree;

		  	    if (state.backtracking == 1)
		  	    {
		  	    retval.Tree = _first_0;
		  	    if (adaptor.GetParent(retval.Tree) != null && adaptor.IsNil(adaptor.GetParent(retval.Tree)))
		  	    	retval.Tree = (CommonTree)adaptor.GetParent(retval.Tree);
		  	    }
		  	    }
		  	    break;
		  	case 3:
		  	    {
		  	    _last = (CommonTree)input.LT(1);
		  	    PushFollow(Follow._enterProperty_in_topdown92);
		  	    enterProperty44 = enterProperty();
		  	    PopFollow();

		  	    if (state.failed) return retval;
		  	    if (state.backtracking == 1 && _first_0 == null)
		  	    	_first_0 = enterProperty44.Tree;

		  	    if (state.backtracking == 1)
		  	    {
		  	    retval.Tree = _first_0;
		  	    if (adaptor.GetParent(retval.Tree) != null && adaptor.IsNil(adaptor.GetParent(retval.Tree)))
		  	    	retval.Tree = (CommonTree)adaptor.GetParent(retval.Tree);
		  	    }
		  	    }
		  	    break;
		  	case 4:
		  	    {
		  	    _last = (CommonTree)input.LT(1);
		  	    PushFollow(Follow._enterBlock_in_topdown97);
		  	    enterBlock45 = enterBlock();
		  	    PopFollow();

		  	    if (state.failed) return retval;
		  	    if (state.backtracking == 1 && _first_0 == null)
		  	    	_first_0 = enterBlock45.Tree;

		  	    if (state.backtracking == 1)
		  	    {
		  	    retval.Tree = _first_0;
		  	    if (adaptor.GetParent(retval.Tree) != null && adaptor.IsNil(adaptor.GetParent(retval.Tree)))
		  	    	retval.Tree = (CommonTree)adaptor.GetParent(retval.Tree);
		  	    }
		  	    }
		  	    break;
		  	case 5:
		  	    {
		  	    _last = (CommonTree)input.LT(1);
		  	    PushFollow(Follow._enterVarDefinition_in_topdown102);
		  	    enterVarDefinition46 = enterVarDefinition();
		  	    PopFollow();

		  	    if (state.failed) return retval;
		  	    if (state.backtracking == 1 && _first_0 == null)
		  	    	_first_0 = enterVarDefinition46.Tree;

		  	    if (state.backtracking == 1)
		  	    {
		  	    retval.Tree = _first_0;
		  	    if (adaptor.GetParent(retval.Tree) != null && adaptor.IsNil(adaptor.GetParent(retval.Tree)))
		  	    	retval.Tree = (CommonTree)adaptor.GetParent(retval.Tree);
		  	    }
		  	    }
		  	    break;

		  	}

		}
        catch (RecognitionException e)
        {
			ReportError(e);
			Recover(input,e);
        }
		return retval;

}
// $ANTLR end "topdown"

protected override IAstRuleReturnScope Bottomup() { return bottomup(); }

// $ANTLR start "bottomup"
[GrammarRule("bottomup")]
private AstTreeRuleReturnScope<CommonTree, CommonTree> bottomup()
{
	AstTreeRuleReturnScope<CommonTree, CommonTree> retval = new AstTreeRuleReturnScope<CommonTree, CommonTree>();
	retval.Start = (CommonTree)input.LT(1);

	CommonTree _first_0 = null;
	CommonTree _last = null;

	AstTreeRuleReturnScope<CommonTree, CommonTree> leaveFunction47 = default(AstTreeRuleReturnScope<CommonTree, CommonTree>);

	AstTreeRuleReturnScope<CommonTree, CommonTree> leaveState48 = default(AstTreeRuleReturnScope<CommonTree, CommonTree>);

	AstTreeRuleReturnScope<CommonTree, CommonTree> leaveProperty49 = default(AstTreeRuleReturnScope<CommonTree, CommonTree>);

	AstTreeRuleReturnScope<CommonTree, CommonTree> leaveBlock50 = default(AstTreeRuleReturnScope<CommonTree, CommonTree>);

	AstTreeRuleReturnScope<CommonTree, CommonTree> leaveVarDefinition51 = default(AstTreeRuleReturnScope<CommonTree, CommonTree>);

	AstTreeRuleReturnScope<CommonTree, CommonTree> flagVarAsUsed52 = default(AstTreeRuleReturnScope<CommonTree, CommonTree>);

		try
		{
		  	int alt2 = 6;
		  	switch (input.LA(1))
		  	{
		  	case FUNCTION:
		  	case EVENT:
		  	case REMOTEEVENT:
		  		{
		  		alt2 = 1;
		  		}
		  		break;
		  	case STATE:
		  		{
		  		alt2 = 2;
		  		}
		  		break;
		  	case PROPERTY:
		  		{
		  		alt2 = 3;
		  		}
		  		break;
		  	case BLOCK:
		  		{
		  		alt2 = 4;
		  		}
		  		break;
		  	case VAR:
		  		{
		  		alt2 = 5;
		  		}
		  		break;
		  	case ID:
		  		{
		  		alt2 = 6;
		  		}
		  		break;
		  		default:
		  		    if (state.backtracking > 0) {state.failed = true; return retval;}
		  		    NoViableAltException nvae_d2s0 =
		  		        new NoViableAltException("", 2, 0, input, 1);

		  		    throw nvae_d2s0;
		  	}

		  	switch (alt2)
		  	{
		  	case 1:
		  	    {
		  	    _last = (CommonTree)input.LT(1);
		  	    PushFollow(Follow._leaveFunction_in_bottomup112);
		  	    leaveFunction47 = leaveFunction();
		  	    PopFollow();

		  	    if (state.failed) return retval;
		  	    if (state.backtracking == 1 && _first_0 == null)
		  	    	_first_0 = leaveFunction47.Tree;

		  	    if (state.backtracking == 1)
		  	    {
		  	    retval.Tree = _first_0;
		  	    if (adaptor.GetParent(retval.Tree) != null && adaptor.IsNil(adaptor.GetParent(retval.Tree)))
		  	    	retval.Tree = (CommonTree)adaptor.GetParent(retval.Tree);
		  	    }
		  	    }
		  	    break;
		  	case 2:
		  	    {
		  	    _last = (CommonTree)input.LT(1);
		  	    PushFollow(Follow._leaveState_in_bottomup117);
		  	    leaveState48 = leaveState();
		  	    PopFollow();

		  	    if (state.failed) return retval;
		  	    if (state.backtracking == 1 && _first_0 == null)
		  	    	_first_0 = leaveState48.Tree;

		  	    if (state.backtracking == 1)
		  	    {
		  	    retval.Tree = _first_0;
		  	    if (adaptor.GetParent(retval.Tree) != null && adaptor.IsNil(adaptor.GetParent(retval.Tree)))
		  	    	retval.Tree = (CommonTree)adaptor.GetParent(retval.Tree);
		  	    }
		  	    }
		  	    break;
		  	case 3:
		  	    {
		  	    _last = (CommonTree)input.LT(1);
		  	    PushFollow(Follow._leaveProperty_in_bottomup122);
		  	    leaveProperty49 = leaveProperty();
		  	    PopFollow();

		  	    if (state.failed) return retval;
		  	    if (state.backtracking == 1 && _first_0 == null)
		  	    	_first_0 = leaveProperty49.Tree;

		  	    if (state.backtracking == 1)
		  	    {
		  	    retval.Tree = _first_0;
		  	    if (adaptor.GetParent(retval.Tree) != null && adaptor.IsNil(adaptor.GetParent(retval.Tree)))
		  	    	retval.Tree = (CommonTree)adaptor.GetParent(retval.Tree);
		  	    }
		  	    }
		  	    break;
		  	case 4:
		  	    {
		  	    _last = (CommonTree)input.LT(1);
		  	    PushFollow(Follow._leaveBlock_in_bottomup127);
		  	    leaveBlock50 = leaveBlock();
		  	    PopFollow();

		  	    if (state.failed) return retval;
		  	    if (state.backtracking == 1 && _first_0 == null)
		  	    	_first_0 = leaveBlock50.Tree;

		  	    if (state.backtracking == 1)
		  	    {
		  	    retval.Tree = _first_0;
		  	    if (adaptor.GetParent(retval.Tree) != null && adaptor.IsNil(adaptor.GetParent(retval.Tree)))
		  	    	retval.Tree = (CommonTree)adaptor.GetParent(retval.Tree);
		  	    }
		  	    }
		  	    break;
		  	case 5:
		  	    {
		  	    _last = (CommonTree)input.LT(1);
		  	    PushFollow(Follow._leaveVarDefinition_in_bottomup132);
		  	    leaveVarDefinition51 = leaveVarDefinition();
		  	    PopFollow();

		  	    if (state.failed) return retval;
		  	    if (state.backtracking == 1 && _first_0 == null)
		  	    	_first_0 = leaveVarDefinition51.Tree;

		  	    if (state.backtracking == 1)
		  	    {
		  	    retval.Tree = _first_0;
		  	    if (adaptor.GetParent(retval.Tree) != null && adaptor.IsNil(adaptor.GetParent(retval.Tree)))
		  	    	retval.Tree = (CommonTree)adaptor.GetParent(retval.Tree);
		  	    }
		  	    }
		  	    break;
		  	case 6:
		  	    {
		  	    _last = (CommonTree)input.LT(1);
		  	    PushFollow(Follow._flagVarAsUsed_in_bottomup137);
		  	    flagVarAsUsed52 = flagVarAsUsed();
		  	    PopFollow();

		  	    if (state.failed) return retval;
		  	    if (state.backtracking == 1 && _first_0 == null)
		  	    	_first_0 = flagVarAsUsed52.Tree;

		  	    if (state.backtracking == 1)
		  	    {
		  	    retval.Tree = _first_0;
		  	    if (adaptor.GetParent(retval.Tree) != null && adaptor.IsNil(adaptor.GetParent(retval.Tree)))
		  	    	retval.Tree = (CommonTree)adaptor.GetParent(retval.Tree);
		  	    }
		  	    }
		  	    break;

		  	}

		}
        catch (RecognitionException e)
        {
			ReportError(e);
			Recover(input,e);
        }
		return retval;

}
// $ANTLR end "bottomup"

// $ANTLR start "enterFunction"
[GrammarRule("enterFunction")]
private AstTreeRuleReturnScope<CommonTree, CommonTree> enterFunction()
{
	AstTreeRuleReturnScope<CommonTree, CommonTree> retval = new AstTreeRuleReturnScope<CommonTree, CommonTree>();
	retval.Start = (CommonTree)input.LT(1);

	CommonTree _first_0 = null;
	CommonTree _last = null;

	CommonTree id = default(CommonTree);
	CommonTree set53 = default(CommonTree);
	CommonTree HEADER54 = default(CommonTree);
	AstTreeRuleReturnScope<CommonTree, CommonTree> type56 = default(AstTreeRuleReturnScope<CommonTree, CommonTree>);

	CommonTree set58 = default(CommonTree);
	CommonTree set59 = default(CommonTree);

	try
	{
	    _last = (CommonTree)input.LT(1);
	    {
	    CommonTree _save_last_1 = _last;
	    CommonTree _first_1 = null;
	    _last = (CommonTree)input.LT(1);
	    set53 = (CommonTree)input.LT(1);
	    if (input.LA(1) == EVENT || input.LA(1) == FUNCTION || input.LA(1) == REMOTEEVENT)
	    {
	        input.Consume();
	        state.errorRecovery = false;state.failed = false;
	    }
	    else
	    {
	        if (state.backtracking > 0) {state.failed = true; return retval;}
	        MismatchedSetException mse = new MismatchedSetException(null, input);
	        throw mse;
	    }

	    if (state.backtracking == 1 && _first_0 == null)
	    	_first_0 = set53;

	    Match(input, TokenTypes.Down, null); if (state.failed) return retval;

	    {
	    CommonTree _save_last_2 = _last;
	    CommonTree _first_2 = null;
	    _last = (CommonTree)input.LT(1);
	    HEADER54 = (CommonTree)Match(input,HEADER,Follow._HEADER_in_enterFunction158); if (state.failed) return retval;

	    if (state.backtracking == 1 && _first_1 == null)
	    	_first_1 = HEADER54;

	    Match(input, TokenTypes.Down, null); if (state.failed) return retval;

	    _last = (CommonTree)input.LT(1);
	    PushFollow(Follow._type_in_enterFunction160);
	    type56 = type();
	    PopFollow();

	    if (state.failed) return retval;
	    if (state.backtracking == 1 && _first_2 == null)
	    	_first_2 = type56.Tree;

	    _last = (CommonTree)input.LT(1);
	    id = (CommonTree)Match(input,ID,Follow._ID_in_enterFunction164); if (state.failed) return retval;
	    if (state.backtracking == 1 && _first_2 == null)
	    	_first_2 = id;

	    while (true)
	    {
	        int alt3 = 2;
	        int LA3_0 = input.LA(1);

	        if ((LA3_0 >= ALPHA && LA3_0 <= WS_CHAR))
	        {
	            alt3 = 1;
	        }

	        if (alt3 != 1)
	            break;

	        _last = (CommonTree)input.LT(1);
	        set58 = (CommonTree)input.LT(1);
	        MatchAny(input); if (state.failed) return retval;
	        if (state.backtracking == 1 && _first_2 == null)
	        	_first_2 = set58;

	        if (state.backtracking == 1)
	        {
	        retval.Tree = _first_0;
	        if (adaptor.GetParent(retval.Tree) != null && adaptor.IsNil(adaptor.GetParent(retval.Tree)))
	        	retval.Tree = (CommonTree)adaptor.GetParent(retval.Tree);
	        }
	    }

	    Match(input, TokenTypes.Up, null); if (state.failed) return retval;
	    _last = _save_last_2;
	    }

	    int alt4 = 2;
	    int LA4_0 = input.LA(1);

	    if ((LA4_0 >= ALPHA && LA4_0 <= WS_CHAR))
	    {
	        alt4 = 1;
	    }

	    if (alt4 == 1)
	    {
	        _last = (CommonTree)input.LT(1);
	        set59 = (CommonTree)input.LT(1);
	        MatchAny(input); if (state.failed) return retval;
	        if (state.backtracking == 1 && _first_1 == null)
	        	_first_1 = set59;

	        if (state.backtracking == 1)
	        {
	        retval.Tree = _first_0;
	        if (adaptor.GetParent(retval.Tree) != null && adaptor.IsNil(adaptor.GetParent(retval.Tree)))
	        	retval.Tree = (CommonTree)adaptor.GetParent(retval.Tree);
	        }
	    }

	    Match(input, TokenTypes.Up, null); if (state.failed) return retval;
	    _last = _save_last_1;
	    }

	    if (state.backtracking == 1)
	    {
	    	pScopeManager.EnterFunction(new ScriptFunctionName(id.Text));
	    	if(ePassType == CleanupPass.SCAN && pScopeManager.CurrentScope != null)
	    	  pScopeManager.CurrentScope.ClearUsedVars();
	    }
	    if (state.backtracking == 1)
	    {
	    retval.Tree = _first_0;
	    if (adaptor.GetParent(retval.Tree) != null && adaptor.IsNil(adaptor.GetParent(retval.Tree)))
	    	retval.Tree = (CommonTree)adaptor.GetParent(retval.Tree);
	    }
	}
    catch (RecognitionException e)
    {
		ReportError(e);
		Recover(input,e);
    }
	return retval;

}
// $ANTLR end "enterFunction"

// $ANTLR start "leaveFunction"
[GrammarRule("leaveFunction")]
private AstTreeRuleReturnScope<CommonTree, CommonTree> leaveFunction()
{
	AstTreeRuleReturnScope<CommonTree, CommonTree> retval = new AstTreeRuleReturnScope<CommonTree, CommonTree>();
	retval.Start = (CommonTree)input.LT(1);

	CommonTree _first_0 = null;
	CommonTree _last = null;

	CommonTree FUNCTION60 = default(CommonTree);
	CommonTree EVENT61 = default(CommonTree);
	CommonTree REMOTEEVENT62 = default(CommonTree);

	try
	{
	    int alt5 = 3;
	    switch (input.LA(1))
	    {
	    case FUNCTION:
	    	{
	    	alt5 = 1;
	    	}
	    	break;
	    case EVENT:
	    	{
	    	alt5 = 2;
	    	}
	    	break;
	    case REMOTEEVENT:
	    	{
	    	alt5 = 3;
	    	}
	    	break;
	    	default:
	    	    if (state.backtracking > 0) {state.failed = true; return retval;}
	    	    NoViableAltException nvae_d5s0 =
	    	        new NoViableAltException("", 5, 0, input, 1);

	    	    throw nvae_d5s0;
	    }

	    switch (alt5)
	    {
	    case 1:
	        {
	        _last = (CommonTree)input.LT(1);
	        FUNCTION60=(CommonTree)Match(input,FUNCTION,Follow._FUNCTION_in_leaveFunction187); if (state.failed) return retval;
	        if (state.backtracking == 1 && _first_0 == null)
	        	_first_0 = FUNCTION60;

	        if (state.backtracking == 1)
	        {
	        	pScopeManager.LeaveFunction();
	        }
	        if (state.backtracking == 1)
	        {
	        retval.Tree = _first_0;
	        if (adaptor.GetParent(retval.Tree) != null && adaptor.IsNil(adaptor.GetParent(retval.Tree)))
	        	retval.Tree = (CommonTree)adaptor.GetParent(retval.Tree);
	        }
	        }
	        break;
	    case 2:
	        {
	        _last = (CommonTree)input.LT(1);
	        EVENT61=(CommonTree)Match(input,EVENT,Follow._EVENT_in_leaveFunction194); if (state.failed) return retval;
	        if (state.backtracking == 1 && _first_0 == null)
	        	_first_0 = EVENT61;

	        if (state.backtracking == 1)
	        {
	        	pScopeManager.LeaveFunction();
	        }
	        if (state.backtracking == 1)
	        {
	        retval.Tree = _first_0;
	        if (adaptor.GetParent(retval.Tree) != null && adaptor.IsNil(adaptor.GetParent(retval.Tree)))
	        	retval.Tree = (CommonTree)adaptor.GetParent(retval.Tree);
	        }
	        }
	        break;
	    case 3:
	        {
	        _last = (CommonTree)input.LT(1);
	        REMOTEEVENT62=(CommonTree)Match(input,REMOTEEVENT,Follow._REMOTEEVENT_in_leaveFunction202); if (state.failed) return retval;
	        if (state.backtracking == 1 && _first_0 == null)
	        	_first_0 = REMOTEEVENT62;

	        if (state.backtracking == 1)
	        {
	        	pScopeManager.LeaveFunction();
	        }
	        if (state.backtracking == 1)
	        {
	        retval.Tree = _first_0;
	        if (adaptor.GetParent(retval.Tree) != null && adaptor.IsNil(adaptor.GetParent(retval.Tree)))
	        	retval.Tree = (CommonTree)adaptor.GetParent(retval.Tree);
	        }
	        }
	        break;

	    }
	}
    catch (RecognitionException e)
    {
		ReportError(e);
		Recover(input,e);
    }
	return retval;

}
// $ANTLR end "leaveFunction"

// $ANTLR start "enterState"
[GrammarRule("enterState")]
private AstTreeRuleReturnScope<CommonTree, CommonTree> enterState()
{
	AstTreeRuleReturnScope<CommonTree, CommonTree> retval = new AstTreeRuleReturnScope<CommonTree, CommonTree>();
	retval.Start = (CommonTree)input.LT(1);

	CommonTree _first_0 = null;
	CommonTree _last = null;

	CommonTree id = default(CommonTree);
	CommonTree STATE64 = default(CommonTree);
	CommonTree set66 = default(CommonTree);

	try
	{
	    _last = (CommonTree)input.LT(1);
	    {
	    CommonTree _save_last_1 = _last;
	    CommonTree _first_1 = null;
	    _last = (CommonTree)input.LT(1);
	    STATE64=(CommonTree)Match(input,STATE,Follow._STATE_in_enterState217); if (state.failed) return retval;
	    if (state.backtracking == 1 && _first_0 == null)
	    	_first_0 = STATE64;

	    Match(input, TokenTypes.Down, null); if (state.failed) return retval;

	    _last = (CommonTree)input.LT(1);
	    id = (CommonTree)Match(input,ID,Follow._ID_in_enterState221); if (state.failed) return retval;
	    if (state.backtracking == 1 && _first_1 == null)
	    	_first_1 = id;

	    while (true)
	    {
	        int alt6 = 2;
	        int LA6_0 = input.LA(1);

	        if ((LA6_0 >= ALPHA && LA6_0 <= WS_CHAR))
	        {
	            alt6 = 1;
	        }

	        if (alt6 != 1)
	            break;

	        _last = (CommonTree)input.LT(1);
	        set66 = (CommonTree)input.LT(1);
	        MatchAny(input); if (state.failed) return retval;
	        if (state.backtracking == 1 && _first_1 == null)
	        	_first_1 = set66;

	        if (state.backtracking == 1)
	        {
	        retval.Tree = _first_0;
	        if (adaptor.GetParent(retval.Tree) != null && adaptor.IsNil(adaptor.GetParent(retval.Tree)))
	        	retval.Tree = (CommonTree)adaptor.GetParent(retval.Tree);
	        }
	    }

	    Match(input, TokenTypes.Up, null); if (state.failed) return retval;
	    _last = _save_last_1;
	    }

	    if (state.backtracking == 1)
	    {
	    	pScopeManager.EnterState(new ScriptObjectStateName(id.Text));
	    }
	    if (state.backtracking == 1)
	    {
	    retval.Tree = _first_0;
	    if (adaptor.GetParent(retval.Tree) != null && adaptor.IsNil(adaptor.GetParent(retval.Tree)))
	    	retval.Tree = (CommonTree)adaptor.GetParent(retval.Tree);
	    }
	}
    catch (RecognitionException e)
    {
		ReportError(e);
		Recover(input,e);
    }
	return retval;

}
// $ANTLR end "enterState"

// $ANTLR start "leaveState"
[GrammarRule("leaveState")]
private AstTreeRuleReturnScope<CommonTree, CommonTree> leaveState()
{
	AstTreeRuleReturnScope<CommonTree, CommonTree> retval = new AstTreeRuleReturnScope<CommonTree, CommonTree>();
	retval.Start = (CommonTree)input.LT(1);

	CommonTree _first_0 = null;
	CommonTree _last = null;

	CommonTree STATE67 = default(CommonTree);

	try
	{
	    _last = (CommonTree)input.LT(1);
	    STATE67=(CommonTree)Match(input,STATE,Follow._STATE_in_leaveState238); if (state.failed) return retval;
	    if (state.backtracking == 1 && _first_0 == null)
	    	_first_0 = STATE67;

	    if (state.backtracking == 1)
	    {
	    	pScopeManager.LeaveState();
	    }
	    if (state.backtracking == 1)
	    {
	    retval.Tree = _first_0;
	    if (adaptor.GetParent(retval.Tree) != null && adaptor.IsNil(adaptor.GetParent(retval.Tree)))
	    	retval.Tree = (CommonTree)adaptor.GetParent(retval.Tree);
	    }
	}
    catch (RecognitionException e)
    {
		ReportError(e);
		Recover(input,e);
    }
	return retval;

}
// $ANTLR end "leaveState"

// $ANTLR start "enterProperty"
[GrammarRule("enterProperty")]
private AstTreeRuleReturnScope<CommonTree, CommonTree> enterProperty()
{
	AstTreeRuleReturnScope<CommonTree, CommonTree> retval = new AstTreeRuleReturnScope<CommonTree, CommonTree>();
	retval.Start = (CommonTree)input.LT(1);

	CommonTree _first_0 = null;
	CommonTree _last = null;

	CommonTree PROPERTY69 = default(CommonTree);
	CommonTree HEADER70 = default(CommonTree);
	AstTreeRuleReturnScope<CommonTree, CommonTree> type71 = default(AstTreeRuleReturnScope<CommonTree, CommonTree>);

	CommonTree ID72 = default(CommonTree);
	CommonTree set73 = default(CommonTree);
	CommonTree set74 = default(CommonTree);

	try
	{
	    _last = (CommonTree)input.LT(1);
	    {
	    CommonTree _save_last_1 = _last;
	    CommonTree _first_1 = null;
	    _last = (CommonTree)input.LT(1);
	    PROPERTY69=(CommonTree)Match(input,PROPERTY,Follow._PROPERTY_in_enterProperty252); if (state.failed) return retval;
	    if (state.backtracking == 1 && _first_0 == null)
	    	_first_0 = PROPERTY69;

	    Match(input, TokenTypes.Down, null); if (state.failed) return retval;

	    {
	    CommonTree _save_last_2 = _last;
	    CommonTree _first_2 = null;
	    _last = (CommonTree)input.LT(1);
	    HEADER70=(CommonTree)Match(input,HEADER,Follow._HEADER_in_enterProperty255); if (state.failed) return retval;

	    if (state.backtracking == 1 && _first_1 == null)
	    	_first_1 = HEADER70;

	    Match(input, TokenTypes.Down, null); if (state.failed) return retval;

	    _last = (CommonTree)input.LT(1);
	    PushFollow(Follow._type_in_enterProperty257);
	    type71 = type();
	    PopFollow();

	    if (state.failed) return retval;
	    if (state.backtracking == 1 && _first_2 == null)
	    	_first_2 = type71.Tree;

	    _last = (CommonTree)input.LT(1);
	    ID72=(CommonTree)Match(input,ID,Follow._ID_in_enterProperty261); if (state.failed) return retval;
	    if (state.backtracking == 1 && _first_2 == null)
	    	_first_2 = ID72;

	    while (true)
	    {
	        int alt7 = 2;
	        int LA7_0 = input.LA(1);

	        if ((LA7_0 >= ALPHA && LA7_0 <= WS_CHAR))
	        {
	            alt7 = 1;
	        }

	        if (alt7 != 1)
	            break;

	        _last = (CommonTree)input.LT(1);
	        set73 = (CommonTree)input.LT(1);
	        MatchAny(input); if (state.failed) return retval;
	        if (state.backtracking == 1 && _first_2 == null)
	        	_first_2 = set73;

	        if (state.backtracking == 1)
	        {
	        retval.Tree = _first_0;
	        if (adaptor.GetParent(retval.Tree) != null && adaptor.IsNil(adaptor.GetParent(retval.Tree)))
	        	retval.Tree = (CommonTree)adaptor.GetParent(retval.Tree);
	        }
	    }

	    Match(input, TokenTypes.Up, null); if (state.failed) return retval;
	    _last = _save_last_2;
	    }

	    while (true)
	    {
	        int alt8 = 2;
	        int LA8_0 = input.LA(1);

	        if ((LA8_0 >= ALPHA && LA8_0 <= WS_CHAR))
	        {
	            alt8 = 1;
	        }

	        if (alt8 != 1)
	            break;

	        _last = (CommonTree)input.LT(1);
	        set74 = (CommonTree)input.LT(1);
	        MatchAny(input); if (state.failed) return retval;
	        if (state.backtracking == 1 && _first_1 == null)
	        	_first_1 = set74;

	        if (state.backtracking == 1)
	        {
	        retval.Tree = _first_0;
	        if (adaptor.GetParent(retval.Tree) != null && adaptor.IsNil(adaptor.GetParent(retval.Tree)))
	        	retval.Tree = (CommonTree)adaptor.GetParent(retval.Tree);
	        }
	    }

	    Match(input, TokenTypes.Up, null); if (state.failed) return retval;
	    _last = _save_last_1;
	    }

	    if (state.backtracking == 1)
	    {
	    	pScopeManager.EnterProperty(ID72.Text);
	    }
	    if (state.backtracking == 1)
	    {
	    retval.Tree = _first_0;
	    if (adaptor.GetParent(retval.Tree) != null && adaptor.IsNil(adaptor.GetParent(retval.Tree)))
	    	retval.Tree = (CommonTree)adaptor.GetParent(retval.Tree);
	    }
	}
    catch (RecognitionException e)
    {
		ReportError(e);
		Recover(input,e);
    }
	return retval;

}
// $ANTLR end "enterProperty"

// $ANTLR start "leaveProperty"
[GrammarRule("leaveProperty")]
private AstTreeRuleReturnScope<CommonTree, CommonTree> leaveProperty()
{
	AstTreeRuleReturnScope<CommonTree, CommonTree> retval = new AstTreeRuleReturnScope<CommonTree, CommonTree>();
	retval.Start = (CommonTree)input.LT(1);

	CommonTree _first_0 = null;
	CommonTree _last = null;

	CommonTree PROPERTY74 = default(CommonTree);

	try
	{
	    _last = (CommonTree)input.LT(1);
	    PROPERTY74=(CommonTree)Match(input,PROPERTY,Follow._PROPERTY_in_leaveProperty283); if (state.failed) return retval;
	    if (state.backtracking == 1 && _first_0 == null)
	    	_first_0 = PROPERTY74;

	    if (state.backtracking == 1)
	    {
	    	pScopeManager.LeaveProperty();
	    }
	    if (state.backtracking == 1)
	    {
	    retval.Tree = _first_0;
	    if (adaptor.GetParent(retval.Tree) != null && adaptor.IsNil(adaptor.GetParent(retval.Tree)))
	    	retval.Tree = (CommonTree)adaptor.GetParent(retval.Tree);
	    }
	}
    catch (RecognitionException e)
    {
		ReportError(e);
		Recover(input,e);
    }
	return retval;

}
// $ANTLR end "leaveProperty"

// $ANTLR start "enterBlock"
[GrammarRule("enterBlock")]
private AstTreeRuleReturnScope<CommonTree, CommonTree> enterBlock()
{
	AstTreeRuleReturnScope<CommonTree, CommonTree> retval = new AstTreeRuleReturnScope<CommonTree, CommonTree>();
	retval.Start = (CommonTree)input.LT(1);

	CommonTree _first_0 = null;
	CommonTree _last = null;

	CommonTree BLOCK75 = default(CommonTree);

	try
	{
	    _last = (CommonTree)input.LT(1);
	    BLOCK75=(CommonTree)Match(input,BLOCK,Follow._BLOCK_in_enterBlock296); if (state.failed) return retval;
	    if (state.backtracking == 1 && _first_0 == null)
	    	_first_0 = BLOCK75;

	    if (state.backtracking == 1)
	    {
	    	pScopeManager.EnterBlock();
	    }
	    if (state.backtracking == 1)
	    {
	    retval.Tree = _first_0;
	    if (adaptor.GetParent(retval.Tree) != null && adaptor.IsNil(adaptor.GetParent(retval.Tree)))
	    	retval.Tree = (CommonTree)adaptor.GetParent(retval.Tree);
	    }
	}
    catch (RecognitionException e)
    {
		ReportError(e);
		Recover(input,e);
    }
	return retval;

}
// $ANTLR end "enterBlock"

// $ANTLR start "leaveBlock"
[GrammarRule("leaveBlock")]
private AstTreeRuleReturnScope<CommonTree, CommonTree> leaveBlock()
{
	AstTreeRuleReturnScope<CommonTree, CommonTree> retval = new AstTreeRuleReturnScope<CommonTree, CommonTree>();
	retval.Start = (CommonTree)input.LT(1);

	CommonTree _first_0 = null;
	CommonTree _last = null;

	CommonTree BLOCK76 = default(CommonTree);

	try
	{
	    _last = (CommonTree)input.LT(1);
	    BLOCK76=(CommonTree)Match(input,BLOCK,Follow._BLOCK_in_leaveBlock309); if (state.failed) return retval;
	    if (state.backtracking == 1 && _first_0 == null)
	    	_first_0 = BLOCK76;

	    if (state.backtracking == 1)
	    {
	    	pScopeManager.LeaveBlock();
	    }
	    if (state.backtracking == 1)
	    {
	    retval.Tree = _first_0;
	    if (adaptor.GetParent(retval.Tree) != null && adaptor.IsNil(adaptor.GetParent(retval.Tree)))
	    	retval.Tree = (CommonTree)adaptor.GetParent(retval.Tree);
	    }
	}
    catch (RecognitionException e)
    {
		ReportError(e);
		Recover(input,e);
    }
	return retval;

}
// $ANTLR end "leaveBlock"

// $ANTLR start "enterVarDefinition"
[GrammarRule("enterVarDefinition")]
private AstTreeRuleReturnScope<CommonTree, CommonTree> enterVarDefinition()
{
	AstTreeRuleReturnScope<CommonTree, CommonTree> retval = new AstTreeRuleReturnScope<CommonTree, CommonTree>();
	retval.Start = (CommonTree)input.LT(1);

	CommonTree _first_0 = null;
	CommonTree _last = null;

	CommonTree VAR53 = default(CommonTree);
	CommonTree set55 = default(CommonTree);
	AstTreeRuleReturnScope<CommonTree, CommonTree> type54 = default(AstTreeRuleReturnScope<CommonTree, CommonTree>);

	try
	{
	    _last = (CommonTree)input.LT(1);
	    {
	    CommonTree _save_last_1 = _last;
	    CommonTree _first_1 = null;
	    _last = (CommonTree)input.LT(1);
	    VAR53=(CommonTree)Match(input,VAR,Follow._VAR_in_enterVarDefinition324); if (state.failed) return retval;
	    if (state.backtracking == 1 && _first_0 == null)
	    	_first_0 = VAR53;

	    Match(input, TokenTypes.Down, null); if (state.failed) return retval;

	    _last = (CommonTree)input.LT(1);
	    PushFollow(Follow._type_in_enterVarDefinition328);
	    type54 = type();
	    PopFollow();

	    if (state.failed) return retval;
	    if (state.backtracking == 1 && _first_1 == null)
	    	_first_1 = type54.Tree;

	    _last = (CommonTree)input.LT(1);
	    set55 = (CommonTree)input.LT(1);
	    MatchAny(input); if (state.failed) return retval;
	    if (state.backtracking == 1 && _first_1 == null)
	    	_first_1 = set55;

	    if (!((		ePassType == CleanupPass.SCAN
	    ))) {
	    	if (state.backtracking > 0) {state.failed = true; return retval;}
	    	throw new FailedPredicateException(input, "enterVarDefinition", "ePassType == CleanupPass.SCAN");
	    }

	    Match(input, TokenTypes.Up, null); if (state.failed) return retval;
	    _last = _save_last_1;
	    }

	    if (state.backtracking == 1)
	    {
	    bInVarDefinition = true;
	    }
	    if (state.backtracking == 1)
	    {
	    retval.Tree = _first_0;
	    if (adaptor.GetParent(retval.Tree) != null && adaptor.IsNil(adaptor.GetParent(retval.Tree)))
	    	retval.Tree = (CommonTree)adaptor.GetParent(retval.Tree);
	    }
	}
    catch (RecognitionException e)
    {
		ReportError(e);
		Recover(input,e);
    }
	return retval;

}
// $ANTLR end "enterVarDefinition"

protected sealed class leaveVarDefinition_scope {
	public leaveVarDefinition_scope(PapyrusVarCleaner grammar) {
	}

	  public bool bCleanup;
}

protected readonly ListStack<leaveVarDefinition_scope> leaveVarDefinition_stack = new ListStack<leaveVarDefinition_scope>();

// $ANTLR start "leaveVarDefinition"
[GrammarRule("leaveVarDefinition")]
private AstTreeRuleReturnScope<CommonTree, CommonTree> leaveVarDefinition()
{
	leaveVarDefinition_stack.Push(new leaveVarDefinition_scope(this));
	AstTreeRuleReturnScope<CommonTree, CommonTree> retval = new AstTreeRuleReturnScope<CommonTree, CommonTree>();
	retval.Start = (CommonTree)input.LT(1);

	CommonTree root_0 = null;

	CommonTree _first_0 = null;
	CommonTree _last = null;

	CommonTree VAR77 = default(CommonTree);
	AstTreeRuleReturnScope<CommonTree, CommonTree> type78 = default(AstTreeRuleReturnScope<CommonTree, CommonTree>);

	CommonTree q = default(CommonTree);

	var stream_VAR = new RewriteRuleNodeStream(adaptor,"token VAR");
	var stream_ID = new RewriteRuleNodeStream(adaptor,"token ID");
	var stream_type = new RewriteRuleSubtreeStream(adaptor, "rule type");
	try
	{
	    _last = (CommonTree)input.LT(1);
	    {
	    CommonTree _save_last_1 = _last;
	    _last = (CommonTree)input.LT(1);
	    VAR77=(CommonTree)Match(input,VAR,Follow._VAR_in_leaveVarDefinition353); if (state.failed) return retval;
	    if ( state.backtracking == 1 )
	    stream_VAR.Add(VAR77);

	    if (state.backtracking == 1 && _first_0 == null)
	    	_first_0 = VAR77;

	    Match(input, TokenTypes.Down, null); if (state.failed) return retval;

	    _last = (CommonTree)input.LT(1);
	    PushFollow(Follow._type_in_leaveVarDefinition357);
	    type78 = type();
	    PopFollow();

	    if (state.failed) return retval;
	    if (state.backtracking == 1)
	    stream_type.Add(type78.Tree);

	    _last = (CommonTree)input.LT(1);
	    q = (CommonTree)Match(input,ID,Follow._ID_in_leaveVarDefinition361); if (state.failed) return retval;
	    if (state.backtracking == 1)
	    stream_ID.Add(q);

	    Match(input, TokenTypes.Up, null); if (state.failed) return retval;
	    _last = _save_last_1;
	    }

	    if (state.backtracking == 1)
	    {
	    	bInVarDefinition = false;
	        leaveVarDefinition_stack.Peek().bCleanup = !IsVarUsed(q.Text);
	    }

	    // AST REWRITE
	    if ( state.backtracking == 1 ) {
	    retval.Tree = root_0;
	    RewriteRuleSubtreeStream stream_retval = new RewriteRuleSubtreeStream(adaptor, "rule retval", (object)((retval!=null)?(retval.Tree):null));

	    root_0 = (CommonTree)adaptor.Nil();
	    if (leaveVarDefinition_stack.Peek().bCleanup)
	    {
	    	adaptor.AddChild(root_0, (CommonTree)adaptor.Create(ID, q.Token, "unused var"));
	    }
	    else
	    {
	        root_0 = null;
	    }

	    retval.Tree = (CommonTree)adaptor.RulePostProcessing(root_0);

	    if (retval.Tree != null)
	    	input.ReplaceChildren( adaptor.GetParent(retval.Start), adaptor.GetChildIndex( retval.Start ), adaptor.GetChildIndex( _last ), retval.Tree );
	    }

	}
    catch (RecognitionException e)
    {
		ReportError(e);
		Recover(input,e);
    }
	finally
	{
	    leaveVarDefinition_stack.Pop();
	}
	return retval;

}
// $ANTLR end "leaveVarDefinition"

// $ANTLR start "flagVarAsUsed"
[GrammarRule("flagVarAsUsed")]
private AstTreeRuleReturnScope<CommonTree, CommonTree> flagVarAsUsed()
{
	AstTreeRuleReturnScope<CommonTree, CommonTree> retval = new AstTreeRuleReturnScope<CommonTree, CommonTree>();
	retval.Start = (CommonTree)input.LT(1);

	CommonTree _first_0 = null;
	CommonTree _last = null;

	CommonTree id = default(CommonTree);

	try
	{
	    _last = (CommonTree)input.LT(1);
	    id = (CommonTree)Match(input,ID,Follow._ID_in_flagVarAsUsed391); if (state.failed) return retval;
	    if (state.backtracking == 1 && _first_0 == null)
	    	_first_0 = id;

	    if (!((		ePassType == CleanupPass.SCAN
	    ))) {
	    	if (state.backtracking > 0) {state.failed = true; return retval;}
	    	throw new FailedPredicateException(input, "flagVarAsUsed", "ePassType == CleanupPass.SCAN");
	    }

	    if (state.backtracking == 1)
	    {
	    	HandleIDUse(id.Text);
	    }
	    if (state.backtracking == 1)
	    {
	    retval.Tree = _first_0;
	    if (adaptor.GetParent(retval.Tree) != null && adaptor.IsNil(adaptor.GetParent(retval.Tree)))
	    	retval.Tree = (CommonTree)adaptor.GetParent(retval.Tree);
	    }
	}
    catch (RecognitionException e)
    {
		ReportError(e);
		Recover(input,e);
    }
	return retval;

}
// $ANTLR end "flagVarAsUsed"

// $ANTLR start "type"
[GrammarRule("type")]
private AstTreeRuleReturnScope<CommonTree, CommonTree> type()
{
	AstTreeRuleReturnScope<CommonTree, CommonTree> retval = new AstTreeRuleReturnScope<CommonTree, CommonTree>();
	retval.Start = (CommonTree)input.LT(1);

	CommonTree _first_0 = null;
	CommonTree _last = null;

	CommonTree set79 = default(CommonTree);
	CommonTree LBRACKET80 = default(CommonTree);
	CommonTree RBRACKET81 = default(CommonTree);

	try
	{
	    _last = (CommonTree)input.LT(1);
	    set79 = (CommonTree)input.LT(1);
	    MatchAny(input); if (state.failed) return retval;
	    if (state.backtracking == 1 && _first_0 == null)
	    	_first_0 = set79;

	    int alt9 = 2;
	    if (input.LA(1) == LBRACKET && input.LA(2) == RBRACKET)
	    {
	        alt9 = 1;
	    }

	    if (alt9 == 1)
	    {
	        _last = (CommonTree)input.LT(1);
	        LBRACKET80=(CommonTree)Match(input,LBRACKET,Follow._LBRACKET_in_type409); if (state.failed) return retval;
	        if (state.backtracking == 1 && _first_0 == null)
	        	_first_0 = LBRACKET80;

	        _last = (CommonTree)input.LT(1);
	        RBRACKET81=(CommonTree)Match(input,RBRACKET,Follow._RBRACKET_in_type411); if (state.failed) return retval;
	        if (state.backtracking == 1 && _first_0 == null)
	        	_first_0 = RBRACKET81;

	        if (state.backtracking == 1)
	        {
	        retval.Tree = _first_0;
	        if (adaptor.GetParent(retval.Tree) != null && adaptor.IsNil(adaptor.GetParent(retval.Tree)))
	        	retval.Tree = (CommonTree)adaptor.GetParent(retval.Tree);
	        }
	    }

	    if (state.backtracking == 1)
	    {
	    retval.Tree = _first_0;
	    if (adaptor.GetParent(retval.Tree) != null && adaptor.IsNil(adaptor.GetParent(retval.Tree)))
	    	retval.Tree = (CommonTree)adaptor.GetParent(retval.Tree);
	    }
	}
    catch (RecognitionException e)
    {
		ReportError(e);
		Recover(input,e);
    }
	return retval;

}
// $ANTLR end "type"

	internal static readonly string[] tokenNames = new string[] {
		"<invalid>", "<EOR>", "<DOWN>", "<UP>", "ALPHA", "AND", "ARRAYADD", "ARRAYCLEAR", "ARRAYFIND", "ARRAYFINDSTRUCT",
		"ARRAYGET", "ARRAYGETALLMATCHINGSTRUCTS", "ARRAYINSERT", "ARRAYREMOVE", "ARRAYREMOVELAST", "ARRAYRFIND", "ARRAYRFINDSTRUCT", "ARRAYSET", "AS", "AUTO",
		"AUTOPROP", "AUTOREADONLY", "BASETYPE", "BETAONLY", "BLOCK", "BOOL", "CALL", "CALLGLOBAL", "CALLPARAMS", "CALLPARENT",
		"COLON", "COMMA", "COMMENT", "CONST", "CUSTOMEVENT", "CUSTOMEVENTNAME", "DEBUGONLY", "DEPENDENTTYPE", "DIGIT", "DIVEQUALS",
		"DIVIDE", "DOCSTRING", "DOT", "DQUOTE", "EAT_EOL", "ELSE", "ELSEIF", "ELSETRYLOCKGUARD", "ENDEVENT", "ENDFUNCTION",
		"ENDGROUP", "ENDIF", "ENDLOCKGUARD", "ENDPROPERTY", "ENDSTATE", "ENDSTRUCT", "ENDTRYLOCKGUARD", "ENDWHILE", "EOL", "EQ",
		"EQUALS", "EVENT", "EXTENDS", "FADD", "FDIVIDE", "FLOAT", "FMULTIPLY", "FNEGATE", "FSUBTRACT", "FUNCTION",
		"GLOBAL", "GROUP", "GT", "GTE", "GUARD", "HEADER", "HEX_DIGIT", "IADD", "ID", "IDIVIDE",
		"IF", "IMPORT", "IMULTIPLY", "INEGATE", "INTEGER", "INTERNAL", "IS", "ISUBTRACT", "LBRACE", "LBRACKET",
		"LENGTH", "LOCKGUARD", "LPAREN", "LT", "LTE", "MINUS", "MINUSEQUALS", "MOD", "MODEQUALS", "MULT",
		"MULTEQUALS", "NATIVE", "NE", "NEW", "NEWARRAY", "NEWSTRUCT", "NOCODEASSIGN", "NONE", "NOT", "OBJECT",
		"OR", "PARAM", "PAREXPR", "PLUS", "PLUSEQUALS", "PRIVATE", "PROPERTY", "PROPFUNC", "PROPGET", "PROPSET",
		"PROTECTED", "PROTECTSFUNCTIONLOGIC", "RBRACE", "RBRACKET", "REMOTEEVENT", "REQUIRESGUARD", "RETURN", "RPAREN", "SCRIPTEVENTNAME", "SCRIPTNAME",
		"SELFONLY", "STATE", "STRCAT", "STRING", "STRUCT", "STRUCTGET", "STRUCTSET", "STRUCTVARNAME", "TRYLOCKGUARD", "UNARY_MINUS",
		"USER_FLAGS", "VAR", "VOID", "WHILE", "WS", "WS_CHAR"
	};

	public const int EOF = -1;
	public const int ALPHA = 4;
	public const int AND = 5;
	public const int ARRAYADD = 6;
	public const int ARRAYCLEAR = 7;
	public const int ARRAYFIND = 8;
	public const int ARRAYFINDSTRUCT = 9;
	public const int ARRAYGET = 10;
	public const int ARRAYGETALLMATCHINGSTRUCTS = 11;
	public const int ARRAYINSERT = 12;
	public const int ARRAYREMOVE = 13;
	public const int ARRAYREMOVELAST = 14;
	public const int ARRAYRFIND = 15;
	public const int ARRAYRFINDSTRUCT = 16;
	public const int ARRAYSET = 17;
	public const int AS = 18;
	public const int AUTO = 19;
	public const int AUTOPROP = 20;
	public const int AUTOREADONLY = 21;
	public const int BASETYPE = 22;
	public const int BETAONLY = 23;
	public const int BLOCK = 24;
	public const int BOOL = 25;
	public const int CALL = 26;
	public const int CALLGLOBAL = 27;
	public const int CALLPARAMS = 28;
	public const int CALLPARENT = 29;
	public const int COLON = 30;
	public const int COMMA = 31;
	public const int COMMENT = 32;
	public const int CONST = 33;
	public const int CUSTOMEVENT = 34;
	public const int CUSTOMEVENTNAME = 35;
	public const int DEBUGONLY = 36;
	public const int DEPENDENTTYPE = 37;
	public const int DIGIT = 38;
	public const int DIVEQUALS = 39;
	public const int DIVIDE = 40;
	public const int DOCSTRING = 41;
	public const int DOT = 42;
	public const int DQUOTE = 43;
	public const int EAT_EOL = 44;
	public const int ELSE = 45;
	public const int ELSEIF = 46;
	public const int ELSETRYLOCKGUARD = 47;
	public const int ENDEVENT = 48;
	public const int ENDFUNCTION = 49;
	public const int ENDGROUP = 50;
	public const int ENDIF = 51;
	public const int ENDLOCKGUARD = 52;
	public const int ENDPROPERTY = 53;
	public const int ENDSTATE = 54;
	public const int ENDSTRUCT = 55;
	public const int ENDTRYLOCKGUARD = 56;
	public const int ENDWHILE = 57;
	public const int EOL = 58;
	public const int EQ = 59;
	public const int EQUALS = 60;
	public const int EVENT = 61;
	public const int EXTENDS = 62;
	public const int FADD = 63;
	public const int FDIVIDE = 64;
	public const int FLOAT = 65;
	public const int FMULTIPLY = 66;
	public const int FNEGATE = 67;
	public const int FSUBTRACT = 68;
	public const int FUNCTION = 69;
	public const int GLOBAL = 70;
	public const int GROUP = 71;
	public const int GT = 72;
	public const int GTE = 73;
	public const int GUARD = 74;
	public const int HEADER = 75;
	public const int HEX_DIGIT = 76;
	public const int IADD = 77;
	public const int ID = 78;
	public const int IDIVIDE = 79;
	public const int IF = 80;
	public const int IMPORT = 81;
	public const int IMULTIPLY = 82;
	public const int INEGATE = 83;
	public const int INTEGER = 84;
	public const int INTERNAL = 85;
	public const int IS = 86;
	public const int ISUBTRACT = 87;
	public const int LBRACE = 88;
	public const int LBRACKET = 89;
	public const int LENGTH = 90;
	public const int LOCKGUARD = 91;
	public const int LPAREN = 92;
	public const int LT = 93;
	public const int LTE = 94;
	public const int MINUS = 95;
	public const int MINUSEQUALS = 96;
	public const int MOD = 97;
	public const int MODEQUALS = 98;
	public const int MULT = 99;
	public const int MULTEQUALS = 100;
	public const int NATIVE = 101;
	public const int NE = 102;
	public const int NEW = 103;
	public const int NEWARRAY = 104;
	public const int NEWSTRUCT = 105;
	public const int NOCODEASSIGN = 106;
	public const int NONE = 107;
	public const int NOT = 108;
	public const int OBJECT = 109;
	public const int OR = 110;
	public const int PARAM = 111;
	public const int PAREXPR = 112;
	public const int PLUS = 113;
	public const int PLUSEQUALS = 114;
	public const int PRIVATE = 115;
	public const int PROPERTY = 116;
	public const int PROPFUNC = 117;
	public const int PROPGET = 118;
	public const int PROPSET = 119;
	public const int PROTECTED = 120;
	public const int PROTECTSFUNCTIONLOGIC = 121;
	public const int RBRACE = 122;
	public const int RBRACKET = 123;
	public const int REMOTEEVENT = 124;
	public const int REQUIRESGUARD = 125;
	public const int RETURN = 126;
	public const int RPAREN = 127;
	public const int SCRIPTEVENTNAME = 128;
	public const int SCRIPTNAME = 129;
	public const int SELFONLY = 130;
	public const int STATE = 131;
	public const int STRCAT = 132;
	public const int STRING = 133;
	public const int STRUCT = 134;
	public const int STRUCTGET = 135;
	public const int STRUCTSET = 136;
	public const int STRUCTVARNAME = 137;
	public const int TRYLOCKGUARD = 138;
	public const int UNARY_MINUS = 139;
	public const int USER_FLAGS = 140;
	public const int VAR = 141;
	public const int VOID = 142;
	public const int WHILE = 143;
	public const int WS = 144;
	public const int WS_CHAR = 145;

	#region Follow sets
	private static class Follow {
		public static readonly BitSet _enterFunction_in_topdown82 = new BitSet(new ulong[]{0x0000000000000002UL});
		public static readonly BitSet _enterState_in_topdown87 = new BitSet(new ulong[]{0x0000000000000002UL});
		public static readonly BitSet _enterProperty_in_topdown92 = new BitSet(new ulong[]{0x0000000000000002UL});
		public static readonly BitSet _enterBlock_in_topdown97 = new BitSet(new ulong[]{0x0000000000000002UL});
		public static readonly BitSet _enterVarDefinition_in_topdown102 = new BitSet(new ulong[]{0x0000000000000002UL});
		public static readonly BitSet _leaveFunction_in_bottomup112 = new BitSet(new ulong[]{0x0000000000000002UL});
		public static readonly BitSet _leaveState_in_bottomup117 = new BitSet(new ulong[]{0x0000000000000002UL});
		public static readonly BitSet _leaveProperty_in_bottomup122 = new BitSet(new ulong[]{0x0000000000000002UL});
		public static readonly BitSet _leaveBlock_in_bottomup127 = new BitSet(new ulong[]{0x0000000000000002UL});
		public static readonly BitSet _leaveVarDefinition_in_bottomup132 = new BitSet(new ulong[]{0x0000000000000002UL});
		public static readonly BitSet _flagVarAsUsed_in_bottomup137 = new BitSet(new ulong[]{0x0000000000000002UL});
		public static readonly BitSet _set_in_enterFunction149 = new BitSet(new ulong[]{0x0000000000000004UL});
		public static readonly BitSet _HEADER_in_enterFunction158 = new BitSet(new ulong[]{0x0000000000000004UL});
		public static readonly BitSet _type_in_enterFunction160 = new BitSet(new ulong[]{0x0000000000000000UL,0x0000000000004000UL});
		public static readonly BitSet _ID_in_enterFunction164 = new BitSet(new ulong[]{0xFFFFFFFFFFFFFFF8UL,0xFFFFFFFFFFFFFFFFUL,0x000000000003FFFFUL});
		public static readonly BitSet _FUNCTION_in_leaveFunction187 = new BitSet(new ulong[]{0x0000000000000002UL});
		public static readonly BitSet _EVENT_in_leaveFunction194 = new BitSet(new ulong[]{0x0000000000000002UL});
		public static readonly BitSet _REMOTEEVENT_in_leaveFunction202 = new BitSet(new ulong[]{0x0000000000000002UL});
		public static readonly BitSet _STATE_in_enterState217 = new BitSet(new ulong[]{0x0000000000000004UL});
		public static readonly BitSet _ID_in_enterState221 = new BitSet(new ulong[]{0xFFFFFFFFFFFFFFF8UL,0xFFFFFFFFFFFFFFFFUL,0x000000000003FFFFUL});
		public static readonly BitSet _STATE_in_leaveState238 = new BitSet(new ulong[]{0x0000000000000002UL});
		public static readonly BitSet _PROPERTY_in_enterProperty252 = new BitSet(new ulong[]{0x0000000000000004UL});
		public static readonly BitSet _HEADER_in_enterProperty255 = new BitSet(new ulong[]{0x0000000000000004UL});
		public static readonly BitSet _type_in_enterProperty257 = new BitSet(new ulong[]{0x0000000000000000UL,0x0000000000004000UL});
		public static readonly BitSet _ID_in_enterProperty261 = new BitSet(new ulong[]{0xFFFFFFFFFFFFFFF8UL,0xFFFFFFFFFFFFFFFFUL,0x000000000003FFFFUL});
		public static readonly BitSet _PROPERTY_in_leaveProperty283 = new BitSet(new ulong[]{0x0000000000000002UL});
		public static readonly BitSet _BLOCK_in_enterBlock296 = new BitSet(new ulong[]{0x0000000000000002UL});
		public static readonly BitSet _BLOCK_in_leaveBlock309 = new BitSet(new ulong[]{0x0000000000000002UL});
		public static readonly BitSet _VAR_in_enterVarDefinition324 = new BitSet(new ulong[]{0x0000000000000004UL});
		public static readonly BitSet _type_in_enterVarDefinition328 = new BitSet(new ulong[]{0xFFFFFFFFFFFFFFF0UL,0xFFFFFFFFFFFFFFFFUL,0x000000000003FFFFUL});
		public static readonly BitSet _VAR_in_leaveVarDefinition353 = new BitSet(new ulong[]{0x0000000000000004UL});
		public static readonly BitSet _type_in_leaveVarDefinition357 = new BitSet(new ulong[]{0x0000000000000000UL,0x0000000000004000UL});
		public static readonly BitSet _ID_in_leaveVarDefinition361 = new BitSet(new ulong[]{0x0000000000000008UL});
		public static readonly BitSet _ID_in_flagVarAsUsed391 = new BitSet(new ulong[]{0x0000000000000002UL});
		public static readonly BitSet _LBRACKET_in_type409 = new BitSet(new ulong[]{0x0000000000000000UL,0x0800000000000000UL});
		public static readonly BitSet _RBRACKET_in_type411 = new BitSet(new ulong[]{0x0000000000000002UL});
	}
	#endregion Follow sets
}
}
