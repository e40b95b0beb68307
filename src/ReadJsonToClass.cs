using System;
using System.Collections;
using System.Reflection;

/// <summary>
/// Fills an object from a decoded JSON object: each key sets the public field or property of the
/// same name, converting numbers and texts to the member's type; Hashtable and ArrayList values
/// are kept as they are. Then the object's own GetSuccess(), if it has one, builds what it derives
/// from those raw values.
/// </summary>
public class ReadJsonToClass
{
    public static void SetClassDataWithHashTable<T>(T kObject, Hashtable ht)
    {
        Type kType = kObject.GetType();
        foreach (DictionaryEntry kEntry in ht)
        {
            string strName = kEntry.Key.ToString();
            FieldInfo kField = kType.GetField(strName, BindingFlags.Public | BindingFlags.Instance);
            if (kField != null)
            {
                kField.SetValue(kObject, ConvertValue(kEntry.Value, kField.FieldType));
                continue;
            }
            PropertyInfo kProperty = kType.GetProperty(strName, BindingFlags.Public | BindingFlags.Instance);
            if (kProperty != null && kProperty.CanWrite)
            {
                kProperty.SetValue(kObject, ConvertValue(kEntry.Value, kProperty.PropertyType), null);
            }
        }

        MethodInfo kGetSuccess = kType.GetMethod("GetSuccess", BindingFlags.Public | BindingFlags.Instance, null, Type.EmptyTypes, null);
        if (kGetSuccess != null)
        {
            kGetSuccess.Invoke(kObject, null);
        }
    }

    private static object ConvertValue(object kValue, Type kType)
    {
        if (kValue == null || kType.IsInstanceOfType(kValue))
        {
            return kValue;
        }
        if (kType == typeof(string))
        {
            return kValue.ToString();
        }
        if (kType == typeof(bool))
        {
            string strValue = kValue.ToString();
            return strValue == "1" || strValue.Equals("true", StringComparison.OrdinalIgnoreCase);
        }
        if (kType.IsEnum)
        {
            return Enum.ToObject(kType, Convert.ToInt32(kValue.ToString()));
        }
        return Convert.ChangeType(kValue.ToString(), kType, System.Globalization.CultureInfo.InvariantCulture);
    }
}
