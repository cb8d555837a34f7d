/*
 * Walks the parsed tree for call parameters, operands, constants and type names. For each rule it
 * returns a record holding an output template, the text that later instructions use as an operand,
 * or both. parameters calls parameter over and over; parameter descends into a PARAM node and
 * passes the work to expression, and parameters then gathers every expression's template into one
 * "parameterExpressions" template and every result name into ParamVars. idOrConstant turns an ID
 * into a mangled variable name through the current code block's scope, or returns a constant's raw
 * token text after constant and number check its kind. Each rule reads the tree one node at a time
 * through input, reports and recovers from recognition errors itself, and still returns its record
 * after a failure, so fields may be left null.
 */
namespace PCompiler
{
    using System;
    using System.Collections.Generic;
    using Antlr;
    using Antlr.Runtime;
    using Antlr.Runtime.Tree;
    using Antlr3.ST;
    using IToken = Antlr.Runtime.IToken;

    public partial class PapyrusGen : TreeParser
    {
        #region Rule Return Scopes
        /// <summary>
        /// Result record for parameters. Besides the inherited template, it carries the operand
        /// name of every parameter in source order.
        /// </summary>
        private sealed class parameters_return : TemplateTreeRuleReturnScope<StringTemplate, CommonTree>
        {
            /// <summary>
            /// Holds one entry per PARAM node. An entry is null when the matching expression
            /// produced no result name.
            /// </summary>
            public System.Collections.Generic.List<string> ParamVars;

            /// <summary>
            /// The grammar argument is not kept and the body sets nothing, so ParamVars is null
            /// until parameters assigns it.
            /// </summary>
            public parameters_return(PapyrusGen grammar)
            {
            }
        };

        /// <summary>
        /// Result record for one parameter: the expression's template plus the name under which its
        /// result can be referenced.
        /// </summary>
        private sealed class parameter_return : TemplateTreeRuleReturnScope<StringTemplate, CommonTree>
        {
            /// <summary>
            /// Copied from the expression's RetValue; null when the expression rule returned
            /// nothing.
            /// </summary>
            public string VarName;

            public parameter_return(PapyrusGen grammar)
            {
            }
        };
        #endregion Rule Return Scopes 

        #region Rule Entry Point
        // $ANTLR start "parameters"
        // PapyrusGen.g:441:1: parameters returns [List<string> ParamVars] : ( parameter )+ ( EAT_EOL )? ;
        [GrammarRule("parameters")]
        private PapyrusGen.parameters_return parameters()
        {
            PapyrusGen.parameters_return retval = new PapyrusGen.parameters_return(this);
            // Start records the first node this rule saw, so callers can reach the matched subtree
            // even when nothing else was filled in.
            retval.Start = (CommonTree)input.LT(1);

            // Stays null until the first parameter is read. The loop throws before the template is
            // built if no parameter exists, so the list is never null at that point.
            List<StringTemplate> expressions = null;
            PapyrusGen.parameter_return parameter1 = default(PapyrusGen.parameter_return);

            // Allocated before anything is matched, so a caller gets an empty list rather than
            // null when the rule fails immediately.
            retval.ParamVars = new List<string>();

            try
            {
                // PapyrusGen.g:443:3: ( ( parameter )+ ( EAT_EOL )? )
                // PapyrusGen.g:444:3: ( parameter )+ ( EAT_EOL )?
                {
                    // PapyrusGen.g:444:3: ( parameter )+
                    int cnt90 = 0;
                    // Implements the one-or-more loop: it keeps consuming parameters while the
                    // next node is a PARAM.
                    bool more90 = true;
                    while (more90)
                    {
                        // The value 2 means leave the loop; it changes to 1 only when the
                        // lookahead node is a PARAM.
                        int alt90 = 2;
                        // LA(1) gives the type of the next node without consuming it, so the loop
                        // can decide before matching anything.
                        int LA90_0 = input.LA(1);

                        if ((LA90_0 == PARAM))
                        {
                            alt90 = 1;
                        }

                        switch (alt90)
                        {
                            case 1:
                                // PapyrusGen.g:444:4: parameter
                                {
                                    // PushFollow and PopFollow bracket the nested rule call, so
                                    // error recovery knows which node types may follow it.
                                    this.PushFollow(Follow._parameter_in_parameters6150);
                                    parameter1 = this.parameter();
                                    this.PopFollow();

                                    if (expressions == null)
                                    {
                                        expressions = new List<StringTemplate>();
                                    }
                                    // Templates and names are appended in step, so expressions[i]
                                    // and ParamVars[i] always describe the same argument.
                                    expressions.Add(parameter1.Template);

                                    retval.ParamVars.Add((parameter1 != null ? parameter1.VarName : null));

                                }
                                break;

                            // Reached on the first node that is not a PARAM. After at least one
                            // parameter this ends the loop normally; with none, an
                            // EarlyExitException is thrown and handled by the catch below.
                            default:
                                if (cnt90 >= 1)
                                {
                                    more90 = false;
                                    break;
                                }
                                EarlyExitException eee90 =
                                    new EarlyExitException(70, input);
                                throw eee90;
                        }
                        // Counts completed iterations; the exit test above relies on it being at
                        // least 1 once a parameter has been read.
                        cnt90++;
                    }

                    // The template group looks up "parameterExpressions" and binds the collected
                    // list to its expressions attribute. For example, three arguments yield one
                    // template holding three expression templates.
                    retval.Template = TemplateGroup.GetInstanceOf("parameterExpressions", new Dictionary<string, object>() { { "expressions", expressions } });
                }

            }

            catch (RecognitionException e)
            {
                // After reporting, the partly filled record is still returned. Template may then
                // be null, and ParamVars may hold fewer names than the call has arguments.
                ReportError(e);
                // pass the exception to the overriden Recover()
                Recover(input, e);
            }

            finally
            {
            }
            return retval;
        }
        // $ANTLR end "parameters"
        #endregion Rule Entry Point 

        #region Rule Definition
        // $ANTLR start "parameter"
        // PapyrusGen.g:448:1: parameter returns [StringTemplate Template, string VarName] : PARAM ^ expression ;
        [GrammarRule("parameter")]
        private PapyrusGen.parameter_return parameter()
        {
            PapyrusGen.parameter_return retval = new PapyrusGen.parameter_return(this);
            retval.Start = (CommonTree)input.LT(1);

            PapyrusGen.expression_return expression2 = default(PapyrusGen.expression_return);

            try
            {
                // PapyrusGen.g:449:3: ( PARAM ^ expression )
                // PapyrusGen.g:449:5: PARAM ^ expression
                {
                    // PARAM is the root of the parameter subtree. The Down and Up matches below
                    // enter and leave its children, so the PARAM node must hold just the one
                    // expression matched in between, or the Up match fails.
                    this.Match(input, PARAM, Follow._PARAM_in_parameter6192);
                    this.Match(input, TokenTypes.Down, null);
                    this.PushFollow(Follow._expression_in_parameter6194);
                    // Delegates all work on the argument itself to expression; this rule only
                    // unwraps the PARAM node.
                    expression2 = this.expression();
                    this.PopFollow();


                    this.Match(input, TokenTypes.Up, null);

                    // Both copies tolerate a null expression result. parameters collects the
                    // template and stores the name in ParamVars.
                    retval.Template = (expression2 != null ? expression2.Template : null);
                    retval.VarName = (expression2 != null ? expression2.RetValue : null);

                }

            }

            catch (RecognitionException e)
            {
                ReportError(e);
                // pass the exception to the overriden Recover()
                Recover(input, e);
            }

            finally
            {
            }
            return retval;
        }
        // $ANTLR end "parameter"
        #endregion Rule Definition 

        #region Rule Return Scopes
        private sealed class idOrConstant_return : TemplateTreeRuleReturnScope<StringTemplate, CommonTree>
        {
            /// <summary>
            /// For an ID this is the scope-mangled variable name; for a constant it is the
            /// constant's token text, unchanged.
            /// </summary>
            public string RetValue;

            public idOrConstant_return(PapyrusGen grammar)
            {
            }
        };
        #endregion Rule Return Scopes 

        #region Rule Definition
        // $ANTLR start "idOrConstant"
        // PapyrusGen.g:451:1: idOrConstant returns [string RetValue] : ( ID | constant );
        [GrammarRule("idOrConstant")]
        private PapyrusGen.idOrConstant_return idOrConstant()
        {
            PapyrusGen.idOrConstant_return retval = new PapyrusGen.idOrConstant_return(this);
            retval.Start = (CommonTree)input.LT(1);

            CommonTree ID3 = default(CommonTree);
            TemplateTreeRuleReturnScope<StringTemplate, CommonTree> constant4 = default(TemplateTreeRuleReturnScope<StringTemplate, CommonTree>);

            try
            {
                // PapyrusGen.g:452:3: ( ID | constant )
                int alt91 = 2;
                // Chooses the alternative from the next node alone: an ID, one of the five
                // constant token types, or anything else, which is an error.
                int LA91_0 = input.LA(1);

                if ((LA91_0 == ID))
                {
                    alt91 = 1;
                }
                else if ((LA91_0 == BOOL || LA91_0 == FLOAT || LA91_0 == INTEGER || LA91_0 == NONE || LA91_0 == STRING))
                {
                    alt91 = 2;
                }
                else
                {
                    // Any other node type raises NoViableAltException. The catch below reports it,
                    // and RetValue stays null.
                    NoViableAltException nvae_d91s0 =
                        new NoViableAltException("", 71, 0, input, 1);

                    throw nvae_d91s0;
                }
                switch (alt91)
                {
                    case 1:
                        // PapyrusGen.g:452:5: ID
                        {
                            ID3 = (CommonTree)this.Match(input, ID, Follow._ID_in_idOrConstant6217);

                            // The name is resolved through the currentScope of the top entry of
                            // codeBlock_stack. This rule therefore needs a code block pushed on
                            // that stack before it runs.
                            retval.RetValue = codeBlock_stack.Peek().currentScope.GetMangledVariableName((ID3 != null ? ID3.Text : null));

                        }
                        break;
                    case 2:
                        // PapyrusGen.g:453:5: constant
                        {
                            this.PushFollow(Follow._constant_in_idOrConstant6228);
                            constant4 = this.constant();
                            this.PopFollow();


                            // constant assigns no template of its own, so the value is read from
                            // the Start node it recorded. A STRING, BOOL, NONE or numeric node
                            // therefore yields its token text exactly as it appears in the tree.
                            retval.RetValue = ((CommonTree)((constant4 != null) ? (CommonTree)constant4.Start : default(CommonTree))).Text;

                        }
                        break;

                }
            }

            catch (RecognitionException e)
            {
                ReportError(e);
                // pass the exception to the overriden Recover()
                Recover(input, e);
            }

            finally
            {
            }
            return retval;
        }
        // $ANTLR end "idOrConstant"
        #endregion Rule Definition 

        #region Rule Return Scopes

        #endregion Rule Return Scopes 

        #region Rule Definition
        // $ANTLR start "constant"
        // PapyrusGen.g:456:1: constant returns [StringTemplate Template] : ( number | STRING | BOOL | NONE );
        [GrammarRule("constant")]
        private TemplateTreeRuleReturnScope<StringTemplate, CommonTree> constant()
        {
            // A plain return record: this rule only records Start and never assigns Template, so
            // callers use the matched node's text.
            TemplateTreeRuleReturnScope<StringTemplate, CommonTree> retval = new TemplateTreeRuleReturnScope<StringTemplate, CommonTree>();
            retval.Start = (CommonTree)input.LT(1);

            try
            {
                // PapyrusGen.g:457:3: ( number | STRING | BOOL | NONE )
                int alt92 = 4;
                // The first switch picks the alternative by node type and the second performs the
                // match. FLOAT and INTEGER share alternative 1 because number accepts both.
                switch (input.LA(1))
                {
                    case FLOAT:
                    case INTEGER:
                        {
                            alt92 = 1;
                        }
                        break;
                    case STRING:
                        {
                            alt92 = 2;
                        }
                        break;
                    case BOOL:
                        {
                            alt92 = 3;
                        }
                        break;
                    case NONE:
                        {
                            alt92 = 4;
                        }
                        break;
                    default:
                        // Node types that are not constants end here. The exception is caught
                        // below, leaving a record with only Start set.
                        NoViableAltException nvae_d92s0 =
                            new NoViableAltException("", 72, 0, input, 1);

                        throw nvae_d92s0;
                }

                switch (alt92)
                {
                    case 1:
                        // PapyrusGen.g:457:5: number
                        {
                            this.PushFollow(Follow._number_in_constant6246);
                            // The result of number is discarded. The node is consumed through it,
                            // and its text is later reached through this rule's Start.
                            number();
                            this.PopFollow();

                        }
                        break;
                    case 2:
                        // PapyrusGen.g:458:5: STRING
                        {
                            // Match consumes the node only if its type is STRING; otherwise it
                            // raises a recognition error, which is handled in the catch.
                            this.Match(input, STRING, Follow._STRING_in_constant6252);
                        }
                        break;
                    case 3:
                        // PapyrusGen.g:459:5: BOOL
                        {
                            this.Match(input, BOOL, Follow._BOOL_in_constant6258);
                        }
                        break;
                    case 4:
                        // PapyrusGen.g:460:5: NONE
                        {
                            this.Match(input, NONE, Follow._NONE_in_constant6264);
                        }
                        break;

                }
            }

            catch (RecognitionException e)
            {
                ReportError(e);
                // pass the exception to the overriden Recover()
                Recover(input, e);
            }

            finally
            {
            }
            return retval;
        }
        // $ANTLR end "constant"
        #endregion Rule Definition 

        #region Rule Return Scopes

        #endregion Rule Return Scopes 

        #region Rule Definition
        // $ANTLR start "number"
        // PapyrusGen.g:463:1: number returns [StringTemplate Template] : ( INTEGER | FLOAT );
        [GrammarRule("number")]
        private TemplateTreeRuleReturnScope<StringTemplate, CommonTree> number()
        {
            // As in constant, Template is never set; only Start identifies the number node.
            TemplateTreeRuleReturnScope<StringTemplate, CommonTree> retval = new TemplateTreeRuleReturnScope<StringTemplate, CommonTree>();
            retval.Start = (CommonTree)input.LT(1);

            try
            {
                // PapyrusGen.g:465:3: ( INTEGER | FLOAT )
                // PapyrusGen.g:
                {
                    // A set match: either numeric token type passes one test instead of needing
                    // two separate alternatives.
                    if (input.LA(1) == FLOAT || input.LA(1) == INTEGER)
                    {
                        // Consume advances past the node directly, because its type was already
                        // checked above.
                        input.Consume();
                        // Clearing errorRecovery marks a successful match, so the parser leaves
                        // recovery mode and reports later errors again.
                        this.state.errorRecovery = false;
                    }
                    else
                    {
                        // Thrown for any other node type and caught below, so the caller gets a
                        // record whose Start is the offending node.
                        MismatchedSetException mse = new MismatchedSetException(null, input);
                        throw mse;
                    }
                }

            }

            catch (RecognitionException e)
            {
                ReportError(e);
                // pass the exception to the overriden Recover()
                Recover(input, e);
            }

            finally
            {
            }
            return retval;
        }
        // $ANTLR end "number"
        #endregion Rule Definition 

        #region Rule Return Scopes
        private sealed class type_return : TemplateTreeRuleReturnScope<StringTemplate, CommonTree>
        {
            /// <summary>
            /// The type name text, with "[]" appended for array types; it stays null when the rule
            /// fails.
            /// </summary>
            public string TypeString;

            public type_return(PapyrusGen grammar)
            {
            }
        };
        #endregion Rule Return Scopes 

        #region Rule Definition
        // $ANTLR start "type"
        // PapyrusGen.g:470:1: type returns [string TypeString] : ( ID | ID LBRACKET RBRACKET | BASETYPE | BASETYPE LBRACKET RBRACKET );
        [GrammarRule("type")]
        private PapyrusGen.type_return type()
        {
            PapyrusGen.type_return retval = new PapyrusGen.type_return(this);
            retval.Start = (CommonTree)input.LT(1);

            CommonTree ID5 = default(CommonTree);
            CommonTree ID6 = default(CommonTree);
            CommonTree BASETYPE7 = default(CommonTree);
            CommonTree BASETYPE8 = default(CommonTree);

            try
            {
                // PapyrusGen.g:471:3: ( ID | ID LBRACKET RBRACKET | BASETYPE | BASETYPE LBRACKET RBRACKET )
                int alt93 = 4;
                // Two nodes of lookahead are needed, because a plain type and an array type begin
                // with the same node type.
                int LA93_0 = input.LA(1);

                if ((LA93_0 == ID))
                {
                    int LA93_1 = input.LA(2);

                    // Up means the type is the last child of its parent node, and ID means a name
                    // follows it. In both cases no brackets follow, so this is a plain type.
                    if ((LA93_1 == TokenTypes.Up || LA93_1 == ID))
                    {
                        alt93 = 1;
                    }
                    else if ((LA93_1 == LBRACKET))
                    {
                        alt93 = 2;
                    }
                    else
                    {
                        NoViableAltException nvae_d93s1 =
                            new NoViableAltException("", 73, 1, input, 2);

                        throw nvae_d93s1;
                    }
                }
                else if ((LA93_0 == BASETYPE))
                {
                    int LA93_2 = input.LA(2);

                    if ((LA93_2 == TokenTypes.Up || LA93_2 == ID))
                    {
                        alt93 = 3;
                    }
                    else if ((LA93_2 == LBRACKET))
                    {
                        alt93 = 4;
                    }
                    else
                    {
                        NoViableAltException nvae_d93s2 =
                            new NoViableAltException("", 73, 2, input, 2);

                        throw nvae_d93s2;
                    }
                }
                else
                {
                    NoViableAltException nvae_d93s0 =
                        new NoViableAltException("", 73, 0, input, 1);

                    throw nvae_d93s0;
                }
                switch (alt93)
                {
                    case 1:
                        // PapyrusGen.g:471:5: ID
                        {
                            ID5 = (CommonTree)this.Match(input, ID, Follow._ID_in_type6296);

                            // The text of the ID node, used unchanged as the type name.
                            retval.TypeString = (ID5 != null ? ID5.Text : null);

                        }
                        break;
                    case 2:
                        // PapyrusGen.g:472:5: ID LBRACKET RBRACKET
                        {
                            ID6 = (CommonTree)this.Match(input, ID, Follow._ID_in_type6307);
                            this.Match(input, LBRACKET, Follow._LBRACKET_in_type6309);
                            this.Match(input, RBRACKET, Follow._RBRACKET_in_type6311);

                            // The bracket nodes are matched and dropped, and "[]" is added back as
                            // text. For example, an ID "Item" followed by brackets gives "Item[]".
                            retval.TypeString = (ID6 != null ? ID6.Text : null) + "[]";

                        }
                        break;
                    case 3:
                        // PapyrusGen.g:473:5: BASETYPE
                        {
                            // BASETYPE nodes take the same two forms as ID; only the node type
                            // differs.
                            BASETYPE7 = (CommonTree)this.Match(input, BASETYPE, Follow._BASETYPE_in_type6322);

                            retval.TypeString = (BASETYPE7 != null ? BASETYPE7.Text : null);

                        }
                        break;
                    case 4:
                        // PapyrusGen.g:474:5: BASETYPE LBRACKET RBRACKET
                        {
                            BASETYPE8 = (CommonTree)this.Match(input, BASETYPE, Follow._BASETYPE_in_type6333);
                            this.Match(input, LBRACKET, Follow._LBRACKET_in_type6335);
                            this.Match(input, RBRACKET, Follow._RBRACKET_in_type6337);

                            // For example, a BASETYPE node with text "int" followed by brackets
                            // gives "int[]".
                            retval.TypeString = (BASETYPE8 != null ? BASETYPE8.Text : null) + "[]";

                        }
                        break;

                }
            }

            catch (RecognitionException e)
            {
                // On failure, TypeString remains null and no bracket suffix is appended.
                ReportError(e);
                // pass the exception to the overriden Recover()
                Recover(input, e);
            }

            finally
            {
            }
            return retval;
        }
        #endregion Rule Definition

        #region * Declarations / Constructors *
        /// <summary>
        /// Indexed by token type. The first four entries name the special invalid, end-of-rule,
        /// Down and Up types, and the rest are the grammar's token names, so constants such as
        /// PARAM, ID and BASETYPE must keep matching these positions.
        /// </summary>
        internal static readonly string[] tokenNames = new string[] {
	        "<invalid>", "<EOR>", "<DOWN>", "<UP>", "ALPHA", "AND", "ARRAYADD", "ARRAYCLEAR", "ARRAYFIND", "ARRAYFINDSTRUCT", "ARRAYGET", "ARRAYGETALLMATCHINGSTRUCTS", "ARRAYINSERT", "ARRAYREMOVE", "ARRAYREMOVELAST", "ARRAYRFIND", "ARRAYRFINDSTRUCT", "ARRAYSET", "AS", "AUTO", "AUTOPROP", "AUTOREADONLY", "BASETYPE", "BETAONLY", "BLOCK", "BOOL", "CALL", "CALLGLOBAL", "CALLPARAMS", "CALLPARENT", "COLON", "COMMA", "COMMENT", "CONST", "CUSTOMEVENT", "CUSTOMEVENTNAME", "DEBUGONLY", "DEPENDENTTYPE", "DIGIT", "DIVEQUALS", "DIVIDE", "DOCSTRING", "DOT", "DQUOTE", "EAT_EOL", "ELSE", "ELSEIF", "ELSETRYLOCKGUARD", "ENDEVENT", "ENDFUNCTION", "ENDGROUP", "ENDIF", "ENDLOCKGUARD", "ENDPROPERTY", "ENDSTATE", "ENDSTRUCT", "ENDTRYLOCKGUARD", "ENDWHILE", "EOL", "EQ", "EQUALS", "EVENT", "EXTENDS", "FADD", "FDIVIDE", "FLOAT", "FMULTIPLY", "FNEGATE", "FSUBTRACT", "FUNCTION", "GLOBAL", "GROUP", "GT", "GTE", "GUARD", "HEADER", "HEX_DIGIT", "IADD", "ID", "IDIVIDE", "IF", "IMPORT", "IMULTIPLY", "INEGATE", "INTEGER", "INTERNAL", "IS", "ISUBTRACT", "LBRACE", "LBRACKET", "LENGTH", "LOCKGUARD", "LPAREN", "LT", "LTE", "MINUS", "MINUSEQUALS", "MOD", "MODEQUALS", "MULT", "MULTEQUALS", "NATIVE", "NE", "NEW", "NEWARRAY", "NEWSTRUCT", "NOCODEASSIGN", "NONE", "NOT", "OBJECT", "OR", "PARAM", "PAREXPR", "PLUS", "PLUSEQUALS", "PRIVATE", "PROPERTY", "PROPFUNC", "PROPGET", "PROPSET", "PROTECTED", "PROTECTSFUNCTIONLOGIC", "RBRACE", "RBRACKET", "REMOTEEVENT", "REQUIRESGUARD", "RETURN", "RPAREN", "SCRIPTEVENTNAME", "SCRIPTNAME", "SELFONLY", "STATE", "STRCAT", "STRING", "STRUCT", "STRUCTGET", "STRUCTSET", "STRUCTVARNAME", "TRYLOCKGUARD", "UNARY_MINUS", "USER_FLAGS", "VAR", "VOID", "WHILE", "WS", "WS_CHAR"
	    };
        #region Scopes
        /// <summary>
        /// State for one whole script object. The constructor sets nothing, so every list,
        /// dictionary and string starts null and every flag starts false until the owning rule
        /// fills them.
        /// </summary>
        protected sealed class script_scope
        {
            public string objName;
            public string parentName;
            public List<StringTemplate> objStructDefinitions;
            public List<StringTemplate> objVarDefinitions;
            public List<StringTemplate> objGuardDefinitions;
            public List<StringTemplate> objPropDefinitions;
            public List<StringTemplate> objPropGroupDefinitions;
            public List<String> objUngroupedProps;
            public ScriptObjectStateName initialState;
            public List<StringTemplate> objEmptyState;
            /// <summary>
            /// Maps each state name to a string. initialState holds a single state name on its own.
            /// </summary>
            public Dictionary<ScriptObjectStateName, string> states;
            public bool hasBeginStateEvent;
            public bool hasEndStateEvent;
            public string modTimeUnix;
            public string compileTimeUnix;
            public string fileName;
            public string userName;
            public string computerName;

            public string objFlags;
            /// <summary>
            /// Maps flag names to integer values, while objFlags holds the object's flags as one
            /// string.
            /// </summary>
            public Dictionary<string, int> userFlagsRef;

            public string docString;
            public string constFlag;

            public script_scope(PapyrusGen grammar)
            {
            }
        };

        /// <summary>
        /// State for one field definition: the text of its initial value, its const flag and its
        /// doc string, each null until set.
        /// </summary>
        protected sealed class fieldDefinition_scope
        {
            public string initialValue;
            public string constFlag;
            public string docString;

            public fieldDefinition_scope(PapyrusGen grammar)
            {
            }
        };

        /// <summary>
        /// State kept while a function is translated. funcParams, funcVarDefinitions and statements
        /// collect templates and stay null until the function rule allocates them.
        /// </summary>
        protected sealed class function_scope
        {
            public ScriptObjectStateName state;
            public ScriptFunctionName funcName;
            public string propertyName;
            public string returnType;
            public bool isNative;
            public bool isGlobal;
            public List<StringTemplate> funcParams;
            public List<StringTemplate> funcVarDefinitions;
            public List<StringTemplate> statements;
            public string userFlags;

            public string docString;

            public ScriptFunctionType funcType;

            public function_scope(PapyrusGen grammar)
            {
            }
        };

        /// <summary>
        /// Result record of a function rule: its ScriptFunctionName, next to the inherited
        /// template.
        /// </summary>
        private sealed class function_return : TemplateTreeRuleReturnScope<StringTemplate, CommonTree>
        {
            public ScriptFunctionName Name;

            public function_return(PapyrusGen grammar)
            {
            }
        };

        /// <summary>
        /// Same shape as function_scope, but the name is held as mangledFuncName and there is no
        /// propertyName.
        /// </summary>
        protected sealed class eventFunc_scope
        {
            public ScriptObjectStateName state;
            public ScriptFunctionName mangledFuncName;
            public string returnType;
            public bool isNative;
            public bool isGlobal;
            public List<StringTemplate> funcParams;
            public List<StringTemplate> funcVarDefinitions;
            public List<StringTemplate> statements;
            public string userFlags;

            public string docString;

            public ScriptFunctionType funcType;

            public eventFunc_scope(PapyrusGen grammar)
            {
            }
        };

        private sealed class eventFunc_return : TemplateTreeRuleReturnScope<StringTemplate, CommonTree>
        {
            public ScriptFunctionName Name;

            public eventFunc_return(PapyrusGen grammar)
            {
            }
        };

        /// <summary>
        /// Result record of callParameters: one template per call argument, in Params.
        /// </summary>
        private sealed class callParameters_return : TemplateTreeRuleReturnScope<StringTemplate, CommonTree>
        {
            public System.Collections.Generic.List<StringTemplate> Params;

            public callParameters_return(PapyrusGen grammar)
            {
            }
        };

        /// <summary>
        /// State for one property block: its name, type text and user flags, all null until the
        /// property rule sets them.
        /// </summary>
        protected sealed class propertyBlock_scope
        {
            public string propName;
            public string propType;
            public string userFlags;
            // User comments from source code
            public string docString;

            public propertyBlock_scope(PapyrusGen grammar)
            {
            }
        };

        private sealed class propertyBlock_return : TemplateTreeRuleReturnScope<StringTemplate, CommonTree>
        {
            public string Name;

            public propertyBlock_return(PapyrusGen grammar)
            {
            }
        };

        /// <summary>
        /// State for a property group. propEntries lists property names as strings, not templates.
        /// </summary>
        protected sealed class groupBlock_scope
        {
            public string groupName;
            public string userFlags;
            // User comments from source code
            public string docString;
            public List<string> propEntries;

            public groupBlock_scope(PapyrusGen grammar)
            {
            }
        };

        /// <summary>
        /// State for a struct: its name and the templates of its member variables.
        /// </summary>
        protected sealed class structBlock_scope
        {
            public string name;
            public List<StringTemplate> varDefinitions;

            public structBlock_scope(PapyrusGen grammar)
            {
            }
        };

        /// <summary>
        /// State of the code block being walked. idOrConstant reads currentScope from the most
        /// recently pushed entry of codeBlock_stack, so variable names resolve against the block
        /// pushed last.
        /// </summary>
        protected sealed class codeBlock_scope
        {
            public List<StringTemplate> varDefs;
            public ScriptScope currentScope;
            /// <summary>
            /// Starts at 0, because the constructor sets nothing.
            /// </summary>
            public int nextScopeChild;

            public codeBlock_scope(PapyrusGen grammar)
            {
            }
        };

        /// <summary>
        /// Holds one mangledName string for the statement being translated.
        /// </summary>
        protected sealed class statement_scope
        {
            public string mangledName;

            public statement_scope(PapyrusGen grammar)
            {
            }
        };

        /// <summary>
        /// Result record of a local definition: the variable name, the name and template of its
        /// initializer expression, and an int line number that defaults to 0.
        /// </summary>
        private sealed class localDefinition_return : TemplateTreeRuleReturnScope<StringTemplate, CommonTree>
        {
            public string VarName;
            public string ExprVar;
            public StringTemplate ExprST;
            public int LineNo;

            public localDefinition_return(PapyrusGen grammar)
            {
            }
        };

        /// <summary>
        /// l_value_scope and basic_l_value_scope each hold only a selfName string.
        /// </summary>
        protected sealed class l_value_scope
        {
            public string selfName;

            public l_value_scope(PapyrusGen grammar)
            {
            }
        };

        protected sealed class basic_l_value_scope
        {
            public string selfName;

            public basic_l_value_scope(PapyrusGen grammar)
            {
            }
        };

        /// <summary>
        /// Result record of expression. parameter copies RetValue into VarName, so RetValue is the
        /// name or text by which the expression's result is referenced.
        /// </summary>
        private sealed class expression_return : TemplateTreeRuleReturnScope<StringTemplate, CommonTree>
        {
            public string RetValue;

            public expression_return(PapyrusGen grammar)
            {
            }
        };

        /// <summary>
        /// The and, bool, add, mult, unary, cast, dot, array, atom and call result records below
        /// share this shape: the inherited template plus a RetValue string.
        /// </summary>
        private sealed class and_expression_return : TemplateTreeRuleReturnScope<StringTemplate, CommonTree>
        {
            public string RetValue;

            public and_expression_return(PapyrusGen grammar)
            {
            }
        };

        private sealed class bool_expression_return : TemplateTreeRuleReturnScope<StringTemplate, CommonTree>
        {
            public string RetValue;

            public bool_expression_return(PapyrusGen grammar)
            {
            }
        };

        private sealed class add_expression_return : TemplateTreeRuleReturnScope<StringTemplate, CommonTree>
        {
            public string RetValue;

            public add_expression_return(PapyrusGen grammar)
            {
            }
        };

        private sealed class mult_expression_return : TemplateTreeRuleReturnScope<StringTemplate, CommonTree>
        {
            public string RetValue;

            public mult_expression_return(PapyrusGen grammar)
            {
            }
        };

        private sealed class unary_expression_return : TemplateTreeRuleReturnScope<StringTemplate, CommonTree>
        {
            public string RetValue;

            public unary_expression_return(PapyrusGen grammar)
            {
            }
        };

        private sealed class cast_atom_return : TemplateTreeRuleReturnScope<StringTemplate, CommonTree>
        {
            public string RetValue;

            public cast_atom_return(PapyrusGen grammar)
            {
            }
        };

        private sealed class dot_atom_return : TemplateTreeRuleReturnScope<StringTemplate, CommonTree>
        {
            public string RetValue;

            public dot_atom_return(PapyrusGen grammar)
            {
            }
        };

        /// <summary>
        /// selfName also appears in the array_func_or_id, func_or_id, property_set, struct_set and
        /// function_call scopes. Each is a separate class, so each rule keeps its own copy.
        /// </summary>
        protected sealed class array_atom_scope
        {
            public string selfName;

            public array_atom_scope(PapyrusGen grammar)
            {
            }
        };

        private sealed class array_atom_return : TemplateTreeRuleReturnScope<StringTemplate, CommonTree>
        {
            public string RetValue;

            public array_atom_return(PapyrusGen grammar)
            {
            }
        };

        private sealed class atom_return : TemplateTreeRuleReturnScope<StringTemplate, CommonTree>
        {
            public string RetValue;

            public atom_return(PapyrusGen grammar)
            {
            }
        };

        protected sealed class array_func_or_id_scope
        {
            public string selfName;

            public array_func_or_id_scope(PapyrusGen grammar)
            {
            }
        };

        private sealed class array_func_or_id_return : TemplateTreeRuleReturnScope<StringTemplate, CommonTree>
        {
            public string RetValue;

            public array_func_or_id_return(PapyrusGen grammar)
            {
            }
        };

        protected sealed class func_or_id_scope
        {
            public string selfName;

            public func_or_id_scope(PapyrusGen grammar)
            {
            }
        };

        private sealed class func_or_id_return : TemplateTreeRuleReturnScope<StringTemplate, CommonTree>
        {
            public string RetValue;

            public func_or_id_return(PapyrusGen grammar)
            {
            }
        };

        protected sealed class property_set_scope
        {
            public string selfName;

            public property_set_scope(PapyrusGen grammar)
            {
            }
        };

        protected sealed class struct_set_scope
        {
            public string selfName;

            public struct_set_scope(PapyrusGen grammar)
            {
            }
        };

        /// <summary>
        /// Collects templates for a return statement; it stays null until the return rule creates
        /// it.
        /// </summary>
        protected sealed class return_stat_scope
        {
            public List<StringTemplate> scopeExitExpressions;

            public return_stat_scope(PapyrusGen grammar)
            {
            }
        };

        /// <summary>
        /// Each lock-related scope keeps its own blockStatements list and childScope; tryLockBlock
        /// also keeps an endLabel.
        /// </summary>
        protected sealed class lockBlock_scope
        {
            public List<StringTemplate> blockStatements;
            public ScriptScope childScope;

            public lockBlock_scope(PapyrusGen grammar)
            {
            }
        };

        protected sealed class tryLockBlock_scope
        {
            public List<StringTemplate> blockStatements;
            public string endLabel;
            public ScriptScope childScope;

            public tryLockBlock_scope(PapyrusGen grammar)
            {
            }
        };

        protected sealed class elseTryLockBlock_scope
        {
            public List<StringTemplate> blockStatements;
            public ScriptScope childScope;

            public elseTryLockBlock_scope(PapyrusGen grammar)
            {
            }
        };

        /// <summary>
        /// ifBlock keeps an endLabel; the elseIf and else scopes hold only their statements and
        /// child scope.
        /// </summary>
        protected sealed class ifBlock_scope
        {
            public List<StringTemplate> blockStatements;
            public string endLabel;
            public ScriptScope childScope;

            public ifBlock_scope(PapyrusGen grammar)
            {
            }
        };

        protected sealed class elseIfBlock_scope
        {
            public List<StringTemplate> blockStatements;
            public ScriptScope childScope;

            public elseIfBlock_scope(PapyrusGen grammar)
            {
            }
        };

        protected sealed class elseBlock_scope
        {
            public List<StringTemplate> blockStatements;
            public ScriptScope childScope;

            public elseBlock_scope(PapyrusGen grammar)
            {
            }
        };

        /// <summary>
        /// Among these block scopes, only whileBlock keeps both a startLabel and an endLabel.
        /// </summary>
        protected sealed class whileBlock_scope
        {
            public List<StringTemplate> blockStatements;
            public string startLabel;
            public string endLabel;
            public ScriptScope childScope;

            public whileBlock_scope(PapyrusGen grammar)
            {
            }
        };

        /// <summary>
        /// Holds only selfName. The matching result record below carries RetValue in the same way
        /// as the expression records.
        /// </summary>
        protected sealed class function_call_scope
        {
            public string selfName;

            public function_call_scope(PapyrusGen grammar)
            {
            }
        };

        private sealed class function_call_return : TemplateTreeRuleReturnScope<StringTemplate, CommonTree>
        {
            public string RetValue;

            public function_call_return(PapyrusGen grammar)
            {
            }
        };

        #endregion Scopes 
        #endregion * Declarations / Constructors *
    }

}
