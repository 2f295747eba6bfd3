using System;
using System.Collections.Generic;
using DalneBex.OfficeUtils;

namespace DalneBex.Settings
{
    /// <summary>
    /// A column made of several data-source fields whose values are joined, e.g. a first and a
    /// last name into one full name.
    /// </summary>
    [Serializable]
    public class GroupedField
    {
        public GroupedField()
        {
            DataSourceFields = new List<GroupedFieldItem>();
        }

        public string Name { get; set; }
        public List<GroupedFieldItem> DataSourceFields { get; set; }
    }

    /// <summary>
    /// One data-source field of a GroupedField, in the order its value is joined.
    /// </summary>
    [Serializable]
    public class GroupedFieldItem
    {
        public FieldWrapper FieldWrapper { get; set; }
    }
}
