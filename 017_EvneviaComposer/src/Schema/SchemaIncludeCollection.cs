namespace Evnevia.Composer.Schema 
{
	using System;
	using System.Collections;

	/// <summary>
	/// Typed list of the schema's xs:include entries, edited through SchemaIncludeForm; the owner writes it back into the schema when
	/// FinishCollectionUpdate raises OnFinishCollectionUpdate.
	/// </summary>
	public class SchemaIncludeCollection : CollectionBase
	{
		#region Events

		public event OnFinishCollectionUpdateEventHandler OnFinishCollectionUpdate;

		public void FinishCollectionUpdate()
		{
			if(OnFinishCollectionUpdate != null)
				OnFinishCollectionUpdate();
		}
		#endregion 
	
		public ISchemaInclude this[int index] { get { return (ISchemaInclude)this.List[index]; } set { List[index] = value; } }
		public int Add(ISchemaInclude n){ return this.List.Add(n); }
		public bool Contains(ISchemaInclude n) { return this.List.Contains(n); }
		public void Remove(ISchemaInclude n) { this.List.Remove(n); }
	}
}
