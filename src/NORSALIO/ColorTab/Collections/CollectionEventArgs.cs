/*
 * Event data pairing a collection item with its index; the two-argument constructor rejects a null
 * item with ArgumentNullException, while the parameterless one leaves Item null and Index 0.
 */
using System;

namespace NORSALIO.ColorTab.Collections
{
	internal delegate void CollectionEventHandler(object sender, CollectionEventArgs e);

	internal class CollectionEventArgs : EventArgs 
	{
		public object Item;
		public int Index;

		internal CollectionEventArgs() 
		{
			Item = null;
			Index = 0;
		}
		
		internal CollectionEventArgs(object item, int index)
		{
			Item = null;
			Index = 0;

			if (item == null)
			{
				throw new ArgumentNullException("item");
			}
		
			Index = index;
			Item = item;
		}
	}
}
