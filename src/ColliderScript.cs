/*
 * Trigger volume linked to one managed camera. Entering it switches the manager to that camera and
 * snaps the camera to its target. Leaving it deactivates that camera only when it is no longer
 * current.
 */
using UnityEngine;

public class ColliderScript : MonoBehaviour
{
    [SerializeField] private bool useDebug = true;
    [SerializeField] private ManagedCameraScript cameraToEnable;

    void OnTriggerEnter(Collider other)
    {
        // When no manager exists, the switch is skipped.
        CameraManager.Instance?.EnableCamera(cameraToEnable.CameraID);
        // Snapping on entry means the first frame shows the target instead of a slow turn.
        cameraToEnable.SetLookAt();
    }

    private void OnTriggerExit(Collider other)
    {
        // If it isn't the current camera, disable
        if (cameraToEnable != CameraManager.Instance?.CurrentCamera)
        {
            CameraManager.Instance?.DisableCamera(cameraToEnable.CameraID);
        }
    }

    private void OnDrawGizmos()
    {
        if(!useDebug)
        {
            return;
        }

        Gizmos.color = Color.yellow;
        BoxCollider boxColl = GetComponent<BoxCollider>();
        // The wire box uses the collider size at the object position, ignoring the collider offset
        // and scale.
        Gizmos.DrawWireCube(transform.position, boxColl.size);
        Gizmos.color = Color.magenta;
        if (cameraToEnable)
        {
            Gizmos.DrawLine(transform.position, cameraToEnable.transform.position);
        }
    }
}
