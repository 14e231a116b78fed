/*
 * Eases a Cinemachine camera's orthographic size between a default size and a far size.
 * ZoomOutCamera and ZoomInCamera only choose the target, and Update does the easing every frame.
 * Zooming out first waits startZoomingOutMark seconds, so short hops leave the camera still.
 */
using Cinemachine;
using UnityEngine;

public class CameraController : MonoBehaviour
{
    [SerializeField] private CinemachineVirtualCamera vcam;
    [SerializeField] private float defaultDistance;
    [SerializeField] private float farDistance;
    [SerializeField] private float zoomLerpSpeedOut;
    [SerializeField] private float zoomLerpSpeedIn;
    [SerializeField] private float startZoomingOutMark = .5f;

    private bool zoomingIn, zoomingOut;
    private float timeCounter;
    

    void Start()
    {

    }

    void Update()
    {
        if (zoomingIn)
        {
            // Lerping from the current size with a per-frame factor gives an ease-out that nears
            // the target without landing on it exactly. Zooming in also resets the zoom-out delay
            // timer.
            vcam.m_Lens.OrthographicSize = Mathf.Lerp(vcam.m_Lens.OrthographicSize, defaultDistance, Time.deltaTime * zoomLerpSpeedIn);
            timeCounter = 0f;
        }
        else if(zoomingOut)
        {
            timeCounter += Time.deltaTime;
            if(timeCounter >= startZoomingOutMark)
                vcam.m_Lens.OrthographicSize = Mathf.Lerp(vcam.m_Lens.OrthographicSize, farDistance, Time.deltaTime * zoomLerpSpeedOut);
        }
    }

    public void ZoomOutCamera()
    {
        zoomingIn = false;
        zoomingOut = true;
    }

    public void ZoomInCamera()
    {
        zoomingIn = true;
        zoomingOut = false;
    }
}
