/*
 * Spawns and tracks effects: a request is parsed into one or more effect details, each detail's
 * arguments are parked in m_ParamPool under an int index, and m_EffectPool.CreateEffect is asked
 * for the named effect with that index. EchoToHostEffectReady takes a ready GameObject plus that
 * index, recovers and releases the parameters, parents and places the object, attaches
 * DestroyForTime and EffectDetailInfo, and fires the caller's callbacks. Every frame OnUpdate
 * moves live effects to follow a bone, the owner, or the span between owner and target hit points,
 * and LateUpdate lets the pool update. Destruction goes through DestroyForTime.Suicide when
 * present, otherwise back to m_EffectPool.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using XPEngine;
using SimCommon;

namespace Sim
{
    public class EffectMgr : MonoSingleton<EffectMgr>
    {
        /// <summary>
        /// Holds the effect objects and their EffectStatus records; OnUpdate walks them every frame
        /// and OnLateUpdate lets the pool update itself.
        /// </summary>
        private EffectPool m_EffectPool = new EffectPool(60f);
        /// <summary>
        /// Keeps the arguments of each pending creation request under an int index between
        /// CreateEffect and EchoToHostEffectReady, which reads the entry and hands the index back
        /// with PushParam.
        /// </summary>
        private ParamPool m_ParamPool = new ParamPool();
        #region Update

        protected override void OnInit()
        {
            // DestroyForTime reports finished effects to CallbackEffectExhausted; both update
            // hooks are removed again in OnDestroy.
            DestroyForTime.SetDestroyEffect(CallbackEffectExhausted, true);
            Updater.AddUpdate(OnUpdate);
            Updater.AddLateUpdate(OnLateUpdate);
        }

        private void OnUpdate()
        {
            try
            {
                // Entries flagged isFree and entries without an EffectDetail record are skipped.
                foreach (var effectStatus in m_EffectPool.GetAllEffect())
                {
                    if (    effectStatus != null&&
                            !effectStatus.isFree)
                    {
                        var info = effectStatus.EffectDetail;
                        if (info == null)
                        {
                            continue;
                        }

                        GameObject eff = effectStatus.eff;
                        // With a live owner the effect follows its bone if one was resolved,
                        // otherwise it follows the owner only when isBounding is set; with no
                        // owner it is destroyed unless marked independent.
                        if (info.Owner != null)
                        {
                            if (info.bone != null)
                            {
                                var bonePos = info.bone.transform.position;
                                // Each isMove, isRot or isScale flag that is off swaps the bone's
                                // value for the neutral one, so the stored offset alone applies;
                                // e.g. isMove false with info.position (0,1,0) keeps the effect at
                                // local (0,1,0) however the bone moves.
                                if (!info.isMove)
                                {
                                    bonePos = Vector3.zero;
                                }

                                var boneRot = info.bone.transform.rotation;
                                if (!info.isRot)
                                {
                                    boneRot = Quaternion.identity;
                                }

                                var boneScale = info.bone.transform.localScale;
                                if (!info.isScale)
                                {
                                    boneScale = Vector3.one;
                                }

                                eff.transform.localPosition = bonePos + info.position;
                                eff.transform.localRotation = boneRot * info.rotation;
                                eff.transform.localScale = UnityExtend.mul(boneScale, info.scale);
                            }
                            else if (info.isBounding)
                            {
                                if (info.Target)
                                {
                                    // Hit points are looked up by the bone name hitpos and cached
                                    // on the info; while either lookup fails the effect is skipped
                                    // this frame and the lookup repeats next frame.
                                    if (!info.targetHitPos)
                                    {
                                        info.targetHitPos = SyntaxParser.FindBone(info.Target.transform, "hitpos");
                                    }

                                    if (!info.ownerHitPos)
                                    {
                                        info.ownerHitPos = SyntaxParser.FindBone(info.Owner.transform, "hitpos");
                                    }

                                    var startPos = info.targetHitPos;
                                    var endPos = info.ownerHitPos;

                                    if (!endPos || !startPos)
                                        continue;

                                    var rot = Quaternion.identity;
                                    // Rotation stays identity when owner and target roots share a
                                    // position; otherwise the effect faces from the target's hit
                                    // point towards the owner's, then turns 90 degrees about y.
                                    if (info.Owner.transform.position - info.Target.transform.position !=
                                        Vector3.zero)
                                    {
                                        rot = Quaternion.LookRotation(endPos.position - startPos.position);
                                    }

                                    rot *= Quaternion.Euler(0f, 90f, 0f);

                                    Vector3 boundingScale = Vector3.one;
                                    // The effect is stretched along the hit-point span: for hit
                                    // points 4 units apart and info.scale (1,1,1) the local scale
                                    // becomes (4,1,2), since z takes the same distance halved.
                                    boundingScale.x = Vector3.Distance(startPos.position, endPos.position);
                                    boundingScale.z = boundingScale.x;

                                    eff.transform.localRotation = rot;
                                    eff.transform.localScale = new Vector3(info.scale.x * boundingScale.x,
                                        info.scale.y * boundingScale.y, (info.scale.z * boundingScale.z * 0.5f));
                                    // Rewriting the offset makes the position step below land on
                                    // the owner's hit point when isMove is on: owner position plus
                                    // (hit point minus owner position).
                                    info.position = -info.Owner.transform.position + endPos.position;
                                }
                                else
                                {
                                    // Bounding without a target follows the owner's rotation and
                                    // scale, gated by the same flags as the bone case.
                                    var ownerRot = info.Owner.transform.rotation;
                                    if (!info.isRot)
                                    {
                                        ownerRot = Quaternion.identity;
                                    }

                                    eff.transform.localRotation = ownerRot * info.rotation;

                                    var ownerScale = info.Owner.transform.localScale;
                                    if (!info.isScale)
                                    {
                                        ownerScale = Vector3.one;
                                    }

                                    eff.transform.localScale = UnityExtend.mul(ownerScale, info.scale);
                                }



                                Vector3 ownerPos = info.Owner.transform.position;
                                if (!info.isMove)
                                {
                                    ownerPos = Vector3.zero;
                                }

                                eff.transform.localPosition = ownerPos + info.position;
                            }
                        }
                        else
                        {
                            // An ownerless effect that is not marked independent is released
                            // through DestroyEffect, using its DestroyForTime when it has one.
                            if (!info.isIndependant)
                            {
                                DestroyEffect(effectStatus);
                            }
                        }
                    }
                }
            }
            catch (Exception e)
            {
                // An exception ends this frame's loop, so effects after the failing one are not
                // updated until the next frame.
                Debuger.LogError(e.ToString());
            }
        }

        private void OnLateUpdate()
        {
            m_EffectPool.UpdatePool();
        }

        private void OnDestroy()
        {
            Updater.RemoveUpdate(OnUpdate);
            Updater.RemoveLateUpdate(OnLateUpdate);
        }
        #endregion

        #region method
        /// <summary>
        /// Every parsed detail shares ret, the list placed effects are added to, and only the last
        /// detail carries loadCompAction2, so for a name that parses to three details only the
        /// third completion calls it.
        /// </summary>
        private void playEffectInner(string eftName, GameObject owner, float castTime = 0f, Action<GameObject, int> loadCompAction = null, int dataPacketIndex = 0, Action<List<GameObject>> loadCompAction2 = null)
        {
            List<GameObject> ret = new List<GameObject>();
            List<SyntaxParser.EffectDetails> info = SyntaxParser.ParseEffect(eftName);
            for (int idx = 0; idx < info.Count; idx++)
            {
                var detail = info[idx];
                Vector3 position = Vector3.zero;
                Quaternion rotation = Quaternion.identity;
                Vector3 scale = Vector3.one;
                Transform parent = transform;
                // A detail that names an owner has it replaced by the caller's owner when one is
                // given and may bind to its boundingBone; a detail with no owner is owned by the
                // manager itself, ignoring the owner argument.
                if (detail.owner != null)
                {
                    if (owner != null)
                    {
                        detail.owner = owner;
                    }
                    if (!detail.boundingBone.Equals(string.Empty))
                    {
                        var bone = SyntaxParser.FindBone(detail.owner.transform, detail.boundingBone, false);
                        if (bone != null)
                        {
                            detail.bone = bone.gameObject;
                        }
                    }
                }
                else
                {
                    detail.owner = gameObject;
                }
                // All parsed effects are parented under the manager with zero offset, identity
                // rotation and unit scale, so placement comes from the owner, bone and detail
                // flags.
                CreateEffect(false, ret, detail, parent, position, rotation, scale, castTime, loadCompAction, dataPacketIndex, idx == info.Count - 1 ? loadCompAction2 : null);
            }
        }


        /// <summary>
        /// 3D
        /// </summary>
        /// <param name="eftName">特效名，带参数可参考xieyi.txt</param>
        /// <param name="owner">归属方，用来获取相对位置</param>
        /// <param name="loadCompAction">加载完回调1</param>
        /// <param name="dataPacketIndex">加载完回调1参数|回调1参数</param>
        /// <param name="loadCompAction2">加载完回调2</param>
        public void PlayEffect(string eftName, GameObject owner, float castTime = 0f, Action<GameObject, int> loadCompAction = null, int dataPacketIndex = 0, Action<List<GameObject>> loadCompAction2 = null)
        {
            try
            {
                playEffectInner(eftName, owner, castTime, loadCompAction, dataPacketIndex, loadCompAction2);
            }
            catch (Exception e)
            {
                Debuger.LogError(e.ToString());
            }
        }

        /// <summary>
        /// 2D or 3D
        /// 父节点决定是2D或3D
        /// </summary>
        /// <param name="name"></param>
        /// <param name="parent"></param>
        /// <param name="localPosition"></param>
        /// <param name="localRotation"></param>
        /// <param name="localScale"></param>
        /// <param name="loadCompAction"></param>
        public void PlayEffect(string eftName, GameObject parent,
            Vector3 localPosition, Quaternion localRotation, Vector3 localScale, Action<GameObject, int> loadCompAction = null, int dataPacketIdx = 0)
        {
            try
            {
                // Only the name is filled in; parent and local transform come from the arguments,
                // and isUIEffect is passed to the pool as true.
                SyntaxParser.EffectDetails detail = new SyntaxParser.EffectDetails() { name = eftName };
                CreateEffect(true, null, detail, parent.transform, localPosition, localRotation, localScale, 0, loadCompAction, dataPacketIdx);
            }
            catch (Exception e)
            {
                Debuger.LogError(e.ToString());
            }
        }

        /// <summary>
        /// 只有lightning系列特效可调用这个接口
        /// </summary>
        /// <param name="go"></param>
        /// <param name="dst"></param>
        public void SetLightningChain(GameObject go, GameObject dst)
        {
            // Target is what OnUpdate's bounding branch reads to stretch the effect between owner
            // and target hit points; the object needs an EffectDetailInfo, which
            // EchoToHostEffectReady attaches to every placed effect.
            go.GetComponent<EffectDetailInfo>().Target = dst;
        }

        public void SetLightningChain(List<GameObject> ret, GameObject dst)
        {
            // Null or destroyed entries are skipped.
            for (int i = 0; i < ret.Count; i++)
            {
                if (ret[i])
                {
                    SetLightningChain(ret[i], dst);
                }
            }
        }


        private void CreateEffect(bool isUIEffect, List<GameObject> ret, SyntaxParser.EffectDetails info, Transform parent, Vector3 position, Quaternion rotation, Vector3 scale, float castTime, Action<GameObject, int> loadCompAction = null, int dataPacketIndex = 0, Action<List<GameObject>> loadCompAction2 = null)
        {
            // The returned index is the only link between this request and its parameters; it goes
            // to the pool together with the effect name.
            int idx = m_ParamPool.PopParam(ret, info, parent, position, rotation, scale, castTime, loadCompAction, dataPacketIndex, loadCompAction2);
            
            string name = info.name;
            m_EffectPool.CreateEffect(isUIEffect, name, idx);
        }

        /// <summary>
        /// Takes an effect object and the index from CreateEffect; isUIEffect defaults to false,
        /// and while false the object is moved to the TransparentFX layer.
        /// </summary>
        public void EchoToHostEffectReady(GameObject eff, int idx, bool isUIEffect = false)
        {
            var paramsObj = m_ParamPool.GetParam(idx);
            List<GameObject> ret = paramsObj.ret;
            SyntaxParser.EffectDetails info = paramsObj.info;
            Transform parent = paramsObj.parent;
            Vector3 position = paramsObj.position;
            Quaternion rotation = paramsObj.rotation;
            Vector3 scale = paramsObj.scale;
            float castTime = paramsObj.castTime;
            Action<GameObject, int> loadCompAction = paramsObj.loadCompAction;
            int dataPacketIndex = paramsObj.dataPacketIndex;
            Action<List<GameObject>> loadCompAction2 = paramsObj.loadCompAction2;


            // The slot is released right after reading and before either branch, so it is returned
            // whether the effect is placed or dropped.
            m_ParamPool.PushParam(idx);
            // On a missing object, parent, detail or owner the callbacks still run, possibly with
            // a null effect, so callers are notified; the object is then destroyed.
            if (eff == null || parent == null || info == null || info.owner == null)
            {
                EffectCallBack(loadCompAction, loadCompAction2, eff, ret, dataPacketIndex);

                DestroyEffect(eff);
                return;
            }

            eff.transform.SetParent(parent);

            if (ret != null)
                ret.Add(eff);

            // Effects without a DestroyForTime get one with the fixed default time below; a
            // non-zero castTime replaces that time either way, e.g. castTime 2 sets it to 2.
            var destroy = eff.GetComponent<DestroyForTime>();
            if (destroy == null)
            {
                destroy = eff.AddComponent<DestroyForTime>();

                destroy.time = 100000000;
            }

            if (castTime != 0)
            {
                destroy.time = castTime;
            }


            // The stored offsets are the ones OnUpdate reapplies each frame; the lines below place
            // the effect once now with the same flag rules as the owner-following path.
            var eft = eff.GetOrAddComponent<EffectDetailInfo>();
            eft.setInfo(info);
            eft.position = position;
            eft.rotation = rotation;
            eft.scale = scale;
            Vector3 pos = info.owner.transform.position;
            if (!info.isMove)
            {
                pos = Vector3.zero;
            }

            Quaternion ownerRot = info.owner.transform.rotation;
            if (!info.isRot)
            {
                ownerRot = Quaternion.identity;
            }

            Vector3 ownerScale = info.owner.transform.localScale;
            if (!info.isScale)
            {
                ownerScale = Vector3.one;
            }

            eff.transform.localPosition = pos + position;
            eff.transform.localRotation = ownerRot * rotation;
            eff.transform.localScale = UnityExtend.mul(ownerScale, scale);

            if (!isUIEffect)
            {
                UnityExtend.EX_SetLayer(eff, "TransparentFX", true);
            }

            //旋转
            var rotAngle = eff.transform.rotation.eulerAngles;
            // Only the yaw of the final world rotation is kept: world Euler angles (30, 45, 10)
            // become (0, 45, 0), overriding the pitch and roll set through localRotation above.
            rotAngle.x = rotAngle.z = 0;
            rotation = Quaternion.Euler(rotAngle);
            eff.transform.rotation = rotation;


            // Callbacks come last so they see the effect parented, added to ret and positioned.
            EffectCallBack(loadCompAction, loadCompAction2, eff, ret, dataPacketIndex);
        }
        #endregion

        #region destroy

        /// <summary>
        /// func1 runs before func2; an exception from either is logged with the effect name, and
        /// one thrown by func1 skips func2.
        /// </summary>
        private void EffectCallBack(Action<GameObject, int> func1, Action<List<GameObject>> func2, GameObject eff1, List<GameObject> eff2, int dataPacketIndex)
        {
            try
            {
                if (func1 != null)
                {
                    func1(eff1, dataPacketIndex);
                }
                if (func2 != null)
                {
                    func2(eff2);
                }
            }
            catch (Exception e)
            {
                Debuger.LogError(string.Format("特效回调出错:{0}\n{1}:{2}", e.StackTrace, e.Message, eff1 == null ? "" : eff1.name));
            }
            
        }

        /// <summary>
        /// The passed list is cleared afterwards, so a caller's ret list is emptied by this call.
        /// </summary>
        public void DestroyEffect(List<GameObject> eft)
        {
            for (int i = 0; i < eft.Count; i++)
            {
                if (eft[i])
                {
                    DestroyEffect(eft[i]);
                }
            }
            eft.Clear();
        }

        /// <summary>
        /// Objects carrying DestroyForTime end through its Suicide; the rest go straight back to
        /// the effect pool.
        /// </summary>
        public void DestroyEffect(GameObject go)
        {
            if (go != null)
            {
                if (go.GetComponent<DestroyForTime>() == null)
                {
                    m_EffectPool.DestroyEffect(go);
                }
                else
                {
                    go.GetComponent<DestroyForTime>().Suicide();
                }
            }
        }

        public void DestroyEffect(EffectStatus es)
        {
            if (es == null)
            {
                return;
            }

            // Uses the DestroyForTime cached on the status instead of a component lookup.
            if (es.DesForTime)
            {
                es.DesForTime.Suicide();
            }
            else
            {
                m_EffectPool.DestroyEffect(es.eff);
            }
        }


        public void SetEffectPlayingSpeedRatio(GameObject eff, float ratio)
        {
            var destroy = eff.GetComponent<DestroyForTime>();
            if (destroy != null)
            {
                // The multiplier is the inverse of the speed ratio: ratio 2 gives 0.5, ratio 0.5
                // gives 2; an object without DestroyForTime is left unchanged.
                destroy.timeMultiplier = 1.0f / ratio;
            }
        }

        /// <summary>
        /// Reused by Cleanup so no new list is made per call; DestroyEffect(List) empties it after
        /// use.
        /// </summary>
        private List<GameObject> retDestroy = new List<GameObject>();
        /// <summary>
        /// 清除owner所有特效
        /// </summary>
        /// <param name="owner"></param>
        public void Cleanup(GameObject owner)
        {
            if (owner == null)
                return;

            retDestroy.Clear();
            // Only direct children of the manager are checked, and effects marked independent are
            // kept.
            for (int i = 0; i < transform.childCount; i++)
            {
                GameObject child = transform.GetChild(i).gameObject;
                EffectDetailInfo info = child.GetComponent<EffectDetailInfo>();
                if (info != null && !info.isIndependant && info.Owner != null)
                {
                    if (info.Owner.Equals(owner))
                        retDestroy.Add(child);
                }
            }

            this.DestroyEffect(retDestroy);
        }

        private void CallbackEffectExhausted(GameObject go, bool isForceDestroy = true)
        {
            // Objects without EffectDetailInfo are destroyed outright with a warning; the rest
            // return to the pool.
            if (go.GetComponent<EffectDetailInfo>() == null)
            {
                Debuger.LogWarning($"{go.name}不是通过特效管理器管理的，这是非法的行为！");
                Destroy(go);
                return;
            }
            
            m_EffectPool.DestroyEffect(go);
        }
        #endregion
    }
}
