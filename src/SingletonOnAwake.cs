/*
 * Unity base class that publishes the most recently awakened component of type T as a static
 * Instance and caches its transform.
 */
using UnityEngine;

public class SingletonOnAwake<T> : MonoBehaviour where T : MonoBehaviour
{
    private static T _instance;
    protected Transform mCacheTransform;

    public virtual void Awake()
    {
        // Each Awake overwrites the static, so the last object to awake wins; subclasses that
        // override Awake must call base.Awake.
        _instance = this as T;
        mCacheTransform = transform;
    }

    public static T Instance
    {
        get
        {
            if (_instance == null)
            {
                //这个BUG表示未在Awake的时候实例化，导致访问时候报错;
                Debug.LogError("在单例还未实例化的时候访问，请检查.");
            }
            return _instance;
        }
    }

    public Transform CacheTransform { get { return mCacheTransform; } }
}
