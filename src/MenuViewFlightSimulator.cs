/*
 * Declares a menu view that adds no members of its own, so all its behavior comes from
 * MenuViewWithScenarios.
 */
using UnityEngine;

public class MenuViewFlightSimulator : MenuViewWithScenarios
{
}
