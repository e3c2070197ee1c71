using UnityEngine;

public class RTSCam : MonoBehaviour
{
    [Header("Movement")]
    public float movementSpeed = 0.01f;
    public Vector2 positionBoundX = new Vector2(-100f, 100f);
    public Vector2 positionBoundZ = new Vector2(-100f, 100f);

    [Space(10)]

    [Header("Zoom")]
    public float zoomSpeed = 0.01f;
    public Vector2 zoomBoundY = new Vector2(-100f, 100f);
    public Vector2 zoomBoundZ = new Vector2(-100f, 100f);

    [Space(10)]

    [Header("Rotaion")]
    public float rotationSpeed = 2f;
    public Vector2 rotationBoundY = new Vector2(-360f, 360f);

    [Space(10)]

    [Header("Up Down Movement")]
    public float UpDownSpeed = 2f;
    public Vector2 UpDownBounds = new Vector2(0f, 100f);

    private GameObject cam;

    /// <summary>
    /// The Up fields hold the previous sample of a finger and the Down fields hold the current one.
    /// </summary>
    private Vector2 fingerUpRight, fingerDownRight, fingerUpLeft, fingerDownLeft;

    /// <summary>
    /// These flags record whether the last vertical swipe of finger Zero or One went up on the
    /// right or left half of the screen.
    /// </summary>
    private bool ZeroRightUpDown, ZeroLeftUpDown, OneRightUpDown, OneLeftUpDown;



    // Start is called before the first frame update
    void Start()
    {
        // The rig must have the camera as its first child, or GetChild throws.
        cam = transform.GetChild(0).gameObject; //Gets the camera gameobject
    }

    // Update is called once per frame
    void Update()
    {
        if (Input.touchCount == 0) //No finger on the screen, nothing to read
        {
            return;
        }

        //Moving the RTS Cam with pan
        if (Input.touchCount == 1) //Checks if one finger is on the screen
        {
            if (Input.GetTouch(0).phase == TouchPhase.Moved) //Checks if the gesture moved
            {
                Vector2 pos = Input.GetTouch(0).deltaPosition;  //Gets the x,y of the finger based on movement
                // Translate works in the rig's local space, so panning follows the current
                // rotation. The clamp below then applies in world space.
                transform.Translate(pos.x * movementSpeed, 0 , pos.y * movementSpeed);  //Moves the RTS Cam based on the touch movement
                Vector3 axis = transform.position;
                axis.x = Mathf.Clamp(transform.position.x, positionBoundX.x, positionBoundX.y); //clamping the horizontal value so RTS cam does not exit bounds
                axis.z = Mathf.Clamp(transform.position.z, positionBoundZ.x, positionBoundZ.y); //clamping the Z value so RTS cam does not exit bounds
                transform.position = axis;
            }
        }

       // The early return above ensures at least one touch, so GetTouch(0) is valid here.
       Touch zeroTouch = Input.GetTouch(0); //Gets the touch data for finger 0
       // With one finger down, both touches refer to finger 0, so the differences between them
       // below come out as zero.
       Touch oneTouch = Input.touchCount > 1 ? Input.GetTouch(1) : zeroTouch; //Gets the touch data for finger 1

       if(Input.touchCount == 2)
       {
            //Zooming the RTS Cam with deltaMagnetude
            if (Input.GetTouch(0).phase == TouchPhase.Moved) //Checks if the gesture moved
            {
                Debug.Log(oneTouch.position.y - zeroTouch.position.y);
                // A gap of exactly 55 px matches neither this test nor the one further down, so
                // that frame does nothing.
                if (Mathf.Abs(oneTouch.position.y - zeroTouch.position.y) < 55) //Checks to see if finger 0 is at about the same height as finger 1
                {
                    //Go up and down
                    Vector2 pos = Input.GetTouch(0).deltaPosition;
                    transform.Translate(0, pos.y * -movementSpeed, 0); 

                    //Zooming in and out
                    Vector2 zeroTouchPreviousPos = (zeroTouch.position- zeroTouch.deltaPosition); //Finger 0 based on its delta position
                    Vector2 oneTouchPreviousPos = (oneTouch.position - oneTouch.deltaPosition); //Finger 1 based on its delta position
                    float previousDistance = (zeroTouchPreviousPos - oneTouchPreviousPos).magnitude; //The Magnitude between 0 and 1 finger
                    float currentDistance = (zeroTouch.position - oneTouch.position).magnitude; //The Magnitude between 0 and 1 finger
                    float distancePinched = previousDistance - currentDistance; //the Pinch distance used to calculate how much to zoom in

                    // Spreading the fingers makes distancePinched negative, so the camera moves
                    // along its forward axis. For example, 200 px apart last frame and 260 px now
                    // gives -60, which moves the camera 60 × 0.01 = 0.6 units forward.
                    cam.transform.position += cam.transform.forward * -distancePinched * zoomSpeed; //Moving the camera forward and backwards based on the fingers pinch

                    //Clamping the camera so it wont go of bounds
                    Vector3 bounds = cam.transform.localPosition;
                    bounds.z = Mathf.Clamp(cam.transform.localPosition.z, zoomBoundZ.x, zoomBoundZ.y); //clamping the Z value so RTS cam does not exit Z bounds
                    bounds.y = Mathf.Clamp(cam.transform.localPosition.y, zoomBoundY.x, zoomBoundY.y); //clamping the Y value so RTS cam does not exit Y bounds
                    cam.transform.localPosition = bounds;
                }
                if (Mathf.Abs(oneTouch.position.y - zeroTouch.position.y) > 55)
                {
                    // The branches are tried in order, so the flags for finger 0 take precedence
                    // over those for finger 1.
                    if (ZeroRightUpDown == true && OneLeftUpDown == false)
                    {
                        if (Mathf.DeltaAngle(0f, transform.localRotation.eulerAngles.y) > rotationBoundY.x)
                        {
                            // The angle grows with the vertical gap between the fingers. For
                            // example, a 400 px gap at rotationSpeed 2 turns 2 × 400 / 800 = 1
                            // degree per frame. Space.World turns the rig about the world vertical
                            // axis.
                            transform.Rotate(Vector3.down * rotationSpeed * Mathf.Abs(oneTouch.position.y - zeroTouch.position.y) / 800, Space.World);
                        }
                    }
                    else if (ZeroRightUpDown == false && OneLeftUpDown == true)
                    {
                        if (Mathf.DeltaAngle(0f, transform.localRotation.eulerAngles.y) < rotationBoundY.y)
                        {
                            transform.Rotate(Vector3.up * rotationSpeed * Mathf.Abs(oneTouch.position.y - zeroTouch.position.y) / 800, Space.World);
                        }
                    }
                    else if (ZeroLeftUpDown == true && OneRightUpDown == false)
                    {
                        if (Mathf.DeltaAngle(0f, transform.localRotation.eulerAngles.y) < rotationBoundY.y)
                        {
                            transform.Rotate(Vector3.up * rotationSpeed * Mathf.Abs(oneTouch.position.y - zeroTouch.position.y) / 800 , Space.World);
                        }
                    }
                    else if (ZeroLeftUpDown == false && OneRightUpDown == true)
                    {
                        if (Mathf.DeltaAngle(0f, transform.localRotation.eulerAngles.y) > rotationBoundY.x)
                        {
                            transform.Rotate(Vector3.down * rotationSpeed * Mathf.Abs(oneTouch.position.y - zeroTouch.position.y) / 800, Space.World);
                        }
                    }
                }
            }
        }
        // This runs before the Began checks below. That way, a new touch first clears the stale
        // positions and then records fresh ones in the same frame. A finger held still keeps them.
        if (Input.GetTouch(0).phase != TouchPhase.Moved && Input.GetTouch(0).phase != TouchPhase.Stationary)
        {
            fingerDownLeft = Vector2.zero;
            fingerUpLeft = Vector2.zero;
            fingerDownRight = Vector2.zero;
            fingerUpRight = Vector2.zero;
        }



        

        //Checking for finger position based on delta m
        if (Input.GetTouch(0).phase == TouchPhase.Began)
        {
            //Setting Cooridates for the 0 Touch
            fingerUpRight = Input.GetTouch(0).position;
            fingerDownRight = Input.GetTouch(0).position;
        }
        if (Input.GetTouch(0).phase == TouchPhase.Moved)
        {
            //Setting Cooridates for the 0 Touch when they start moving
            fingerDownRight = Input.GetTouch(0).position;
            checkSwipeZero(); //Calling this function
        }


        if (Input.touchCount > 1 && Input.GetTouch(1).phase == TouchPhase.Began)
        {
            //Setting Cooridates for the 1 Touch
            fingerUpLeft = Input.GetTouch(1).position;
            fingerDownLeft = Input.GetTouch(1).position;
        }
        if (Input.touchCount > 1 && Input.GetTouch(1).phase == TouchPhase.Moved)
        {
            //Setting Cooridates for the 1 Touch when they start moving
            fingerDownLeft = Input.GetTouch(1).position;
            checkSwipeOne(); //Calling this function
        }



        // A finger lifting clears every swipe flag, including those of the other finger.
        if (Input.GetTouch(0).phase == TouchPhase.Ended)
        {
            ZeroRightUpDown = false;
            ZeroLeftUpDown = false;
            OneRightUpDown = false;
            OneLeftUpDown = false;
        }

        if (Input.touchCount > 1 && Input.GetTouch(1).phase == TouchPhase.Ended)
        {
            ZeroRightUpDown = false;
            ZeroLeftUpDown = false;
            OneRightUpDown = false;
            OneLeftUpDown = false;
        }

    }

   private void checkSwipeZero()
   {
        //Checks to see which movement each direction is going in based on screen boundries.

        if(fingerDownRight.y - fingerUpRight.y > 0)
        {
            //looking up
            if (fingerDownRight.x > Screen.width / 2)
            {
                //right up
                ZeroRightUpDown = true;
            }
            else if (fingerDownRight.x < Screen.width / 2)
            {
                //left up
                ZeroLeftUpDown = true;
            }
        }
        else if (fingerDownRight.y - fingerUpRight.y < 0)
        {
            //looking down
            if (fingerDownRight.x > Screen.width / 2)
            {
                //right down
                ZeroRightUpDown = false;
            }
            else if (fingerDownRight.x < Screen.width / 2)
            {
                //left down
                ZeroLeftUpDown = false;
            }
        }
        // The previous sample is moved forward so that each call compares against the last frame
        // only, not against where the touch began.
        fingerUpRight = fingerDownRight; //Equalizes them for the next comparissons

    }

    private void checkSwipeOne()
    {
        //Checks to see which movement each direction is going in based on screen boundries.

        if (fingerDownLeft.y - fingerUpLeft.y > 0)
        {
            //looking up
            if (fingerDownLeft.x > Screen.width / 2)
            {
                //right up
                OneRightUpDown = true;
            }
            else if (fingerDownLeft.x < Screen.width / 2)
            {
                //left up
                OneLeftUpDown = true;
            }
        }
        else if (fingerDownLeft.y - fingerUpLeft.y < 0)
        {
            //looking down
            if (fingerDownLeft.x > Screen.width / 2)
            {
                //right down
                OneRightUpDown = false;
            }
            else if (fingerDownLeft.x < Screen.width / 2)
            {
                //left down
                OneLeftUpDown = false;
            }
        }
        fingerUpLeft = fingerDownLeft; //Equalizes them for the next comparissons
    }
}
