using System;

namespace Common.CustomDataTypes.TreapSearchTree
{
	/// <summary>
	/// <para>TreapNode is one node of a Treap: its key, its data and its two children</para>
	/// </summary>
	[Serializable]
	public class TreapNode
	{
		private IComparable ordKey;
		private object objData;
		private TreapNode left;
		private TreapNode right;

		/// <value>Get and Set the node's key</value>
		public IComparable Key
		{
			get{return ordKey;}
			set{ordKey = value;}
		}

		/// <value>Get and Set the node's data</value>
		public object Data
		{
			get{return objData;}
			set{objData = value;}
		}

		/// <value>Get and Set the left child, whose keys are smaller</value>
		public TreapNode Left
		{
			get{return left;}
			set{left = value;}
		}

		/// <value>Get and Set the right child, whose keys are larger</value>
		public TreapNode Right
		{
			get{return right;}
			set{right = value;}
		}
	}
}
