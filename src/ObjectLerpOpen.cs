/*
 * Eases one UI object's scale toward a target scale. The LeapOpen methods store the object and
 * target in static fields shared by all instances. Every instance's Update then moves that
 * object's localScale a fraction of the way each frame.
 */
using UnityEngine;
public class ObjectLerpOpen : MonoBehaviour
{
    readonly float speed = 20f;
    static Vector3 sourceScale;
    static Vector3 targetScale;
    static Vector3 sourcePos;
    static Vector3 targetPos;
    static GameObject openObject;
    static bool IsMoving;
    void Update()
    {
        if (openObject != null)
        {
            var source = openObject.GetComponent<Transform>();
            if (source.localScale != targetScale)
            {
                IsMoving = true;
                // The step fraction is speed × deltaTime: at 60 fps that is about 0.33 of the
                // remaining gap per frame. From 0.05 s per frame on, Lerp clamps it to 1 and the
                // scale snaps to the target.
                source.localScale = Vector3.Lerp(source.localScale, targetScale, speed * Time.deltaTime);
            }
            else
            {
                IsMoving = false;
            }
        }
    }
    public static void LeapOpen(GameObject obj, bool isOpen)
    {
        openObject = obj;
        sourceScale = obj.GetComponent<Transform>().localScale;
        if (isOpen)
        {
            // Open means full size; closing keeps x and z but flattens y to 0, folding the object
            // vertically.
            targetScale = new Vector3(1f, 1f, 1f);
        }
        else
        {
            targetScale = new Vector3(1f, 0f, 1f);
        }
    }
    /// <summary>
    /// scaleの指定
    /// </summary>
    public static void LeapOpen(GameObject obj, Vector3 scale)
    {
        openObject = obj;
        targetScale = scale;
    }
    /// <summary>
    /// Merge移動後のScaleセット
    /// </summary>
    public static void LeapOpen2(GameObject obj, Vector3 scale)
    {
        openObject = obj;
        sourcePos = obj.GetComponent<Transform>().localPosition;
        targetPos = sourcePos;
        targetScale = scale;
    }
    public void LeapOpenClose(GameObject obj, bool isOpen)
    {
        openObject = obj;
        sourceScale = obj.GetComponent<Transform>().localScale;
    }
    void CloseObject()
    {
        targetScale = new Vector3(0f, 0f, 1f);
        CancelInvoke("CloseObject");
    }
    void OpenObject()
    {
        // Restores the scale recorded by LeapOpenClose or LeapOpen, and cancels further invokes of
        // this method once the easing has finished.
        targetScale = sourceScale;
        if (IsMoving == false)
        {
            CancelInvoke("OpenObject");
        }
    }

}
