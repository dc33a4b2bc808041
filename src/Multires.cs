using UnityEngine;

public class Multires : MonoBehaviour
{

    private float x;
    private float y;
    private SpriteRenderer render;

    void Start()
    {
        x = 800;
        y = 480;

        float xa = Screen.width;
        float ya = Screen.height;

        Screen.orientation = ScreenOrientation.LandscapeLeft;

        render = GetComponent<SpriteRenderer>();

        float a = transform.localScale.x;

        float c2 = a * 480.0f /800.0f * xa / ya;

        transform.localScale = new Vector3(c2, transform.localScale.y, transform.localScale.z);

        float c3 = transform.localPosition.x * 480.0f / 800.0f * xa / ya;

        transform.localPosition = new Vector3( c3 ,transform.localPosition.y ,transform.localPosition.z);
    }

}
