/*
 * Resizes the cells of a grid layout so they fill the group's own rect. One count, columns or
 * rows, is fixed by a serialized setting and the other is derived from the child count. The cell
 * size is recomputed during the horizontal layout pass, after the base class has run.
 */
using System;
using UnityEngine;
using UnityEngine.EventSystems;

using UnityEngine.UI;
using Object = System.Object;

[ExecuteInEditMode]
[AddComponentMenu("Layout/Auto Grid Layout Group", 152)]
public class AutoGridLayout : GridLayoutGroup
{
    /// <summary>
    /// When true the column count is fixed and the row count is derived; when false it is the other
    /// way round.
    /// </summary>
    [SerializeField]
    private bool m_IsColumn;
    [SerializeField]
    private int m_Column = 1;
    [SerializeField]
    private int m_Row = 1;

    public override void CalculateLayoutInputHorizontal()
    {
        base.CalculateLayoutInputHorizontal();
        float colsF = -1;
        float rowsF = -1;

        if (m_IsColumn)
        {
            colsF = m_Column;
            // A zero or negative setting is treated as 1, so the division below never divides by
            // zero.
            if (colsF <= 0)
            {
                colsF = 1;
            }
            // The other count is rounded up. With 7 children and 3 columns, 7/3 gives 3 rows. With
            // no children it is 1 as well.
            rowsF = Mathf.Max(1, Mathf.CeilToInt(transform.childCount / colsF));
        }
        else
        {
            rowsF = m_Row;
            if (rowsF <= 0)
            {
                rowsF = 1;
            }
            colsF = Mathf.Max(1, Mathf.CeilToInt(transform.childCount / rowsF));
        }

        // Each axis takes the rect size, subtracts the gaps between cells and the padding, then
        // splits the rest evenly. For example, height 100 with 3 rows, spacing 5 and padding 10+10
        // gives (100-10-20)/3 ≈ 23.3 per cell.
        float fittingY = rectTransform.rect.height - ((rowsF - 1) * spacing.y) -
                             (padding.top + padding.bottom);
        float fittingX = rectTransform.rect.width - ((colsF - 1) * spacing.x) -
                          (padding.right + padding.left);

        cellSize = new Vector2(fittingX / colsF, fittingY / rowsF);
    }
}
