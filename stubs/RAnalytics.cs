// Stand-in for the analytics service (not rebuilt): design events are recorded in a list.
using System.Collections.Generic;

public class RAnalytics
{
	public static List<string[]> designEvents = new List<string[]>();

	public static void DesignEvents(string category, string action, string label, object value, object extra)
	{
		designEvents.Add(new string[] { category, action, label });
	}
}
