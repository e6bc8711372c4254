/*
 * Keeps a reusable list of effect-creation argument sets addressed by index, so the arguments can
 * travel as a single int. PopParam fills a slot and returns its index, GetParam reads it back, and
 * PushParam releases it.
 */
using UnityEngine;
using XPEngine;
using System;
using System.Collections.Generic;

public class ParamPool
{
    public class ParamInfo
    {
        public bool m_bIsUsed;
        public List<GameObject> ret;
        public SyntaxParser.EffectDetails info;
        public Transform parent;
        public Vector3 position;
        public Quaternion rotation;
        public Vector3 scale;
        public float castTime;
        public Action<GameObject, int> loadCompAction;
        public int dataPacketIndex;
        public Action<List<GameObject>> loadCompAction2;
    }

    private List<ParamInfo> m_Params = new List<ParamInfo>();

    public int PopParam(List<GameObject> _ret, SyntaxParser.EffectDetails _info, Transform _parent, Vector3 _position, Quaternion _rotation, Vector3 _scale, float _castTime, Action<GameObject, int> _loadCompAction, int dataPacketIndex, Action<List<GameObject>> _loadCompAction2)
    {
        int freeIdx = -1;

        // First-fit: takes the lowest unused slot, otherwise appends one. Example: with slots 0
        // and 1 in use and 1 released, the next call returns 1. Slots are never removed, so
        // indices stay valid and the list grows to the peak number in use.
        for (int i = 0; i < m_Params.Count; ++i)
        {
            if (!m_Params[i].m_bIsUsed)
            {
                freeIdx = i;
                break;
            }
        }

        if (freeIdx < 0)
        {
            m_Params.Add(new ParamInfo());
            freeIdx = m_Params.Count - 1;
        }

        ParamInfo info = m_Params[freeIdx];
        info.ret = _ret;
        info.info = _info;
        info.parent = _parent;
        info.position = _position;
        info.rotation = _rotation;
        info.scale = _scale;
        info.castTime = _castTime;
        info.loadCompAction = _loadCompAction;
        info.dataPacketIndex = dataPacketIndex;
        info.loadCompAction2 = _loadCompAction2;
        info.m_bIsUsed = true;

        return freeIdx;
    }

    public void PushParam(int idx)
    {
        if (idx >= m_Params.Count || idx < 0)
        {
            Debuger.LogError(string.Format("参数索引值={0}，超过了参数列表的上限{1}！", idx, m_Params.Count));
            return;
        }
        // Releasing only clears the flag. The slot keeps its references until the next PopParam
        // overwrites them, and GetParam still returns it.
        m_Params[idx].m_bIsUsed = false;
    }

    public ParamInfo GetParam(int idx)
    {
        if (idx >= m_Params.Count || idx < 0)
        {
            Debuger.LogError(string.Format("参数索引值={0}，超过了参数列表的上限{1}！", idx, m_Params.Count));
            return null;
        }
        return m_Params[idx];
    }
}
