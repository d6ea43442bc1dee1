/*
 * A message paired with a ValidationType, plus a typed list of these items built on CollectionBase
 * that can merge all messages into one error text.
 */
using System;
using System.Collections;

namespace Evnevia.ComposerCommon
{
	/// <summary>
	/// Summary description for ValidationItem.
	/// </summary>
	public class ValidationItem
	{
		public ValidationItem()
		{
		
		}
		string strMessage;
		public string Message
		{
			get
			{
				return strMessage;
			}
			set
			{
				strMessage = value;
			}
		}
		ValidationType type;
		public ValidationType ValidationType
		{
			get
			{
				return type;
			}
			set
			{
				type = value;
			}
		}
	}
	/// <summary>
	/// The indexer and every other member go through CollectionBase.List, so an index out of range
	/// throws ArgumentOutOfRangeException.
	/// </summary>
	public class ValidationItemCollection: CollectionBase
	{
		public ValidationItem this[int index]
		{
			get
			{
				return ((ValidationItem)List[index]);
			}
			set
			{
				List[index] = value;
			}
		}

		public int Add(ValidationItem value)
		{
			return(List.Add(value));
		}

		/// <summary>
		/// Builds the item from the message and type and returns its index in the list.
		/// </summary>
		public int Add(string strMessage, ValidationType type)
		{
			ValidationItem item = new ValidationItem ( ) ;
			item.Message= strMessage ;
			item.ValidationType = type ;
			return(List.Add(item));
		}
		public void AddRange(ValidationItem[] ValidationItems)
		{
			foreach (ValidationItem item in ValidationItems)
				List.Add(item);
		}
		public int IndexOf(ValidationItem ValidationItem)
		{
			return(List.IndexOf(ValidationItem));
		}
		public void Insert(int index, ValidationItem ValidationItem)
		{
			List.Insert(index, ValidationItem);
		}
		/// <summary>
		/// A null item is ignored here; a non-null item that is not in the list makes
		/// CollectionBase throw ArgumentException.
		/// </summary>
		public void Remove(ValidationItem ValidationItem)
		{
			if (ValidationItem != null)
				List.Remove(ValidationItem);
		}
		public bool Contains(ValidationItem ValidationItem)
		{
			return(List.Contains(ValidationItem));
		}
		/// <summary>
		/// Joins the messages with CRLF and no trailing break, so items A and B give A, CRLF, B. An
		/// empty collection gives an empty string.
		/// </summary>
		public string GetTotalError ( )
		{
			System.Text.StringBuilder buffer = new System.Text.StringBuilder ( ) ;
			for ( int i = 0 ; i < List.Count ; i ++ ) 
			{
				if ( i >0 ) buffer.Append ("\r\n" ) ;
				buffer.Append ( (List[i] as ValidationItem).Message) ;
			}
			return buffer.ToString( ) ;
		}
	}
}
