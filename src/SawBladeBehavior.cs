/*
 * A hazard that shatters any Killable entering its trigger and plays its killing clip. With no
 * looping sound, ChangeSpeed starts from, and eases only, the Animator fetched in Awake, or starts
 * from 0 if that Animator is missing.
 */
using UnityEngine;

public class SawBladeBehavior : MainTimeManaged {

	public override KillTypes killType {
		get {
			return KillTypes.Shatter;
		}
	}

	public override string animationName {
		get {
			return null;
		}
	}

	public override Animator _animator {
		get {
			return _Animator;
		}
	}

	public override Animation _animation {
		get {
			return null;
		}
	}

    public override string _audioSourceName {
        get {
            return null;
        }
    }

    public override string _killingSourceName
    {
        get {
            return "pila-tarczowa-ciecie";
        }
    }

	private Animator _Animator;

	// Use this for initialization
	void Awake () {
		_Animator = GetComponent<Animator>();
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnTriggerEnter2D(Collider2D collider) {
		SendKillObjectMessage(collider.gameObject);
	}
}
