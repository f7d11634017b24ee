/*
 * Menu view for scenario menus that can also switch to the Home view.
 */
using UnityEngine;
using UI;


public class MenuViewWithScenarios : MenuView
{
    public ScenarioMenu[] scenariosMenus;
    public UIButtonKeysE btnHome;
    public UIButtonKeysE btnNext;
    public UIButtonKeysE btnPrev;

    public void Home()
    {
        MenuMaster.instance.LoadView("Home");
    }

    public override void InitView()
    {
        foreach (var sc in scenariosMenus)
        {
            // Purchase states are refreshed before base.InitView runs.
            sc.refreshPurchaseState();
        }
        base.InitView();
    }
}
