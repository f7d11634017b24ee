/// <summary>
/// Global flag telling whether path recording is on.
/// </summary>
public static class PathRecorder
{
	public static bool recordActive;
}
