namespace Evnevia.Composer.Schema 
{
	using System;
	using System.Collections;

	/// <summary>
	/// Typed list of the schema's xs:import entries, edited through SchemaImportForm; the owner writes it back into the schema when
	/// FinishCollectionUpdate raises OnFinishCollectionUpdate.
	/// </summary>
	public class SchemaImportCollection : CollectionBase
	{
		#region Events

		public event OnFinishCollectionUpdateEventHandler OnFinishCollectionUpdate;

		public void FinishCollectionUpdate()
		{
			if(OnFinishCollectionUpdate != null)
				OnFinishCollectionUpdate();
		}
		#endregion 
	
		public ISchemaImport this[int index] { get { return (ISchemaImport)this.List[index]; } set { List[index] = value; } }
		public int Add(ISchemaImport n){ return this.List.Add(n); }
		public bool Contains(ISchemaImport n) { return this.List.Contains(n); }
		public void Remove(ISchemaImport n) { this.List.Remove(n); }
	}
}
