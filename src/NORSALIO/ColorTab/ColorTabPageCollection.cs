/*
 * Presents a ColorTab's pages as an IList by passing every call on to the owner's Controls
 * collection. Adding, removing or reordering a page therefore adds, removes or reorders a child
 * control, and a page's index is its control index. No copy is kept, so Count and enumeration
 * always reflect the controls as they are now.
 */
using System.Collections;

namespace NORSALIO.ColorTab {
	public class ColorTabPageCollection : IList, ICollection, IEnumerable {
		private ColorTab owner;
		private IList List {
			get {
				return owner.Controls;
			}
		}
		public object this[int index] {
			get {
				// A child that is not a ColorTabPage comes back as null, because the cast uses
				// "as".
				return List[index] as ColorTabPage;
			}
			set {
				// Any object is passed through to the controls list; no check limits it to pages.
				List[index] = value;
			}
		}
		public virtual bool IsReadOnly {
			get {
				return List.IsReadOnly;
			}
		}
		public virtual bool IsFixedSize {
			get {
				return List.IsFixedSize;
			}
		}
		public virtual bool IsSynchronized {
			get {
				return List.IsSynchronized;
			}
		}
		public virtual int Count {
			get {
				return List.Count;
			}
		}
		public virtual object SyncRoot {
			get {
				return List.SyncRoot;
			}
		}

		public ColorTabPageCollection(ColorTab owner) {
			this.owner = owner;
		}

		public int Add(ColorTabPage colorTabPage) {
			return List.Add(colorTabPage);
		}
		public void Remove(ColorTabPage colorTabPage) {
			List.Remove(colorTabPage);
		}

		public virtual void RemoveAt(int index) {
			List.RemoveAt(index);
		}

		public virtual void Insert(int index, object colorTabPage) {
			List.Insert(index, colorTabPage);
		}

		void IList.Remove(object colorTabPage) {
			List.Remove(colorTabPage);
		}

		public virtual bool Contains(object colorTabPage) {
			return List.Contains(colorTabPage);
		}

		public virtual void Clear() {
			List.Clear();
		}

		public virtual int IndexOf(object colorTabPage) {
			return List.IndexOf(colorTabPage);
		}

		int IList.Add(object value) {
			return List.Add(value);
		}

		public virtual void CopyTo(System.Array array, int index) {
			List.CopyTo(array, index);
		}

		public virtual IEnumerator GetEnumerator() {
			return List.GetEnumerator();
		}
	}
}
