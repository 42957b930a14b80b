using UnityEngine;
using System.IO;



public class zzTransparencyCapture
{
    /// <summary>
    /// Renders the main camera twice, over black and then over white, and derives each pixel's
    /// alpha from the difference. Needs Camera.main, and restores its clear settings afterwards.
    /// </summary>
    public static Texture2D capture(Rect pRect)
    {

        Camera lMyCamera = Camera.main;
        CameraClearFlags lOldFlags = lMyCamera.clearFlags;
        Color lOldColor = lMyCamera.backgroundColor;
        // A solid colour clear makes the background exactly black, then exactly white.
        lMyCamera.clearFlags = CameraClearFlags.Color;
        lMyCamera.backgroundColor = Color.black;
        lMyCamera.Render();
        Texture2D lTextureBlack = captureView(pRect);
        lMyCamera.backgroundColor = Color.white;
        lMyCamera.Render();
        Texture2D lTextureWhite = captureView(pRect);
        //  black cam, white cam
        for (int x = 0; x < lTextureWhite.width; ++x)
        {
            for (int y = 0; y < lTextureWhite.height; ++y)
            {
                Color lColorWhenBlack = lTextureBlack.GetPixel(x, y);
                Color lColorWhenWhite = lTextureWhite.GetPixel(x, y);

                // Pixels equal to Color.clear in the black render keep their value from the white
                // render.
                if (lColorWhenBlack != Color.clear)
                {
                    lTextureWhite.SetPixel(x, y, getColor(lColorWhenBlack, lColorWhenWhite));
                }
            }
        }

        lTextureWhite.Apply();

        // Only the black texture is freed here. The caller owns the returned texture and must
        // destroy it.
        Object.DestroyImmediate(lTextureBlack);
        lMyCamera.backgroundColor = lOldColor;
        lMyCamera.clearFlags = lOldFlags;
        return lTextureWhite;
    }


    /// <summary>
    /// Captures the actual camera with transparency.
    /// </summary>
    /// <returns>
    /// The screenshot.
    /// </returns>
    public static Texture2D captureScreenshot()
    {
        return capture(new Rect(0, 0, Screen.width, Screen.height));
    }

    /// <summary>
    /// Captures the screenshot to a png file.
    /// </summary>
    /// <param name='pFileName'>
    /// P file name.
    /// </param>
    /// <exception cref="IOException">
    /// </exception>
    public static void captureScreenshot(string pFileName)
    {
        Texture2D lView = captureScreenshot();
        try
        {
            using (FileStream lFile = new FileStream(pFileName, FileMode.Create))
            {
                BinaryWriter w = new BinaryWriter(lFile);
                w.Write(lView.EncodeToPNG());
            }
        }
        finally
        {
            // Frees the texture even if creating or writing the file throws.
            Object.DestroyImmediate(lView);
        }
    }

    /// <summary>
    /// Determine background object's color using the color when it is put on black,
    /// the color when it is put on white, and the alpha of the capture
    /// </summary>
    /// <returns>The color.</returns>
    /// <param name="pColorWhenBlack">P color when black.</param>
    /// <param name="pColorWhenWhite">P color when white.</param>
    private static Color getColor(Color pColorWhenBlack, Color pColorWhenWhite)
    {
        float lAlpha = getAlpha(pColorWhenBlack.r, pColorWhenWhite.r);
        // A pixel that shows only the background is fully transparent.
        if (lAlpha <= 0f)
            return Color.clear;
        // Example: red 0.2 over black and 0.7 over white gives alpha 0.5 and red 0.2 / 0.5 = 0.4.
        // Alpha is taken from the red channel only.
        return new Color(pColorWhenBlack.r / lAlpha, pColorWhenBlack.g / lAlpha, pColorWhenBlack.b / lAlpha, lAlpha);
    }

    /// <summary>
    /// determine a pixel's alpha value,
    /// using the difference if its color when the camera's background is white or black.
    /// </summary>
    /// <returns>The alpha.</returns>
    /// <param name="pColorWhenZero">P color when black background.</param>
    /// <param name="pColorWhenOne">P color when white background.</param>
    static private float getAlpha(float pColorWhenZero, float pColorWhenOne)
    {
        // An opaque pixel looks the same over both backgrounds, giving 1. A fully transparent one
        // reads 0 over black and 1 over white, giving 0.
        return 1f + pColorWhenZero - pColorWhenOne;
    }

    /// <summary>
    /// Captures the player's camera view and return it as a texture.
    /// </summary>
    /// <returns>The view.</returns>
    static private Texture2D captureView(Rect pRect)
    {
        // Width and height are truncated to whole pixels. ReadPixels copies from the frame just
        // rendered.
        Texture2D lImage = new Texture2D((int)pRect.width, (int)pRect.height, TextureFormat.ARGB32, false);
        lImage.ReadPixels(pRect, 0, 0, false);
        return lImage;
    }

}
