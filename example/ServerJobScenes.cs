using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using static Example.Scenes;

namespace Example
{
	/// <summary>
	/// What the jobs that go through the server add to the scenes: the daily bonus panel, the title's alarm button with its
	/// panel, the shop panel, and the modal panel they and the save panel are built on.
	/// </summary>
	public static class ServerJobScenes
	{
		// The daily bonus panel with its clouds, needle, point meter and dialog button. It fades out (group 1) once its points
		// dialog is closed, and then goes; its meter shows when the flight starts.
		public static GameObject DailyBonus()
		{
			var bonus = Prefab("DailyBonus");
			var cloud = Obj("CloudRistrictPanel", bonus).Add<BRALANO.CloudController>();
			cloud.cloudSpritePrefab = Prefab("CloudSprite", typeof(UISprite), typeof(BRALANO.CloudSprite));
			cloud.needleSprite = Obj("NeedleSprite", bonus, typeof(UISprite));
			cloud.pointMeterPanel = Obj("PointMeterPanel", bonus, typeof(UIPanel));
			Button("DialogButton", bonus, () => { }, "OK");
			bonus.Add<UIPanel>();
			var fade = Tween<TweenAlpha>(bonus, 1);
			fade.to = 0f;
			fade.onFinished.Add(new EventDelegate(() => GameObject.Find("CloudRistrictPanel").GetComponent<BRALANO.CloudController>().VanishDalyBonusPanel()));
			cloud.pointMeterPanel.SetActive(false);
			return bonus;
		}

		// The alarm button beside the title's alarm icon; it opens the alarm panel.
		public static void AlarmButton(GameObject parent)
		{
			var panel = Panel("AlarmPanel", typeof(AlarmPanel));
			var voice = Wheel("VoiceSelection", panel, 7);
			var hour = Wheel("HourSelection", panel, 24);
			var minute = Wheel("MinuteSelection", panel, 12);
			UButton("SampleVoiceButton", panel, go => NGUITools.FindInParents<AlarmPanel>(go).OnSampleVoiceButton());
			UButton("SetButton", panel, go => NGUITools.FindInParents<AlarmPanel>(go).OnSetButton());
			// Page 0 of the voices is the random one.
			panel.GetComponent<AlarmPanel>().Set("voiceSelection", voice.GetComponent<uLUUI.uLUUIScrollSnap>())
				.Set("hourSelection", hour.GetComponent<uLUUI.uLUUIScrollSnap>()).Set("minuteSelection", minute.GetComponent<uLUUI.uLUUIScrollSnap>())
				.Set("characterImage", UObj("CharacterImage", panel).Add<Image>()).Set("alarmSetButtonText", Text("SetButtonText", panel, "Set Alarm"))
				.Set("characterSprites", Sprites("alarm_chara", 7))
				.Set("alarmVoice", new[] { "01", "02", "03", "04", "05", "06" }.Select(n => new AudioClip("alarm_voice" + n)).ToArray());
			var button = UObj("AlarmButton", parent, typeof(Image), typeof(Button));
			var sprites = Sprites("alarm_button", 2);
			button.Add<AlarmButton>().Set("onSprite", sprites[1]).Set("offSprite", sprites[0]).Set("alarmPanelPrefab", panel);
			button.GetComponent<Image>().sprite = sprites[0];
		}

		// A wheel of pages 60 pixels apart downward, turned by a vertical drag.
		static GameObject Wheel(string name, GameObject parent, int pages)
		{
			var wheel = UObj(name, parent, typeof(uLUUI.uLUUIScrollSnap));
			var content = UObj("Content", wheel).GetComponent<RectTransform>();
			for (int i = 0; i < pages; i++) UObj("Page" + i, content.gameObject).transform.localPosition = new Vector3(0, -60 * i, 0);
			wheel.Add<ScrollRect>().content = content;
			return wheel;
		}

		// The shop panel that the route-select panel opens: a row per passport (innerId 0-2) and the club house (100).
		public static GameObject ShopPanel()
		{
			var panel = Panel("ShopPanel", typeof(BRALANOShopPanel));
			var items = UObj("ShopItems", panel);
			items.SetActive(false);
			var indicator = UObj("DiscountIndicator", panel).Add<Image>();
			indicator.gameObject.SetActive(false);
			var buttons = new List<BRALANOShopItemButton>();
			var names = new[] { "Kotori", "Amane", "Others", "ClubHouse" };
			var ids = new[] { 0, 1, 2, 100 };
			for (int i = 0; i < names.Length; i++) {
				var row = UObj(names[i] + "Item", items);
				buttons.Add(row.Add<BRALANOShopItemButton>().Set("innerId", ids[i]).Set("comingSoonSprite", Sprites("comingsoon", 1)[0])
					.Set("button", UObj("BuyButton", row).Add<Button>()).Set("text", Text("PriceText", row))
					.Set("nameText", Text("NameText", row, names[i])).Set("image", UObj("Image", row).Add<Image>())
					.Set("discountImage", UObj("DiscountImage", row).Add<Image>()).Set("discountIndicatorImage", indicator));
			}
			var discounts = Sprites("discount", 3);
			panel.GetComponent<BRALANOShopPanel>().Set("shopItemsRoot", items).Set("itemButtons", buttons)
				.Set("discount33", discounts[0]).Set("discount66", discounts[1]).Set("discountSP", discounts[2]);
			UButton("RestoreButton", panel, go => NGUITools.FindInParents<BRALANOShopPanel>(go).OnRestoreButton());
			return panel;
		}

		// A modal panel prefab: its title and its close button.
		public static GameObject Panel(string name, params Type[] types)
		{
			var panel = Prefab(name, new[] { typeof(RectTransform), typeof(BRALANOModalPanelBase) }.Concat(types).ToArray());
			panel.GetComponent<BRALANOModalPanelBase>().Set("titleText", Text("TitleText", panel));
			UButton("CloseButton", panel, go => NGUITools.FindInParents<BRALANOModalPanelBase>(go).Close());
			return panel;
		}

		// Blank sprites named prefix0, prefix1, ...
		static Sprite[] Sprites(string prefix, int count)
		{
			var sprites = new Sprite[count];
			for (int i = 0; i < count; i++) sprites[i] = new Sprite { name = prefix + i };
			return sprites;
		}
	}
}
