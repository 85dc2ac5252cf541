/*
 * Keeps a registry of managed cameras keyed by lowercased ID, with the camera shown to the player
 * tracked as the current one. Cameras add themselves on Start and remove themselves on destroy
 * through ManagedCameraScript. Any registered camera other than the current one is deactivated, so
 * only switching through EnableCamera makes a camera visible. Trigger volumes in ColliderScript
 * drive the switching.
 */
using System.Collections.Generic;
using UnityEngine;

public class CameraIDDataBase
{
    public static string CAMERA_TEST_ID = "camera_test_id";
}

public class CameraManager : Singleton<CameraManager>
{
    [SerializeField] private ManagedCameraScript currentCamera;
    public ManagedCameraScript CurrentCamera 
    { 
        get { 
                return currentCamera;
            }
    }

    private Dictionary<string, ManagedCameraScript> allCameras
        = new Dictionary<string, ManagedCameraScript>();


    public void AddCamera(ManagedCameraScript _camera)
    {
        // Lowercasing makes keys ignore case, so "Camera_Test_ID" and "camera_test_id" share one
        // entry.
        string id = _camera.CameraID.ToLower();
        if (allCameras.ContainsKey(id))
        {
            // A duplicate ID keeps the first camera; the later one is neither renamed nor
            // deactivated.
            return;
        }

        _camera.name += "[MANAGED]";

        // Disable camera
        if (_camera != currentCamera)
        {
            // Only the camera assigned as current in the inspector stays active at registration.
            _camera.gameObject.SetActive(false);
        }

        //Add to dictionary
        allCameras.Add(id, _camera);
    }

    public void RemoveCamera(ManagedCameraScript _camera)
    {
        string id = _camera.CameraID.ToLower();
        // Removing only when the stored entry is this same object stops a rejected duplicate from
        // dropping the registered camera.
        if (!allCameras.ContainsKey(id) || allCameras[id] != _camera)
        {
            return;
        }

        //Remove from dictionary
        allCameras.Remove(id);
    }

    public void DisableCamera(string _key)
    {
        if (allCameras.ContainsKey(_key.ToLower()))
        {
            // currentCamera is left unchanged here, so it can still point at a deactivated camera.
            allCameras[_key.ToLower()].gameObject.SetActive(false);
        }
    }

    public void EnableCamera(string _key)
    {
        if (allCameras.ContainsKey(_key.ToLower()))
        {
            // If this camera is already enabled, do nothing
            if (currentCamera == allCameras[_key.ToLower()])
            {
                // Returning here keeps the current camera from being deactivated and then
                // reactivated.
                return;
            }

            // Disable current camera
            if (currentCamera)
            {
                currentCamera.gameObject.SetActive(false);
            }

            // Enable the new camera
            allCameras[_key.ToLower()].gameObject.SetActive(true);
            // Recording the new camera lets the next switch know which one to deactivate.
            currentCamera = allCameras[_key.ToLower()];
        }
    }
}
