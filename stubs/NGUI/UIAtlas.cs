// Stand-in for the NGUI kit: UIAtlas, the sprite sheet a UISprite draws from. No sheets exist
// here; the type is what the sprites and pages hold.
using UnityEngine;

public class UIAtlas : MonoBehaviour
{
}
