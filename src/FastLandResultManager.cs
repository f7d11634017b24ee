/*
 * Fills the fast-land result panel from the current play box. Both entry points share the same
 * setup (new-record badge, two report columns, point total) and then set a success or failure
 * headline.
 */
using System;
using System.Linq;
using UnityEngine;

public class FastLandResultManager : MonoBehaviour
{
	public UILabel resultText;
	
	public UILabel group1;
	public UILabel group2;
	public UILabel currentPoint;
	public UILabel newRecords;

	public void InitForFailLanding()
	{
		commonTasks();
		resultText.text = Localization.Get("fastland_result_fail_debrief");
	}
	
	public void InitForSuccessLanding()
	{
		commonTasks();
		resultText.text = Localization.Get("fastland_result_success");
	}
	
	void commonTasks()
	{
		newRecords.gameObject.SetActive( Master.currentPlayBox.fastland.NewRecord );
		
		FastLand.FastLandReportStrings reports = Master.currentPlayBox.fastland.getLandsPointReports();
		
		group1.text = reports.col1;
		group2.text = reports.col2;
		// The total is the sum of every value in landPoints, formatted with the app culture into
		// the localized template.
		currentPoint.text = String.Format(Master.AppCulture, Localization.Get("fastland_result_currentpoint"), Master.currentPlayBox.fastland.landPoints.Sum());
	}
}
