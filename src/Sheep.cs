/*
 * The Killable part of a sheep. On a kill it leaves the herd, drops its physics and steering,
 * plays the death animation for the kill type and reports to the GameMaster object.
 */
using UnityEngine;

public class Sheep : MonoBehaviour, Killable {

    private Animator animator;
    private HerdController herd;
    private BoidBehavior boid;

    // Use this for initialization
    void Start() {
        animator = GetComponent<Animator>();
        boid = GetComponent<BoidBehavior>();
        herd = gameObject.GetComponentInParent<HerdController>();
    }

    // Update is called once per frame
    void Update() {
    }

    public void KillObject(KillTypes killType) {
        // Removing the body, collider and BoidBehavior stops movement and further hits, while the
        // object stays visible for the animation.
        DestroyObject();
        switch(killType) {
            case KillTypes.Burn:
                animator.SetTrigger("burn");
            break;
            case KillTypes.Flatten:
                animator.SetTrigger("flatten");
            break;
            case KillTypes.Shatter:
                animator.SetTrigger("cut");
            break;
            case KillTypes.Fall:
                animator.SetTrigger("fall");
            break;
        }
		// GameMaster is found by object name. The count drops before the death notice is set.
		GameMaster gameMaster = GameObject.Find("GameMaster").GetComponent<GameMaster>();
        if (gameMaster != null) {
            gameMaster.removeSheep();
            gameMaster.showRIPInfo(killType);
        }
    }

    void DestroyObject() {
        herd.dead(boid);
        Destroy(this.rigidbody2D);
        Destroy(boid);
        Destroy(this.collider2D);
    }
}
