/*
 * Scrolls the camera along X by a given speed unless fixed; past a per-place limit, speed piles up
 * in a buffer and the camera moves again only once the net buffered push reaches zero or turns
 * back toward range.
 */
using UnityEngine;

public class CameraMove : MonoBehaviour
{
    public GameObject Cover;

    [HideInInspector]
    public bool IsCameraFix;
    [HideInInspector]
    public float CameraMaxX;
    [HideInInspector]
    public float CameraMinX;
    float Buffer=0f;


    public void IsNight(bool trueOrFalse)
    {
        Cover.gameObject.SetActive(trueOrFalse);
    }

    /// <summary>
    /// Fixed mode keeps the old limits; the buffer is cleared either way so earlier pushes don't
    /// carry over.
    /// </summary>
    public void SetCameraByPlace(bool isfix,float cameraMaxx,float cameraminx)
    {
        //IsFixCamera
        if(isfix)
        {
            IsCameraFix = true;
        }
        else
        {
            IsCameraFix = false;

        //UnfixCamera
            CameraMaxX = cameraMaxx;
            CameraMinX = cameraminx;
        }
        //Reset Buffer
        Buffer = 0f;
    }


    
    public void MoveCamera(float Speed)
    {
        if (IsCameraFix)
        {
            return;
        }

        // Past the max, e.g. speeds +1 then -2 give buffer 1 with no move, then -1, which resets
        // it and moves by -2.
        if (transform.position.x > CameraMaxX)
        {
            Buffer += Speed;
            if (Buffer <= 0f)
            {
                Buffer = 0f;
                transform.position += Vector3.right * Speed;
            }

        }
        else if (transform.position.x < CameraMinX)
        {
            Buffer += Speed;
            if (Buffer >= 0f)
            {
                Buffer = 0f;
                transform.position += Vector3.right * Speed;
            }
        }
        else
            transform.position += Vector3.right * Speed;
    }



}
