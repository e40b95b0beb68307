/*
 * Full-screen image effect: with curShader set, each frame is copied through a material built from
 * it with grayScaleAmount passed as _Offset; without it, frames pass through unchanged.
 */
using UnityEngine;
using UnityEngine.UI;

[ExecuteInEditMode]
public class CameraRenderTexture : MonoBehaviour {
    public Shader curShader;
    public Vector4 grayScaleAmount;

    private Material curMaterial;

    public Material material {
        get {
            // Created on first use and flagged HideAndDontSave, so it is neither shown in the
            // hierarchy nor saved with the scene.
            if (curMaterial == null) {
                curMaterial = new Material(curShader);
                curMaterial.hideFlags = HideFlags.HideAndDontSave;
            }
            return curMaterial;
        }
    }

    void Start() {
        // Disables the component when image effects or the shader are unsupported, so
        // OnRenderImage stops running.
        if (!SystemInfo.supportsImageEffects || (curShader != null && !curShader.isSupported)) {
            if (curMaterial != null) {
                DestroyImmediate(curMaterial);
                curMaterial = null;
            }
            enabled = false;
            return;
        }
    }

    void OnRenderImage(RenderTexture sourceTexture, RenderTexture destTexture) {
        if (curShader != null) {
            material.SetVector("_Offset", grayScaleAmount);
            Graphics.Blit(sourceTexture, destTexture, material);
        }
        else {
            Graphics.Blit(sourceTexture, destTexture);
        }
    }

    public void EnabledEffect() {
        
    }

    public void DisabledEffect() {
        
    }
}
