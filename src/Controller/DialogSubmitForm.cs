/*
 * Checks and sends a support contact form. OnSendButton reads the "Mail address" and "Body" child
 * labels and stops with an error dialog and sound if either is empty. Otherwise it asks for
 * confirmation, and only the OK choice passes both texts to NovelAPI.SendContact. The success
 * callback shows a thank-you dialog whose OK closes this form, and the error callback shows a
 * network error.
 */
namespace Controller
{
	using UnityEngine;
	using LanmeTia;
	using LanmeTia.Json;
	using System;
	using System.Collections.Generic;

	public class DialogSubmitForm : DialogBase
	{
		public void OnSendButton()
		{
			DialogController dc = Singleton<DialogController>.Instance;

			List<EventDelegate> okFunc = new List<EventDelegate>()
			{
				new EventDelegate(
					() => {
						Singleton<DialogController>.Instance.HideAndVanishDialog();
						Singleton<DialogController>.Instance.HideScreen();
					}
				)
			};

			if(this.transform.FindChild("Mail address").GetComponent<UILabel>().text.Length == 0)
			{
				dc.ShowYesDialog("Mail Address is empty.", "OK", dc.JustVanishAct);
				SystemSounds.Instance.PlaySystemSound(SystemSoundsEnum.GeneralError);
				return;
			}

			if(this.transform.FindChild("Body").GetComponent<UILabel>().text.Length == 0)
			{
				dc.ShowYesDialog("Message Body is empty.", "OK", dc.JustVanishAct);
				SystemSounds.Instance.PlaySystemSound(SystemSoundsEnum.GeneralError);
				return;
			}

			// The labels are read again when OK runs, not taken from the checks above, so the sent
			// text is whatever the labels hold at that moment.
			Action act = () => {
				NovelAPI.SendContact(
				this.transform.FindChild("Mail address").GetComponent<UILabel>().text,
				this.transform.FindChild("Body").GetComponent<UILabel>().text,
				(DataDefault s) => {
					dc.ShowYesDialog(
						"The message has been sent. Thank you for your cooperation.",
						"OK",
						() => {dc.JustVanishAct(); HideDialogue();}
					);
				},
				(string e) => dc.ShowYesDialog("Network Connection Error", "OK", dc.JustVanishAct));
				// Hides the confirmation dialog once the request has been started; the outcome is
				// reported only through the success or error callback dialogs.
				dc.HideAndVanishDialog();
			};

			dc.ShowYesNoDialog(
				"Do you send the message to support?",
				"OK", act,
				"Cancel", dc.JustVanishAct
			);
		}
	}
}
