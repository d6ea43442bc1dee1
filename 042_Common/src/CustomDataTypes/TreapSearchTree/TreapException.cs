using System;

namespace Common.CustomDataTypes.TreapSearchTree
{
	/// <summary>
	/// <para>TreapException is the exception thrown by the Treap classes
	/// when an operation on the tree fails.
	/// </para>
	/// <para lang="en-US">TreapException is the exception thrown by the Treap classes
	/// when an operation on the tree fails.
	/// </para>
	/// </summary>
	[Serializable]
	public class TreapException : Exception
	{
		/// <summary>
		/// Carries no inner exception. TreapEnumerator passes on only the message of the failure it
		/// wraps.
		/// </summary>
		public TreapException()
		{
		}

		/// <summary>
		/// <para> 
		/// Overloaded constructor have an Error Message 
		/// </para>
		/// <para lang="en-US"> 
		/// Overloaded constructor have an Error Message 
		/// </para> 
		/// <para> 
		/// TreapException object Construtor  
		/// </para>
		/// <para lang="en-US"> 
		/// TreapException object constructor
		/// </para> 
		/// <param name ="strMSG">TreapException Error Message </param>
		/// </summary>
		public TreapException(string strMSG)
			: base(strMSG) 
		{
		}

	}
}
