using UnityEngine;

/// <summary>
/// Instance is the object of type T already in the scene, or, when there is none, a new object
/// named after T that carries it. A destroyed instance is looked up again on the next read.
/// </summary>
public class ISingleton<T> : MonoBehaviour where T : MonoBehaviour
{
    private static T s_kInstance;

    public static T Instance
    {
        get
        {
            if (s_kInstance == null)
            {
                s_kInstance = FindObjectOfType<T>();
                if (s_kInstance == null)
                {
                    s_kInstance = new GameObject(typeof(T).Name).AddComponent<T>();
                }
            }
            return s_kInstance;
        }
    }
}
