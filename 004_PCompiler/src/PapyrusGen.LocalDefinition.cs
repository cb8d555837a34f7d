/*
 * Reads one local variable declaration subtree from the tree node stream and turns it into a
 * "localDef" template, together with the variable's scoped name and any initial value. A lookahead
 * of up to seven tokens first picks between two shapes: a declaration whose value comes from a
 * NOCODEASSIGN child, and a plain declaration with an optional expression. IsExpressionStart
 * serves both that choice and the later test for an optional initializer. The chosen branch then
 * matches the subtree, calling type() and expression() for its parts, and fills the return object
 * the caller reads. Recognition errors are reported and recovered from inside the method rather
 * than thrown to the caller.
 */
using System.CodeDom.Compiler;
using System.Collections;
using global::System.Collections.Generic;
using global::System.Globalization;
using global::Antlr.Runtime;
using BitSet = global::Antlr.Runtime.BitSet;
using global::Antlr.Runtime.Debug;
using IDictionary = global::System.Collections.IDictionary;
using global::Antlr.Runtime.Tree;
using Stack = global::System.Collections.Stack;

using global::Antlr3.ST;

namespace PCompiler
{
public partial class PapyrusGen : global::Antlr.Runtime.Tree.TreeParser
{
	/// <summary>
	/// Returns true when a token type can open an expression subtree, by testing a fixed set of
	/// single values and inclusive ranges of token constants; any type outside them returns false.
	/// </summary>
	private static bool IsExpressionStart(int tokenType)
	{
		// Each range test relies on the token constants keeping their numeric order, so
		// renumbering tokens changes which types pass.
		return (tokenType >= AND && tokenType <= ARRAYRFINDSTRUCT)
			|| tokenType == AS
			|| (tokenType >= BOOL && tokenType <= CALLGLOBAL)
			|| tokenType == CALLPARENT
			|| tokenType == DOT
			|| tokenType == EQ
			|| (tokenType >= FADD && tokenType <= FSUBTRACT)
			|| (tokenType >= GT && tokenType <= GTE)
			|| (tokenType >= IADD && tokenType <= IDIVIDE)
			|| (tokenType >= IMULTIPLY && tokenType <= INTEGER)
			|| (tokenType >= IS && tokenType <= ISUBTRACT)
			|| tokenType == LENGTH
			|| (tokenType >= LT && tokenType <= LTE)
			|| tokenType == MOD
			|| tokenType == NE
			|| (tokenType >= NEWARRAY && tokenType <= NEWSTRUCT)
			|| (tokenType >= NONE && tokenType <= NOT)
			|| tokenType == OR
			|| tokenType == PAREXPR
			|| tokenType == PROPGET
			|| (tokenType >= STRCAT && tokenType <= STRING)
			|| tokenType == STRUCTGET;
	}

	// $ANTLR start "localDefinition"
	[global::Antlr.Runtime.GrammarRule("localDefinition")]
	private PapyrusGen.localDefinition_return localDefinition()
	{   
		// The return object carries VarName, ExprVar, ExprST, LineNo and Template back to the
		// caller, and it is returned even after an error.
		PapyrusGen.localDefinition_return retval = new PapyrusGen.localDefinition_return(this);
		// Start records the first node, the VAR root, before anything is consumed.
		retval.Start = (global::Antlr.Runtime.Tree.CommonTree)input.LT(1);

		global::Antlr.Runtime.Tree.CommonTree ID1 = null;
		PapyrusGen.expression_return ex = default(PapyrusGen.expression_return);
		PapyrusGen.type_return array_type = default(PapyrusGen.type_return);
		PapyrusGen.expression_return @as = default(PapyrusGen.expression_return);
		PapyrusGen.type_return type2 = default(PapyrusGen.type_return);


		try 
		{
		    // alt5 is 1 for the NOCODEASSIGN form and 2 for the plain form; this is only a
		    // starting value, because each path below either sets it or throws.
		    int alt5 = 2;
		    int LA5_0 = input.LA(1);

		    // The checks only peek with LA and consume nothing, so a throw from here leaves the
		    // stream at the VAR node for Recover.
		    if ( (LA5_0 == VAR) )
		    {
		        int LA5_1 = input.LA(2);

		        // LA(2) must be Down, meaning the VAR node has children.
		        if ( (LA5_1 == TokenTypes.Down) )
		        {
		            int LA5_2 = input.LA(3);

		            // LA(3) is the type token, either ID for a named type or BASETYPE.
		            if ( (LA5_2 == ID) )
		            {
		                int LA5_4 = input.LA(4);

		                // An LBRACKET RBRACKET pair after the type marks an array type, moving the
		                // name to LA(6) and the deciding token to LA(7); for example VAR Down ID
		                // LBRACKET RBRACKET ID NOCODEASSIGN gives alt5 = 1.
		                if ( (LA5_4 == LBRACKET) )
		                {
		                    int LA5_7 = input.LA(5);

		                    if ( (LA5_7 == RBRACKET) )
		                    {
		                        int LA5_9 = input.LA(6);

		                        if ( (LA5_9 == ID) )
		                        {
		                            int LA5_6 = input.LA(7);

		                            // NOCODEASSIGN picks the first form, while Up (no initializer)
		                            // or any expression start picks the second.
		                            if ( (LA5_6 == NOCODEASSIGN) )
		                            {
		                                alt5 = 1;
		                            }
		                            else if ( (LA5_6 == TokenTypes.Up || IsExpressionStart(LA5_6)) )
		                            {
		                                alt5 = 2;
		                            }
		                            else 
		                            {
		                                // Any other token fits neither form; the exception is
		                                // caught at the end of the method.
		                                NoViableAltException nvae_d5s6 =
		                                    new NoViableAltException("", 32, 6, input, 7);

		                                throw nvae_d5s6;
		                            }

		                        }
		                        else 
		                        {
		                            NoViableAltException nvae_d5s8 =
		                                new NoViableAltException("", 32, 8, input, 6);

		                            throw nvae_d5s8;
		                        }
		                    }
		                    else 
		                    {
		                        NoViableAltException nvae_d5s7 =
		                            new NoViableAltException("", 32, 5, input, 5);

		                        throw nvae_d5s7;
		                    }
		                }
		                else if ( (LA5_4 == ID) )
		                {
		                    // Without brackets the name sits at LA(4) and the deciding token at
		                    // LA(5); for example VAR Down ID ID Up gives alt5 = 2, a declaration
		                    // with no initial value.
		                    int LA5_5 = input.LA(5);

		                    if ( (LA5_5 == NOCODEASSIGN) )
		                    {
		                        alt5 = 1;
		                    }
		                    else if ( (LA5_5 == TokenTypes.Up || IsExpressionStart(LA5_5)) )
		                    {
		                        alt5 = 2;
		                    }
		                    else 
		                    {
		                        NoViableAltException nvae_d5s5 =
		                            new NoViableAltException("", 32, 6, input, 5);

		                        throw nvae_d5s5;
		                    }

		                }
		                else 
		                {
		                    NoViableAltException nvae_d5s4 =
		                        new NoViableAltException("", 32, 3, input, 4);

		                    throw nvae_d5s4;
		                }
		            }
		            else if ( (LA5_2 == BASETYPE) )
		            {
		                // Repeats the checks of the ID branch for a built-in base type.
		                int LA5_5 = input.LA(4);

		                if ( (LA5_5 == LBRACKET) )
		                {
		                    int LA5_8 = input.LA(5);

		                    if ( (LA5_8 == RBRACKET) )
		                    {
		                        int LA5_11 = input.LA(6);

		                        if ( (LA5_11 == ID) )
		                        {
		                            int LA5_12 = input.LA(7);

		                            if ( (LA5_12 == NOCODEASSIGN) )
		                            {
		                                alt5 = 1;
		                            }
		                            else if ( (LA5_12 == TokenTypes.Up || IsExpressionStart(LA5_12)) )
		                            {
		                                alt5 = 2;
		                            }
		                            else 
		                            {
		                                NoViableAltException nvae_d5s11 =
		                                    new NoViableAltException("", 32, 6, input, 7);

		                                throw nvae_d5s11;
		                            }

		                        }
		                        else 
		                        {
		                            NoViableAltException nvae_d5s10 =
		                                new NoViableAltException("", 32, 11, input, 6);

		                            throw nvae_d5s10;
		                        }
		                    }
		                    else 
		                    {
		                        NoViableAltException nvae_d5s9 =
		                            new NoViableAltException("", 32, 7, input, 5);

		                        throw nvae_d5s9;
		                    }
		                }
		                else if ( (LA5_5 == ID) )
		                {
		                    int LA5_6 = input.LA(5);

		                    if ( (LA5_6 == NOCODEASSIGN) )
		                    {
		                        alt5 = 1;
		                    }
		                    else if ( (LA5_6 == TokenTypes.Up || IsExpressionStart(LA5_6)) )
		                    {
		                        alt5 = 2;
		                    }
		                    else 
		                    {
		                        NoViableAltException nvae_d5s5 =
		                            new NoViableAltException("", 32, 6, input, 5);

		                        throw nvae_d5s5;
		                    }

		                }
		                else 
		                {
		                    NoViableAltException nvae_d5s4 =
		                        new NoViableAltException("", 32, 4, input, 4);

		                    throw nvae_d5s4;
		                }
		            }
		            else 
		            {
		                // A type token that is neither ID nor BASETYPE ends the decision here.
		                NoViableAltException nvae_d5s2 =
		                    new NoViableAltException("", 32, 2, input, 3);

		                throw nvae_d5s2;
		            }

		        }
		        else 
		        {
		            NoViableAltException nvae_d5s1 =
		                new NoViableAltException("", 32, 1, input, 2);

		            throw nvae_d5s1;
		        }
		    }
		    else 
		    {
		        NoViableAltException nvae_d5s0 =
		            new NoViableAltException("", 32, 0, input, 1);

		        throw nvae_d5s0;
		    }
		    // With the form chosen, the branch consumes the same subtree the lookahead just
		    // examined.
		    switch (alt5) 
		    	{
		    	case 1 :
		    	    // ^( VAR VAR type ID ^( NOCODEASSIGN ID expression ) )
		    	    {
		    	    // Down and Up are navigation tokens that bracket a node's children, so each
		    	    // Down matched in a branch needs a matching Up before the branch ends.
		    	    Match(input,VAR,Follow._VAR_in_localDefinition1776); 

		    	    Match(input, TokenTypes.Down, null); 
		    	    // PushFollow and PopFollow bracket each sub-rule call so that error recovery
		    	    // knows which tokens may follow it; they must stay paired.
		    	    PushFollow(Follow._type_in_localDefinition1778);
		    	    type2 = type();

		    	    PopFollow();

		    	    // The first ID after the type is the declared name, kept for the scope lookup
		    	    // below.
		    	    ID1=(global::Antlr.Runtime.Tree.CommonTree)Match(input,ID,Follow._ID_in_localDefinition1782); 
		    	    Match(input,NOCODEASSIGN,Follow._NOCODEASSIGN_in_localDefinition1785); 

		    	    Match(input, TokenTypes.Down, null); 
		    	    // The ID under NOCODEASSIGN is matched only to step past it; its text is not
		    	    // used.
		    	    Match(input,ID,Follow._ID_in_localDefinition1787);
		    	    	PushFollow(Follow._expression_in_localDefinition1789);
		    	    	ex = expression();

		    	    	PopFollow();


		    	    // The first Up closes the NOCODEASSIGN children and the second closes the VAR
		    	    // children.
		    	    Match(input, global::Antlr.Runtime.TokenTypes.Up, null); 

		    	    Match(input, global::Antlr.Runtime.TokenTypes.Up, null); 
		    	    	// The name is mangled by the scope of the innermost code block, so this
		    	    	// needs an enclosing code block to have pushed an entry on
		    	    	// codeBlock_stack.
		    	    	retval.VarName = codeBlock_stack.Peek().currentScope.GetMangledVariableName(ID1.Text);
		    	    	// ExprVar stays empty here even though an expression was read; only that
		    	    	// expression's template is passed back, in ExprST.
		    	    	retval.ExprVar = "";
		    	    	retval.ExprST = (ex != null ? ex.Template : null);
		    	    	// Both forms build the same "localDef" template from the type string and
		    	    	// the mangled name, while the initial value travels separately in ExprVar
		    	    	// and ExprST.
		    	    	retval.Template =  TemplateGroup.GetInstanceOf("localDef", new Dictionary<string, object>() {{"type", (type2 != null ? type2.TypeString : default(string))}, {"name", retval.VarName}});

		    	    }
		    	    break;
		    	case 2 :
		    	    // ^( VAR VAR array_type= type ID (as= expression )? )
		    	    {
		    	    Match(input,VAR,Follow._VAR_in_localDefinition1824); 

		    	    Match(input, TokenTypes.Down, null); 
		    	    PushFollow(Follow._type_in_localDefinition1826);
		    	    array_type = type();

		    	    PopFollow();

		    	    ID1=(global::Antlr.Runtime.Tree.CommonTree)Match(input,ID,Follow._ID_in_localDefinition1830); 
		    	    // (as= expression )?
		    	    int alt1 = 2;
		    	    // The optional initializer is taken only if the next token can start an
		    	    // expression; otherwise alt1 stays 2 and the switch below does nothing.
		    	    int LA1_0 = input.LA(1);

		    	    if ( (IsExpressionStart(LA1_0)) )
		    	    {
		    	        alt1 = 1;
		    	    }
		    	    switch (alt1) 
		    	    {
		    	        case 1 :
		    	            {
		    	            	PushFollow(Follow._expression_in_localDefinition1833);
		    	            	@as = expression();

		    	            	PopFollow();


		    	            }
		    	            break;

		    	    }


		    	    // Closes the VAR node's children, whether or not an initializer was read.
		    	    Match(input, global::Antlr.Runtime.TokenTypes.Up, null); 
		    	    	retval.VarName = codeBlock_stack.Peek().currentScope.GetMangledVariableName(ID1.Text);
		    	    	// A non-null Start on the initializer's result shows that an expression
		    	    	// was actually matched; @as stays at its default when the initializer was
		    	    	// skipped.
		    	    	if((@as != null ? @as.Start : null) != null) { 
		    	    		retval.ExprVar = (@as != null ? @as.RetValue : default(string));
		    	    		retval.ExprST = (@as != null ? @as.Template : null);
		    	    		// In both cases LineNo comes from the name token, not from the
		    	    		// expression.
		    	    		retval.LineNo = ID1.Line;
		    	    	} else { 
		    	    		// Without an initializer, ExprVar is empty and ExprST is null.
		    	    		retval.ExprVar = "";
		    	    		retval.ExprST = null;
		    	    		retval.LineNo = ID1.Line;
		    	    	}
		    	    	retval.Template =  TemplateGroup.GetInstanceOf("localDef", new Dictionary<string, object>() {{"type", (array_type != null ? array_type.TypeString : default(string))}, {"name", retval.VarName}});

		    	    }
		    	    break;

		    	}
		}
		catch (global::Antlr.Runtime.RecognitionException re) 
		{
			// ReportError records the problem and Recover skips input to resynchronize; fields
			// assigned after the failure point keep their initial values.
			ReportError(re);
			Recover(input,re);
		}
		finally 
		{
		}
		// The caller receives retval both on success and after a recovered failure.
		return retval;
	}
	// $ANTLR end "localDefinition"

}
}
