/*
 * After each render, copies the active target's bottom-left 16x16 pixels into cloud_texture2d,
 * then uploads them.
 */
using UnityEngine;

public class CloudCam : MonoBehaviour
{
    public Texture cloud_render_texture;
    public Texture2D cloud_texture2d;

    void OnPostRender()
    {
        cloud_texture2d.ReadPixels(new Rect(0, 0, 16, 16), 0, 0, false);
        cloud_texture2d.Apply();
    }
}
