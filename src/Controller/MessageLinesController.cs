using UnityEngine;
using Helper;

namespace Controller
{
public class MessageLinesController : TextLinesController
{
	/**
	 * 振り分けた文字の行位置を取得する
	 * 行頭位置を超える場合は改行する
	 * */
	public Vector2 GetPosition(char c)
	{
		CharacterInfo info = characterSet.GetCharacterInfo(c);
		// Breaks the line before placing a character whose right edge would reach lineWidth, so a
		// glyph never runs past the box.
		if(charPosition.x + info.width >= lineWidth) {
			BreakLine();
		}
		
		//キャラクタの位置はユニット単位なので、ピクセルに変換
		Vector2 position = charPosition / Utility.PixelsToUnits;
		charPosition.x += info.width;

		return position;
	}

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
