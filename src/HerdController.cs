/*
 * Spawns sheepsNumber sheep around itself in Awake, parents them to itself and keeps the live list
 * that sheep, shepherd and camera read. Each frame it recomputes the herd's mass center, and dead
 * removes a sheep from the list. Its public radii and weights tune each sheep's steering.
 */
using UnityEngine;
using System.Collections.Generic;

public class HerdController : MonoBehaviour {

    // Use this for initialization
    void Awake() {
        boids = new List<BoidBehavior>();
        for (int i = 0; i < sheepsNumber; ++i) {
            // The integer overload of Random.Range excludes its upper bound, so offsets are whole
            // numbers from -5 to 4.
            Vector2 randomOffset = new Vector2(Random.Range(-5, 5), Random.Range(-5, 5));
            GameObject boid = (GameObject)Instantiate(sheepPrefab, (Vector2)transform.position + randomOffset, transform.rotation);
            boids.Add(boid.GetComponent<BoidBehavior>());
            boid.transform.parent = transform;
        }
    }

    // Update is called once per frame
    void Update() {
        // Only x and y are averaged, so z stays 0. An empty herd leaves the center at the origin.
        massCenter = Vector3.zero;
        if (boids.Count > 0) {
            foreach (BoidBehavior boid in boids) {
                massCenter.x += boid.transform.position.x;
                massCenter.y += boid.transform.position.y;
            }
            massCenter.x /= boids.Count;
            massCenter.y /= boids.Count;
        }
    }
    public void dead(BoidBehavior boid) {
        boids.Remove(boid);
    }
    public List<BoidBehavior> boids;
    public ShephardController shephard;
    public Vector3 massCenter = Vector3.zero;
    public int sheepsNumber = 5;

    public float alignmentRadius = 10;
    public float cohesionRadius = 10;
    public float separationRadius = 10;

    public float alignmentWeight = 3;
    public float cohesionWeight = 5;
    public float separationWeight = 5;
    public float centerWeight = 3;

    public float centerFreeRadius = 5;
    public float speed = 10;
    public GameObject sheepPrefab;
    public float distanceToShepherd = 100;
}
