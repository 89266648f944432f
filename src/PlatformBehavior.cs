/*
 * A platform whose legacy Animation state named Platform and whose looping sound source are slowed
 * or sped up by ChangeSpeed. Its trigger handler is empty, so it kills nothing.
 */
using UnityEngine;

public class PlatformBehavior : MainTimeManaged {
    

    
    
	public override KillTypes killType {
		get {
			return KillTypes.Flatten;
		}
	}

	public override string animationName {
		get {
			return "Platform";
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

    // Update is called once per frame
    void Update () {
	
	}

    void OnTriggerEnter2D(Collider2D collider) {
		
	}
}
