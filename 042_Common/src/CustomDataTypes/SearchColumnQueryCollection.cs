/*
 * Keeps SearchColumnQuery items in a private ArrayList and exposes them through IList. Typed
 * public members do the work, while explicit object-typed members reject null and other types
 * before delegating to them. Add, Contains and IndexOf turn errors into -1 or false, while Insert,
 * Remove and RemoveAt rethrow them. The constructor creates the list and Dispose sets it to null,
 * after which calls that touch it fail.
 */
#region Name Spaces
using System;
using System.Collections;
#endregion

namespace Common.CustomDataTypes
{
	/// <summary>
	/// <para>Encapsulation of columns for SQL query</para>
	/// <para lang="en-US">Encapsulation of columns for SQL query</para>
	/// </summary>
	[Serializable]
	public class SearchColumnQueryCollection : MarshalByRefObject, IDisposable, IList
	{
		#region "Dispose"
		private void Dispose(bool blnDisposing) 
		{
			// Errors here are swallowed, including a second call when the list is already null,
			// and the finally block still runs.
			try
			{
				m_ArrayList.Clear();
				m_ArrayList = null;
			}
			catch{}
			finally
			{
				try
				{
					// Only the public Dispose passes true, so only that path suppresses
					// finalization; the finalizer passes false.
					if(blnDisposing) 
					{
						GC.SuppressFinalize(this);
						GC.Collect();
					}
				}
				catch{}
			} 
		}
		/// <summary>
		/// Release alll resources aquired by the object
		/// </summary>
		public void Dispose()
		{
			try
			{
				Dispose(true);
			}
			catch{}
		}
		#endregion
		private ArrayList m_ArrayList;
		
		#region "Public Contractors"
		public SearchColumnQueryCollection(){InitialVar();}
		#endregion

		#region "Destructors"

		~SearchColumnQueryCollection()
		{
			this.Dispose(false);
		}
		/// <summary>
		/// <para>
		/// Initial object variables
		/// </para>
		/// <para lang="en-US">
		/// Initial object variables
		/// </para>
		/// </summary>

		#endregion

		#region "Initialize Variables"
		private void InitialVar()
		{
			m_ArrayList = new ArrayList();
		}
		#endregion

		#region IList Members

		public void CopyTo(System.Array array, int index)
		{
			m_ArrayList.CopyTo(array, index);
		}

		public int Count
		{
			get
			{
				return m_ArrayList.Count;
			}
		}

		public bool IsSynchronized
		{
			get
			{
				return m_ArrayList.IsSynchronized;
			}
		}

		public object SyncRoot
		{
			get
			{
				// Returns the collection itself, not the inner list, so callers lock on this
				// wrapper.
				return this;
			}
		}

		public System.Collections.IEnumerator GetEnumerator()
		{
			return m_ArrayList.GetEnumerator();
		}

		#endregion

		#region IList Members

		public int Add(SearchColumnQuery value)
		{
			try
			{
				// A null item is refused with -1, the same value returned for any exception, so
				// callers cannot tell the two cases apart.
				if(value == null) return -1;
				return m_ArrayList.Add (value);
			}
			catch(Exception)
			{
				return -1;
			}
		}

		int System.Collections.IList.Add(object value)
		{
			try
			{
				if(value == null) return -1;
				// Objects of other types get -1 instead of an exception, so this path only stores
				// SearchColumnQuery items.
				if(!(value is SearchColumnQuery)) return -1;
				return Add((SearchColumnQuery) value);
			}
			catch(Exception)
			{
				return -1;
			}
		}

		public void Clear()
		{
			try
			{
				m_ArrayList.Clear ();
			}
			catch{}
		}

		void System.Collections.IList.Clear()
		{
			try
			{
				Clear();
			}
			catch{}
		}

		public bool Contains(SearchColumnQuery value)
		{
			try
			{
				// A null item is reported as absent rather than searched for.
				if(value == null) return false;
				return m_ArrayList.Contains (value);
			}
			catch(Exception)
			{
				return false;
			}
		}

		bool System.Collections.IList.Contains(object value)
		{
			try
			{
				if(value == null) return false;
				if(!(value is SearchColumnQuery)) return false;
				return Contains((SearchColumnQuery) value);
			}
			catch(Exception)
			{
				return false;
			}
		}

		public int IndexOf(SearchColumnQuery value)
		{
			try
			{
				if(value == null) return -1;
				return m_ArrayList.IndexOf (value);
			}
			catch(Exception)
			{
				return -1;
			}
		}

		int System.Collections.IList.IndexOf(object value)
		{
			try
			{
				if(value == null) return -1;
				if(!(value is SearchColumnQuery)) return -1;
				return IndexOf((SearchColumnQuery) value);
			}
			catch(Exception)
			{
				return -1;
			}
		}

		public void Insert(int index, SearchColumnQuery value)
		{
			try
			{
				// A null item or a negative index is ignored silently, but an index above Count
				// still reaches ArrayList.Insert, and its exception is rethrown.
				if(value == null || index < 0) return;
				m_ArrayList.Insert (index, value);
			}
			catch(Exception)
			{
				throw;
			}
		}

		void System.Collections.IList.Insert(int index, object value)
		{
			try
			{
				if(value == null || !(value is SearchColumnQuery) || index < 0) return;
				Insert(index, (SearchColumnQuery) value);
			}
			catch(Exception)
			{
				throw;
			}
		}

		public bool IsFixedSize
		{
			get
			{
				return m_ArrayList.IsFixedSize;
			}
		}

		public bool IsReadOnly
		{
			get
			{
				return m_ArrayList.IsReadOnly;
			}
		}

		public SearchColumnQuery this[int index]
		{
			get
			{
				return (SearchColumnQuery) m_ArrayList[index];
			}
			set
			{
				// Assigning null is ignored and the old item stays; an index out of range throws
				// from the ArrayList.
				if(value != null) m_ArrayList[index] = value;
			}
		}

		object System.Collections.IList.this[int index]
		{
			get
			{
				return (SearchColumnQuery) m_ArrayList[index];
			}
			set
			{
				// Null or wrongly typed values are dropped silently, so the list holds only
				// SearchColumnQuery items.
				if(value != null && value is SearchColumnQuery) m_ArrayList[index] = (SearchColumnQuery) value;
			}
		}

		public void Remove(SearchColumnQuery value)
		{
			try
			{
				if(value == null) return;
				// ArrayList.Remove removes only the first item equal to the value; a missing item
				// is not an error.
				m_ArrayList.Remove (value);
			}
			catch(Exception)
			{
				throw;
			}
		}

		void System.Collections.IList.Remove(object value)
		{
			try
			{
				if(value == null || !(value is SearchColumnQuery)) return;
				Remove((SearchColumnQuery) value);
			}
			catch(Exception)
			{
				throw;
			}
		}

		public void RemoveAt(int index)
		{
			try
			{
				// There is no range check here, so an invalid index throws and is rethrown to the
				// caller.
				m_ArrayList.RemoveAt (index);
			}
			catch(Exception)
			{
				throw;
			}
		}

		#endregion
	}
}
