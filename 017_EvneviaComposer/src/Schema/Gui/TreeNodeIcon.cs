namespace Evnevia.Composer.Schema.Gui
{
	/// <summary>
	/// Defines the list of icon that can show in the TreeView.
	/// </summary>
	public enum TreeNodeIcon
	{
        /// <summary>
        /// Default icon.
        /// </summary>
        Default = 0,

        /// <summary>
		/// Element icon.
		/// </summary>
		Element = 3,
		
		/// <summary>
		/// Icon showing an element with an error inside.
		/// </summary>
		Element_Error = 8,
		
		/// <summary>
		/// A complexType icon.
		/// </summary>
		ComplexType = 1,

		/// <summary>
		/// Icon showing a complexType with an error inside.
		/// </summary>
		ComplexType_Error = 6,
		
		/// <summary>
		/// Simple type icon.
		/// </summary>
		SimpleType = 2,
		
		/// <summary>
		/// Icon showing a simpleType with an error inside.
		/// </summary>
		SimpleType_Error = 7,

		/// <summary>
		/// Icon for a selected node. The numbers are explicit and out of declaration order, so
		/// casting to or from int uses the number, not the position: reordering members changes
		/// nothing, while renumbering changes which icon an int selects.
		/// </summary>
		Selected = 4,

        /// <summary>
		/// Icon showing a complexType with complexTypeContent
		/// </summary>
		ComplexType_Content = 5,
    }
}
