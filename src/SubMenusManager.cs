using UnityEngine;

/// <summary>
/// Keeps the objects that the sub-menus share; here, the level's HUD.
/// </summary>
public class SubMenusManager : MonoBehaviour
{
	public GameObject hud;

	public void SetHud(GameObject hud)
	{
		this.hud = hud;
	}
}
