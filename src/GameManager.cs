using UnityEngine;

/// <summary>
/// Keeps the game state, and plays, mutes or unmutes the click sound and the music.
/// </summary>
public class GameManager : MonoBehaviour
{
	public enum GameState
	{
		MAINMENU, GAMEPLAY, PAUSED, STORE, FREECOINS, UNLOCKALLLEVELS, LOCKEDLEVELUNLOCK, LEVELNOTUNLOCKED
	}

	public enum SoundState
	{
		BUTTONCLICKSOUND, MUTESOUND, UNMUTESOUND, MUTEMUSIC, UNMUTEMUSIC
	}

	public bool CPShown;
	public GamePlayManager gameplayScript;
	public AudioSource clickSound;
	private GameState currentState = GameState.MAINMENU;

	/// <summary>
	/// The music is the AudioSource of the "SoundManager" object.
	/// </summary>
	public AudioSource Music
	{
		get { return GameObject.Find("SoundManager").GetComponent<AudioSource>(); }
	}

	void Start()
	{
		clickSound.mute = !UserPrefs.isSound;
		Music.mute = !UserPrefs.isMusic;
	}

	public GameState GetCurrentGameState()
	{
		return currentState;
	}

	public void ChangeState(GameState state)
	{
		currentState = state;
	}

	public void ChangeState(SoundState sound)
	{
		switch (sound)
		{
		case SoundState.BUTTONCLICKSOUND:
			clickSound.Play();
			break;
		case SoundState.MUTESOUND:
		case SoundState.UNMUTESOUND:
			clickSound.mute = sound == SoundState.MUTESOUND;
			break;
		default:
			Music.mute = sound == SoundState.MUTEMUSIC;
			break;
		}
	}

	public void ChangeState(SoundState sound, GameState state)
	{
		ChangeState(sound);
		ChangeState(state);
	}
}
