/*
 * Sorts the first touch's drag from its start point into one of six directions and stores the
 * result in the static virStar for other code to read. Update calls VirTouch every frame, and an
 * ended or cancelled touch resets virStar to NOTOUCH.
 */
using UnityEngine;

public class VirtualJoystick : MonoBehaviour
{
    const int NOTOUCH = -1;
    const int ZUO = 1;
    const int ZUOSHANG = 2;
    const int ZUOXIA = 3;
    const int YOU = 5;
    const int YOUSHANG = 6;
    const int YOUXIA = 7;

    /// <summary>
    /// Holds NOTOUCH or one of the six direction constants.
    /// </summary>
    public static int virStar = NOTOUCH;
    float beganX;
    float beganY;
    float movedX;
    float movedY;
    bool showVir;
    Touch touch;

    
    // Use this for initialization
    void Start()
    {
        
    }
    void VirTouch()
    {
        // Only touch index 0 is tracked; with no touches, or a Stationary phase, virStar keeps its
        // last value.
        if (Input.touchCount > 0)
        {
            touch = Input.GetTouch(0);
            if (touch.phase == TouchPhase.Began)
            {
                showVir = true;
                beganX = touch.position.x;
                beganY = touch.position.y;
                movedX = beganX;
                movedY = beganY;
            }
            else if (touch.phase == TouchPhase.Moved)
            {
                movedX = touch.position.x;
                movedY = touch.position.y;
                // The side depends on x alone, and movedX equal to beganX counts as the ZUO side.
                // A vertical offset under 50 counts as level. For example, a drag from (100,100)
                // to (180,130) gives YOU, and to (180,170) gives YOUSHANG.
                if (movedX > beganX)
                {
                    if (Mathf.Abs(movedY - beganY) < 50)
                    {
                        virStar = YOU;
                    }
                    else
                    {
                        if (movedY > beganY)
                        {
                            virStar = YOUSHANG;
                        }
                        else
                        {
                            virStar = YOUXIA;
                        }
                    }
                }
                else
                {
                    if (Mathf.Abs(movedY - beganY) < 50)
                    {
                        virStar = ZUO;
                    }
                    else
                    {
                        if (movedY > beganY)
                        {
                            virStar = ZUOSHANG;
                        }
                        else
                        {
                            virStar = ZUOXIA;
                        }
                    }
                }
            }
            else if (touch.phase == TouchPhase.Ended || touch.phase == TouchPhase.Canceled)
            {
                // Reset happens only if this script saw the Began; otherwise virStar keeps its
                // value.
                if (showVir)
                {
                    beganX = 0;
                    beganY = 0;
                    movedX = 0;
                    movedY = 0;
                    showVir = false;
                    virStar = NOTOUCH;
                }
            }
        }
        switch (virStar)
        {
            case ZUO:
                break;
            case ZUOSHANG:
                break;
            case ZUOXIA:
                break;
            case YOU:
                break;
            case YOUSHANG:
                break;
            case YOUXIA:
                break;
            case NOTOUCH:
                break;
            default:
                break;

        }
    }
    // Update is called once per frame
    void Update()
    {
        VirTouch();
    }


}
