using UnityEngine;

/// <summary>
/// Hierarchy helpers for the UI code: lookups by object name, adding children from prefabs, and
/// GetOrAddComponent, which also serves as an extension of GameObject.
/// </summary>
public static class NGUIUtils
{
    /// <summary>
    /// The component T of the first object named strName in root's hierarchy (root included,
    /// inactive objects too, parents before children); null when no object of that name carries T.
    /// </summary>
    public static T FindUIObject<T>(GameObject root, string strName) where T : Component
    {
        Transform kFound = FindTransform(root.transform, strName, typeof(T));
        return kFound == null ? null : kFound.GetComponent<T>();
    }

    /// <summary>
    /// The first object named strName in root's hierarchy, root included; null when there is none.
    /// </summary>
    public static GameObject FindGameObject(GameObject root, string strName)
    {
        Transform kFound = FindTransform(root.transform, strName, null);
        return kFound == null ? null : kFound.gameObject;
    }

    private static Transform FindTransform(Transform kTrans, string strName, System.Type kType)
    {
        // A blank placeholder child is named after its field, Type_ObjectName, so it answers to ObjectName too.
        if ((kTrans.name == strName || kTrans.name.EndsWith("_" + strName)) && (kType == null || kTrans.GetComponent(kType) != null))
        {
            return kTrans;
        }
        for (int i = 0; i < kTrans.childCount; i++)
        {
            Transform kFound = FindTransform(kTrans.GetChild(i), strName, kType);
            if (kFound != null)
            {
                return kFound;
            }
        }
        return null;
    }

    /// <summary>
    /// A copy of prefab under parent, as NGUITools.AddChild makes it, shown: the pages hide the
    /// item they copy (UpgradeBuildingPage, SignPopUp) and hide a copy themselves when they want it hidden.
    /// </summary>
    public static GameObject AddChild(GameObject parent, GameObject prefab)
    {
        GameObject go = NGUITools.AddChild(parent, prefab);
        go.SetActive(true);
        return go;
    }

    /// <summary>
    /// A copy of the prefab at the Resources path under parent; null when the path has no prefab.
    /// </summary>
    public static GameObject AddChild(GameObject parent, string strPrefabPath)
    {
        GameObject prefab = Resources.Load(strPrefabPath, typeof(GameObject)) as GameObject;
        if (prefab == null)
        {
            Debug.LogError("NGUIUtils.AddChild: no prefab at " + strPrefabPath);
            return null;
        }
        return NGUITools.AddChild(parent, prefab);
    }

    public static T GetOrAddComponent<T>(this GameObject go) where T : Component
    {
        T kComponent = go.GetComponent<T>();
        if (kComponent == null)
        {
            kComponent = go.AddComponent<T>();
        }
        return kComponent;
    }

    public static T GetOrAddComponent<T>(this Component kComponent) where T : Component
    {
        return GetOrAddComponent<T>(kComponent.gameObject);
    }

    /// <summary>
    /// Where child sits in parent's local space, e.g. for tweening an object under parent to it.
    /// </summary>
    public static Vector3 GetPositionToParent(Transform child, Transform parent)
    {
        return parent.InverseTransformPoint(child.position);
    }

    /// <summary>
    /// Destroys every child of go (at the end of the frame, as Destroy does).
    /// </summary>
    public static void RemoveAllChild(GameObject go)
    {
        Transform kTrans = go.transform;
        for (int i = kTrans.childCount - 1; i >= 0; i--)
        {
            Object.Destroy(kTrans.GetChild(i).gameObject);
        }
    }
}
