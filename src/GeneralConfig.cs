/*
 * Lazily loads one app-wide config asset from Resources, found by the class name. On first load it
 * picks the PlatformConfig whose Platform matches the running platform. DestroyInstance clears the
 * cache so the next access reloads.
 */
using System.Collections.Generic;
using UnityEngine;

public class GeneralConfig : ScriptableObject
{
	private static GeneralConfig _instance;
	public static GeneralConfig Instance
	{
		get
		{
			if (_instance == null)
			{
				_instance = Resources.Load<GeneralConfig>(typeof(GeneralConfig).Name);
				_instance.Init();
			}
			return _instance;
		}
	}
	public static void DestroyInstance()
	{
		_instance = null;
	}

	public string AppName;
	//この番号を小説サーバに送る
	public string NovelId;
	public int Version;
	
	public bool IsLifeSystemOffInWinOrAmazon;
	public PointGetWall[] PointGetWall;

	//素材の入ったアドレス
	public string AssetDownloadSourceRoot;

  public Color32 DialogScreenColor;

	[SerializeField]
    private List<PlatformConfig> _PlatformConfigs;
    [HideInInspector]
    public PlatformConfig PlatformConfig;

	private void Init()
	{
      if(_PlatformConfigs != null)
      {
        foreach(var pc in _PlatformConfigs) {
          if(Application.platform == pc.Platform){
            PlatformConfig = pc;
            // The first match wins; if none matches, PlatformConfig keeps its existing value.
            break;
          }
        }
      }
	}
}
