/*
 * Eases the main camera toward the herd's mass center, led 10 units along the shepherd's heading,
 * at z = -10. Once the herd list is empty the camera stops moving, and dampTime sets how quickly
 * SmoothDamp closes the gap.
 */
using UnityEngine;

public class CameraAnim : MonoBehaviour {

    public float dampTime = 0.15f;
    private Vector3 velocity = Vector3.zero;
    private HerdController herd;

    void Start() {
        this.herd = GameObject.FindWithTag(Tags.Shepherd).GetComponent<HerdController>();
    }

    // Update is called once per frame
    void Update() {
        if (this.herd != null) {
            var centerPos = this.herd.massCenter;
            centerPos.z = -10;
            if (this.herd.boids.Count > 0) {
                var direction = new Vector3(herd.shephard.direction.x, herd.shephard.direction.y, 0);
                Camera.main.transform.position = Vector3.SmoothDamp(Camera.main.transform.position, centerPos + direction * 10, ref velocity, dampTime);
            }
        }
    }
}
