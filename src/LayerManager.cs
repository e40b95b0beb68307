/*
 * Turns a LAYER_TYPE value into a one-bit mask; for example, value 8 gives 256.
 */
using System.Collections.Generic;

public class LayerManager  {

    static Dictionary<LAYER_TYPE, int> m_dicLayerType2Mask;
    
    public static int GetLayerMaskByLayerType(LAYER_TYPE type)
    {
        return 1 << (int)type;      // 使用位掩码技术
    }
}
