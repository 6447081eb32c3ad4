/*
 * Decides whether the board is solved for the current layout by walking GameManager.arrPanels,
 * indexed [col, row], in the same order PanelLayout uses to number the target grid. At each cell
 * it compares the tile's dispID with the number expected there. Complete picks one of three
 * walkers from the layout id, and ids 3 to 5 run the same walker in reverse. An empty cell (null)
 * is skipped, so the blank slot may sit anywhere; the first mismatch ends the check with false.
 */
using TMPro;
using UnityEngine;
public class CompleteCheck : MonoBehaviour
{
    /// <summary>
    /// パネル全体の構図をチェック
    /// </summary>
    internal static bool Complete()
    {
        // Ids 0–2 are row, snake and spiral order; 3–5 are the same orders counted from the last
        // cell.
        switch (PanelLayoutSelector.panelLayoutId)
        {
            case 0:
                return Parallel(false);
            case 1:
                return Snake(false);
            case 2:
                return Spiral(false);
            case 3:
                return Parallel(true); // 逆順
            case 4:
                return Snake(true); // 逆順
            case 5:
                return Spiral(true); // 逆順
        }
        // Any other layout id is never reported as solved.
        return false;
    }
    private static bool Parallel(bool IsReverse)
    {
        var size = GameManager.panelSize;
        for (int row = 0; row < size; row++)
        {
            for (int col = 0; col < size; col++)
            {
                if (GameManager.arrPanels[col, row] != null)
                {
                    if (IsReverse)
                    {
                        // Reverse order counts back from the bottom-right: on a 3×3 board the cell
                        // at col 0, row 0 must hold 2×3 + 2 + 1 = 9.
                        if (GameManager.arrPanels[col, row].GetComponent<Panel>().dispID != (size - 1 - row) * size + (size - 1 - col) + 1)
                        {
                            return false;
                        }
                    }
                    else
                    {
                        // Row-major order: on a 3×3 board col 2, row 1 must hold 1×3 + 2 + 1 = 6.
                        if (GameManager.arrPanels[col, row].GetComponent<Panel>().dispID != row * size + col + 1)
                        {
                            return false;
                        }
                    }
                }
            }
        }
        return true;
    }
    /// <summary>
    /// Walks the cells clockwise from the top-left, ring by ring, shrinking the four bounds after
    /// each side; step is the position along the spiral. On a 3×3 board the top row gets 1–3, the
    /// right column 4–5, the bottom row 6–7, the left column 8 and the centre 9.
    /// </summary>
    private static bool Spiral(bool IsReverse)
    {
        var size = GameManager.panelSize;
        var step = 1;
        int top = 0;
        var bottom = size - 1;
        int left = 0;
        var right = size - 1;
        while (top <= bottom && left <= right)
        {
            // top
            for (int col = left; col <= right; col++)
            {
                if (GameManager.arrPanels[col, top] != null)
                {
                    var dispId = GameManager.arrPanels[col, top].GetComponent<Panel>().dispID;
                    if (IsReverse)
                    {
                        // In reverse the spiral counts down from size², so on a 4×4 board the
                        // top-left cell must hold 16.
                        if(dispId != size*size + 1 - step) return false;
                    } else
                    {
                        if(dispId != step) return false;
                    }
                }
                // step advances even for the empty cell, so the numbers after it stay aligned with
                // their positions.
                step++;
            }
            top++;
            // right
            for (int row = top; row <= bottom; row++)
            {
                if (GameManager.arrPanels[right, row] != null)
                {
                    var dispId = GameManager.arrPanels[right, row].GetComponent<Panel>().dispID;
                    if (IsReverse)
                    {
                        if (dispId != size*size + 1 - step) return false;
                    }
                    else
                    {
                        if (dispId != step) return false;
                    }
                }
                step++;
            }
            right--;
            // Skips the bottom side once the bounds have crossed, so a lone remaining row is not
            // walked twice.
            if (top <= bottom)
            {
                // bottom
                for (int col = right; col >= left; col--)
                {
                    if (GameManager.arrPanels[col, bottom] != null)
                    {
                        var dispId = GameManager.arrPanels[col, bottom].GetComponent<Panel>().dispID;
                        if (IsReverse)
                        {
                            if (dispId != size*size + 1 - step) return false;
                        }
                        else
                        {
                            if (dispId != step) return false;
                        }
                    }
                    step++;
                }
                bottom--;
            }
            // Likewise skips the left side when only one column remained; on odd sizes this leaves
            // the centre to the top pass.
            if (left <= right)
            {
                // left
                for (int row = bottom; row >= top; row--)
                {
                    if (GameManager.arrPanels[left, row] != null)
                    {
                        var dispId = GameManager.arrPanels[left, row].GetComponent<Panel>().dispID;
                        if (IsReverse)
                        {
                            if (dispId != size*size + 1 - step) return false;
                        }
                        else
                        {
                            if (dispId != step) return false;
                        }
                    }
                    step++;
                }
                left++;
            }
        }
        return true;
    }
    /// <summary>
    /// Snake order runs even rows left to right and odd rows right to left.
    /// </summary>
    private static bool Snake(bool IsReverse)
    {
        var size = GameManager.panelSize;
        for (int row = 0; row < size; row++)
        {
            for (int col = 0; col < size; col++)
            {
                if (row % 2 == 0)
                {
                    // Even row: the same number as row-major order, e.g. row 0, col 1 expects 2.
                    var dispId = row * size + col + 1;
                    if (IsReverse)
                    {
                        // Reverse mirrors the cell through the centre, [size-1-col, size-1-row],
                        // rather than changing the expected number, matching how PanelLayout fills
                        // the reversed grid.
                        if (GameManager.arrPanels[size - 1 - col, size - 1 - row] != null)
                        {
                            if (GameManager.arrPanels[size - 1 - col, size - 1 - row].GetComponent<Panel>().dispID != dispId)
                            {
                                return false;
                            }
                        }
                    }
                    else
                    {
                        if (GameManager.arrPanels[col, row] != null)
                        {
                            if (GameManager.arrPanels[col, row].GetComponent<Panel>().dispID != dispId)
                            {
                                return false;
                            }
                        }
                    }
                }
                else
                {
                    // Odd row counts down across the row: on a 4×4 board row 1 expects 8, 7, 6, 5
                    // from col 0 to col 3, since 1×4 + 4 − 0 = 8.
                    var dispId = row * size + size - col;
                    if (IsReverse)
                    {
                       if (GameManager.arrPanels[size - col - 1, size - row - 1] != null)
                        {
                            if (GameManager.arrPanels[size - col - 1, size - row - 1].GetComponent<Panel>().dispID != dispId)
                            {
                                return false;
                            }
                       }
                    }
                    else
                    {
                        if (GameManager.arrPanels[col, row] != null)
                        {
                            if (GameManager.arrPanels[col, row].GetComponent<Panel>().dispID != dispId)
                            {
                                return false;
                            }
                        }
                    }
                }
            }
        }
        return true;
    }
}
