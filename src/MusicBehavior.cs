/*
 * Holds background music as a time-managed object with no animation, so ChangeSpeed eases only the
 * pitch of its looping source. It kills nothing: its trigger handler is empty and it names no
 * killing clip.
 */
using UnityEngine;

public class MusicBehavior : MainTimeManaged {

    // Use this for initialization
    void Awake() {

    }

    // Update is called once per frame
    void Update() {
	
    }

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
            return null;
        }
    }

    public override Animation _animation {
        get {
            return null;
        }
    }

    public override string _audioSourceName {
        get {
            return "owieczki normalne";
        }
    }

    public override string _killingSourceName
    {
        get {
            return null;
        }
    }

	

    void OnTriggerEnter2D(Collider2D collider) {
	
    }
}
