/*
 * Animates one cloud that CloudController sets up through SetSpriteKindOfCloud and DelayFrame,
 * then moves with Spread once per frame. After waiting DelayFrame calls, each Spread moves,
 * enlarges and fades the cloud. When the next fade step would take alpha below zero, it asks the
 * CloudController on CloudRistrictPanel for a replacement and destroys itself.
 */
using UnityEngine;

namespace BRALANO
{
	public class CloudSprite : MonoBehaviour 
	{
		#region インターフェース
		/// <summary>
		/// 移動させる遅延時間を設定する
		/// </summary>

		public int DelayFrame
		{
			get {
				return delayFrame;
			}
			set {
				delayFrame = value;
			}
		}

		public void SetSpriteKindOfCloud(bool isNear, int number, float baseX, float baseY)
		{	//よわい引数を正す
			isNearCloud = isNear;
			string name="cloud";
			baseXVerocity = baseX;
			baseYVerocity = baseY;
			// Near clouds use names with an extra 1 and get 3 added to the size of their x speed,
			// away from zero.
			if(isNear)
			{
				name += "1";
				if(baseX > 0)
					baseXVerocity +=3;
				else
					baseXVerocity -= 3;
			}
			// For example, near number 2 gives "cloud13" and far number 2 gives "cloud3".
			name += (number+1).ToString();	//ここのintの二次利用やめない？
			//set image
			var sprite = base.gameObject.GetComponent<UISprite>();
			sprite.spriteName = name;
			sprite.MakePixelPerfect();
			sprite.SetDimensions(Mathf.Abs(Mathf.FloorToInt((sprite.drawingDimensions.x - sprite.drawingDimensions.z)*2)),
			                     Mathf.Abs(Mathf.FloorToInt((sprite.drawingDimensions.y - sprite.drawingDimensions.w)*2)));
			//大きさ設定
			base.gameObject.transform.localScale = Vector3.zero;
			currentScale = 0;
			// scaleFactor is taken from the speed before the near adjustment, so a faster base
			// vector makes the cloud grow and fade faster.
			scaleFactor = Mathf.Sqrt(baseX*baseX + baseY*baseY);
		}
		#endregion

		#region MonoBehaviour
		// Use this for initialization
		private void Start () 
		{
			sprite = base.gameObject.GetComponent<UISprite>();
			if(isNearCloud)	//最近だけ薄くしとこ
				sprite.alpha = 0.5f;
		}
		#endregion
		
		#region Update Method
		public void Spread(float c)
		{
			if(delayFrame > 0)
			{	//まだ待たなければ
				delayFrame--;
				return;
			}

			//大きさ＆移動
			//雲が小さすぎるか遠すぎるかしたら場合削除、同時にbaseの方へ通達、新規生成を促す
			if(sprite.alpha - 0.0033f*scaleFactor< 0)	//もしこうしてくるまで目に見えないのがダメだったら、一番数の小さなのからじゃなくて多いとこから削ります
			{
				//基底呼的あれやこれやで参照アタエタマエー
				GameObject.Find("CloudRistrictPanel").GetComponent<CloudController>().GenerateNewCloud(this);
				Destroy(base.gameObject);	//自身の破壊
			}
			base.gameObject.transform.localPosition += new Vector3(baseXVerocity, baseYVerocity, 0);	//移動

			currentScale += 0.05f*scaleFactor;	
			if(isNearCloud)
				sprite.alpha -= 0.0033f*scaleFactor;	//急な加速で消える
			else
				sprite.alpha -= 0.0099f*scaleFactor;	//はやい
			base.gameObject.transform.localScale = new Vector3(currentScale,currentScale,currentScale);//拡大
		}

		public void SlideInPitchAction(float yDelta)
		{
			centerY += yDelta;
			baseYVerocity += yDelta*2;
		}
		#endregion

		#region Fields
		bool isNearCloud;

		float current;
		float baseXVerocity;
		float baseYVerocity;
		int delayFrame;
		float currentScale;
		float scaleFactor;	//対側のベクトルをいくらにするか

		UISprite sprite;

		float centerY;

		#endregion
	}
}
