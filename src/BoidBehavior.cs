/*
 * Steers one sheep each frame by adding a physics force built from four pulls: toward the
 * shepherd, along the average velocity of its neighbours, toward its neighbours' centre and away
 * from close neighbours. Start takes the shared boid list, the tuning weights and the shepherd
 * from the parent HerdController, so the sheep must already be parented under it. The sheep faces
 * the shepherd's heading, nudged by the steering force.
 */
using UnityEngine;
using System.Collections.Generic;

public class BoidBehavior : MonoBehaviour {

    List<BoidBehavior> boids;
    HerdController herd;
    Transform boidTransform;
    ShephardController shephard;
    void Start() {
        herd = gameObject.GetComponentInParent<HerdController>();
        // The list is the herd's own, so sheep removed through HerdController.dead drop out of
        // every neighbour search here.
        boids = herd.boids;
        boidTransform = transform;
        shephard = herd.shephard;
    }

    // Update is called once per frame
    void Update() {
        Vector2 alignment = computeAlignment();
        Vector2 cohesion = computeCohesion();
        Vector2 separation = computeSeparation();
        Vector2 center = computeCenter();
        // Only the center term is not normalized, so it grows with distance. With the default
        // weights a sheep 10 units from the shepherd gets 3 * 5 = 15 from it, against at most 5
        // from separation.
        Vector2 direction = herd.centerWeight * center + alignment * herd.alignmentWeight + cohesion * herd.cohesionWeight + separation * herd.separationWeight;
        direction *= herd.speed;
        rigidbody2D.AddForce(direction);
        // Atan2 takes x first, so the angle is measured from the +y axis. With shepherd direction
        // (0, 1) and no force, atan2(0, 1) gives 0 degrees.
        float angle = Mathf.Atan2(shephard.direction.x + 0.3f * direction.x, shephard.direction.y + 0.3f * direction.y) * Mathf.Rad2Deg;
        transform.rotation = Quaternion.AngleAxis(angle, Vector3.back);
    }

    private Vector2 computeCenter() {
        Vector2 direction;
        direction = new Vector2(shephard.transform.position.x - boidTransform.position.x, shephard.transform.position.y - boidTransform.position.y);
        // Inside centerFreeRadius the sheep feels no pull. Outside it, a shepherd at (10, 0) and a
        // sheep at the origin give (5, 0).
        if (Vector2.Distance(shephard.transform.position, transform.position) < herd.centerFreeRadius) {
            return Vector2.zero;
        }
        return direction / 2;
    }


    private Vector2 computeAlignment() {
        Vector2 alignment = Vector2.zero;
        int count = 0;
        foreach (BoidBehavior boid in boids) {
            if (boid != this && Vector2.Distance(boid.transform.position, transform.position) < herd.alignmentRadius) {
                alignment.x += boid.rigidbody2D.velocity.x;
                alignment.y += boid.rigidbody2D.velocity.y;
                ++count;
            }
        }
        alignment.x /= count;
        alignment.y /= count;
        alignment.Normalize();
        return alignment;
    }

    private Vector2 computeCohesion() {
        Vector2 cohesion = Vector2.zero;
        int count = 0;
        foreach (BoidBehavior boid in boids) {
            if (boid != this && Vector2.Distance(boid.transform.position, boidTransform.position) < herd.cohesionRadius) {
                cohesion.x += boid.transform.position.x;
                cohesion.y += boid.transform.position.y;
                ++count;
            }
        }
        cohesion.x /= count;
        cohesion.y /= count;
        cohesion = new Vector2(cohesion.x - boidTransform.position.x, cohesion.y - boidTransform.position.y);
        cohesion.Normalize();
        return cohesion;
    }

    private Vector2 computeSeparation() {
        Vector2 separation = Vector2.zero;
        int count = 0;
        foreach (BoidBehavior boid in boids) {
            if (boid != this && Vector2.Distance(boid.transform.position, boidTransform.position) < herd.separationRadius) {
                separation.x += (boid.transform.position.x - boidTransform.position.x);
                separation.y += (boid.transform.position.y - boidTransform.position.y);
                ++count;
            }
        }
        // Negating the mean offset points away from the crowd: neighbour offsets (1, 0) and (3, 0)
        // average to (2, 0), which becomes (-1, 0) after negation and normalizing.
        separation.x /= count;
        separation.y /= count;
        separation.x *= -1;
        separation.y *= -1;
        separation.Normalize();
        return separation;
    }
}
