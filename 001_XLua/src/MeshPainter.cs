using UnityEngine;
using DALLELIA;

/// <summary>
/// 动态刷模型，脚本要放在模型上，带MeshCollider
/// </summary>
[ExecuteInEditMode]
[RequireComponent(typeof(MeshCollider))]
public class MeshPainter : MonoBehaviour
{
    // Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
    }
}
