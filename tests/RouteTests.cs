using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The route select: each route button follows the progress limit, the passports and the scenarios entered.
public class RouteTests
{
	static void Set(object target, string field, object value)
	{
		for (var t = target.GetType(); ; t = t.BaseType) {
			var f = t.GetField(field, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly);
			if (f != null) { f.SetValue(target, value); return; }
		}
	}

	static T Child<T>(string name, GameObject parent) where T : Component
	{
		var go = new GameObject(name);
		go.transform.parent = parent.transform;
		return go.AddComponent<T>();
	}

	// A route button as the scene has it: its image with the normal sprite, the button, the badge and the texts.
	static T Route<T>(string name, GameObject parent, Sprite locked) where T : Component
	{
		var go = Child<Image>(name, parent).gameObject;
		go.GetComponent<Image>().sprite = new Sprite();
		go.AddComponent<Button>();
		var route = go.AddComponent<T>();
		Set(route, "unavailableSprite", locked);
		if (route is BRALANOCommonRouteButton) {
			Set(route, "titleText", Child<Text>("Title", go));
		} else {
			Set(route, "shopImage", Child<Image>("Shop", go));
			Set(route, "nameText", Child<Text>("Name", go));
			Set(route, "progressText", Child<Text>("Progress", go));
		}
		return route;
	}

	// Inactive objects show no components to GetComponentInChildren.
	static bool Shown(Component c, string child)
	{
		return c.transform.FindChild(child).GetComponentInChildren<Transform>() != null;
	}

	static string State(BRALANOCharaRouteButton route, Sprite locked)
	{
		if (route.GetComponent<Image>().sprite == locked) return "locked";
		if (Shown(route, "Shop")) return "not bought";
		return route.GetComponent<Button>().interactable ? "playable" : "bought";
	}

	[Fact]
	public void RouteButtonsFollowProgressPassportsAndEnteredScenarios()
	{
		EngineHost.Reset();
		SaveManager.Instance.nonConsumableItems.Clear();
		SaveManager.Instance.nonConsumableItems.Add("passport0");
		RouteSelectPanel.ProgressLimit = 5;
		var locked = new Sprite();
		var canvas = new GameObject("Canvas");
		canvas.AddComponent<uLUUI.uLUUIRoot>();
		var shop = EngineHost.CreatePrefab("ShopPanel");
		Set(shop.AddComponent<BRALANOModalPanelBase>(), "titleText", Child<Text>("Title", shop));

		var panelObject = new GameObject("RouteSelectPanel");
		panelObject.transform.parent = canvas.transform;
		var routes = new BRALANOCharaRouteButton[4];
		var names = new[] { "kotori", "amane", "ageha", "twins" };
		for (int i = 0; i < 4; i++) {
			routes[i] = Route<BRALANOCharaRouteButton>(names[i], panelObject, locked);
			routes[i].passportId = i;
			Set(routes[i], "routeId", i);
		}
		var common = new[] { "wh", "jc", "fc" };
		var panel = panelObject.AddComponent<RouteSelectPanel>();
		foreach (var n in common) Set(panel, n, Route<BRALANOCommonRouteButton>(n, panelObject, locked));
		for (int i = 0; i < 4; i++) Set(panel, names[i], routes[i]);
		Set(panel, "shopPanelPrefab", shop);
		EngineHost.Step();

		Assert.Equal(new[] { "bought", "not bought", "locked", "locked" }, System.Array.ConvertAll(routes, r => State(r, locked)));
		Assert.False(Shown(routes[2], "Name"));
		Assert.True(panelObject.transform.FindChild("wh").GetComponent<Button>().interactable);
		Assert.False(panelObject.transform.FindChild("jc").GetComponent<Button>().interactable);

		// A route not bought opens the shop; what is bought and entered there shows once it closes.
		Assert.True(UIHost.Click(routes[1].gameObject));
		var opened = canvas.transform.FindChild("ShopPanel(Clone)");
		Assert.Equal("Shop", opened.FindChild("Title").GetComponent<Text>().text);
		SaveManager.Instance.nonConsumableItems.Add("passport1");
		BRALANOProgressUtil.StepIn("co2_001");
		opened.GetComponent<BRALANOModalPanelBase>().Close();
		Assert.Equal(new[] { "playable", "playable", "locked", "locked" }, System.Array.ConvertAll(routes, r => State(r, locked)));
		Assert.False(UIHost.Click(routes[2].gameObject));
	}
}
