/*
 * Turns the object to face a target, either gradually each frame or at once. Both paths build an
 * orthonormal basis: z points at the target, x is world up crossed with z, and y is z crossed with
 * x. These axes become the columns of a matrix, whose rotation is the facing orientation.
 */
using UnityEngine;

public class CameraScript : MonoBehaviour
{
    [SerializeField] bool useLookAt = true;
    [SerializeField] Transform target;
    /// <summary>
    /// With no target assigned, the camera aims at the world origin.
    /// </summary>
    public Vector3 TargetPosition { get { return !target ? Vector3.zero : target.position; } }

    private void Update()
    {
        if(useLookAt)
            LookAtTarget();
    }

    private void OnDrawGizmos()
    {
        DrawDebug();
    }


    void DrawDebug()
    {
        Gizmos.color = Color.blue;
    }

    public void SetInstantLookAt()
    {
        // This call does nothing when look-at is turned off.
        if(!useLookAt)
        {
            return;
        }

        Vector3 zAxis = (TargetPosition - transform.position).normalized;
        Vector3 xAxis = Vector3.Cross(Vector3.up, zAxis).normalized;
        Vector3 yAxis = Vector3.Cross(zAxis, xAxis);

        Matrix4x4 rotMatrix = 
            new Matrix4x4
            (
                xAxis,
                yAxis,
                zAxis,
                new Vector4(0,0,0,1)
            );

        // Assigning directly snaps to the target with no easing.
        transform.rotation = rotMatrix.rotation;
    }

    void LookAtTarget()
    {
        Vector3 zAxis = (TargetPosition - transform.position).normalized;
        Vector3 xAxis = Vector3.Cross(Vector3.up, zAxis).normalized;
        Vector3 yAxis = Vector3.Cross(zAxis, xAxis);

        Matrix4x4 rotMatrix =
            new Matrix4x4
            (
                xAxis,
                yAxis,
                zAxis,
                new Vector4(0, 0, 0, 1)
            );

        // The turn is capped at 100 degrees per second; at 60 frames per second that is about 1.67
        // degrees per frame.
        transform.rotation = 
            Quaternion.RotateTowards(
                transform.rotation,
                rotMatrix.rotation,
                Time.deltaTime * 100
            );
    }
}
