using UnityEngine;

namespace RaltaRia
{
    /// <summary>
    /// 改建地基: the foundation grid shown while the ground is in found mode (no art: a blank object).
    /// </summary>
    public class MapFound : MonoBehaviour
    {
    }
}
