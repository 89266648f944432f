using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class HerdTests {
    [Fact]
    public void HerdSpawnsItsSheepAsChildren() {
        Scenes.Build("level-1", 7);
        Host.Frame(1 / 60f);
        HerdController herd = Object.FindObjectOfType<HerdController>();
        Assert.Equal(7, herd.boids.Count);
        Assert.All(herd.boids, boid => Assert.Same(herd.transform, boid.transform.parent));
        Assert.Equal(7, Object.FindObjectsOfType(typeof(Sheep)).Length);
    }
}
