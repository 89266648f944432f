/*
 * Holds the static integer constants START, WIN, LOOSE and COMICS and a settable LEVEL.
 */
using UnityEngine;


public class Level {
	
	public static int START = 3, WIN = 1, LOOSE = 2 , COMICS = 4;
	public static int LEVEL;
	
}
