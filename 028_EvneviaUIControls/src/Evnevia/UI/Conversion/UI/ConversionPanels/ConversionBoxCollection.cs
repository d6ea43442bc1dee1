using System;
using System.Windows.Forms;
using System.Collections;

namespace Evnevia.UI.Conversion.UI.ConversionPanels
{
	/// <summary>
	/// Strongly typed collection of conversion boxes.
	/// </summary>
	public class ConversionBoxCollection : CollectionBase
	{


		/// <summary>
		/// Gets or sets the <see cref="ConversionBox"/> at the specified index. 
		/// </summary>
		public ConversionBox this[int index]
		{
			get{ return( (ConversionBox) List[index] );}
			set{ List[index] = value;}
		}
			
		/// <summary>
		/// Adds a <see cref="ConversionBox"/> with the specified value to the 
		/// <see cref="ConversionBoxCollection"/> . 
		/// </summary>
		/// <param name="value">The <see cref="ConversionBox"/> to add. </param>
		/// <returns>The index at which the new element was inserted.</returns>
		/// <seealso cref="ConversionBoxCollection.AddRange"/>
		public int Add(ConversionBox value)
		{
			// The returned index fixes the row's position and therefore its colour in ConfigBox.
			return( List.Add( value ) );
		}
		
		/// <summary>
		/// Copies the elements of an array to the end of the <see cref="ConversionBoxCollection"/>.
		/// </summary>
		/// <param name="value">An array of type <see cref="Control"/> containing the 
		/// objects to add to the collection. </param>
		/// <seealso cref="ConversionBoxCollection.Add"/>
		public void AddRange( Control[] value )
		{
			ConversionBox box;
			// A null array throws; an empty array adds nothing.
			foreach(Control ctl in value)
			{
				// Each control must be a ConversionBox; a wrong type throws InvalidCastException
				// after earlier items were added.
				box = (ConversionBox)ctl;
				List.Add(box);
			}
		}
		
		/// <summary>
		/// Gets the index in the collection of the specified <see cref="ConversionBox"/>, if
		/// it exists in the collection.
		/// </summary>
		/// <param name="value">The <see cref="ConversionBox"/> to locate in the collection. </param>
		/// <returns>The index in the collection of the specified object, if found; otherwise, -1.</returns>
		public int IndexOf(ConversionBox value)
		{
			// Matches by reference for controls; returns -1 when absent, which ConfigBox treats as
			// an odd row.
			return( List.IndexOf(value) );
		}
		
		/// <summary>
		/// Inserts an element into the <see cref="ConversionBoxCollection"/> at the specified index.
		/// </summary>
		/// <param name="index">The index at which to insert the 
		/// <see cref="ConversionBox"/>. </param>
		/// <param name="value">The <see cref="ConversionBox"/> to insert. </param>
		public void Insert(int index, ConversionBox value)
		{
			List.Insert(index, value);
		}
		
		/// <summary>
		/// Removes a specific <see cref="ConversionBox"/> from the 
		/// <see cref="ConversionBoxCollection"/>.
		/// </summary>
		/// <param name="value">The <see cref="ConversionBox"/> to remove from the <see cref="ConversionBoxCollection"/>.</param>
		/// <exception cref="ArgumentException">The specified <see cref="ConversionBox"/> was not found in the 
		/// <see cref="ConversionBoxCollection"/>.</exception>
		public void Remove(ConversionBox value)
		{
			// A box not in the collection is ignored rather than throwing.
			List.Remove(value);
		}
		
		/// <summary>
		/// Determines whether a specfic <see cref="ConversionBox"/> value is in the 
		/// <see cref="ConversionBoxCollection"/>.
		/// </summary>
		/// <param name="value">The <see cref="ConversionBox"/> value to locate in the <see cref="ConversionBoxCollection"/>.</param>
		/// <returns><c>true</c> if the value is found in the collection; otherwise, <c>false</c>.</returns>
		public bool Contains(ConversionBox value)
		{
			// True only for the same box instance.
			return( List.Contains( value ) );
		}
	}
}
