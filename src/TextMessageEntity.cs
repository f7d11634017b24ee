/// <summary>
/// Pairs a localization key with seconds; Show sends the key's translation and the seconds to
/// GUIMessage.
/// </summary>
public class TextMessageEntity
{
	public string key;
	public float seconds;

	public TextMessageEntity(string _key, float _seconds)
	{
		key = _key;
		seconds = _seconds;
	}

	public void Show()
	{
		Manager.instance.GUIMessage.Show(Localization.Get(key), seconds);
	}
}
