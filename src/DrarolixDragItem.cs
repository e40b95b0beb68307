/*
 * Makes a scroll item drag its parent DrarolixTableGrid's view when no scroll view is assigned;
 * Init must run before Start.
 */
using UnityEngine;

public class DrarolixDragItem : UIDragScrollView {

    private DrarolixTableGrid m_tableGrid;
    private Transform m_transform;
    /// <summary>
    /// Hides Component.transform and stays null until Init runs.
    /// </summary>
    public Transform transform { get { return m_transform; } }
    public Transform[] m_hooks;

    public void Init()
    {
        m_transform = base.transform;
    }


	// Use this for initialization
	protected void Start () {
	    if (transform != null && transform.parent != null)
        {
            m_tableGrid = (transform.parent.GetComponent<DrarolixTableGrid>());
        }	
	    if (scrollView == null && m_tableGrid != null)
	    {
	        scrollView = m_tableGrid.View;
	    }
	}
}
