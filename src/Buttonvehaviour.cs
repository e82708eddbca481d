/*
 * Public handlers that load a scene by build index or name, or quit the application.
 */
using UnityEngine;

public class Buttonvehaviour : MonoBehaviour {

	public void NextLevelButton(int index)
	{		
		Application.LoadLevel(index);
	}
	
	public void NextLevelButton(string levelName)
	{
		Application.LoadLevel(levelName);		
	}

	
	public void ShutDownGame()
	{
		
		Application.Quit();

	}
	
}
