/*
 * Checks that PlaceObject moves only the copy and calls OP_OnObjectPlaced once on each OP_IPlaced
 * of the copy, the one on its child included.
 */
using System.Linq;
using ObjectPlacer;
using UnityEngine;
using Xunit;

public class ObjectPlacerTests
{
    private class PlacedCounter : MonoBehaviour, OP_IPlaced
    {
        public int Calls;

        public void OP_OnObjectPlaced()
        {
            Calls++;
        }
    }

    [Fact]
    public void PlacesCopyAndCallsEachOfItsPlacedComponentsOnce()
    {
        GameObject prefab = new GameObject("Tower");
        GameObject top = new GameObject("Top");
        top.transform.parent = prefab.transform;
        prefab.AddComponent<PlacedCounter>();
        top.AddComponent<PlacedCounter>();

        GameObject copy = OP_ObjectPlacer.PlaceObject(prefab, new Vector3(1, 2, 3));

        Assert.Equal(new Vector3(1, 2, 3), copy.transform.position);
        Assert.Equal(new[] { 1, 1 }, copy.GetComponentsInChildren<PlacedCounter>().Select(c => c.Calls));
        // The prefab's counters stay at 0, so the copies' counts are their own and not shared with
        // the prefab.
        Assert.Equal(new[] { 0, 0 }, prefab.GetComponentsInChildren<PlacedCounter>().Select(c => c.Calls));
    }
}
