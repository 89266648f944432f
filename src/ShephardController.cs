/*
 * Moves the shepherd along its iTweenPath, but only while the nearest sheep is within
 * herd.distanceToShepherd. It also publishes a unit direction toward a point further along the
 * path, which the sheep and the camera use as their heading. It bleats at random intervals,
 * rescheduling itself through Invoke until no sheep remain.
 */
using UnityEngine;

public class ShephardController : MonoBehaviour {

    // Use this for initialization
	public GameMaster gameMaster;
    void Start() {
        beeeee = gameObject.GetComponents<AudioSource>();
        gameMaster = FindObjectOfType<GameMaster>();
        path = gameObject.GetComponent<iTweenPath>();
        shepherdTransform = transform;
        herd = GetComponentInParent<HerdController>();
        iTween.PutOnPath(gameObject, path.nodes.ToArray(), currentPathPercent);
        BeeeeeeeeeRandomizer();
    }

    // Update is called once per frame
    void Update() {
        Debug.DrawLine(transform.position, new Vector2(shepherdTransform.position.x + direction.x, shepherdTransform.position.y + direction.y));
        BoidBehavior closestBoid = findClosest();

        // With no sheep left, findClosest returns null, so the shepherd stops and direction keeps
        // its last value.
        if (closestBoid != null && Vector2.Distance(transform.position, closestBoid.transform.position) < herd.distanceToShepherd) {
            currentPathPercent += percentsPerSecond * Time.deltaTime;
            iTween.PutOnPath(gameObject, path.nodes.ToArray(), currentPathPercent);
            // The look-ahead point is percentsPerSecond further along, which is one percent of the
            // path ahead with the default 0.01.
            Vector3 shephardPlace = iTween.PointOnPath(path.nodes.ToArray(), currentPathPercent + percentsPerSecond);
            direction = new Vector2(shephardPlace.x - shepherdTransform.position.x, shephardPlace.y - shepherdTransform.position.y);
            direction.Normalize();
        }
    }

    private void BeeeeeeeeeRandomizer() {
        int sheepCount = gameMaster.SheepCount();
        if (sheepCount > 0) {
            // The integer Random.Range excludes its top, so with four sources the index runs from
            // 0 to 2. Three or fewer sheep always use source 1.
            int index = Random.Range(0, beeeee.Length - 1);
            if (sheepCount <= 3) {
                this.playBeeee(1);
                Invoke("BeeeeeeeeeRandomizer", Random.Range(1f, 3f));
            }else if (sheepCount > 10) {
                this.playBeeee(index);
                Invoke("BeeeeeeeeeRandomizer", Random.Range(0.5f, 3f));
            } else {
                this.playBeeee(index);
                Invoke("BeeeeeeeeeRandomizer", Random.Range(0.6f, 4f));
            }
        }
        
    }

    BoidBehavior findClosest() {
        // Sheep 99999 or more units away are never chosen.
        float distance = 99999;
        BoidBehavior closestBoid = null;
        foreach (BoidBehavior boid in herd.boids) {
            float curDist = Vector2.Distance(boid.transform.position, transform.position);
            if (curDist < distance) {
                closestBoid = boid;
                distance = curDist;
            }
        }
        return closestBoid;
    }

    private void playBeeee(int index) {
        beeeee[index].PlayOneShot(beeeee[index].clip);
    }

    /// <summary>
    /// Path progress per second as a fraction of the whole path, so 0.01 needs 100 seconds of
    /// travel.
    /// </summary>
    float percentsPerSecond = 0.01f;
    float currentPathPercent;
    iTweenPath path;
    public Vector2 direction = Vector2.zero;
    Transform shepherdTransform;
    AudioSource[] beeeee;
	
    HerdController herd;
}
