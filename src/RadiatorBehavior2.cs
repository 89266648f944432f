/*
 * Like the Animation-based radiator, but driven by an Animator. Awake applies a torque of 100 and
 * fills the public animator field from this object, replacing any value set in the Inspector.
 * ChangeSpeed then eases that Animator and the looping sound.
 */
using UnityEngine;

public class RadiatorBehavior2 : MainTimeManaged {
    
    public Animator animator;
	public override KillTypes killType {
		get {
			return KillTypes.Flatten;
		}
	}

	public override string animationName {
		get {
			return null;
		}
	}

	public override Animator _animator {
		get {
			return animator;
		}
	}

	public override Animation _animation {
		get {
			return null;
		}
	}

	public override string _audioSourceName {
		get {
			return "skrzypienie1";
		}
	}

    public override string _killingSourceName
    {
        get {
            return null;
        }
    }
    // Use this for initialization
    void Awake () {
        rigidbody2D.AddTorque(100);
        animator = GetComponent<Animator>();
    }


    // Update is called once per frame
    void Update () {
        
	}

    void OnTriggerEnter2D(Collider2D collider) {
		
	}
}
