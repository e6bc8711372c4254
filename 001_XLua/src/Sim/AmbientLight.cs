/*
 * Fades the scene's ambient light from one colour to another over a set time. InitStageParams
 * supplies the two colours and the duration, and BeginSwitch starts Update stepping the fade, with
 * a callback when it ends.
 */
using XPEngine;
using UnityEngine;
using RaltaRia;
using System;

namespace Sim
{
	/// <summary>
	/// 环境光
	/// </summary>
	public class AmbientLight : MonoBehaviour
	{
		private Color curColor;
		private Color nextColor;
		private float totalSwitchTime;

		private bool isSwitching = false;
		private float curSwitchTime = 0;
		private Action onSwitchEnd;

		public void InitStageParams(Color pCurColor, Color pNextColor, float pTotalSwitchTime)
		{
			// A fade still running is closed first, so its callback fires before the new
			// parameters replace it.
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

		public void SetAmbientColor(Color pColor)
		{
			RenderSettings.ambientLight = pColor;
		}

		public void SetSwitchColor(float pSwitchTime)
		{
			float percent = pSwitchTime / totalSwitchTime;
			SetAmbientColor(Color.Lerp(curColor, nextColor, percent));
		}

		private void EndSwitch()
		{
			if (!isSwitching) return;

			isSwitching = false;
			if (onSwitchEnd != null)
			{
				// The callback is cleared before it runs, so it may start a new switch and
				// register a fresh callback.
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
}
