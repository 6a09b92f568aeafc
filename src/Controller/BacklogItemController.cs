/*
 * Fills one backlog entry: the speaker's name framed by bracket characters, the text lines, a
 * character set and color shared by both text parts, and a pixel-to-unit scale applied at Start.
 */
using System.Collections.Generic;
using Helper;
using UnityEngine;

namespace Controller
{
public class BacklogItemController : MonoBehaviour
{
	[SerializeField]
	CharactersController speaker;

	[SerializeField]
	TextLinesController textLines;

	[SerializeField]
	string speakerBracket = "【】";

	public string Speaker
	{
		set
		{
			if (value != null)
			{
				var speakerWithBracket = value;
				if (speakerBracket.Length >= 2)
				{
					// The first two characters of speakerBracket frame the name, so "Name" becomes
					// "【Name】". With fewer than two characters, the name is shown bare.
					speakerWithBracket = speakerBracket[0] + speakerWithBracket + speakerBracket[1];
				}
				speaker.Text = speakerWithBracket;
			}
			else
			{
				speaker.renderer.enabled = false;
			}
		}
	}

	public List<string> Text
	{
		set 
		{
			// Each string is one line: its characters are added one at a time, followed by a line
			// break.
			foreach (var line in value)
			{
				foreach (var item in line)
				{
					textLines.Add(item);
				}
				textLines.BreakLine();
			}
		}
	}

	public CharacterSet CharacterSet
	{
		set 
		{
			if (speaker != null)
			{
				speaker.CharacterSet = value;
			}
			if (textLines != null)
			{
				textLines.CharacterSet = value;
			}
		}
	}

	public Color Color
	{
		set 
		{
			if (speaker != null)
			{
				speaker.Color = value;
			}
			if (textLines != null)
			{
				textLines.Color = value;
			}
		}
	}
	
	void Awake()
	{
	}

	void Start()
	{
		// Only x and y are scaled, and z stays 1.
		var scale = Vector3.one;
		scale.x = Utility.PixelsToUnits;
		scale.y = Utility.PixelsToUnits;
		
		speaker.gameObject.transform.localScale = scale;
		textLines.gameObject.transform.localScale = scale;
	}
}

}
