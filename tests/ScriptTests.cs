using System.Collections.Generic;
using TorriRo.IO;
using UnityEngine;
using Xunit;

// The engine stand-in and the scripts keep static state.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class ScriptTests
{
    [Fact]
    public void MissionBadgesGiveALevelItsBadgeElseMoreComingSoon()
    {
        GameObject badge = new GameObject(), moreComingSoon = new GameObject();
        MissionBadges badges = new GameObject().AddComponent<MissionBadges>();
        badges.MoreComingSoon = moreComingSoon;
        badges.AllBadges = new[] { new MissionBadges.Badge { LevelsShownAt = new[] { 2, 5 }, BadgeIcon = badge } };
        // Before the first frame Start has not run, and the lookup is expected to fall back to
        // MoreComingSoon even for a listed level.
        Assert.Same(moreComingSoon, MissionBadges.Instance.GetBadgeAtLevel(5));
        Engine.Frame(0.1f);
        Assert.Same(badge, badges.GetBadgeAtLevel(5));
        Assert.Same(moreComingSoon, badges.GetBadgeAtLevel(3));
    }

    [Fact]
    public void NoJumpZoneHoldsPointsStrictlyInsideActiveZones()
    {
        GameObject zone = new GameObject();
        zone.AddComponent<NoJumpZone>().Radius = 2;
        Engine.Frame(0.1f);
        // Squared distance from the origin: 2 is below 2 squared, so inside; 4 equals it, so the
        // boundary point is outside.
        Assert.True(NoJumpZone.IsInNoJumpZone(new Vector3(1, 1, 0)));
        Assert.False(NoJumpZone.IsInNoJumpZone(new Vector3(0, 2, 0)));
        zone.SetActive(false);
        Assert.False(NoJumpZone.IsInNoJumpZone(Vector3.zero));
        // Reset makes the destroyed object's activeInHierarchy throw, so false here also means the
        // query no longer touches that zone.
        Engine.Reset();
        Assert.False(NoJumpZone.IsInNoJumpZone(Vector3.zero));
    }

    [Fact]
    public void PowerUpReleaseRecyclesItsMeshOnce()
    {
        AVManagedGameObject mesh = new GameObject().AddComponent<AVManagedGameObject>();
        PowerUpObject powerUp = new PowerUpObject(mesh, default(PowerUpType));
        powerUp.Release();
        Assert.False(mesh.gameObject.activeInHierarchy);
        Assert.Null(powerUp.mesh);
        mesh.gameObject.SetActive(true);
        // The mesh field is null after the first release, so this one is expected to leave the
        // reactivated object alone.
        powerUp.Release();
        Assert.True(mesh.gameObject.activeInHierarchy);
    }

    [Fact]
    public void AVFileKeepsTheLastWriteAndThrowsForUnknownPaths()
    {
        Assert.False(AVFile.Exists("save"));
        AVFile.WriteAllText("save", "1");
        AVFile.WriteAllText("save", "2");
        Assert.True(AVFile.Exists("save"));
        Assert.Equal("2", AVFile.ReadAllText("save"));
        Assert.Throws<KeyNotFoundException>(() => AVFile.ReadAllText("unknown"));
    }
}
