/*
 * Runs the config dialog: index i of SliderParentNameArray names a child of Scroll View/Grid.
 * Indices 0 to 4 are sliders loaded from ConfigCenter values 0 to 4, and 5 and 6 are toggles
 * loaded from bools 7 and 8. The movie toggle asks for confirmation on the device check, and the
 * push toggle waits for the server. Closing writes all five slider values back and saves before
 * the object is destroyed.
 */
using UnityEngine;

//UI Root/MainColumn このオブジェクトにアタッチ

namespace Controller
{
    public class DialogConfig : DialogBase
    {
        //config値を格納するオブジェクトは汚くない名前にしてのう
        readonly string[] SliderParentNameArray = new string[7] { "0_BGM", "1_SE", "3_Autoplay", "4_Message", "6_Window", "7_Movie", "8_Push"};


        private void Start()
        {
            var cc = Singleton<ConfigCenter>.Instance;
            //カウントダウン型スライダ
            for (int i = 0; i < 5; i++)
                GetConfigSliderComponent(i).value = cc.GetValueWithIndex(i);
            //トグルスライダ
            for (int i = 5; i < 7; i++)
                GetConfigToggleComponent(i).SetToggleStateImmediate(cc.GetBoolWithIndex(i + 2));
            //ムービートグル
            GetConfigToggleComponent(5).valueChangeCallback = b =>
            {
                // On a device that passes the environment check, turning movies on only opens a
                // confirmation; MovieEnable and the toggle are set from the choice, so No leaves
                // it off.
                if (b && Utility.IsEnvironmentSamsungWithQualcomm)
                {
                    var dc = Singleton<DialogController>.Instance;
                    System.Action<bool> setToggleAct = isOn => {
                        dc.JustVanishAct();
                        GetConfigToggleComponent(5).SetToggleStateImmediate(isOn);
                        Singleton<ConfigCenter>.Instance.MovieEnable = isOn;
                    };

                    dc.ShowYesNoDialog("Your device might cause a SERIOUS BUG on playing movies. Would you really turn on movie effects? (NOT recommended)",
                                       "Yes", () => setToggleAct(true),
                                       "No", () => setToggleAct(false));

                }
                else
                {
                    Singleton<ConfigCenter>.Instance.MovieEnable = b;
                }
            };

            GetConfigToggleComponent(6).valueChangeCallback = b =>
            {
                //通知の設定を送って、成功したら個データを更新する
                var dc = Singleton<DialogController>.Instance;

                // PushEnable changes only after the server accepts; the waiting dialog is opened
                // after the request call.
                LanmeTia.NovelAPI.SendPushEnable(
                    b,
                    s => {
                        dc.JustVanishAct();
                        Singleton<ConfigCenter>.Instance.PushEnable = b;
                    },
                    e => {
                        dc.HideAndVanishDialog();
                        dc.ShowYesDialog("Network error has occured! Please retry...", "OK", () => {
                            dc.JustVanishAct();
                            // On failure the toggle goes back to its previous state and PushEnable
                            // is not changed.
                            GetConfigToggleComponent(6).SetToggleStateImmediate(!b);
                        });
                    }
                    );
                dc.ShowNoButtonDialog("Sending notification setting to server...");
            };
        }

        public void OnChangeBgmSlider()
        {
            Singleton<ConfigCenter>.Instance.BgmVolume = GetConfigSliderComponent(0).value;
        }

        public void OnChangeSeSlider()
        {
            float seValue = GetConfigSliderComponent(1).value;
            Singleton<ConfigCenter>.Instance.SeVolume = seValue;
            Singleton<GUISound>.Instance.PlayGUISE(GUISound.ClickSoundObjectName);
        }

        private UISlider GetConfigSliderComponent(int index)
        {
            return transform.FindChild("Scroll View").FindChild("Grid").FindChild(SliderParentNameArray[index]).GetComponentInChildren<UISlider>();
        }

        private SlideToggle GetConfigToggleComponent(int index)
        {
            return transform.FindChild("Scroll View").FindChild("Grid").FindChild(SliderParentNameArray[index]).GetComponentInChildren<SlideToggle>();
        }

        //ダイアログを閉じるときになんかやる
        public override void Vanish()
        {
            var cc = Singleton<ConfigCenter>.Instance;
            // Only BGM and SE are stored as their sliders move; all five slider values are copied
            // here before saving.
            for (int i = 0; i < 5; i++)
                cc.SetValueWithIndex(i, GetConfigSliderComponent(i).value);
            Singleton<ConfigCenter>.Instance.SaveConfig();
            base.Vanish();
        }
        //リセットボタンを押したら
        public void OnResetButton()
        {
            var dc = Singleton<DialogController>.Instance;
            System.Action act = () =>
            {
                var cc = Singleton<ConfigCenter>.Instance;
                //ファイルを消して取りなおしにいく
                cc.ResetConfig();
                //カウントダウン型スライダ
                for (int i = 0; i < 5; i++)
                    GetConfigSliderComponent(i).value = cc.GetValueWithIndex(i);
                //トグルスライダ
                for (int i = 5; i < 7; i++)
                    GetConfigToggleComponent(i).SetToggleStateImmediate(cc.GetBoolWithIndex(i + 2));
                dc.JustVanishAct();
            };
            // Reset reloads every slider and toggle from the new config only after Yes.
            dc.ShowYesNoDialog("Do you really reset the config?", "Yes", act, "No", dc.JustVanishAct);
        }
    }
}
