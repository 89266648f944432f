/*
 * Kill kinds and the interface objects implement to receive one.
 */
using UnityEngine;

public enum KillTypes {
	Shatter, Flatten, Burn, Fall
}

public interface Killable {
	void KillObject(KillTypes killType);
}
