/*
 * Animates a scenery bird that circles tall, compact map objects and hops between them. Init picks
 * a first target and places the bird straight at its landing point. Update then runs a three-state
 * machine. Idle circles the object's centre and bobs until a timer runs out, then CheckMapObj
 * picks another object. Move glides to the new landing point and turns the bird along the circle.
 * FadeOut plays a clip and destroys the object once the clip ends. A zero tarMovePos means no
 * target was found.
 */
using System.Collections.Generic;
using UnityEngine;
using RaltaRia;
namespace Sim
{
    public class EnvironmentBird : EnvironmentObj
    {
        private enum BirdState
        {
            Idle,
            Move,
            FadeOut,
        }

        private const float IdleTime = 10f;
        private const float AngularSpeed = 80f;
        private const float MoveSpeed = 5f;

        /// <summary>
        /// Size of the overlap buffer; colliders beyond ten hits are dropped.
        /// </summary>
        private int colMax = 10;
        private int checkRange = 10;
        private Collider[] colResults;
        private List<MapObjectBase> listContainMapObj = new List<MapObjectBase>();
        private Vector3 curCenterPos;
        private MapObjectBase curMapObj;
        private float curIdleTime = IdleTime;
        private Vector3 tarMovePos;
        private float idleRadius;
        private BirdState curState = BirdState.Idle;


        public override void Init()
        {
            base.Init();
            colResults = new Collider[colMax];

            CheckMapObj();
            transform.position = tarMovePos;
            FixOwnRot();
        }

        protected override void Update()
        {
            if (!isInitDone)
            {
                return;
            }

            if (curState == BirdState.Idle)
            {
                OnIdle();
            }
            else if (curState == BirdState.Move)
            {
                OnMove();
            }
            else
            {
                if (!animUtility.IsPlayingClip("xiaoshi"))
                {
                    Destroy(gameObject);
                }
            }
        }

        private void OnIdle()
        {
            // The Unity null check also catches a destroyed object, which sends the bird into
            // FadeOut.
            if (!curMapObj || !curMapObj.gameObject.activeSelf)
            {
                OnFadeOut();
                return;
            }

            // Circling and the idle timer both pause while the object is fully fogged.
            if (curMapObj.BuildingFogState == MapDefine.EBuildingFogState.AllInFog)
            {
                return;
            }

            if (curIdleTime >= 0)
            {
                var deltaTime = Time.deltaTime;
                curIdleTime -= deltaTime;

                //环绕
                transform.RotateAround(curCenterPos, Vector3.up, AngularSpeed * deltaTime);
                //上下飘动
                var animRound = (Time.frameCount / 60) % 2;
                // frameCount / 60 flips between 0 and 1 every 60 frames, so the bird rises 0.03
                // per frame for 60 frames, then sinks for 60.
                transform.Translate(0, animRound == 0 ? 0.03f : -0.03f, 0);
            }
            else
            {
                CheckMapObj();
                // Random.Range(-2, 2) is the int overload, so the next idle lasts 8 to 11 seconds.
                curIdleTime = IdleTime + Random.Range(-2, 2); //浮动两秒
                // If no new object was found, curMapObj is kept and tarMovePos is zero, so Move
                // falls straight back to Idle and the bird keeps circling the old object.
                curState = curMapObj ? BirdState.Move : BirdState.Idle;
            }
        }

        private void OnMove()
        {
            if (tarMovePos == Vector3.zero)
            {
                curState = BirdState.Idle;
                return;
            }

            // MoveTowards returns the target exactly once it is within one step, so this equality
            // check is reached.
            if (transform.position == tarMovePos)
            {
                FixOwnRot();
                curState = BirdState.Idle;
                return;
            }

            transform.position = Vector3.MoveTowards(transform.position, tarMovePos, Time.deltaTime * MoveSpeed);
        }

        private void CheckMapObj()
        {
            listContainMapObj.Clear();
            tarMovePos = Vector3.zero;
            var ownPos = transform.position;
            int findCnt = Physics.OverlapSphereNonAlloc(ownPos, checkRange, colResults, MapDefine.Collection_Layer_Mask);
            for (int ii = 0; ii < findCnt; ii++)
            {
                var temp = colResults[ii].transform;
                var collMapObj = temp.parent.GetComponent<MapObjectBase>();
                // Skips the current object and keeps only objects taller than 5 units whose
                // footprint is at most 15 tiles on each side.
                if (collMapObj && collMapObj != curMapObj
                               && collMapObj.ObjTileCountX <= 15
                               && collMapObj.ObjTileCountZ <= 15
                               && collMapObj.ObjHeight > 5f)
                {
                    listContainMapObj.Add(collMapObj);
                }
            }

            if (listContainMapObj.Count > 0)
            {
                curMapObj = listContainMapObj[Random.Range(0, listContainMapObj.Count)];

                var center = curMapObj.Vec3CurWorldPos;
                var randomXY = Random.insideUnitCircle;
                //根据矿点长宽，最大为8格
                float objSize = Mathf.Max(curMapObj.ObjTileCountX * 0.5f, curMapObj.ObjTileCountZ * 0.5f);
                // Half the larger tile count, capped at 8: a 6 by 20 object gives max(3, 10) = 10,
                // capped to 8.
                objSize = objSize <= 8 ? objSize : 8;
                randomXY *= (objSize * MapDefine.TILE_SIZE);
                // Each component is raised to at least 1, so the offset always falls on the
                // positive x and z side of the centre; (-2, 3) becomes (1, 3).
                randomXY.Set(Mathf.Max(1f, randomXY.x), Mathf.Max(1f, randomXY.y));
                var nearPos = new Vector3(randomXY.x + center.x, 50, randomXY.y + center.z);
                // Drops from height 50 onto the first collection-layer surface below; with no hit,
                // the bird hovers 3 units above the centre.
                if (Physics.Raycast(nearPos, Vector3.down, out var hitInfo, 50f, MapDefine.Collection_Layer_Mask))
                {
                    nearPos = hitInfo.point;
                }
                else
                {
                    nearPos.Set(nearPos.x, center.y + 3, nearPos.z);
                }

                curCenterPos = center;
                tarMovePos = nearPos;
                idleRadius = Vector3.Distance(nearPos, curCenterPos);
                transform.forward = new Vector3(tarMovePos.x - ownPos.x, tarMovePos.y - ownPos.y, tarMovePos.z - ownPos.z);
            }
        }

        private void FixOwnRot()
        {
            if (!curMapObj)
            {
                return;
            }
            var center = curMapObj.Vec3CurWorldPos;
            var forward = new Vector3(tarMovePos.x - center.x, 0, tarMovePos.z - center.z);
            // Turns the bird perpendicular to the line from the centre to the landing point, so it
            // faces along the circle that RotateAround then follows.
            transform.forward = -Vector3.Cross(forward, Vector3.up);
        }

        private void OnFadeOut()
        {
            animUtility.PlayClip("xiaoshi");
            curState = BirdState.FadeOut;
        }
    }
}
