/*
 * Rearranges the UI when the device turns between portrait and landscape. Start records which
 * orientation the screen is in, and Update compares width with height every frame. Only when that
 * comparison flips does it move the six panels into the vertical or horizontal container, resize
 * the vertical container and set GameManager.baseSize. Because the starting orientation is
 * recorded without moving anything, the layout built in the scene stays until the first rotation.
 */
using UnityEngine;
using UnityEngine.UI;

public class OrientationChangeDetector : MonoBehaviour
{
    public GameObject panelHorizontal;
    public GameObject panelVertical;
    public GameObject panel1;
    public GameObject panel2;
    public GameObject panel3;
    public GameObject panel4;
    public GameObject panel5;
    public GameObject panel6;
    bool IsVertical;
    Vector3 p1Scale;
    Vector3 p2Scale;
    Vector3 p3Scale;
    Vector3 p4Scale;
    Vector3 p5Scale;
    Vector3 p6Scale;
    Vector3 panelHorizontalScale;
    Vector3 panelVerticalScale;

    void Start()
    {
        // A square screen counts as landscape, since only width < height means portrait.
        if (Screen.width < Screen.height)
        {
            this.IsVertical = true;
        } else
        {
            this.IsVertical = false;
        }
        panelHorizontalScale = this.panelHorizontal.transform.localScale;
        panelVerticalScale = this.panelVertical.transform.localScale;
        p1Scale = panel1.transform.localScale;
        p2Scale = panel2.transform.localScale;
        p3Scale = panel3.transform.localScale;
        p4Scale = panel4.transform.localScale;
        p5Scale = panel5.transform.localScale;
        p6Scale = panel6.transform.localScale;
    }

    void Update()
    {
        if (Screen.width < Screen.height)
        {
            // 端末が縦向きになった時の処理を記述
            if (!this.IsVertical)
            {
                Debug.Log("縦向きになりました");
                // Portrait makes the vertical container 720 × 1612; landscape shrinks it back to
                // 720 × 720.
                panelVertical.GetComponent<RectTransform>().sizeDelta = new Vector2(720, 1612); //　パネルサイズを調整する
                // SetParent with false keeps each panel's local position, rotation and scale, and
                // appends it as the last child, so in portrait the sibling order is 1 to 6.
                panel1.transform.SetParent(panelVertical.transform, false);
                panel2.transform.SetParent(panelVertical.transform, false);
                panel3.transform.SetParent(panelVertical.transform, false);
                panel4.transform.SetParent(panelVertical.transform, false);
                panel5.transform.SetParent(panelVertical.transform, false);
                panel6.transform.SetParent(panelVertical.transform, false);
                GameManager.baseSize = 6f; // GameManagerのパラメータに対応
            }
            // Set on every frame, but the block above only runs on the frame the orientation
            // changes.
            this.IsVertical = true;
        }
        else
        {
            // 端末が横向きになった時の処理を記述
            if (this.IsVertical)
            {
                Debug.Log("横向きになりました");
                panelVertical.GetComponent<RectTransform>().sizeDelta = new Vector2(720, 720); //　パネルサイズを調整する
                panel1.transform.SetParent(panelHorizontal.transform, false);
                panel2.transform.SetParent(panelHorizontal.transform, false);
                panel3.transform.SetParent(panelHorizontal.transform, false);
                panel5.transform.SetParent(panelHorizontal.transform, false);
                panel6.transform.SetParent(panelHorizontal.transform, false);
                // Here panel4 is moved last, so in landscape the sibling order is 1, 2, 3, 5, 6,
                // 4.
                panel4.transform.SetParent(panelHorizontal.transform, false);
                GameManager.baseSize = 12f; // GameManagerのパラメータに対応
            }
            this.IsVertical = false;
        }
    }
}
