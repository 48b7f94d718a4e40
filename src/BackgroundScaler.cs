/*
 * Stretches a sprite background to fill the main camera's view once at Start. Width and height
 * scale independently, so the sprite's aspect ratio may change.
 */
using UnityEngine;

public class BackgroundScaler : MonoBehaviour
{

    void Start()
    {
        var worldCoordinates = Camera.main.ScreenToWorldPoint(new Vector3(Screen.width, Screen.height, Camera.main.transform.position.z));
        // Doubling the top-right corner's coordinates gives the full view size only when the
        // camera is centred on the world origin.
        var worldWidth = worldCoordinates.x * 2;
        var worldHeight = worldCoordinates.y * 2;

        Vector3 spriteSize = GetComponent<SpriteRenderer>().bounds.size;

        var scaleFactor = worldWidth / spriteSize.x;
        var scaleFactorY = worldHeight / spriteSize.y;

        // Use scaleFactorY and scaleFactor for image width
        gameObject.transform.localScale = new Vector3(scaleFactor, scaleFactorY , 1);
    }
}
