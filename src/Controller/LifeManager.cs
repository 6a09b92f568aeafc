/*
 * Keeps the player's life count, stored in PlayerPrefs under one key, and shows it as a row of
 * sprite indicators under the ControlPanel object. Awake reads or seeds the count and builds the
 * indicators, so it must run before Alpha or any fade is used. The two fade methods only set a
 * state and a per-frame step. Update then moves the shared alpha of all indicators by that step
 * until it passes 1 or 0.
 */
using UnityEngine;
using System.Collections.Generic;
using LanmeTia;

public enum KotoriLifeGUIState
{
	KotoriLifeFadingIn,KotoriLifeFadingOut,KotoriLifeStable
}

namespace Controller
{
	public class LifeManager : MonoBehaviour
	{
		public const string KotoriLifeKey = "LifeKey";
		public const int KotoriDefaultLife = 3;
		public const int KotoriMaxLife = KotoriDefaultLife;
		/// <summary>
		/// 1 * 60 * 60 = 3600, one hour expressed in seconds.
		/// </summary>
		public const int KotoriOneLifeGainInSecond = 1 * 60 * 60; //Um kleinste Einheiten zu wählen

		public GameObject lifeIndicatorPrefab;
		private int currentLife;

		/// <summary>
		/// Setting alpha writes it into the colour of every indicator renderer, so the whole row
		/// fades as one.
		/// </summary>
		private float Alpha
		{
			get
			{
				return alpha;
			}
			set
			{
				alpha = value;
				for (int i = 0; i < KotoriMaxLife; i++)
				{
					var col = renderers [i].color;
					col.a = alpha;
					renderers [i].color = col;
				}
			}
		}

		private KotoriLifeGUIState guiState;
		private float alphaVerocity;		

		private List<GameObject> indicators;
		private List<SpriteRenderer> renderers;
		private float alpha;

		void Start ()
		{
				
		}
		

		void Awake ()
		{
			if (!PlayerPrefs.HasKey (KotoriLifeKey))
			{
				currentLife = KotoriDefaultLife;
				// Seeding the key here means later reads and writes always find a stored value.
				PlayerPrefs.SetInt (KotoriLifeKey, KotoriDefaultLife);
			} else
			{
				currentLife = PlayerPrefs.GetInt (KotoriLifeKey);
			}
			indicators = new List<GameObject> ();
			renderers = new List<SpriteRenderer>();
			GameObject panel = GameObject.Find ("ControlPanel");
			for (int i = 0; i < KotoriMaxLife; i++)
			{
				GameObject go = Instantiate (lifeIndicatorPrefab) as GameObject;
				go.transform.parent = panel.transform;
				indicators.Add (go);
				renderers.Add (go.GetComponent<SpriteRenderer> ());
				// Each indicator moves 0.5 units further left than the one before, counted from
				// where it was instantiated.
				go.transform.position += new Vector3 (-0.5f * i, 0.0f, 0.0f);
				// Indicator i shows while i < currentLife, so a life of 2 shows two.
				if (i < currentLife)
				{
					go.renderer.enabled = true;
				} else
				{
					go.renderer.enabled = false;
				}
			}

			guiState = KotoriLifeGUIState.KotoriLifeStable;
			Alpha = 1.0f;
		}

		/// <summary>
		/// The step is added once per frame and not scaled by frame time, so a fade's duration
		/// counts frames. A duration of 60 steps by 1/60, ends after about 60 frames, and is
		/// clamped to exactly 1 or 0.
		/// </summary>
		void Update ()
		{
			switch(guiState)
			{
			case(KotoriLifeGUIState.KotoriLifeFadingIn):
				if (Alpha + alphaVerocity > 1.0f)
				{
					Alpha = 1.0f;
					guiState = KotoriLifeGUIState.KotoriLifeStable;
				} else
				{
					Alpha = alphaVerocity + Alpha;
				}
				break;
			case(KotoriLifeGUIState.KotoriLifeFadingOut):
				if (Alpha + alphaVerocity < 0.0f)
				{
					Alpha = 0.0f;
					guiState = KotoriLifeGUIState.KotoriLifeStable;
				} else
				{
					Alpha = alphaVerocity + Alpha;
				}
				break;
			default:
				break;
			}
		}
					
		public void fadeinLifeIndicators (float duration)
		{
			guiState = KotoriLifeGUIState.KotoriLifeFadingIn;
			// A zero duration would divide by zero, so it becomes a full step that completes the
			// fade in one frame.
			if (duration == 0)
			{
				alphaVerocity = 1.0f;
			} else
			{
				alphaVerocity = 1.0f / duration;
			}
		}

		public void fadeoutLifeIndicators (float duration)
		{
			guiState = KotoriLifeGUIState.KotoriLifeFadingOut;
			if (duration == 0)
			{
				alphaVerocity = -1.0f;
			} else
			{
				alphaVerocity = -1.0f / duration;
			}
		}

		public int getCurrentLife ()
		{
			return currentLife;
		}

		public void gainLife (int amount)
		{
			currentLife += amount;
			// Life is capped at KotoriMaxLife, so 2 + 5 stores 3; the result is written to
			// PlayerPrefs at once.
			if (currentLife > KotoriMaxLife)
			{
				currentLife = KotoriMaxLife;
			}
			PlayerPrefs.SetInt(KotoriLifeKey, currentLife);
		}

		private bool tryLifeConsumption(int consumptingValue)
		{
			// Consumption is all or nothing: with life 1, asking for 2 returns false and changes
			// nothing.
			if (currentLife >=  consumptingValue)
			{
				currentLife -= consumptingValue;
				PlayerPrefs.SetInt (KotoriLifeKey, currentLife);
				return true;
			}
			return false;
		}
	}
}
