/*
 * Runs the camera system's scripts in the example scene from Program.Build, driving them through
 * the Scene host instead of the engine. Each test builds its scene in the field initializer and
 * then calls scene.Start itself, sometimes after adding extra objects first. Time moves forward
 * only through scene.Frame, directly or through Run. Dispose unloads the scene, so the next test's
 * CameraManager can become the static Instance, which the FirstManager test checks.
 */
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using Xunit;

// One class, since CameraManager.Instance is static; each test unloads its scene.
public class CameraSystemTests : IDisposable
{
    /// <summary>
    /// xUnit creates a new instance of the test class for each test, so every test gets its own
    /// scene.
    /// </summary>
    readonly Scene scene = Program.Build();

    public void Dispose()
    {
        // Unload sends OnDestroy to every object and marks it destroyed; a second Unload of the
        // same scene does nothing more, since Send skips destroyed components.
        scene.Unload();
    }

    GameObject Object(string _name)
    {
        return scene.objects[_name];
    }

    void Run(float _seconds, float _deltaTime = 1f / 60)
    {
        // Time adds up in floats, so Run(1.5f, 0.5f) runs exactly three frames (0, 0.5, 1.0),
        // while Run(2) at 1/60 can run one more frame than 120.
        for (float time = 0; time < _seconds; time += _deltaTime)
        {
            scene.Frame(_deltaTime);
        }
    }

    static float DegreesTurned(Transform _transform)
    {
        // The angle of a rotation from identity is 2·acos(|w|); Abs takes the shorter way round,
        // and Min keeps a w just above 1 from making Acos return NaN. For example, 10 degrees
        // gives w = cos 5° ≈ 0.9962.
        return 2 * MathF.Acos(Math.Min(Math.Abs(_transform.rotation.w), 1)) * 180 / MathF.PI;
    }

    [Fact]
    public void ZonesSwitchCamerasAsTheCubePassesThem()
    {
        scene.Start();
        List<string> shown = new List<string> { CameraManager.Instance.CurrentCamera.CameraID };
        // 600 frames at 1/60 make 10 seconds, more than the 6 seconds the cube needs to cover the
        // 30-unit path at 5 units a second.
        for (int frame = 0; frame < 600; frame++)
        {
            scene.Frame(1f / 60);
            ManagedCameraScript current = CameraManager.Instance.CurrentCamera;
            if (shown[shown.Count - 1] != current.CameraID)
            {
                shown.Add(current.CameraID);
                // The zone snaps the camera it shows to face the cube at once.
                string rotation = current.transform.rotation.ToString();
                // The strings use two decimals, so the snap must match only to that precision.
                current.SetLookAt();
                Assert.Equal(rotation, current.transform.rotation.ToString());
            }
        }
        // ZoneB comes first (cube x past 7.5 on the first leg), then ZoneC (x between 2.5 and 7.5
        // on the last leg).
        Assert.Equal(new[] { "Cam_A", "Cam_B", "cam_c" }, shown);
        // The cube has left zone C, whose camera stays shown as the current one.
        Assert.Equal(new[] { false, false, true },
            new[] { Object("Cam_A").activeSelf, Object("Cam_B").activeSelf, Object("cam_c").activeSelf });
    }

    [Fact]
    public void ManagerRegistersCamerasAndSwitchesThemById()
    {
        GameObject duplicate = scene.Add("Duplicate", Vector3.zero);
        // Its ID differs from Cam_B only in case, so the test expects IDs to be matched without
        // regard to case.
        scene.Add<ManagedCameraScript>(duplicate, "cameraID", "CAM_B");
        scene.Start();
        CameraManager manager = CameraManager.Instance;
        Assert.Equal("Cam_B[MANAGED]", Object("Cam_B").name);
        Assert.True(Object("Cam_A").activeSelf);
        Assert.False(Object("Cam_B").activeSelf);
        // A second camera with a known ID is ignored and left shown.
        Assert.Equal("Duplicate", duplicate.name);
        Assert.True(duplicate.activeSelf);

        // A differently cased ID is used again, and it still finds Cam_B.
        manager.EnableCamera("cam_B");
        Assert.Equal("Cam_B", manager.CurrentCamera.CameraID);
        Assert.False(Object("Cam_A").activeSelf);
        Assert.True(Object("Cam_B").activeSelf);

        manager.EnableCamera("unknown");
        manager.DisableCamera("unknown");
        Assert.Equal("Cam_B", manager.CurrentCamera.CameraID);
        Assert.True(Object("Cam_B").activeSelf);

        // Disabling by ID hides even the current camera.
        manager.DisableCamera("CAM_B");
        Assert.False(Object("Cam_B").activeSelf);
    }

    [Fact]
    public void DestroyedCameraIsNoLongerSwitchedTo()
    {
        scene.Start();
        // Scene.Destroy sends OnDestroy to Cam_B's scripts first, then marks the object destroyed,
        // so it tests false afterwards.
        scene.Destroy(Object("Cam_B"));
        CameraManager.Instance.EnableCamera("Cam_B");
        Assert.Equal("Cam_A", CameraManager.Instance.CurrentCamera.CameraID);
        Assert.True(Object("Cam_A").activeSelf);
    }

    [Fact]
    public void ShownCameraTurnsTowardItsTargetAtMost100DegreesASecond()
    {
        // Without a target a camera turns toward the world origin, here right behind it.
        CameraScript free = scene.Add<CameraScript>(scene.Add("Free", new Vector3(0, 0, 5)));
        // With useLookAt off, snapping leaves the rotation at identity, so 0 degrees is expected.
        CameraScript still = scene.Add<CameraScript>(scene.Add("Still", new Vector3(0, 0, 5)), "useLookAt", false);
        scene.Start();
        // An inactive cube gets no Update from Send and is left out of overlap checks, so it stays
        // at the origin and no zone switches cameras.
        Object("Cube").SetActive(false);
        Transform cameraA = Object("Cam_A").transform;

        // At 100 degrees a second, 0.1 s gives 10 degrees; only Cam_A among the managed cameras is
        // active, so only it turns.
        scene.Frame(0.1f);
        Assert.Equal(10, DegreesTurned(cameraA), 2);
        Run(2);
        // Over 2.1 s, up to 210 degrees are allowed, which is enough for the full 180.
        Assert.Equal(180, DegreesTurned(free.transform), 2);
        // Camera A faces the cube by now, so snapping it changes nothing.
        string rotation = cameraA.rotation.ToString();
        cameraA.GetComponent<CameraScript>().SetInstantLookAt();
        Assert.Equal(rotation, cameraA.rotation.ToString());

        still.SetInstantLookAt();
        Assert.Equal(0, DegreesTurned(still.transform), 2);
    }

    [Fact]
    public void CubeFollowsCheckpointsAndStopsAtTheLast()
    {
        Transform cube = Object("Cube").transform;
        cube.position = new Vector3(3, 3, 3);
        scene.Start();
        Assert.Equal("(0.00, 0.00, 0.00)", cube.position.ToString());

        // The first frame finds the cube on the first checkpoint, then it moves 5 units a second.
        Run(1.5f, 0.5f);
        // Of the three half-second frames, the first brings no motion, so 2 × 0.5 s × 5 units = 5
        // along x.
        Assert.Equal("(5.00, 0.00, 0.00)", cube.position.ToString());
        // Ten more seconds cover the remaining 25 units, and the cube stays on CheckPoint3.
        Run(10);
        Assert.Equal("(0.00, 0.00, 10.00)", cube.position.ToString());
    }

    [Fact]
    public void FirstManagerIsTheInstanceUntilItsSceneIsUnloaded()
    {
        GameObject second = scene.Add("SecondManager", Vector3.zero);
        scene.Add<CameraManager>(second);
        scene.Start();
        CameraManager first = Object("CameraManager").transform.GetComponent<CameraManager>();
        Assert.Same(first, CameraManager.Instance);
        // The stub's Destroy removes a destroyed component from its object's list, so null here
        // means the second manager destroyed itself.
        Assert.Null(second.transform.GetComponent<CameraManager>());

        // Unloading the first scene must free Instance for the manager of the next scene.
        scene.Unload();
        Scene next = Program.Build();
        next.Start();
        Assert.Same(next.objects["CameraManager"].transform.GetComponent<CameraManager>(), CameraManager.Instance);
        // Unloading the next scene keeps its manager from staying Instance for later tests.
        next.Unload();
    }

    [Fact]
    public void GizmosDrawZonesPathAndCheckpoints()
    {
        scene.Start();
        TextWriter console = Console.Out;
        StringWriter drawn = new StringWriter();
        Console.SetOut(drawn);
        scene.Send("OnDrawGizmos");
        // The console is restored before any assertion, so a failing assertion cannot leave output
        // captured.
        Console.SetOut(console);
        string[] expected =
        {
            $"DrawWireCube {Color.yellow} (10.00, 0.00, 0.00) (4.00, 4.00, 4.00)",
            $"DrawLine {Color.magenta} (10.00, 0.00, 0.00) (15.00, 5.00, -5.00)",
            $"DrawLine {Color.red} (10.00, 0.00, 10.00) (0.00, 0.00, 10.00)",
            $"DrawWireCube {Color.green} (0.00, 0.00, 10.00) (0.20, 0.20, 0.20)",
        };
        // Each line only has to appear somewhere in the output, in any order, and lines not listed
        // are allowed.
        Assert.All(expected, line => Assert.Contains(line, drawn.ToString()));
    }
}
