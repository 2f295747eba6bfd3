/*
 * Wraps a late-bound field object, or a group of other wrapped fields, and exposes its name, index
 * and value. The static helpers read or write public properties by name through InvokeMember, so
 * any object exposing them works. The instance getters call those helpers lazily and cache the
 * results. A grouped wrapper has no object of its own, so its Value and GroupFieldNames are built
 * by asking the wrapper of each field in the group. Dispose passes obj to Marshal.ReleaseComObject
 * and clears it, so after that call the getters no longer read from obj.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Reflection;

using DalneBex.Settings;

namespace DalneBex.OfficeUtils
{
	[Serializable]
	[ComVisible(false)]
	public class FieldWrapper: IDisposable
	{
		private object obj = null;
		private GroupedField groupedField = null;
		
		/// <summary>
		/// Convert.ToString turns a null property result into an empty string; a missing property
		/// makes InvokeMember throw.
		/// </summary>
		public static string GetName(object obj)
		{			
			return Convert.ToString(obj.GetType().InvokeMember("Name", BindingFlags.Instance | BindingFlags.Public | BindingFlags.GetProperty, null, obj, new object[] { }));
		}

		public static string GetValue(object obj)
		{			
			return Convert.ToString(obj.GetType().InvokeMember("Value", BindingFlags.Instance | BindingFlags.Public | BindingFlags.GetProperty, null, obj, new object[] { }));
		}

		/// <summary>
		/// Convert.ToInt32 turns a null result into 0.
		/// </summary>
		public static int GetIndex(object obj)
		{
			return Convert.ToInt32(obj.GetType().InvokeMember("Index", BindingFlags.Instance | BindingFlags.Public | BindingFlags.GetProperty, null, obj, new object[] { }));
		}
		
		public static int GetDataFieldIndex(object obj)
		{
			return Convert.ToInt32(obj.GetType().InvokeMember("DataFieldIndex", BindingFlags.Instance | BindingFlags.Public | BindingFlags.GetProperty, null, obj, new object[] { }));
		}
		
		public static string GetDataFieldName(object obj)
		{
			return Convert.ToString(obj.GetType().InvokeMember("DataFieldName", BindingFlags.Instance | BindingFlags.Public | BindingFlags.GetProperty, null, obj, new object[] { }));
		}
		
		public static void SetDataFieldIndex(object obj, int index)
		{
			obj.GetType().InvokeMember("DataFieldIndex", BindingFlags.Instance | BindingFlags.Public | BindingFlags.SetProperty, null, obj, new object[] { index } );
		}
		
		/// <summary>
		/// -1 marks an index not yet read, and Index fills it from obj once.
		/// </summary>
		private int index = -1;
		/// <summary>
		/// Empty strings mark values not yet built; each getter fills and caches its value on first
		/// read.
		/// </summary>
		private string paramName = string.Empty;
		private string fieldName = string.Empty;
		private string nativeName = string.Empty;
		
		public FieldWrapper()
		{
			obj = null;
		}
		
		public FieldWrapper(object obj)
		{
			this.obj = obj;
		}

		public FieldWrapper(object obj, string nativeName)
		{
			this.obj = obj;
			this.nativeName = nativeName;
		}

		/// <summary>
		/// obj stays null here, so Index stays -1 and Value comes from the group's members.
		/// </summary>
		public FieldWrapper(GroupedField groupedField)
		{
			this.groupedField = groupedField;
			this.nativeName = groupedField.Name;
		}
		
		public FieldWrapper Self
		{
			get
			{
				return this;
			}
		}
		
		public int Index
		{
			get
			{
				if (index == -1 && obj != null)
				{
					index = GetIndex(obj);
				}
				return index;
			}
		}
		
		/// <summary>
		/// The index is handed to f before f's DataFieldName is read; the cached ParamName and
		/// FieldName are not reset.
		/// </summary>
		public void UpdateNativeName(WordMappedDataField f)
		{
			f.SetDataFieldIndex(Index);
			this.nativeName = f.DataFieldName;
		}
		
		public string NativeName
		{
			get
			{
				if (nativeName.Length == 0 && obj != null)
				{
					nativeName = GetName(obj);
				}
				return nativeName;
			}
			set
			{
				nativeName = value;
			}
		}

		/// <summary>
		/// Spaces and hyphens become underscores, so "Post-Code Area" becomes "Post_Code_Area".
		/// </summary>
		public string ParamName
		{
			get
			{
				if (paramName.Length == 0)
				{				
					if (nativeName.Length == 0 && obj != null)
					{
						nativeName = GetName(obj);
					}
					paramName = nativeName.Replace(' ', '_').Replace('-', '_');
				}
				return paramName;
			}
			set
			{
				paramName = value;
			}
		}
		
		/// <summary>
		/// Brackets wrap the native name, so "City" becomes "[City]".
		/// </summary>
		public string FieldName
		{
			get
			{
				if (fieldName.Length == 0)
				{
					if (nativeName.Length == 0 && obj != null)
					{
						nativeName = GetName(obj);
					}
					fieldName = "[" + nativeName + "]";
				}
				return fieldName;
			}
			set
			{
				fieldName = value;
			}
		}
		
		public string Value
		{
			get
			{				
				// Member values are joined by single spaces, so "John" and "Smith" give "John
				// Smith"; leading empty members add no space.
				if (IsGroupedField)
				{
					string strAll = string.Empty;
					for (int i = 0; i < GroupedField.DataSourceFields.Count; i++)
					{
						strAll += (strAll.Length > 0 ? " " : string.Empty) + GroupedField.DataSourceFields[i].FieldWrapper.Value;
					}
					return strAll;
				}
				else
				{
					string value = string.Empty;
					if (obj != null)
					{
						value = GetValue(obj);
					}
					return value;
				}
			}
		}
		
		public string GroupFieldNames
		{
			get
			{
				if (IsGroupedField)
				{
					string strAll = string.Empty;
					for (int i = 0; i < GroupedField.DataSourceFields.Count; i++)
					{
						// Members City and Zip give "[City] + ' ' + [Zip]".
						strAll += (strAll.Length > 0 ? " + ' ' + " : string.Empty) + GroupedField.DataSourceFields[i].FieldWrapper.FieldName;
					}
					return strAll;
				}
				else
				{
					return string.Empty;
				}
			}
		}
		
		public object Obj
		{
			get
			{
				return obj;
			}
		}
		
		public void Dispose()
		{
			if (obj != null)
			{
				Marshal.ReleaseComObject(obj);
				obj = null;
			}
			nativeName = string.Empty;
		}

		public GroupedField GroupedField
		{
			get
			{
				return groupedField;
			}
			set
			{
				groupedField = value;
			}
		}
		
		public bool IsGroupedField
		{
			get
			{
				return groupedField != null;
			}
		}
	}
}
