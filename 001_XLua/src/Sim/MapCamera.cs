/*
 * Drives the map's main camera: pinch gestures change its orthographic size, drags pan it across a
 * horizontal plane, and every move is clamped into a four-cornered area whose shape is blended
 * between two limit shapes by the current zoom. CameraInit has to run before dragging, since it
 * supplies the limits, speeds and zoom range that GetViewRate turns into the clamp matrices. Zoom
 * also scales drag speed. The component survives scene loads, and after SetCameraUnlock(true) drag
 * and pinch do nothing.
 */
using UnityEngine;
using XPEngine;
using RaltaRia;
using System.Collections.Generic;

namespace Sim
{
	public class MapCamera : MonoBehaviour
	{
		public static MapCamera Instance;

		[SerializeField]
		private Camera mainCamera;
		[SerializeField]
		private Camera uiCamera;

		[SerializeField]
		private float zoomMax = 64; // 世界地图正视图的位置差
		[SerializeField]
		private float zoomMin = 16; // 世界地图正视图的位置差
		[SerializeField]
		private float zoomCurrent = 64; // 世界地图正视图的位置差
		[SerializeField]
		private float zoomSpeed = 4;
		[SerializeField]
		private float perspectiveZoomSpeed = 0.005f;

		private float dragSpeedMax = 0.1f;
		private float dragSpeedMin = 0.1f;
		private float realDragSpeed = 0.1f;

		private Transform transMainCamera;
		public Camera MainCamera { get { return mainCamera; } }
		public Camera UICamera { get { return uiCamera; } }

		public List<Vector2> m_MinLimit;
		public List<Vector2> m_MaxLimit;
		public List<Vector2> m_CurrLimit = new List<Vector2>();
		private Matrix4x4 UVMatrix;
		private Matrix4x4 UVMatrixInverse;

		private bool pIsUnlockCamera = false;
		private Vector3 pTargetPos = Vector3.zero;
		private float pTargetSpeed = 2f;
		private bool pIsMoveTarget = false;
		private System.Action pAction;

		private Plane cameraRootMovePlane;
		private void Awake()
		{
			Instance = this;

			transMainCamera = mainCamera.transform;
			DontDestroyOnLoad(this);
		}

		private void OnDestroy()
		{
			Debuger.Log(" -------------- MapCamera OnDestroy -------------- ");
			Instance = null;
		}
		private void Update()
		{
			ZoomCamera();
			MoveTargetPos();
		}

		// 摄像机初始化
		public void CameraInit(List<Vector2> pMinLimitPos, List<Vector2> pMaxLimitPos, Vector3 pRootPos, Vector3 pRotation, Vector2 pZoomLimit, float pDragSpeedMax, float pDragSpeedMin, float pZoomPos, float pMoblieZoomSpeed, float pPcZoomSpeed, Vector2 pClipPlanes)
		{
			Debuger.Log(" -------------- MapCamera Init -------------- ");
			cameraRootMovePlane = new Plane(Vector3.up, pRootPos.y);
			pIsUnlockCamera = false;
			transform.position = Vector3.zero;
			transform.localRotation = Quaternion.identity;
			transform.localScale = Vector3.one;
			transMainCamera.position = pRootPos;
			transMainCamera.localRotation = Quaternion.Euler(pRotation.x, pRotation.y, pRotation.z);
			transMainCamera.localScale = Vector3.one;
			mainCamera.orthographicSize = pZoomPos;
			mainCamera.nearClipPlane = pClipPlanes.x;
			mainCamera.farClipPlane = pClipPlanes.y;

			m_MinLimit = pMinLimitPos;
			m_MaxLimit = pMaxLimitPos;
			dragSpeedMax = pDragSpeedMax;
			dragSpeedMin = pDragSpeedMin;
			zoomCurrent = pZoomPos;
			zoomSpeed = pPcZoomSpeed;
			perspectiveZoomSpeed = pMoblieZoomSpeed;
			pTargetPos = transMainCamera.position;
			zoomMin = pZoomLimit.x;
			zoomMax = pZoomLimit.y;
			// Drag speed and limits are derived from the new zoom, and GetViewRate clamps the
			// start position into them.
			updRealDragSpeed();
			GetViewRate();
		}

		//设置镜头深度
		public void SetCameraDepth(float depth)
		{
			zoomCurrent = depth;
			mainCamera.orthographicSize = depth;
			updRealDragSpeed();
			// The pan limits follow the new zoom, and the position is clamped to them.
			GetViewRate();
		}
		//设置镜头位置
		public void SetCameraPos(Vector3 pos)
		{
			transMainCamera.position = pos;
		}

		//获取镜头深度
		public float GetCameraDepth()
		{
			return zoomCurrent;
		}

		//拖拽摄像机
		public void DragCamera(Vector2 pVec2Delta)
		{
			if (pIsUnlockCamera)
			{
				return;
			}
			pIsMoveTarget = false;
			// The vertical delta is doubled, and the whole delta is negated so the camera moves
			// opposite to the drag.
			pVec2Delta.y *= 2f;
			pVec2Delta = -pVec2Delta;
			var mapCamorigin = transMainCamera.position;

			// The screen delta becomes a world direction through the camera's rotation; its height
			// is dropped so the camera stays at its current height.
			Vector3 dragDir = transMainCamera.TransformDirection(pVec2Delta.x * realDragSpeed, pVec2Delta.y * realDragSpeed, 0);
			Vector3 TargetPos = mapCamorigin + new Vector3(dragDir.x, 0, dragDir.z);

			CheckRange(TargetPos);
		}
		// 缩放地图
		float lastZoom = -1;
		private void ZoomCamera()
		{
			if (pIsUnlockCamera)
			{
				return;
			}
			if (Input.touchCount == 2)
			{
				float curZoom = Vector2.Distance(Input.touches[0].position, Input.touches[1].position);
				// lastZoom is -1 when there was no two-finger touch the frame before, so the first
				// frame of a pinch only records the distance.
				if (lastZoom > 0)
				{
					//拉大拉小速度控制
					zoomCurrent += (lastZoom - curZoom) * perspectiveZoomSpeed;
					zoomCurrent = Mathf.Clamp(zoomCurrent, zoomMin, zoomMax);
					mainCamera.orthographicSize = zoomCurrent;
					updRealDragSpeed();
                    //计算比例 , 拖拽限制区域可跟随缩放
                    GetViewRate();
				}
				lastZoom = curZoom;
			}
			else
				lastZoom = -1;
		}

		// 根据点击世界位置获取把点击的对象移动到画面中间的移动位置(返回镜头坐标)
		public Vector3 GetTarPosByWorldPos(Vector3 worldPos, float pRatio = 0.75f)
		{
			Vector3 tCenterPos = MapCtrl.Instance.ScreenCenterPos2WorldPos();
			Vector3 MoveDlagPos = worldPos - tCenterPos;
			MoveDlagPos.y = 0;
			// With the default ratio 0.75, a point 8 units from the screen centre moves the camera
			// 6 units toward it; height is unchanged and the result is not clamped.
			Vector3 tPos = transMainCamera.position + MoveDlagPos * pRatio;
			return tPos;
		}

		public void SetCameraUnlock(bool Unlock)
		{
			pIsUnlockCamera = Unlock;
		}

		public void AddCullingMask(params string[] pLayers)
		{
			int cullingMask = mainCamera.cullingMask;
			for (int i = 0, cnt = pLayers.Length; i < cnt; i++)
			{
				string layerStr = pLayers[i];
				int cullingMaskCurrent = 1 << LayerMask.NameToLayer(layerStr);
				// The bit is added only when absent, and removed below only when present, so plain
				// + and - never carry into other layers.
				if ((cullingMask & cullingMaskCurrent) == 0)
				{
					cullingMask += cullingMaskCurrent;
				}
			}
			mainCamera.cullingMask = cullingMask;
		}

		public void DelCullingMask(params string[] pLayers)
		{
			int cullingMask = mainCamera.cullingMask;
			for (int i = 0, cnt = pLayers.Length; i < cnt; i++)
			{
				string layerStr = pLayers[i];
				int cullingMaskCurrent = 1 << LayerMask.NameToLayer(layerStr);
				if ((cullingMask & cullingMaskCurrent) == cullingMaskCurrent)
				{
					cullingMask -= cullingMaskCurrent;
				}
			}
			mainCamera.cullingMask = cullingMask;
		}

		#region 内部方法

		//获取UV四边形矩阵(x,y,z,p),顺序左，上，下，右
		private Matrix4x4 GetUVMatrix(List<Vector2> polyPoints)
		{
			float x0 = polyPoints[0].x;
			float x1 = polyPoints[1].x;
			float x2 = polyPoints[2].x;
			float x3 = polyPoints[3].x;
			float y0 = polyPoints[0].y;
			float y1 = polyPoints[1].y;
			float y2 = polyPoints[2].y;
			float y3 = polyPoints[3].y;
			// Builds a projective map from the unit square: (0,0) goes to corner 0, (1,0) to
			// corner 1, (1,1) to corner 2 and (0,1) to corner 3, so the four points must run
			// around the quad in order. a31 and a32 supply the perspective divide that
			// MultiplyPoint applies.
			float px = x0;
			float py = y0;
			float a31 = (x0 - x1 + x2 - x3) * (y3 - y2) - (y0 - y1 + y2 - y3) * (x3 - x2);
			a31 /= (x1 - x2) * (y3 - y2) - (y1 - y2) * (x3 - x2);
			float a32 = (x0 - x1 + x2 - x3) * (y1 - y2) - (y0 - y1 + y2 - y3) * (x1 - x2);
			a32 /= (x3 - x2) * (y1 - y2) - (y3 - y2) * (x1 - x2);
			float a11 = x1 - x0 + a31 * x1;
			float a12 = y1 - y0 + a31 * y1;
			float a21 = x3 - x0 + a32 * x3;
			float a22 = y3 - y0 + a32 * y3;

			return new Matrix4x4(
				new Vector4(a11, a12, 0, a31),
				new Vector4(a21, a22, 0, a32),
				new Vector4(0, 0, 1, 0),
				new Vector4(px, py, 0, 1));
		}

		/// <summary>
		/// 移动中心位置
		/// </summary>
		private void MoveTargetPos()
		{
			if (!pIsMoveTarget)
			{
				return;
			}

			if (pTargetPos == transMainCamera.position)
			{
				pIsMoveTarget = false;
				pAction?.Invoke();
				return;
			}

			// MoveTowards steps pTargetSpeed units per frame, not scaled by frame time, and lands
			// exactly on the target, so the equality check above ends the move and runs pAction.
			transMainCamera.position = Vector3.MoveTowards(transMainCamera.position, pTargetPos, pTargetSpeed);
		}

		/// <summary>
		/// 根据Depth获取现在的拖拽限制范围（depth， 最近镜头0， 最远镜头1）
		/// </summary>
		private void GetViewRate()
		{
			if (m_MinLimit.Count <= 0 || m_MaxLimit.Count <= 0)
			{
				return;
			}
			m_CurrLimit.Clear();
			// The rate is 0 at zoomMax (fully out, m_MinLimit) and 1 at zoomMin (m_MaxLimit); with
			// a range of 16 to 64 and size 40 it is 0.5. Only the first four points of each list
			// are used.
			float tRate = (zoomMax - zoomCurrent) / (zoomMax - zoomMin);
			m_CurrLimit.Add(Vector2.Lerp(m_MinLimit[0], m_MaxLimit[0], tRate));
			m_CurrLimit.Add(Vector2.Lerp(m_MinLimit[1], m_MaxLimit[1], tRate));
			m_CurrLimit.Add(Vector2.Lerp(m_MinLimit[2], m_MaxLimit[2], tRate));
			m_CurrLimit.Add(Vector2.Lerp(m_MinLimit[3], m_MaxLimit[3], tRate));

			UVMatrix = GetUVMatrix(m_CurrLimit);
			UVMatrixInverse = UVMatrix.inverse;

			CheckRange(transMainCamera.position);
		}

		private void CheckRange(Vector3 tPos)
		{
			// World x and z become the quad's plane coordinates; clamping the mapped u and v to
			// [0,1] pulls a point outside the quad back to its edge, and height is kept.
			Vector3 tUV = UVMatrixInverse.MultiplyPoint(new Vector3(tPos.x, tPos.z, 0));
			tUV.x = Mathf.Clamp(tUV.x, 0, 1);
			tUV.y = Mathf.Clamp(tUV.y, 0, 1);
			Vector3 tCameraNextPos = UVMatrix.MultiplyPoint(tUV);
			tPos = new Vector3(tCameraNextPos.x, tPos.y, tCameraNextPos.y);
			transMainCamera.position = tPos;
		}

		/// <summary>
		/// 更新realDragSpeed
		/// </summary>
		private void updRealDragSpeed()
		{
			// Uses the same 0-to-1 rate as GetViewRate, so fully zoomed out drags at dragSpeedMin
			// and fully zoomed in at dragSpeedMax.
			realDragSpeed = Mathf.Lerp(dragSpeedMin, dragSpeedMax, (zoomMax - zoomCurrent) / (zoomMax - zoomMin));
		}

		#endregion
	}
}
