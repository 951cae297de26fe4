/*
 * Gives List<T> stack use: Push appends, Pop removes and returns the last element, throwing on an
 * empty list.
 */
using System.Collections.Generic;

namespace MSXData
{
	public static class ExtensionMethods
	{
		public static T Pop<T>(this List<T> theList)
		{
			var item = theList[theList.Count - 1];
			theList.RemoveAt(theList.Count - 1);
			return item;
		}

		public static void Push<T>(this List<T> theList, T item)
		{
			theList.Add(item);
		}
	}
}
