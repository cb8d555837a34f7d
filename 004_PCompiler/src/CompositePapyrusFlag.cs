/*
 * Merges a list of flags into one flag: the constructor ORs every child's bit value together and
 * ANDs each per-construct permission, and the properties then only report those precomputed
 * results.
 */
using System.Collections.Generic;

namespace PCompiler
{
	internal class CompositePapyrusFlag : IPapyrusFlag
	{
		private uint uiValue;
		private bool bAllowedOnObj;
		private bool bAllowedOnProp;
		private bool bAllowedOnVar;
		private bool bAllowedOnStructVar;
		private bool bAllowedOnFunc;
		private bool bAllowedOnGroup;

		public CompositePapyrusFlag(List<IPapyrusFlag> apChildFlagsA)
		{
			// Permissions start true so the AND can only narrow them; an empty list therefore
			// yields value 0, allowed everywhere.
			bAllowedOnObj = bAllowedOnProp = bAllowedOnVar = bAllowedOnStructVar = bAllowedOnFunc = bAllowedOnGroup = true;

			uiValue = 0;
			foreach (IPapyrusFlag flgChild in apChildFlagsA)
			{
				bAllowedOnObj = bAllowedOnObj && flgChild.AllowedOnObj;
				bAllowedOnProp = bAllowedOnProp && flgChild.AllowedOnProp;
				bAllowedOnVar = bAllowedOnVar && flgChild.AllowedOnVar;
				bAllowedOnStructVar = bAllowedOnStructVar && flgChild.AllowedOnStructVar;
				bAllowedOnFunc = bAllowedOnFunc && flgChild.AllowedOnFunc;
				bAllowedOnGroup = bAllowedOnGroup && flgChild.AllowedOnGroup;
				// Example: children with values 1 and 4 give 5; if either child forbids functions,
				// AllowedOnFunc ends false.
				uiValue = uiValue | flgChild.Value;
			}
		}

		public uint Value
		{
			get
			{
				return uiValue;
			}
		}

		public bool AllowedOnObj
		{
			get
			{
				return bAllowedOnObj;
			}
		}
		public bool AllowedOnProp
		{
			get
			{
				return bAllowedOnProp;
			}
		}
		public bool AllowedOnVar
		{
			get
			{
				return bAllowedOnVar;
			}
		}
		public bool AllowedOnStructVar
		{
			get
			{
				return bAllowedOnStructVar;
			}
		}
		public bool AllowedOnFunc
		{
			get
			{
				return bAllowedOnFunc;
			}
		}
		public bool AllowedOnGroup
		{
			get
			{
				return bAllowedOnGroup;
			}
		}

	}
}
