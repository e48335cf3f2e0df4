/*
 * Looks up value entries by name, uppercasing the name first so lookups ignore case for keys
 * stored uppercase; an absent name yields null.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace Caching
{
	[ComVisible(false)]
	internal class EntryIndex
	{
		private SortedList<string, Elements.ValueEntry> entries;

		internal Elements.ValueEntry FindEntry(string name)
		{
			return this.entries.ContainsKey(name.ToUpper()) ? this.entries[name.ToUpper()] : null;
		}

		public EntryIndex(string filename)
		{
		}
	}
}
