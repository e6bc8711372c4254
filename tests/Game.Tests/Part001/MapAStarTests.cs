/*
 * Tests path-finding reachability on the shared map scene. Scene builds the map and grid graph,
 * puts two wall boxes on the obstacle layer along x = 5.25 with a door box in the gap, initialises
 * the door as a dynamic obstacle and only then scans the graphs. The door field lets a test move,
 * rescan or deactivate the door and then check that CanReachability follows the change.
 */
using RaltaRia;
using UnityEngine;
using Xunit;

namespace Game.Tests.Part001
{
    public class MapAStarTests
    {
        /// <summary>
        /// Set by each Scene call; the tests move or disable it after the scan.
        /// </summary>
        DynamicObstacle door;

        /// <summary>
        /// The map with the scene's grid graph over its tiles (nearest nodes within 1 unit), split along x = 5.25 by a
        /// wall whose gap at z 7 to 8 is closed by a door, a dynamic obstacle.
        /// </summary>
        MapAStar Scene()
        {
            MapScene.Build();
            MapScene.Graph();
            MapScene.Box("WallSouth", MapDefine.Obstacles_Layer_Index, new Vector3(5.25f, 1, 3.5f), new Vector3(0.5f, 2, 7));
            MapScene.Box("WallNorth", MapDefine.Obstacles_Layer_Index, new Vector3(5.25f, 1, 11.5f), new Vector3(0.5f, 2, 7));
            door = MapScene.Box("Door", MapDefine.Obstacles_Layer_Index, new Vector3(5.25f, 1, 7.5f), new Vector3(0.5f, 2, 1)).AddComponent<DynamicObstacle>();
            // Init runs before ScanMapGraphs, so the door counts as an obstacle when the graph is
            // built.
            door.Init();
            MapAStar.Instance.ScanMapGraphs();
            return MapAStar.Instance;
        }

        [Fact]
        public void ReachabilityFollowsTheScannedObstacles()
        {
            var astar = Scene();
            Vector3 left = new Vector3(1, 0, 1), right = new Vector3(9, 0, 1), farLeft = new Vector3(4, 0, 14);
            // (5.3, 3) lies inside the south wall, which covers x 5 to 5.5 and z 0 to 7, so its
            // nearest node is blocked.
            Assert.False(astar.GetNearestNode(new Vector3(5.3f, 0, 3)).Walkable);
            var free = astar.GetNearestWalkableNode(new Vector3(5.3f, 0, 3.1f));
            // The nearest walkable node is the centre (5.75, 3.25), just east of the wall on the
            // half-unit grid.
            Assert.Equal(new Vector3(5.75f, 0, 3.25f), free.position);
            Assert.True(free.Walkable);

            Assert.True(astar.CanReachability(left, farLeft));
            // left (x = 1) and right (x = 9) are on opposite sides of the closed wall; farLeft (4,
            // 14) is on the same side as left.
            Assert.False(astar.CanReachability(left, right));
            Assert.True(astar.IsPathPossible(left, farLeft));
            Assert.False(astar.IsPathPossible(left, right));
            // The rect bounds are tile indices on half-unit tiles: x 2 to 5 lies beside left, and
            // x 14 to 18 lies past the wall.
            Assert.True(astar.CanReachabilityRange(left, new MapAStar.TileRect { minX = 2, minY = 2, maxX = 5, maxY = 5 }));
            Assert.False(astar.CanReachabilityRange(left, new MapAStar.TileRect { minX = 14, minY = 2, maxX = 18, maxY = 5 }));
        }

        [Fact]
        public void MovingOrRemovingTheDoorUpdatesReachability()
        {
            var astar = Scene();
            Vector3 left = new Vector3(1, 0, 7.5f), right = new Vector3(9, 0, 7.5f);
            Assert.False(astar.CanReachability(left, right));
            door.transform.position += new Vector3(0, 0, 20);
            // Once the door has moved 20 units north, ResetCollider opens the gap, so the line at
            // z 7.5 becomes passable.
            door.ResetCollider();
            Assert.True(astar.CanReachability(left, right));
            door.transform.position -= new Vector3(0, 0, 20);
            // After moving the door back, DoUpdateGraphs closes the gap again.
            door.DoUpdateGraphs();
            Assert.False(astar.CanReachability(left, right));
            // Deactivating the door is enough to open the gap, with no explicit update call.
            door.gameObject.SetActive(false);
            Assert.True(astar.CanReachability(left, right));
        }
    }
}
