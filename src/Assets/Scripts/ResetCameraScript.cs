using UnityEngine;

public class ResetCameraScript : MonoBehaviour {

	// Use this for initialization
	void Start () {
        //desired aspect ratio
        float targetaspect = 5.0f / 3.0f;

        //determine window aspect ratio
        float windowaspect = (float) Screen.width / (float) Screen.height;

        //current aspect ratio / desired aspect ratio
        float scaleheight = windowaspect / targetaspect;

        //(opt.) get reference to this components camera
        Camera camera = GetComponent<Camera>();

        //We must change it in the "right" way, otherwise effects like motion blur will look bad: If the height is reduced, we "add" black bars on the top and the bottom of the screen, (this is the most common case)
        if (scaleheight < 1.0f)
        {
            // Example of letterboxing: a 4:3 window gives 1.333/1.667 = 0.8, so the height is 0.8
            // and y is 0.1 in normalized viewport units.
            Rect rect = camera.rect;

            rect.width = 1.0f;
            rect.height = scaleheight;
            rect.x = 0;
            rect.y = (1.0f - scaleheight) / 2.0f;

            camera.rect = rect;

        }
        else //If the width on the other hand is too small, we add black bars on the left and right side instead
        {
            // Example of pillarboxing: a 16:9 window gives scaleheight 1.067, so the width is
            // 0.9375 and x is about 0.031.
            float scalewidth = 1.0f / scaleheight;

            Rect rect = camera.rect;

            rect.width = scalewidth;
            rect.height = 1.0f;
            rect.x = (1.0f - scalewidth) / 2.0f;
            rect.y = 0;

            camera.rect = rect;
        }
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
