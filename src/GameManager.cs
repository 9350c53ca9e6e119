/*
 * Switches between the menu and the game and shows or hides the store object. startGame hides Menu
 * and activates Game whatever IsRestart is.
 */
using UnityEngine;

public class GameManager : MonoBehaviour
{
	public static GameManager instance;

	public GameObject Store;
	public GameObject Menu;
	public GameObject Game;

	void Awake()
	{
		instance = this;
	}

	public void showStore(bool show)
	{
		Store.SetActive(show);
	}

	public void startGame(bool IsRestart)
	{
		Menu.SetActive(false);
		Game.SetActive(true);
	}
}
