using TMPro;
using UnityEngine;
using Xunit;
using static Wire;

public class PlayerTests : Play
{
    static Rigidbody2D Rb => C<Rigidbody2D>("Player");
    static Vector3 Pos => O("Player").transform.position;
    static PlayerControllerImprovement Pc => C<PlayerControllerImprovement>("Player");
    static PlayerAbility Ab => C<PlayerAbility>("Player");
    static PlayerMana Mana => C<PlayerMana>("Player");
    static PlayerLife Life => C<PlayerLife>("Player");
    static string Hud(string name) => O("HUD").transform.Find(name).GetComponent<TextMeshProUGUI>().text;
    static Transform Alive(string enemy) => O(enemy).transform.Find("Alive");

    static float Peak()
    {
        float top = Pos.y;
        for (int i = 0; i < 100 && (Rb.velocity.y != 0 || Pos.y > 0.51f); i++) { Run("wait 1"); top = Mathf.Max(top, Pos.y); }
        return top;
    }

    // The player 1 behind the enemy, facing it, hits once.
    static void Hit(string enemy)
    {
        Place("Player", Alive(enemy).position.x - 1, 0.5f);
        Run("H", "wait 6");
    }

    [Fact]
    public void P1_RunAndJump()
    {
        Run("A 5");
        Assert.Equal(-20, Rb.velocity.x);
        Assert.False(Pc.IsFacingRight);
        Run("Space");
        Assert.Equal(30, Rb.velocity.y);
        Assert.InRange(Peak(), 2, 2.5f);
        Run("Space 20", "Space");
        Assert.True(Rb.velocity.y < 1);
        Assert.InRange(Peak(), 5.5f, 6.5f);
    }

    [Fact]
    public void P1_AirJumpAndBufferedJump()
    {
        Run("Space", "wait 2", "Space");
        Assert.True(Rb.velocity.y < 30);
        for (int i = 0; i < 30 && Rb.velocity.y != 30; i++) Run("wait 1");
        Assert.Equal(0.5f, Pos.y, 2);
        Assert.Equal(30, Rb.velocity.y);
        Peak();
        Place("Player", 0, 12);
        Run("wait 5", "Space");
        Assert.Equal(30, Rb.velocity.y);
        Run("wait 5", "Space");
        Assert.True(Rb.velocity.y < 30);
        Peak();
        Run("wait 1");
        Assert.Equal(0, Rb.velocity.y);
        Ab.AddJumpAmount(1);
        Run("wait 1", "Space", "wait 3", "Space");
        Assert.Equal(30, Rb.velocity.y);
        Run("wait 3", "Space");
        Assert.True(Rb.velocity.y < 30);
    }

    [Fact]
    public void P2_WallSlideAndWallJump()
    {
        Place("Player", -28, 0.5f);
        Run("A+Space 15", "A 10");
        Assert.Equal(-29.5f, Pos.x, 2);
        Assert.InRange(Rb.velocity.y, -3.6f, -3.5f);
        float y = Pos.y;
        Run("D+Space", "D 5");
        Assert.True(Pos.x > -28 && Pos.y > y);
    }

    [Fact]
    public void P2_NoSlideWithoutPushNoWallJumpTowardWall()
    {
        Place("Player", -28, 0.5f);
        Run("A+Space 15", "wait 10");
        Assert.True(Rb.velocity.y < -5);
        Place("Player", -28, 0.5f);
        Run("wait 2", "A+Space 15", "A 10", "A+Space", "A 3");
        Assert.Equal(-29.5f, Pos.x, 2);
        Assert.InRange(Rb.velocity.y, -3.6f, -3.5f);
    }

    [Fact]
    public void P3_Dash()
    {
        Run("Space 10", "F");
        float y = Pos.y;
        Run("wait 20");
        Assert.Equal(new Vector2(30, 0), Rb.velocity);
        Assert.Equal(y, Pos.y);
        Assert.Equal(0, Rb.gravityScale);
        Run("wait 10");
        Assert.Equal(8, Rb.gravityScale);
        Assert.Equal(0, Rb.velocity.x);
        Run("wait 20", "F", "wait 1");
        Assert.Equal(0, Rb.velocity.x);
        Run("wait 75", "A", "F", "wait 1");
        Assert.Equal(-30, Rb.velocity.x);
    }

    [Fact]
    public void P4_Climb()
    {
        Pc.IsClimbing = true;
        Run("W+A 10");
        Assert.Equal(0, Pos.x);
        Assert.True(Pos.y > 1.5f);
        float y = Pos.y;
        Run("S+D 3");
        Assert.Equal(0, Pos.x);
        Assert.True(Pos.y < y);
    }

    [Fact]
    public void P5_KnockBack()
    {
        Pc.KnockBack(-1);
        Assert.Equal(new Vector2(-10, 10), Rb.velocity);
        Run("D 5");
        Assert.Equal(-10, Rb.velocity.x);
        Run("D 10");
        Assert.Equal(20, Rb.velocity.x);
    }

    [Fact]
    public void P6_PushBox()
    {
        var joint = C<FixedJoint2D>("Box");
        Place("Player", 20, 0.5f);
        Run("E 3");
        Assert.False(joint.enabled);
        Place("Player", 25.9f, 0.5f);
        Run("D+E 10");
        Assert.True(joint.enabled);
        Assert.Same(Rb, joint.connectedBody);
        Run("wait 1");
        Assert.False(joint.enabled);
        Run("A 10");
        float x = O("Box").transform.position.x;
        Assert.InRange(x, 30.2f, 31);
        Place("Box", x + 0.4f, 0.5f);
        Run("wait 1");
        Assert.Equal(x, O("Box").transform.position.x);
    }

    [Fact]
    public void P7_MovingPlatformCarries()
    {
        Place("Player", -20, 4.8f);
        Run("wait 5");
        Transform platform = O("MovingPlatform").transform;
        Assert.Same(platform, O("Player").transform.parent);
        float dx = Pos.x - platform.position.x;
        Run("wait 10");
        Assert.Equal(dx, Pos.x - platform.position.x, 3);
        Assert.NotEqual(-20, Pos.x, 1);
    }

    [Theory]
    [InlineData("S")]
    [InlineData("DownArrow")]
    public void P8_ThroughOneWayPlatform(string key)
    {
        Place("Player", -5, 1.9f);
        Run("wait 5");
        Assert.Equal(1.9f, Pos.y, 2);
        Run(key, "wait 15");
        Assert.Equal(0.5f, Pos.y, 2);
        Place("Player", -5, 1.9f);
        Run("wait 5");
        Assert.Equal(1.9f, Pos.y, 2);
    }

    static PlayerController OldPlayer()
    {
        O("Player").SetActive(false);
        var go = new GameObject("Old");
        go.transform.position = new Vector3(-25, 0.5f, 0);
        go.AddComponent<Rigidbody2D>().gravityScale = 8;
        go.AddComponent<BoxCollider2D>();
        go.AddComponent<Animator>();
        var feet = new GameObject("Feet").transform;
        feet.SetParent(go.transform, false);
        feet.localPosition = new Vector3(0, -0.5f, 0);
        return Set(go.AddComponent<PlayerController>(), "groundCheck", feet, "wallCheck", go.transform, "whatIsTouched", 1 << 8, "radius", 0.2f,
            "wallDistance", 0.6f, "wallSlidingSpeed", 2f, "movementForceInAir", 50f, "wallHopForce", 10f, "wallJumpForce", 20f,
            "wallHopDirection", new Vector2(1, 0.5f), "wallJumpDirection", new Vector2(1, 2));
    }

    [Fact]
    public void P9_FirstController()
    {
        Rigidbody2D rb = OldPlayer().GetComponent<Rigidbody2D>();
        Run("wait 2", "D 3");
        Assert.Equal(15, rb.velocity.x);
        Run("Space", "wait 3", "Space");
        Assert.Equal(15, rb.velocity.y);
        Run("wait 3", "Space");
        Assert.True(rb.velocity.y < 15);
        Run("A 40");
        Assert.Equal(-29.5f, rb.position.x, 2);
        Assert.InRange(rb.velocity.y, -3.6f, 0);
    }

    [Fact]
    public void P9_WallHopWallJumpAndAirDrag()
    {
        Rigidbody2D rb = OldPlayer().GetComponent<Rigidbody2D>();
        Run("wait 1", "A");
        rb.position = new Vector2(-29.5f, 4);
        Run("wait 10", "Space");
        Assert.True(rb.velocity.x > 8 && rb.velocity.y > 0);
        float vx = rb.velocity.x;
        Run("wait 1");
        Assert.Equal(vx * 0.95f, rb.velocity.x, 2);
        rb.position = new Vector2(-29.5f, 4);
        rb.velocity = Vector2.zero;
        Run("wait 10", "D+Space");
        Assert.True(rb.velocity.x > 8 && rb.velocity.y > 10);
    }

    [Fact]
    public void P10_Attack()
    {
        Hit("Insect");
        Assert.Equal(2, C<Insect>("Insect").CurrentHealth);
        Assert.True(C<Animator>("Player").GetBool("attack"));
        Assert.Equal("40/80", Hud("Mana"));
        Place("Player", Alive("Insect").position.x - 3, 0.5f);
        Run("D 3", "H", "wait 6");
        Assert.True(C<Animator>("Player").GetBool("dashAttack"));
        Assert.Equal(1, C<Insect>("Insect").CurrentHealth);
        C<Animator>("Player").ResetTrigger("dashAttack");
        Place("Player", 0, 0.5f);
        Run("D+Space", "D 3", "D+H", "D 30");
        Assert.False(C<Animator>("Player").GetBool("dashAttack"));
    }

    [Fact]
    public void P10_WaitTimeManaAndStrength()
    {
        Place("Player", Alive("Insect").position.x - 1, 0.5f);
        Run("H", "H", "wait 6");
        Assert.Equal(2, C<Insect>("Insect").CurrentHealth);
        Assert.Equal("30/80", Hud("Mana"));
        C<PlayerCombatController2>("Player").ImproveAttackDamage(1);
        Mana.CurrentMana = 5;
        Hit("Insect");
        Assert.Equal(0, C<Insect>("Insect").CurrentHealth);
        Assert.Equal(5, Mana.CurrentMana);
    }

    [Theory]
    [InlineData(3, -10)]
    [InlineData(-3, 10)]
    public void P11_BeingHit(float from, float push)
    {
        O("Player").SendMessage("Damage", new AttackDetails { position = new Vector2(from, 0), damageAmount = 10 });
        Assert.Equal(push, Rb.velocity.x);
        Run("wait 1");
        Assert.Equal("40/80", Hud("Life"));
    }

    [Fact]
    public void P12_Life()
    {
        Run("X", "wait 1");
        Assert.Equal("40/80", Hud("Life"));
        Assert.Null(Object.FindObjectOfType<ParticleController>());
        Run("X", "X", "X", "X", "wait 1");
        Assert.Contains("windows: GameOver", Commands.Render());
        Assert.Contains("player: gone", Commands.Render());
        Assert.NotNull(Object.FindObjectOfType<ParticleController>());
        Assert.NotNull(Object.FindObjectOfType<Destroyer>());
    }

    [Fact]
    public void P12_HealUpgradeRestore()
    {
        Life.RestoreLife(100);
        Life.TakeDamage(0);
        Run("wait 1");
        Assert.Equal("80/80", Hud("Life"));
        Life.UpgradeMaxLife(15);
        Life.UpgradeMaxLife(15);
        Life.UpgradeMaxLife(15);
        Assert.Equal(110, Life.MaxHealth);
        C<BoxCollider2D>("Player").enabled = false;
        Life.RestorePlayer();
        Run("wait 1");
        Assert.True(C<BoxCollider2D>("Player").enabled);
        Assert.Equal("110/110", Hud("Life"));
    }

    [Theory]
    [InlineData(true)]
    [InlineData(false)]
    public void P13_LifeBase(bool armour)
    {
        var b = Set(new GameObject("Base").AddComponent<PlayerLifeBase>(), "hitClip", AudioClip.Create("Hit", 100, 1, 100, false));
        Run("wait 1");
        for (int i = 0; i < 2; i++)
        {
            Assert.Contains("player: (", Commands.Render());
            if (armour) b.TakeDamageHealthy(25); else b.TakeDamage(25);
            Run("wait 1");
        }
        Assert.Equal(0, armour ? b.currentHealthy : b.Health);
        Assert.Contains("player: gone", Commands.Render());
        Assert.Contains("windows: GameOver", Commands.Render());
    }

    [Fact]
    public void P14_Mana()
    {
        for (int i = 0; i < 4; i++) Run("H", "wait 6");
        Assert.Equal("10/80", Hud("Mana"));
        Run("D 3");
        Assert.Equal(10, Rb.velocity.x);
        Run("wait 250", "D 3");
        Assert.Equal("20/80", Hud("Mana"));
        Assert.Equal(20, Rb.velocity.x);
    }

    [Fact]
    public void P14_ManaLimits()
    {
        Mana.UseMana(60);
        Life.Health = 0;
        Run("wait 100");
        Assert.Equal(50, Mana.CurrentMana);
        Life.Health = 50;
        Run("wait 50");
        Assert.Equal(52, Mana.CurrentMana);
        Mana.CurrentMana = 75;
        Mana.AddMana(10);
        Assert.Equal(80, Mana.CurrentMana);
        Mana.UseMana(30);
        Mana.RestoreMana();
        Assert.Equal(80, Mana.CurrentMana);
        Mana.UpgradeMaxMana(15);
        Mana.UpgradeMaxMana(15);
        Mana.UpgradeMaxMana(15);
        Assert.Equal(110, Mana.MaxMana);
    }

    [Fact]
    public void P15_ExperienceAndLevels()
    {
        C<Insect>("Insect").CurrentHealth = 1;
        Hit("Insect");
        int xp = Ab.currentExperience;
        Assert.InRange(xp, 100, 199);
        Assert.Equal(xp + "/1000", Hud("XP"));
        Ab.AddXp(1000);
        Place("Player", 0, 0.5f);
        Run("D 3");
        Assert.Equal("2 / 100", Hud("Level"));
        Assert.Equal(xp + "/1050", Hud("XP"));
        Assert.Equal(21, Rb.velocity.x);
        Assert.Equal(1.1f, Ab.DamageAbility, 3);
    }

    [Fact]
    public void P15_LevelRulesAndMaxima()
    {
        for (int i = 0; i < 40; i++) { Ab.AddSpeed(1); Ab.AddJumpAmount(1); Ab.AddDamageAmount(1); }
        Assert.Equal(50, Ab.SpeedAbility);
        Assert.Equal(3, Ab.JumpAmount);
        Assert.Equal(10, Ab.DamageAbility);
        Ab.AddXp(1000);
        Assert.Equal(1, Ab.playerLevel);
        Ab.AddXp(1);
        Assert.Equal(2, Ab.playerLevel);
        Assert.Equal(50, Ab.SpeedAbility);
        Assert.Equal(10, Ab.DamageAbility);
        Ab.AddXp(1050);
        Assert.Equal(3, Ab.playerLevel);
        Assert.Equal(1, Ab.currentExperience);
        for (int i = 0; i < 100; i++) Ab.AddXp(1000000);
        Assert.Equal(100, Ab.playerLevel);
    }

    [Fact]
    public void P16_Animation()
    {
        var a = C<Animator>("Player");
        Run("D 3");
        Assert.Equal(20, a.GetFloat("xVelocity"));
        Assert.True(a.GetBool("isGrounded"));
        Run("Space", "wait 2");
        Assert.Equal(1, a.GetFloat("yVelocity"));
        Assert.False(a.GetBool("isGrounded"));
        Run("F");
        Assert.True(a.GetBool("dashTrigger"));
        Pc.IsClimbing = true;
        Run("wait 1");
        Assert.True(a.GetBool("isClimbing"));
    }
}
