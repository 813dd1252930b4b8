// Stand-in for the native share plug-in, which has no phone to share from here: it logs what would be shared.
using UnityEngine;

public static class SocialNetworks
{
	public static void ShareURL(string title, string url)
	{
		Debug.Log("Share " + title + " " + url);
	}
}
