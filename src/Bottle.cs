using UnityEngine;

public class Bottle : MonoBehaviour {

	// The player's shot lands on this bottle.
	void OnMouseDown()
	{
		if (GameManager.Instance.GamePanel.activeSelf)
		{
			gameObject.SetActive(false);
			GameManager.Instance.OnBottleHit();
		}
	}
}
