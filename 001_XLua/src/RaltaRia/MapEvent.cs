using Sim;
using UnityEngine;

namespace RaltaRia
{
    /// <summary>
    /// 地图事件: each frame it reads the single touch and tells Lua of a tap on a map object, on one in fog, on the
    /// ground or on fog, of a long press on an object, and of the lift and drop of the object being edited.
    /// </summary>
    public class MapEvent : MonoBehaviour
    {
        /// <summary>
        /// 长按时间(秒)
        /// </summary>
        private const float Long_Press_Time = 0.8f;
        /// <summary>
        /// 点击允许的移动(像素): a touch that moves farther is a drag
        /// </summary>
        private const float Click_Move_Pixel = 10f;

        /// <summary>
        /// 正在改建的物件, set by Lua; a touch that starts on it lifts it
        /// </summary>
        public MapDynamicObject EditingObject;
        /// <summary>
        /// 被拿起的改建物件, until the touch drops it
        /// </summary>
        public MapDynamicObject TempEditingObject;

        public MapClickObjectC2L ClickMapObjectC2L;
        public MapEventC2L LiftMapObjectC2L;
        public MapEventC2L DropMapObjectC2L;
        public MapEventC2L ClickMapObjectInFogC2L;
        public MapEventClickC2L ClickGroundC2L;
        public MapEventClickC2L ClickFogC2L;
        public MapEventC2L LongPressObjectC2L;
        public MapEventC2L TouchStartC2L;
        public MapEventC2L TouchEndC2L;

        private bool isEventEnabled = true;
        private bool isTouching;
        /// <summary>
        /// 拖动或双指: the touch is no tap
        /// </summary>
        private bool isMoved;
        private bool isLongPressed;
        private float touchTime;
        private Vector3 touchPos;
        private Vector3 touchStartPos;
        private Vector3 touchGroundPos;
        private MapObjectBase touchObj;

        public static MapEvent New(Transform parent)
        {
            GameObject go = new GameObject("MapEvent");
            go.transform.SetParent(parent, false);
            return go.AddComponent<MapEvent>();
        }

        public void Init()
        {
            isEventEnabled = true;
            isTouching = false;
        }

        /// <summary>
        /// 开关地图事件: a touch held meanwhile ends without events
        /// </summary>
        public void SetMapEventEnabled(bool enabled)
        {
            isEventEnabled = enabled;
            isTouching = false;
        }

        public bool GetIsSingleTouch()
        {
            return CommonFunction.IsSingleTouch(ref touchPos);
        }

        private void Update()
        {
            if (!isEventEnabled)
                return;
            bool isDown = GetIsSingleTouch() && !Input.GetMouseButtonUp(0);
            if (isDown && !isTouching)
            {
                touchGroundPos = MapCtrl.Instance.GetHitPlanePoint();
                Transform target = MapCtrl.Instance.GetHitTarget();
                OnTouchStart(target ? target.GetComponent<MapObjectBase>() : null);
            }
            else if (isDown)
            {
                touchTime += Time.deltaTime;
                isMoved |= (touchPos - touchStartPos).magnitude > Click_Move_Pixel;
                if (!isMoved && !isLongPressed && touchObj && !TempEditingObject && touchTime >= Long_Press_Time)
                {
                    isLongPressed = true;
                    OnLongPressObjectHandler(touchObj);
                }
            }
            else if (isTouching)
            {
                isTouching = false;
                OnTouchEnd(isMoved || isLongPressed || Input.touchCount > 1);
            }
        }

        /// <summary>
        /// 触摸开始 on the object (Lua calls it too, e.g. for an object it has just put under the finger)
        /// </summary>
        public void OnTouchStart(MapObjectBase mapObj = null)
        {
            GetIsSingleTouch();
            isTouching = true;
            isMoved = false;
            isLongPressed = false;
            touchTime = 0;
            touchStartPos = touchPos;
            touchObj = mapObj;
            OnTouchStartHandler(mapObj);
            if (mapObj && mapObj == EditingObject)
            {
                TempEditingObject = EditingObject;
                OnLiftMapObjectHandler(mapObj);
            }
        }

        private void OnTouchEnd(bool isNoTap)
        {
            if (TempEditingObject)
            {
                OnDropMapObjectHandler(TempEditingObject);
                TempEditingObject = null;
            }
            else if (!isNoTap && touchObj)
            {
                if (touchObj.BuildingFogState == MapDefine.EBuildingFogState.AllInFog)
                    OnClickMapObjectInFogHandler();
                else
                    OnClickMapObjectHandler(touchObj);
            }
            else if (!isNoTap)
            {
                if (MapCtrl.Instance.MapFogCtrl.CheckIsWorldPosFogRrange(touchGroundPos.x, touchGroundPos.z))
                    OnClickFogHandler();
                else
                    OnClickGroundHandler();
            }
            OnTouchEndHandler();
        }

        public void OnClickMapObjectHandler(MapObjectBase mapObj)
        {
            if (ClickMapObjectC2L != null)
                ClickMapObjectC2L(mapObj.LuaParams);
        }

        public void OnLiftMapObjectHandler(MapObjectBase mapObj)
        {
            if (LiftMapObjectC2L != null)
                LiftMapObjectC2L(mapObj);
        }

        public void OnDropMapObjectHandler(MapObjectBase mapObj)
        {
            if (DropMapObjectC2L != null)
                DropMapObjectC2L(mapObj);
        }

        public void OnClickGroundHandler()
        {
            if (ClickGroundC2L != null)
                ClickGroundC2L(touchGroundPos);
        }

        public void OnClickFogHandler()
        {
            if (ClickFogC2L != null)
                ClickFogC2L(touchGroundPos);
        }

        public void OnClickMapObjectInFogHandler()
        {
            if (ClickMapObjectInFogC2L != null)
                ClickMapObjectInFogC2L(touchObj);
        }

        public void OnLongPressObjectHandler(MapObjectBase mapObj)
        {
            if (LongPressObjectC2L != null)
                LongPressObjectC2L(mapObj);
        }

        public void OnTouchStartHandler(MapObjectBase mapObj)
        {
            if (TouchStartC2L != null)
                TouchStartC2L(mapObj);
        }

        public void OnTouchEndHandler()
        {
            if (TouchEndC2L != null)
                TouchEndC2L(touchObj);
        }
    }
}
