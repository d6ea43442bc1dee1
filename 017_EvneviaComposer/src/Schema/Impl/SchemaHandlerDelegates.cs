namespace Evnevia.Composer.Schema.Impl
{
	/// <summary>
	/// Provide an event call back for the user of the schema. This event
	/// is called when the content of a complexType is changed.
	/// </summary>
	public delegate void OnAfterChangeContentTypeEventHandler(object sender);
	
	/// <summary>
	/// Provide a call back to the user of the schema. 
	/// The event is called if one complexType move from a type to a new type.
	/// </summary>
	public delegate void OnAfterChangeTypeEventHandler(object sender);

	/// <summary>
	/// Provide a call back to the user of the schema. This event is 
	/// called before a complexType change it content.
	/// </summary>
	public delegate bool OnBeforeChangeContentEventHandler(object sender);

	/// <summary>
	/// Provide a call back to the user of the schema. This event is called
	/// before a complexType can change it type.
	/// </summary>
	public delegate bool OnBeforeChangeContentTypeEventHandler(object sender);

	/// <summary>
	/// Provide a call back to the user of the schema. This event is called
	/// before a complexType can change it type.
	/// </summary>
	public delegate bool OnBeforeChangeTypeEventHandler(object sender);



	/// <summary>
	/// Provide a call back to the user of the schema. This event is called 
	/// after the schema has done updating its internal structure.
	/// </summary>
	public delegate void OnFinishSchemaUpdateEventHandler();
}
