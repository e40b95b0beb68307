/// <summary>
/// Maps layer names to Unity layer indices, which must lie in 0 to 31. TransparentFX (1) and UI (5)
/// match Unity's built-in layers, and the rest sit in the user-defined range from 8 up. The numbers
/// must agree with the project's layer settings, because a mismatch silently points physics or
/// rendering at the wrong layer.
/// </summary>
public enum LAYER_TYPE
{

    TransparentFX           = 1                                 ,
    UI                      = 5                                 ,
    NGUI                    = 8                                 ,
    /// <summary>
    /// As a mask a layer becomes 1 &lt;&lt; index, so Ground (9) gives 512.
    /// </summary>
    Ground                  = 9                                 ,
    Hit                     = 10                                ,
    Stumbe                  = 11                                ,
    Extrusion               = 12                                ,
    CharacterController     = 13                                ,
    CharacterGameMode       = 15                                ,
    Prop                    = 16                                ,
    ForceChangeRoad         = 17                                ,
    CharacterEffect         = 20                                ,
    PreWarPropBox           = 21                                ,
    ThreeDUI                = 22                                ,
    Pet                     = 23                                ,
    LAYER_CHARACTER         = 24                                ,
    Monster                 = 25                                ,
    HitBounceOnly           = 26                                ,
    RenderTexture           = 27                                ,
    BossAttackEffect        = 28                                ,
    PlayerAttackEffect      = 29                                 
}
