/*
 * A hazard that burns any Killable entering its trigger and plays its killing clip through the
 * base class. The base class looks up both AudioSources by clip name and, when ChangeSpeed is
 * called, eases the Animator fetched in Awake.
 */
using UnityEngine;

public class DragonController : MainTimeManaged {
	public override KillTypes killType {
		get {
			return KillTypes.Burn;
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
            return "smok-ogien";
        }
    }

    public override string _killingSourceName
    {
        get {
            return "spalenie";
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
