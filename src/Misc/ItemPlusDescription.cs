/*
 * Pairs an arbitrary object with a display string, and keeps such pairs in a typed list built on
 * CollectionBase. Because a pair's ToString returns only the description, a control that lists
 * items by ToString shows the text while the object goes along with it. The list wraps the untyped
 * base List with typed indexer, Add, Insert and lookup members. It also supplies an enumerator
 * that casts each element back to ItemPlusDescription.
 */
using System;
using System.Collections;

namespace P3Tools.Misc {
	
	public class ItemPlusDescription {
		string mDescription = "";
		object mItem        = null;
		
		public ItemPlusDescription(object item, string description) {
			mItem        = item;
			mDescription = description;
		}
		
		public string Description {
			get {
				return mDescription;
			}
			set {
				mDescription = value;
			}
		}
		
		public object Item {
			get {
				return mItem;
			}
			set {
				mItem = value;
			}
		}
		
		public override string ToString() {
			return mDescription;
		}
	}
	
	[Serializable()]
	public class ItemPlusDescriptionList: CollectionBase {
		// Class constructor(s)
		public ItemPlusDescriptionList() {
		}
		
		public ItemPlusDescriptionList(ItemPlusDescriptionList val) {
			AddRange(val);
		}
		
		public ItemPlusDescriptionList(ItemPlusDescription[] val) {
			AddRange(val);
		}

		// This one enables like ItemPlusDescriptionList list = new ItemPlusDescriptionList( "Item1", "Item2", "Item3"); in code
		public ItemPlusDescriptionList(params string[] stringList) {
			// Each string becomes a pair whose item is its boxed zero-based position. For example,
			// ("A", "B") yields items 0 and 1 with descriptions "A" and "B".
			for(int i = 0; i < stringList.Length; i++)
				Add(i, stringList[i]);
		}
		
		/// <summary>
		/// Wraps the base CollectionBase enumerator and casts Current, so a foreach over this list
		/// gets ItemPlusDescription values. MoveNext and Reset pass straight through to the base
		/// enumerator.
		/// </summary>
		public class ItemPlusDescriptionEnumerator : IEnumerator {
			private IEnumerator baseEnumerator;
			private IEnumerable temp;
			
			public ItemPlusDescriptionEnumerator(ItemPlusDescriptionList mappings) {
				this.temp = mappings;
				this.baseEnumerator = temp.GetEnumerator();
			}
			
			public ItemPlusDescription Current {
				get {
					return(ItemPlusDescription) baseEnumerator.Current;
				}
			}

			object IEnumerator.Current {
				get {
					return baseEnumerator.Current;
				}
			}
			
			public bool MoveNext()		{
				return baseEnumerator.MoveNext();
			}

			public void Reset()	{
				baseEnumerator.Reset();
			}
		}

		// UTILITY: Given an Object returns the matching ItemPlusDescription, otherwise null if not found
		public ItemPlusDescription FindByItem(object item) {
			// A match needs the same runtime type and equal GetHashCode values; Equals is not
			// called. GetType is called on both the argument and each stored Item, so neither may
			// be null. The first match in list order wins.
			foreach (ItemPlusDescription sdct in base.List) {
				if (sdct.Item.GetType() == item.GetType() && sdct.Item.GetHashCode() == item.GetHashCode())
					return sdct;
			}
			return null;
		}
		
		// UTILITY: Given a String returns the matching ItemPlusDescription, otherwise null if not found
		public ItemPlusDescription FindByDescription(string description) {
			// Uses exact, case-sensitive string equality. Descriptions may repeat, and the first
			// pair in list order is returned.
			foreach (ItemPlusDescription sdct in base.List) {
				if (sdct.Description == description)
					return sdct;
			}
			return null;
		}

		// Class Property declarations
		public ItemPlusDescription this[int index] {
			get { return((ItemPlusDescription) (List[index])); }
			set { List[index] = value; }
		}
		
		public int Add(ItemPlusDescription val) {
			return(List.Add(val));
		}
		
		public int Add(object item, string description) {
			return(List.Add(new ItemPlusDescription(item, description)));
		}
		
		public void AddRange(ItemPlusDescription[] val) {
			for (int i = 0; i < val.Length; i++) {
				this.Add(val[i]);
			}
		}
		
		public void AddRange(ItemPlusDescriptionList val) {
			for (int i = 0; i < val.Count; i++) {
				this.Add(val[i]);
			}
		}

		public bool Contains(ItemPlusDescription val) {
			return(List.Contains(val));
		}

		public void CopyTo(ItemPlusDescription[] array, int index) {
			List.CopyTo(array, index);
		}

		public int IndexOf(ItemPlusDescription val) {
			return(List.IndexOf(val));
		}

		public void Insert(int index, ItemPlusDescription val) {
			List.Insert(index, val);
		}

		/// <summary>
		/// Hides the base GetEnumerator with new, so the typed enumerator is used only when the
		/// call is made through ItemPlusDescriptionList. A call through CollectionBase or
		/// IEnumerable still gets the base enumerator.
		/// </summary>
		public new ItemPlusDescriptionEnumerator GetEnumerator() {
			return new ItemPlusDescriptionEnumerator(this);
		}
		
		public void Remove(ItemPlusDescription val) {
			List.Remove(val);
		}
	}
}
