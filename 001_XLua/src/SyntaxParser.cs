/*
 * Parses comma-separated effect specs into EffectDetails and finds named bones in a transform
 * hierarchy.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using XPEngine;
using Sim;

public class SyntaxParser
{
    public class EffectDetails
    {
        public string name;
        public GameObject owner;
        public bool isBounding;
        public string boundingBone;
        public GameObject bone;
        public bool isIndependant;    // 特效是否独立, 即不是fx1的附属效果
        public bool isMove;           // 是否挂载在骨骼上跟随骨骼移动
        public bool isRot;            // 是否挂在在骨骼上跟随骨骼旋转
        public bool isScale;          // 是否跟随骨骼缩放

        /// <summary>
        /// Reads EffectMgr.Instance, so building one before the manager exists throws
        /// NullReferenceException. By default there is no bounding, and the effect follows
        /// movement, rotation and scale.
        /// </summary>
        public EffectDetails()
        {
            name = "";
            owner = EffectMgr.Instance.gameObject;
            isBounding = false;
            boundingBone = "";
            bone = null;
            isIndependant = false;
            isMove = true;
            isRot = true;
            isScale = true;
        }
    }

    public static List<EffectDetails> ParseEffect(string str)
    {
        List<EffectDetails> result = new List<EffectDetails>();
        // Each comma-separated entry yields one EffectDetails, in order, and within an entry '#'
        // separates the name from its flags. Example: "fxA#Bounding_Hand#NoRot,fxB" gives fxA
        // bound to bone Hand with isRot false, and fxB with defaults.
        string[] sa = str.Split(new char[] { ',' });
        if (sa != null)
        {
            for(int i = 0; i < sa.Length; i++)
            {
                EffectDetails ed = new EffectDetails();
                string[] ssa = sa[i].Split(new char[] { '#' });
                if (ssa != null)
                {
                    ed.name = ssa[0];
                    // Reads at most 254 flags; matching is exact and case-sensitive, and unknown
                    // tokens are ignored.
                    for(int j = 1; j < 255; j++)
                    {
                        if (ssa.Length <= j)
                        {
                            break;
                        }

                        // Flags apply in order, so a later "true" clears a bone name set by an
                        // earlier Bounding_ flag.
                        if (ssa[j].Equals("true"))
                        {
                            ed.isBounding = true;
                            ed.boundingBone = string.Empty;
                        }
                        if (ssa[j].StartsWith("Bounding_"))
                        {
                            ed.isBounding = true;
                            ed.boundingBone = ssa[j].Substring("Bounding_".Length);
                        }
                        if (ssa[j].Equals("Ind"))
                        {
                            ed.isIndependant = true;
                        }
                        if (ssa[j].Equals("NoMove"))
                        {
                            ed.isMove = false;
                        }
                        if (ssa[j].Equals("NoRot"))
                        {
                            ed.isRot = false;
                        }
                        if (ssa[j].Equals("NoScale"))
                        {
                            ed.isScale = false;
                        }
                    }
                }
                result.Add(ed);
            }
        }

        return result;
    }

    public static Transform FindBone(Transform target,string boneName,bool includeInactive = false,bool equalName = true)
    {
        // GetComponentsInChildren includes target itself, and the first match in its order wins.
        // With equalName false the test is a prefix match, so "Hand" would also match "Hand_L".
        // Returns null when nothing matches.
        Transform[] children = target.GetComponentsInChildren<Transform>(includeInactive);
        if (children != null)
        {
            for (int k = 0; k < children.Length; k++) 
            {
                Transform eve = children[k];

                if (eve != null)
                {
                    if (equalName)
                    {
                        if (eve.name.Equals(boneName))
                        {
                            return eve;
                        }
                    }
                    else
                    {
                        if (eve.name.StartsWith(boneName))
                        {
                            return eve;
                        }
                    }
                }
            }
        }
        return null;
    }
}
