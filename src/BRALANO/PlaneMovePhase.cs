namespace BRALANO
{
	/// <summary>Phases of the daily-bonus flight, in the order CloudController steps through them.</summary>
	public enum PlaneMovePhase
	{
		PlaneStable,
		PlanePitchUp,
		PlaneRising,
		PlanePitchDown,
		PlaneWaitForResult,
	}
}
