using UnityEngine;

/// <summary>
/// Runs one level: registers itself with GameManager when the level loads, before the HUD is
/// enabled, and puts the game into GAMEPLAY when the level starts.
/// </summary>
public class GamePlayManager : MonoBehaviour
{
	public HUDMenuEventListner HUD;

	void OnEnable()
	{
		SingeltonBase<GameManager>.Instance.gameplayScript = this;
	}

	void Start()
	{
		SingeltonBase<GameManager>.Instance.ChangeState(GameManager.GameState.GAMEPLAY);
	}
}
