/*
 * Scrolls the sprite's material texture each frame by movingspeed per second, so the background
 * moves continuously.
 */
using UnityEngine;

public class Background : MonoBehaviour
{
    public Vector2 movingspeed;
    Vector2 offset;
    Material mat;
    void Awake()
    {
        mat = GetComponent<SpriteRenderer>().material;
    }
    private void Update()
    {        
        offset = (movingspeed * Time.deltaTime);
        mat.mainTextureOffset += offset ;
    }
}
