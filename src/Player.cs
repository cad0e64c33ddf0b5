/*
 * Holds the ball still until the first tap outside the UI, then drives the flipper's hinge motor
 * only while the button is held. IsRun gates all input and is set to true in Start.
 */
using UnityEngine.EventSystems;
using UnityEngine;


public class Player : MonoBehaviour
{
    public GameObject tapAnimation;
    public bool IsRun;
    Rigidbody2D rb;
    HingeJoint2D hinge;
    public float speedRotate;
    
    public Rigidbody2D player;
    bool isTaping;
    // Start is called before the first frame update
    void Start()
    {
        IsRun = true;
        // The ball stays kinematic and so does not fall until the first valid tap releases it.
        player.isKinematic = true;
        rb = GetComponent<Rigidbody2D>();
        hinge = GetComponent<HingeJoint2D>();
    }
    // Update is called once per frame
    void Update()
    {
        if (!IsRun)
        {
            return;
        }
        // Taps over UI elements are ignored, so pressing a menu button neither releases the ball
        // nor swings the flipper.
        if (Input.GetMouseButtonDown(0)&&!EventSystem.current.IsPointerOverGameObject())
        {
            if (!isTaping)
            {
                isTaping = true;
                player.isKinematic = false;
                tapAnimation.SetActive(false);
            }
            hinge.useMotor = true;
        }
        // Release isn't filtered by the UI check, so letting go anywhere stops the motor.
        if (Input.GetMouseButtonUp(0))
        {
            hinge.useMotor = false;
        }
    }
}
