/*
 * Keeps BoundingBox objects in insertion order on top of CollectionBase and finds the one whose
 * Bounds contain a given point.
 */
using System;
using System.Collections;
using System.Drawing;

namespace NORSALIO.ColorTab
{
	internal class BoundingBoxCollection : CollectionBase 
	{
		internal BoundingBoxCollection () {}

		internal virtual BoundingBox this [int index] 
		{
			get 
			{
				return this.List[index] as BoundingBox;
			}
		}

		internal virtual int Add (BoundingBox boundingBox) 
		{
			return this.List.Add (boundingBox);
		}

		internal virtual BoundingBox HitTest (Point p) 
		{
			return this.HitTest (p.X, p.Y);
		}

		internal virtual BoundingBox HitTest (int x, int y) 
		{
			// Searches from the last-added box backwards, so among overlapping boxes the latest
			// one wins; returns null when no box contains the point.
			for (int i = this.Count - 1; i >= 0; i--) 
			{
				BoundingBox box = this[i];
				if (box.Bounds.Contains (x, y)) return box;
			}
			return null;
		}
	}
}
