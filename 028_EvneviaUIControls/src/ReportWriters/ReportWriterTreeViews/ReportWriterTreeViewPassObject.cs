/*
 * Carries a dragged tree node's schema instance from the tree view to the drop target. It also
 * carries the attribute instance when the node is an attribute, and that stays null for element
 * nodes.
 */
using Evnevia.Data.Xml.SchemaInstances;

namespace Evnevia.UI.Controls.ReportWriters.ReportWriterTreeViews
{
   public class ReportWriterTreeViewPassObject
    {
       private SchemaInstance instance = null;
       private AttributeInstance AttrInstance = null;

       public ReportWriterTreeViewPassObject()
       {}

       public SchemaInstance SchemaInstance
       {
           get { return this.instance; }
           set { this.instance = value; }
       }

       public AttributeInstance AttributeInstance
       {
           get { return this.AttrInstance; }
           set { this.AttrInstance = value; }
       }
    }
}
