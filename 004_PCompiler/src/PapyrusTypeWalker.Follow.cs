/*
 * Defines the token-type sets that say, for each point in each grammar rule, what may come next
 * once an element has been matched. Each point gets its own static BitSet. The sets are grouped by
 * rule in the order the rules appear. In the ANTLR 3 runtime such sets are handed to Match or
 * pushed on the follow stack around a sub-rule call. When a set holds the end-of-rule marker, the
 * runtime unions it with the callers' stacked sets to find where to resynchronize after an error.
 * Besides ordinary tokens, the sets use the tree markers DOWN and UP, so one set also tells
 * whether a node may close at that point.
 */
using Antlr.Runtime;
using IToken = Antlr.Runtime.IToken;
using Antlr.Runtime.Tree;
using Hashtable = System.Collections.Hashtable;


namespace  PCompiler 
{
 
public partial class PapyrusTypeWalker : Antlr.Runtime.Tree.TreeParser
{
    /// <summary>
    /// A BitSet built from ulong words places token type t at bit t % 64 of word t / 64, so a
    /// one-word set covers types 0 to 63 and a three-word set types 0 to 191. In the runtime, type
    /// 1 is end-of-rule, 2 is DOWN and 3 is UP, which is why the low words 0x2, 0x4 and 0x8 recur.
    /// readonly fixes only each reference, not the set's contents, and every walker instance shares
    /// these objects, so their contents must stay unchanged.
    /// </summary>
    private static class Follow 
	{
		/// <summary>
		/// A lone 0x4 is bit 2, DOWN: after matching this root the walker must step into its
		/// children, so a childless node fails here. The same one-word value recurs wherever a
		/// descent must come next.
		/// </summary>
		public static readonly BitSet _OBJECT_in_script83 = new BitSet(new ulong[]{0x0000000000000004UL});
		/// <summary>
		/// Equal word for word to the next set. After the header, and again after each definition,
		/// the walker faces the same choice: start another definition or take UP. This lets the
		/// loop run any number of times, including zero.
		/// </summary>
		public static readonly BitSet _header_in_script85 = new BitSet(new ulong[]{0x2000000400100008UL,0x10100000000004A0UL,0x0000000000002048UL});
		public static readonly BitSet _definitionOrBlock_in_script87 = new BitSet(new ulong[]{0x2000000400100008UL,0x10100000000004A0UL,0x0000000000002048UL});
		public static readonly BitSet _ID_in_header103 = new BitSet(new ulong[]{0x0000000000000004UL});
		/// <summary>
		/// Holds UP plus one bit in each of the first two words, so the node may close right after
		/// the flags or go on to either of two further children. The next two sets each lose one
		/// option, so these optional children can only come in that order.
		/// </summary>
		public static readonly BitSet _USER_FLAGS_in_header105 = new BitSet(new ulong[]{0x0000020000000008UL,0x0000000000004000UL});
		public static readonly BitSet _ID_in_header109 = new BitSet(new ulong[]{0x0000020000000008UL});
		/// <summary>
		/// UP alone: nothing may follow this child inside the node, so any further child here is a
		/// mismatch.
		/// </summary>
		public static readonly BitSet _DOCSTRING_in_header112 = new BitSet(new ulong[]{0x0000000000000008UL});
		/// <summary>
		/// A set holding only 0x2, the end-of-rule bit, marks the last element of an alternative.
		/// It carries no real tokens, so on error the runtime takes what may follow from the
		/// callers' sets on the follow stack. Every alternative of this choice ends that way.
		/// </summary>
		public static readonly BitSet _fieldDefinition_in_definitionOrBlock127 = new BitSet(new ulong[]{0x0000000000000002UL});
		public static readonly BitSet _guardDefinition_in_definitionOrBlock134 = new BitSet(new ulong[]{0x0000000000000002UL});
		public static readonly BitSet _customEventDefinition_in_definitionOrBlock140 = new BitSet(new ulong[]{0x0000000000000002UL});
		public static readonly BitSet _function_in_definitionOrBlock152 = new BitSet(new ulong[]{0x0000000000000002UL});
		public static readonly BitSet _eventFunc_in_definitionOrBlock160 = new BitSet(new ulong[]{0x0000000000000002UL});
		public static readonly BitSet _stateBlock_in_definitionOrBlock167 = new BitSet(new ulong[]{0x0000000000000002UL});
		public static readonly BitSet _propertyBlock_in_definitionOrBlock173 = new BitSet(new ulong[]{0x0000000000000002UL});
		public static readonly BitSet _groupBlock_in_definitionOrBlock179 = new BitSet(new ulong[]{0x0000000000000002UL});
		public static readonly BitSet _structBlock_in_definitionOrBlock185 = new BitSet(new ulong[]{0x0000000000000002UL});
		public static readonly BitSet _VAR_in_fieldDefinition200 = new BitSet(new ulong[]{0x0000000000000004UL});
		/// <summary>
		/// No UP and one second-word bit, so exactly one specific child must follow the type. The
		/// same value follows the type in the function header, call parameter, property header and
		/// local definition sets below.
		/// </summary>
		public static readonly BitSet _type_in_fieldDefinition202 = new BitSet(new ulong[]{0x0000000000000000UL,0x0000000000004000UL});
		/// <summary>
		/// A lone third-word bit with no UP: exactly one child must come next. The same set follows
		/// the name in the function, event, property and group header rules.
		/// </summary>
		public static readonly BitSet _ID_in_fieldDefinition206 = new BitSet(new ulong[]{0x0000000000000000UL,0x0000000000000000UL,0x0000000000001000UL});
		/// <summary>
		/// Contains UP, so the field node may end right after the flags, plus the start tokens of
		/// the optional children after them. It differs from the next set only by the first-word
		/// bit 0x200000000, which is the one option no longer open once the next child has been
		/// matched.
		/// </summary>
		public static readonly BitSet _USER_FLAGS_in_fieldDefinition208 = new BitSet(new ulong[]{0x0000020202000008UL,0x0000080000100002UL,0x0000000000000020UL});
		public static readonly BitSet _CONST_in_fieldDefinition210 = new BitSet(new ulong[]{0x0000020002000008UL,0x0000080000100002UL,0x0000000000000020UL});
		/// <summary>
		/// Reduced to UP and the same bit that precedes the last child in the script header's sets
		/// (0x0000020000000008 there too), so at most one more child can follow the value.
		/// </summary>
		public static readonly BitSet _constant_in_fieldDefinition213 = new BitSet(new ulong[]{0x0000020000000008UL});
		public static readonly BitSet _DOCSTRING_in_fieldDefinition216 = new BitSet(new ulong[]{0x0000000000000008UL});
		public static readonly BitSet _GUARD_in_guardDefinition237 = new BitSet(new ulong[]{0x0000000000000004UL});
		public static readonly BitSet _ID_in_guardDefinition239 = new BitSet(new ulong[]{0x0000000000000008UL});
		public static readonly BitSet _CUSTOMEVENT_in_customEventDefinition259 = new BitSet(new ulong[]{0x0000000000000004UL});
		public static readonly BitSet _ID_in_customEventDefinition261 = new BitSet(new ulong[]{0x0000000000000008UL});
		public static readonly BitSet _FUNCTION_in_function300 = new BitSet(new ulong[]{0x0000000000000004UL});
		/// <summary>
		/// Shared by the function form and both event forms: after the header either the codeBlock
		/// or UP may come, so the node may close with no body at this level. The UP-only set after
		/// the block stops anything following it.
		/// </summary>
		public static readonly BitSet _functionHeader_in_function302 = new BitSet(new ulong[]{0x0000000001000008UL});
		public static readonly BitSet _codeBlock_in_function304 = new BitSet(new ulong[]{0x0000000000000008UL});
		public static readonly BitSet _HEADER_in_functionHeader338 = new BitSet(new ulong[]{0x0000000000000004UL});
		public static readonly BitSet _type_in_functionHeader340 = new BitSet(new ulong[]{0x0000000000000000UL,0x0000000000004000UL});
		public static readonly BitSet _ID_in_functionHeader344 = new BitSet(new ulong[]{0x0000000000000000UL,0x0000000000000000UL,0x0000000000001000UL});
		/// <summary>
		/// After the flags come UP, the callParameters child or the bit that precedes the trailing
		/// child. Because UP and that bit are allowed directly, the parameter list may be absent;
		/// the next set drops its bit, so it cannot appear twice.
		/// </summary>
		public static readonly BitSet _USER_FLAGS_in_functionHeader346 = new BitSet(new ulong[]{0x0000020000000008UL,0x0000800000000000UL});
		public static readonly BitSet _callParameters_in_functionHeader348 = new BitSet(new ulong[]{0x0000020000000008UL});
		public static readonly BitSet _DOCSTRING_in_functionHeader351 = new BitSet(new ulong[]{0x0000000000000008UL});
		/// <summary>
		/// This second header form has the same follow sets as the first from the name onward. Only
		/// its second child differs, and after that child the walker needs the same mandatory next
		/// child as after a type.
		/// </summary>
		public static readonly BitSet _HEADER_in_functionHeader365 = new BitSet(new ulong[]{0x0000000000000004UL});
		public static readonly BitSet _NONE_in_functionHeader367 = new BitSet(new ulong[]{0x0000000000000000UL,0x0000000000004000UL});
		public static readonly BitSet _ID_in_functionHeader369 = new BitSet(new ulong[]{0x0000000000000000UL,0x0000000000000000UL,0x0000000000001000UL});
		public static readonly BitSet _USER_FLAGS_in_functionHeader371 = new BitSet(new ulong[]{0x0000020000000008UL,0x0000800000000000UL});
		public static readonly BitSet _callParameters_in_functionHeader373 = new BitSet(new ulong[]{0x0000020000000008UL});
		public static readonly BitSet _DOCSTRING_in_functionHeader376 = new BitSet(new ulong[]{0x0000000000000008UL});
		public static readonly BitSet _EVENT_in_eventFunc430 = new BitSet(new ulong[]{0x0000000000000004UL});
		public static readonly BitSet _eventHeader_in_eventFunc432 = new BitSet(new ulong[]{0x0000000001000008UL});
		public static readonly BitSet _codeBlock_in_eventFunc434 = new BitSet(new ulong[]{0x0000000000000008UL});
		/// <summary>
		/// Repeats the first event form's sets exactly, so both forms recover the same way and
		/// differ only in their root token.
		/// </summary>
		public static readonly BitSet _REMOTEEVENT_in_eventFunc444 = new BitSet(new ulong[]{0x0000000000000004UL});
		public static readonly BitSet _eventHeader_in_eventFunc446 = new BitSet(new ulong[]{0x0000000001000008UL});
		public static readonly BitSet _codeBlock_in_eventFunc448 = new BitSet(new ulong[]{0x0000000000000008UL});
		/// <summary>
		/// Matches, set by set, the second function header form above.
		/// </summary>
		public static readonly BitSet _HEADER_in_eventHeader466 = new BitSet(new ulong[]{0x0000000000000004UL});
		public static readonly BitSet _NONE_in_eventHeader468 = new BitSet(new ulong[]{0x0000000000000000UL,0x0000000000004000UL});
		public static readonly BitSet _ID_in_eventHeader470 = new BitSet(new ulong[]{0x0000000000000000UL,0x0000000000000000UL,0x0000000000001000UL});
		public static readonly BitSet _USER_FLAGS_in_eventHeader472 = new BitSet(new ulong[]{0x0000020000000008UL,0x0000800000000000UL});
		public static readonly BitSet _callParameters_in_eventHeader474 = new BitSet(new ulong[]{0x0000020000000008UL});
		public static readonly BitSet _DOCSTRING_in_eventHeader477 = new BitSet(new ulong[]{0x0000000000000008UL});
		/// <summary>
		/// End-of-rule plus one second-word bit: after each parameter the loop either starts
		/// another one on that token or the rule returns, leaving the caller's stacked set to
		/// decide what comes next. The call-site parameter list lower down uses the same pair.
		/// </summary>
		public static readonly BitSet _callParameter_in_callParameters497 = new BitSet(new ulong[]{0x0000000000000002UL,0x0000800000000000UL});
		public static readonly BitSet _PARAM_in_callParameter511 = new BitSet(new ulong[]{0x0000000000000004UL});
		public static readonly BitSet _type_in_callParameter513 = new BitSet(new ulong[]{0x0000000000000000UL,0x0000000000004000UL});
		/// <summary>
		/// After the name the node may close with UP or go on to a constant. The three words equal
		/// the field rule's post-CONST set minus bit 0x20000000000 of the first word. After the
		/// constant only UP is allowed.
		/// </summary>
		public static readonly BitSet _ID_in_callParameter517 = new BitSet(new ulong[]{0x0000000002000008UL,0x0000080000100002UL,0x0000000000000020UL});
		public static readonly BitSet _constant_in_callParameter519 = new BitSet(new ulong[]{0x0000000000000008UL});
		public static readonly BitSet _STATE_in_stateBlock540 = new BitSet(new ulong[]{0x0000000000000004UL});
		/// <summary>
		/// The state node may close right after its name. Otherwise the first-word bit 0x80000 is
		/// accepted only at this point. The next two sets lack that bit, so the loop repeats with
		/// the same remaining choices until UP.
		/// </summary>
		public static readonly BitSet _ID_in_stateBlock542 = new BitSet(new ulong[]{0x2000000000080008UL,0x1000000000000020UL});
		public static readonly BitSet _AUTO_in_stateBlock544 = new BitSet(new ulong[]{0x2000000000000008UL,0x1000000000000020UL});
		public static readonly BitSet _stateFuncOrEvent_in_stateBlock548 = new BitSet(new ulong[]{0x2000000000000008UL,0x1000000000000020UL});
		public static readonly BitSet _function_in_stateFuncOrEvent565 = new BitSet(new ulong[]{0x0000000000000002UL});
		public static readonly BitSet _eventFunc_in_stateFuncOrEvent573 = new BitSet(new ulong[]{0x0000000000000002UL});
		public static readonly BitSet _PROPERTY_in_propertyBlock598 = new BitSet(new ulong[]{0x0000000000000004UL});
		/// <summary>
		/// No UP and a single second-word bit, so at least one propertyFunc child must follow the
		/// header. The next set adds UP, making a second one optional, and the set after that is UP
		/// alone, capping the count at two.
		/// </summary>
		public static readonly BitSet _propertyHeader_in_propertyBlock600 = new BitSet(new ulong[]{0x0000000000000000UL,0x0020000000000000UL});
		public static readonly BitSet _propertyFunc_in_propertyBlock604 = new BitSet(new ulong[]{0x0000000000000008UL,0x0020000000000000UL});
		public static readonly BitSet _propertyFunc_in_propertyBlock609 = new BitSet(new ulong[]{0x0000000000000008UL});
		public static readonly BitSet _AUTOPROP_in_propertyBlock706 = new BitSet(new ulong[]{0x0000000000000004UL});
		/// <summary>
		/// In this second property form the header must be followed by exactly one more child,
		/// after which only UP is allowed.
		/// </summary>
		public static readonly BitSet _propertyHeader_in_propertyBlock708 = new BitSet(new ulong[]{0x0000000000000000UL,0x0000000000004000UL});
		public static readonly BitSet _ID_in_propertyBlock710 = new BitSet(new ulong[]{0x0000000000000008UL});
		public static readonly BitSet _HEADER_in_propertyHeader733 = new BitSet(new ulong[]{0x0000000000000004UL});
		public static readonly BitSet _type_in_propertyHeader735 = new BitSet(new ulong[]{0x0000000000000000UL,0x0000000000004000UL});
		public static readonly BitSet _ID_in_propertyHeader739 = new BitSet(new ulong[]{0x0000000000000000UL,0x0000000000000000UL,0x0000000000001000UL});
		/// <summary>
		/// Unlike the function header, the flags here may be followed only by UP or the single
		/// trailing child, so there is no optional middle child.
		/// </summary>
		public static readonly BitSet _USER_FLAGS_in_propertyHeader741 = new BitSet(new ulong[]{0x0000020000000008UL});
		public static readonly BitSet _DOCSTRING_in_propertyHeader743 = new BitSet(new ulong[]{0x0000000000000008UL});
		public static readonly BitSet _PROPFUNC_in_propertyFunc768 = new BitSet(new ulong[]{0x0000000000000004UL});
		/// <summary>
		/// The wrapped function must be the node's only child.
		/// </summary>
		public static readonly BitSet _function_in_propertyFunc770 = new BitSet(new ulong[]{0x0000000000000008UL});
		public static readonly BitSet _GROUP_in_groupBlock792 = new BitSet(new ulong[]{0x0000000000000004UL});
		/// <summary>
		/// Lacks UP, so a group needs at least one member after its header. The set after each
		/// member is the same plus UP, so the loop runs one or more times.
		/// </summary>
		public static readonly BitSet _groupHeader_in_groupBlock794 = new BitSet(new ulong[]{0x0000000000100000UL,0x0010000000000000UL,0x0000000000002000UL});
		public static readonly BitSet _groupPropOrField_in_groupBlock796 = new BitSet(new ulong[]{0x0000000000100008UL,0x0010000000000000UL,0x0000000000002000UL});
		public static readonly BitSet _HEADER_in_groupHeader812 = new BitSet(new ulong[]{0x0000000000000004UL});
		public static readonly BitSet _ID_in_groupHeader814 = new BitSet(new ulong[]{0x0000000000000000UL,0x0000000000000000UL,0x0000000000001000UL});
		public static readonly BitSet _USER_FLAGS_in_groupHeader816 = new BitSet(new ulong[]{0x0000020000000008UL});
		public static readonly BitSet _DOCSTRING_in_groupHeader818 = new BitSet(new ulong[]{0x0000000000000008UL});
		public static readonly BitSet _propertyBlock_in_groupPropOrField833 = new BitSet(new ulong[]{0x0000000000000002UL});
		public static readonly BitSet _fieldDefinition_in_groupPropOrField839 = new BitSet(new ulong[]{0x0000000000000002UL});
		public static readonly BitSet _STRUCT_in_structBlock855 = new BitSet(new ulong[]{0x0000000000000004UL});
		/// <summary>
		/// Same one-or-more pattern with a single third-word bit: a field must follow the header,
		/// and UP is accepted only after at least one field.
		/// </summary>
		public static readonly BitSet _structHeader_in_structBlock857 = new BitSet(new ulong[]{0x0000000000000000UL,0x0000000000000000UL,0x0000000000002000UL});
		public static readonly BitSet _fieldDefinition_in_structBlock859 = new BitSet(new ulong[]{0x0000000000000008UL,0x0000000000000000UL,0x0000000000002000UL});
		public static readonly BitSet _HEADER_in_structHeader884 = new BitSet(new ulong[]{0x0000000000000004UL});
		public static readonly BitSet _ID_in_structHeader886 = new BitSet(new ulong[]{0x0000000000000008UL});
		public static readonly BitSet _BLOCK_in_codeBlock916 = new BitSet(new ulong[]{0x0000000000000004UL});
		/// <summary>
		/// After each statement the loop takes UP or any token that can begin another statement.
		/// Every bit of the expression-start set used below is included, plus UP and a few more;
		/// for example the first word is 0x1800050006060428 against 0x0800050006060420.
		/// </summary>
		public static readonly BitSet _statement_in_codeBlock921 = new BitSet(new ulong[]{0x1800050006060428UL,0x40035B4AEC514302UL,0x000000000000AC20UL});
		public static readonly BitSet _localDefinition_in_statement957 = new BitSet(new ulong[]{0x0000000000000002UL});
		public static readonly BitSet _EQUALS_in_statement964 = new BitSet(new ulong[]{0x0000000000000004UL});
		/// <summary>
		/// This is the expression-start set. It lacks UP, so the assigned value is required. The
		/// same three words recur wherever a full expression child must come next, as in the array,
		/// atom, call and parameter rules below.
		/// </summary>
		public static readonly BitSet _l_value_in_statement966 = new BitSet(new ulong[]{0x0800050006060420UL,0x00035B4AE4504302UL,0x0000000000000820UL});
		public static readonly BitSet _expression_in_statement968 = new BitSet(new ulong[]{0x0000000000000008UL});
		/// <summary>
		/// Here the expression stands alone as the statement, so only end-of-rule follows.
		/// </summary>
		public static readonly BitSet _expression_in_statement997 = new BitSet(new ulong[]{0x0000000000000002UL});
		public static readonly BitSet _return_stat_in_statement1008 = new BitSet(new ulong[]{0x0000000000000002UL});
		public static readonly BitSet _lockBlock_in_statement1019 = new BitSet(new ulong[]{0x0000000000000002UL});
		public static readonly BitSet _tryLockBlock_in_statement1030 = new BitSet(new ulong[]{0x0000000000000002UL});
		public static readonly BitSet _ifBlock_in_statement1041 = new BitSet(new ulong[]{0x0000000000000002UL});
		public static readonly BitSet _whileBlock_in_statement1052 = new BitSet(new ulong[]{0x0000000000000002UL});
		public static readonly BitSet _VAR_in_localDefinition1075 = new BitSet(new ulong[]{0x0000000000000004UL});
		public static readonly BitSet _type_in_localDefinition1077 = new BitSet(new ulong[]{0x0000000000000000UL,0x0000000000004000UL});
		/// <summary>
		/// The expression-start set with UP added (0x...428 against 0x...420 in the first word), so
		/// a local definition may close without an initial value.
		/// </summary>
		public static readonly BitSet _ID_in_localDefinition1081 = new BitSet(new ulong[]{0x0800050006060428UL,0x00035B4AE4504302UL,0x0000000000000820UL});
		public static readonly BitSet _expression_in_localDefinition1083 = new BitSet(new ulong[]{0x0000000000000008UL});
		public static readonly BitSet _DOT_in_l_value1144 = new BitSet(new ulong[]{0x0000000000000004UL});
		/// <summary>
		/// This branch nests a PAREXPR root inside the DOT node, so two DOWN steps occur in a row.
		/// The UP-only set after the expression closes the inner node, and the one after the name
		/// closes the outer node.
		/// </summary>
		public static readonly BitSet _PAREXPR_in_l_value1147 = new BitSet(new ulong[]{0x0000000000000004UL});
		public static readonly BitSet _expression_in_l_value1151 = new BitSet(new ulong[]{0x0000000000000008UL});
		public static readonly BitSet _ID_in_l_value1156 = new BitSet(new ulong[]{0x0000000000000008UL});
		/// <summary>
		/// Same nesting as the DOT branch, but both inner slots are expressions; the UP after the
		/// second one closes the outer node.
		/// </summary>
		public static readonly BitSet _ARRAYSET_in_l_value1239 = new BitSet(new ulong[]{0x0000000000000004UL});
		public static readonly BitSet _PAREXPR_in_l_value1242 = new BitSet(new ulong[]{0x0000000000000004UL});
		public static readonly BitSet _expression_in_l_value1246 = new BitSet(new ulong[]{0x0000000000000008UL});
		public static readonly BitSet _expression_in_l_value1251 = new BitSet(new ulong[]{0x0000000000000008UL});
		public static readonly BitSet _basic_l_value_in_l_value1287 = new BitSet(new ulong[]{0x0000000000000002UL});
		public static readonly BitSet _DOT_in_basic_l_value1315 = new BitSet(new ulong[]{0x0000000000000004UL});
		/// <summary>
		/// Three possible next tokens, two first-word bits and one second-word bit, with neither UP
		/// nor end-of-rule, so a further nested part must follow before this node can close.
		/// </summary>
		public static readonly BitSet _array_func_or_id_in_basic_l_value1319 = new BitSet(new ulong[]{0x0000040000020000UL,0x0000000000004000UL});
		public static readonly BitSet _basic_l_value_in_basic_l_value1324 = new BitSet(new ulong[]{0x0000000000000008UL});
		public static readonly BitSet _ARRAYSET_in_basic_l_value1338 = new BitSet(new ulong[]{0x0000000000000004UL});
		public static readonly BitSet _func_or_id_in_basic_l_value1340 = new BitSet(new ulong[]{0x0800050006060420UL,0x00035B4AE4504302UL,0x0000000000000820UL});
		public static readonly BitSet _expression_in_basic_l_value1343 = new BitSet(new ulong[]{0x0000000000000008UL});
		public static readonly BitSet _ID_in_basic_l_value1374 = new BitSet(new ulong[]{0x0000000000000002UL});
		public static readonly BitSet _OR_in_expression1464 = new BitSet(new ulong[]{0x0000000000000004UL});
		/// <summary>
		/// Operand sets shrink level by level. Here the second word lacks bit 0x400000000000 of the
		/// full expression-start set. The AND level also drops 0x20 from the first word, and the
		/// comparison level drops 0x0800000000000000. Each set is a strict subset of the one above
		/// it.
		/// </summary>
		public static readonly BitSet _expression_in_expression1468 = new BitSet(new ulong[]{0x0800050006060420UL,0x00031B4AE4504302UL,0x0000000000000820UL});
		public static readonly BitSet _and_expression_in_expression1472 = new BitSet(new ulong[]{0x0000000000000008UL});
		/// <summary>
		/// The fall-through alternative of each precedence rule ends the rule, so its set carries
		/// only end-of-rule.
		/// </summary>
		public static readonly BitSet _and_expression_in_expression1506 = new BitSet(new ulong[]{0x0000000000000002UL});
		public static readonly BitSet _AND_in_and_expression1528 = new BitSet(new ulong[]{0x0000000000000004UL});
		public static readonly BitSet _and_expression_in_and_expression1532 = new BitSet(new ulong[]{0x0800050006060400UL,0x00031B4AE4504302UL,0x0000000000000820UL});
		public static readonly BitSet _bool_expression_in_and_expression1536 = new BitSet(new ulong[]{0x0000000000000008UL});
		public static readonly BitSet _bool_expression_in_and_expression1570 = new BitSet(new ulong[]{0x0000000000000002UL});
		public static readonly BitSet _EQ_in_bool_expression1597 = new BitSet(new ulong[]{0x0000000000000004UL});
		/// <summary>
		/// All six comparison roots share this right-operand set, so recovery behaves the same
		/// whichever operator is being checked.
		/// </summary>
		public static readonly BitSet _bool_expression_in_bool_expression1601 = new BitSet(new ulong[]{0x0000050006060400UL,0x00031B0A84504002UL,0x0000000000000820UL});
		public static readonly BitSet _add_expression_in_bool_expression1605 = new BitSet(new ulong[]{0x0000000000000008UL});
		public static readonly BitSet _NE_in_bool_expression1638 = new BitSet(new ulong[]{0x0000000000000004UL});
		public static readonly BitSet _bool_expression_in_bool_expression1642 = new BitSet(new ulong[]{0x0000050006060400UL,0x00031B0A84504002UL,0x0000000000000820UL});
		public static readonly BitSet _add_expression_in_bool_expression1646 = new BitSet(new ulong[]{0x0000000000000008UL});
		public static readonly BitSet _GT_in_bool_expression1679 = new BitSet(new ulong[]{0x0000000000000004UL});
		public static readonly BitSet _bool_expression_in_bool_expression1683 = new BitSet(new ulong[]{0x0000050006060400UL,0x00031B0A84504002UL,0x0000000000000820UL});
		public static readonly BitSet _add_expression_in_bool_expression1687 = new BitSet(new ulong[]{0x0000000000000008UL});
		public static readonly BitSet _LT_in_bool_expression1720 = new BitSet(new ulong[]{0x0000000000000004UL});
		public static readonly BitSet _bool_expression_in_bool_expression1724 = new BitSet(new ulong[]{0x0000050006060400UL,0x00031B0A84504002UL,0x0000000000000820UL});
		public static readonly BitSet _add_expression_in_bool_expression1728 = new BitSet(new ulong[]{0x0000000000000008UL});
		public static readonly BitSet _GTE_in_bool_expression1761 = new BitSet(new ulong[]{0x0000000000000004UL});
		public static readonly BitSet _bool_expression_in_bool_expression1765 = new BitSet(new ulong[]{0x0000050006060400UL,0x00031B0A84504002UL,0x0000000000000820UL});
		public static readonly BitSet _add_expression_in_bool_expression1769 = new BitSet(new ulong[]{0x0000000000000008UL});
		public static readonly BitSet _LTE_in_bool_expression1802 = new BitSet(new ulong[]{0x0000000000000004UL});
		public static readonly BitSet _bool_expression_in_bool_expression1806 = new BitSet(new ulong[]{0x0000050006060400UL,0x00031B0A84504002UL,0x0000000000000820UL});
		public static readonly BitSet _add_expression_in_bool_expression1810 = new BitSet(new ulong[]{0x0000000000000008UL});
		public static readonly BitSet _add_expression_in_bool_expression1842 = new BitSet(new ulong[]{0x0000000000000002UL});
		public static readonly BitSet _PLUS_in_add_expression1874 = new BitSet(new ulong[]{0x0000000000000004UL});
		/// <summary>
		/// PLUS and MINUS share one right-operand set. It is the comparison set with second-word
		/// bits 0x0002000000000000 and 0x80000000 removed.
		/// </summary>
		public static readonly BitSet _add_expression_in_add_expression1878 = new BitSet(new ulong[]{0x0000050006060400UL,0x00011B0A04504002UL,0x0000000000000820UL});
		public static readonly BitSet _mult_expression_in_add_expression1882 = new BitSet(new ulong[]{0x0000000000000008UL});
		public static readonly BitSet _MINUS_in_add_expression1954 = new BitSet(new ulong[]{0x0000000000000004UL});
		public static readonly BitSet _add_expression_in_add_expression1958 = new BitSet(new ulong[]{0x0000050006060400UL,0x00011B0A04504002UL,0x0000000000000820UL});
		public static readonly BitSet _mult_expression_in_add_expression1962 = new BitSet(new ulong[]{0x0000000000000008UL});
		public static readonly BitSet _mult_expression_in_add_expression2014 = new BitSet(new ulong[]{0x0000000000000002UL});
		public static readonly BitSet _MULT_in_mult_expression2046 = new BitSet(new ulong[]{0x0000000000000004UL});
		/// <summary>
		/// The three multiplicative roots share a still smaller set. Against the additive one it
		/// drops 0x10000000000 from the first word and 0xA00000000 from the second.
		/// </summary>
		public static readonly BitSet _mult_expression_in_mult_expression2050 = new BitSet(new ulong[]{0x0000040006060400UL,0x00011B0004504002UL,0x0000000000000820UL});
		public static readonly BitSet _unary_expression_in_mult_expression2054 = new BitSet(new ulong[]{0x0000000000000008UL});
		public static readonly BitSet _DIVIDE_in_mult_expression2107 = new BitSet(new ulong[]{0x0000000000000004UL});
		public static readonly BitSet _mult_expression_in_mult_expression2111 = new BitSet(new ulong[]{0x0000040006060400UL,0x00011B0004504002UL,0x0000000000000820UL});
		public static readonly BitSet _unary_expression_in_mult_expression2115 = new BitSet(new ulong[]{0x0000000000000008UL});
		public static readonly BitSet _MOD_in_mult_expression2168 = new BitSet(new ulong[]{0x0000000000000004UL});
		public static readonly BitSet _mult_expression_in_mult_expression2172 = new BitSet(new ulong[]{0x0000040006060400UL,0x00011B0004504002UL,0x0000000000000820UL});
		public static readonly BitSet _unary_expression_in_mult_expression2176 = new BitSet(new ulong[]{0x0000000000000008UL});
		public static readonly BitSet _unary_expression_in_mult_expression2210 = new BitSet(new ulong[]{0x0000000000000002UL});
		/// <summary>
		/// Both unary roots wrap a single cast_atom and close with UP right after it. The bare
		/// alternative below ends the rule with end-of-rule only.
		/// </summary>
		public static readonly BitSet _UNARY_MINUS_in_unary_expression2241 = new BitSet(new ulong[]{0x0000000000000004UL});
		public static readonly BitSet _cast_atom_in_unary_expression2243 = new BitSet(new ulong[]{0x0000000000000008UL});
		public static readonly BitSet _NOT_in_unary_expression2292 = new BitSet(new ulong[]{0x0000000000000004UL});
		public static readonly BitSet _cast_atom_in_unary_expression2294 = new BitSet(new ulong[]{0x0000000000000008UL});
		public static readonly BitSet _cast_atom_in_unary_expression2324 = new BitSet(new ulong[]{0x0000000000000002UL});
		public static readonly BitSet _AS_in_cast_atom2346 = new BitSet(new ulong[]{0x0000000000000004UL});
		/// <summary>
		/// After the operand, one of two bits, one per word, must come, and there is no UP, so the
		/// type child is required. The UP that follows the type closes the node.
		/// </summary>
		public static readonly BitSet _dot_atom_in_cast_atom2348 = new BitSet(new ulong[]{0x0000000000400000UL,0x0000000000004000UL});
		public static readonly BitSet _type_in_cast_atom2350 = new BitSet(new ulong[]{0x0000000000000008UL});
		public static readonly BitSet _IS_in_cast_atom2381 = new BitSet(new ulong[]{0x0000000000000004UL});
		public static readonly BitSet _dot_atom_in_cast_atom2383 = new BitSet(new ulong[]{0x0000000000400000UL,0x0000000000004000UL});
		public static readonly BitSet _type_in_cast_atom2385 = new BitSet(new ulong[]{0x0000000000000008UL});
		public static readonly BitSet _dot_atom_in_cast_atom2413 = new BitSet(new ulong[]{0x0000000000000002UL});
		public static readonly BitSet _DOT_in_dot_atom2435 = new BitSet(new ulong[]{0x0000000000000004UL});
		/// <summary>
		/// Inside a DOT the left side may be followed by one of four tokens, two per word. No UP or
		/// end-of-rule appears, so the node must have a right-hand part.
		/// </summary>
		public static readonly BitSet _dot_atom_in_dot_atom2439 = new BitSet(new ulong[]{0x0000000004000400UL,0x0000000004004000UL});
		public static readonly BitSet _array_func_or_id_in_dot_atom2443 = new BitSet(new ulong[]{0x0000000000000008UL});
		/// <summary>
		/// Array atoms and constants end the rule outright, leaving the follow to the caller's
		/// stack.
		/// </summary>
		public static readonly BitSet _array_atom_in_dot_atom2456 = new BitSet(new ulong[]{0x0000000000000002UL});
		public static readonly BitSet _constant_in_dot_atom2469 = new BitSet(new ulong[]{0x0000000000000002UL});
		public static readonly BitSet _ARRAYGET_in_array_atom2496 = new BitSet(new ulong[]{0x0000000000000004UL});
		public static readonly BitSet _atom_in_array_atom2498 = new BitSet(new ulong[]{0x0800050006060420UL,0x00035B4AE4504302UL,0x0000000000000820UL});
		public static readonly BitSet _expression_in_array_atom2501 = new BitSet(new ulong[]{0x0000000000000008UL});
		public static readonly BitSet _ARRAYSET_in_array_atom2539 = new BitSet(new ulong[]{0x0000000000000004UL});
		public static readonly BitSet _atom_in_array_atom2541 = new BitSet(new ulong[]{0x0800050006060420UL,0x00035B4AE4504302UL,0x0000000000000820UL});
		public static readonly BitSet _expression_in_array_atom2544 = new BitSet(new ulong[]{0x0000000000000008UL});
		public static readonly BitSet _atom_in_array_atom2575 = new BitSet(new ulong[]{0x0000000000000002UL});
		/// <summary>
		/// Each atom alternative closes right after its last child, so every such set is UP only.
		/// </summary>
		public static readonly BitSet _PAREXPR_in_atom2599 = new BitSet(new ulong[]{0x0000000000000004UL});
		public static readonly BitSet _expression_in_atom2601 = new BitSet(new ulong[]{0x0000000000000008UL});
		/// <summary>
		/// The NEWARRAY type is followed by the expression-start set without UP, so an expression
		/// child is required. After the NEWSTRUCT type only UP is allowed.
		/// </summary>
		public static readonly BitSet _NEWARRAY_in_atom2614 = new BitSet(new ulong[]{0x0000000000000004UL});
		public static readonly BitSet _type_in_atom2616 = new BitSet(new ulong[]{0x0800050006060420UL,0x00035B4AE4504302UL,0x0000000000000820UL});
		public static readonly BitSet _expression_in_atom2618 = new BitSet(new ulong[]{0x0000000000000008UL});
		public static readonly BitSet _NEWSTRUCT_in_atom2645 = new BitSet(new ulong[]{0x0000000000000004UL});
		public static readonly BitSet _type_in_atom2647 = new BitSet(new ulong[]{0x0000000000000008UL});
		public static readonly BitSet _func_or_id_in_atom2671 = new BitSet(new ulong[]{0x0000000000000002UL});
		/// <summary>
		/// Pairs a func_or_id with a required expression, mirroring the ARRAYGET and ARRAYSET forms
		/// in array_atom, which pair an atom with one.
		/// </summary>
		public static readonly BitSet _ARRAYGET_in_array_func_or_id2699 = new BitSet(new ulong[]{0x0000000000000004UL});
		public static readonly BitSet _func_or_id_in_array_func_or_id2701 = new BitSet(new ulong[]{0x0800050006060420UL,0x00035B4AE4504302UL,0x0000000000000820UL});
		public static readonly BitSet _expression_in_array_func_or_id2704 = new BitSet(new ulong[]{0x0000000000000008UL});
		public static readonly BitSet _func_or_id_in_array_func_or_id2735 = new BitSet(new ulong[]{0x0000000000000002UL});
		/// <summary>
		/// Each of the three func_or_id alternatives ends the rule, so their sets carry only
		/// end-of-rule.
		/// </summary>
		public static readonly BitSet _function_call_in_func_or_id2762 = new BitSet(new ulong[]{0x0000000000000002UL});
		public static readonly BitSet _ID_in_func_or_id2774 = new BitSet(new ulong[]{0x0000000000000002UL});
		public static readonly BitSet _LENGTH_in_func_or_id2853 = new BitSet(new ulong[]{0x0000000000000002UL});
		/// <summary>
		/// The two RETURN forms differ in children: the first matches DOWN, an expression and UP,
		/// while the second, a bare token, ends the rule with end-of-rule.
		/// </summary>
		public static readonly BitSet _RETURN_in_return_stat2891 = new BitSet(new ulong[]{0x0000000000000004UL});
		public static readonly BitSet _expression_in_return_stat2893 = new BitSet(new ulong[]{0x0000000000000008UL});
		public static readonly BitSet _RETURN_in_return_stat2916 = new BitSet(new ulong[]{0x0000000000000002UL});
		public static readonly BitSet _LOCKGUARD_in_lockBlock2949 = new BitSet(new ulong[]{0x0000000000000004UL});
		/// <summary>
		/// After the name one of two tokens, one per word, must follow, with no UP. After the block
		/// a single first-word bit is required before the closing UP, so this node ends with a
		/// fixed trailing child.
		/// </summary>
		public static readonly BitSet _ID_in_lockBlock2954 = new BitSet(new ulong[]{0x0000000001000000UL,0x0000000000004000UL});
		public static readonly BitSet _codeBlock_in_lockBlock2958 = new BitSet(new ulong[]{0x0010000000000000UL});
		public static readonly BitSet _ENDLOCKGUARD_in_lockBlock2961 = new BitSet(new ulong[]{0x0000000000000008UL});
		public static readonly BitSet _TRYLOCKGUARD_in_tryLockBlock2994 = new BitSet(new ulong[]{0x0000000000000004UL});
		public static readonly BitSet _ID_in_tryLockBlock2999 = new BitSet(new ulong[]{0x0000000001000000UL,0x0000000000004000UL});
		/// <summary>
		/// After the guarded block, either of the two bits in 0x0000A00000000000 or UP may come.
		/// The set is the same after each else-try child, so any number of them may follow. After
		/// the final else child only UP remains.
		/// </summary>
		public static readonly BitSet _codeBlock_in_tryLockBlock3003 = new BitSet(new ulong[]{0x0000A00000000008UL});
		public static readonly BitSet _elseTryLockBlock_in_tryLockBlock3006 = new BitSet(new ulong[]{0x0000A00000000008UL});
		public static readonly BitSet _elseBlock_in_tryLockBlock3009 = new BitSet(new ulong[]{0x0000000000000008UL});
		public static readonly BitSet _ELSETRYLOCKGUARD_in_elseTryLockBlock3057 = new BitSet(new ulong[]{0x0000000000000004UL});
		public static readonly BitSet _ID_in_elseTryLockBlock3062 = new BitSet(new ulong[]{0x0000000001000000UL,0x0000000000004000UL});
		public static readonly BitSet _codeBlock_in_elseTryLockBlock3066 = new BitSet(new ulong[]{0x0000000000000008UL});
		public static readonly BitSet _IF_in_ifBlock3115 = new BitSet(new ulong[]{0x0000000000000004UL});
		/// <summary>
		/// A lone first-word bit with no UP: the condition must be followed by exactly one more
		/// child. The else-if and while sets use the same value, and it is also one of the two
		/// options after a guard name.
		/// </summary>
		public static readonly BitSet _expression_in_ifBlock3117 = new BitSet(new ulong[]{0x0000000001000000UL});
		/// <summary>
		/// Same shape as the try-lock block with bits 0x0000600000000000. After the body, each
		/// else-if repeats the same choice and UP may come at any point, so both the else-if run
		/// and the final else are optional.
		/// </summary>
		public static readonly BitSet _codeBlock_in_ifBlock3119 = new BitSet(new ulong[]{0x0000600000000008UL});
		public static readonly BitSet _elseIfBlock_in_ifBlock3122 = new BitSet(new ulong[]{0x0000600000000008UL});
		public static readonly BitSet _elseBlock_in_ifBlock3125 = new BitSet(new ulong[]{0x0000000000000008UL});
		public static readonly BitSet _ELSEIF_in_elseIfBlock3154 = new BitSet(new ulong[]{0x0000000000000004UL});
		public static readonly BitSet _expression_in_elseIfBlock3156 = new BitSet(new ulong[]{0x0000000001000000UL});
		public static readonly BitSet _codeBlock_in_elseIfBlock3158 = new BitSet(new ulong[]{0x0000000000000008UL});
		public static readonly BitSet _ELSE_in_elseBlock3187 = new BitSet(new ulong[]{0x0000000000000004UL});
		public static readonly BitSet _codeBlock_in_elseBlock3189 = new BitSet(new ulong[]{0x0000000000000008UL});
		public static readonly BitSet _WHILE_in_whileBlock3219 = new BitSet(new ulong[]{0x0000000000000004UL});
		public static readonly BitSet _expression_in_whileBlock3221 = new BitSet(new ulong[]{0x0000000001000000UL});
		public static readonly BitSet _codeBlock_in_whileBlock3223 = new BitSet(new ulong[]{0x0000000000000008UL});
		public static readonly BitSet _CALL_in_function_call3260 = new BitSet(new ulong[]{0x0000000000000004UL});
		/// <summary>
		/// The call name must be followed by exactly one token, bit 0x10000000. That token is
		/// itself a root, so a DOWN step comes next.
		/// </summary>
		public static readonly BitSet _ID_in_function_call3262 = new BitSet(new ulong[]{0x0000000010000000UL});
		public static readonly BitSet _CALLPARAMS_in_function_call3265 = new BitSet(new ulong[]{0x0000000000000004UL});
		public static readonly BitSet _parameters_in_function_call3267 = new BitSet(new ulong[]{0x0000000000000008UL});
		public static readonly BitSet _parameter_in_parameters3306 = new BitSet(new ulong[]{0x0000000000000002UL,0x0000800000000000UL});
		public static readonly BitSet _PARAM_in_parameter3320 = new BitSet(new ulong[]{0x0000000000000004UL});
		/// <summary>
		/// Each call argument node holds a name followed by a required expression, then closes with
		/// UP.
		/// </summary>
		public static readonly BitSet _ID_in_parameter3322 = new BitSet(new ulong[]{0x0800050006060420UL,0x00035B4AE4504302UL,0x0000000000000820UL});
		public static readonly BitSet _expression_in_parameter3324 = new BitSet(new ulong[]{0x0000000000000008UL});
		/// <summary>
		/// Constant and number alternatives are single tokens that end the rule with end-of-rule
		/// only, so recovery inside them rests wholly on the caller's stacked sets.
		/// </summary>
		public static readonly BitSet _number_in_constant3347 = new BitSet(new ulong[]{0x0000000000000002UL});
		public static readonly BitSet _STRING_in_constant3358 = new BitSet(new ulong[]{0x0000000000000002UL});
		public static readonly BitSet _BOOL_in_constant3369 = new BitSet(new ulong[]{0x0000000000000002UL});
		public static readonly BitSet _NONE_in_constant3380 = new BitSet(new ulong[]{0x0000000000000002UL});
		public static readonly BitSet _INTEGER_in_number3402 = new BitSet(new ulong[]{0x0000000000000002UL});
		public static readonly BitSet _FLOAT_in_number3413 = new BitSet(new ulong[]{0x0000000000000002UL});
		/// <summary>
		/// A bare ID or BASETYPE ends the type rule. The array forms demand LBRACKET and then
		/// RBRACKET, each step allowing exactly one token, and the ID and BASETYPE array paths use
		/// identical sets.
		/// </summary>
		public static readonly BitSet _ID_in_type3435 = new BitSet(new ulong[]{0x0000000000000002UL});
		public static readonly BitSet _ID_in_type3454 = new BitSet(new ulong[]{0x0000000000000000UL,0x0000000002000000UL});
		public static readonly BitSet _LBRACKET_in_type3456 = new BitSet(new ulong[]{0x0000000000000000UL,0x0800000000000000UL});
		public static readonly BitSet _RBRACKET_in_type3458 = new BitSet(new ulong[]{0x0000000000000002UL});
		public static readonly BitSet _BASETYPE_in_type3481 = new BitSet(new ulong[]{0x0000000000000002UL});
		public static readonly BitSet _BASETYPE_in_type3492 = new BitSet(new ulong[]{0x0000000000000000UL,0x0000000002000000UL});
		public static readonly BitSet _LBRACKET_in_type3494 = new BitSet(new ulong[]{0x0000000000000000UL,0x0800000000000000UL});
		public static readonly BitSet _RBRACKET_in_type3496 = new BitSet(new ulong[]{0x0000000000000002UL});
	}
}
}
