using UnityEngine;

public class StartGame : MonoBehaviour
{
	public string spaceLevel = "ComicLevel";
	
	// Use this for initialization
	void Start ()
	{
	
	}
	
	// Update is called once per frame
	void Update ()
	{
		// Space is checked first, so if both keys go down in one frame the level loads and Escape
		// is ignored.
		if(Input.GetKeyDown(KeyCode.Space))
		{
			Application.LoadLevel(spaceLevel);
		}
		else 
		if(Input.GetKeyDown(KeyCode.Escape))
		{
			Application.Quit();
		}
	}
}
