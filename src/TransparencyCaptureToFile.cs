/*
 * Pressing C saves the camera view with transparency to capture.png, after waiting until the frame
 * has finished rendering.
 */
using UnityEngine;
using System.Collections;


public class TransparencyCaptureToFile : MonoBehaviour
{
    public IEnumerator capture()
    {
        yield return new WaitForEndOfFrame();
        zzTransparencyCapture.captureScreenshot("capture.png");
    }

    public void Update()
    {
        if (Input.GetKeyDown(KeyCode.C))
        {
            StartCoroutine(capture());
        }

    }
}
