/*
 * Pools instantiated effect prefabs by name so a finished effect can be hidden and reused instead
 * of reloaded. CreateEffect hands back a free pooled instance or loads a new one, and either way
 * the result goes to EffectMgr.Instance.EchoToHostEffectReady. DestroyEffect returns a pooled
 * instance to its slot or destroys anything else. UpdatePool counts down free slots by
 * Time.deltaTime, so it expects one call per frame; it evicts at most one expired slot per call
 * and drops a name once its list is empty. Instances are matched to their lists by GameObject
 * name.
 */
using UnityEngine;
using System.Collections.Generic;
using XPEngine;
using Sim;

public class EffectPool
{
    /// <summary>
    /// Lifetime given to freed resident slots: 99999 seconds, about 27.8 hours.
    /// </summary>
    public const float m_RresidentLife = 99999f;
    /// <summary>
    /// idx and key are scratch state for one UpdatePool call, naming the slot to evict.
    /// </summary>
    private int idx;
    public float m_fSlotMaxLife = 60.0f;

    /// <summary>
    /// Three views of the same slots: per-name lists, a flat set of every slot, and the set of
    /// names. AddEffect and the remove methods keep them in step.
    /// </summary>
    private Dictionary<string, List<EffectStatus>> m_EffectPool = new Dictionary<string, List<EffectStatus>>();
    private HashSet<EffectStatus> m_EffectStatus = new HashSet<EffectStatus>();

    private HashSet<string> mEffectNames = new HashSet<string>();

    private string key = string.Empty;

    public EffectPool(float lifetime)
    {
        m_fSlotMaxLife = lifetime;
    }

    private List<EffectStatus> GetEffectList(string name)
    {
        List<EffectStatus> tempList = null;

        if (!string.IsNullOrEmpty(name) && mEffectNames.Contains(name))
        {
            tempList = m_EffectPool[name];
        }

        return tempList;
    }

    /// <summary>
    /// Drops every slot of a name from all three collections and unloads its asset by name. The
    /// instances themselves are not destroyed here, which is why UpdatePool destroys a slot's
    /// instance before removing it.
    /// </summary>
    public void RemoveEffect(string name)
    {
        if (string.IsNullOrEmpty(name) || !mEffectNames.Contains(name))
        {
            return;
        }

        List<EffectStatus> tempList = m_EffectPool[name];

        if (tempList != null)
        {
            for (int i = 0; i < tempList.Count; i++)
            {
                EffectStatus status = tempList[i];

                m_EffectStatus.Remove(status);
            }

            tempList.Clear();
            m_EffectPool.Remove(name);

            mEffectNames.Remove(name);
        }

        UnloadBundle(name);
    }

    public void RemoveEffectByIdx(string name, int idx)
    {
        if (mEffectNames.Contains(name))
        {
            List<EffectStatus> tempList = m_EffectPool[name];

            if (tempList != null && tempList.Count > idx)
            {
                EffectStatus status = tempList[idx];

                m_EffectStatus.Remove(status);
                // Removing shifts later slots down one index, so any index read before this call
                // is stale afterwards.
                tempList.RemoveAt(idx);
            }
        }
    }

    private void AddEffect(string name, EffectStatus status)
    {
        if (name == null || name == "")
            return;

        if (!mEffectNames.Contains(name))
        {
            mEffectNames.Add(name);
        }

        if (!m_EffectPool.ContainsKey(name))
        {
            m_EffectPool.Add(name, new List<EffectStatus>());
        }

        if (m_EffectPool.ContainsKey(name) && m_EffectPool[name] != null)
        {
            m_EffectPool[name].Add(status);
            m_EffectStatus.Add(status);
        }
    }

    /// <summary>
    /// Returns the live set itself, so any change a caller makes also changes the pool.
    /// </summary>
    public HashSet<EffectStatus> GetAllEffect()
    {
        return m_EffectStatus;
    }

    private EffectStatus GetEffectStatus(string name, int idx)
    {
        EffectStatus status = null;
        if (mEffectNames.Contains(name))
        {
            List<EffectStatus> tempList = m_EffectPool[name];

            if (tempList != null && tempList.Count > idx)
            {
                status = tempList[idx];
            }
        }

        return status;
    }

    public void CreateEffect(bool isUIEffect, string name, int idx)
    {
        if (string.IsNullOrEmpty(name))
        {
            return;
        }

        bool isEffectExistInTheDictionary = this.isEffectExistInTheDictionary(name);

        // A name that is already pooled must not be requested as a UI effect. The call is logged
        // and abandoned with no callback to the host.
        if (isUIEffect && isEffectExistInTheDictionary)
        {
            Debuger.LogError(string.Format("{0}在特效管理器中有缓存，但它却以UI特效的方式被调用，这是错误的行为！由于这个原因，这次创建特效的行为被视为无效，予以取消！", name));
            return;
        }

        // Reuse comes first. A new instance is loaded and appended as another slot only when every
        // slot is busy, or free but holding a destroyed instance.
        if (this.isEffectExistInTheDictionary(name))
        {
            var tempEffect = getEffectFromList(name);

            if (tempEffect == null)
            {
                onEffectLoaded(isUIEffect, name, idx);
                return;
            }

            EffectMgr.Instance.EchoToHostEffectReady(tempEffect, idx, false);
        }
        else
        {
            onEffectLoaded(isUIEffect, name, idx);
        }
    }

    public void DestroyEffect(GameObject go)
    {
        if (go == null)
            return;

        var name = go.name;
        if (EffectMgr.Instance != null && EffectMgr.Instance.gameObject != null)
        {
            go.transform.parent = EffectMgr.Instance.gameObject.transform;
        }

        if (!isEffectExistInTheDictionary(name))
        {
            //不在池、全部回收
            GameObject.Destroy(go);
            return;
        }

        var tempEffectlist = GetEffectList(name);

        var cnt = tempEffectlist.Count;

        for (int i = 0; i < cnt; i++)
        {
            var effectStatus = tempEffectlist[i];

            if (effectStatus.eff.Equals(go))
            {
                effectStatus.isFree = true;
                // Freed slots start their countdown here. With a 60-second life, a slot left
                // unused for 60 seconds is evicted by UpdatePool.
                effectStatus.lifeTime = effectStatus.isResident ? m_RresidentLife : m_fSlotMaxLife;
                effectStatus.eff.SetActive(false);
                return;
            }
        }

        // A pooled name whose instance is in no slot, e.g. a UI instance, is destroyed too.
        GameObject.Destroy(go);
    }

    public void UpdatePool()
    {
         key = string.Empty;
         idx = 0;

        var enumerator = m_EffectPool.GetEnumerator();

        while (enumerator.MoveNext())
        {
            // Once an expired slot is found the walk stops, so later lists are not ticked during
            // this call.
            if (!key.Equals(string.Empty))
            {
                break;
            }

            var item = enumerator.Current;

            var cnt = item.Value.Count;
            if (cnt <= 0)
            {
                // Removing changes the dictionary being enumerated, so the loop must break at
                // once; another MoveNext would throw InvalidOperationException. Empty lists arise
                // when the last slot of a name is evicted.
                RemoveEffect(item.Key);
                break;
            }

            for (int i = 0; i < cnt; i++)
            {
                if (item.Value[i].isFree)
                {
                    // Only free slots age; busy slots keep their lifetime. Example: a slot freed
                    // with 60 and ticked at 60 fps loses about 0.0167 per call and expires after
                    // roughly 3600 calls.
                    item.Value[i].lifeTime -= Time.deltaTime;

                    if (item.Value[i].lifeTime <= 0)
                    {
                        key = item.Key;
                        idx = i;
                        break;
                    }
                }
            }
        }

        if (!key.Equals(string.Empty))
        {
            var tempEffectStatus = this.GetEffectStatus(key, idx);
            if (tempEffectStatus != null)
            {
                var desHander = tempEffectStatus.DesForTime;
                if (desHander != null)
                {
                    // Destroys the instance without its callback before the slot is dropped. A
                    // slot whose instance was already destroyed outside the pool has no component
                    // and is simply removed.
                    desHander.DestroyWithoutCallback();
                }
            }

            this.RemoveEffectByIdx(key, idx);
        }
    }

    public Dictionary<string, List<EffectStatus>> GetEffectDictionary()
    {
        return m_EffectPool;
    }

    bool isEffectExistInTheDictionary(string name)
    {
        return mEffectNames.Contains(name);
    }

    GameObject getEffectFromList(string name)
    {
        // The caller must ensure the name is pooled, because the indexer throws otherwise. The
        // first free slot with a live instance is marked busy, has its DestroyForTime reset and is
        // reactivated.
        var cnt = m_EffectPool[name].Count;

        for (int i = 0; i < cnt; i++)
        {
            var effetStatus = m_EffectPool[name][i];

            if (effetStatus.isFree)
            {
                if (effetStatus.eff == null)
                {
                    Debuger.LogError(string.Format("特效管理器中发现名为{0}的特效，其实例为null但isFree为true，这一定是未经管理器的删除接口而私自删特效的罪证！", name));
                    // Such a slot stays free and keeps ageing, so UpdatePool eventually removes
                    // it.
                    continue;
                }

                effetStatus.isFree = false;
                ResetEffect(effetStatus.eff);
                effetStatus.eff.SetActive(true);
                effetStatus.lifeTime = m_fSlotMaxLife;

                return effetStatus.eff;
            }
        }

        return null;
    }

    void onEffectLoaded(bool isUIEffect,string effName, int idx)
    {
        GameObject b = LanreRa.LoaderLocate.BundleLoader.LoadPrefab(effName);
        GameObject go = null;
        if (b)
        {
            go = GameObject.Instantiate(b);
            // The instance is named after the prefab because DestroyEffect finds its pool list by
            // go.name; renaming an instance cuts it off from its slot.
            go.name = effName;
            if (isUIEffect)
            {
                go.layer = LayerMask.NameToLayer("UI");
            }
            else
            {
                go.layer = LayerMask.NameToLayer("TransparentFX");
            }

            if (go.GetComponent<DestroyForTime>() == null)
            {
                // Added only when the prefab lacks one, so a prefab's own DestroyForTime settings
                // are kept.
                go.AddComponent<DestroyForTime>().time = 1000000;
            }

            if (go.GetComponent<EffectDetailInfo>() == null)
            {
                go.AddComponent<EffectDetailInfo>();
            }
        }
        else
        {
            Debuger.LogError("找不到资源" + effName);
        }
        
        // UI effects and missing prefabs are never pooled. The host is called back in every case,
        // with null when the prefab was not found.
        if (!isUIEffect && go != null)
        {
            // New slots start busy with a full lifetime, and the countdown only runs once
            // DestroyEffect frees them.
            EffectStatus temp = new EffectStatus(go, false, m_fSlotMaxLife);
            AddEffect(effName, temp);
        }
        EffectMgr.Instance.EchoToHostEffectReady(go, idx, isUIEffect);
    }

    public static void ResetEffect(GameObject go)
    {
        DestroyForTime destroy = go.GetComponent<DestroyForTime>();
        if (destroy != null)
        {
            destroy.Reset();
        }
    }

    private void UnloadBundle(string name)
    {
        LanreRa.LoaderLocate.BundleLoader.UnloadAsset(name);
    }
}

public class EffectStatus
{
    public GameObject eff;
    public bool isFree;
    public float lifeTime;
    public bool isResident;

    DestroyForTime mDesForTime;
    /// <summary>
    /// Cached lazily. UnityEngine.Object's null check treats a destroyed component or instance as
    /// null, so after destruction this re-fetches the component or returns null.
    /// </summary>
    public DestroyForTime DesForTime
    {
        get
        {
            if (!mDesForTime)
            {
                if (!eff)
                {
                    return null;
                }
                mDesForTime = eff.GetComponent<DestroyForTime>();
            }

            return mDesForTime;
        }
    }

    EffectDetailInfo mEffectDetail;
    public EffectDetailInfo EffectDetail
    {
        get
        {
            if (!mEffectDetail)
            {
                if (!eff)
                {
                    return null;
                }
                mEffectDetail = eff.GetComponent<EffectDetailInfo>();
            }

            return mEffectDetail;
        }
    }

    /// <summary>
    /// isResident starts false, so freed slots get m_fSlotMaxLife unless a caller sets it.
    /// </summary>
    public EffectStatus(GameObject go, bool isfree = false, float lifetime = 60f)
    {
        eff = go;
        isFree = isfree;
        lifeTime = lifetime;
        isResident = false;
    }
}
