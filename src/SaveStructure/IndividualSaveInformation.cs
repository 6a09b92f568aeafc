/*
 * Describes one save slot: when it was saved, the caption and speaker shown then, and a
 * screenshot. The three-argument constructor stamps the current local time.
 */
using System;
using UnityEngine;

namespace SaveStructure
{
	public class IndividualSaveInformation
	{
		public DateTime savetime;
		public string current_caption;
		public string current_speaker;
		public Texture2D screenShot;

		public DateTime savedDate { get { return savetime; } }
		public string BodyText { get { return current_caption; } }

		public IndividualSaveInformation() {}

		public IndividualSaveInformation(string speaker, string bodyText, Texture2D screenShot)
		{
			savetime = DateTime.Now;
			current_speaker = speaker;
			current_caption = bodyText;
			this.screenShot = screenShot;
		}
	}
}
