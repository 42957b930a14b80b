using System.IO;
using BigGustave;
using UnityEngine;
using Xunit;

public class CaptureTests
{
    /// <summary>
    /// The three columns have alpha 1, 0.5 and 0, so the capture must keep full, partial and zero
    /// transparency.
    /// </summary>
    static readonly Color[] picture =
    {
        new Color(1f, 0f, 0f, 1f),
        new Color(0f, 0.4f, 1f, 0.5f),
        new Color(0.3f, 0.6f, 0.9f, 0f)
    };

    static GameObject Scene(out Camera camera)
    {
        // A 3×2 screen matches the 3×2 scenePicture and the PNG size asserted below.
        Screen.SetResolution(3, 2, false);
        camera = new GameObject("Main Camera").AddComponent<Camera>();
        camera.backgroundColor = new Color(0.2f, 0.2f, 0.2f, 1f);
        camera.scenePicture = new Color[3, 2];
        for (int x = 0; x < 3; x++)
            camera.scenePicture[x, 0] = camera.scenePicture[x, 1] = picture[x];
        GameObject capturer = new GameObject("Capturer");
        capturer.AddComponent<TransparencyCaptureToFile>();
        return capturer;
    }

    static void Frame(GameObject capturer, KeyCode key)
    {
        Input.StartFrame(key);
        capturer.SendMessage("Update");
    }

    [Fact]
    public void PressingCWritesTheSceneWithItsAlpha()
    {
        GameObject capturer = Scene(out Camera camera);
        File.Delete("capture.png");

        Frame(capturer, KeyCode.C);

        Png png = Png.Open(File.ReadAllBytes("capture.png"));
        Assert.Equal(3, png.Width);
        Assert.Equal(2, png.Height);
        for (int x = 0; x < 3; x++)
        {
            Pixel p = png.GetPixel(x, 0);
            // The ±1 band absorbs float-to-byte rounding: 0.5 × 255 = 127.5 may land on 127 or
            // 128.
            Assert.InRange(p.A, picture[x].a * 255f - 1f, picture[x].a * 255f + 1f);
            // With alpha 0 the colour channels carry nothing, so they are checked only for visible
            // pixels.
            if (picture[x].a > 0f)
            {
                Assert.InRange(p.R, picture[x].r * 255f - 1f, picture[x].r * 255f + 1f);
                Assert.InRange(p.G, picture[x].g * 255f - 1f, picture[x].g * 255f + 1f);
                Assert.InRange(p.B, picture[x].b * 255f - 1f, picture[x].b * 255f + 1f);
            }
        }
        // Capturing must leave the camera's clear flags and background as they were.
        Assert.Equal(CameraClearFlags.Skybox, camera.clearFlags);
        Assert.Equal(new Color(0.2f, 0.2f, 0.2f, 1f), camera.backgroundColor);
        Assert.Equal(Color.clear, zzTransparencyCapture.captureScreenshot().GetPixel(2, 0));
    }

    [Fact]
    public void OnlyAPressOfCWritesAndASecondPressOverwrites()
    {
        GameObject capturer = Scene(out Camera camera);
        File.Delete("capture.png");

        Frame(capturer, KeyCode.Space);
        Assert.False(File.Exists("capture.png"));

        // Stale text makes the next assertion prove that a press of C overwrites the file, not
        // merely that one exists.
        File.WriteAllText("capture.png", "stale");
        Frame(capturer, KeyCode.C);
        Assert.Equal(3, Png.Open(File.ReadAllBytes("capture.png")).Width);
    }
}
