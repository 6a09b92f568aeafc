/*
 * Holds the variables object that the actions of this game object work on, and skips every
 * SkippableAction component attached to the same game object.
 */
using UnityEngine;

namespace Controller
{
public class ActionController : MonoBehaviour
{
	private ObjectVariables target;

	/**
	 * アクションの中核となる値を渡す
	 * */
	public ObjectVariables variables
	{
		get { return target; }
		set { target = value; }
	}

	/***
	 * 登録されているスキップ可能アクションを呼び出す
	 * */
	public void SkipActions()
	{
		foreach(SkippableAction action in GetActions()) {
			action.Skip();
		}
	}

	/**
	 * 時間を伴うアニメーションを全て取得する
	 * */
	public SkippableAction[] GetActions()
	{
		return GetComponents<SkippableAction>();
	}

}

}
