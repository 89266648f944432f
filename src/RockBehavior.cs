/*
 * A hazard that flattens any Killable entering its trigger and plays its killing clip. ChangeSpeed
 * eases the Animator fetched in Awake along with the pitch of its looping sound source.
 */
using UnityEngine;

public class RockBehavior : MainTimeManaged {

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
            return "glaz-toczy-sie";
        }
    }

    public override string _killingSourceName
    {
        get {
            return "krew-glaz";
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
