/*
 * Page base class adding an overridable data-fill hook that is empty by default.
 */
using UnityEngine;

public class BaseUIDetail : BasePageUI
{
	public virtual void FillUIData() {}
}
