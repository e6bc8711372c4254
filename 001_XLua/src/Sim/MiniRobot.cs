/*
 * Runs a short scripted robot beside a map object. Init spawns it just beyond one side of the
 * object's mesh bounds and aims it at the centre. Update walks it toward the centre until one
 * second is left, turns on a light for that last second and then destroys the robot.
 */
using UnityEngine;
using RaltaRia;

namespace Sim
{
    public class MiniRobot : RoleBase
    {
        private float delayTime = 0.0f;
        private float moveSpeed = 1f;
        private Vector3 tarPos;
        private bool isInit = false;
        private Transform tranLight;

        public void Init(MapObjectBase pCompMapObj, float pDelayTime = 3f)
        {
            Transform own = transform;
            InitRoleBase();

            delayTime = pDelayTime;

            Vector3 mapPos = pCompMapObj.transform.position;
            Bounds bound = pCompMapObj.transform.GetComponentInChildren<MeshCollider>().bounds;
            float robotPosY = mapPos.y + 0.5f;
            // The offset clears half the mesh width plus 3 units, to the left or the right at
            // random.
            float offsetX = RandomOffset(bound.size);
            own.position = new Vector3(mapPos.x + offsetX, robotPosY, mapPos.z);

            // Chosen so the walk covers 2 units over the delay-1 seconds of movement: a delay of 3
            // gives speed 1 for 2 seconds.
            moveSpeed = 2f / (delayTime - 1f);
            var ownPos = own.position;
            tarPos = new Vector3(mapPos.x, robotPosY, mapPos.z);
            own.forward = new Vector3(tarPos.x - ownPos.x, 0, tarPos.z - ownPos.z);

            RolePlayAnim("idle");
            isInit = true;

            // If the light node is missing, the robot runs without it.
            tranLight = own.Find("mode/cl_animal_3/Bone001/ts1/Particle System (1)/light");
            if (tranLight)
            {
                tranLight.gameObject.SetActive(false);
            }
        }

        protected override void Update()
        {
            if (!isInit)
            {
                return;
            }

            if (delayTime > 1)
            {
                var deltaTime = Time.deltaTime;
                delayTime -= deltaTime;
                var dir = (tarPos - transform.position).normalized * moveSpeed;
                transform.position += dir * Time.deltaTime;
            }
            else if (delayTime <= 1 && delayTime > 0)
            {
                var deltaTime = Time.deltaTime;
                delayTime -= deltaTime;

                if (tranLight)
                {
                    tranLight.gameObject.SetActive(true);
                }
            }
            else
            {
                Destroy(gameObject);
            }
        }

        private float RandomOffset(Vector3 pSize)
        {
            float offset = 0f;
            // The int overload excludes the maximum, so seed is -1 or 0, and each side is picked
            // about half the time.
            int seed = Random.Range(-1, 1);
            if (seed >= 0)
            {
                offset = pSize.x * 0.5f + 3;
            }
            else if (seed < 0)
            {
                offset = -pSize.x * 0.5f - 3;
            }

            return offset;
        }
    }
}
