/*
 * Captures the current screen as PNG bytes into a static field, run as a coroutine so that the
 * pixels are read after the frame has finished rendering.
 */
using System.Collections;
using UnityEngine;

namespace SRDebugger.Internal
{
    public class BugReportScreenshotUtil
    {
        public static byte[] ScreenshotData;

        public static IEnumerator ScreenshotCaptureCo()
        {
            if (ScreenshotData != null)
            {
                Debug.LogWarning("[SRDebugger] Warning, overriding existing screenshot data.");
            }

            // Wait until the end of frame to capture the image.
            yield return new WaitForEndOfFrame();

            // The texture only lives long enough to be encoded, so only the PNG bytes remain
            // afterwards.
            var tex = new Texture2D(Screen.width, Screen.height, TextureFormat.RGB24, false);
            tex.ReadPixels(new Rect(0, 0, Screen.width, Screen.height), 0, 0);
            tex.Apply();

            ScreenshotData = tex.EncodeToPNG();

            Object.Destroy(tex);
        }
    }
}
