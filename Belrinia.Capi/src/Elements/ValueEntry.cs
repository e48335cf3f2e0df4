/*
 * Holds a name and a sorted list of values keyed by integer index, read through GetName and
 * GetValue and written through SetValue.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Text;

namespace Elements
{
	[ComVisible(false)]
	internal class ValueEntry
	{
		private string name;

		private SortedList<int, object> values;

		public ValueEntry(string name)
		{
		}

		[SpecialName]
		public string GetName()
		{
			return 
				new StringBuilder().ToString();
		}

		internal void SetValue(int index, object value)
		{
		}

		public object GetValue(int index)
		{
			return null;
		}
	}
}
