using UnityEngine;
using Helper;

namespace Controller
{
public class MessageLinesController : TextLinesController
{
	/**
	 * 文字オブジェクトを生成する
	 * 
	 * @param c 文字データ
	 * @param pos 決定位置
	 * */
	public CharactersController Create(char c, Vector2 pos)
	{
		CharactersController line = CreateLine();
		line.Text = "" + c;
		line.transform.localPosition = pos;
		return line;
	}

	//改行は必要ないのでオーバーライドして空メソッドにする
	protected override void AddLine() {}
}
}
