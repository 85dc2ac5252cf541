// The start of the program: builds the example scene and runs it frame by frame, as the engine would.
using System;
using System.Linq;
using UnityEngine;

public static class Program
{
    /// <summary>
    /// Names given to scene.Add must be unique, because the scene keys objects by name and a
    /// repeated name throws; each camera object takes its ID as its name.
    /// </summary>
    public static Scene Build()
    {
        Scene scene = new Scene();
        GameObject cube = scene.Add("Cube", Vector3.zero);
        scene.Add<BoxCollider>(cube);
        Vector3[] points = { new Vector3(0, 0, 0), new Vector3(10, 0, 0), new Vector3(10, 0, 10), new Vector3(0, 0, 10) };
        // ToArray runs the lazy Select once, so CheckPoint0 to CheckPoint3 are created here, one
        // per corner of a 10 by 10 square.
        CheckPointScript[] checkPoints = points
            .Select((point, i) => scene.Add<CheckPointScript>(scene.Add("CheckPoint" + i, point))).ToArray();
        // Each name must match a field of CubeMovementScript, because Scene.Add finds the field by
        // reflection and fails on a name it cannot find.
        scene.Add<CubeMovementScript>(cube, "checkPointsList", checkPoints, "cubeSpeed", 5f);

        ManagedCameraScript AddCamera(string _id, Vector3 _position)
        {
            GameObject camera = scene.Add(_id, _position);
            scene.Add<CameraScript>(camera, "target", cube.transform);
            return scene.Add<ManagedCameraScript>(camera, "cameraID", _id);
        }
        ManagedCameraScript cameraA = AddCamera("Cam_A", new Vector3(-5, 5, -5));
        ManagedCameraScript cameraB = AddCamera("Cam_B", new Vector3(15, 5, -5));
        ManagedCameraScript cameraC = AddCamera("cam_c", new Vector3(5, 5, 15));
        scene.Add<CameraManager>(scene.Add("CameraManager", Vector3.zero), "currentCamera", cameraA);

        void AddZone(string _name, Vector3 _position, ManagedCameraScript _camera)
        {
            GameObject zone = scene.Add(_name, _position);
            // With the cube's size of 1, Overlap counts the cube inside while each axis distance
            // is under (4 + 1) / 2 = 2.5.
            scene.Add<BoxCollider>(zone).size = new Vector3(4, 4, 4);
            scene.Add<ColliderScript>(zone, "cameraToEnable", _camera);
        }
        AddZone("ZoneB", new Vector3(10, 0, 0), cameraB);
        AddZone("ZoneC", new Vector3(5, 0, 10), cameraC);
        return scene;
    }

    public static void Main()
    {
        Scene scene = Build();
        scene.Start();
        scene.Send("OnDrawGizmos");
        Transform cube = scene.objects["Cube"].transform;
        ManagedCameraScript shown = null;
        Vector3 end = scene.objects["CheckPoint3"].transform.position;
        // The loop ends only when the cube sits exactly on CheckPoint3, which relies on
        // MoveTowards returning the target itself once it is within one step.
        for (int frame = 1; Vector3.Distance(cube.position, end) > 0; frame++)
        {
            scene.Frame(1f / 60);
            // Because shown starts as null, the first frame always prints; after that, a line is
            // printed only when the camera changes.
            if (shown != CameraManager.Instance.CurrentCamera)
            {
                shown = CameraManager.Instance.CurrentCamera;
                Console.WriteLine($"frame {frame}: cube {cube.position}, shown {shown.name} {shown.transform.rotation}");
            }
        }
    }
}
