/*
 * Carries one effect instance's placement settings and its owner and target objects, along with
 * cached hit-position transforms tied to those objects.
 */
using UnityEngine;

public class EffectDetailInfo : MonoBehaviour
{
    public string effectName;
    public bool isBounding;
    public string boundingBone;
    public GameObject bone;
    public bool isIndependant;
    public bool isMove;
    public bool isRot;
    public bool isScale;
    public Vector3 position;
    public Quaternion rotation;
    public Vector3 scale;
    public GameObject owner;
    public GameObject target;
    public Transform ownerHitPos;
   
    public Transform targetHitPos;

    public GameObject Owner
    {
        get
        {
            return owner;
        }
        set
        {
            // Assigning a different owner clears the cached hit position so a transform from the
            // old owner is not kept. Writing the public field directly skips this.
            if (owner != value)
            {
                owner = value;
                ownerHitPos = null;
            }
        }
    }

    public GameObject Target
    {
        get
        {
            return target;
        }
        set
        {
            if (target != value)
            {
                target = value;
                targetHitPos = null;
            }
        }
    }

    /// <summary>
    /// Copies the parsed settings and resets position, rotation and scale to zero, identity and
    /// one. The owner goes through the property, so its hit position is cleared when it changes;
    /// the target is left as it was.
    /// </summary>
    public void setInfo(SyntaxParser.EffectDetails info)
    {
        effectName = info.name;
        Owner = info.owner;
        isBounding = info.isBounding;
        boundingBone = info.boundingBone;
        bone = info.bone;
        isIndependant = info.isIndependant;
        isMove = info.isMove;
        isRot = info.isRot;
        isScale = info.isScale;
        position = Vector3.zero;
        rotation = Quaternion.identity;
        scale = Vector3.one;
    }
}
