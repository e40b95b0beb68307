/*
 * Lazily creates one shared T through its parameterless constructor the first time Instance is
 * read.
 */
using UnityEngine;

public class SingleTon<T> where T: new()
{
    private static T instance = default(T);

    public static T Instance
    {
        get
        {
            if (instance == null)
            {
                instance = new T();
            }
            return instance;
        }
    }
}
