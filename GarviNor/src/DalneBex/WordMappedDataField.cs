/*
 * Tracks one field held as a COM object, along with its index, its name, and the index and name of
 * the data field it maps to. SetDataFieldIndex and Restore write the index through FieldWrapper
 * onto Obj and then read the name back, so the cached name follows the object. Save stores the
 * index so Restore can reapply it.
 */
using System;
using System.Runtime.InteropServices;

namespace DalneBex
{
    [ComVisible(false)]
    public class WordMappedDataField
    {
        public object Obj;
        public int Index;
        public string Name;


        public int DataFielIndex;
        public string DataFieldName;

        private int SavedDataFielIndex;

        public void Release()
        {
            if (Obj != null)
            {
                System.Runtime.InteropServices.Marshal.ReleaseComObject(Obj);
                // Setting Obj to null stops a second release of the same reference. After this,
                // Restore and SetDataFieldIndex pass null to FieldWrapper.
                Obj = null;
            }

            this.Index = 0;
            this.Name = string.Empty;
            this.DataFielIndex = 0;
            this.DataFieldName = string.Empty;
        }

        public void Clear()
        {
            this.Index = 0;
            this.Name = string.Empty;
            this.DataFielIndex = 0;
            this.DataFieldName = string.Empty;
        }

        public void Save()
        {
            SavedDataFielIndex = this.DataFielIndex;
        }

        /// <summary>
        /// If Save was never called, SavedDataFielIndex is 0, so Restore writes index 0.
        /// </summary>
        public void Restore()
        {
            DalneBex.OfficeUtils.FieldWrapper.SetDataFieldIndex(Obj, SavedDataFielIndex);
            DataFielIndex = SavedDataFielIndex;
            DataFieldName = DalneBex.OfficeUtils.FieldWrapper.GetDataFieldName(Obj);
        }

        public void SetDataFieldIndex(int dataFieldIndex)
        {
            DalneBex.OfficeUtils.FieldWrapper.SetDataFieldIndex(Obj, dataFieldIndex);
            DataFielIndex = dataFieldIndex;
            DataFieldName = DalneBex.OfficeUtils.FieldWrapper.GetDataFieldName(Obj);
        }
    }
}
