/*
 * Shows ten save slots in a scrolling grid and either saves to or loads from the slot the player
 * clicks, depending on isLoad, which ChangeSaveLoad sets. ShowDialogue creates the slot panels and
 * fills each one from SaveManager through SetDataPanel. The shared PanelButtonCallback reads the
 * slot number back from the clicked panel's name. Loading and overwriting ask for confirmation
 * through DialogController, whose JustVanishAct closes that confirm dialog, while a new save goes
 * straight through and refreshes its panel.
 */
namespace Controller
{
	using UnityEngine;
	using System.Collections.Generic;

	/// <summary>セーブデータのロード・セーブを制御する。インフォメーションパネル最右で呼び出してる</summary>
	public class SaveLoadPanel : DialogBase
	{
		private const string PanelNameBase = "DataPanel";
		/// <summary>
		/// Slot indices run from 0 to SaveSlot-1, and PanelButtonCallback reads only one digit from
		/// each panel name, so this count has to stay at 10 or below.
		/// </summary>
		private const int SaveSlot = 10;
		
		/// <summary>セーブパネルのプレハブ</summary>
		public GameObject dataPanel;
		
		[HideInInspector]public bool isLoad;
		private List<GameObject> panels;
	
		public void ChangeSaveLoad(bool willBeLoad)
		{
			isLoad = willBeLoad;
			
			string label;
			if(willBeLoad) label = "Load";
			else label = "Save";
		
			gameObject.transform.FindChild("SaveOrLoadLabel").GetComponent<UILabel>().text = label;
		}

		/// <summary>
		/// パネルを生成して、数を追加
		/// </summary>
		public override void ShowDialogue()
		{
			base.ShowDialogue();
			GameObject grid = transform.FindChild("Scroll View").FindChild("Grid").gameObject;
		
			panels = new List<GameObject>();
			for(int i = 0; i < SaveSlot; i++)
			{
				GameObject pan = NGUITools.AddChild(grid, dataPanel);
				pan.GetComponent<UISprite>().depth = 1;//ボタンにダイアログを重ねないように。
				// Panels are named DataPanel0 to DataPanel9, and PanelButtonCallback parses this
				// suffix.
				pan.name = PanelNameBase + i.ToString();
				pan.GetComponent<UIButton>().onClick.Add(
					new EventDelegate(() => {PanelButtonCallback();})
				);
				panels.Add(pan);
				SetDataPanel(i);
			}
		}

		/// <summary>iで指定したパネルを更新する。掃除・再利用が効くように普通のメソッド化</summary>
		public void SetDataPanel(int i)
		{
			GameObject panel = panels[i];
			// SetDataPanel indexes panels, so it works only after ShowDialogue has filled the
			// list. Slot 0 is shown as ■ 01 through the two-digit D2 format, and the number is
			// written even for empty slots.
			panel.transform.FindChild("SaveNumberLabel").GetComponent<UILabel>().text = "■ " + (i+1).ToString("D2");
		
			// Empty slots keep the prefab's default date, description and screenshot.
			if(SaveManager.Instance.DoesIndividualSaveExist(i))
			{
				SaveStructure.IndividualSaveInformation info = SaveManager.Instance.LoadIndividualSaveInformation(i);
				panel.transform.FindChild("SaveDateLabel").GetComponent<UILabel>().text = info.savetime.ToString("G");
					string speaker = string.Empty;
					// A non-empty speaker goes on its own line above the caption.
					if(info.current_speaker != string.Empty) speaker = info.current_speaker + "\r\n";
				panel.transform.FindChild("SaveDesctiptionLabel").GetComponent<UILabel>().text = speaker + info.current_caption;
				panel.transform.FindChild("ScreenShotTexture").GetComponent<UITexture>().mainTexture = SaveManager.Instance.LoadIndividualSaveScreenShot(i);
			}
		}

		/// <summary>
		/// 閉じるときに各パネルのフェードを再生する。
		/// </summary>
		public override void HideDialogue()
		{
			base.HideDialogue();
			foreach(GameObject panel in panels)
			{
				TweenAlpha[] alphaTweens = panel.GetComponents<TweenAlpha>();
				foreach(TweenAlpha fadeTween in alphaTweens)
				{
					// Only the first TweenAlpha in group 1 is restarted from its beginning, and
					// any other tweens on the panel are left as they are.
					if(fadeTween.tweenGroup == 1)
					{
						fadeTween.ResetToBeginning();
						fadeTween.PlayForward();
						break;
					}
				}
			}
		}
		
		public override void Vanish()
		{
			// In the Novel scene the side menu is hidden as well before the panel goes away.
			if(Application.loadedLevelName == "Novel")
			{
				SideMenuBar sideMenuBar = GameObject.Find("SideMenuBaseSprite").GetComponent<SideMenuBar>();
				sideMenuBar.Hide();
			}
				
			base.Vanish();
		}
	
		/// <summary>各パネルのボタンに与えられている機能</summary>
		public void PanelButtonCallback()
		{
			string name = UIButton.current.name;
			char numChar = name[name.Length - 1];
			// For DataPanel7 the last character is '7', which gives index 7 and the label #08.
			int pushedButtonIndex = int.Parse(numChar.ToString());
			SaveManager sManager = SaveManager.Instance;
			
			if(isLoad)
			{
				// Clicking an empty slot in load mode does nothing, and no sound plays.
				if(!sManager.DoesIndividualSaveExist(pushedButtonIndex))
				{
					return;
				}
				DialogController dc = Singleton<DialogController>.Instance;
				dc.ShowYesNoDialog("Would you like to load data #" + (pushedButtonIndex+1).ToString("D2") + " ?",
				"OK", () => {
					if(UnityEngine.Application.loadedLevelName == "Novel")
					{
						// In Novel the state loads in place, then both the confirm dialog and this
						// panel close. In Title, StartUp takes over the load and only the confirm
						// dialog closes.
						sManager.LoadIndividualSaveState(pushedButtonIndex, false);
						dc.JustVanishAct();
						Vanish();
					}
					else if(UnityEngine.Application.loadedLevelName == "Title")
					{
						Singleton<StartUp>.Instance.DelegatedLoad(pushedButtonIndex);
						dc.JustVanishAct();
					}
				},
				"Cancel", dc.JustVanishAct);
				SystemSounds.Instance.PlaySystemSound(SystemSoundsEnum.Load);
			}
			
			else//Save
			{
				if(sManager.DoesIndividualSaveExist(pushedButtonIndex))
				{
					DialogController dc = Singleton<DialogController>.Instance;
					dc.ShowYesNoDialog("Would you like to overwrite data #" + (pushedButtonIndex+1).ToString("D2") + " ?",
					"OK", () => {
						SaveManager.Instance.SaveIndividualData(pushedButtonIndex);
						SetDataPanel(pushedButtonIndex);
						dc.JustVanishAct();
					},
					"Cancel", dc.JustVanishAct);
					SystemSounds.Instance.PlaySystemSound(SystemSoundsEnum.Overwrite);
				}
				else
				{
					// An empty slot is saved without asking and without a sound, and then its
					// panel is refreshed.
					SaveManager.Instance.SaveIndividualData(pushedButtonIndex);
					SetDataPanel(pushedButtonIndex);
				}
			}
		}
	}
}
