/*
 * Holds an editor-assigned input box reference and defines no behavior of its own.
 */
using CoClass;
using UnityEngine;

public class CDKeyDialog : MonoBehaviour
{
	[SerializeField]
	private UIInput mInputBox;
}
