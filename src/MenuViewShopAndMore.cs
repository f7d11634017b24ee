/// <summary>
/// Static values shared between menus for the shop view.
/// </summary>
public class MenuViewShopAndMore : MenuView
{
	public static string SourceMenu;

	public static int ProductID;

	public static int TargetPanel;
}
