/*
 * Type-checks and rebuilds binary arithmetic subtrees while walking an already-built tree.
 * add_expression handles PLUS and MINUS nodes and hands anything else to mult_expression, which
 * handles MULT, DIVIDE and MOD and hands anything else to unary_expression. Each rule matches the
 * operator node and steps into its children. It walks the left child through the same rule and the
 * right child through the next tighter rule, then uses helpers to choose the result type and
 * allocate a temporary in the current code block's scope and temp-variable table. It replaces the
 * operator with an operation-specific node holding the temporary's ID and both operand trees, and
 * returns the type, temporary name and token to its caller.
 */
using System.Collections.Generic;
using System.Text.RegularExpressions;
using Antlr.Runtime;
using ITree = Antlr.Runtime.Tree.ITree;
using Hashtable = System.Collections.Hashtable;
using Antlr.Runtime.Tree;
using CommonTree = Antlr.Runtime.Tree.CommonTree;


namespace  PCompiler {
using System;
using System.Collections;
 using IDictionary						= System.Collections.IDictionary;
 using DictionaryEntry          			= System.Collections.DictionaryEntry;
 using List                                = System.Collections.IList;
 using ArrayList                           = System.Collections.ArrayList;

using Antlr.Runtime.Tree;
using Antlr.Runtime;
using Antlr.Runtime.Misc;

using System.Collections.Generic;

public partial class PapyrusTypeWalker : Antlr.Runtime.Tree.TreeParser {

    // $ANTLR start "add_expression"
    [GrammarRule("add_expression")]
    private PapyrusTypeWalker.add_expression_return add_expression() {
        // Each call pushes its own scope frame and pops it in the finally block. The recursive
        // call for the left operand therefore gets its own bisInt, bisConcat, paTree and pbTree,
        // and the caller's values are still intact when that call returns.
        add_expression_stack.Push(new add_expression_scope(this));
        PapyrusTypeWalker.add_expression_return retval = new PapyrusTypeWalker.add_expression_return(this);
        // Records the node this rule starts at, before any matching consumes input.
        retval.Start = (CommonTree)input.LT(1);
        CommonTree root_0 = default(CommonTree);
        CommonTree _first_0 = default(CommonTree);
        CommonTree _last = default(CommonTree);
        CommonTree PLUS27 = default(CommonTree);
        CommonTree MINUS28 = default(CommonTree);
        PapyrusTypeWalker.add_expression_return a = default(PapyrusTypeWalker.add_expression_return);
        PapyrusTypeWalker.mult_expression_return b = default(PapyrusTypeWalker.mult_expression_return);
        PapyrusTypeWalker.mult_expression_return c = default(PapyrusTypeWalker.mult_expression_return);

        RewriteRuleNodeStream stream_PLUS = new RewriteRuleNodeStream(adaptor, "token PLUS");
        RewriteRuleNodeStream stream_MINUS = new RewriteRuleNodeStream(adaptor, "token MINUS");
        RewriteRuleSubtreeStream stream_add_expression = new RewriteRuleSubtreeStream(adaptor, "rule add_expression");
        RewriteRuleSubtreeStream stream_mult_expression = new RewriteRuleSubtreeStream(adaptor, "rule mult_expression");
        // Both flags are reset before matching. The plain mult_expression alternative never calls
        // HandleAddSubtractExpression, so on that path they stay false.
        add_expression_stack.Peek().bisInt = false;
        add_expression_stack.Peek().bisConcat = false;
        try {
            // The alternative is chosen from the type of the next node alone. PLUS gives 1 and
            // MINUS gives 2. The listed types that can begin a tighter expression, including MULT,
            // DIVIDE, MOD and ID, give 3. Any other type throws NoViableAltException, which the
            // outer catch reports and recovers from.
            int alt29 = 3;
            try {
                switch (input.LA(1)) {
                case PLUS:
                    {
                    alt29 = 1;
                    }
                    break;
                case MINUS:
                    {
                    alt29 = 2;
                    }
                    break;
                case ARRAYGET:
                case ARRAYSET:
                case AS:
                case BOOL:
                case CALL:
                case DIVIDE:
                case DOT:
                case FLOAT:
                case ID:
                case INTEGER:
                case IS:
                case LENGTH:
                case MOD:
                case MULT:
                case NEWARRAY:
                case NEWSTRUCT:
                case NONE:
                case NOT:
                case PAREXPR:
                case STRING:
                case UNARY_MINUS:
                    {
                    alt29 = 3;
                    }
                    break;
                default:
                    NoViableAltException nvae = new NoViableAltException("", 39, 0, input, 1);

                    throw nvae;
                }
            }
            finally {
            }
            // Alternatives 1 and 2 differ only in the operator token they match and the node types
            // they can emit.
            switch (alt29) {
            case 1:
                {
                _first_0 = (CommonTree)input.LT(1);
                CommonTree root_1 = (CommonTree)adaptor.Nil();
                _last = (CommonTree)input.LT(1);
                // Match checks that the current node is PLUS and consumes it. A different node
                // type throws a RecognitionException, which is handled by the catch at the end of
                // the rule.
                PLUS27=(CommonTree)Match(input,PLUS,Follow._PLUS_in_add_expression1874); 
                stream_PLUS.Add(PLUS27);

                // Down and Up bracket the operator's two children in the node stream. The left
                // child is walked as add_expression, so in a + b - c the PLUS node under the MINUS
                // recurses here, while the right child must be a mult_expression.
                Match(input, TokenTypes.Down, null); 
                _last = (CommonTree)input.LT(1);
                // PushFollow and PopFollow bracket the recursive call so that error recovery
                // inside it knows which nodes may follow.
                PushFollow(Follow._add_expression_in_add_expression1878);
                a = add_expression();
                PopFollow();

                stream_add_expression.Add(a.Tree);
                _last = (CommonTree)input.LT(1);
                PushFollow(Follow._mult_expression_in_add_expression1882);
                b = mult_expression();
                PopFollow();

                stream_mult_expression.Add(b.Tree);

                Match(input, TokenTypes.Up, null); 
                adaptor.AddChild(root_0, root_1);

                // The handler gets each operand's name, type and tree, the PLUS token for
                // positioning, and the current code block's scope and temp-variable table. Through
                // out parameters it writes this call's concat and integer flags, the result's
                // name, type and token, and the two operand trees to place under the new node.
                HandleAddSubtractExpression((a!=null?a.sVarName:null), (a!=null?a.pType:null), (a!=null?a.Tree:null), (b!=null?b.sVarName:null), (b!=null?b.pType:null), (b!=null?b.Tree:null), PLUS27.Token, codeBlock_stack.Peek().pcurrentScope, codeBlock_stack.Peek().ptempVars, out add_expression_stack.Peek().bisConcat, out add_expression_stack.Peek().bisInt, out retval.sVarName, out retval.pType, out retval.pVarToken, out add_expression_stack.Peek().paTree, out add_expression_stack.Peek().pbTree);

                retval.Tree = root_0;
                RewriteRuleSubtreeStream stream_retval = new RewriteRuleSubtreeStream(adaptor, "rule retval", retval!=null?retval.Tree:null);

                // The output is rebuilt from scratch. root_0 gets one child whose node type comes
                // from the handler's flags, with the temporary's ID as the first child and the two
                // operand trees after it. For example, if bisInt is set, a + b becomes (IADD temp
                // aTree bTree).
                root_0 = (CommonTree)adaptor.Nil();
                // Concatenation is tested before the integer flag, so STRCAT wins if the handler
                // set both. When neither flag is set the addition falls back to FADD.
                if (add_expression_stack.Peek().bisConcat)
                {
                    root_1 = (CommonTree)adaptor.Nil();
                    // The new node is created from the PLUS token so that it keeps the operator's
                    // source position. STRCAT is also given explicit text.
                    root_1 = (CommonTree)adaptor.BecomeRoot((CommonTree)adaptor.Create(STRCAT, PLUS27.Token, "STRCAT"), root_1);

                    // The first child names the temporary that will hold the result, positioned at
                    // the operator.
                    adaptor.AddChild(root_1, (CommonTree)adaptor.Create(ID, PLUS27.Token, retval.sVarName));
                    adaptor.AddChild(root_1, add_expression_stack.Peek().paTree);
                    adaptor.AddChild(root_1, add_expression_stack.Peek().pbTree);

                    adaptor.AddChild(root_0, root_1);
                }
                else if (add_expression_stack.Peek().bisInt)
                {
                    root_1 = (CommonTree)adaptor.Nil();
                    root_1 = (CommonTree)adaptor.BecomeRoot((CommonTree)adaptor.Create(IADD, PLUS27.Token), root_1);

                    adaptor.AddChild(root_1, (CommonTree)adaptor.Create(ID, PLUS27.Token, retval.sVarName));
                    adaptor.AddChild(root_1, add_expression_stack.Peek().paTree);
                    adaptor.AddChild(root_1, add_expression_stack.Peek().pbTree);

                    adaptor.AddChild(root_0, root_1);
                }
                else
                {
                    root_1 = (CommonTree)adaptor.Nil();
                    root_1 = (CommonTree)adaptor.BecomeRoot((CommonTree)adaptor.Create(FADD, PLUS27.Token), root_1);

                    adaptor.AddChild(root_1, (CommonTree)adaptor.Create(ID, PLUS27.Token, retval.sVarName));
                    adaptor.AddChild(root_1, add_expression_stack.Peek().paTree);
                    adaptor.AddChild(root_1, add_expression_stack.Peek().pbTree);

                    adaptor.AddChild(root_0, root_1);
                }

                retval.Tree = root_0;
                }
                break;
            case 2:
                {
                _first_0 = (CommonTree)input.LT(1);
                CommonTree root_1 = (CommonTree)adaptor.Nil();
                _last = (CommonTree)input.LT(1);
                // The walk matches the PLUS branch, except that it starts on a MINUS node and
                // passes that token to the handler.
                MINUS28=(CommonTree)Match(input,MINUS,Follow._MINUS_in_add_expression1954); 
                stream_MINUS.Add(MINUS28);

                Match(input, TokenTypes.Down, null); 
                _last = (CommonTree)input.LT(1);
                PushFollow(Follow._add_expression_in_add_expression1958);
                a = add_expression();
                PopFollow();

                stream_add_expression.Add(a.Tree);
                _last = (CommonTree)input.LT(1);
                PushFollow(Follow._mult_expression_in_add_expression1962);
                b = mult_expression();
                PopFollow();

                stream_mult_expression.Add(b.Tree);

                Match(input, TokenTypes.Up, null); 
                adaptor.AddChild(root_0, root_1);

                // The handler is the same one used for addition and still writes bisConcat, but
                // the rebuild below consults only bisInt.
                HandleAddSubtractExpression((a!=null?a.sVarName:null), (a!=null?a.pType:null), (a!=null?a.Tree:null), (b!=null?b.sVarName:null), (b!=null?b.pType:null), (b!=null?b.Tree:null), MINUS28.Token, codeBlock_stack.Peek().pcurrentScope, codeBlock_stack.Peek().ptempVars, out add_expression_stack.Peek().bisConcat, out add_expression_stack.Peek().bisInt, out retval.sVarName, out retval.pType, out retval.pVarToken, out add_expression_stack.Peek().paTree, out add_expression_stack.Peek().pbTree);

                retval.Tree = root_0;
                RewriteRuleSubtreeStream stream_retval = new RewriteRuleSubtreeStream(adaptor, "rule retval", retval!=null?retval.Tree:null);

                root_0 = (CommonTree)adaptor.Nil();
                // Subtraction has only two forms: ISUBTRACT when the handler sets bisInt,
                // otherwise FSUBTRACT. Both carry the temporary's ID, then the left and right
                // operand trees.
                if (add_expression_stack.Peek().bisInt)
                {
                    root_1 = (CommonTree)adaptor.Nil();
                    root_1 = (CommonTree)adaptor.BecomeRoot((CommonTree)adaptor.Create(ISUBTRACT, MINUS28.Token), root_1);

                    adaptor.AddChild(root_1, (CommonTree)adaptor.Create(ID, MINUS28.Token, retval.sVarName));
                    adaptor.AddChild(root_1, add_expression_stack.Peek().paTree);
                    adaptor.AddChild(root_1, add_expression_stack.Peek().pbTree);

                    adaptor.AddChild(root_0, root_1);
                }
                else
                {
                    root_1 = (CommonTree)adaptor.Nil();
                    root_1 = (CommonTree)adaptor.BecomeRoot((CommonTree)adaptor.Create(FSUBTRACT, MINUS28.Token), root_1);

                    adaptor.AddChild(root_1, (CommonTree)adaptor.Create(ID, MINUS28.Token, retval.sVarName));
                    adaptor.AddChild(root_1, add_expression_stack.Peek().paTree);
                    adaptor.AddChild(root_1, add_expression_stack.Peek().pbTree);

                    adaptor.AddChild(root_0, root_1);
                }

                retval.Tree = root_0;
                }
                break;
            case 3:
                {
                // No operator is present at this level. The subtree is walked as mult_expression
                // and attached unchanged, and its type, name and token become this rule's results,
                // so no temporary is allocated here.
                root_0 = (CommonTree)adaptor.Nil();

                _last = (CommonTree)input.LT(1);
                PushFollow(Follow._mult_expression_in_add_expression2014);
                c = mult_expression();
                PopFollow();

                adaptor.AddChild(root_0, c.Tree);

                retval.pType = (c!=null?c.pType:null);
                retval.sVarName = (c!=null?c.sVarName:null);
                retval.pVarToken = (c!=null?c.pVarToken:null);
                }
                break;

            }
            // RulePostProcessing unwraps a nil root that has a single child. Callers therefore get
            // the operator node or the passed-through subtree directly.
            retval.Tree = (CommonTree)adaptor.RulePostProcessing(root_0);
        }
        catch (RecognitionException exc) {
            // After an error is reported and the input resynchronised, retval is still returned
            // with whatever fields were set before the failure. If the failure came before the
            // handler ran, its name and type are null.
            ReportError(exc);
            Recover(input,exc);
        }
        finally {
        	// Popping in finally keeps add_expression_stack balanced even if an exception other
        	// than RecognitionException escapes.
        	add_expression_stack.Pop();
        }
        return retval;
    }
    // $ANTLR end "add_expression"


    // $ANTLR start "mult_expression"
    [GrammarRule("mult_expression")]
    private PapyrusTypeWalker.mult_expression_return mult_expression() {
        // The same frame discipline as add_expression applies here. Each call gets its own bisInt
        // and operand trees, which the recursive left-operand call cannot overwrite.
        mult_expression_stack.Push(new mult_expression_scope(this));
        PapyrusTypeWalker.mult_expression_return retval = new PapyrusTypeWalker.mult_expression_return(this);
        retval.Start = (CommonTree)input.LT(1);
        CommonTree root_0 = default(CommonTree);
        CommonTree _first_0 = default(CommonTree);
        CommonTree _last = default(CommonTree);
        CommonTree MULT29 = default(CommonTree);
        CommonTree DIVIDE30 = default(CommonTree);
        CommonTree MOD31 = default(CommonTree);
        PapyrusTypeWalker.mult_expression_return a = default(PapyrusTypeWalker.mult_expression_return);
        PapyrusTypeWalker.unary_expression_return b = default(PapyrusTypeWalker.unary_expression_return);
        PapyrusTypeWalker.unary_expression_return c = default(PapyrusTypeWalker.unary_expression_return);

        RewriteRuleNodeStream stream_MULT = new RewriteRuleNodeStream(adaptor, "token MULT");
        RewriteRuleNodeStream stream_DIVIDE = new RewriteRuleNodeStream(adaptor, "token DIVIDE");
        RewriteRuleNodeStream stream_MOD = new RewriteRuleNodeStream(adaptor, "token MOD");
        RewriteRuleSubtreeStream stream_mult_expression = new RewriteRuleSubtreeStream(adaptor, "rule mult_expression");
        RewriteRuleSubtreeStream stream_unary_expression = new RewriteRuleSubtreeStream(adaptor, "rule unary_expression");
        // bisInt is reset because the MOD and pass-through paths never assign it.
        mult_expression_stack.Peek().bisInt = false;
        try {
            // MULT, DIVIDE and MOD pick alternatives 1 to 3, and the listed starting types pick 4.
            // This list no longer holds those three operators, so they are claimed only by their
            // own alternatives. Any other type throws NoViableAltException.
            int alt30 = 4;
            try {
                switch (input.LA(1)) {
                case MULT:
                    {
                    alt30 = 1;
                    }
                    break;
                case DIVIDE:
                    {
                    alt30 = 2;
                    }
                    break;
                case MOD:
                    {
                    alt30 = 3;
                    }
                    break;
                case ARRAYGET:
                case ARRAYSET:
                case AS:
                case BOOL:
                case CALL:
                case DOT:
                case FLOAT:
                case ID:
                case INTEGER:
                case IS:
                case LENGTH:
                case NEWARRAY:
                case NEWSTRUCT:
                case NONE:
                case NOT:
                case PAREXPR:
                case STRING:
                case UNARY_MINUS:
                    {
                    alt30 = 4;
                    }
                    break;
                default:
                    NoViableAltException nvae = new NoViableAltException("", 40, 0, input, 1);

                    throw nvae;
                }
            }
            finally {
            }
            switch (alt30) {
            case 1:
                {
                _first_0 = (CommonTree)input.LT(1);
                CommonTree root_1 = (CommonTree)adaptor.Nil();
                _last = (CommonTree)input.LT(1);
                MULT29=(CommonTree)Match(input,MULT,Follow._MULT_in_mult_expression2046); 
                stream_MULT.Add(MULT29);

                // The left child recurses through mult_expression, so in a * b / c the MULT node
                // under the DIVIDE is walked here. The right child must be a unary_expression.
                Match(input, TokenTypes.Down, null); 
                _last = (CommonTree)input.LT(1);
                PushFollow(Follow._mult_expression_in_mult_expression2050);
                a = mult_expression();
                PopFollow();

                stream_mult_expression.Add(a.Tree);
                _last = (CommonTree)input.LT(1);
                PushFollow(Follow._unary_expression_in_mult_expression2054);
                b = unary_expression();
                PopFollow();

                stream_unary_expression.Add(b.Tree);

                Match(input, TokenTypes.Up, null); 
                adaptor.AddChild(root_0, root_1);

                // Unlike the addition handler, HandleMultDivideExpression has no concatenation
                // flag. It reports whether the integer form applies, and gives the temporary's
                // name, type and token and the operand trees to use.
                HandleMultDivideExpression((a!=null?a.sVarName:null), (a!=null?a.pType:null), (a!=null?a.Tree:null), (b!=null?b.sVarName:null), (b!=null?b.pType:null), (b!=null?b.Tree:null), MULT29.Token, codeBlock_stack.Peek().pcurrentScope, codeBlock_stack.Peek().ptempVars, out mult_expression_stack.Peek().bisInt, out retval.sVarName, out retval.pType, out retval.pVarToken, out mult_expression_stack.Peek().paTree, out mult_expression_stack.Peek().pbTree);

                retval.Tree = root_0;
                RewriteRuleSubtreeStream stream_retval = new RewriteRuleSubtreeStream(adaptor, "rule retval", retval!=null?retval.Tree:null);

                root_0 = (CommonTree)adaptor.Nil();
                // bisInt selects IMULTIPLY, otherwise FMULTIPLY is emitted. Either node gets the
                // temporary's ID and then both operand trees.
                if (mult_expression_stack.Peek().bisInt)
                {
                    root_1 = (CommonTree)adaptor.Nil();
                    root_1 = (CommonTree)adaptor.BecomeRoot((CommonTree)adaptor.Create(IMULTIPLY, MULT29.Token), root_1);

                    adaptor.AddChild(root_1, (CommonTree)adaptor.Create(ID, MULT29.Token, retval.sVarName));
                    adaptor.AddChild(root_1, mult_expression_stack.Peek().paTree);
                    adaptor.AddChild(root_1, mult_expression_stack.Peek().pbTree);

                    adaptor.AddChild(root_0, root_1);
                }
                else
                {
                    root_1 = (CommonTree)adaptor.Nil();
                    root_1 = (CommonTree)adaptor.BecomeRoot((CommonTree)adaptor.Create(FMULTIPLY, MULT29.Token), root_1);

                    adaptor.AddChild(root_1, (CommonTree)adaptor.Create(ID, MULT29.Token, retval.sVarName));
                    adaptor.AddChild(root_1, mult_expression_stack.Peek().paTree);
                    adaptor.AddChild(root_1, mult_expression_stack.Peek().pbTree);

                    adaptor.AddChild(root_0, root_1);
                }

                retval.Tree = root_0;
                }
                break;
            case 2:
                {
                _first_0 = (CommonTree)input.LT(1);
                CommonTree root_1 = (CommonTree)adaptor.Nil();
                _last = (CommonTree)input.LT(1);
                DIVIDE30=(CommonTree)Match(input,DIVIDE,Follow._DIVIDE_in_mult_expression2107); 
                stream_DIVIDE.Add(DIVIDE30);

                // Division walks its children exactly as multiplication does and uses the same
                // handler with the DIVIDE token.
                Match(input, TokenTypes.Down, null); 
                _last = (CommonTree)input.LT(1);
                PushFollow(Follow._mult_expression_in_mult_expression2111);
                a = mult_expression();
                PopFollow();

                stream_mult_expression.Add(a.Tree);
                _last = (CommonTree)input.LT(1);
                PushFollow(Follow._unary_expression_in_mult_expression2115);
                b = unary_expression();
                PopFollow();

                stream_unary_expression.Add(b.Tree);

                Match(input, TokenTypes.Up, null); 
                adaptor.AddChild(root_0, root_1);

                HandleMultDivideExpression((a!=null?a.sVarName:null), (a!=null?a.pType:null), (a!=null?a.Tree:null), (b!=null?b.sVarName:null), (b!=null?b.pType:null), (b!=null?b.Tree:null), DIVIDE30.Token, codeBlock_stack.Peek().pcurrentScope, codeBlock_stack.Peek().ptempVars, out mult_expression_stack.Peek().bisInt, out retval.sVarName, out retval.pType, out retval.pVarToken, out mult_expression_stack.Peek().paTree, out mult_expression_stack.Peek().pbTree);

                retval.Tree = root_0;
                RewriteRuleSubtreeStream stream_retval = new RewriteRuleSubtreeStream(adaptor, "rule retval", retval!=null?retval.Tree:null);

                root_0 = (CommonTree)adaptor.Nil();
                // The same choice applies for division: IDIVIDE when bisInt is set, otherwise
                // FDIVIDE.
                if (mult_expression_stack.Peek().bisInt)
                {
                    root_1 = (CommonTree)adaptor.Nil();
                    root_1 = (CommonTree)adaptor.BecomeRoot((CommonTree)adaptor.Create(IDIVIDE, DIVIDE30.Token), root_1);

                    adaptor.AddChild(root_1, (CommonTree)adaptor.Create(ID, DIVIDE30.Token, retval.sVarName));
                    adaptor.AddChild(root_1, mult_expression_stack.Peek().paTree);
                    adaptor.AddChild(root_1, mult_expression_stack.Peek().pbTree);

                    adaptor.AddChild(root_0, root_1);
                }
                else
                {
                    root_1 = (CommonTree)adaptor.Nil();
                    root_1 = (CommonTree)adaptor.BecomeRoot((CommonTree)adaptor.Create(FDIVIDE, DIVIDE30.Token), root_1);

                    adaptor.AddChild(root_1, (CommonTree)adaptor.Create(ID, DIVIDE30.Token, retval.sVarName));
                    adaptor.AddChild(root_1, mult_expression_stack.Peek().paTree);
                    adaptor.AddChild(root_1, mult_expression_stack.Peek().pbTree);

                    adaptor.AddChild(root_0, root_1);
                }

                retval.Tree = root_0;
                }
                break;
            case 3:
                {
                _first_0 = (CommonTree)input.LT(1);
                CommonTree root_1 = (CommonTree)adaptor.Nil();
                _last = (CommonTree)input.LT(1);
                MOD31=(CommonTree)Match(input,MOD,Follow._MOD_in_mult_expression2168); 
                stream_MOD.Add(MOD31);

                Match(input, TokenTypes.Down, null); 
                _last = (CommonTree)input.LT(1);
                PushFollow(Follow._mult_expression_in_mult_expression2172);
                a = mult_expression();
                PopFollow();

                stream_mult_expression.Add(a.Tree);
                _last = (CommonTree)input.LT(1);
                PushFollow(Follow._unary_expression_in_mult_expression2176);
                b = unary_expression();
                PopFollow();

                stream_unary_expression.Add(b.Tree);

                Match(input, TokenTypes.Up, null); 
                adaptor.AddChild(root_0, root_1);

                // Remainder does not go through the handler. CheckModType derives the result type
                // from both operand types, using the MOD token for positioning, and a temporary of
                // that type is allocated in the current block's scope and temp-variable table.
                retval.pType = CheckModType((a!=null?a.pType:null), (b!=null?b.pType:null), MOD31.Token);
                retval.sVarName = GenerateTempVariable(retval.pType, codeBlock_stack.Peek().pcurrentScope, codeBlock_stack.Peek().ptempVars);
                // The result token is a copy of the MOD token, retyped as ID and given the
                // temporary's name. It names the result while keeping the operator's source
                // position.
                retval.pVarToken = new CommonToken(MOD31.Token);
                retval.pVarToken.Type = ID;
                retval.pVarToken.Text = retval.sVarName;

                retval.Tree = root_0;
                // Remainder is rebuilt from rewrite streams rather than from handler output. The
                // operand trees are a.Tree and b.Tree as walked, and there are no separate integer
                // and float node types.
                RewriteRuleSubtreeStream stream_a = new RewriteRuleSubtreeStream(adaptor, "rule a", a!=null?a.Tree:null);
                RewriteRuleSubtreeStream stream_b = new RewriteRuleSubtreeStream(adaptor, "rule b", b!=null?b.Tree:null);
                RewriteRuleSubtreeStream stream_retval = new RewriteRuleSubtreeStream(adaptor, "rule retval", retval!=null?retval.Tree:null);

                root_0 = (CommonTree)adaptor.Nil();
                {
                    root_1 = (CommonTree)adaptor.Nil();
                    // The matched MOD node itself becomes the root, so the output has the form
                    // (MOD temp aTree bTree).
                    root_1 = (CommonTree)adaptor.BecomeRoot(stream_MOD.NextNode(), root_1);

                    adaptor.AddChild(root_1, (CommonTree)adaptor.Create(ID, MOD31.Token, retval.sVarName));
                    adaptor.AddChild(root_1, stream_a.NextTree());
                    adaptor.AddChild(root_1, stream_b.NextTree());

                    adaptor.AddChild(root_0, root_1);
                }

                retval.Tree = root_0;
                }
                break;
            case 4:
                {
                // No operator is present at this level. The unary_expression subtree is attached
                // unchanged and its type, name and token are passed up, so no temporary is
                // allocated here.
                root_0 = (CommonTree)adaptor.Nil();

                _last = (CommonTree)input.LT(1);
                PushFollow(Follow._unary_expression_in_mult_expression2210);
                c = unary_expression();
                PopFollow();

                adaptor.AddChild(root_0, c.Tree);

                retval.pType = (c!=null?c.pType:null);
                retval.sVarName = (c!=null?c.sVarName:null);
                retval.pVarToken = (c!=null?c.pVarToken:null);
                }
                break;

            }
            // A nil root with one child is unwrapped, so the caller receives the operator node or
            // the unary subtree itself.
            retval.Tree = (CommonTree)adaptor.RulePostProcessing(root_0);
        }
        catch (RecognitionException exc) {
            // After reporting and recovering, the partly filled retval is still returned, so
            // callers can receive a null type or name.
            ReportError(exc);
            Recover(input,exc);
        }
        finally {
        	// Popping in finally keeps mult_expression_stack balanced on every exit path.
        	mult_expression_stack.Pop();
        }
        return retval;
    }
    // $ANTLR end "mult_expression"
}
}
