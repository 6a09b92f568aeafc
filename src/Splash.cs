/*
 * Runs the splash screen: after a short delay it fades in, then either fades out to the Movie
 * scene or downloads the initial asset files first. A PlayerPrefs flag decides which path is
 * taken. For a download, a size list CSV is fetched first. The list is turned into a queue of
 * files that are missing or whose local length differs, with bytes already on disk counted as
 * progress. Queued files then download one at a time while the progress bar updates. Any network
 * error shows a dialog that reloads this scene, so the queue is rebuilt and only the remaining
 * files are fetched.
 */
using System.Collections;
using System.Collections.Generic;
using System;
using System.IO;
using UnityEngine;

public class Splash : MonoBehaviour
{
	UILabel progressLabel;
	UIProgressBar progressBar;
	Controller.DialogController dialogController;
	Title.FadeManager fadeManager;

	/// <summary>
	/// Byte counters filled by CreateDownloadQueue and advanced by DownloadQueue; the bar shows
	/// downloadedSize / totalSize.
	/// </summary>
	int totalSize;
	int downloadedSize;

	readonly string AssetDownloadFlagKey = "AssetDownloadFlag";

	void Awake ()
	{
		//GameObjectの参照を取る
		progressLabel = GameObject.Find ("ProgressLabel").GetComponent<UILabel>();
		progressBar = GameObject.Find ("Progress Bar").GetComponent<UIProgressBar>();
		dialogController = Singleton<Controller.DialogController>.Instance;
		fadeManager = Singleton<Title.FadeManager>.Instance;
	}

	readonly string sizeFileName = "sizes.csv";

	// Use this for initialization
	IEnumerator Start () {

		if(!Application.genuine)
		{
			//バイナリが壊れている場合
			dialogController.ShowYesDialog("Application binary is broken! Re-install or report us from store!", "OK", dialogController.JustVanishAct);
		}
		
		// The callback clears itself before starting PostFadeIn, so a second invocation cannot
		// start the download check twice.
		fadeManager.skipCallback = delegate
		{
			fadeManager.skipCallback = null;
			StartCoroutine(PostFadeIn());
		};

		//FadeIn開始を少し遅らせる
		yield return new WaitForSeconds(0.5f);
		fadeManager.StartFadeIn ();
	}

	IEnumerator PostFadeIn()
	{
		SystemSounds.Instance.PlaySystemSound(SystemSoundsEnum.Splash);
		
		yield return new WaitForSeconds (1f);
		
		//作成されていないならダウンロードを開始する
		if(!CheckIfDownloadCompleted()){
			dialogController.ShowYesDialog ("Initial contents download is starting. The total download size is about 50MB. Continue?", "OK", delegate {
				dialogController.JustVanishAct.Invoke();
				//作成されていない場合はProgressBarを表示する
				progressBar.transform.parent.GetComponent<UIPanel>().alpha = 1;
				DownloadAllFiles();
			});
		}else{
			FadeOutToMovie();
		}

		yield return null;
	}

	bool CheckIfDownloadCompleted()
	{
		// GetInt returns 0 for a missing key, so a first launch counts as not yet downloaded.
		return PlayerPrefs.GetInt(AssetDownloadFlagKey) == 1;
	}
	//強制ダウンロード
	Queue<string> CreateDownloadQueue()
	{
		Queue<string> dlQueue = new Queue<string>();

		using(StreamReader reader = new StreamReader(localFilePath(sizeFileName)))
		{
			while(!reader.EndOfStream)
			{
				string line = reader.ReadLine();
				string[] split = line.Split (',');
				// Each line is expected as name,size. Rows whose path resolves outside the Assets
				// folder are skipped entirely: they are neither queued nor added to totalSize.
				if(!IsInsideAssetFolder(split[0]))
				{
					continue;
				}
				if(!IsValidFile(split[0], split[1])){

					dlQueue.Enqueue(split[0]);

				}else{
					// Example: rows a.bin,100 (present, 100 bytes) and b.bin,300 (missing) give
					// downloadedSize 100, totalSize 400 and queue [b.bin], so the bar starts at
					// 0.25.
					downloadedSize += int.Parse(split[1]);
				}
				totalSize += int.Parse(split[1]);
			}
		}

		return dlQueue;
	}

	bool IsValidFile(string fileName, string size)
	{
		if(!IsFileExists(fileName))
		{
			return false;
		}

		int s = int.Parse(size);
		
		// A file of another size than the size file lists is truncated or outdated.
		return new FileInfo(localFilePath(fileName)).Length == s;
	}

	string localFilePath(string fileName)
	{
		return Application.persistentDataPath + "/Assets/" + fileName;
	}

	bool IsInsideAssetFolder(string fileName)
	{
		// The base path ends in the Assets folder, and a separator is appended so a sibling such
		// as AssetsX fails StartsWith. The length check rejects the folder itself.
		string baseDir = Path.GetFullPath(localFilePath(string.Empty));
		if(!baseDir.EndsWith(Path.DirectorySeparatorChar.ToString()))
		{
			baseDir += Path.DirectorySeparatorChar;
		}
		string fullPath = Path.GetFullPath(localFilePath(fileName));
		return fullPath.Length > baseDir.Length && fullPath.StartsWith(baseDir, StringComparison.Ordinal);
	}

	bool IsFileExists(string fileName)
	{
		return ES2.Exists(localFilePath(fileName));
	}

	string FileUrl(string fileName)
	{
		return "http://static.example/novel/api/contents/1/bundle_android/" + fileName;
	}
	
	void DownloadAllFiles()
	{
		Action<string> onError = (s) =>
		{
			Debug.Log("in error:" + s);
			//エラーハンドリング
			Singleton<Controller.DialogController>.Instance.ShowYesDialog (
				"A network error has occured. Please retry after connection has been restored. Download will be resumed.",
				"OK",
				() =>
				{
					// Reloading restarts the whole flow; files already saved with the listed size
					// are counted as done and not queued again.
					Application.LoadLevel("Splash");
				});
		};

		Action onFinish = () =>
		{
			GameObject.Find("Label").GetComponent<UILabel>().text = "Complete!"; 
			// The flag is set only after every queued file has been saved, so an interrupted run
			// downloads again on the next launch.
			PlayerPrefs.SetInt(AssetDownloadFlagKey, 1);
			FadeOutToMovie();
		};

		//サイズファイルを取得
		StartCoroutine(DownloadWithoutProgress(sizeFileName,
		   () =>
		   {
			   //ダウンロードキューを作成してダウンロード開始
			   Queue<string> dlQueue = CreateDownloadQueue();
			   GameObject.Find("TotalLabel").GetComponent<UILabel>().text = totalSize.ToString();

			   //サイズファイルを利用して順次ダウンロードを行う
			   StartCoroutine(DownloadQueue(dlQueue, onFinish, onError));
		   },
		   onError));
	}
	
	//動画をスキップボタンで飛ばせるようにしてから動画画面に移行する
	void FadeOutToMovie()
	{
		// FadeOutToMovie reuses the same one-shot skip hook, this time to load the Movie scene.
		fadeManager.skipCallback = delegate
		{
			fadeManager.skipCallback = null;
			Application.LoadLevel("Movie");
		};

        LanmeTia.NativeUtility.GetNotificationIDAsync((s) =>
        {}, (e) =>
        {});

        fadeManager.StartFadeOut();
	}
	
	//コルーチン本体
	IEnumerator DownloadWithoutProgress(string fileName, Action endCallback, Action<string> onError)
	{
		WWW www = new WWW(FileUrl(fileName));
		
		yield return www;
		
		if(!string.IsNullOrEmpty(www.error))
		{
			onError(www.error);
		}else{
			// The size CSV is written to disk because CreateDownloadQueue reads it from the local
			// path.
			ES2.SaveRaw(www.bytes, localFilePath(fileName));
			endCallback();
		}
	}

	IEnumerator DownloadQueue(Queue<string> queue, Action onSuccess, Action<string> onError)
	{
		while(queue.Count > 0)
		{
			string fileName = queue.Dequeue();
			
			WWW www = new WWW(FileUrl(fileName));

			while(!www.isDone)
			{
				//ロードの途中
				int downloadedSoFar = www.bytesDownloaded + downloadedSize;
				progressBar.value = (float)(downloadedSoFar) / totalSize;
				progressLabel.text = downloadedSoFar.ToString();
				yield return null;
			}

			// This is counted before the error check; an error ends the coroutine, and the reload
			// recomputes the counters from disk.
			downloadedSize += www.size;
			progressBar.value = (float)(downloadedSize) /totalSize;
			
			if(!string.IsNullOrEmpty(www.error))
			{
				onError(www.error);
				yield break;
			}

			ES2.SaveRaw(www.bytes, localFilePath(fileName));

			yield return null;
		}

		onSuccess ();
	}
}
