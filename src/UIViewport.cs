using UnityEngine;


/// <summary>
/// This script should be attached to a camera that you want to be synchronized with some UI element.
/// </summary>

[AddComponentMenu("NGUI/UI/Viewport Camera")]
[ExecuteInEditMode]
[RequireComponent(typeof(Camera))]
public class UIViewport : MonoBehaviour
{
    /// <summary>
    /// Camera used to determine the viewing rectangle.
    /// </summary>

    public Camera sourceCamera;

    /// <summary>
    /// Target transform -- where to position the top-left corner of the viewport.
    /// </summary>

    public Transform topLeft;

    /// <summary>
    /// Target transform -- where to position the bottom-right corner of the viewport.
    /// </summary>

    public Transform bottomRight;

    /// <summary>
    /// Full size of the viewport, before it's clipped by the left, right, bottom and top points.
    /// </summary>

    public float fullSize = 1f;

    /// <summary>
    /// Cached value of the camera we used to draw all the sprites.
    /// </summary>

    Camera mCam;

    /// <summary>
    /// Cache the camera.
    /// </summary>

    void Start()
    {
        mCam = camera;
        if (sourceCamera == null) sourceCamera = Camera.main;
    }

    /// <summary>
    /// Sync the camera viewport on every update.
    /// </summary>

    void LateUpdate()
    {
        // Without both markers the camera keeps its last rect and size.
        if (topLeft != null && bottomRight != null)
        {
            // Sync up the viewport
            Vector3 pos = sourceCamera.WorldToScreenPoint(topLeft.position);
            Vector3 br = sourceCamera.WorldToScreenPoint(bottomRight.position);

            // Converts screen pixels to normalized viewport coordinates. Screen y grows upward, so
            // the rect starts at the bottom-right y. Corners at (100,500) and (300,200) on a
            // 1000x1000 screen give (0.1,0.2,0.2,0.3).
            Rect rect = new Rect(pos.x / Screen.width, br.y / Screen.height,
                (br.x - pos.x) / Screen.width, (pos.y - br.y) / Screen.height);

            // The view scales with the clipped height, so a half-height rect gives half of
            // fullSize.
            float scale = fullSize * rect.height;

            // Assigns only on change instead of every frame.
            if (rect != mCam.rect) mCam.rect = rect;
            if (mCam.orthographicSize != scale) mCam.orthographicSize = scale;
        }
    }
}
