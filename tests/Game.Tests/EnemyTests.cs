/*
 * Checks the insect, archer, arrow and wizard enemies. Each test places the player near an enemy
 * and steps frames with Run. It then reads the bools on the Animator of the enemy's Alive child,
 * the enemy's health and the HUD life text. Until counts the frames a condition takes, and several
 * tests hold that count to a range. Shoot fires an arrow built from the archer's range-attack
 * data, with no archer firing it.
 */
using System;
using TMPro;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

public class EnemyTests : Play
{
    static Transform Alive(string enemy) => O(enemy).transform.Find("Alive");
    static bool Is(string enemy, string state) => Alive(enemy).GetComponent<Animator>().GetBool(state);
    static string Life => O("HUD").transform.Find("Life").GetComponent<TextMeshProUGUI>().text;

    // Frames waited until cond holds (fails past max).
    static int Until(Func<bool> cond, int max = 300)
    {
        int n = 0;
        for (; !cond(); n++)
        {
            // The assertion comes before each wait. A condition that is already true returns 0
            // without running a frame, and one still false after max frames fails the test.
            Assert.True(n < max);
            Run("wait 1");
        }
        return n;
    }

    // The player hits once from dx beside the enemy, facing it.
    static void Hit(string enemy, float dx = -1)
    {
        // From the right, the player stands 0.4 further out and runs "A" for a frame before "H".
        // For example, dx 2.5 puts it 2.9 units right of the enemy's Alive child, while the
        // default dx -1 puts it 1 unit left.
        Place("Player", Alive(enemy).position.x + dx + (dx > 0 ? 0.4f : 0), 0.5f);
        if (dx > 0) Run("A", "wait 1");
        Run("H", "wait 6");
    }

    [Fact]
    public void E1_Insect()
    {
        var insect = C<Insect>("Insect");
        Until(() => Is("Insect", "idle"));
        Assert.True(Alive("Insect").position.x > 51);
        Until(() => Is("Insect", "move"));
        Assert.Equal(-1, insect.FacingDirection);
        Place("Player", Alive("Insect").position.x - 3, 0.5f);
        Until(() => Is("Insect", "playerDetected"), 2);
        // Until returns the frames waited, so the charge must start 70 to 76 frames after
        // playerDetected is seen.
        Assert.InRange(Until(() => Is("Insect", "charge")), 70, 76);
        Until(() => Is("Insect", "attackPlayer"));
        Until(() => Life == "40/80", 15);
        Place("Player", 30, 0.5f);
        Until(() => Is("Insect", "lookForPlayer"));
        // With the player moved away to x 30, the insect must go back to move 145 to 155 frames
        // after lookForPlayer begins.
        Assert.InRange(Until(() => Is("Insect", "move")), 145, 155);
    }

    [Fact]
    public void E2_EnemyHit()
    {
        O("Coin").SetActive(false);
        var insect = C<Insect>("Insect");
        Hit("Insect");
        Assert.Equal(2, insect.CurrentHealth);
        Assert.True(Alive("Insect").position.y > 0.5f);
        Assert.NotNull(Object.FindObjectOfType<ParticleController>());
        Hit("Insect");
        Assert.True(Is("Insect", "isStun"));
        Assert.True(Alive("Insect").GetComponent<Rigidbody2D>().velocity.x > 0);
        Until(() => !Is("Insect", "isStun"));
        Assert.True(Is("Insect", "playerDetected") || Is("Insect", "lookForPlayer"));
        // The loot list becomes the insect's first entry plus the wizard's first entry, so the one
        // kill below drops an entry from each enemy's list.
        insect.lootItemList = new[] { insect.lootItemList[0], C<Wizard>("Wizard").lootItemList[0] };
        Hit("Insect");
        Assert.Contains("Insect: dead", Commands.Render());
        Assert.Equal("150", O("HUD").transform.Find("Coins").GetComponent<TextMeshProUGUI>().text);
        Assert.Equal(1, Inventor.Instance.GetQuantityItems("POTION_XP"));
        Assert.Matches(@"^1\d\d/1000$", O("HUD").transform.Find("XP").GetComponent<TextMeshProUGUI>().text);
    }

    [Fact]
    public void E2_StunResistanceRecoversDeathBeforeStun()
    {
        Hit("Insect");
        // The test name puts this 105-frame gap down to the stun resistance recovering. After it,
        // the second hit must not stun, and the third hit kills.
        Run("wait 105");
        Hit("Insect");
        Assert.False(Is("Insect", "isStun"));
        Hit("Insect");
        Assert.Contains("Insect: dead", Commands.Render());
    }

    [Fact]
    public void E3_Archer()
    {
        Place("Player", Alive("Archer").position.x + 3, 0.5f);
        Until(() => Is("Archer", "rangeAttack"));
        Until(() => Life == "45/80");
        Run("wait 50");
        Place("Player", Alive("Archer").position.x + 1.8f, 0.5f);
        Until(() => Is("Archer", "isDodging"));
        float x = Alive("Archer").position.x;
        Run("wait 5");
        Assert.True(Alive("Archer").position.x < x - 0.3f);
    }

    [Fact]
    public void E3_ArcherMeleeBeforeCooldownAndHits()
    {
        Place("Player", Alive("Archer").position.x + 1.8f, 0.5f);
        Until(() => Is("Archer", "attack"), 5);
        Until(() => Life == "40/80", 30);
        Hit("Archer");
        Assert.Equal(-1, C<Archer>("Archer").FacingDirection);
        Assert.False(Is("Archer", "move"));
        Run("wait 100");
        // After 100 frames the player hits from 1.9 units to the right, and the archer must answer
        // at once with a range attack.
        Hit("Archer", 1.5f);
        Assert.True(Is("Archer", "rangeAttack"));
    }

    [Fact]
    public void E3_AHitCuttingTheSwingShootsBackOnce()
    {
        Place("Player", Alive("Archer").position.x + 2.2f, 0.5f);
        Run("A");
        Until(() => Is("Archer", "attack"), 5);
        Run("H", "wait 40");
        Assert.Equal("45/80", Life);
    }

    static GameObject Shoot(float x, float turn)
    {
        // Get reads the archer's data_RangeAttackState member, so the arrow has the prefab, speed,
        // distance and damage the archer uses. A turn of 0 about y gives the velocity (12, 0)
        // checked below, and 180 sends the arrow left.
        var data = Get<Data_RangeAttackState>(C<Archer>("Archer"), "data_RangeAttackState");
        GameObject arrow = Object.Instantiate(data.projectile, new Vector3(x, 0.5f, 0), Quaternion.Euler(0, turn, 0));
        arrow.GetComponent<Projectile>().Shoot(data.projectileSpeed, data.projectileDistanceTravel, data.projectileDamage);
        return arrow;
    }

    [Fact]
    public void E4_Arrow()
    {
        GameObject arrow = Shoot(-4, 0);
        Run("wait 2");
        Assert.Equal(new Vector2(12, 0), arrow.GetComponent<Rigidbody2D>().velocity);
        Until(() => !arrow, 15);
        Assert.Equal("45/80", Life);
        Assert.True(C<Rigidbody2D>("Player").velocity.x > 0);
    }

    [Fact]
    public void E4_ArrowFallsAndStopsOnGround()
    {
        GameObject arrow = Shoot(20, 180);
        var rb = arrow.GetComponent<Rigidbody2D>();
        Run("wait 1");
        // Fired left from x 20, the arrow must switch its gravity on somewhere between x 14.5 and
        // 15.3, then come to rest below its starting height.
        Until(() => rb.gravityScale > 0, 25);
        Assert.InRange(arrow.transform.position.x, 14.5f, 15.3f);
        Until(() => rb.velocity == Vector2.zero, 30);
        Assert.True(arrow.transform.position.y < 0.5f);
        // A resting arrow must still exist 95 frames later and be gone 10 frames after that.
        Run("wait 95");
        Assert.True(arrow);
        Run("wait 10");
        Assert.False(arrow);
    }

    [Fact]
    public void E5_WizardBoss()
    {
        Place("Player", Alive("Wizard").position.x + 1.8f, 0.5f);
        Until(() => Is("Wizard", "attack1"), 5);
        Until(() => !Is("Wizard", "attack1"), 30);
        Assert.Equal("40/80", Life);
        Hit("Wizard", 2.5f);
        Assert.True(Is("Wizard", "attack2"));
        Until(() => !Is("Wizard", "attack2"), 30);
        Assert.Equal("20/80", Life);
        // With one health left, the next hit kills the wizard, and the test expects that to bring
        // up the credits.
        C<Wizard>("Wizard").CurrentHealth = 1;
        Hit("Wizard", 2.5f);
        Assert.Contains("[Credits]", Commands.Render());
    }

    [Fact]
    public void E5_WizardHitFromBehindTurnsAndSearches()
    {
        Hit("Wizard");
        Assert.Equal(-1, C<Wizard>("Wizard").FacingDirection);
        Assert.False(Is("Wizard", "move"));
    }

    [Fact]
    public void E6_WizardRun()
    {
        Place("Player", 68, 0.5f);
        Animator animator = Alive("Wizard").GetComponent<Animator>();
        // The state behaviour is driven by hand, with a default state info and layer 0. Each
        // OnStateUpdate plus one frame moves the wizard 0.2 units toward lower x. Attack is false
        // after the first update and true by the ninth, and OnStateExit clears it.
        var run = ScriptableObject.CreateInstance<WizardRun>();
        run.OnStateEnter(animator, default, 0);
        float x = Alive("Wizard").position.x;
        run.OnStateUpdate(animator, default, 0);
        Run("wait 1");
        Assert.Equal(x - 0.2f, Alive("Wizard").position.x, 3);
        Assert.False(animator.GetBool("Attack"));
        for (int i = 0; i < 8; i++)
        {
            run.OnStateUpdate(animator, default, 0);
            Run("wait 1");
        }
        Assert.True(animator.GetBool("Attack"));
        run.OnStateExit(animator, default, 0);
        Assert.False(animator.GetBool("Attack"));
    }
}
