/*
 * Once at start, after forcing landscape-left orientation, this stretches the object's x scale and
 * x position from an 800×480 layout to the screen's aspect ratio.
 */
using UnityEngine;

public class Multires : MonoBehaviour
{

    private float layoutWidth;
    private float layoutHeight;

    void Start()
    {
        layoutWidth = 800;
        layoutHeight = 480;

        float screenWidth = Screen.width;
        float screenHeight = Screen.height;

        Screen.orientation = ScreenOrientation.LandscapeLeft;

        // The factor is (480/800)·(width/height). On a 1280×720 screen that is 0.6·1.778 ≈ 1.067,
        // so an x scale of 1 becomes about 1.067. On an 800×480 screen the factor is exactly 1.
        float scaleX = transform.localScale.x * layoutHeight / layoutWidth * screenWidth / screenHeight;

        transform.localScale = new Vector3(scaleX, transform.localScale.y, transform.localScale.z);

        float positionX = transform.localPosition.x * layoutHeight / layoutWidth * screenWidth / screenHeight;

        transform.localPosition = new Vector3( positionX ,transform.localPosition.y ,transform.localPosition.z);
    }

}
