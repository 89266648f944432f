/*
 * Contract for objects whose speed can be scaled and that can kill another object.
 */
using UnityEngine;

interface TimeManagable {
	void ChangeSpeed(float speedMultiplier);
	void SendKillObjectMessage(GameObject gObject);
}
