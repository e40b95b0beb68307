/*
 * Scrolls the first shared material's main texture offset by speed per second and adds the fixed
 * offset on top. Because the material is shared, every renderer using it scrolls as well.
 */
using UnityEngine;

public class UVAni : MonoBehaviour {

    public Vector2 speed = Vector2.zero;
    public Vector2 offset = Vector2.zero;

    private Material _m;
    private Vector2 _mOffset = Vector2.zero;

    void Start() {
        _m = GetComponent<Renderer>().sharedMaterials[0];
    }

    void Update() {
        
        _mOffset.x += speed.x * Time.deltaTime;
        _mOffset.y += speed.y * Time.deltaTime;

        _m.mainTextureOffset = _mOffset + offset;
    }
}
