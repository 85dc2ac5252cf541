using UnityEngine;

public class CubeMovementScript : MonoBehaviour
{
    [SerializeField] private bool useDebug = true;
    [SerializeField] private CheckPointScript[] checkPointsList;
    [SerializeField] private float cubeSpeed = 1f;

    private int currentCheckpoint = 0;

    private void OnDrawGizmos()
    {
        DrawDebug();
    }

    void Start()
    {
        Init();
    }

    void Update()
    {
        UpdateCubePosition();
    }

    void Init()
    {

        // With an empty or unset list the cube stays wherever it was placed.
        if (checkPointsList != null && checkPointsList.Length > 0 && checkPointsList[0] != null)
        {
            // Start at the very first checkpoint in the actors list 
            transform.position = checkPointsList[0].transform.position;
        }
    }

    void UpdateCubePosition()
    {
        // currentCheckpoint never exceeds Length - 1, so this index stays in range as long as the
        // array is not shrunk at runtime.
        if (checkPointsList == null || checkPointsList.Length == 0 || checkPointsList[currentCheckpoint] == null)
        {
            return;
        }

        // Position
        // Move towards the current checkpoint position at speed units per second
        transform.position = Vector3.MoveTowards(
            transform.position,
            checkPointsList[currentCheckpoint].transform.position,
            Time.deltaTime * cubeSpeed
        );

        // Distance
        // If the distance between the actor and the checkpoint is very small, assume they've completed the checkpoint
        // Set target to the next checkpoint
        float distToCheckpoint 
            = Vector3.Distance(transform.position, 
            checkPointsList[currentCheckpoint].transform.position);
        // MoveTowards lands exactly on the point, so the 0.1 threshold holds at any speed.
        if (distToCheckpoint < 0.1f)
        {
            // At the last checkpoint the index stays put, so the cube stops there instead of
            // looping back to the start.
            currentCheckpoint 
                = currentCheckpoint + 1 == checkPointsList.Length ? 
                currentCheckpoint : currentCheckpoint + 1;
        }
    }

    void DrawDebug()
    {
        if(!useDebug)
        {
            return;
        }

        Gizmos.color = Color.red;

        if (checkPointsList != null && checkPointsList.Length > 1)
        {
            // Connects each pair in array order; a null entry here throws while drawing.
            for (int i = 0; i < checkPointsList.Length - 1; i++)
            {
                Gizmos.DrawLine(
                    checkPointsList[i].transform.position,
                    checkPointsList[i + 1].transform.position
                );
            }
        }

    }
}
