/*
 * Holds the named properties of one built-in Word dialog and lets callers enumerate only those
 * tagged with a chosen version. Add puts each new property in both the full list and the visible
 * list. Setting Filter rebuilds the visible list from the full one. Enumeration walks the visible
 * list, while both indexers search the full list, so lookups ignore the filter. A property added
 * after Filter was set stays visible whatever its version until Filter is set again.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace DalneBex
{
    class WdBuiltinDialogProperties : IEnumerable<WdBuiltinDialogProperty>
    {
        private List<WdBuiltinDialogProperty> properties;
        private List<WdBuiltinDialogProperty> currentProperties;

        private WdBuiltinDialog parent;

        #region Constructors & Destructors

        public WdBuiltinDialogProperties(WdBuiltinDialog parentDialog)
        {
            properties = new List<WdBuiltinDialogProperty>();
            currentProperties = new List<WdBuiltinDialogProperty>();
            parent = parentDialog;
        }

        #endregion

        #region Methods
        /// <summary>
        /// Adds a new propertyname to the collection.
        /// </summary>
        /// <param name="propertyName">The native propertyname.</param>
        public void Add(string propertyName, int propertyVersion)
        {
            WdBuiltinDialogProperty result = new WdBuiltinDialogProperty(this.parent, propertyName, propertyVersion);
            this.properties.Add(result);
            // Without the filter applied, a new entry goes straight into the visible list.
            this.currentProperties.Add(result);
        }

        #endregion

        #region Properties

        public WdBuiltinDialog Parent
        {
            get { return this.parent; }
        }
        
        /// <summary>
        /// IDs come from a static counter shared by every WdBuiltinDialogProperty. They are
        /// therefore not positions in this list: if two properties were created earlier elsewhere,
        /// this collection's first property has ID 2. The first match wins, and a miss throws.
        /// </summary>
        public WdBuiltinDialogProperty this[int id]
        {
            get 
            {
                foreach (WdBuiltinDialogProperty i in this.properties)
                {
                    if (i.ID == id)
                    {
                        return i;
                    }
                }
                throw new Exception("Property " + id + " not found");
            }
        }
        
        public WdBuiltinDialogProperty this[string name]
        {
            get 
            {
                foreach (WdBuiltinDialogProperty i in this.properties)
                {
                    // Both sides are lowercased with the current culture, so the match ignores
                    // case and the earliest of two same-named entries is returned. A null name
                    // throws NullReferenceException.
                    if (i.Name.ToLower() == name.ToLower())
                    {
                        return i;
                    }
                }
                throw new Exception("Property " + name + " not found");
            }
        }
        
        public int Filter
        {
            get { return this.filterForVersion; }
            set
            {
                this.filterForVersion = value;
                // A new list replaces the old one instead of editing it, so an enumerator taken
                // earlier keeps walking the old list. Filter 0 keeps every property; any other
                // value keeps only exact version matches.
                List<WdBuiltinDialogProperty> iProperties = new List<WdBuiltinDialogProperty>();
                foreach (WdBuiltinDialogProperty i in this.properties)
                {
                    if (this.filterForVersion != 0)
                    {
                        if (i.Version == this.filterForVersion)
                        {
                            iProperties.Add(i);
                        }
                    }
                    else
                    {
                        iProperties.Add(i);
                    }
                }
                this.currentProperties = iProperties;
            }
        }
        
        #endregion

        #region IEnumerable<WdBuiltinDialogProperty> Members

        IEnumerator<WdBuiltinDialogProperty> IEnumerable<WdBuiltinDialogProperty>.GetEnumerator()
        {
            return this.currentProperties.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return this.currentProperties.GetEnumerator();
        }

        #endregion

        #region Private Members
        /// <summary>
        /// Stays 0, meaning no filtering, until Filter is set.
        /// </summary>
        private int filterForVersion;
        #endregion
    }
}
