/*
 * Hides and shows map objects by testing each one's collider bounds against the six planes of the
 * orthographic view volume and toggling its main renderer. Init must run first: it caches
 * MapObjectCtrl and the camera's up, forward and right axes, which every plane calculation reuses.
 * Update then runs a pass once every six frames. Planes are stored as (normal, D), and a point is
 * outside a plane when its dot with the normal plus D is positive.
 */
using UnityEngine;
using XPEngine;
using RaltaRia;

namespace Sim
{
    public class CameraVFC : MonoBehaviour
    {
        public static CameraVFC Instance;

        [SerializeField]
        private bool enableVFC = false;  //是否开启相机视锥体裁切

        [SerializeField]
        private Camera viewCamera;
        private MapObjectCtrl mapObjectCtrl;

        private int interval;
        private bool initDone = false;

        private float cameraSize;  //只针对iso镜头
        private Vector3 cameraPos;  //只针对iso镜头
        private Vector4[] vfPlanes = new Vector4[6];  //相机视锥体的六个平面
        private Vector3[] farPlanePoints = new Vector3[4];  //远镜头平面四个角

        private Transform transCamera;
        private Vector3 cameraUp;
        private Vector3 cameraForward;
        private Vector3 cameraRight;

        private void Awake()
        {
            Instance = this;

            transCamera = viewCamera.transform;
            cameraSize = viewCamera.orthographicSize;
            cameraPos = viewCamera.transform.position;
        }

        protected void OnDestroy()
        {
            Instance = null;
        }

        public void Init()
        {
            initDone = true;
            mapObjectCtrl = MapObjectCtrl.Instance;

            Transform cameraTran = viewCamera.transform;
            cameraUp = cameraTran.up;
            cameraForward = cameraTran.forward;
            cameraRight = cameraTran.right;
        }

        private void Update()
        {
            if (!initDone) return;
            // interval-- compares before decrementing: from 0 the test passes and resets to 5,
            // then values 5 through 1 fail, so a pass runs on every sixth frame.
            if (interval-- <= 0)
            {
                interval = 5;
                // Position must match exactly, but size changes under 0.1 are ignored. The cached
                // values update even when culling is disabled. Dynamic objects move on their own,
                // so they are checked even while the camera stays still.
                bool cameraMoved = cameraPos != transCamera.position ||
                    Mathf.Abs(cameraSize - viewCamera.orthographicSize) > 0.1f;
                if (cameraMoved)
                {
                    cameraPos = transCamera.position;
                    cameraSize = viewCamera.orthographicSize;
                }
                VFCulling(cameraMoved);
            }
        }

        private void VFCulling(bool cameraMoved)
        {
            // Planes are rebuilt on every pass, even when the camera has not moved.
            if (!enableVFC) return;

            //计算相机视锥平面
            CalcIsoCameraVFPlanes();

            //静态物体的遮挡
            if (cameraMoved)
            {
                foreach (var kv in mapObjectCtrl.DicId2StaticObj)
                {
                    SetObjsVisible(kv.Value);
                }
            }

            //动态物体遮挡
            foreach (var kv in mapObjectCtrl.DicId2DynamicObj)
            {
                SetObjsVisible(kv.Value);
            }
        }

        //启用视锥体裁切
        private void SetObjsVisible(MapObjectBase obj)
        {
            // Without a collider there are no bounds to test, so the error is logged and the
            // renderer is left in its current state.
            if (obj.MainMeshCollider == null)
            {
                Debuger.LogError(" mesh  丢失 " + obj.ID);
                return;
            }
            // Collider bounds are world-space and axis-aligned, matching the world-space planes.
            var bounds = obj.MainMeshCollider.bounds;

            //可见情况
            var isVisible = !IsBoundsOutsideVF(bounds);
            if (isVisible)
            {
                obj.MainRender.enabled = true;
            }
            else
            {
                obj.MainRender.enabled = false;
            }
        }
        //计算透视摄像机的视锥平面
        private void CalcPerspCameraVFPlanes()
        {
            Vector3 camPos = viewCamera.transform.position;
            float fFarClpDis = viewCamera.farClipPlane;
            // The vertical field of view is halved and turned from degrees to radians; 60 degrees
            // gives 0.5236 rad, so with a far clip of 100 the half height at the far plane is 100
            // * tan(30°) ≈ 57.7.
            float fHalfVFOV = viewCamera.fieldOfView * 0.5f * Mathf.PI / 180;
            float fHalfHeight = fFarClpDis * Mathf.Tan(fHalfVFOV);
            float fHalfWidth = fHalfHeight * viewCamera.aspect;             // the aspect ration is width / height
            Vector3 farPlaneCenter = camPos + cameraForward * fFarClpDis;
            Vector3 halfUp = cameraUp * (fHalfHeight);
            Vector3 halfRight = cameraRight * fHalfWidth;
            farPlanePoints[0] = farPlaneCenter - halfUp - halfRight;
            farPlanePoints[1] = farPlaneCenter - halfUp + halfRight;
            farPlanePoints[2] = farPlaneCenter + halfUp - halfRight;
            farPlanePoints[3] = farPlaneCenter + halfUp + halfRight;
            // frust plane left
            vfPlanes[0] = GetPlane(camPos, farPlanePoints[0], farPlanePoints[2]);
            // frust plane right
            vfPlanes[1] = GetPlane(camPos, farPlanePoints[3], farPlanePoints[1]);
            // frust plane top
            vfPlanes[2] = GetPlane(camPos, farPlanePoints[1], farPlanePoints[0]);
            // frust plane bottom
            vfPlanes[3] = GetPlane(camPos, farPlanePoints[2], farPlanePoints[3]);
            // frust plane near
            vfPlanes[4] = GetPlane(-1 * cameraForward, camPos + cameraForward * viewCamera.nearClipPlane);
            // frust plane far
            vfPlanes[5] = GetPlane(cameraForward, camPos + cameraForward * viewCamera.farClipPlane);
        }

        //计算iso摄像机的视锥平面
        private void CalcIsoCameraVFPlanes()
        {
            // In orthographic view the side planes run parallel to the view direction, so each is
            // a camera axis through a far corner; with size 10 and aspect 16/9 they sit 10 units
            // above and below and about 17.8 to each side of the camera axis.
            Vector3 camPos = viewCamera.transform.position;
            float fFarClpDis = viewCamera.farClipPlane;
            float fHalfHeight = viewCamera.orthographicSize;
            float fHalfWidth = fHalfHeight * viewCamera.aspect;    // the aspect ration is width / height
            Vector3 camSafePlaneCenter = camPos + cameraForward * fFarClpDis;
            Vector3 halfUp = cameraUp * (fHalfHeight);
            Vector3 halfRight = cameraRight * fHalfWidth;
            farPlanePoints[0] = camSafePlaneCenter - halfUp - halfRight;
            farPlanePoints[1] = camSafePlaneCenter - halfUp + halfRight;
            farPlanePoints[2] = camSafePlaneCenter + halfUp - halfRight;
            farPlanePoints[3] = camSafePlaneCenter + halfUp + halfRight;
            // frust plane left
            vfPlanes[0] = GetPlane(-cameraRight, farPlanePoints[0]);
            // frust plane right
            vfPlanes[1] = GetPlane(cameraRight, farPlanePoints[1]);
            // frust plane top
            vfPlanes[2] = GetPlane(-cameraUp, farPlanePoints[0]);
            // frust plane bottom
            vfPlanes[3] = GetPlane(cameraUp, farPlanePoints[2]);
            // frust plane near
            vfPlanes[4] = GetPlane(-1 * cameraForward, camPos + cameraForward * viewCamera.nearClipPlane);
            // frust plane far
            vfPlanes[5] = GetPlane(cameraForward, camPos + cameraForward * viewCamera.farClipPlane);
        }

        //单点是否可见
        private bool IsPointInsideVF(Vector3 p)
        {
            for (int i = 0; i < 6; ++i)
            {
                var plane = vfPlanes[i];
                // A point lying exactly on a plane gives 0 and counts as inside.
                if (Vector3.Dot(new Vector3(plane.x, plane.y, plane.z), p) + plane.w > 0)
                {
                    return false;
                }
            }
            return true;
        }
        //bound是否可见
        private bool IsBoundsOutsideVF(Bounds bounds)
        {
            var points = new Vector3[8];
            GetBoundsPoints(bounds, points);
            // The box is rejected only when all eight corners lie outside one single plane; a box
            // out of view that straddles two planes near an edge of the volume passes every test
            // and stays drawn.
            for (int i = 0; i < 6; ++i)
            {
                var plane = vfPlanes[i];
                var normal = new Vector3(plane.x, plane.y, plane.z);
                bool allPointsOut = true;
                for (int j = 0; j < points.Length; ++j)
                {
                    if (Vector3.Dot(normal, points[j]) + plane.w <= 0)
                    {
                        allPointsOut = false;
                        break;
                    }
                }
                if (allPointsOut)
                {
                    return true;
                }
            }

            return false;
        }

        private Vector4 GetPlane(Vector3 normal, Vector3 point)
        {
            // Normals are not normalised here or in the three-point overload; the tests only use
            // the sign, which scaling does not change.
            float D = -Vector3.Dot(normal, point);  //D = -a*px-b*py-c*pz
            return new Vector4(normal.x, normal.y, normal.z, D);
        }

        private Vector4 GetPlane(Vector3 p1, Vector3 p2, Vector3 p3)
        {
            Vector3 normal = Vector3.Cross(p2 - p1, p3 - p1);
            return GetPlane(normal, p1);
        }

        //世界包围盒的8个世界点
        private void GetBoundsPoints(Bounds bounds, Vector3[] p)
        {
            // Corners are written into the caller's array, which must hold at least eight entries;
            // index bit 0 takes x, bit 1 takes z and bit 2 takes y from max instead of min.
            var min = bounds.min;
            var max = bounds.max;

            p[0].x = min.x;
            p[0].y = min.y;
            p[0].z = min.z;

            p[1].x = max.x;
            p[1].y = min.y;
            p[1].z = min.z;

            p[2].x = min.x;
            p[2].y = min.y;
            p[2].z = max.z;

            p[3].x = max.x;
            p[3].y = min.y;
            p[3].z = max.z;

            p[4].x = min.x;
            p[4].y = max.y;
            p[4].z = min.z;

            p[5].x = max.x;
            p[5].y = max.y;
            p[5].z = min.z;

            p[6].x = min.x;
            p[6].y = max.y;
            p[6].z = max.z;

            p[7].x = max.x;
            p[7].y = max.y;
            p[7].z = max.z;
        }
    }
}
