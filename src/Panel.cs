/*
 * Drives one tile: it handles a click, slides every tile between it and the empty slot one cell
 * toward the gap, and animates each tile toward its targetPosition. A click updates
 * GameManager.arrPanels at once and only sets target positions. Update then moves the objects over
 * later frames while holding CommonData.IsMoveLock, so no other click or replay step starts
 * mid-slide. Moves made during play are logged for replay, and each successful move checks whether
 * the board is solved.
 */
using System.Drawing;
using UnityEngine;

public class Panel : MonoBehaviour
{
    public int dispID;
    private readonly float speed = 20;
    public Vector3 targetPosition;
    /// <summary>
    /// Set when the tile is created, after InitGame has set panelSize, so it equals the cell width
    /// CreatePanels used, such as 1.5 for a 4 by 4 board.
    /// </summary>
    private float move = GameManager.baseSize / GameManager.panelSize;

    internal void Start()
    {
        Vector3 origPos = this.gameObject.transform.position;
        // The target starts at the spawn position, so a new tile stays still.
        targetPosition = new Vector3(origPos.x, origPos.y, origPos.z);
    }

    private void Update()
    {
        if (this.gameObject.transform.position != targetPosition)
        {
            CommonData.IsMoveLock = true;
            CommonData.IsMoveId = dispID;
            Transform nowPos = this.gameObject.transform;
            if (GameManager.gameStatus == GameManager.GameStatus.RePlay)
            {
                // Replay slides three times faster, at 60 units per second instead of 20.
                nowPos.position = Vector3.MoveTowards(nowPos.position, targetPosition, speed * Time.deltaTime * 3);
            }
            else
            {
                nowPos.position = Vector3.MoveTowards(nowPos.position, targetPosition, speed * Time.deltaTime);
            }
        }
        else
        {
            // Only the tile that last took the lock releases it; tiles in one slide travel one
            // cell at the same speed, so they arrive together.
            if (CommonData.IsMoveLock & CommonData.IsMoveId == dispID)
            {
                CommonData.IsMoveLock = false;
                CommonData.IsMoveId = 0;
            }
        }
    }

    /// <summary>
    /// Steps along x and then y by at most speed times deltaTime per call, taking the remaining
    /// distance exactly when it is shorter than a step.
    /// </summary>
    private void MoveTowardsPanel(GameObject obj, float speed)
    {
        Transform nowPos = obj.transform;
        float tempSpeed = speed * Time.deltaTime;

        if (nowPos.position.x != targetPosition.x)
        {
            float axisDirectionX = targetPosition.x - nowPos.position.x;
            float signDirectionX = Mathf.Sign(axisDirectionX);
            if (Mathf.Abs(axisDirectionX) > tempSpeed)
            {
                this.transform.Translate(Vector3.right * tempSpeed * signDirectionX);
            }
            else
            {
                this.transform.Translate(Vector3.right * axisDirectionX);
            }
        }
        if (nowPos.position.y != targetPosition.y)
        {
            float axisDirectionY = targetPosition.y - nowPos.position.y;
            float signDirectionY = Mathf.Sign(axisDirectionY);
            if (Mathf.Abs(axisDirectionY) > tempSpeed)
            {
                this.transform.Translate(Vector3.up * tempSpeed * signDirectionY);
            }
            else
            {
                this.transform.Translate(Vector3.up * axisDirectionY);
            }
        }
    }
    private void OnMouseDown()
    {
        // Clicks are ignored while any tile is moving or an overlay is open.
        if (CommonData.IsMoveLock) { return; }
        if (CommonData.IsDispUI) { return; }
        
        // The first click on a waiting board starts the game and the clock and then makes the
        // move; Pause, Complete and RePlay ignore clicks.
        if (GameManager.gameStatus == GameManager.GameStatus.Wait)
        {
            GameManager.gameStatus = GameManager.GameStatus.Start;
            SoundManager.PlaySound(SoundManager.Sound_Clock);
        }
        if (GameManager.gameStatus == GameManager.GameStatus.Start)
        {
            OnClick();
        }
    }

    /// <summary>
    /// Returns true only when a move happened. Replay calls this directly, skipping OnMouseDown's
    /// status checks, and uses the result to decide whether to advance.
    /// </summary>
    public bool OnClick()
    {
        Debug.Log("Click:" + dispID.ToString());

        // A tile still travelling cannot move again, because its new target is computed from its
        // current position.
        if (this.gameObject.transform.position != targetPosition)
        {
            return false;
        }

        if (ReplacePanel() == false)
        {
            return false;
        }
        GameManager.StepCount++;
        SoundManager.PlaySound(SoundManager.Sound_Move, 2);
        CompleteAndDisp();
        return true;
    }

    /// <summary>
    /// Moves start from the cell next to the gap and work outward, so each write lands on a null
    /// cell. Example: with the gap at y 1 and this tile at y 3 in the same column,
    /// MoveAbleDirection gives (0, 1, 2); step 0 moves the tile at y 2 to y 1, step 1 moves the
    /// tile at y 3 to y 2, and the gap ends at y 3.
    /// </summary>
    private bool ReplacePanel()
    {
        (int directionX, int directionY, int panelCount) = MoveAbleDirection();

        int nextValueX = (int)Mathf.Sign(directionX);
        int nextValueY = (int)Mathf.Sign(directionY);

        int AbsPanelCount = Mathf.Abs(panelCount);

        Point pos = GameManager.GetPanelsPos(dispID);

        // A tile that is not in line with the gap gets a count of zero and no move.
        if (panelCount == 0) { return false; }
        if (directionY != 0)
        {
            for (int count = 0; count < AbsPanelCount; count++)
            {
                Point nextPos = new Point(pos.X, pos.Y - panelCount + count * nextValueY);
                GameObject nextMovePanel = GameManager.arrPanels[nextPos.X, nextPos.Y + nextValueY];
                GameManager.arrPanels[nextPos.X, nextPos.Y] = nextMovePanel;
                GameManager.arrPanels[nextPos.X, nextPos.Y + nextValueY] = null;
                // The target is one cell up when nextValueY is 1, since rows grow downward in the
                // grid but upward in world y.
                nextMovePanel.GetComponent<Panel>().targetPosition = new Vector3(nextMovePanel.transform.position.x, nextMovePanel.transform.position.y + move * nextValueY, nextMovePanel.transform.position.z);
            }
        }
        else if (directionX != 0)
        {
            for (int count = 0; count < AbsPanelCount; count++)
            {
                Point nextPos = new Point(pos.X + panelCount - count * nextValueX, pos.Y);
                GameObject nextMovePanel = GameManager.arrPanels[nextPos.X - nextValueX, nextPos.Y];
                GameManager.arrPanels[nextPos.X, nextPos.Y] = nextMovePanel;
                GameManager.arrPanels[nextPos.X - nextValueX, nextPos.Y] = null;
                nextMovePanel.GetComponent<Panel>().targetPosition = new Vector3(nextMovePanel.transform.position.x + move * nextValueX, nextMovePanel.transform.position.y, nextMovePanel.transform.position.z);
            }
        }
        // Only moves made during play are logged, so a replay does not add to the log it is
        // reading. The record keeps this tile's starting cell, which replay uses to find the tile
        // again.
        if (GameManager.gameStatus == GameManager.GameStatus.Start)
        {
            CommonData.PanelStepRec panelStepRec = new CommonData.PanelStepRec();
            panelStepRec.point = new Point(pos.X, pos.Y);
            panelStepRec.direction = new Point(directionX, directionY);
            panelStepRec.count = panelCount;
            CommonData.PanelStepLog.Add(panelStepRec);
        }
        return true;
    }

    /// <summary>
    /// When the board is solved, records the result only for a real game and not for a replay, then
    /// plays the sound and sets Complete.
    /// </summary>
    internal static void CompleteAndDisp()
    {
        if (CompleteCheck.Complete())
        {
            Debug.Log("Success!!");
            if (GameManager.gameStatus == GameManager.GameStatus.Start)
            {
                CompleteLog.LoggingComplete(GameManager.panelSize, GameManager.panelLayout, GameManager.elapsedTime, GameManager.StepCount);
               
            }
            SoundManager.PlaySound(SoundManager.Sound_Complete);
            GameManager.gameStatus = GameManager.GameStatus.Complete;
        }
    }

    /// <summary>
    /// Compares this tile's cell with the gap's cell: a shared column or row gives a unit direction
    /// toward the gap and the number of cells between them, negative for down and left. Example: a
    /// tile at x 3 and the gap at x 1 in one row give (-1, 0, -2). Any other case gives all zeros.
    /// </summary>
    private (int directionX, int directionY, int panelCount) MoveAbleDirection()
    {
        int p = GameManager.panelSize;
        Point posGameObject = GameManager.GetPanelsPos(dispID);
        Point posShift = GameManager.GetPanelsPos(p * p);

        if (posGameObject.X == posShift.X & posGameObject.Y > posShift.Y)//Upper
        {
            int vector = posGameObject.Y - posShift.Y;
            return (0, +1, vector);
        }
        else if (posGameObject.X < posShift.X & posGameObject.Y == posShift.Y)//Right
        {
            int vector = posShift.X - posGameObject.X;
            return (+1, 0, vector);
        }
        else if (posGameObject.X == posShift.X & posGameObject.Y < posShift.Y)//Down
        {
            int vector = posShift.Y - posGameObject.Y;
            return (0, -1, -vector);
        }
        else if (posGameObject.X > posShift.X & posGameObject.Y == posShift.Y)//Left
        {
            int vector = posGameObject.X - posShift.X;
            return (-1, 0, -vector);
        }
        return (0, 0, 0);
    }
}
