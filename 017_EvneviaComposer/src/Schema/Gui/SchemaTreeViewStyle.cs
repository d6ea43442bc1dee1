namespace Evnevia.Composer.Schema.Gui
{
    /// <summary>
    /// Gets and Sets the Tree style that the tressview will use. The style predefine the way 
    /// that the tree contents show.
    /// </summary>
    public enum SchemaTreeViewStyle
    {
        /// <summary>
        /// All definition are defined in a separate branch of the tree
        /// </summary>
        Categorized = 0,

        /// <summary>
        /// All definitions are viewed in a non-separated tree - a long tree.
        /// </summary>
        Sequential = 1
    }
}
