using System;
using System.Collections;
using Common.StringHelper;

namespace Common.CustomDataTypes.TreapSearchTree
{
	/// <summary>
	/// <para>TreapEnumerator is a Treap Enumerator</para>
	/// <para lang="en-US">TreapEnumerator is a Treap Enumerator</para>
	/// </summary>
	[Serializable]
	public class TreapEnumerator : IDisposable
	{
		#region Data Members
		/// <summary>
		/// Holds the path of nodes still to be returned. The top is always the next node in the
		/// chosen order.
		/// </summary>
		private System.Collections.Stack          stack;
		private bool                  keys;
		private bool                  ascending;
		private IComparable            ordKey = null;
		private object                 objValue = null;
		private bool disposedValue = false;
		#endregion

		#region "Public Properties"
		/// <value>Get and Set Treap Enumerator Key</value>
		public IComparable Key
		{
			get{return ordKey;}
			set{ordKey = value;}
		}

		/// <value>Get and Set Treap Enumerator value</value>
		public object Value
		{
			get{return objValue;}
			set{objValue = value;}
		}
		#endregion

		#region "Public In-Processers"
		/// <summary>TreapEnumerator Default Constructor to create Treap Enumerator object</summary>
		public TreapEnumerator() : base()
		{
			
		}

		/// <summary>TreapEnumerator Parameterized Constructor to create Treap Enumerator object</summary>
		/// <param name="tnode">TreapNode object (..,Data,IsRed,Key,Left,Parent Right)</param>
		/// <param name="keys">boolean value</param>
		/// <param name="ascending">bool value</param>
		public TreapEnumerator(TreapNode tnode, bool keys, bool ascending): this()
		{
			try
			{
				// Pushes the left spine when ascending or the right spine when descending. The
				// smallest or largest key ends on top.
				this.stack = new System.Collections.Stack();
				this.keys = keys;
				this.ascending = ascending;
				//Find the minimum node of the tree
				if(ascending)
					for (; tnode != null; tnode = tnode.Left)
						stack.Push(tnode);
				else
					for(;tnode != null;tnode = tnode.Right)
						stack.Push(tnode);
			}
			catch(Exception objExcep)
			{
				// Any failure is rethrown as TreapException carrying only the original message.
				throw new TreapException(objExcep.Message); 
			}
		}

		/// <summary>bool HasMoreElements() - checks has more Element</summary>
		/// <returns>it return bool value</returns>
		public bool HasMoreElements() 
		{
			return stack.Count > 0;
		}

		/// <summary>
		/// Function: NextElement() - go to next element
		/// </summary>
		/// <returns>it return current element</returns>
		public object NextElement()
		{
			// Reading past the last element throws instead of returning null.
			if(stack.Count == 0) throw new TreapException("Element not found");
			try
			{
				// The node stays on the stack until its successor is arranged.
				TreapNode current = (TreapNode)stack.Peek();
				if(ascending)
					if(current.Right==null)
					{//walk up in the tree to the 1st left bend
						// With no right subtree, the walk climbs while it comes up from a right
						// child. For root 2 with children 1 and 3, after 3 both 3 and 2 are popped
						// and the stack empties.
						TreapNode t = (TreapNode) stack.Pop();
						while(HasMoreElements() && ((TreapNode) stack.Peek()).Right == t) t = (TreapNode) stack.Pop();
					}
					else
					{//walk down the right subtree to the most left bend
						// With a right subtree, its left spine is pushed. Current stays below and
						// is popped when the climb returns through its right child.
						TreapNode t = current.Right;
						while(t != null){stack.Push(t);t= t.Left;}
					}
				else
					if(current.Left == null)
					{
						// The mirror of the ascending climb, for descending order.
						TreapNode t = (TreapNode) stack.Pop();
						while(HasMoreElements() && ((TreapNode) stack.Peek()).Left == t) t = (TreapNode) stack.Pop();
					}
					else
					{
						TreapNode t = current.Left;
						while(t != null){stack.Push(t);t = t.Right;}
					}
				//store the key-value talk in the properties
				Key = current.Key;
				// Key and Value always hold the element most recently returned, whichever of the
				// two the keys flag selects.
				Value = current.Data;
				//return the current element's key  or value
				object objRet = keys ? current.Key : current.Data;
				return objRet;
			}
			catch(Exception objExcep)
			{
				throw new TreapException(objExcep.Message); 
			}
		}

		/// <summary>
		/// Advances one element and reports whether one was read. The element is then in Key and
		/// Value.
		/// </summary>
		public bool MoveNext()
		{
			if (HasMoreElements())
			{
				NextElement();
				return(true);
			}
			else
				return(false);
		}
		#endregion

		#region "Common Routines-----------------------------------------------------"

		public void Dispose()
		{
			try
			{
				Dispose(true);
			} 
			catch{}
		}
		/// <summary>
		/// <para>
		/// Dispose / release all locally acquired resources
		/// </para>
		/// <para lang="en-US">
		/// Dispose / release all locally acquired resources
		/// </para>
		/// <param name="blnDisposing">Clear any object resources</param>
		/// </summary>
		private void Dispose(bool blnDisposing) 
		{
			// The stack is cleared only on the first explicit dispose. disposedValue makes later
			// calls skip it.
			try
			{
				if (!disposedValue) 
				{
					if (blnDisposing) 
					{
						// Dispose only managed resources
						if(stack!=null)
						{
							stack.Clear();
							stack = null;
						}
					}
				}
			}
			catch{}
			finally
			{
				disposedValue = true;
				try
				{
					if(blnDisposing) 
					{
						GC.SuppressFinalize(this);
						GC.Collect();
					}
				}
				catch{}
			}

		}

		
		#endregion

		#region "Destructors"

		/// <SUMMARY>
		/// <para> 
		/// Dispose / release all locally acquired resources (by invoking Dispose(false))
		/// </para>
		/// <para lang="en-US"> 
		/// Dispose / release all locally acquired resources
		/// </para> 
		/// </SUMMARY>

		~TreapEnumerator()
		{
			try
			{
				this.Dispose(false);	
			}
			catch{}
		}
		#endregion
	}
}
