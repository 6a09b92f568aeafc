/*
 * Runs a bonus screen in which clouds fly outward while a dial needle turns to a score. Start
 * fills a far list of 8 clouds and a near list of 10, and makes DialogButton start the roulette.
 * Each Update moves clouds and steps planeMovePhase from PlanePitchUp through PlaneRising and
 * PlanePitchDown to PlaneWaitForResult. A fading cloud calls the public GenerateNewCloud, which
 * puts a new cloud in its slot. centerY and currentPlaneAngle are shared by the phases and by new
 * clouds.
 */
using UnityEngine;
using System.Collections.Generic;
using Controller;

namespace BRALANO
{
	public class CloudController : MonoBehaviour 
	{
		#region インターフェース


		//entities
		public GameObject cloudSpritePrefab;
		public GameObject needleSprite;
		public GameObject pointMeterPanel;

		public int GainingPoint{
			get {
				return 0;
			}
			set {
				gainingPoint = value;
			}
		}

		// Use this for initialization
		private void Start ()
		{	//変数初期化
			centerY = 0;
			currentPlaneAngle = 0;
			planeMovePhase = PlaneMovePhase.PlaneStable;

			//集合阿姨
			farCloudList = new List<CloudSprite>();
			nearCloudList = new List<CloudSprite>();

			//雲を詰める
			for(int i=0; i<8; i++)
				farCloudList.Add(GenerateNewCloud(false, i) );
			for(int i=0; i<10; i++)
				nearCloudList.Add(GenerateNewCloud(true, i) );

			var list = new List<EventDelegate>();
			// The click starts the roulette and destroys the button, so it cannot start a second
			// time; assigning the list replaces any handlers the button had.
			list.Add(new EventDelegate(() => {
				StartRoulette();
				Destroy(base.transform.parent.FindChild("DialogButton").gameObject);
			}));
			base.transform.parent.FindChild("DialogButton").GetComponent<UIButton>().onClick = list;	//この処理は汚すぎて他の場所でやっていいのかわからない
		}

		// Update is called once per frame
		private void Update ()
		{	//雲を動かす。雲たちに力を分けアタエタマエー
			// Only the first four far entries and the first five near entries are moved here each
			// frame.
			for(int i=0; i<4; i++)
				farCloudList[i].Spread(centerY);
			for(int i=0; i<5; i++)
				nearCloudList[i].Spread(centerY);

			switch(planeMovePhase)
			{
			case PlaneMovePhase.PlaneStable:
				//停止中。別に処理いらないお
				break;

			case PlaneMovePhase.PlanePitchUp:
				//1→2でだんだん機首が上がってくのを実装する
				currentPlaneAngle -= 0.05f;
				// The angle falls by 0.05 each frame, so -5 is reached after 100 frames; deltaY is
				// the sine of the angle in degrees, about -0.0009 on the first frame, and it
				// shifts centerY, the needle and the clouds' vertical speed.
				float deltaY = Mathf.Sin(currentPlaneAngle/180*Mathf.PI);
				
				centerY += deltaY * 5.0f;
				needleSprite.transform.Rotate(new Vector3(0,0,deltaY*2));
				if(currentPlaneAngle <= -5)
				{
					planeMovePhase = PlaneMovePhase.PlaneRising;
					Debug.Log("Rising Phase");
				}
				else
				{	//位置をずらす
					AllCloudSlideInPitchAction(deltaY * 0.5f);
				}
				break;

			case PlaneMovePhase.PlaneRising:
				//示した得点まであがる
				var rotation = needleSprite.transform.localRotation;
				var euler = rotation.eulerAngles;
				// Each score step is 30 degrees on the dial, so an index of 2 stops the needle
				// once its z angle falls below 300.
				if(euler.z < 360-finalScoreIndex*30)
				{	//止まる
					Debug.Log("Rising Finished");
					planeMovePhase = PlaneMovePhase.PlanePitchDown;
				}
				else
				{
					centerY -= 0.083f;
					needleSprite.transform.Rotate(new Vector3(0,0,-0.5f));
				}
				break;

			case PlaneMovePhase.PlanePitchDown:
				//4→5でだんだ機首が下を向いていく
				currentPlaneAngle += 0.05f;
				// The angle climbs back by 0.05 each frame, so this phase also takes about 100
				// frames before the result dialog.
				float deltaY2 = Mathf.Sin(currentPlaneAngle/180*Mathf.PI);
				
				centerY += deltaY2 * 5.0f;
				if(currentPlaneAngle >= 0)
				{//おわり
					planeMovePhase = PlaneMovePhase.PlaneWaitForResult;

					var dc = Singleton<DialogController>.Instance;
					// OK plays the parent's first group-1 TweenAlpha from the start, and only when
					// that tween finishes are the screen hidden and the dialog removed.
					dc.ShowYesDialog("You've got "+gainingPoint+" Wings!","OK",
					                 ()=>{	//tweenalpha面倒すぎんよ
						TweenAlpha[] arrayOfTweenAlpha = base.transform.parent.GetComponents<TweenAlpha>();
						foreach(var tween in arrayOfTweenAlpha)
						{
							if(tween.tweenGroup == 1)
							{
								tween.ResetToBeginning();
								tween.PlayForward();
								tween.onFinished.Add(new EventDelegate(()=>{
									Singleton<TempWindowController>.Instance.HideScreen();
									dc.JustVanishAct();
								}));
								break;
							}
						}
					});

					SystemSounds.Instance.PlaySystemSound(SystemSoundsEnum.GotPoint);
				}

				break;
				
			case PlaneMovePhase.PlaneWaitForResult:
				//纖手ペイン
				break;
			}
		}

		public void VanishDalyBonusPanel()
		{
			Destroy(base.transform.parent.gameObject);
		}

		/// <summary>
		/// ある雲が1個消えたときに新しい雲を生成する
		/// </summary>
		public void GenerateNewCloud(CloudSprite sender)
		{
			List<CloudSprite> cloudListRef;
			bool isNear;
			
			//ようけ来やって手間掛けさせんなや、なんや
			if(farCloudList.Contains(sender))
			{
				cloudListRef = farCloudList;
				isNear = false;
			}
			else
			{
				cloudListRef = nearCloudList;
				isNear = true;
			}
			
			//新しくぼんを生成
			int findIndex = cloudListRef.IndexOf(sender);
			int newNumber = findIndex;
			// Maps the list index back to a sprite number; for example, near index 7 gives 2, the
			// same number Start gave that slot, but without the start delay because 2 is not above
			// 5.
			if(isNear && findIndex > 5)
				newNumber = findIndex - 5;
			else if(findIndex > 4)
				newNumber = findIndex - 4;
			//gameObject生成して、もとあったのを消す
			cloudListRef.Insert(findIndex,GenerateNewCloud(isNear,newNumber));
			cloudListRef.Remove(sender);
		}

		private CloudSprite GenerateNewCloud(bool isNear, int number)
		{
			var obj = NGUITools.AddChild(this.gameObject, cloudSpritePrefab);
			float magnificationFactor = 0.05f;
			int delay = 60;
			int delayAdjust = 0;
			if(isNear)
			{
				magnificationFactor = 0.15f;
				delay = 90;
				// In Start, near numbers 6 to 9 become 1 to 4 with 480 extra frames of delay, and
				// far numbers 5 to 7 become 1 to 3 with 240 extra frames.
				if(number>5)
				{
					delayAdjust = 480;
					number -= 5;
				}
			}
			else
			{
				if(number>4)
				{
					delayAdjust = 240;
					number -= 4;
				}
			}
			// The x sign comes from integer halving: numbers 0 and 1 give -1, 2 and 3 give +1;
			// even numbers move down and odd ones up. For example, far number 3 at angle 0 gets x
			// in [0.0167, 0.05] and y in [0.01, 0.05], and at angle -5 the angle term adds -0.25
			// to y.
			obj.GetComponent<CloudSprite>().SetSpriteKindOfCloud(isNear,number,
			                                                     (Mathf.Floor(number/2)*2-1)*Random.Range(magnificationFactor/3,magnificationFactor)
			                                                     ,(number%2*2-1)*Random.Range(magnificationFactor/5,magnificationFactor) + magnificationFactor*currentPlaneAngle);
			obj.GetComponent<CloudSprite>().DelayFrame = Random.Range(0,delay)+delayAdjust;
			// New clouds start at three times the shared centerY.
			obj.transform.localPosition = new Vector3(0.0f,centerY*3,0.0f);
			return obj.GetComponent<CloudSprite>();
		}
		#endregion

		#region Fields
		float centerY;
		List<CloudSprite> farCloudList;
		List<CloudSprite> nearCloudList;
		int gainingPoint;
		PlaneMovePhase planeMovePhase;
		float currentPlaneAngle;
		int finalScoreIndex;

		public int FinalScoreIndex
		{
			get {
				return 0;
			}
			set {
				finalScoreIndex = value;
			}
		}


		public void StartRoulette()
		{
			pointMeterPanel.SetActive(true);
			planeMovePhase = PlaneMovePhase.PlanePitchUp;	//スライドフェーズ終了のこと
			SystemSounds.Instance.PlaySystemSound(SystemSoundsEnum.DailyBonusStart);
		}
		#endregion

		//上昇機動に入ったら、全雲のベクトルを来る方向に寄せて遠き境に送り込む
		private void AllCloudSlideInPitchAction(float yDelta)
		{
			foreach(var sprite in farCloudList)
				sprite.SlideInPitchAction(yDelta);
			foreach(var sprite in nearCloudList)
				sprite.SlideInPitchAction(yDelta);
		}
	}
}
