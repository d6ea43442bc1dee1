using System;
using System.Collections;
using System.Windows.Forms;

namespace Evnevia.UI.Conversion.UI.BatchConversionPanels
{
	/// <summary>
	/// Strongly typed collection of batch conversion boxes.
	/// </summary>
	public class BatchConversionBoxCollection : CollectionBase
	{


		/// <summary>
		/// Gets or sets the <see cref="Evnevia.UI.Conversion.UI.BatchConversionPanels.BatchConversionBox"/> at the specified index. 
		/// </summary>
		public BatchConversionBox this[int index]
		{
			// The cast throws InvalidCastException if the slot holds something other than a
			// BatchConversionBox, which can happen because the setter and CollectionBase accept
			// any object.
			get{ return( (BatchConversionBox) List[index] );}
			set{ List[index] = value;}
		}
			
		/// <summary>
		/// Adds a <see cref="Evnevia.UI.Conversion.UI.BatchConversionPanels.BatchConversionBox"/> with the specified value to the 
		/// <see cref="BatchConversionBoxCollection"/> . 
		/// </summary>
		/// <param name="value">The <see cref="Evnevia.UI.Conversion.UI.BatchConversionPanels.BatchConversionBox"/> to add. </param>
		/// <returns>The index at which the new element was inserted.</returns>
		/// <seealso cref="BatchConversionBoxCollection.AddRange"/>
		public int Add(BatchConversionBox value)
		{
			// Appends at the end, so the returned index is the row's position and decides its
			// alternating colour in ConfigBox.
			return( List.Add( value ) );
		}
		
		/// <summary>
		/// Copies the elements of an array to the end of the <see cref="BatchConversionBoxCollection"/>.
		/// </summary>
		/// <param name="value">An array of type <see cref="Control"/> containing the 
		/// objects to add to the collection. </param>
		/// <seealso cref="BatchConversionBoxCollection.Add"/>
		public void AddRange( Control[] value )
		{
			BatchConversionBox box;
			// A null array throws before anything is added; an empty array adds nothing.
			foreach(Control ctl in value)
			{
				// Every control in the array must be a BatchConversionBox; the first one that is
				// not throws InvalidCastException, leaving the earlier ones already added.
				box = (BatchConversionBox)ctl;
				List.Add(box);
			}
		}
		
		/// <summary>
		/// Gets the index in the collection of the specified <see cref="Evnevia.UI.Conversion.UI.BatchConversionPanels.BatchConversionBox"/>, if
		/// it exists in the collection.
		/// </summary>
		/// <param name="value">The <see cref="Evnevia.UI.Conversion.UI.BatchConversionPanels.BatchConversionBox"/> to locate in the collection. </param>
		/// <returns>The index in the collection of the specified object, if found; otherwise, -1.</returns>
		public int IndexOf(BatchConversionBox value)
		{
			// Lookup uses Equals, so for controls it is reference identity; returns -1 when the
			// box is absent.
			return( List.IndexOf(value) );
		}
		
		/// <summary>
		/// Inserts an element into the <see cref="BatchConversionBoxCollection"/> at the specified index.
		/// </summary>
		/// <param name="index">The index at which to insert the 
		/// <see cref="Evnevia.UI.Conversion.UI.BatchConversionPanels.BatchConversionBox"/>. </param>
		/// <param name="value">The <see cref="Evnevia.UI.Conversion.UI.BatchConversionPanels.BatchConversionBox"/> to insert. </param>
		public void Insert(int index, BatchConversionBox value)
		{
			List.Insert(index, value);
		}
		
		/// <summary>
		/// Removes a specific <see cref="Evnevia.UI.Conversion.UI.BatchConversionPanels.BatchConversionBox"/> from the 
		/// <see cref="BatchConversionBoxCollection"/>.
		/// </summary>
		/// <param name="value">The <see cref="Evnevia.UI.Conversion.UI.BatchConversionPanels.BatchConversionBox"/> to remove from the <see cref="BatchConversionBoxCollection"/>.</param>
		/// <exception cref="ArgumentException">The specified <see cref="Evnevia.UI.Conversion.UI.BatchConversionPanels.BatchConversionBox"/> was not found in the 
		/// <see cref="BatchConversionBoxCollection"/>.</exception>
		public void Remove(BatchConversionBox value)
		{
			// CollectionBase ignores a value that is not present rather than throwing, despite the
			// exception named above.
			List.Remove(value);
		}
		
		/// <summary>
		/// Determines whether a specfic <see cref="Evnevia.UI.Conversion.UI.BatchConversionPanels.BatchConversionBox"/> value is in the 
		/// <see cref="BatchConversionBoxCollection"/>.
		/// </summary>
		/// <param name="value">The <see cref="Evnevia.UI.Conversion.UI.BatchConversionPanels.BatchConversionBox"/> value to locate in the <see cref="BatchConversionBoxCollection"/>.</param>
		/// <returns><c>true</c> if the value is found in the collection; otherwise, <c>false</c>.</returns>
		public bool Contains(BatchConversionBox value)
		{
			// Matches by Equals, which for these controls means the same instance.
			return( List.Contains( value ) );
		}
	}
}
