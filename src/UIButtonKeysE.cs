/*
 * Declares a subclass of UIButtonKeys in the UI namespace that adds nothing to it.
 */
namespace UI
{
	public class UIButtonKeysE : UIButtonKeys
	{
	}
}
