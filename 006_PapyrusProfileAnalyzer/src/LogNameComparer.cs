/*
 * Orders ProfileLog objects by file name, ignoring case; both arguments are cast, so any other
 * type throws InvalidCastException.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace PapyrusProfileAnalyzer
{
	/// <summary>
	/// Comparer that sorts logs by their name in alphabetical order.
	/// </summary>
	class LogNameComparer : IComparer
	{
		public int Compare( object aObj1, object aObj2 )
		{
			return String.Compare( ((ProfileLog)aObj1).Filename
				, ((ProfileLog)aObj2).Filename
				, true );
		}
	}

}
