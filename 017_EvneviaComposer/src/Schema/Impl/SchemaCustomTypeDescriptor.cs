using System;
using System.ComponentModel;

namespace Evnevia.Composer.Schema.Impl
{
    /// <summary>
    /// SchemaCustomTypeDescriptor provides a way to introduce any kind of properties/events
    /// to an object simply by implementing the custom type descriptor interface
    /// and overriding the needed methods. This way user can build out an 'in code' property grid model
    /// that:
    /// - is flexible (uses generics and no back casting type conversions!)
    /// - enables access to a rich property grid  
    /// - enables code re-use
    /// </summary>
    public abstract class SchemaCustomTypeDescriptor : ICustomTypeDescriptor
    {
        /// <summary>
        /// Returns a type converter for this object.
        /// </summary>
        public TypeConverter GetConverter()
        {
            // Passing true skips this custom descriptor, so the lookup goes to the class metadata
            // and cannot recurse back into these methods.
            return TypeDescriptor.GetConverter( this, true ); 
        }

        /// <summary>
        /// Returns the collection of events for this object.
        /// </summary>
        public EventDescriptorCollection GetEvents(Attribute[] attributes)
        {
            // The true flag asks for the class's own events without coming back through this
            // descriptor, which avoids endless recursion.
            return TypeDescriptor.GetEvents(this, attributes, true);
        }

        /// <summary>
        /// Returns the collection of events for this object.
        /// </summary>
        EventDescriptorCollection ICustomTypeDescriptor.GetEvents()
        {
            return TypeDescriptor.GetEvents( this, true );
        }

        /// <summary>
        /// Returns the name of this object's component instance.
        /// </summary>
        public string GetComponentName()
        {
            return TypeDescriptor.GetComponentName( this, true );
        }

        /// <summary>
        /// Returns an object that is used to further delegate the event and property handling.
        /// </summary>
        public object GetPropertyOwner(PropertyDescriptor pd)
        {
            // We are the owner of the properties... nobody else!.
            return this;
        }

        /// <summary>
        /// Returns a collection of attributes for the object.
        /// </summary>
        public AttributeCollection GetAttributes()
        {
            // Attributes come from the type itself, so class-level attributes such as the default
            // property stay visible to the grid.
            return TypeDescriptor.GetAttributes( this, true );
        }

        /// <summary>
        /// Returns a filtered collection of properties for the object.
        /// Note: This method is required by the .NET prop grid and is among the
        /// most important of all methods.  The PropertyDescriptorCollection returned
        /// defines what properties are visually shown in the property grid!
        /// </summary>
        public virtual PropertyDescriptorCollection GetProperties(Attribute[] attributes)
        {
            // A fresh collection is built so derived classes can add, drop or wrap entries without
            // touching the cached collection from TypeDescriptor.
            PropertyDescriptorCollection properties = new PropertyDescriptorCollection(null);
            
            //  Get the collection of properties
            foreach( PropertyDescriptor prop in TypeDescriptor.GetProperties(this, attributes, true))
                properties.Add(prop);

            return properties;
        }

        /// <summary>
        /// Returns the properties for this instance of a component.
        /// </summary>
        PropertyDescriptorCollection ICustomTypeDescriptor.GetProperties()
        {
            // The parameterless interface call routes through the virtual overload with no filter,
            // so an override of the filtered version also governs this one.
            return ( this ).GetProperties( null );
        }

        /// <summary>
        /// Returns an editor of the specified type.
        /// </summary>
        public object GetEditor(Type editorBaseType)
        {
            return TypeDescriptor.GetEditor(this, editorBaseType, true);
        }

        /// <summary>
        /// Returns the default property for this object.
        /// </summary>
        public PropertyDescriptor GetDefaultProperty()
        {
            return TypeDescriptor.GetDefaultProperty( this, true );
        }

        /// <summary>
        /// Returns the default Event for this object.
        /// </summary>
        public EventDescriptor GetDefaultEvent()
        {
            return TypeDescriptor.GetDefaultEvent( this, true );
        }

        /// <summary>
        /// Returns the name of this instance of a component.
        /// </summary>
        public String GetClassName()
        {
            return TypeDescriptor.GetClassName( this, true );
        }
    }
}
