using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A vertical list that shows many rows with a few cells: its children carrying DrarolixDragItem
/// are the cells (the first is copied until there are m_iCellCount), laid out cellHeight apart.
/// As the scroll view moves, the cells are placed at the rows in view and the owner's callback
/// fills them: (cells, index of the row in the first cell, index of the row in the last cell).
/// The callback hides the cells past the last row.
/// </summary>
public class DrarolixTableGrid : MonoBehaviour
{
    public float cellHeight = 100f;
    /// <summary>
    /// Cells kept: the rows that fit in the view, plus one.
    /// </summary>
    public int m_iCellCount = 8;
    [SerializeField]
    private UIScrollView m_kScrollView;

    private List<DrarolixDragItem> m_kCells = new List<DrarolixDragItem>();
    private Action<DrarolixDragItem[], int, int> m_kOnUpdateItems;
    private int m_iRowCount;
    private int m_iFirstRow = -1;
    private float m_fStartY;

    public UIScrollView View
    {
        get
        {
            if (m_kScrollView == null)
            {
                m_kScrollView = NGUITools.FindInParents<UIScrollView>(gameObject);
            }
            return m_kScrollView;
        }
    }

    /// <summary>
    /// Shows iRowCount rows from the top; kOnUpdateItems fills the cells now and whenever the rows
    /// in view change.
    /// </summary>
    public void SetGrid(int iRowCount, Action<DrarolixDragItem[], int, int> kOnUpdateItems)
    {
        m_iRowCount = iRowCount;
        m_kOnUpdateItems = kOnUpdateItems;
        CollectCells();
        if (View != null)
        {
            View.ResetPosition();
            m_fStartY = View.transform.localPosition.y;
        }
        m_iFirstRow = -1;
        ShowFrom(0);
    }

    void LateUpdate()
    {
        if (m_kOnUpdateItems != null)
        {
            ShowFrom(FirstRowInView());
        }
    }

    private void CollectCells()
    {
        m_kCells.Clear();
        for (int i = 0; i < transform.childCount; i++)
        {
            DrarolixDragItem kCell = transform.GetChild(i).GetComponent<DrarolixDragItem>();
            if (kCell != null)
            {
                kCell.Init();
                m_kCells.Add(kCell);
            }
        }
        while (m_kCells.Count > 0 && m_kCells.Count < m_iCellCount)
        {
            GameObject kCopy = NGUITools.AddChild(gameObject, m_kCells[0].gameObject);
            DrarolixDragItem kCell = kCopy.GetComponent<DrarolixDragItem>();
            kCell.Init();
            m_kCells.Add(kCell);
        }
    }

    /// <summary>
    /// The row at the top of the view: the scroll view's panel moves up by the distance scrolled.
    /// </summary>
    private int FirstRowInView()
    {
        if (View == null || cellHeight <= 0f)
        {
            return 0;
        }
        int iRow = Mathf.FloorToInt((View.transform.localPosition.y - m_fStartY) / cellHeight);
        return Mathf.Clamp(iRow, 0, Mathf.Max(0, m_iRowCount - m_kCells.Count));
    }

    private void ShowFrom(int iFirstRow)
    {
        if (iFirstRow == m_iFirstRow || m_kOnUpdateItems == null)
        {
            return;
        }
        m_iFirstRow = iFirstRow;
        for (int i = 0; i < m_kCells.Count; i++)
        {
            m_kCells[i].transform.localPosition = new Vector3(0f, -(iFirstRow + i) * cellHeight, 0f);
        }
        m_kOnUpdateItems(m_kCells.ToArray(), iFirstRow, iFirstRow + m_kCells.Count - 1);
    }
}
