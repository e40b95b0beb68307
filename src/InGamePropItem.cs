/*
 * Component with no members, usable only as an attachable type.
 */
using UnityEngine;

public class InGamePropItem : MonoBehaviour {
}
