/*
 * A spinning prop given a torque of 100 in Awake. ChangeSpeed eases its RadiatorAnimation state
 * and its looping sound. Its trigger handler is empty, so it kills nothing despite its Flatten
 * kill type.
 */
using UnityEngine;

public class RadiatorBehavior : MainTimeManaged {
    

	public override KillTypes killType {
		get {
			return KillTypes.Flatten;
		}
	}

	public override string animationName {
		get {
			return "RadiatorAnimation";
		}
	}

	public override Animator _animator {
		get {
			return null;
		}
	}

	public override Animation _animation {
		get {
			return animation;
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
    }


    // Update is called once per frame
    void Update () {
        
	}

    void OnTriggerEnter2D(Collider2D collider) {
		
	}
}
