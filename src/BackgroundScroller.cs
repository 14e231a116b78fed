/*
 * Scrolls a background texture sideways by shifting its material's texture offset by speed units
 * per second.
 */
using UnityEngine;

public class BackgroundScroller : MonoBehaviour
{
    [SerializeField] private float speed;
    [SerializeField] private Renderer bgRend;
    
    void Start()
    {

    }

    void Update()
    {
        bgRend.material.mainTextureOffset += new Vector2(speed * Time.deltaTime, 0f);
    }
}
