/*
 * Posts the given fields as a form and waits on BackgroundTaskRunner. When the request finishes,
 * it maps the JSON reply to T for onSuccess or hands the request's error text to onError.
 */
using System;
using System.Collections.Generic;
using LitJson;
using UnityEngine;

namespace LanmeTia
{
	public static class Network
	{
		/// <summary>フォームをPOSTし、JSONの返答をTに変換する。通信エラーはonErrorへ</summary>
		public static void SendPostRequest<T>(string url, Dictionary<string, string> param, Action<T> onSuccess, Action<string> onError)
		{
			var form = new WWWForm();
			foreach (var p in param)
				form.AddField(p.Key, p.Value);
			TaskFactory.Create(new WWW(url, form))
				.OnComplete(t => onSuccess(JsonMapper.ToObject<T>(t.Result.text)))
				.OnError<Exception>(e => onError(e.Message))
				.Start(BackgroundTaskRunner.Instance);
		}
	}
}
