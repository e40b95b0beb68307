// Stand-in for the NGUI kit: UIPlaySound, which plays a clip on a button's click. Sound is
// plain in the engine stand-in; pages only hold it.
using UnityEngine;

public class UIPlaySound : MonoBehaviour
{
}
