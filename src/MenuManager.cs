using UnityEngine;

/// <summary>
/// Shows one of the menus at a time, stepping through them in order.
/// </summary>
public class MenuManager : MonoBehaviour
{
	public GameObject[] menus;
	public int currentMenu;

	public void SwitchNextMenu()
	{
		ShowMenu(currentMenu + 1);
	}

	public void SwitchPreviousMenu()
	{
		ShowMenu(currentMenu - 1);
	}

	private void ShowMenu(int index)
	{
		menus[currentMenu].SetActive(false);
		currentMenu = index;
		menus[currentMenu].SetActive(true);
	}
}
