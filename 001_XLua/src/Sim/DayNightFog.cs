/*
 * Two components drive map fog. DayNightFog fades the fog colour just as AmbientLight fades
 * ambient light, but sends the colour to MapFogCtrl, which it takes from MapCtrl.Instance in
 * Awake, so MapCtrl must exist before this object wakes. AtmosphereFog runs a fade-in, hold and
 * fade-out of fog intensity on real time; BeginFade enables the component so Update runs, and it
 * disables itself once the total time has passed.
 */
using XPEngine;
using UnityEngine;
using RaltaRia;
using System;

namespace Sim
{
	/// <summary>
	/// 日照雾，只对地块模型生效
	/// DayNightFog + AtmosphereFog
	/// </summary>
	public class DayNightFog : MonoBehaviour
	{
		private MapFogCtrl mapFogCtrl;

		private Color curColor;
		private Color nextColor;
		private float totalSwitchTime;

		private bool isSwitching = false;
		private float curSwitchTime = 0;
		private Action onSwitchEnd;


		private void Awake()
		{
			mapFogCtrl = MapCtrl.Instance.MapFogCtrl;
		}

		public void InitStageParams(Color pCurColor, Color pNextColor, float pTotalSwitchTime)
		{
			EndSwitch();
			curColor = pCurColor;
			nextColor = pNextColor;
			totalSwitchTime = pTotalSwitchTime;
		}

		public void BeginSwitch(float pInitSwitchTime, Action pOnSwitchEnd)
		{
			if (isSwitching) return;

			curSwitchTime = pInitSwitchTime;
			onSwitchEnd = pOnSwitchEnd;
			isSwitching = true;
		}

		public void SetFogColor(Color pColor)
		{
			mapFogCtrl.SetFogColor(pColor);
		}

		public void SetSwitchColor(float pSwitchTime)
		{
			float percent = pSwitchTime / totalSwitchTime;
			SetFogColor(Color.Lerp(curColor, nextColor, percent));
		}

		private void EndSwitch()
		{
			if (!isSwitching) return;

			isSwitching = false;
			if (onSwitchEnd != null)
			{
				var cacheAction = onSwitchEnd;
				onSwitchEnd = null;
				cacheAction();
			}
		}

		private void Update()
		{
			if (!isSwitching) return;
			if (curSwitchTime >= totalSwitchTime)
			{
				EndSwitch();
				return;
			}
			curSwitchTime += Time.deltaTime;
			SetSwitchColor(curSwitchTime);
		}

	}

	/// <summary>
	/// 环境迷雾，对地块和怪物模型生效
	/// </summary>
	public class AtmosphereFog : MonoBehaviour
	{
		private int fadeTime;
		private int totalTime;
		private float fogIntensity;

		private float startFadeTime;
		private float initTime;

		/// <summary>
		/// Starting at -1 lets the first call with any other intensity reach MapFogCtrl; later
		/// repeats of the same value are skipped.
		/// </summary>
		private float curIntensity = -1;
		private float fadeOutTime;

		public void InitStageParam(int pFadeTime, int pTotalTime, float pFogIntensity)
		{
			EndFade();
			fadeTime = pFadeTime;
			totalTime = pTotalTime;
			fogIntensity = pFogIntensity;
			fadeOutTime = totalTime - fadeTime;
		}

		public void SetDefaultIntensity()
		{
			SetIntensity(fogIntensity);
		}

		public void CloseFog()
		{
			SetIntensity(0);
		}

		public void BeginFade(float pInitTime)
		{
			// initTime lets a fade resume part way through; realtimeSinceStartup keeps the timing
			// independent of Time.timeScale.
			initTime = pInitTime;
			startFadeTime = Time.realtimeSinceStartup;
			enabled = true;
		}

		private void EndFade()
		{
			enabled = false;
		}

		private void SetIntensity(float pIntensity)
		{
			if (pIntensity == curIntensity) return;
			curIntensity = pIntensity;
			MapCtrl.Instance.MapFogCtrl.SetSubFogSwitch(pIntensity);
		}

		private void Update()
		{
			// With fadeTime 2 and totalTime 10, fade-out starts at 8: existTime 1 gives 0.5, 5
			// gives 1, and 9 gives 1 - (9 - 8) / 2 = 0.5.
			var existTime = initTime + (Time.realtimeSinceStartup - startFadeTime);
			
			float fadePercent;
			if (existTime < fadeTime)
			{
				fadePercent = existTime / fadeTime;
			}
			else if (existTime > fadeOutTime)
			{
				fadePercent = (existTime - fadeOutTime) / fadeTime;
				fadePercent = 1 - fadePercent;
			}
			else
			{
				fadePercent = 1;
			}
			SetIntensity(Mathf.Lerp(0, fogIntensity, fadePercent));

			// Past totalTime the percent drops below 0, which Mathf.Lerp clamps to 0, so the fog
			// ends at zero before the component disables itself.
			if (existTime > totalTime)
			{
				EndFade();
			}
		}

	}


}
