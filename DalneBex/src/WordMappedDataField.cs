/*
 * Keeps one Word field COM object with its index and name and its mapped data-field index and
 * name. It can save the data-field index and later restore it through FieldWrapper.
 */
using System.Runtime.InteropServices;
using DalneBex.OfficeUtils;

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
        int SavedDataFielIndex;

        /// <summary>
        /// Unlike Clear, this also releases the COM object and nulls Obj, so the object is not
        /// released twice.
        /// </summary>
        public void Release()
        {
            if (Obj != null)
            {
                Utils.ReleaseComObject(Obj);
                Obj = null;
            }
            Index = 0;
            Name = string.Empty;
            DataFielIndex = 0;
            DataFieldName = string.Empty;
        }
        public void Clear()
        {
            Index = 0;
            Name = string.Empty;
            DataFielIndex = 0;
            DataFieldName = string.Empty;
        }
        public void Save() { SavedDataFielIndex = DataFielIndex; }
        /// <summary>
        /// Needs a live Obj and a prior Save; without Save it writes back 0, the default of the
        /// saved index.
        /// </summary>
        public void Restore()
        {
            FieldWrapper.SetDataFieldIndex(Obj, SavedDataFielIndex);
            DataFielIndex = SavedDataFielIndex;
            DataFieldName = FieldWrapper.GetDataFieldName(Obj);
        }
        /// <summary>
        /// Re-reads the name from the object after writing, so DataFieldName reflects what
        /// FieldWrapper reports rather than a cached value.
        /// </summary>
        public void SetDataFieldIndex(int dataFieldIndex)
        {
            FieldWrapper.SetDataFieldIndex(Obj, dataFieldIndex);
            DataFielIndex = dataFieldIndex;
            DataFieldName = FieldWrapper.GetDataFieldName(Obj);

        }
    }
}
