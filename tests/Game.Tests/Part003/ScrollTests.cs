/*
 * Checks that LoopScrollContent sizes its content for every item but creates cells only for the
 * visible grid rows, rebinding the same cells when it jumps to another index. The bind callback
 * receives 1-based indices.
 */
using System.Collections.Generic;
using System.Linq;
using DALLELIA;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Game.Tests.Part003
{
    public class ScrollTests
    {
        [Fact]
        public void OnlyCellsInTheViewportExistAndScrolledOutCellsAreReused()
        {
            var canvas = UIScene.NewCanvas();
            var scroll = UIScene.Rect("Scroll", canvas, Vector2.zero, new Vector2(300, 200)).gameObject.AddComponent<ScrollRect>();
            var viewport = UIScene.Rect("Viewport", scroll.transform, Vector2.zero, Vector2.zero);
            viewport.anchorMin = Vector2.zero;
            viewport.anchorMax = new Vector2(1, 1);
            var content = UIScene.Rect("Content", viewport, Vector2.zero, Vector2.zero);
            content.anchorMin = new Vector2(0, 1);
            content.anchorMax = new Vector2(1, 1);
            content.pivot = new Vector2(0.5f, 1);
            content.anchoredPosition = Vector2.zero;
            scroll.viewport = viewport;
            scroll.content = content;
            var template = UIScene.Rect("Cell", null, Vector2.zero, new Vector2(100, 100)).gameObject;
            template.SetActive(false);

            var loop = content.gameObject.AddComponent<LoopScrollContent>();
            loop.column = 3;
            loop.padding = new RectOffset();
            loop.cellSize = new Vector2(100, 100);
            loop.scrollRect = scroll;
            loop.itemTemplate = template;
            var bound = new Dictionary<int, Transform>();
            int created = 0;
            loop.Init(30, (i, t) => bound[i] = t, (i, t) => created++);
            Engine.Tick(0.02f);
            // 30 items in 3 columns make 10 rows of 100, so the content is 1000 high. The 200-high
            // viewport shows 2 rows, which gives 6 cells bound to items 1 to 6.
            Assert.Equal(1000f, content.rect.height);
            Assert.Equal(6, created);
            Assert.Equal(Enumerable.Range(1, 6), bound.Keys.OrderBy(i => i));

            loop.Show(25);
            Engine.Tick(0.02f);
            // Show(25) reuses the same 6 cells for items 25 to 30 and creates none.
            Assert.Equal(6, created);
            Assert.Equal(6, content.GetComponentsInChildren<Transform>().Count(t => t.parent == content));
            var shown = content.GetComponentsInChildren<Transform>().Where(t => t.parent == content).ToArray();
            // A reused transform appears in bound under both its old and its new index, so each
            // shown cell is mapped back through its last entry.
            Assert.Equal(Enumerable.Range(25, 6), shown.Select(t => bound.Last(p => p.Value == t).Key).OrderBy(i => i));
            // Item 26 sits in row 8, column 1, counting from zero, so y = -(8 × 100 + 50) = -850.
            // The middle column of the centred, 300-wide content has x 0.
            Assert.Equal(new Vector3(0, -850, 0), bound[26].localPosition);
            // Column 1, and row 0 counted from the first visible row.
            Assert.Equal(new Vector2Int(1, 0), loop.GetViewportGridPosition(26));

            bound.Clear();
            // UpdateIndex rebinds only the cell that shows that index.
            loop.UpdateIndex(26);
            Assert.Equal(new[] { 26 }, bound.Keys);
        }
    }
}
