/*
 * Pulses a UI element by setting its CanvasRenderer alpha each frame to the absolute sine of time
 * times speed.
 */
using UnityEngine;
using UnityEngine.UI;

public class UGUI_Animation : MonoBehaviour
{
    [SerializeField]
    public float speed = 1;

    [SerializeField]
    private CanvasRenderer tmpUGUI;

    // Start is called before the first frame update
    void Start()
    {
        tmpUGUI = this.gameObject.GetComponent<CanvasRenderer>();
    }

    // Update is called once per frame
    void Update()
    {
        // With speed 1 the alpha runs from 0 to 1 and back every pi seconds.
        float a = Mathf.Abs(Mathf.Sin(Time.time * speed));
        GetComponent<CanvasRenderer>().SetAlpha(a);
    }
}
