/// <summary>
/// Names three game states: playing, game over and win.
/// </summary>
public enum eGameState
{
	PLAYING,
	GAMEOVER,
	WIN
}
