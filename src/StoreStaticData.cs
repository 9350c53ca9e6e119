/*
 * Maps a character index, 0 to 2, to its profile sprite name.
 */
using UnityEngine;

public class StoreStaticData : MonoBehaviour
{
	public static StoreStaticData Instance;

	public string[] CharacterProfileImages = { "dad_profile", "mom_profile", "kid_profile" };

	void Awake()
	{
		Instance = this;
	}

	public string getCharacterProfileImage(int character)
	{
		return CharacterProfileImages[character];
	}
}
