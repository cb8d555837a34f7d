/*
 * Turns ELSE and WHILE subtrees into StringTemplate output during the tree walk. Each rule pushes
 * its own scope record, collects the child block's statements into a new list through codeBlock,
 * and pops the record in a finally block, so nested blocks never share one. Both rules take a
 * child of the enclosing codeBlock's current variable scope and pass along the enclosing varDefs.
 * The while rule also creates start and end labels and passes the loop condition's value and setup
 * code to its template.
 */
namespace PCompiler
{
public partial class PapyrusGen : Antlr.Runtime.Tree.TreeParser
{
	[Antlr.Runtime.GrammarRuleAttribute("elseBlock")]
	private Antlr.Runtime.Tree.TemplateTreeRuleReturnScope<Antlr3.ST.StringTemplate, Antlr.Runtime.Tree.CommonTree> elseBlock()
	{
		// Pushed first so that the Peek calls below, and any nested block reached through
		// codeBlock, see this call's record.
		this.elseBlock_stack.Push(new PapyrusGen.elseBlock_scope(this));
		Antlr.Runtime.Tree.TemplateTreeRuleReturnScope<Antlr3.ST.StringTemplate, Antlr.Runtime.Tree.CommonTree> Template = new Antlr.Runtime.Tree.TemplateTreeRuleReturnScope<Antlr3.ST.StringTemplate, Antlr.Runtime.Tree.CommonTree>();
		((Antlr.Runtime.Tree.TreeRuleReturnScope<Antlr.Runtime.Tree.CommonTree>)Template).Start = (Antlr.Runtime.Tree.CommonTree)this.input.LT(1);
		this.elseBlock_stack.Peek().blockStatements = new System.Collections.Generic.List<Antlr3.ST.StringTemplate>();
		// The counter is advanced before indexing, so with nextScopeChild at 2 this block takes
		// Children[3]; the while rule indexes first and advances afterwards.
		this.codeBlock_stack.Peek().nextScopeChild++;
		this.elseBlock_stack.Peek().childScope = this.codeBlock_stack.Peek().currentScope.Children[this.codeBlock_stack.Peek().nextScopeChild];
		try
		{
		{
			this.Match(this.input, PapyrusGen.ELSE, PapyrusGen.Follow._ELSE_in_elseBlock4892);
			this.Match(this.input, DOWN, null);
			this.PushFollow(PapyrusGen.Follow._codeBlock_in_elseBlock4894);
			this.codeBlock(this.elseBlock_stack.Peek().blockStatements, this.codeBlock_stack.Peek().varDefs, this.elseBlock_stack.Peek().childScope);
			this.PopFollow();

			this.Match(this.input, UP, null);
			Template.Template = this.TemplateGroup.GetInstanceOf("elseBlock", new System.Collections.Generic.Dictionary<string, object>() {{"blockStatements", this.elseBlock_stack.Peek().blockStatements}});
		}
		}
		catch (Antlr.Runtime.RecognitionException re)
		{
			this.ReportError(re);
			this.Recover(this.input,re);
		}
		finally
		{
			// Popped in finally so that a recognition error cannot leave this record on the stack
			// for the enclosing rule.
			this.elseBlock_stack.Pop();

		}
		return Template;
	}
	// $ANTLR end "elseBlock"


	// $ANTLR start "whileBlock"
	// whileBlock returns [StringTemplate Template] : ^( WHILE expression codeBlock ) ;
	[Antlr.Runtime.GrammarRuleAttribute("whileBlock")]
	private Antlr.Runtime.Tree.TemplateTreeRuleReturnScope<Antlr3.ST.StringTemplate, Antlr.Runtime.Tree.CommonTree> whileBlock()
	{
		this.whileBlock_stack.Push(new PapyrusGen.whileBlock_scope(this));
		Antlr.Runtime.Tree.TemplateTreeRuleReturnScope<Antlr3.ST.StringTemplate, Antlr.Runtime.Tree.CommonTree> Template = new Antlr.Runtime.Tree.TemplateTreeRuleReturnScope<Antlr3.ST.StringTemplate, Antlr.Runtime.Tree.CommonTree>();
		((Antlr.Runtime.Tree.TreeRuleReturnScope<Antlr.Runtime.Tree.CommonTree>)Template).Start = (Antlr.Runtime.Tree.CommonTree)this.input.LT(1);

		Antlr.Runtime.Tree.CommonTree WHILE245 = null;
		PapyrusGen.expression_return expression246 = default(PapyrusGen.expression_return);
		this.whileBlock_stack.Peek().blockStatements = new System.Collections.Generic.List<Antlr3.ST.StringTemplate>();
		// Each loop gets its own start and end labels from GenerateLabel, taken before the
		// condition is walked.
		this.whileBlock_stack.Peek().startLabel = GenerateLabel();
		this.whileBlock_stack.Peek().endLabel = GenerateLabel();
		this.whileBlock_stack.Peek().childScope =  this.codeBlock_stack.Peek().currentScope.Children[this.codeBlock_stack.Peek().nextScopeChild];
		try
		{
		{
			WHILE245=(Antlr.Runtime.Tree.CommonTree)this.Match(this.input,PapyrusGen.WHILE,PapyrusGen.Follow._WHILE_in_whileBlock4935);
			this.Match(this.input, DOWN, null);
			this.PushFollow(PapyrusGen.Follow._expression_in_whileBlock4937);
			expression246=this.expression();
			this.PopFollow();

			this.PushFollow(PapyrusGen.Follow._codeBlock_in_whileBlock4939);
			this.codeBlock(this.whileBlock_stack.Peek().blockStatements, this.codeBlock_stack.Peek().varDefs, this.whileBlock_stack.Peek().childScope);
			this.PopFollow();

			this.Match(this.input, UP, null);
			// condition holds the expression's result value and condExpressions holds the code
			// that computes it; both are null when no expression result came back. lineNo is the
			// source line of the WHILE token.
			Template.Template = this.TemplateGroup.GetInstanceOf("whileBlock", new System.Collections.Generic.Dictionary<string, object>() {{"condition", ((expression246 != null) ? expression246.RetValue : null)}, {"condExpressions", ((expression246 != null) ? expression246.Template : null)}, {"blockStatements", this.whileBlock_stack.Peek().blockStatements}, {"startLabel", this.whileBlock_stack.Peek().startLabel}, {"endLabel", this.whileBlock_stack.Peek().endLabel}, {"lineNo", WHILE245.Line}});
			
			// Advanced only after the template is built, so with nextScopeChild at 2 this loop
			// used Children[2] and the next sibling block starts from 3.
			this.codeBlock_stack.Peek().nextScopeChild++;
		}
 
		}
		catch (Antlr.Runtime.RecognitionException re)
		{
			this.ReportError(re);
			this.Recover(this.input,re);
		}
		finally
		{
			this.whileBlock_stack.Pop();

		}
		// After a recognition error, Template.Template has not been assigned.
		return Template;
	}
	// $ANTLR end "whileBlock"
}
}
