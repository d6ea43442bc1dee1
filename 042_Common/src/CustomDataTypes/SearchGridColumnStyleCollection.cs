 /*
  * Keeps an ordered list that holds only SearchGridColumnStyle items, stored in a private
  * ArrayList. The typed public methods do the work. The explicit IList methods take plain objects,
  * drop nulls and objects of other types, and then call the typed versions. Bad input to Add,
  * IndexOf and Contains gives -1 or false rather than an exception, and Insert and Remove simply
  * ignore it. Dispose and the finalizer both empty the list and set it to null.
  */
 using System;
using System.Collections;
using System.Runtime.Remoting;

namespace Common.CustomDataTypes
{
	/// <summary>
	/// Summary description for SearchGridColumnStyleCollection.
	/// </summary>
	[Serializable]
	public class SearchGridColumnStyleCollection: MarshalByRefObject, IDisposable, IList
	{
		/// <summary>
		/// Backing store; created by the constructor and set to null by Dispose or the finalizer.
		/// </summary>
		private ArrayList m_ArrayList;

		#region IDisposable Members

		/// <summary>
		/// Clears the items, drops the list and suppresses the finalizer so the cleanup runs once;
		/// every exception is discarded, so a second call, with the list already null, returns
		/// quietly.
		/// </summary>
		public void Dispose()
		{
			try
			{
				/* Clear() the contents.
				 * The Garbage Collector will look after
				 * disposing off the contents of the ArrayList.
				 * */
				m_ArrayList.Clear();
				m_ArrayList = null;
				GC.SuppressFinalize(this);
				GC.Collect();
			}
			catch
			{
			}
		}
		#endregion

		#region Constructor & Destructors
		public SearchGridColumnStyleCollection()
		{
			InitialVar();
		}

		/// <summary>
		/// Runs only when Dispose was not called, since Dispose suppresses finalization.
		/// </summary>
		~SearchGridColumnStyleCollection()
		{
			try
			{
				/* Clear() the contents.
				 * The Garbage Collector will look after
				 * disposing off the contents of the ArrayList.
				 * */
				m_ArrayList.Clear();
				m_ArrayList = null;
			}
			catch
			{
			}

		}
		#endregion
		#region Private procedure
		private void InitialVar()
		{
			m_ArrayList = new ArrayList();
		}
		#endregion

		#region ICollection Members

		public void CopyTo(Array array, int index)
		{
			m_ArrayList.CopyTo(array, index);
		}

		public int Count
		{
			get { return m_ArrayList.Count; }
		}

		public bool IsSynchronized
		{
			get { return m_ArrayList.IsSynchronized; }
		}

		public object SyncRoot
		{
			// The lock object is the collection itself, not the inner list.
			get { return this; }
		}

		#endregion

		#region IEnumerable Members

		public IEnumerator GetEnumerator()
		{
			return m_ArrayList.GetEnumerator();
		}

		#endregion
		#region IList Members
		/// <summary>
		/// Returns the zero-based position of the new item, for example 0 for the first one; a null
		/// value is not stored and gives -1.
		/// </summary>
		public int Add(SearchGridColumnStyle value)
		{
			try
			{
				if (value == null)
					return -1;

				return m_ArrayList.Add(value);

			}
			catch (Exception )
			{
				return -1;
			}
		}

		/// <summary>
		/// Object-typed entry point; a null or an object of another type gives -1 instead of an
		/// exception, so callers must check the result.
		/// </summary>
		int IList.Add(object value)
		{
			try
			{
				if (value == null)
					return -1;

				if ((!(value is SearchGridColumnStyle)))
					return -1;

				return this.Add((SearchGridColumnStyle)value);

			}
			catch (Exception )
			{
				return -1;
			}
		}

		public void Clear()
		{
			try
			{
				m_ArrayList.Clear();

			}
			catch
			{
			}

		}

		void IList.Clear()
		{
			try
			{
				this.Clear();
			}
			catch
			{
			}


		}

		/// <summary>
		/// Matching uses ArrayList.Contains, which compares with Equals; null gives false.
		/// </summary>
		public bool Contains(SearchGridColumnStyle value)
		{
			try
			{
				if (value == null)
					return false;

				return m_ArrayList.Contains(value);

			}
			catch (Exception )
			{
				return false;
			}
		}

		bool IList.Contains(object value)
		{
			try
			{
				if (value == null)
					return false;

				if ((!(value is SearchGridColumnStyle)))
					return false;

				return this.Contains((SearchGridColumnStyle)value);

			}
			catch (Exception )
			{
				return false;
			}
		}

		public int IndexOf(SearchGridColumnStyle value)
		{
			try
			{
				if (value == null)
					return -1;

				return m_ArrayList.IndexOf(value);

			}
			catch (Exception )
			{
				return -1;
			}
		}

		int IList.IndexOf(object value)
		{
			try
			{
				if (value == null)
					return -1;

				if ((!(value is SearchGridColumnStyle)))
					return -1;

				return this.IndexOf((SearchGridColumnStyle)value);

			}
			catch (Exception )
			{
				return -1;
			}
		}

		/// <summary>
		/// A null value or a negative index is ignored without error, but an index above Count
		/// still throws from ArrayList.Insert, for example index 3 into a list of 2.
		/// </summary>
		public void Insert(int index, SearchGridColumnStyle value)
		{
			try
			{
				if (value == null)
					return;

				if (index < 0)
					return;

				m_ArrayList.Insert(index, value);

			}
			catch (Exception )
			{
				throw;
			}
		}

		void IList.Insert(int index, object value)
		{
			try
			{
				if (value == null)
					return;

				if (!(value is SearchGridColumnStyle))
					return;

				if (index < 0)
					return;

				this.Insert(index, (SearchGridColumnStyle)value);
			}
			catch (Exception )
			{
				throw;
			}
		}

		public bool IsFixedSize
		{
			get { return m_ArrayList.IsFixedSize; }
		}

		public bool IsReadOnly
		{
			get { return m_ArrayList.IsReadOnly; }
		}

		/// <summary>
		/// The getter casts, so every stored item must be a SearchGridColumnStyle, which both
		/// setters keep true; assigning null leaves the slot unchanged.
		/// </summary>
		public SearchGridColumnStyle this[int index]
		{
			get { return (SearchGridColumnStyle)m_ArrayList[index]; }
			set
			{
				if (value == null)
					return;

				m_ArrayList[index] = value;

			}
		}

		object IList.this[int index]
		{
			get { return (SearchGridColumnStyle)m_ArrayList[index]; }
			set
			{
				if (value == null)
					return;

				if (!(value is SearchGridColumnStyle))
					return;

				m_ArrayList[index] = (SearchGridColumnStyle)value;

			}
		}

		/// <summary>
		/// Removes only the first equal occurrence; a value not in the list changes nothing.
		/// </summary>
		public void Remove(SearchGridColumnStyle value)
		{
			try
			{
				if (value == null)
					return;

				m_ArrayList.Remove(value);

			}
			catch (Exception )
			{
				throw;
			}
		}

		void IList.Remove(object value)
		{
			try
			{
				if (value == null)
					return;

				if ((!(value is SearchGridColumnStyle)))
					return;

				this.Remove((SearchGridColumnStyle)value);

			}
			catch (Exception )
			{
				throw;
			}
		}

		/// <summary>
		/// An index outside 0 to Count-1 throws to the caller.
		/// </summary>
		public void RemoveAt(int index)
		{
			try
			{
				m_ArrayList.RemoveAt(index);

			}
			catch (Exception )
			{
				throw;
			}
		}

		#endregion
	}
}
