// Stand-in for the NGUI kit: UIButtonScale, which scales a button while pressed. Nothing is
// pressed or drawn here; pages hold and switch it.
using UnityEngine;

public class UIButtonScale : MonoBehaviour
{
}
