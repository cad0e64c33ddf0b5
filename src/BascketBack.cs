/*
 * Slides the object horizontally toward fixed x positions of 2, -2, 6 or -7, keeping its starting
 * y and z. Movement runs while the matching public flag is set, and each flag clears itself once
 * the object passes a threshold near its target.
 */
using UnityEngine;

public class BascketBack : MonoBehaviour
{
    public bool right, left, rightback, leftback;

    Vector3 rightpos, leftPos, rightbackpos, leftbackpos;

    void Start()
    {
        rightpos = transform.position;
        rightpos.x = 2;
        leftPos = transform.position;
        leftPos.x = -2;
        rightbackpos = transform.position;
        rightbackpos.x = 6;
        leftbackpos = transform.position;
        leftbackpos.x = -7;

    }

    void Update()
    {
        if (right)
        {
            // A Lerp factor of deltaTime*5 covers a fraction of the remaining gap each frame, so
            // the object eases in and never exactly reaches 2. The stop test therefore uses 2.33
            // instead.
            transform.position = Vector3.Lerp(transform.position, rightpos, Time.deltaTime * 5);
            if (transform.position.x <= 2.33f)
            {
                right = false;
            }
        }

        if (left)
        {
            transform.position = Vector3.Lerp(transform.position, leftPos, Time.deltaTime * 5);
            if (transform.position.x >= -2.37f)
            {
                left = false;
            }
        }

        if (rightback)
        {
            // Invoke is queued on every frame the flag is set. Movement starts 0.4 s later and
            // continues until the pending calls have run, even after the flag clears.
            Invoke("rightBacknet", 0.4f);
        }

        if (leftback)
        {
            Invoke("leftBacknet", 0.4f);
        }
    }

    void rightBacknet()
    {
        transform.position = Vector3.Lerp(transform.position, rightbackpos, Time.deltaTime * 5);
        if (transform.position.x >= 5.8f)
        {
            rightback = false;
        }
    }

    void leftBacknet()
    {
        transform.position = Vector3.Lerp(transform.position, leftbackpos, Time.deltaTime * 5);
        if (transform.position.x <= -6.8f)
        {
            leftback = false;
        }
    }
}
