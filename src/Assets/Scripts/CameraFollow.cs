/*
 * Keeps the camera centred on the mean of the targets' positions and zooms out as the first two
 * targets move apart, never below minimumZoom.
 */
using UnityEngine;

public class CameraFollow : MonoBehaviour
{
    public Transform[] targets;
    public Vector3 position;
    public Camera camera;
    public float zoomFactor;
    public float minimumZoom;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        position.x = 0;
        position.y = 0;
        foreach (Transform target in targets)
        {
            position = position + target.position;
        }
        position.z = -1000;

        if (targets.Length > 0)
        {
            transform.position = position / targets.Length;
        }

        // Example: targets 8 apart with zoomFactor 0.5 give size 4, unless minimumZoom is larger.
        camera.orthographicSize = Mathf.Max(minimumZoom, (targets[0].position - targets[1].position).magnitude * zoomFactor);
    }
}
