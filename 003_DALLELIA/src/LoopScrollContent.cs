/*
 * Lays out totalCount cells on a fixed grid inside a ScrollRect's content and keeps GameObjects
 * only for the cells that overlap the viewport, reusing hidden ones from a stack. Init sizes the
 * content along the scroll axis, hooks the scroll event and fills the first view. After that, each
 * scroll recomputes the viewport rect in content space, and UpdateRect binds cells that have
 * become visible and pools the ones that have left. Positions pass through a layout space measured
 * from the content's top-left corner, with x to the right and y downward. Public indices are
 * 1-based and internal ones are 0-based.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace DALLELIA
{
    //使用方式：
    //创建一个content，挂载LoopScrollContent代码
    //Content通过column形容 横向垂直布局下的列数，数值越大，列越长。
    //Content作为scrollrects的src物体

    public class LoopScrollContent : MonoBehaviour
    {
        /// <summary>
        /// Cells per line across the scroll axis: the number of columns along x for Vertical, or
        /// the number of cells down each column for Horizontal.
        /// </summary>
        public int column = 5;
        public RectOffset padding;
        public Vector2 cellSize;
        public Vector2 spacing;
        public ScrollRect scrollRect;
        public GameObject itemTemplate;
        public RecycleScrollLayoutDirection layoutDirection;

        private GameObject[] list;

        private RectTransform rectTran;
        private int totalCount;
        private Action<int, Transform> cellIniter;
        private Action<int, Transform> cellCreateHandler;
        /// <summary>
        /// Lines along the scroll axis, computed as ceil(count / column); for example, 23 items
        /// with column 5 give 5.
        /// </summary>
        private int row;

        /// <summary>
        /// The viewport's area in this content's local space, with y pointing up, rebuilt by
        /// UpdateViewportRect.
        /// </summary>
        private Rect viewportRectInContent;

        private Stack<GameObject> recycleList;

        private void Awake()
        {
            this.rectTran = this.transform as RectTransform;
        }

        private void Start()
        {
            // Before Init, totalCount and row are zero, so every UpdateCell call returns early.
            this.UpdateRect(this.viewportRectInContent);

        }

        public void Init(int count, Action<int,Transform> cellIniter, Action<int, Transform> cellCreateHandler=null)
        {
            this.totalCount = count;
            this.cellIniter = cellIniter;
            this.cellCreateHandler = cellCreateHandler;
            this.row = Mathf.CeilToInt(count / (float)this.column);
            // Old cells are pooled before list is replaced; list is non-null only after an earlier
            // Init, which also created recycleList.
            this.RecycleAll();

            this.list = new GameObject[count];
            // Removing the listener first keeps repeated Init calls from registering it twice.
            this.scrollRect.onValueChanged.RemoveListener(this.OnScrollValueChange);
            this.scrollRect.onValueChanged.AddListener(this.OnScrollValueChange);

            //调整物体高度
            if (this.layoutDirection == RecycleScrollLayoutDirection.Vertical)
            {
                // For example, 5 rows of height 100 with spacing 10 and padding 20 at top and
                // bottom give 500 + 40 + 40 = 580.
                var height = this.row * this.cellSize.y + (this.row - 1) * this.spacing.y + this.padding.top + this.padding.bottom;
                this.rectTran.sizeDelta = new Vector2(this.rectTran.sizeDelta.x, height);
            }
            else
            {
                var width = this.row * this.cellSize.x + (this.row - 1) * this.spacing.x + this.padding.left + this.padding.right;
                this.rectTran.sizeDelta = new Vector2(width, this.rectTran.sizeDelta.y);
            }

            this.UpdateViewportRect();

            var p = GetGridPos(this.viewportRectInContent.max) - GetGridPos(this.viewportRectInContent.min);

            if (this.recycleList == null)
            {
                // The stack's capacity comes from the viewport's span in grid cells and is set
                // only on the first Init.
                this.recycleList = new Stack<GameObject>(Mathf.Abs(p.x * p.y));
            }

            this.UpdateRect(viewportRectInContent);
        }
        

        //跳转item 政绩的index
        public void Show(int index)
        {
            // The index is 1-based; anything outside 1..totalCount is ignored.
            index -= 1;
            if (index<0 || index>=this.totalCount)
            {
                return;
            }
            var gridIndex = this.IndexToGrid(index);
            var rect = this.GetCellRect(gridIndex.x, gridIndex.y);
            //使base的top和itme的top对齐，完成自动计算
            if (this.layoutDirection == RecycleScrollLayoutDirection.Horizontal)
            {
                // For example, a cell 300 from the content's left edge with 600 of scrollable
                // width gives 0.5; if t is 0 or less, the content fits and nothing scrolls.
                var pre = rect.xMin - this.rectTran.rect.xMin;
                var t = this.rectTran.rect.width - this.viewportRectInContent.width;
                if (t > 0)
                {
                    var p = Mathf.Clamp(pre / t, 0, 1);
                    this.scrollRect.horizontalNormalizedPosition = p;
                }

            }
            if (this.layoutDirection == RecycleScrollLayoutDirection.Vertical)
            {
                // pre is the distance from the content's bottom to the viewport's bottom when the
                // viewport's top meets the cell's top; a normalized position of 1 is the top.
                var pre = rect.yMax - this.viewportRectInContent.height - this.rectTran.rect.yMin;
                var t = this.rectTran.rect.height - this.viewportRectInContent.height;
                if (t > 0)
                {
                    float p = pre / t;
                    this.scrollRect.verticalNormalizedPosition = p;
                }
            }
        }

        //获取index格子的位置
        public Vector2Int GetViewportGridPosition(int index)
        {
            // Takes a 1-based index, like Show. The result is relative to the cell under the
            // viewport's top-left corner.
            var leftTopGridPos = this.GetGridPos(new Vector2(this.viewportRectInContent.min.x, this.viewportRectInContent.max.y));
            // For example, with column 5 and Vertical, index 7 is grid (1,1), so if the top-left
            // cell is (0,1) the result is (1,0).
            return this.IndexToGrid(index - 1) - leftTopGridPos;
        }

        public void UpdateIndex(int index)
        {
            // The index must be in 1..totalCount; a cell without a GameObject is skipped here and
            // gets bound when it scrolls into view.
            index -= 1;
            var targetGrid = this.IndexToGrid(index);
            var go = this.list[index];
            if (go != null)
            {
                this.cellIniter.Invoke(index+1, go.transform);
            }
        }

        #region Scroll&UpdateRect
        public void OnScrollValueChange(Vector2 value)
        {
            this.UpdateViewportRect();
            this.UpdateRect(this.viewportRectInContent);
        }

        private void UpdateViewportRect()
        {
            var min = this.scrollRect.viewport.TransformPoint(this.scrollRect.viewport.rect.min);
            var localMin = this.transform.InverseTransformPoint(min);
            // The size is read from the viewport's parent RectTransform, and the corner comes from
            // the viewport itself.
            var size = this.scrollRect.viewport.parent.GetComponent<RectTransform>().rect.size;
            this.viewportRectInContent = new Rect(localMin.x, localMin.y, size.x, size.y);
        }

        //更新一个rect范围内的所有格子view，可能创建可能销毁
        private void UpdateRect(Rect rect)
        {
            // In layout space y grows downward, so the top-left corner gives the smallest grid
            // cell and the bottom-right corner the largest.
            var newMin = GetGridPos(new Vector2(rect.xMin, rect.yMax));
            var newMax = GetGridPos(new Vector2(rect.xMax, rect.yMin));

            // Cells shown before the move are checked too, so a jump of more than one cell still
            // pools the ones it leaves.
            for (int i = 0; this.list != null && i < this.list.Length; i++)
            {
                if (this.list[i] != null)
                {
                    var grid = this.IndexToGrid(i);
                    UpdateCell(grid.x, grid.y);
                }
            }

            if (this.layoutDirection == RecycleScrollLayoutDirection.Vertical)
            {
                // One extra cell is visited on each side, and UpdateCell drops coordinates outside
                // the grid; for example, cells x 0..3, y 2..5 are scanned as x -1..4, y 1..6.
                for (int y = newMin.y - 1; y <= newMax.y + 1; y++)
                {
                    for (int x = newMin.x - 1; x <= newMax.x + 1; x++)
                    {
                        UpdateCell(x, y);
                    }
                }
            }
            else
            {
                for (int x = newMin.x - 1; x <= newMax.x + 1; x++)
                {
                        for (int y = newMin.y - 1; y <= newMax.y + 1; y++)
                    {
                        UpdateCell(x, y);
                    }
                }
            }
        }

        private bool GridOverlapViewport(int x, int y)
        {
            return this.GetCellRect(x, y).Overlaps(viewportRectInContent);
        }

        private void UpdateCell(int x,int y)
        {
            var col = this.layoutDirection == RecycleScrollLayoutDirection.Vertical ? this.column : this.row;
            var row = this.layoutDirection == RecycleScrollLayoutDirection.Vertical ? this.row : this.column;
            // For Horizontal, the x bound is row and the y bound is column, which matches
            // IndexToGrid.
            if ( x < 0 || x >= col || y < 0 || y >= row)
            {
                return;
            }
            var index =this.GridToIndex(x, y);
            // The last line can be partly empty: 23 items in 5 columns leave grid cells 23 and 24
            // without an item.
            if (index < 0 || index >= this.totalCount)
            {
                return;
            }
            var go = this.list[index];
            if (this.GridOverlapViewport(x, y))
            {
                if (!go)
                {
                    var (_go,isNew) = this.TakeGo();
                    go = _go;
                    if (isNew)
                    {
                        // Only freshly instantiated objects go through cellCreateHandler; pooled
                        // ones skip it.
                        this.cellCreateHandler?.Invoke(index + 1, go.transform);
                    }
                    this.list[index] = go;
                    // The GameObject's local position is set to the cell's center, so the
                    // template's pivot lands there.
                    var pos = this.GetPos(x, y, true);
                    go.transform.localPosition = pos;
                    // This runs every time a cell gets a GameObject, whether pooled or new, and
                    // receives the 1-based index.
                    this.cellIniter.Invoke(index + 1, go.transform);
                }
            }
            else
            {
                if (go)
                {
                    this.RecycleGo(x, y);
                }
            }
            
        }
        #endregion

        private void RecycleAll()
        {
            if (this.list == null)
            {
                return;
            }
            // Slots are not cleared here, because Init replaces list right after.
            for (int j = this.list.Length, i = 0; i < j; i++)
            {
                var go = this.list[i];
                if (go != null)
                {
                    go.SetActive(false);
                    this.recycleList.Push(go);
                }
            }
        }

        private void RecycleGo(int x, int y)
        {
            var index = this.GridToIndex(x, y);
            var go = this.list[index];
            if (go != null)
            {
                go.SetActive(false);
                this.list[index] = null;

                if (this.recycleList != null)
                {
                    this.recycleList.Push(go);
                }
            }
        }

        //返回true 为新建出来的go  false 为已存在的
        private (GameObject, bool) TakeGo()
        {
            // Pooled objects come back last-in, first-out; new ones are parented to the content
            // without keeping their world position.
            if (this.recycleList.Count == 0)
            {
                var go = GameObject.Instantiate(this.itemTemplate);
                go.transform.SetParent(this.transform, false);
                go.SetActive(true);
                return (go, true);
            }
            else
            {
                var go = this.recycleList.Pop();
                go.SetActive(true);
                return (go,false);
            }
        }

        #region Pos

        //leftTop 坐标转换到 anchorCenter坐标
        private Vector2 LeftTopToLocal(Vector2 pos)
        {
            // Layout space runs from the content's top-left corner with y pointing down, while
            // local space has y pointing up; for example, with rect xMin -250 and yMax 290, layout
            // (10, 20) becomes (-240, 270).
            pos.y = -pos.y;
            return pos + new Vector2(this.rectTran.rect.xMin, this.rectTran.rect.yMax);
        }

        private Vector2 LocalToLeftTop(Vector2 pos)
        {
            pos -= new Vector2(this.rectTran.rect.xMin, this.rectTran.rect.yMax);
            pos.y = -pos.y;
            return pos;
        }

        private Vector2Int GetGridPos(Vector2 pos)
        {
            pos = this.LocalToLeftTop(pos);

            //布局左上角是(padding.left,padding.top)
            float x = (pos.x - this.padding.left) / (this.cellSize.x + this.spacing.x);
            float y = (pos.y - this.padding.top) / (this.cellSize.y + this.spacing.y);
            // For example, with cell width 100, spacing 10 and padding.left 20, x 245 gives 225 /
            // 110 = 2.04, which is cell 2; points in a gap count as the cell before the gap, and
            // points left of or above the grid give negative cells.
            int x_int = Mathf.FloorToInt(x);
            int y_int = Mathf.FloorToInt(y);
            return new Vector2Int(x_int, y_int);
        }

        private Vector2 GetPos(int x, int y, bool isCenter = false)
        {
            // This is the top-left corner of cell (x, y) in layout space: the padding plus x or y
            // steps of cell size and spacing.
            Vector2 pos = new Vector2(this.padding.left+this.cellSize.x * x + this.spacing.x * x, this.padding.top + this.cellSize.y * y + this.spacing.y * y);
            if (isCenter)
            {
                pos += new Vector2(this.cellSize.x / 2, this.cellSize.y / 2);
            }
            pos = this.LeftTopToLocal(pos);
            return pos;
        }

        private int GridToIndex(int x,int y)
        {
            if (this.layoutDirection == RecycleScrollLayoutDirection.Horizontal)
            {
                // Horizontal fills down each column first and Vertical across each row first; any
                // other direction returns -1, which UpdateCell rejects.
                return this.column * x + y;
            }
            if (this.layoutDirection == RecycleScrollLayoutDirection.Vertical)
            {
                return this.column * y + x;
            }
            return -1;
        }

        private Rect GetCellRect(int x,int y)
        {
            Vector2 centerPos = this.GetPos(x,y,false);
            centerPos.y -= this.cellSize.y; //从「左上角」到「左下角」
            return new Rect(centerPos, this.cellSize);
        }

        public Vector2Int IndexToGrid(int index)
        {   
            if(this.layoutDirection == RecycleScrollLayoutDirection.Horizontal)
            {
                // For example, index 7 with column 5 is (1, 2) here and (2, 1) for Vertical.
                return new Vector2Int(index / this.column, index % this.column);
            }
            if (this.layoutDirection == RecycleScrollLayoutDirection.Vertical)
            {
                return new Vector2Int(index % this.column, index / this.column);
            }
            return Vector2Int.zero;
        }
        #endregion
    }
}
