using System;
using System.Xml.Serialization;
using System.Collections;

namespace Evnevia.UI.Conversion.UI.BatchConversionPanels
{
	/// <summary>
	/// Summary description for BatchConversionInfo.
	/// </summary>
	public class BatchConversionInfo
	{
		/// <summary>
		/// Public parameterless constructor so XmlSerializer can create instances.
		/// </summary>
		public BatchConversionInfo()
		{
		}
		/// <summary>
		/// Element names are the serialized form; renaming them changes the stored file format.
		/// </summary>
		[XmlElement("InputFolder")]
		public string InputFolder;

		[XmlElement("ConversionFile")]
		public string ConversionFile;

		[XmlElement("OutputFolder")]
		public string OutputFolder;
	}

	/// <summary>
	/// Strongly typed collection of batch conversion infos.
	/// </summary>
	public class BatchConversionInfoCollection : CollectionBase
	{

		/// <summary>
		/// Gets or sets the <see cref="Evnevia.UI.Conversion.UI.BatchConversionPanels.BatchConversionInfo"/> at the specified index. 
		/// </summary>
		public BatchConversionInfo this[int index]
		{
			// Throws InvalidCastException if a different type was stored through the untyped list.
			get{ return( (BatchConversionInfo) List[index] );}
			set{ List[index] = value;}
		}
			
		/// <summary>
		/// Adds a <see cref="Evnevia.UI.Conversion.UI.BatchConversionPanels.BatchConversionInfo"/> with the specified value to the 
		/// <see cref="BatchConversionInfoCollection"/> . 
		/// </summary>
		/// <param name="value">The <see cref="Evnevia.UI.Conversion.UI.BatchConversionPanels.BatchConversionInfo"/> to add. </param>
		/// <returns>The index at which the new element was inserted.</returns>
		/// <seealso cref="BatchConversionInfoCollection.AddRange"/>
		public int Add(BatchConversionInfo value)
		{
			// Null is accepted here; later code reading the fields of each entry would fail on it.
			return( List.Add( value ) );
		}
		
		/// <summary>
		/// Copies the elements of an array to the end of the <see cref="BatchConversionInfoCollection"/>.
		/// </summary>
		/// <param name="value">An array of type <see cref="Evnevia.UI.Conversion.UI.BatchConversionPanels.BatchConversionInfo"/> containing the 
		/// objects to add to the collection. </param>
		/// <seealso cref="BatchConversionInfoCollection.Add"/>
		public void AddRange( BatchConversionInfo[] value )
		{
			// A null array throws NullReferenceException; entries are appended in array order.
			foreach (BatchConversionInfo box in value)
				List.Add(box);
		}
		
		/// <summary>
		/// Gets the index in the collection of the specified <see cref="Evnevia.UI.Conversion.UI.BatchConversionPanels.BatchConversionInfo"/>, if
		/// it exists in the collection.
		/// </summary>
		/// <param name="value">The <see cref="Evnevia.UI.Conversion.UI.BatchConversionPanels.BatchConversionInfo"/> to locate in the collection. </param>
		/// <returns>The index in the collection of the specified object, if found; otherwise, -1.</returns>
		public int IndexOf(BatchConversionInfo value)
		{
			// BatchConversionInfo does not override Equals, so two infos with equal fields are
			// still different entries.
			return( List.IndexOf(value) );
		}
		
		/// <summary>
		/// Inserts an element into the <see cref="BatchConversionInfoCollection"/> at the specified index.
		/// </summary>
		/// <param name="index">The index at which to insert the 
		/// <see cref="Evnevia.UI.Conversion.UI.BatchConversionPanels.BatchConversionInfo"/>. </param>
		/// <param name="value">The <see cref="Evnevia.UI.Conversion.UI.BatchConversionPanels.BatchConversionInfo"/> to insert. </param>
		public void Insert(int index, BatchConversionInfo value)
		{
			List.Insert(index, value);
		}
		
		/// <summary>
		/// Removes a specific <see cref="Evnevia.UI.Conversion.UI.BatchConversionPanels.BatchConversionInfo"/> from the 
		/// <see cref="BatchConversionInfoCollection"/>.
		/// </summary>
		/// <param name="value">The <see cref="Evnevia.UI.Conversion.UI.BatchConversionPanels.BatchConversionInfo"/> to remove from the <see cref="BatchConversionInfoCollection"/>.</param>
		/// <exception cref="ArgumentException">The specified <see cref="Evnevia.UI.Conversion.UI.BatchConversionPanels.BatchConversionInfo"/> was not found in the 
		/// <see cref="BatchConversionInfoCollection"/>.</exception>
		public void Remove(BatchConversionInfo value)
		{
			// Removes the first matching instance only; absent values are ignored.
			List.Remove(value);
		}

		/// <summary>
		/// Returns null, not an empty array, when there are no entries; callers must check for
		/// null.
		/// </summary>
		public BatchConversionInfo[] GetArray()
		{
			if (List.Count == 0)
				return null;
			BatchConversionInfo[] infos = new BatchConversionInfo[List.Count];
			// Copies references, so the array shares the same info objects as the collection.
			List.CopyTo(infos,0);
			return infos;
		}

		/// <summary>
		/// Determines whether a specfic <see cref="Evnevia.UI.Conversion.UI.BatchConversionPanels.BatchConversionInfo"/> value is in the 
		/// <see cref="BatchConversionInfoCollection"/>.
		/// </summary>
		/// <param name="value">The <see cref="Evnevia.UI.Conversion.UI.BatchConversionPanels.BatchConversionInfo"/> value to locate in the <see cref="BatchConversionInfoCollection"/>.</param>
		/// <returns><c>true</c> if the value is found in the collection; otherwise, <c>false</c>.</returns>
		public bool Contains(BatchConversionInfo value)
		{
			// True only for the same instance, since Equals is not overridden.
			return( List.Contains( value ) );
		}
	}
}
