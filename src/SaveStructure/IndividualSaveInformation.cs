using System;

namespace SaveStructure
{
	/// <summary>
	/// Summary information kept for one save slot.
	/// </summary>
	public class IndividualSaveInformation
	{
		public DateTime savetime;
		public string current_caption;
		public string current_speaker;
	}
}
