/*
 * Keeps a typed list of ResultMessage entries on top of CollectionBase: the indexer, Add, Insert
 * and the lookups cast to and from the untyped inner List, which ResultMessageList enumerates when
 * it fills its rows.
 */
using System;
using System.Collections;

namespace Evnevia.UI.Controls.MessageControls
{
	/// <summary>
	/// Summary description for ResultMessageCollection.
	/// </summary>
	using System;
	using System.Collections;

	public class ResultMessageCollection : System.Collections.CollectionBase
	{
		public ResultMessage this[int index]
		{
			get { return (ResultMessage) List[index]; }
			set { List[index] = value; }
		}

		public int  Add(ResultMessage value)
		{
			return(List.Add(value));
		}

        public int Add(object resultObject, string resultSource, string resultDescription)
        {
            return (List.Add(new ResultMessage(resultObject, resultSource, resultDescription)));
        }

		/// <summary>
		/// Elements are added in array order. A null array throws as soon as the loop starts, and
		/// each element passes CollectionBase validation, which rejects null.
		/// </summary>
		public void AddRange(ResultMessage[] resultMessages)
		{
			foreach (object obj in resultMessages)
				List.Add(obj);
		}

		public int IndexOf(ResultMessage resultMessage)
		{
			return(List.IndexOf(resultMessage));
		}

		public void Insert(int index, ResultMessage resultMessage)
		{
			List.Insert(index, resultMessage);
		}

		public void Remove(ResultMessage resultMessage)
		{
			// A null argument is ignored rather than passed to the inner list.
			if (resultMessage != null)
				List.Remove(resultMessage);
		}

		public bool Contains(ResultMessage resultMessage)
		{
			return List.Contains(resultMessage);
		}
	}
}
