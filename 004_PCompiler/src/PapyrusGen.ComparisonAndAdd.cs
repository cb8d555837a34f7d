/*
 * Turns comparison, addition, subtraction and string-joining nodes of a syntax tree into filled
 * code templates by walking the node stream top-down. bool_expression reads one lookahead token
 * type and either handles one of six comparison operators or passes the node to add_expression.
 * add_expression does the same for five arithmetic or joining operators and otherwise passes the
 * node to mult_expression. Each operator node is read in a fixed order: the operator, a step down,
 * the target ID, the left operand, the right operand, then a step up. The target's internal name
 * is then looked up in the current scope on top of codeBlock_stack, so that stack must be
 * non-empty whenever an operator node is reached.
 */
namespace  PCompiler 
{
	using Antlr.Runtime;
	using IToken 		= Antlr.Runtime.IToken;
	using IntStream 	= Antlr.Runtime.IIntStream;

	using DictionaryBase = System.Collections.DictionaryBase;

	using Antlr3.ST;
	public partial class PapyrusGen : global::Antlr.Runtime.Tree.TreeParser
	{
	// $ANTLR start "bool_expression"
	// bool_expression returns [object RetValue] : ( ^( EQ o= ID te= bool_expression e= add_expression ) | ^( NE o= ID te= bool_expression e= add_expression ) | ^( GT o= ID te= bool_expression e= add_expression ) | ^( LT o= ID te= bool_expression e= add_expression ) | ^( GTE o= ID te= bool_expression e= add_expression ) | ^( LTE o= ID te= bool_expression e= add_expression ) |e= add_expression );

	[GrammarRule("bool_expression")]
	private PapyrusGen.bool_expression_return bool_expression()
	{
		// The return object carries both the operand name (RetValue) and the code template;
		// callers read both to build their own templates.
		PapyrusGen.bool_expression_return retval = new PapyrusGen.bool_expression_return(this);
		// Records the first node of this rule before anything is consumed, so the span of the
		// subtree can be known later.
		retval.Start = (Antlr.Runtime.Tree.CommonTree)input.LT(1);

		// Only the operator variable of the chosen alternative is set; each one supplies the
		// source line for its own template.
		Antlr.Runtime.Tree.CommonTree o = null;
		Antlr.Runtime.Tree.CommonTree n1 = null;
		Antlr.Runtime.Tree.CommonTree n2 = null;
		Antlr.Runtime.Tree.CommonTree n3 = null;
		Antlr.Runtime.Tree.CommonTree n4 = null;
		Antlr.Runtime.Tree.CommonTree n5 = null;
		Antlr.Runtime.Tree.CommonTree n6 = null;
		PapyrusGen.bool_expression_return te = default(PapyrusGen.bool_expression_return);
		PapyrusGen.add_expression_return e = default(PapyrusGen.add_expression_return);

		try
		{
			// The initial 7 is only a placeholder, because the switch below either overwrites it
			// or throws.
			int alt43 = 7;

			// A single token of lookahead picks the alternative, since each comparison operator is
			// its own node type.
			switch (input.LA(1))
			{
			case EQ:
				{
				alt43 = 1;
				}
				break;
			case NE:
				{
				alt43 = 2;
				}
				break;
			case GT:
				{
				alt43 = 3;
				}
				break;
			case LT:
				{
				alt43 = 4;
				}
				break;
			case GTE:
				{
				alt43 = 5;
				}
				break;
			case LTE:
				{
				alt43 = 6;
				}
				break;
			// Every other token type allowed to start an expression, including ID and the
			// arithmetic operator nodes, goes to add_expression, which dispatches them again.
			case ARRAYADD:
			case ARRAYCLEAR:
			case ARRAYFIND:
			case ARRAYFINDSTRUCT:
			case ARRAYGET:
			case ARRAYGETALLMATCHINGSTRUCTS:
			case ARRAYINSERT:
			case ARRAYREMOVE:
			case ARRAYREMOVELAST:
			case ARRAYRFIND:
			case ARRAYRFINDSTRUCT:
			case AS:
			case BOOL:
			case CALL:
			case CALLGLOBAL:
			case CALLPARENT:
			case DOT:
			case FADD:
			case FDIVIDE:
			case FLOAT:
			case FMULTIPLY:
			case FNEGATE:
			case FSUBTRACT:
			case IADD:
			case ID:
			case IDIVIDE:
			case IMULTIPLY:
			case INEGATE:
			case INTEGER:
			case IS:
			case ISUBTRACT:
			case LENGTH:
			case MOD:
			case NEWARRAY:
			case NEWSTRUCT:
			case NONE:
			case NOT:
			case PAREXPR:
			case PROPGET:
			case STRCAT:
			case STRING:
			case STRUCTGET:
				{
				alt43 = 7;
				}
				break;
			default:
				{
					// The throw sits inside the try, so it is caught below: the error is reported
					// and retval is returned with only Start set.
					NoViableAltException nvae = new NoViableAltException("", 38, 0, input, 1);

					throw nvae;
				}
			}

			switch (alt43) 
			{
			case 1 :
				// ^( EQ o= ID te= bool_expression e= add_expression )
				{
				// The operator node is kept for its Line value, which becomes lineNo in the
				// template.
				n1 = (Antlr.Runtime.Tree.CommonTree)Match(input,EQ,Follow._EQ_in_bool_expression2334); 

				// Down and Up mark entering and leaving a node's children in the tree node stream;
				// leaving either out misreads every later node.
				Match(input, TokenTypes.Down, null); 
				// The first child is an ID naming the variable that receives the result of the
				// comparison.
				o = (Antlr.Runtime.Tree.CommonTree)Match(input,ID,Follow._ID_in_bool_expression2336); 
				PushFollow(Follow._bool_expression_in_bool_expression2340);
				// The left operand is itself a bool_expression, so a chained comparison nests to
				// the left, e.g. ^(EQ t1 ^(LT t0 a b) c) builds the LT template first and then
				// passes its target t0 as arg1 of EQ.
				te = bool_expression();
				PopFollow();

				// PushFollow and PopFollow bracket each sub-rule call so that error recovery knows
				// what may follow it; the two calls must stay paired.
				PushFollow(Follow._add_expression_in_bool_expression2344);
				e = add_expression();
				PopFollow();


				Match(input, TokenTypes.Up, null); 

				// The result is named by the mangled form of the target ID in the innermost open
				// code block, and this same name is what a parent rule gets as its operand.
				retval.RetValue = codeBlock_stack.Peek().currentScope.GetMangledVariableName(o.Text);
				// The operands' own templates go in as extraExpressions1 and extraExpressions2, so
				// the code that computes each operand stays attached to the command that uses it.
				retval.Template = TemplateGroup.GetInstanceOf("twoOpCommand", new System.Collections.Generic.Dictionary<string, object>() {
					{ "command", "COMPAREEQ" },
					{ "target", retval.RetValue },
					{ "arg1", te != null ? te.RetValue : null },
					{ "arg2", e != null ? e.RetValue : null },
					{ "extraExpressions1", te != null ? te.Template : null },
					{ "extraExpressions2", e != null ? e.Template : null },
					{ "lineNo", n1.Line } });

				}
				break;
			case 2 :
				// ^( NE o= ID te= bool_expression e= add_expression )
				{
				n2 = (Antlr.Runtime.Tree.CommonTree)Match(input,NE,Follow._NE_in_bool_expression2399); 

				Match(input, TokenTypes.Down, null); 
				o = (Antlr.Runtime.Tree.CommonTree)Match(input,ID,Follow._ID_in_bool_expression2401); 
				PushFollow(Follow._bool_expression_in_bool_expression2405);
				te = bool_expression();
				PopFollow();

				PushFollow(Follow._add_expression_in_bool_expression2409);
				e = add_expression();
				PopFollow();


				Match(input, TokenTypes.Up, null); 

				retval.RetValue = codeBlock_stack.Peek().currentScope.GetMangledVariableName(o.Text);
				// Not-equal is the only comparison that uses its own "notEqual" template and
				// passes no command name.
				retval.Template = TemplateGroup.GetInstanceOf("notEqual", new System.Collections.Generic.Dictionary<string, object>() {
					{ "target", retval.RetValue },
					{ "arg1", te != null ? te.RetValue : null },
					{ "arg2", e != null ? e.RetValue : null },
					{ "extraExpressions1", te != null ? te.Template : null },
					{ "extraExpressions2", e != null ? e.Template : null },
					{ "lineNo", n2.Line } });

				}
				break;
			case 3 :
				// ^( GT o= ID te= bool_expression e= add_expression )
				{
				n3 = (Antlr.Runtime.Tree.CommonTree)Match(input,GT,Follow._GT_in_bool_expression2459); 

				Match(input, TokenTypes.Down, null); 
				o = (Antlr.Runtime.Tree.CommonTree)Match(input,ID,Follow._ID_in_bool_expression2461); 
				PushFollow(Follow._bool_expression_in_bool_expression2465);
				te = bool_expression();
				PopFollow();

				PushFollow(Follow._add_expression_in_bool_expression2469);
				e = add_expression();
				PopFollow();


				Match(input, TokenTypes.Up, null); 

				retval.RetValue = codeBlock_stack.Peek().currentScope.GetMangledVariableName(o.Text);
				retval.Template = TemplateGroup.GetInstanceOf("twoOpCommand", new System.Collections.Generic.Dictionary<string, object>() {
					{ "command", "COMPAREGT" },
					{ "target", retval.RetValue },
					{ "arg1", te != null ? te.RetValue : null },
					{ "arg2", e != null ? e.RetValue : null },
					{ "extraExpressions1", te != null ? te.Template : null },
					{ "extraExpressions2", e != null ? e.Template : null },
					{ "lineNo", n3.Line } });

				}
				break;
			case 4 :
				// ^( LT o= ID te= bool_expression e= add_expression )
				{
				n4 = (Antlr.Runtime.Tree.CommonTree)Match(input,LT,Follow._LT_in_bool_expression2524); 

				Match(input, TokenTypes.Down, null); 
				o = (Antlr.Runtime.Tree.CommonTree)Match(input,ID,Follow._ID_in_bool_expression2526); 
				PushFollow(Follow._bool_expression_in_bool_expression2530);
				te = bool_expression();
				PopFollow();

				PushFollow(Follow._add_expression_in_bool_expression2534);
				e = add_expression();
				PopFollow();


				Match(input, TokenTypes.Up, null); 

				retval.RetValue = codeBlock_stack.Peek().currentScope.GetMangledVariableName(o.Text);
				retval.Template = TemplateGroup.GetInstanceOf("twoOpCommand", new System.Collections.Generic.Dictionary<string, object>() {
					{ "command", "COMPARELT" },
					{ "target", retval.RetValue },
					{ "arg1", te != null ? te.RetValue : null },
					{ "arg2", e != null ? e.RetValue : null },
					{ "extraExpressions1", te != null ? te.Template : null },
					{ "extraExpressions2", e != null ? e.Template : null },
					{ "lineNo", n4.Line } });

				}
				break;
			case 5 :
				// ^( GTE o= ID te= bool_expression e= add_expression )
				{
				n5 = (Antlr.Runtime.Tree.CommonTree)Match(input,GTE,Follow._GTE_in_bool_expression2589); 

				Match(input, TokenTypes.Down, null); 
				o = (Antlr.Runtime.Tree.CommonTree)Match(input,ID,Follow._ID_in_bool_expression2591); 
				PushFollow(Follow._bool_expression_in_bool_expression2595);
				te = bool_expression();
				PopFollow();

				PushFollow(Follow._add_expression_in_bool_expression2599);
				e = add_expression();
				PopFollow();


				Match(input, TokenTypes.Up, null); 

				retval.RetValue = codeBlock_stack.Peek().currentScope.GetMangledVariableName(o.Text);
				retval.Template = TemplateGroup.GetInstanceOf("twoOpCommand", new System.Collections.Generic.Dictionary<string, object>() {
					{ "command", "COMPAREGTE" },
					{ "target", retval.RetValue },
					{ "arg1", te != null ? te.RetValue : null },
					{ "arg2", e != null ? e.RetValue : null },
					{ "extraExpressions1", te != null ? te.Template : null },
					{ "extraExpressions2", e != null ? e.Template : null },
					{ "lineNo", n5.Line } });

				}
				break;
			case 6 :
				// ^( LTE o= ID te= bool_expression e= add_expression )
				{
				n6 = (Antlr.Runtime.Tree.CommonTree)Match(input,LTE,Follow._LTE_in_bool_expression2654); 

				Match(input, TokenTypes.Down, null); 
				o = (Antlr.Runtime.Tree.CommonTree)Match(input,ID,Follow._ID_in_bool_expression2656); 
				PushFollow(Follow._bool_expression_in_bool_expression2660);
				te = bool_expression();
				PopFollow();

				PushFollow(Follow._add_expression_in_bool_expression2664);
				e = add_expression();
				PopFollow();


				Match(input, TokenTypes.Up, null); 

				retval.RetValue = codeBlock_stack.Peek().currentScope.GetMangledVariableName(o.Text);
				retval.Template = TemplateGroup.GetInstanceOf("twoOpCommand", new System.Collections.Generic.Dictionary<string, object>() {
					{ "command", "COMPARELTE" },
					{ "target", retval.RetValue },
					{ "arg1", te != null ? te.RetValue : null },
					{ "arg2", e != null ? e.RetValue : null },
					{ "extraExpressions1", te != null ? te.Template : null },
					{ "extraExpressions2", e != null ? e.Template : null },
					{ "lineNo", n6.Line } });

				}
				break;
			case 7 :
				// e= add_expression
				{
				// A node that is not a comparison produces nothing of its own here, and the
				// add_expression result is passed through unchanged.
				PushFollow(Follow._add_expression_in_bool_expression2718);
				e = add_expression();
				PopFollow();

				retval.RetValue = e != null ? e.RetValue : null;
				retval.Template = e != null ? e.Template : null;

				}
				break;

			}
		}

		catch (RecognitionException re) 
		{
			// Errors are not rethrown; after reporting and recovering, the caller still gets
			// retval, whose RetValue and Template may be null.
			ReportError(re);
			Recover(input,re);
		}

		// When an operator alternative succeeds, RetValue is the mangled target name rather than
		// the operand values.
		return retval;
	}
	// $ANTLR end "bool_expression"



	// $ANTLR start "add_expression"
	// add_expression returns [object RetValue] : ( ^( IADD o= ID ae= add_expression me= mult_expression ) | ^( FADD o= ID ae= add_expression me= mult_expression ) | ^( ISUBTRACT o= ID ae= add_expression me= mult_expression ) | ^( FSUBTRACT o= ID ae= add_expression me= mult_expression ) | ^( STRCAT o= ID ae= add_expression me= mult_expression ) |me= mult_expression );

	[GrammarRule("add_expression")]
	private PapyrusGen.add_expression_return add_expression()
	{
		// Same scheme as bool_expression one level down: left operands recurse into add_expression
		// and right operands come from mult_expression.
		PapyrusGen.add_expression_return retval = new PapyrusGen.add_expression_return(this);
		retval.Start = (Antlr.Runtime.Tree.CommonTree)input.LT(1);

		Antlr.Runtime.Tree.CommonTree o = null;
		Antlr.Runtime.Tree.CommonTree n1 = null;
		Antlr.Runtime.Tree.CommonTree n2 = null;
		Antlr.Runtime.Tree.CommonTree n3 = null;
		Antlr.Runtime.Tree.CommonTree n4 = null;
		Antlr.Runtime.Tree.CommonTree n5 = null;
		PapyrusGen.add_expression_return ae = default(PapyrusGen.add_expression_return);
		PapyrusGen.mult_expression_return me = default(PapyrusGen.mult_expression_return);

		try
		{
			// The initial 6 is only a placeholder, because the lookahead switch either sets the
			// alternative or throws.
			int alt44 = 6;

			switch (input.LA(1))
			{
			case IADD:
				{
				alt44 = 1;
				}
				break;
			case FADD:
				{
				alt44 = 2;
				}
				break;
			case ISUBTRACT:
				{
				alt44 = 3;
				}
				break;
			case FSUBTRACT:
				{
				alt44 = 4;
				}
				break;
			case STRCAT:
				{
				alt44 = 5;
				}
				break;
			// All other accepted start tokens, ID among them, fall through to mult_expression;
			// comparison operators are not in this list, so they reach the default case.
			case ARRAYADD:
			case ARRAYCLEAR:
			case ARRAYFIND:
			case ARRAYFINDSTRUCT:
			case ARRAYGET:
			case ARRAYGETALLMATCHINGSTRUCTS:
			case ARRAYINSERT:
			case ARRAYREMOVE:
			case ARRAYREMOVELAST:
			case ARRAYRFIND:
			case ARRAYRFINDSTRUCT:
			case AS:
			case BOOL:
			case CALL:
			case CALLGLOBAL:
			case CALLPARENT:
			case DOT:
			case FDIVIDE:
			case FLOAT:
			case FMULTIPLY:
			case FNEGATE:
			case ID:
			case IDIVIDE:
			case IMULTIPLY:
			case INEGATE:
			case INTEGER:
			case IS:
			case LENGTH:
			case MOD:
			case NEWARRAY:
			case NEWSTRUCT:
			case NONE:
			case NOT:
			case PAREXPR:
			case PROPGET:
			case STRING:
			case STRUCTGET:
				{
				alt44 = 6;
				}
				break;
			default:
				{
					// Caught by the handler below, like any other recognition error in this rule.
					NoViableAltException nvae = new NoViableAltException("", 39, 0, input, 1);

					throw nvae;
				}
			}

			switch (alt44) 
			{
			case 1 :
				// ^( IADD o= ID ae= add_expression me= mult_expression )
				{
				// The operator node's Line is later used as lineNo for this command.
				n1 = (Antlr.Runtime.Tree.CommonTree)Match(input,IADD,Follow._IADD_in_add_expression2740); 

				Match(input, TokenTypes.Down, null); 
				o = (Antlr.Runtime.Tree.CommonTree)Match(input,ID,Follow._ID_in_add_expression2742); 
				// The left operand recursing into add_expression makes a + b + c nest to the left,
				// e.g. ^(IADD t1 ^(IADD t0 a b) c) yields arg1 = t0 with the inner IADD template
				// attached.
				PushFollow(Follow._add_expression_in_add_expression2746);
				ae = add_expression();
				PopFollow();

				PushFollow(Follow._mult_expression_in_add_expression2750);
				// The right operand comes from mult_expression, so a right-hand operand is never
				// itself an addition, subtraction or join node.
				me = mult_expression();
				PopFollow();


				Match(input, TokenTypes.Up, null); 

				// The target ID's mangled name in the current scope becomes both the template
				// target and the value passed up to the parent rule.
				retval.RetValue = codeBlock_stack.Peek().currentScope.GetMangledVariableName(o.Text);
				// The command string matches the operator node type, and the same "twoOpCommand"
				// template serves all five operators.
				retval.Template = TemplateGroup.GetInstanceOf("twoOpCommand", new System.Collections.Generic.Dictionary<string, object>() {
					{ "command", "IADD" },
					{ "target", retval.RetValue },
					{ "arg1", ae != null ? ae.RetValue : null },
					{ "arg2", me != null ? me.RetValue : null },
					{ "extraExpressions1", ae != null ? ae.Template : null },
					{ "extraExpressions2", me != null ? me.Template : null },
					{ "lineNo", n1.Line } });

				}
				break;
			case 2 :
				// ^( FADD o= ID ae= add_expression me= mult_expression )
				{
				n2 = (Antlr.Runtime.Tree.CommonTree)Match(input,FADD,Follow._FADD_in_add_expression2805); 

				Match(input, TokenTypes.Down, null); 
				o = (Antlr.Runtime.Tree.CommonTree)Match(input,ID,Follow._ID_in_add_expression2807); 
				PushFollow(Follow._add_expression_in_add_expression2811);
				ae = add_expression();
				PopFollow();

				PushFollow(Follow._mult_expression_in_add_expression2815);
				me = mult_expression();
				PopFollow();


				Match(input, TokenTypes.Up, null); 

				retval.RetValue = codeBlock_stack.Peek().currentScope.GetMangledVariableName(o.Text);
				retval.Template = TemplateGroup.GetInstanceOf("twoOpCommand", new System.Collections.Generic.Dictionary<string, object>() {
					{ "command", "FADD" },
					{ "target", retval.RetValue },
					{ "arg1", ae != null ? ae.RetValue : null },
					{ "arg2", me != null ? me.RetValue : null },
					{ "extraExpressions1", ae != null ? ae.Template : null },
					{ "extraExpressions2", me != null ? me.Template : null },
					{ "lineNo", n2.Line } });

				}
				break;
			case 3 :
				// ^( ISUBTRACT o= ID ae= add_expression me= mult_expression )
				{
				n3 = (Antlr.Runtime.Tree.CommonTree)Match(input,ISUBTRACT,Follow._ISUBTRACT_in_add_expression2870); 

				Match(input, TokenTypes.Down, null); 
				o = (Antlr.Runtime.Tree.CommonTree)Match(input,ID,Follow._ID_in_add_expression2872); 
				PushFollow(Follow._add_expression_in_add_expression2876);
				ae = add_expression();
				PopFollow();

				PushFollow(Follow._mult_expression_in_add_expression2880);
				me = mult_expression();
				PopFollow();


				Match(input, TokenTypes.Up, null); 

				retval.RetValue = codeBlock_stack.Peek().currentScope.GetMangledVariableName(o.Text);
				retval.Template = TemplateGroup.GetInstanceOf("twoOpCommand", new System.Collections.Generic.Dictionary<string, object>() {
					{ "command", "ISUBTRACT" },
					{ "target", retval.RetValue },
					{ "arg1", ae != null ? ae.RetValue : null },
					{ "arg2", me != null ? me.RetValue : null },
					{ "extraExpressions1", ae != null ? ae.Template : null },
					{ "extraExpressions2", me != null ? me.Template : null },
					{ "lineNo", n3.Line } });

				}
				break;
			case 4 :
				// ^( FSUBTRACT o= ID ae= add_expression me= mult_expression )
				{
				n4 = (Antlr.Runtime.Tree.CommonTree)Match(input,FSUBTRACT,Follow._FSUBTRACT_in_add_expression2935); 

				Match(input, TokenTypes.Down, null); 
				o = (Antlr.Runtime.Tree.CommonTree)Match(input,ID,Follow._ID_in_add_expression2937); 
				PushFollow(Follow._add_expression_in_add_expression2941);
				ae = add_expression();
				PopFollow();

				PushFollow(Follow._mult_expression_in_add_expression2945);
				me = mult_expression();
				PopFollow();


				Match(input, TokenTypes.Up, null); 

				retval.RetValue = codeBlock_stack.Peek().currentScope.GetMangledVariableName(o.Text);
				retval.Template = TemplateGroup.GetInstanceOf("twoOpCommand", new System.Collections.Generic.Dictionary<string, object>() {
					{ "command", "FSUBTRACT" },
					{ "target", retval.RetValue },
					{ "arg1", ae != null ? ae.RetValue : null },
					{ "arg2", me != null ? me.RetValue : null },
					{ "extraExpressions1", ae != null ? ae.Template : null },
					{ "extraExpressions2", me != null ? me.Template : null },
					{ "lineNo", n4.Line } });

				}
				break;
			case 5 :
				// ^( STRCAT o= ID ae= add_expression me= mult_expression )
				{
				n5 = (Antlr.Runtime.Tree.CommonTree)Match(input,STRCAT,Follow._STRCAT_in_add_expression3000); 

				Match(input, TokenTypes.Down, null); 
				o = (Antlr.Runtime.Tree.CommonTree)Match(input,ID,Follow._ID_in_add_expression3002); 
				PushFollow(Follow._add_expression_in_add_expression3006);
				ae = add_expression();
				PopFollow();

				PushFollow(Follow._mult_expression_in_add_expression3010);
				me = mult_expression();
				PopFollow();


				Match(input, TokenTypes.Up, null); 

				retval.RetValue = codeBlock_stack.Peek().currentScope.GetMangledVariableName(o.Text);
				retval.Template = TemplateGroup.GetInstanceOf("twoOpCommand", new System.Collections.Generic.Dictionary<string, object>() {
					{ "command", "STRCAT" },
					{ "target", retval.RetValue },
					{ "arg1", ae != null ? ae.RetValue : null },
					{ "arg2", me != null ? me.RetValue : null },
					{ "extraExpressions1", ae != null ? ae.Template : null },
					{ "extraExpressions2", me != null ? me.Template : null },
					{ "lineNo", n5.Line } });

				}
				break;
			case 6 :
				// me= mult_expression
				{
				PushFollow(Follow._mult_expression_in_add_expression3064);
				// A plain operand (ID or any other listed start token) is handled entirely by
				// mult_expression.
				me = mult_expression();
				PopFollow();

				// Pass-through: the name and template of the sub-expression become this rule's
				// result without a new command.
				retval.RetValue = me != null ? me.RetValue : null;
				retval.Template = me != null ? me.Template : null;

				}
				break;

			}
		}

		catch (RecognitionException re) 
		{
			// As in bool_expression, the handler recovers and returns retval, so callers must
			// allow a null RetValue or Template.
			ReportError(re);
			Recover(input,re);
		}

		// The parent reads RetValue as an operand name and Template as the code that produces it.
		return retval;
	}
	// $ANTLR end "add_expression"

	}
}
