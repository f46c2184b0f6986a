/*
 * Fits this camera's viewport to the screen rectangle of the CarCameraPlaceholder GUI element and
 * renders it one depth above the main camera.
 */
using UnityEngine;

public class CarSelectCamera : MonoBehaviour
{
    Rect r;

    public static int guiDepth = 0;
    void OnGUI()
    {
        GUI.depth = guiDepth;
    }

    public void Start()
    {
        CarSelectCamera.guiDepth = 0;
        var cameraPos = GameObject.Find("CarCameraPlaceholder").GetComponent<CarCameraPlaceholder>();

        this.r = Menu.TransformRect(cameraPos.Position, cameraPos.Alignment);
 
        // GUI rects measure y in pixels from the top, while viewports are normalized from the
        // bottom. For example, r.y = 100 and height = 200 on a 1000-pixel-high screen gives a
        // viewport y of 1 - 0.1 - 0.2 = 0.7.
        GetComponent<Camera>().rect = new Rect(
             r.x / Screen.width,                            
             1f - (r.y / Screen.height) - (r.height / Screen.height), 
 
              r.width / Screen.width,                        
              r.height / Screen.height                       
            );

        GetComponent<Camera>().depth = Camera.main.depth + 1f;
        GetComponent<Camera>().enabled = true;
    }
}
