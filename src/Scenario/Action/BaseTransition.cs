using UnityEngine;
using System.Xml;

namespace Scenario.Action
{
	// 画面遷移演出の共通処理
	public abstract class BaseTransition
	{
		/// <summary>
		/// フレームごとの演出を初期化し、アタッチする
		/// </summary>
		/// <returns>アタッチしたQuittableAtionのインスタンス</returns>
		/// <param name="main">変更前の表示管理オブジェクト</param>
		/// <param name="next">変更後の表示管理オブジェクト</param>
		/// <param name="paddingTime">演出開始の待ち時間[秒]</param>
		/// <param name="duration">演出にかかる時間[秒]</param>
		public abstract Controller.SkippableAction Start(
			Controller.LayerSetController main,
			Controller.LayerSetController next,
			float duration,
			float paddingTime);
		/// <summary>
		/// スキップ時の変更を行う
		/// </summary>
		/// <param name="main">変更前の表示管理オブジェクト</param>
		/// <param name="next">変更後の表示管理オブジェクト</param>
		public abstract void Immediate (Controller.LayerSetController main, Controller.LayerSetController next);

		/// <summary>
		/// Read from the "name" attribute; null when the attribute is absent.
		/// </summary>
		private readonly string name;

		/// <summary>
		/// XMLから演出を初期化する
		/// </summary>
		/// <param name="node">XML</param>
		public BaseTransition(XmlNode node)
		{
			name = XMLHelper.attrString (node, "name");
		}

		/// <summary>
		/// 演出名
		/// </summary>
		/// <value>演出名</value>
		public string Name
		{
			get
			{
				return name;
			}
		}
	}
} // namespace Scenario.Action
