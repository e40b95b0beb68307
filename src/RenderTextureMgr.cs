/*
 * Builds live previews for NGUI textures. Each method creates a "RenderBox" object holding an
 * orthographic camera that renders into a new 512x512 RenderTexture with a fully transparent
 * background, parents it under this singleton's transform, assigns that texture to the given
 * UITexture and returns the box. The overloads differ in what is filmed: a prefab loaded from
 * Resources, an existing scene model, or a character spawned through CharacterPreLoader. The
 * shared static Index spaces the boxes vertically.
 */
using UnityEngine;

public class RenderTextureMgr: ISingleton<RenderTextureMgr>
{
  
    /// <summary>
    /// Shared by the prefab and character overloads with different spacing: at Index 2 the first
    /// places its box at y=20, the character one at y=300.
    /// </summary>
    static int Index = 0;
    
    public GameObject CreateTexture(UITexture uiTexture, string modelPath, Vector3 scale, Vector3 offset, Vector3 EulerAngle)
    {
        uiTexture.shader = Shader.Find("Unlit/Premultiplied Colored");
        RenderTexture renderTexture = new RenderTexture(512, 512, 24);
        renderTexture.antiAliasing = 1;
        GameObject BoxObj = new GameObject("RenderBox");
        Camera camera = BoxObj.AddComponent<Camera>();
        camera.clearFlags = CameraClearFlags.SolidColor;
        camera.backgroundColor = new Color(0, 0, 0, 0);
        // Sees only layer 27, which matches the relayering of the loaded model further down.
        camera.cullingMask = (1 << 27);
        camera.orthographic = true;
        // Orthographic size is half the view height, so paths containing "JiJiTe" frame 2.2 units
        // instead of 2.
        camera.orthographicSize = modelPath.Contains("JiJiTe")== false ? 1 : 1.1f;
        // A negative near plane lets the camera capture objects from 5 units behind its origin to
        // 5 in front.
        camera.nearClipPlane = -5f;
        camera.farClipPlane = 5f;
        BoxObj.transform.parent = transform;
        BoxObj.transform.localScale = Vector3.one;
        BoxObj.transform.localPosition = new Vector3(0, Index * 10, 0);
        Index++;
        camera.targetTexture = renderTexture;
        GameObject avatar = (GameObject)GameObject.Instantiate(Resources.Load(modelPath));
        avatar.transform.parent = camera.transform;
        // The extra 180 degrees about Y turns the model toward the camera; EulerAngle (0,30,0)
        // gives (0,210,0).
        avatar.transform.localEulerAngles = new Vector3(0, 180, 0) + EulerAngle;
        avatar.transform.localScale = scale;
        avatar.transform.localPosition = offset;

        uiTexture.mainTexture = renderTexture;

        // Relayers every part of the model to 27, the only layer the camera renders.
        foreach (Transform t in avatar.GetComponentsInChildren<Transform>(true))
        {
            t.gameObject.layer = 27;
        }
        return BoxObj;
    }

    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Space))
            Debug.Break();
    }

    /// <summary>
    /// 公共方法
    /// </summary>
    public GameObject CreateTexture(UITexture uiTexture,GameObject model, Vector3 scale, Vector3 EulerAngle, Vector3 offset,int iCenterId)
    {
        // Nothing is instantiated or relayered here; the camera films whatever already sits on
        // layers 27 or 13 near the model. Here EulerAngle comes before offset, the reverse of the
        // prefab overload.
        uiTexture.shader = Shader.Find("Unlit/Premultiplied Colored");
        RenderTexture renderTexture = new RenderTexture(512, 512, 24);
        renderTexture.antiAliasing = 1;
        GameObject BoxObj = new GameObject("RenderBox");
        Camera camera = BoxObj.AddComponent<Camera>();
        camera.clearFlags = CameraClearFlags.SolidColor;
        camera.backgroundColor = new Color(0, 0, 0, 0);
        camera.cullingMask = (1 << 27) | (1<<13);
    
        camera.orthographic = true;
        // ID 60005 gets the wider 1.1 view, the rest 1.
        camera.orthographicSize = iCenterId != 60005 ? 1 : 1.1f;
        camera.nearClipPlane = -5f;
        camera.farClipPlane = 5f;
        camera.transform.localEulerAngles = EulerAngle;
        BoxObj.transform.parent = transform;
        BoxObj.transform.localScale = Vector3.one;
        // Set as a world position after parenting, so the box sits at model position plus offset
        // wherever the manager is.
        BoxObj.transform.position = model.transform.position + offset;
        camera.targetTexture = renderTexture;
        uiTexture.mainTexture = renderTexture;
        return BoxObj;
    }

    /// <summary>
    /// 公共方法，捕捉角色模型
    /// </summary>
    public GameObject CreateCharacterTexture(UITexture uiTexture, int CharacterID, Vector3 scale, Vector3 EulerAngle, Vector3 offset, out CharacterModelController playerobj)
    {
        uiTexture.shader = Shader.Find("Unlit/Premultiplied Colored");
        RenderTexture renderTexture = new RenderTexture(512, 512, 24);
        renderTexture.antiAliasing = 1;
        GameObject BoxObj = new GameObject("RenderBox");
        Camera camera = BoxObj.AddComponent<Camera>();
        camera.clearFlags = CameraClearFlags.SolidColor;
        camera.backgroundColor = new Color(0, 0, 0, 0);
        camera.cullingMask = (1 << 27) | (1 << 13);

        camera.orthographic = true;
        camera.orthographicSize = CharacterID != 60005 ? 1 : 1.1f;
        camera.nearClipPlane = -5f;
        camera.farClipPlane = 5f;
        camera.transform.localEulerAngles = EulerAngle;
        BoxObj.transform.parent = transform;
        BoxObj.transform.localScale = Vector3.one;

        // Spawned under this manager at the origin, then moved to layer 27 and reparented under
        // the camera.
        playerobj = CharacterPreLoader.Instance.CreatElfModel(CharacterID, false, true, transform, Vector3.zero, Quaternion.identity, Vector3.one);
        NGUITools.SetLayer(playerobj.gameObject, 27);
        playerobj.transform.parent = camera.transform;
        playerobj.transform.localEulerAngles = new Vector3(0, 180, 0) + EulerAngle;
        playerobj.transform.localScale = scale;
        playerobj.transform.localPosition = offset;

        // Index+1 keeps the first box at y=100 rather than 0; Index 0 gives 100, 1 gives 200.
        BoxObj.transform.localPosition = new Vector3(0,(Index+1) * 100, 0);
        Index++;
        camera.targetTexture = renderTexture;
        uiTexture.mainTexture = renderTexture;
        return BoxObj;
    }
}
