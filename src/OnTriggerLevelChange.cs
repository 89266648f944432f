/*
 * Loads the changeTo scene when any 2D collider enters its trigger.
 */
using UnityEngine;

public class OnTriggerLevelChange : MonoBehaviour {

	public string changeTo = "level-1";
	

	void OnTriggerEnter2D(Collider2D collider) {
		Application.LoadLevel (changeTo);
	}
}
