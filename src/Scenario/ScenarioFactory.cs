/*
 * Maps XML element names to scenario objects in three tiers. CreateContent handles top-level
 * content and falls back to CreateComponent, which in turn falls back to CreateEffect. Text nodes
 * become message text and comment nodes become null. Any other unknown name throws, so a bad tag
 * stops the scenario from being built.
 */
using System.Xml;

namespace Scenario
{
	/// <summary>
	/// シナリオコンテンツ構築メソッド
	/// </summary>
	public class ScenarioFactory
	{
		/// <summary>
		/// シナリオをノードを元に作成する。
		/// </summary>
		/// <returns>シナリオコンテンツ</returns>
		/// <param name="node">シナリオノード</param>
		public static ScenarioContent CreateContent(XmlNode node){
			// Tags matched here are recognised only where CreateContent is used, for example
			// directly under a scenario, but not inside a layer set.
			switch (node.Name) {
			case "word":
				return new Word (node);
			case "jump":
				return new Jump (node);
			case "eval":
				return new Eval (node);
			case "select":
				return new Select (node);
			case "switch":
				return new Switch (node);
			default:
				return CreateComponent (node);
			}
		}

		/// <summary>
		/// 名前付きコンポーネントを作成する。
		/// </summary>
		/// <returns>名前付きコンポーネント</returns>
		/// <param name="node">XMLノード</param>
		public static ScenarioComponent CreateComponent(XmlNode node)
		{
			switch (node.Name) {
			case "thread":
				return new Thread(node);
			case "join":
				return new Join(node);
			case "skip":
				return new Skipping(node);
			case "layerset":
				return new LayerSet(node);
			default:
				return CreateEffect (node);
			}
		}

		/// <summary>
		/// シナリオ効果ノードを作る
		/// </summary>
		/// <returns>ノードを含んだ名前付きコンポーネント</returns>
		/// <param name="node">XML、<transition />や<Bgm />などが入る</param>
		public static ScenarioEffect CreateEffect(XmlNode node)
		{
			// Text nodes are checked before the name, because their Name is "#text" rather than a
			// tag name.
			if (node is XmlText) {
				return new MessageText (node as XmlText);
			}

			switch (node.Name) {
			case "br":
				return new BreakLine();
			case "window":
				return new Window (node);
			case "layer":
				return new Layer (node);
			case "act":
				return new Act (node);
			case "transition":
				return new Transition (node);
			case "quakeall":
				return new QuakeAll (node);
			case "sound":
				return new Sound (node);
			case "bgm":
				return new Bgm (node);
			case "wait":
				return new Wait (node);
			case "debug":
				return new DebugConsole (node);
			case "unload":
				return new Unload (node);
			case "#comment":
				// Callers must accept null here; Push ignores it.
				return null; // skip
			default:
				throw new UnityEngine.UnityException("No such XMLtag: " + node.Name);
			}
		}
	}
}
