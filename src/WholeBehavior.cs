/*
 * A MainTimeManaged object that hands any object entering its 2D trigger to SendKillObjectMessage,
 * reporting Fall as its kill type.
 */
using UnityEngine;

public class WholeBehavior : MainTimeManaged {

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	}
	
	void OnTriggerEnter2D(Collider2D collider)
	{
		SendKillObjectMessage(collider.gameObject);
	}

	public override KillTypes killType {
		get {
			return KillTypes.Fall;
		}
	}

	/// <summary>
	/// This and the overrides below all return null, so this object supplies no animation,
	/// animator, audio source name or killing source name.
	/// </summary>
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
			return null;
		}
	}

	public override string _killingSourceName {
		get {
			return null;
		}
	}
}
