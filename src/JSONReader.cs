/*
 * Fills typed objects from the Hashtable and ArrayList trees a JSON decoder yields, by reflection.
 * GetObjectFromHashtableWithType creates the object and, for each key, hands the value and its
 * member's type to ConvertValue. ConvertValue calls back into it for nested Hashtables and into
 * GetArrayFromRawArrayWithType for lists, so a whole tree is built depth first. Keys with no
 * matching member are dropped without error.
 */
using System;
using System.Collections;
using System.Reflection;

/// <summary>
/// Maps the Hashtable/ArrayList that MiniJSON2 decodes onto classes: each key sets the public
/// property or field of the same name.
/// </summary>
public class JSONReader
{
    /// <summary>
    /// Builds one object of type from ht; an IBaseDataObject gets OnLoadedFinish once filled.
    /// </summary>
    public object GetObjectFromHashtableWithType(Hashtable ht, Type type)
    {
        if (ht == null || type == null)
        {
            return null;
        }
        // The type needs a public parameterless constructor, as Activator.CreateInstance throws
        // otherwise.
        object obj = Activator.CreateInstance(type);
        IBaseDataObject dataObject = obj as IBaseDataObject;
        foreach (DictionaryEntry entry in ht)
        {
            string name = entry.Key.ToString();
            PropertyInfo property = type.GetProperty(name, BindingFlags.Public | BindingFlags.Instance);
            // A property wins over a field of the same name; a read-only property is skipped and
            // its field is never looked up.
            FieldInfo field = property == null ? type.GetField(name, BindingFlags.Public | BindingFlags.Instance) : null;
            if ((property == null || !property.CanWrite) && field == null)
            {
                continue;
            }
            Type memberType = property != null ? property.PropertyType : field.FieldType;
            // Only an IBaseDataObject can name list element types; for other classes, lists keep
            // their raw values.
            Type elementType = dataObject != null ? dataObject.TypeForName(name) : null;
            object value = ConvertValue(entry.Value, memberType, elementType);
            if (property != null)
            {
                property.SetValue(obj, value, null);
            }
            else
            {
                field.SetValue(obj, value);
            }
        }
        if (dataObject != null)
        {
            // Runs after the loop over the keys, so it sees every member that was set.
            dataObject.OnLoadedFinish();
        }
        return obj;
    }

    /// <summary>
    /// Converts each element of rawArray to type; null for a null array.
    /// </summary>
    public ArrayList GetArrayFromRawArrayWithType(ArrayList rawArray, Type type)
    {
        if (rawArray == null)
        {
            return null;
        }
        ArrayList result = new ArrayList(rawArray.Count);
        for (int i = 0; i < rawArray.Count; i++)
        {
            result.Add(ConvertValue(rawArray[i], type, null));
        }
        return result;
    }

    object ConvertValue(object value, Type type, Type elementType)
    {
        if (value == null)
        {
            // JSON null gives the type's default for value types, which cannot hold null, e.g. 0
            // for int.
            return type.IsValueType ? Activator.CreateInstance(type) : null;
        }
        // An ArrayList with a known element type is rebuilt even when it would fit as is, so its
        // Hashtables become objects.
        if (type.IsInstanceOfType(value) && !(value is ArrayList && elementType != null))
        {
            return value;
        }
        if (value is Hashtable)
        {
            return GetObjectFromHashtableWithType((Hashtable)value, type);
        }
        if (value is ArrayList)
        {
            ArrayList list = (ArrayList)value;
            if (type.IsArray)
            {
                Type itemType = type.GetElementType();
                Array array = Array.CreateInstance(itemType, list.Count);
                for (int i = 0; i < list.Count; i++)
                {
                    array.SetValue(ConvertValue(list[i], itemType, null), i);
                }
                return array;
            }
            // With no element type, typeof(object) copies the elements unchanged.
            return GetArrayFromRawArrayWithType(list, elementType != null ? elementType : typeof(object));
        }
        if (type == typeof(string))
        {
            return value.ToString();
        }
        if (type.IsEnum)
        {
            return Enum.ToObject(type, Convert.ToInt32(value));
        }
        if (type == typeof(bool) && !(value is bool))
        {
            string text = value.ToString();
            // "1" or "true" in any case is true; 0, "yes" and anything else are false.
            return text == "1" || text.Equals("true", StringComparison.OrdinalIgnoreCase);
        }
        // Numbers are converted with the invariant culture, so the double 3.7 becomes the int 4.
        return Convert.ChangeType(value, type, System.Globalization.CultureInfo.InvariantCulture);
    }
}
