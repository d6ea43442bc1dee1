using System;
using System.Collections;

namespace Common.StringHelper
{
	/// <summary>
	/// StringList, is used to manager string list.
	/// </summary>
	[Serializable()]
	public class StringList:IDisposable, System.Collections.IList
	{
		#region "Private/Protected Member Variables" 

		/// <summary>
		/// ArrayList object, contain all string object's in this collection.
		/// </summary>
		private ArrayList m_ArrayList;

		#endregion//"Private/Protected Member Variables"


		#region "Constructors/Destructors" 

		/// <summary>
		/// Create the StringList and assigns an input arguments.  
		/// </summary>
		public StringList()
		{
			InitialVar();
		}//EndOfConstructor - StringList
		~StringList()
		{
			try 
			{
				Dispose(false);
			}
			catch {}
		}//EndOfDestructor - StringList

		#endregion//"Constructors/Destructors" 


		#region "Event Procedure"


		#endregion//"Event Procedures"


		#region "Private Methods"

		/// <summary>
		/// Initial a defaults variable values.
		/// </summary>
		private void InitialVar()
		{
			m_ArrayList = new ArrayList();
		}//EndOfProcedure - InitialVar

		#endregion//"Private Methods"


		#region "Protected Methods"


		#endregion//"Protected Methods"


		#region "Public Methods" 


		public void Dispose()
		{
			try
			{
				Dispose(true);
			}
			catch {}
		}//EndOfProcedure - Dispose

		public void CopyTo(Array array, int index) 
		{
			m_ArrayList.CopyTo(array, index);
		}//EndOfProcedure - CopyTo

		public int Count
		{
			get 
			{
				return m_ArrayList.Count;
			}//EndOfGet
		}//EndOfProperty - Count

		public bool IsSynchronized
		{
			// Can a collection be accessed by multiple threads simultaneously?
			get 
			{
				return m_ArrayList.IsSynchronized;
			}
		}

		public Object SyncRoot
		{
			// If IsSynchronized=true, use SyncRoot for Thread-Safe code. 
			// Use lock(SyncRoot){ }  Patterns (in C#)

			  get { return this; }
		}

		public IEnumerator GetEnumerator()
		{
			return m_ArrayList.GetEnumerator();
		}

		public int Add(string value)
		{
			try
			{
				// Null is refused with -1 instead of being stored, so the list never holds null
				// values added through Add.
				if (value == null) return -1;
				return m_ArrayList.Add(value);
			}
			catch {return -1;}
		}

		int IList.Add(Object value)
		{
			try
			{
				// Non-string values added through the IList interface are refused with -1, keeping
				// every element a string.
				if (value == null || !(value is string)) return -1;
				return Add((string) value);
			}
			catch {return -1;}
		}

		public void Clear()
		{
			try
			{
				m_ArrayList.Clear();
			}
			catch {}
		}

		void IList.Clear()
		{
			try
			{
				Clear();	
			}
			catch {}
		}

		public bool Contains(string value)
		{
			try
			{
				if (value == null) return false;
				return m_ArrayList.Contains(value);
			}
			catch {return false;}
		}

		bool IList.Contains(Object value)
		{
			try
			{
				if (value == null || !(value is string)) return false;
				return Contains((string) value);
			}
			catch {return false;}
		}

		public int IndexOf(string value)
		{
			try
			{
				if (value == null) return -1;
				return m_ArrayList.IndexOf(value);
			}
			catch {return -1;}
		}

		int IList.IndexOf(Object value)
		{
			try
			{
				if (value == null || !(value is string)) return -1;
				return IndexOf((string) value);
			}
			catch { return -1; }
		}

		public void Insert(int index, string value)
		{
			try
			{
				// Null values and negative indexes are silently ignored here; an index past Count
				// still throws from ArrayList.
				if (value != null && index >= 0)
					m_ArrayList.Insert(index, value);		
			}
			catch {throw;}
		}

		void IList.Insert(int index, Object value)
		{
			try
			{
				if (value != null && value is string && index >= 0)
					Insert(index, (string) value);		
			}
			catch {throw;}
		}

		public bool IsFixedSize
		{
			// Can you add/remove items from the collection? 
			get 
			{    
				return m_ArrayList.IsFixedSize;
			}
		}

		public bool IsReadOnly
		{
			// If true, you can't overwrite items set by the index. 

			get 
			{ 
				return m_ArrayList.IsReadOnly;
			}
		}

		public string this[int index]
		{
			get
			{
				return (string) m_ArrayList[index];
			}
			set
			{
				// The typed indexer stores null without checking, unlike Add and Insert.
				m_ArrayList[index] = value;
			}
		}

		Object IList.this[int index]
		{
			get
			{
				return (string) m_ArrayList[index];
			}
			set
			{ 
				// Non-string values set through the IList indexer are silently ignored and the old
				// element is kept.
				if (value is string)
					m_ArrayList[index] = (string) value;
			}
		}

		public void Remove(string value)
		{
			try
			{
				if (value != null)
					m_ArrayList.Remove(value);
			}
			catch {throw;}
		}

		void IList.Remove(Object value)
		{
			try
			{
				if (value != null && value is string)
					Remove((string) value);
			}
			catch {throw;}
		}

		public void RemoveAt(int index)
		{
			try
			{
				m_ArrayList.RemoveAt(index);	
			}
			catch { throw; }
		}

		void IList.RemoveAt(int index)
		{
			try
			{
				RemoveAt(index);	
			}
			catch { throw; }
		}

		#endregion//"Public Methods"


		#region "Internal/Friend/Private/Protected Methods" 

		/// <summary>
		/// Dispose managed resources
		/// If disposing equals true, it is safe to reference
		/// other objects; otherwise, the function is being
		/// called from the finalizer and managed objects
		/// referenced may have also been finalized.
		/// </summary>
		private void Dispose(bool disposing)
		{
			try
			{
				try
				{
					//dispose m_ArrayList object
					if (m_ArrayList != null)
						m_ArrayList.Clear();
					// After disposal the inner list is null, so any further call such as Count
					// throws a NullReferenceException.
					m_ArrayList = null;
				}//EndOfTry
				catch {}
			}//EndOfTry
			finally 
			{
				try
				{
					if (disposing)
					{
						// A forced full collection runs on every explicit Dispose, which pauses
						// the whole process.
						System.GC.SuppressFinalize(this);
						System.GC.Collect();
					}
				}//EndOfTry
				catch {}
			}//EndOfFinally
		
		}//EndOfProcedure - Dispose

		#endregion//"Internal/Friend/Private/Protected Methods"


	}//End Of Class - StringList
}//EndOfNamespace - Common.StringHelper
