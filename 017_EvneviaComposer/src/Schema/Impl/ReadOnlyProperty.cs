using System;
using System.ComponentModel;

namespace Evnevia.Composer.Schema.Impl
{
    /// <summary>
    /// This class encompasses the PropertyDescriptor for Data Store
    /// </summary>
    public class ReadOnlyProperty : PropertyDescriptor
    {
        /// <summary>
        /// The wrapped descriptor does all the real work; only the read-only flag is decided here.
        /// </summary>
        private PropertyDescriptor m_base = null;
        private bool m_readonly = false;

        /// <summary>
        /// Constructor with basePropertyDescriptor and read_only specification
        /// </summary>
        /// <param name="basePropertyDescriptor"></param>
        /// <param name="read_only"></param>
        public ReadOnlyProperty(PropertyDescriptor basePropertyDescriptor, bool read_only) : base(basePropertyDescriptor)
        {
            // The base constructor copies name and attributes, but value access still needs the
            // original descriptor, so it is kept here.
            m_base = basePropertyDescriptor;
            m_readonly = read_only;
        }

        /// <summary>
        /// Specifying if the design can reset the value
        /// </summary>
        /// <param name="component"></param>
        /// <returns></returns>
        public override bool CanResetValue(object component)
        {
            return m_base.CanResetValue(component);
        }

        /// <summary>
        /// Enables you to get the value of the property
        /// </summary>
        /// <param name="component"></param>
        /// <returns></returns>
        public override object GetValue(object component)
        {
            return m_base.GetValue(component);
        }

        /// <summary>
        /// Enables you to set the value of the property
        /// </summary>
        /// <param name="component"></param>
        /// <param name="c2"></param>
        public override void SetValue(object component, object c2)
        {
            // Writes are passed through unchanged; the flag only tells the grid not to offer
            // editing.
            m_base.SetValue(component, c2);
        }

        /// <summary>
        /// Enables you to reset the value of the property
        /// </summary>
        /// <param name="component"></param>
        public override void ResetValue(object component)
        {
            m_base.ResetValue(component);
        }

        /// <summary>
        /// Enables you to specify if the property should be serialized or not
        /// </summary>
        /// <param name="component"></param>
        /// <returns></returns>
        public override bool ShouldSerializeValue(object component)
        {
            return m_base.ShouldSerializeValue(component);
        }

        /// <summary>
        /// Gets the component type of the property
        /// </summary>
        public override Type ComponentType
        {
            get
            {
                return m_base.ComponentType;
            }
        }

        /// <summary>
        /// Gets the state that specifies if the content is in read only style or not
        /// </summary>
        public override bool IsReadOnly
        {
            get
            {
                // This is the only member that departs from the wrapped descriptor.
                return m_readonly;
            }
        }

        /// <summary>
        /// Gets the name of the property
        /// </summary>
        public override string Name
        {
            get
            {
                return m_base.Name;
            }
        }

        /// <summary>
        /// Gets the property type of the property
        /// </summary>
        public override Type PropertyType
        {
            get
            {
                return m_base.PropertyType;
            }
        }
    }
}
