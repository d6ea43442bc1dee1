/*
 * A typed list of ValidationItem built on CollectionBase, with Add(string, ValidationType)
 * creating the item, and two methods that join every message, each followed by CRLF.
 */
using System;
using System.Collections;
using System.Text;

namespace MineNor.IntegrityValidation
{
	public class ValidationItemCollection : CollectionBase 
	{
		public ValidationItemCollection()
		{}

		public ValidationItem this[int index]
		{
			get { return (ValidationItem) List[index]; }
			set { List[index] = value; }
		}

		public int Add(ValidationItem value)
		{
			return List.Add(value);
		}

		public int Add(string msg, ValidationType vType)
		{
			ValidationItem va = new ValidationItem();
			va.Message = msg;
			va.ValidationType = vType;

			return List.Add(va);
		}
         
		/// <summary>
		/// A null array throws; null elements are added as they are.
		/// </summary>
		public void AddRange(ValidationItem[] ValidationItems)
		{
			foreach (ValidationItem item in ValidationItems) 
			{
				List.Add(item);
			}
		}
         
		public int IndexOf(ValidationItem ValidationItem)
		{
			return List.IndexOf(ValidationItem);
		}

		public void Insert(int index, ValidationItem ValidationItem)
		{
			List.Insert(index, ValidationItem);
		}

		/// <summary>
		/// A null argument is ignored; an item not in the list is left alone by List.Remove.
		/// </summary>
		public void Remove(ValidationItem ValidationItem) 
		{
			if ( ValidationItem != null )
				List.Remove(ValidationItem);
		}

		public bool Contains(ValidationItem ValidationItem)
		{
			return List.Contains(ValidationItem);
		}

		/// <summary>
		/// Casts every entry, so a null item makes this throw.
		/// </summary>
		public string GetTotalError()
		{
			StringBuilder sb = new StringBuilder();

			for(int i=0; i < List.Count; i++)
			
				sb.AppendFormat("{0}{1}", ((ValidationItem)List[i]).Message, "\r\n");

			return sb.ToString();
		}

		/// <summary>
		/// Same text as GetTotalError.
		/// </summary>
		public string GetAllMessages()
		{
			return GetTotalError();
		}
	}
}
