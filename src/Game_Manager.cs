/*
 * One lazily created instance, shared by every scene, carries the chosen level, volume flag and
 * mode across scene loads.
 */
using UnityEngine;

public class Game_Manager {
	
	private static Game_Manager instance;

    public int currentLevel;
	public bool volume;
	
	public int mode;

    private Game_Manager()
    {
    }

    public static Game_Manager Instance
    {
        get
        {
            if (instance == null)
                instance = new Game_Manager();

            return instance;
        }
    }


	public void SavePrefs()
	{
		PlayerPrefs.Save();
	}
	
}
