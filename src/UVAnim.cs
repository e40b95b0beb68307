/*
 * Scrolls the _MainTex offset of every listed material by the X and Y speeds per second.
 */
using UnityEngine;
using System.Collections.Generic;


public class UVAnim : MonoBehaviour
{

    public List<Material> mUV_Mats;//多个材质。纹理偏移是一致的

    public float mX_Speed;
    public float mY_Speed;

    private Vector2 mOffset = Vector2.zero;//纹理偏移

    void Update()
    {
        // The offset accumulates without any wrapping.
        mOffset.x += mX_Speed * Time.deltaTime;
        mOffset.y += mY_Speed * Time.deltaTime;

        for (int i = 0; i < mUV_Mats.Count; i++)
        {
            mUV_Mats[i].SetTextureOffset("_MainTex", mOffset);
        }
    }

}
