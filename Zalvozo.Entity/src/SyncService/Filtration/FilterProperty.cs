/*
 * A name and value pair that ItemFilter stores and looks up by name. As a MarshalByRefObject it is
 * passed across AppDomains by reference.
 */
using System;

using Zalvozo.Util;

namespace Zalvozo.Entity.SyncService.Filtration
{
    /// <summary>
    /// Property for filtration.
    /// </summary>
    public class FilterProperty
        : MarshalByRefObject
    {
        #region Fields

        // Name of property.
        private string name; 
        
        // Value of property.
        private object value;

        #endregion

        #region Construction

        /// <summary>
        /// Leaves name null, so assign Name before Value, because the Value setter throws while the
        /// name is empty.
        /// </summary>
        public FilterProperty()
        {
        }
        public FilterProperty(string name, object value)
        {
            // An empty name is rejected too, with ArgumentNullException, while a null value is
            // accepted.
            if (string.IsNullOrEmpty(name))
            {
                throw new ArgumentNullException("name");
            }
            this.name = name;
            this.value = value;
        }

        #endregion

        #region Methods

        /// <summary>
        /// Name of property.
        /// </summary>
        public string Name
        {
            get { return name; }
            set { name = value; }
        }

        /// <summary>
        /// Value of property.
        /// </summary>
        public object Value
        {
            get { return value; }
            set 
            {
                // The test is on the stored name, not the incoming value, so a null value is
                // accepted once a name exists.
                if (string.IsNullOrEmpty(name))
                {
                    throw new ArgumentNullException("value");
                }
                
                this.value = value; 
            }
        }
       
        #endregion
    }
}
