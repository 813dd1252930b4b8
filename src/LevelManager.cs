/*
 * Runs one level's clock and shots each frame while the game panel shows and the level is not
 * over: each mouse press costs a bullet, and with bottles left the level ends in GameOver when
 * time runs out or in GameOverBullet when bullets do.
 */
using UnityEngine;

public class LevelManager : MonoBehaviour {

	private static LevelManager instance;

	public static LevelManager Instance
	{
		get { return instance; }
	}

	public int levelBottles;
	public float Remainingtime;
	public bool gameOver;

	void Awake()
	{
		instance = this;
	}

	void Start()
	{
		levelBottles = GameManager.Instance.bottlesNum;
		Remainingtime = GameManager.Instance.levelTime;
	}

	void Update()
	{
		GameManager game = GameManager.Instance;
		if (!game.GamePanel.activeSelf || gameOver)
		{
			return;
		}
		if (Input.GetMouseButtonDown(0))
		{
			game.BulletNum--;
		}
		// Every bottle is down: the time left stays for Reward.
		if (levelBottles <= 0)
		{
			return;
		}
		Remainingtime -= Time.deltaTime;
		// The cast truncates, so 38.97 seconds left shows 38.
		game.countdowntext.text = ((int)Remainingtime).ToString();
		game.fillimage.fillAmount = Remainingtime / game.levelTime;
		if (Remainingtime <= 0)
		{
			gameOver = true;
			game.text2time.SetActive(true);
			game.GameOver();
		}
		else if (game.BulletNum <= 0)
		{
			gameOver = true;
			game.text1Bull.SetActive(true);
			game.GameOverBullet();
		}
	}
}
