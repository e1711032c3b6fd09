/*
 * Checks the fire arms mod on a fresh map for each test: a pistol bullet adds Suppression to pawns
 * near its path but not to its shooter, the recovery giver lowers it each second until it is gone,
 * and shells and rockets fly as the mod's classes.
 */
using System.Linq;
using Verse;
using Xunit;

public class SuppressibleFireArmsTests
{
    private readonly HediffDef suppression;

    public SuppressibleFireArmsTests()
    {
        Scene.NewMap();
        suppression = HediffDef.Named("Suppression");
    }

    private float? Severity(Pawn pawn) => pawn.hediffs.FirstOrDefault(h => h.def == suppression)?.Severity;

    private static Projectile Fly(string defName, Pawn shooter, IntVec3 target)
    {
        Projectile projectile = Scene.Spawn<Projectile>(defName, shooter.Position.x, shooter.Position.z);
        projectile.Launch(shooter, target);
        // Ticks until the projectile's impact removes it from the map.
        while (projectile.Spawned)
            Scene.Ticks(1);
        return projectile;
    }

    [Fact]
    public void BulletSuppressesPawnsBesideItsPathOnceButNotItsShooter()
    {
        Pawn shooter = Scene.Spawn<Pawn>("Human", 5, 20);
        Pawn left = Scene.Spawn<Pawn>("Human", 15, 23);
        Pawn right = Scene.Spawn<Pawn>("Human", 15, 17);
        // Both flanking pawns stand three cells off the path along z = 20; the far pawn stands
        // seven cells off and stays unsuppressed.
        Pawn far = Scene.Spawn<Pawn>("Human", 15, 27);
        Fly("Bullet_Pistol", shooter, new IntVec3(30, 0, 20));
        float expected = 0.05f * ThingDef.Named("Bullet_Pistol").projectile.damageAmountBase;
        Assert.Equal(expected, Severity(left));
        Assert.Equal(expected, Severity(right));
        Assert.Null(Severity(shooter));
        Assert.Null(Severity(far));
    }

    [Fact]
    public void SuppressionWearsOffEachSecond()
    {
        Pawn suppressed = Scene.Spawn<Pawn>("Human", 5, 5);
        Pawn calm = Scene.Spawn<Pawn>("Human", 9, 9);
        HealthUtility.AdjustSeverity(suppressed, suppression, 0.1f);
        Scene.Ticks(60);
        // One second of recovery took 0.1 down to 0.05; comparing to four decimals absorbs float
        // rounding.
        Assert.Equal(0.05f, Severity(suppressed).Value, 4);
        Scene.Ticks(60);
        // The second run brings the severity to 0, and AdjustSeverity removes a hediff at or below
        // 0.
        Assert.Null(Severity(suppressed));
        Assert.Empty(calm.hediffs);
    }

    [Theory]
    [InlineData("Bullet_Shell_HighExplosive", "Suppressible_Projectile_Explosive")]
    [InlineData("Bullet_DoomsdayRocket", "Suppressible_Projectile_DoomsdayRocket")]
    public void ShellAndRocketFlyAsTheModsClassesAndAreGone(string defName, string className)
    {
        Pawn shooter = Scene.Spawn<Pawn>("Human", 5, 5);
        Projectile projectile = Fly(defName, shooter, new IntVec3(5, 0, 15));
        Assert.Equal(className, projectile.GetType().Name);
        Assert.False(projectile.Spawned);
    }
}
