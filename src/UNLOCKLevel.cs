/*
 * Each time its object is enabled, it rereads saved coins and apples and opens the first
 * UnlockedLevels level buttons (one when nothing is saved), closing the rest.
 */
using UnityEngine;
using UnityEngine.UI;

public class UNLOCKLevel : MonoBehaviour {

	private static UNLOCKLevel instance;

	public static UNLOCKLevel Instance
	{
		get { return instance; }
	}

	public int coins01;
	public int Apple02;

	public Button[] levelButtons;

	void Awake()
	{
		instance = this;
	}

	// Each time the level panel opens.
	void OnEnable()
	{
		coins01 = PlayerPrefs.GetInt("Coins");
		Apple02 = PlayerPrefs.GetInt("Apples");
		for (int i = 0; i < levelButtons.Length; i++)
		{
			levelButtons[i].interactable = i < PlayerPrefs.GetInt("UnlockedLevels", 1);
		}
	}
}
