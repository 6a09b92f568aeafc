namespace Scenario
{
	/// <summary>
	/// A node of a scenario queue. A container wakes (OnAwake) and starts (OnStart) its head, then
	/// updates it each frame until Next, then ends it (OnEnd). OnQuit asks it to finish early (a tap),
	/// OnSkip makes it finish at once after OnAwake.
	/// </summary>
	public interface ScenarioContent
	{
		bool Next { get; }
		void OnAwake();
		void OnStart();
		void OnUpdate();
		void OnQuit();
		void OnSkip();
		void OnEnd();
		int ContentId { get; }
		/// <summary>
		/// Takes the running content id and returns the next free one.
		/// </summary>
		int SetContentId(int sid, int id);
	}

	/// <summary>
	/// Content that a scenario also allows inside other contents.
	/// </summary>
	public interface ScenarioComponent : ScenarioContent
	{
	}

	/// <summary>
	/// An effect that works on a layer of the layer set it is given before it starts.
	/// </summary>
	public interface UnderLayerSet
	{
		Controller.LayerSetController Parent { set; }
	}
}
