/*
 * Registers with CameraManager on Start and removes itself on destroy, identified by its ID.
 */
using UnityEngine;

public class ManagedCameraScript : MonoBehaviour
{
    /// <summary>
    /// Defaults to the shared test ID.
    /// </summary>
    [SerializeField] private string cameraID = CameraIDDataBase.CAMERA_TEST_ID;
    public string CameraID { get { return cameraID; } }

    private void Start()
    {
        Register();
    }

    private void OnDestroy()
    {
        UnRegister();
    }

    void Register()
    {
        CameraManager.Instance?.AddCamera(this);
    }

    void UnRegister()
    {
        CameraManager.Instance?.RemoveCamera(this);
    }

    public void SetLookAt()
    {
        // Needs a CameraScript on the same object.
        GetComponent<CameraScript>().SetInstantLookAt();
    }
}
