namespace Evnevia.Composer.Schema 
{
	using System;
	using System.Collections;

	/// <summary>
	/// Typed list of the complex type's elements, edited through SchemaElementForm; the owner writes it back into the schema when
	/// FinishCollectionUpdate raises OnFinishCollectionUpdate.
	/// </summary>
	public class SchemaElementCollection : CollectionBase
	{
		#region Events

		public event OnFinishCollectionUpdateEventHandler OnFinishCollectionUpdate;

		public void FinishCollectionUpdate()
		{
			if(OnFinishCollectionUpdate != null)
				OnFinishCollectionUpdate();
		}
		#endregion 
	
		public ISchemaElement this[int index] { get { return (ISchemaElement)this.List[index]; } set { List[index] = value; } }
		public int Add(ISchemaElement n){ return this.List.Add(n); }
		public bool Contains(ISchemaElement n) { return this.List.Contains(n); }
		public void Remove(ISchemaElement n) { this.List.Remove(n); }
	}
}
