/*
 * Marks a path point, drawn in the editor as a small green wire cube.
 */
using UnityEngine;

public class CheckPointScript : MonoBehaviour
{
    private void OnDrawGizmos()
    {
        Gizmos.color = Color.green;
        Gizmos.DrawWireCube(transform.position, 
            new Vector3(0.2f, 0.2f, 0.2f));
    }
}
