/*
 * A hazard that flattens any Killable entering its trigger and plays its killing clip. Its
 * Animator is taken in Awake so that the base class can ease the Animator's speed, together with
 * the pitch of the looping sound source, when time changes.
 */
using UnityEngine;

public class HammerBehaviour : MainTimeManaged {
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
            return "sciana-przesuwanie2";
        }
    }

    public override string _killingSourceName
    {
        get {
            return "krew-zgniatanie";
        }
    }

	private Animator _Animator;

    // Use this for initialization
    void Awake () {
		_Animator = GetComponent<Animator>();
    }
    public void HammerTime(float time) {
        
    }
    // Update is called once per frame
    void Update () {
        
	}
    

    void OnTriggerEnter2D(Collider2D collider) {
        SendKillObjectMessage(collider.gameObject);
    }
}
