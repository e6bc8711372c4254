/*
 * Keeps a registry of building and role lights so they can be switched together. Each DotLightBase
 * registers with the lazily created DotLightMgr in Awake and removes itself in OnDestroy. ShowAll
 * and HideAll activate or deactivate the whole GameObject of every registered light.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Sim
{
	/// <summary>
	/// 用来控制建筑物pointlight开关类
	/// </summary>
	public abstract class DotLightBase : MonoBehaviour
	{
		protected Light lightComp;

		protected virtual void Init()
		{
			lightComp = GetComponentInChildren<Light>();
			// A missing Light is only logged; the object still registers, and Show or Hide still
			// toggle its GameObject.
			if(lightComp == null)
			{
				Debug.LogError("没有找到Light组件!");
			}
			DotLightMgr.Instance.Register(this);
		}

		private void Awake()
		{
			Init();
		}
		private void OnDestroy()
		{
			DotLightMgr.Instance.Remove(this);
		}

		/// <summary>
		/// 直接显示
		/// </summary>
		public virtual void Show()
		{
			this.gameObject.SetActive(true);
		}
		/// <summary>
		/// 直接隐藏
		/// </summary>
		public virtual void Hide()
		{
			this.gameObject.SetActive(false);
		}

		/// <summary>
		/// 渐变
		/// </summary>
		public virtual void ShowFade()
		{

		}

		/// <summary>
		/// 渐变
		/// </summary>
		public virtual void HideFade()
		{

		}
	}


	/// <summary>
	/// 建筑物点光
	/// </summary>
	public class BuildingSpotLight : DotLightBase
	{
		protected override void Init()
		{
			base.Init();
		}
	}

	/// <summary>
	/// 角色晚上拿的探照灯
	/// </summary>
	public class RoleSpotLight : DotLightBase
	{
		protected override void Init()
		{
			base.Init();
		}
	}

	public class DotLightMgr
	{
		private static DotLightMgr instance;

		public static DotLightMgr Instance
		{
			get
			{
				// The manager is created on first use and held statically, so it outlives scene
				// loads; entries leave its list only through OnDestroy.
				if (instance == null)
				{
					instance = new DotLightMgr();
				}
				return instance;
			}
		}

		private List<DotLightBase> allDotLight;

		public DotLightMgr()
		{
			allDotLight = new List<DotLightBase>();
		}

		public void Register(DotLightBase pLight)
		{
			allDotLight.Add(pLight);
		}

		public void Remove(DotLightBase pLight)
		{
			allDotLight.Remove(pLight);
		}

		public void ShowAll()
		{
			// The count is read once, so lights added during the loop are not visited.
			for (int i = 0, len = allDotLight.Count; i < len; i++)
			{
				allDotLight[i].Show();
			}
		}

		public void HideAll()
		{
			for (int i = 0, len = allDotLight.Count; i < len; i++)
			{
				allDotLight[i].Hide();
			}
		}
	}
}
