/*
 * Loads spaceLevel on Space or escLevelChanger on Escape. Space is checked first when both are
 * pressed in the same frame.
 */
using UnityEngine;

public class KeyLevelChanger : MonoBehaviour {

	public string spaceLevel = "level-1";
	public string escLevelChanger = "level-1";

	// Update is called once per frame
	void Update () {
		if (Input.GetKeyDown (KeyCode.Space)) {

					Application.LoadLevel (spaceLevel);
				} 
				else if (Input.GetKeyDown (KeyCode.Escape)) {
						Application.LoadLevel (escLevelChanger);
				} 
	}
}
