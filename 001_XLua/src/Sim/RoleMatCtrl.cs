/*
 * Swaps a role's renderers between their original materials and a "BuildGrab" material used during
 * immediate moves. Init records every renderer under the owner with its shared material. ShowGrab
 * loads the grab material, assigns it, and carries over each renderer's _BaseMap texture.
 * SetGrabAlpha changes only the alpha of _Color while in the grab state. ShowNormal puts the
 * recorded materials back.
 */
using System.Collections.Generic;
using UnityEngine;
using LanreRa;

namespace Sim
{
    /// <summary>
    /// 玩家材质状态控制组件
    /// </summary>
    public class RoleMatCtrl:CompBase
    {
        //角色正常状态的规则体和材质的对应关系
        private Dictionary<Renderer, Material> normalRender2Mat = new Dictionary<Renderer, Material>();
        /// <summary>
        /// Tracks which set is shown, so ShowGrab only loads once per switch and SetGrabAlpha does
        /// nothing outside the grab state.
        /// </summary>
        private RoleMat curMat = RoleMat.Normal;
        private Material tempMat;
        /// <summary>
        /// Meant to run once per instance: a second call would add the same renderers again, and
        /// Dictionary.Add throws on duplicate keys.
        /// </summary>
        public override void Init(RoleBase pOwner)
        {
            base.Init(pOwner);
            Renderer[]renders = owner.GetComponentsInChildren<Renderer>();
            for(int i = 0, max = renders.Length; i < max; i++)
            {
                normalRender2Mat.Add(renders[i], renders[i].sharedMaterial);
           }
        }

        protected override void Destroy()
        {
            base.Destroy();
            normalRender2Mat.Clear();
        }

        public void ShowNormal()
        {
            curMat = RoleMat.Normal;
            // Any renderer whose material is not its recorded one has that material destroyed and
            // the recorded one reassigned.
            foreach(Renderer render in normalRender2Mat.Keys)
            {
                if (render.material != normalRender2Mat[render])
                {
                    Object.Destroy(render.material); //释放实例化的材质球占用的内存
                    render.material = normalRender2Mat[render];
                }   
            }
        }

        //显示新的材质球
        public void ShowGrab()
        {
            //判断是否符合创建创建条件
            if (curMat == RoleMat.Grab) return;
            curMat = RoleMat.Grab;
            //加载新的材质球
            Material newMat = LoaderLocate.BundleLoader.LoadObject("BuildGrab", false) as Material;
            if (newMat == null) { Debug.LogError("没有找到[BuildGrab]材质"); return; }
            //给新材质指定贴图 新的材质球只带材质 
            //直接创建新的材质球 会导致地形和ai的衣服变黑色
            foreach (Renderer render in normalRender2Mat.Keys)
            {
                Material sharedMat = render.sharedMaterial;
                // Renderers with a _BaseMap property keep their own texture on the grab material;
                // the others get it as loaded.
                if (sharedMat.HasProperty("_BaseMap"))
                {
                    Texture tex = sharedMat.GetTexture("_BaseMap");
                    // render.material is this renderer's own copy of newMat, so each renderer keeps
                    // its own texture and the loaded asset is left as it is.
                    render.material = newMat;
                    render.material.SetTexture("_BaseMap", tex);
                }
                else
                {
                    render.material = newMat;
                }   
            }
        }

        public void SetGrabAlpha(float pAlpha)
        {
            // Alpha values only apply in the grab state; MoveComp sends values from 0 to 0.6.
            if (curMat != RoleMat.Grab) return;
            foreach(Renderer render in normalRender2Mat.Keys)
            {
                // The property check uses sharedMaterial, while the colour is read and written on
                // the renderer's own material; rgb is kept and only alpha changes.
                if (render.sharedMaterial.HasProperty("_Color"))
                {
                    Color color = render.material.GetColor("_Color");
                    render.material.SetColor("_Color", new Color(color.r, color.g, color.b, pAlpha));
                }
                   
            }
        }


    }

}
