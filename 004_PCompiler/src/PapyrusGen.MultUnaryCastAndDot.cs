/*
 * Turns expression subtrees into instruction templates and names the variable that holds each
 * result. The four rules form a chain: mult_expression calls unary_expression, which calls
 * cast_atom, which calls dot_atom. At each level an operator node is matched, or the rule passes
 * the result of the next level up unchanged. An operator node's first child is an ID whose mangled
 * name becomes the target variable. The operand rules' RetValue and Template are passed into a
 * twoOpCommand, singleOpCommand, cast or isCheck template. Every rule reads the current scope from
 * the top of codeBlock_stack, so a code block must be pushed before any of them runs.
 */
using System.Collections.Generic;
using Antlr.Runtime;
using Antlr.Runtime.Tree;
using Antlr3.ST;
using Antlr3.ST.Language;

namespace PCompiler
{
    public partial class PapyrusGen : TreeParser
    {
        // $ANTLR start "mult_expression"
        [GrammarRule("mult_expression")]
        private mult_expression_return mult_expression()
        {
            // Returns a value with RetValue, the variable or literal that holds the result, and
            // Template, the instructions that compute it. The operand rules' results come back in
            // the same shape.
            mult_expression_return RetVal = new mult_expression_return(this);
            // Records the first node of this rule's subtree in the result, as every rule here does
            // before it consumes input.
            RetVal.Start = (CommonTree)input.LT(1);
            CommonTree IMULTIPLY1 = null;
            CommonTree id = null;
            CommonTree FMULTIPLY4 = null;
            CommonTree id2 = null;
            CommonTree IDIVIDE7 = null;
            CommonTree id3 = null;
            CommonTree FDIVIDE10 = null;
            CommonTree id4 = null;
            CommonTree MOD13 = null;
            CommonTree id5 = null;
            // The left operand comes from a recursive call, so a chain such as a * b * c is a tree
            // whose first operand child is itself a multiplicative node.
            mult_expression_return x = null;
            unary_expression_return y = default;
            unary_expression_return unary_expression16 = default;
            try
            {
                // This starting value is always replaced by the lookahead switch or skipped by its
                // exception, so it never picks an alternative.
                int alt2 = 6;
                try
                {
                    // Looks at the next node's type without consuming it; a single node of
                    // lookahead is enough because each operator is the root of its own subtree.
                    switch (input.LA(1))
                    {
                        case IMULTIPLY:
                        {
                            alt2 = 1;
                        }
                        break;
                        case FMULTIPLY:
                        {
                            alt2 = 2;
                        }
                        break;
                        case IDIVIDE:
                        {
                            alt2 = 3;
                        }
                        break;
                        case FDIVIDE:
                        {
                            alt2 = 4;
                        }
                        break;
                        case MOD:
                        {
                            alt2 = 5;
                        }
                        break;
                        // Every token type that can start a unary_expression; it must match the
                        // set unary_expression accepts, and any change there must be made here as
                        // well.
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
                        case FLOAT:
                        case FNEGATE:
                        case ID:
                        case INEGATE:
                        case INTEGER:
                        case IS:
                        case LENGTH:
                        case NEWARRAY:
                        case NEWSTRUCT:
                        case NONE:
                        case NOT:
                        case PAREXPR:
                        case PROPGET:
                        case STRING:
                        case STRUCTGET:
                        {
                            alt2 = 6;
                        }
                        break;
                        // Any other node type cannot start this rule; the exception is a
                        // RecognitionException, so the catch below reports it and the rule returns
                        // a result with no template.
                        default:
                            {
                                NoViableAltException nvae =
                                    new NoViableAltException("", 40, 0, input, 1);
                                throw nvae;
                            }
                    }
                }
                finally
                {
                }
                // Each of the first five alternatives matches one operator tree with the same
                // layout and differs only in the command name written into the template.
                switch (alt2)
                {
                    case 1:
                        // ^( IMULTIPLY ID mult_expression unary_expression )
                        {
                            {
                                // Consumes the operator root; its token is kept only so its Line
                                // can be written into the instruction as lineNo.
                                IMULTIPLY1 = (CommonTree)Match(input, IMULTIPLY, Follow._IMULTIPLY_in_mult_expression3087);
                                // Down and Up bracket the operator's children; if the child count
                                // or order differs from ID, operand, operand, Match raises a
                                // RecognitionException.
                                Match(input, TokenTypes.Down, null);
                                // This ID child names the temporary variable that receives the
                                // product, not an operand.
                                id = (CommonTree)Match(input, ID, Follow._ID_in_mult_expression3089);
                                // PushFollow and PopFollow must stay paired around each sub-rule
                                // call, because the follow stack guides error recovery inside the
                                // callee.
                                PushFollow(Follow._mult_expression_in_mult_expression3093);
                                x = mult_expression();
                                PopFollow();
                                PushFollow(Follow._unary_expression_in_mult_expression3097);
                                // The right operand is parsed as a unary_expression, so it cannot
                                // be another multiplicative node unless that node comes through a
                                // deeper rule.
                                y = unary_expression();
                                PopFollow();
                                Match(input, TokenTypes.Up, null);
                            }
                            // The target is the ID text mangled by the scope at the top of
                            // codeBlock_stack; the same mangled name becomes RetValue, so an
                            // enclosing expression reads the product from this variable.
                            RetVal.RetValue = codeBlock_stack.Peek().currentScope.GetMangledVariableName(id.Text);
                            {
                                // TEMPLATE REWRITE
                                // -> twoOpCommand(command=\"IMULTIPLY\", target=$RetValue, arg1=$mult_expression.RetValue, arg2=$unary_expression.RetValue, extraExpressions1=$mult_expression.Template, extraExpressions2=$unary_expression.Template, lineNo=$IMULTIPLY.Line)
                                {
                                    // Worked example: for IMULTIPLY with ID t2, a left child that
                                    // yields variable t1 and a right child that is the constant 3,
                                    // arg1 is t1 and arg2 is the text 3. extraExpressions1 holds
                                    // the left child's instructions and extraExpressions2 is null.
                                    // The target is t2 after mangling.
                                    RetVal.Template = TemplateGroup.GetInstanceOf("twoOpCommand", new Dictionary<string, object> { { "command", "IMULTIPLY" }, { "target", RetVal.RetValue }, { "arg1", (x != null ? x.RetValue : null) }, { "arg2", (y != null ? y.RetValue : null) }, { "extraExpressions1", (x != null ? x.Template : null) }, { "extraExpressions2", (y != null ? y.Template : null) }, { "lineNo", IMULTIPLY1.Line } });
                                }
                            }
                        }
                        break;
                    case 2:
                        // ^( FMULTIPLY ID mult_expression unary_expression )
                        {
                            {
                                // The same steps as IMULTIPLY, but the command becomes FMULTIPLY;
                                // the kind of operator is taken from the node type, not from the
                                // operand types.
                                FMULTIPLY4 = (CommonTree)Match(input, FMULTIPLY, Follow._FMULTIPLY_in_mult_expression3152);
                                Match(input, TokenTypes.Down, null);
                                id2 = (CommonTree)Match(input, ID, Follow._ID_in_mult_expression3154);
                                PushFollow(Follow._mult_expression_in_mult_expression3158);
                                x = mult_expression();
                                PopFollow();
                                PushFollow(Follow._unary_expression_in_mult_expression3162);
                                y = unary_expression();
                                PopFollow();
                                Match(input, TokenTypes.Up, null);
                            }
                            RetVal.RetValue = codeBlock_stack.Peek().currentScope.GetMangledVariableName(id2.Text);
                            {
                                // TEMPLATE REWRITE
                                // -> twoOpCommand(command=\"FMULTIPLY\", target=$RetValue, arg1=$mult_expression.RetValue, arg2=$unary_expression.RetValue, extraExpressions1=$mult_expression.Template, extraExpressions2=$unary_expression.Template, lineNo=$FMULTIPLY.Line)
                                {
                                    // Identical to the IMULTIPLY template apart from the command
                                    // name and the line taken from the FMULTIPLY node.
                                    RetVal.Template = TemplateGroup.GetInstanceOf("twoOpCommand", new Dictionary<string, object> { { "command", "FMULTIPLY" }, { "target", RetVal.RetValue }, { "arg1", (x != null ? x.RetValue : null) }, { "arg2", (y != null ? y.RetValue : null) }, { "extraExpressions1", (x != null ? x.Template : null) }, { "extraExpressions2", (y != null ? y.Template : null) }, { "lineNo", FMULTIPLY4.Line } });
                                }
                            }
                        }
                        break;
                    case 3:
                        // ^( IDIVIDE ID mult_expression unary_expression )
                        {
                            {
                                // Same layout as the multiply cases: the operator node, then the
                                // target ID, the left operand and the right operand.
                                IDIVIDE7 = (CommonTree)Match(input, IDIVIDE, Follow._IDIVIDE_in_mult_expression3217);
                                Match(input, TokenTypes.Down, null);
                                id3 = (CommonTree)Match(input, ID, Follow._ID_in_mult_expression3219);
                                PushFollow(Follow._mult_expression_in_mult_expression3223);
                                x = mult_expression();
                                PopFollow();
                                PushFollow(Follow._unary_expression_in_mult_expression3227);
                                y = unary_expression();
                                PopFollow();
                                Match(input, TokenTypes.Up, null);
                            }
                            RetVal.RetValue = codeBlock_stack.Peek().currentScope.GetMangledVariableName(id3.Text);
                            {
                                // TEMPLATE REWRITE
                                // -> twoOpCommand(command=\"IDIVIDE\", target=$RetValue, arg1=$mult_expression.RetValue, arg2=$unary_expression.RetValue, extraExpressions1=$mult_expression.Template, extraExpressions2=$unary_expression.Template, lineNo=$IDIVIDE.Line)
                                {
                                    // Emits IDIVIDE; nothing here checks for a zero divisor, and
                                    // the operands are passed on as the names the sub-rules
                                    // return.
                                    RetVal.Template = TemplateGroup.GetInstanceOf("twoOpCommand", new Dictionary<string, object> { { "command", "IDIVIDE" }, { "target", RetVal.RetValue }, { "arg1", (x != null ? x.RetValue : null) }, { "arg2", (y != null ? y.RetValue : null) }, { "extraExpressions1", (x != null ? x.Template : null) }, { "extraExpressions2", (y != null ? y.Template : null) }, { "lineNo", IDIVIDE7.Line } });
                                }
                            }
                        }
                        break;
                    case 4:
                        // ^( FDIVIDE ID mult_expression unary_expression )
                        {
                            {
                                // Same match sequence as the other binary cases, bound to the
                                // FDIVIDE node.
                                FDIVIDE10 = (CommonTree)Match(input, FDIVIDE, Follow._FDIVIDE_in_mult_expression3282);
                                Match(input, TokenTypes.Down, null);
                                id4 = (CommonTree)Match(input, ID, Follow._ID_in_mult_expression3284);
                                PushFollow(Follow._mult_expression_in_mult_expression3288);
                                x = mult_expression();
                                PopFollow();
                                PushFollow(Follow._unary_expression_in_mult_expression3292);
                                y = unary_expression();
                                PopFollow();
                                Match(input, TokenTypes.Up, null);
                            }
                            RetVal.RetValue = codeBlock_stack.Peek().currentScope.GetMangledVariableName(id4.Text);
                            {
                                // TEMPLATE REWRITE
                                // -> twoOpCommand(command=\"FDIVIDE\", target=$RetValue, arg1=$mult_expression.RetValue, arg2=$unary_expression.RetValue, extraExpressions1=$mult_expression.Template, extraExpressions2=$unary_expression.Template, lineNo=$FDIVIDE.Line)
                                {
                                    // Emits FDIVIDE, with the line number taken from the FDIVIDE
                                    // node.
                                    RetVal.Template = TemplateGroup.GetInstanceOf("twoOpCommand", new Dictionary<string, object> { { "command", "FDIVIDE" }, { "target", RetVal.RetValue }, { "arg1", (x != null ? x.RetValue : null) }, { "arg2", (y != null ? y.RetValue : null) }, { "extraExpressions1", (x != null ? x.Template : null) }, { "extraExpressions2", (y != null ? y.Template : null) }, { "lineNo", FDIVIDE10.Line } });
                                }
                            }
                        }
                        break;
                    case 5:
                        // ^( MOD ID mult_expression unary_expression )
                        {
                            {
                                // Matches the MOD subtree; this is the only case where the command
                                // written out is not the node type's own name.
                                MOD13 = (CommonTree)Match(input, MOD, Follow._MOD_in_mult_expression3347);
                                Match(input, TokenTypes.Down, null);
                                id5 = (CommonTree)Match(input, ID, Follow._ID_in_mult_expression3349);
                                PushFollow(Follow._mult_expression_in_mult_expression3353);
                                x = mult_expression();
                                PopFollow();
                                PushFollow(Follow._unary_expression_in_mult_expression3357);
                                y = unary_expression();
                                PopFollow();
                                Match(input, TokenTypes.Up, null);
                            }
                            RetVal.RetValue = codeBlock_stack.Peek().currentScope.GetMangledVariableName(id5.Text);
                            {
                                // TEMPLATE REWRITE
                                // -> twoOpCommand(command=\"IMOD\", target=$RetValue, arg1=$mult_expression.RetValue, arg2=$unary_expression.RetValue, extraExpressions1=$mult_expression.Template, extraExpressions2=$unary_expression.Template, lineNo=$MOD.Line)
                                {
                                    // MOD nodes emit the command string IMOD, so the template
                                    // receives IMOD and not MOD.
                                    RetVal.Template = TemplateGroup.GetInstanceOf("twoOpCommand", new Dictionary<string, object> { { "command", "IMOD" }, { "target", RetVal.RetValue }, { "arg1", (x != null ? x.RetValue : null) }, { "arg2", (y != null ? y.RetValue : null) }, { "extraExpressions1", (x != null ? x.Template : null) }, { "extraExpressions2", (y != null ? y.Template : null) }, { "lineNo", MOD13.Line } });
                                }
                            }
                        }
                        break;
                    case 6:
                        // unary_expression
                        {
                            // With no multiplicative operator, the subtree is a plain
                            // unary_expression, and its result is forwarded without a new
                            // instruction or target variable.
                            PushFollow(Follow._unary_expression_in_mult_expression3411);
                            unary_expression16 = unary_expression();
                            PopFollow();
                            // If unary_expression is given, RetValue and Template pass straight
                            // through, so a bare operand adds no temporary variable of its own.
                            RetVal.RetValue = (unary_expression16 != null ? unary_expression16.RetValue : null);
                            {
                                RetVal.Template = (unary_expression16 != null ? unary_expression16.Template : null);
                            }
                        }
                        break;
                }
            }
            catch (RecognitionException e)
            {
                // Reports the error and then skips input to resynchronize; RetVal is still
                // returned, so a caller may get a result whose RetValue or Template was never set.
                ReportError(e);
                Recover(input, e);
            }
            finally
            {
            }
            // On success, RetValue names where the result is stored and Template holds every
            // instruction needed to compute it, including the operands' instructions.
            return RetVal;
        }
        // $ANTLR start "unary_expression"
        [GrammarRule("unary_expression")]
        private unary_expression_return unary_expression()
        {
            // Handles integer negation, float negation and logical not, each with one cast_atom
            // operand, or passes a cast_atom through unchanged.
            unary_expression_return RetVal = new unary_expression_return(this);
            RetVal.Start = (CommonTree)input.LT(1);
            CommonTree INEGATE1 = null;
            CommonTree id = null;
            CommonTree FNEGATE3 = null;
            CommonTree id2 = null;
            CommonTree NOT5 = null;
            CommonTree id3 = null;
            cast_atom_return source = default;
            cast_atom_return source2 = default;
            cast_atom_return source3 = default;
            cast_atom_return cast_atom7 = default;
            try
            {
                int alt3 = 4;
                try
                {
                    // Three operator node types choose the single-operand forms; the rest go to
                    // cast_atom.
                    switch (input.LA(1))
                    {
                        case INEGATE:
                        {
                            alt3 = 1;
                        }
                        break;
                        case FNEGATE:
                        {
                            alt3 = 2;
                        }
                        break;
                        case NOT:
                        {
                            alt3 = 3;
                        }
                        break;
                        // The token types that can start a cast_atom; this set must match what
                        // cast_atom accepts and the pass-through set in mult_expression.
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
                        case FLOAT:
                        case ID:
                        case INTEGER:
                        case IS:
                        case LENGTH:
                        case NEWARRAY:
                        case NEWSTRUCT:
                        case NONE:
                        case PAREXPR:
                        case PROPGET:
                        case STRING:
                        case STRUCTGET:
                        {
                            alt3 = 4;
                        }
                        break;
                        // Any token outside these sets cannot start this rule, so it is reported
                        // through the catch below.
                        default:
                            {
                                NoViableAltException nvae =
                                    new NoViableAltException("", 41, 0, input, 1);
                                throw nvae;
                            }
                    }
                }
                finally
                {
                }
                switch (alt3)
                {
                    case 1:
                        // ^( INEGATE ID cast_atom )
                        {
                            {
                                // Matches ^(INEGATE ID cast_atom); the ID is the target variable
                                // and the cast_atom is the value being negated.
                                INEGATE1 = (CommonTree)Match(input, INEGATE, Follow._INEGATE_in_unary_expression3434);
                                Match(input, TokenTypes.Down, null);
                                id = (CommonTree)Match(input, ID, Follow._ID_in_unary_expression3436);
                                PushFollow(Follow._cast_atom_in_unary_expression3438);
                                source = cast_atom();
                                PopFollow();
                                Match(input, TokenTypes.Up, null);
                            }
                            // The negated value is written to the mangled ID variable, and that
                            // name is what enclosing rules receive as the operand.
                            RetVal.RetValue = codeBlock_stack.Peek().currentScope.GetMangledVariableName(id.Text);
                            {
                                // TEMPLATE REWRITE
                                // -> singleOpCommand(command=\"INEGATE\", target=$RetValue, source=$cast_atom.RetValue, extraExpressions=$cast_atom.Template, lineNo=$INEGATE.Line)
                                {
                                    // singleOpCommand takes one source plus that source's own
                                    // instructions as extraExpressions, so a nested cast or member
                                    // access is computed before it is negated.
                                    RetVal.Template = TemplateGroup.GetInstanceOf("singleOpCommand", new Dictionary<string, object> { { "command", "INEGATE" }, { "target", RetVal.RetValue }, { "source", (source != null ? source.RetValue : null) }, { "extraExpressions", (source != null ? source.Template : null) }, { "lineNo", INEGATE1.Line } });
                                }
                            }
                        }
                        break;
                    case 2:
                        // ^( FNEGATE ID cast_atom )
                        {
                            {
                                // Same structure as INEGATE; only the command name changes to
                                // FNEGATE.
                                FNEGATE3 = (CommonTree)Match(input, FNEGATE, Follow._FNEGATE_in_unary_expression3483);
                                Match(input, TokenTypes.Down, null);
                                id2 = (CommonTree)Match(input, ID, Follow._ID_in_unary_expression3485);
                                PushFollow(Follow._cast_atom_in_unary_expression3487);
                                source2 = cast_atom();
                                PopFollow();
                                Match(input, TokenTypes.Up, null);
                            }
                            RetVal.RetValue = codeBlock_stack.Peek().currentScope.GetMangledVariableName(id2.Text);
                            {
                                // TEMPLATE REWRITE
                                // -> singleOpCommand(command=\"FNEGATE\", target=$RetValue, source=$cast_atom.RetValue, extraExpressions=$cast_atom.Template, lineNo=$FNEGATE.Line)
                                {
                                    // Emits FNEGATE with the cast_atom's value as source, and
                                    // lineNo taken from the FNEGATE node.
                                    RetVal.Template = TemplateGroup.GetInstanceOf("singleOpCommand", new Dictionary<string, object> { { "command", "FNEGATE" }, { "target", RetVal.RetValue }, { "source", (source2 != null ? source2.RetValue : null) }, { "extraExpressions", (source2 != null ? source2.Template : null) }, { "lineNo", FNEGATE3.Line } });
                                }
                            }
                        }
                        break;
                    case 3:
                        // ^( NOT ID cast_atom )
                        {
                            {
                                // Logical not uses the same single-operand layout: the target ID,
                                // then one cast_atom.
                                NOT5 = (CommonTree)Match(input, NOT, Follow._NOT_in_unary_expression3532);
                                Match(input, TokenTypes.Down, null);
                                id3 = (CommonTree)Match(input, ID, Follow._ID_in_unary_expression3534);
                                PushFollow(Follow._cast_atom_in_unary_expression3536);
                                source3 = cast_atom();
                                PopFollow();
                                Match(input, TokenTypes.Up, null);
                            }
                            RetVal.RetValue = codeBlock_stack.Peek().currentScope.GetMangledVariableName(id3.Text);
                            {
                                // TEMPLATE REWRITE
                                // -> singleOpCommand(command=\"NOT\", target=$RetValue, source=$cast_atom.RetValue, extraExpressions=$cast_atom.Template, lineNo=$NOT.Line)
                                {
                                    // Emits NOT into the mangled target variable, carrying the
                                    // operand's own instructions as extraExpressions.
                                    RetVal.Template = TemplateGroup.GetInstanceOf("singleOpCommand", new Dictionary<string, object> { { "command", "NOT" }, { "target", RetVal.RetValue }, { "source", (source3 != null ? source3.RetValue : null) }, { "extraExpressions", (source3 != null ? source3.Template : null) }, { "lineNo", NOT5.Line } });
                                }
                            }
                        }
                        break;
                    case 4:
                        // cast_atom
                        {
                            // A plain cast_atom needs no instruction here; its RetValue and
                            // Template are returned as they are.
                            PushFollow(Follow._cast_atom_in_unary_expression3580);
                            cast_atom7 = cast_atom();
                            PopFollow();
                            RetVal.RetValue = (cast_atom7 != null ? cast_atom7.RetValue : null);
                            {
                                RetVal.Template = (cast_atom7 != null ? cast_atom7.Template : null);
                            }
                        }
                        break;
                }
            }
            catch (RecognitionException e)
            {
                // Reports the error and recovers, then returns the partial result, as
                // mult_expression does.
                ReportError(e);
                Recover(input, e);
            }
            finally
            {
            }
            return RetVal;
        }
        // $ANTLR start "cast_atom"
        [GrammarRule("cast_atom")]
        private cast_atom_return cast_atom()
        {
            // Handles an AS cast and an IS type check, each on a dot_atom, or passes a dot_atom
            // through.
            cast_atom_return RetVal = new cast_atom_return(this);
            RetVal.Start = (CommonTree)input.LT(1);
            CommonTree AS17 = null;
            CommonTree id = null;
            CommonTree IS20 = null;
            CommonTree id2 = null;
            dot_atom_return dot_atom18 = default;
            dot_atom_return dot_atom21 = default;
            type_return type22 = default;
            dot_atom_return dot_atom23 = default;
            try
            {
                int alt3 = 3;
                try
                {
                    // AS and IS pick the two operator forms; every other accepted node type starts
                    // a dot_atom.
                    switch (input.LA(1))
                    {
                        case AS:
                        {
                            alt3 = 1;
                        }
                        break;
                        case IS:
                        {
                            alt3 = 2;
                        }
                        break;
                        // This set is the union of the three dot_atom lookahead sets; if it
                        // diverges from them, the error is reported here rather than in dot_atom.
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
                        case BOOL:
                        case CALL:
                        case CALLGLOBAL:
                        case CALLPARENT:
                        case DOT:
                        case FLOAT:
                        case ID:
                        case INTEGER:
                        case LENGTH:
                        case NEWARRAY:
                        case NEWSTRUCT:
                        case NONE:
                        case PAREXPR:
                        case PROPGET:
                        case STRING:
                        case STRUCTGET:
                        {
                            alt3 = 3;
                        }
                        break;
                        default:
                            {
                                NoViableAltException nvae =
                                    new NoViableAltException("", 42, 0, input, 1);
                                throw nvae;
                            }
                    }
                }
                finally
                {
                }
                switch (alt3)
                {
                    case 1:
                        // ^( AS ID dot_atom )
                        {
                            {
                                // Matches ^(AS ID dot_atom); the ID child is the target variable
                                // that receives the converted value.
                                AS17 = (CommonTree)Match(input, AS, Follow._AS_in_cast_atom3603);
                                Match(input, TokenTypes.Down, null);
                                id = (CommonTree)Match(input, ID, Follow._ID_in_cast_atom3605);
                                PushFollow(Follow._dot_atom_in_cast_atom3607);
                                dot_atom18 = dot_atom();
                                PopFollow();
                                Match(input, TokenTypes.Up, null);
                            }
                            // The cast's result variable is the mangled ID, so the variable takes
                            // its target type from however that ID was declared in scope.
                            RetVal.RetValue = codeBlock_stack.Peek().currentScope.GetMangledVariableName(id.Text);
                            {
                                // TEMPLATE REWRITE
                                // -> cast(target=$RetValue, source=$dot_atom.RetValue, extraExpressions=$dot_atom.Template, lineNo=$AS.Line)
                                {
                                    // The cast template gets no separate type argument; the target
                                    // variable is the only place the destination type can come
                                    // from.
                                    RetVal.Template = TemplateGroup.GetInstanceOf("cast", new Dictionary<string, object> { { "target", RetVal.RetValue }, { "source", (dot_atom18 != null ? dot_atom18.RetValue : null) }, { "extraExpressions", (dot_atom18 != null ? dot_atom18.Template : null) }, { "lineNo", AS17.Line } });
                                }
                            }
                        }
                        break;
                    case 2:
                        // ^( IS ID dot_atom type )
                        {
                            {
                                // Matches ^(IS ID dot_atom type); the type child is the type being
                                // tested and the ID receives the result of the check.
                                IS20 = (CommonTree)Match(input, IS, Follow._IS_in_cast_atom3647);
                                Match(input, TokenTypes.Down, null);
                                id2 = (CommonTree)Match(input, ID, Follow._ID_in_cast_atom3649);
                                PushFollow(Follow._dot_atom_in_cast_atom3651);
                                dot_atom21 = dot_atom();
                                PopFollow();
                                // The type rule is called only to obtain TypeString, which is
                                // passed into the template as the type to test against.
                                PushFollow(Follow._type_in_cast_atom3653);
                                type22 = type();
                                PopFollow();
                                Match(input, TokenTypes.Up, null);
                            }
                            RetVal.RetValue = codeBlock_stack.Peek().currentScope.GetMangledVariableName(id2.Text);
                            {
                                // TEMPLATE REWRITE
                                // -> isCheck(target=$RetValue, source=$dot_atom.RetValue, type=$type.TypeString, extraExpressions=$dot_atom.Template, lineNo=$IS.Line)
                                {
                                    // isCheck writes the result of testing source against type
                                    // into the target; if type returns null, the template receives
                                    // a null type.
                                    RetVal.Template = TemplateGroup.GetInstanceOf("isCheck", new Dictionary<string, object> { { "target", RetVal.RetValue }, { "source", (dot_atom21 != null ? dot_atom21.RetValue : null) }, { "type", (type22 != null ? type22.TypeString : null) }, { "extraExpressions", (dot_atom21 != null ? dot_atom21.Template : null) }, { "lineNo", IS20.Line } });
                                }
                            }
                        }
                        break;
                    case 3:
                        // dot_atom
                        {
                            // A bare dot_atom produces no instruction and forwards its value and
                            // template unchanged.
                            PushFollow(Follow._dot_atom_in_cast_atom3697);
                            dot_atom23 = dot_atom();
                            PopFollow();
                            RetVal.RetValue = (dot_atom23 != null ? dot_atom23.RetValue : null);
                            {
                                RetVal.Template = (dot_atom23 != null ? dot_atom23.Template : null);
                            }
                        }
                        break;
                }
            }
            catch (RecognitionException e)
            {
                // Reports the error and recovers, then returns whatever was set before the error.
                ReportError(e);
                Recover(input, e);
            }
            finally
            {
            }
            return RetVal;
        }
        // $ANTLR start "dot_atom"
        [GrammarRule("dot_atom")]
        private dot_atom_return dot_atom()
        {
            // Resolves member-access chains, array or identifier atoms, and constants. It is the
            // innermost rule of the chain shown here.
            dot_atom_return RetVal = new dot_atom_return(this);
            RetVal.Start = (CommonTree)input.LT(1);
            dot_atom_return dot_atom24 = default;
            array_func_or_id_return array_func_or_id25 = default;
            array_atom_return array_atom26 = default;
            TemplateTreeRuleReturnScope<StringTemplate, CommonTree> constant27 = default;
            try
            {
                int alt4 = 3;
                try
                {
                    // The lookahead splits three ways: a DOT node, the set that starts an
                    // array_atom, and the set that starts a constant. The two sets have no type in
                    // common, so a single node of lookahead is enough.
                    switch (input.LA(1))
                    {
                        case DOT:
                        {
                            alt4 = 1;
                        }
                        break;
                        // These node types go to array_atom; adding a type here also means adding
                        // it to the lookahead sets of every enclosing rule.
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
                        case CALL:
                        case CALLGLOBAL:
                        case CALLPARENT:
                        case ID:
                        case LENGTH:
                        case NEWARRAY:
                        case NEWSTRUCT:
                        case PAREXPR:
                        case PROPGET:
                        case STRUCTGET:
                        {
                            alt4 = 2;
                        }
                        break;
                        // These node types start a constant; a constant's value is used as its
                        // literal text, not as a variable.
                        case BOOL:
                        case FLOAT:
                        case INTEGER:
                        case NONE:
                        case STRING:
                        {
                            alt4 = 3;
                        }
                        break;
                        default:
                            {
                                NoViableAltException nvae =
                                    new NoViableAltException("", 43, 0, input, 1);
                                throw nvae;
                            }
                    }
                }
                finally
                {
                }
                switch (alt4)
                {
                    case 1:
                        // ^( DOT dot_atom array_func_or_id )
                        {
                            {
                                // A DOT node takes no target ID, so member access creates no
                                // temporary here; the member rule's result is used as the value.
                                Match(input, DOT, Follow._DOT_in_dot_atom3720);
                                Match(input, TokenTypes.Down, null);
                                PushFollow(Follow._dot_atom_in_dot_atom3724);
                                // The left side recurses into dot_atom, so a.b.c arrives as a DOT
                                // node whose first child is the DOT node for a.b.
                                dot_atom24 = dot_atom();
                                PopFollow();
                                PushFollow(Follow._array_func_or_id_in_dot_atom3728);
                                // The right side is the member being accessed, which may be an
                                // array element, a call or a plain identifier.
                                array_func_or_id25 = array_func_or_id();
                                PopFollow();
                                Match(input, TokenTypes.Up, null);
                            }
                            // The value of the whole chain is the value of its last member; the
                            // left side's RetValue is not taken, but its Template is kept.
                            RetVal.RetValue = (array_func_or_id25 != null ? array_func_or_id25.RetValue : null);
                            {
                                // TEMPLATE REWRITE
                                // -> dot(aTemplate=$dot_atom.Template, bTemplate=$array_func_or_id.Template)
                                {
                                    // dot combines the left side's instructions with the member's
                                    // instructions. For a.b.c the inner dot covers a.b, and the
                                    // outer dot adds c and yields c's result.
                                    RetVal.Template = TemplateGroup.GetInstanceOf("dot", new Dictionary<string, object> { { "aTemplate", (dot_atom24 != null ? dot_atom24.Template : null) }, { "bTemplate", (array_func_or_id25 != null ? array_func_or_id25.Template : null) } });
                                }
                            }
                        }
                        break;
                    case 2:
                        // array_atom
                        {
                            // array_atom's value and template pass through unchanged.
                            PushFollow(Follow._array_atom_in_dot_atom3757);
                            array_atom26 = array_atom();
                            PopFollow();
                            RetVal.RetValue = (array_atom26 != null ? array_atom26.RetValue : null);
                            {
                                RetVal.Template = (array_atom26 != null ? array_atom26.Template : null);
                            }
                        }
                        break;
                    case 3:
                        // constant
                        {
                            // Only the constant's parse result is used; its template is not read.
                            PushFollow(Follow._constant_in_dot_atom3768);
                            constant27 = constant();
                            PopFollow();
                            // The literal text of the constant's first node becomes the operand
                            // itself. No template is set here, so an enclosing rule receives a
                            // null extraExpressions for it. For example, a constant 3 gives
                            // RetValue "3".
                            RetVal.RetValue = (constant27 != null ? constant27.Start : null).Text;
                        }
                        break;
                }
            }
            catch (RecognitionException e)
            {
                // Reports the error and recovers; after that the result's value and template may
                // both be unset.
                ReportError(e);
                Recover(input, e);
            }
            finally
            {
            }
            // Returns the member chain's final value along with the combined instructions for the
            // whole chain.
            return RetVal;
        }
    }
}
