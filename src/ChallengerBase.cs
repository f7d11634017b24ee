/*
 * Describes one challenge: its mode, scenario, weather, medal targets and time limit.
 */
using System;

public class ChallengerBase
{
	public int index;
	public ChallengerType challengerType;
	public ChallengerScenario scenario;
	public RW_Weather weatherCondition;
	public ChallengerTargets targets;
	public float duration;

	/// <summary>
	/// formatValue picks how a score is displayed by mode, and createController picks which
	/// ChallengerController subclass judges that mode.
	/// </summary>
	public enum ChallengerType
	{
		CloseCall,
		FastLand,
		FastTakeoff,
		FastTimeTakeoff,
		FlyPath,
		HedgeHopping,
		HighPoint,
		HighSpeed,
		HitPoint,
		LandingCompetition,
		LateTakeoff,
		Planing,
		ShorterLand,
		Slalom,
		StopHere,
		TakeOffAndLanding,
		Wheeling,
		SoftLand
	}

	/// <summary>
	/// Formats a value using this challenge's own mode.
	/// </summary>
	public string formatValue(float value)
	{
		return formatValue(value, challengerType);
	}

	/// <summary>
	/// Timed modes use Master.FormatTime, so 75.5 gives 1:15.50. FlyPath and LandingCompetition
	/// show a bare whole number. HighSpeed adds kt, SoftLand shows one decimal in m/s, and every
	/// other mode shows whole metres.
	/// </summary>
	public static string formatValue(float value, ChallengerType type)
	{
		switch (type)
		{
			case ChallengerType.FastLand:
			case ChallengerType.FastTimeTakeoff:
			case ChallengerType.Slalom:
			case ChallengerType.StopHere:
			case ChallengerType.TakeOffAndLanding:
				return Master.FormatTime(value);
			case ChallengerType.FlyPath:
			case ChallengerType.LandingCompetition:
				return value.ToString("0", Master.AppCulture);
			case ChallengerType.HighSpeed:
				return value.ToString("0", Master.AppCulture) + " kt";
			case ChallengerType.SoftLand:
				return value.ToString("0.0", Master.AppCulture) + " m/s";
			default:
				return value.ToString("0", Master.AppCulture) + " m";
		}
	}

	/// <summary>
	/// Every mode except SoftLand has a controller; SoftLand reaches the default case and throws
	/// ArgumentException.
	/// </summary>
	public ChallengerController createController()
	{
		switch (challengerType)
		{
			case ChallengerType.CloseCall: return new ChallengerController_CloseCall();
			case ChallengerType.FastLand: return new ChallengerController_FastLand();
			case ChallengerType.FastTakeoff: return new ChallengerController_FastTakeoff();
			case ChallengerType.FastTimeTakeoff: return new ChallengerController_FastTimeTakeoff();
			case ChallengerType.FlyPath: return new ChallengerController_FlyPath();
			case ChallengerType.HedgeHopping: return new ChallengerController_HedgeHopping();
			case ChallengerType.HighPoint: return new ChallengerController_HighPoint();
			case ChallengerType.HighSpeed: return new ChallengerController_HighSpeed();
			case ChallengerType.HitPoint: return new ChallengerController_HitPoint();
			case ChallengerType.LandingCompetition: return new ChallengerController_LandingCompetition();
			case ChallengerType.LateTakeoff: return new ChallengerController_LateTakeoff();
			case ChallengerType.Planing: return new ChallengerController_Planing();
			case ChallengerType.ShorterLand: return new ChallengerController_ShoterLand();
			case ChallengerType.Slalom: return new ChallengerController_Slalom();
			case ChallengerType.StopHere: return new ChallengerController_StopHere();
			case ChallengerType.TakeOffAndLanding: return new ChallengerController_TakeOffAndLanding();
			case ChallengerType.Wheeling: return new ChallengerController_Wheeling();
			default: throw new ArgumentException("no controller for " + challengerType);
		}
	}
}
