/*
 * Plays the dribble sound on a collision, but only while sound is on and the ball's vertical speed
 * is above 3 in either direction.
 */
using UnityEngine;

public class Ball : MonoBehaviour
{
    void OnCollisionEnter2D(Collision2D collision)
    {
        if (GameManager.instant.getSound() == 1)
        {
            if (GetComponent<Rigidbody2D>().velocity.y > 3 || GetComponent<Rigidbody2D>().velocity.y < -3)
            {
                AudioManager.instance.Play("dribble");
            }
        }
    }
}
