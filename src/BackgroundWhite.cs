/*
 * Fades the sprite out by lowering its alpha one unit per second, so a fully opaque sprite
 * disappears after about one second.
 */
using UnityEngine;

public class BackgroundWhite : MonoBehaviour
{
    private SpriteRenderer render;
    void Start()
    {
        render = GetComponent<SpriteRenderer>();
    }

    // Update is called once per frame
    void Update()
    {
        Color tempColor = render.color;
        tempColor.a -= Time.deltaTime;
        render.color = tempColor;
    }
}
