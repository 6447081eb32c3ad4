/*
 * Each frame asks the current event system whether the pointer is over UI.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class ClickBlocker : MonoBehaviour
{
    void Update()
    {
        EventSystem.current.IsPointerOverGameObject();
    }
}
