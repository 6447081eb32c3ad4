/*
 * Builds GameManager.arrPanelinfo, a size × size grid indexed [col, row] that holds the target
 * number of each cell, for the layout chosen by PanelLayoutSelector.panelLayoutId. Each builder
 * allocates a fresh grid from GameManager.panelSize and numbers every cell from 1 to size², so
 * panelSize must be set first. The walk orders match the ones CompleteCheck uses to decide the
 * board is solved, so a change to one must be made in the other.
 */
using UnityEngine;

public class PanelLayout : MonoBehaviour
{
    internal static void CreatePanelInfo()
    {
        // An id outside 0–5 leaves the previous grid in place.
        switch (PanelLayoutSelector.panelLayoutId)
        {
            case 0: // 順
                CreatePanelInfoParallel(false);
                break;
            case 1: // Snake
                CreatePanelInfoSnake(false);
                break;
            case 2: // Spiral
                CreatePanelInfoSpiral(false);
                break;
            case 3: // 順 reverse
                CreatePanelInfoParallel(true);
                break;
            case 4: // Snake reverse
                CreatePanelInfoSnake(true);
                break;
            case 5: // Spiral reverse
                CreatePanelInfoSpiral(true);
                break;
        }
    }
    internal static void CreatePanelInfoParallel(bool IsReverse)
    {
        var size = GameManager.panelSize;
        GameManager.arrPanelinfo = new int[size, size];
        for (int row = 0; row < size; row++)
        {
            for (int col = 0; col < size; col++)
            {
                if (IsReverse)
                {
                    var step = (row) * size + (col) + 1;
                    // Reverse writes the same number into the cell mirrored through the centre: on
                    // a 3×3 board 1 lands at [2, 2] and 9 at [0, 0].
                    GameManager.arrPanelinfo[size - col - 1, size - row - 1] = step;
                }
                else
                {
                    var step = (row) * size + (col) + 1;
                    GameManager.arrPanelinfo[col, row] = step;

                }
            }
        }
    }
    /// <summary>
    /// Fills the grid clockwise from the top-left, ring by ring, narrowing top, right, bottom and
    /// left after each side. On a 4×4 board the outer ring gets 1–4 across the top, 5–7 down the
    /// right, 8–10 back along the bottom and 11–12 up the left; then 13–16 fill the inner 2×2.
    /// </summary>
    internal static void CreatePanelInfoSpiral(bool IsReverse)
    {
        var size = GameManager.panelSize;
        GameManager.arrPanelinfo = new int[size, size];
        int step = 1;
        int top = 0;
        var bottom = size - 1;
        int left = 0;
        var right = size - 1;
        while (top <= bottom && left <= right)
        {
            // top
            for (int col = left; col <= right; col++)
            {
                if (IsReverse)
                {
                    // Reverse keeps the same walk but counts down, size² − step + 1, so on a 4×4
                    // board the top-left holds 16 and the spiral ends at 1.
                    GameManager.arrPanelinfo[col, top] = size * size - step + 1;
                    step++;
                }
                else
                {
                    GameManager.arrPanelinfo[col, top] = step++;
                }
            }
            top++;
            // right
            for (int row = top; row <= bottom; row++)
            {
                if (IsReverse)
                {
                    GameManager.arrPanelinfo[right, row] = size * size - step + 1;
                    step++;
                }
                else
                {
                    GameManager.arrPanelinfo[right, row] = step++;
                }
            }
            right--;
            // Once top has passed bottom there is no bottom side left; without this check a single
            // remaining row would be numbered twice.
            if (top <= bottom)
            {
                // bottom
                for (int col = right; col >= left; col--)
                {
                    if (IsReverse)
                    {
                        GameManager.arrPanelinfo[col, bottom] = size * size - step + 1;
                        step++;
                    }
                    else
                    {
                        GameManager.arrPanelinfo[col, bottom] = step++;
                    }
                }
                bottom--;
            }
            // Same guard for the left side when the columns have met; on a 3×3 board the top pass
            // reaches the centre as 9.
            if (left <= right)
            {
                // left
                for (int row = bottom; row >= top; row--)
                {
                    if (IsReverse)
                    {
                        GameManager.arrPanelinfo[left, row] = size * size - step + 1;
                        step++;
                    }
                    else
                    {
                        GameManager.arrPanelinfo[left, row] = step++;
                    }
                }
                left++;
            }
        }
    }
    /// <summary>
    /// Even rows count left to right and odd rows right to left, like a snake.
    /// </summary>
    internal static void CreatePanelInfoSnake(bool IsReverse)
    {
        var size = GameManager.panelSize;
        GameManager.arrPanelinfo = new int[size, size];
        for (int row = 0; row < size; row++)
        {
            for (int col = 0; col < size; col++)
            {
                if (row % 2 == 0)
                {
                    var step = (row) * size + (col) + 1;
                    if (IsReverse)
                    {
                        GameManager.arrPanelinfo[size - col - 1, size - row - 1] = step;
                    }
                    else
                    {
                        GameManager.arrPanelinfo[col, row] = step;
                    }
                }
                else
                {
                    // Odd rows count down: on a 3×3 board row 1 gets 6, 5, 4 for col 0, 1, 2,
                    // since 1×3 + 3 − 0 = 6.
                    var step = (row) * size + size - (col);
                    if (IsReverse)
                    {
                        // Reverse keeps each number but places it in the cell mirrored through the
                        // centre, so the snake starts at the bottom-right.
                        GameManager.arrPanelinfo[size - col - 1, size - row - 1] = step;
                    }
                    else
                    {
                        GameManager.arrPanelinfo[col, row] = step;
                    }
                }
            }
        }
    }
}
