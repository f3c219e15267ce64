/*
 * Checks the smaller rules behind the jobs on level one and later levels. It often calls Hit,
 * Parts.SetArm, SetLeg or SetHead, or KillCounter.OnKill directly instead of waiting for them in
 * play. Part numbers run 0–2 for arms, 3–5 for legs and 6–8 for heads. PartBehaviours is listed in
 * the same order, so a part number indexes its own behaviour. Enabled looks up a single player
 * component of exactly that type.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;
using static Play;

/// <summary>The rules and branches that the jobs rest on.</summary>
public class RuleTests {
    static readonly Type[] PartBehaviours = {
        typeof(Shoot_TennisBall), typeof(Shoot_LeafBlower), typeof(Shoot_Sprinkler),
        typeof(Movement_LawnMower), typeof(Movement_RollerSkates), typeof(Movement_PogoStick),
        typeof(Bomb_Microwave), typeof(Bomb_Chainsaw), typeof(Bomb_PeanutBrittle),
    };

    static bool Enabled(Type type) => PlayerObject.GetComponents<MonoBehaviour>().Single(c => c.GetType() == type).enabled;
    static void Hit() => PlayerObject.GetComponent<Player>().Damage();

    [Fact]
    public void EachPartNumberEquipsItsPartInItsSlot() {
        Load(1);
        // Parts are given from 8 down and equipped each time by one hit. n / 3 * 3 is the first
        // number of n's slot, so for n = 7 the loop checks 6–8. Only the behaviour for n is on.
        for (int n = 8; n >= 0; n--) {
            Parts.Give(n);
            Hit();
            string slot = n < 3 ? "Arms" : n < 6 ? "Legs" : "Head";
            string part = n < 3 ? ((PartHolder.Arm)n).ToString() : n < 6 ? ((PartHolder.Leg)n).ToString() : ((PartHolder.Head)n).ToString();
            Assert.Equal(part, Sprite(slot));
            for (int other = n / 3 * 3; other < n / 3 * 3 + 3; other++) Assert.Equal(other == n, Enabled(PartBehaviours[other]));
        }
    }

    [Fact]
    public void SparesAreUsedOldestFirst() {
        Load(1);
        // The pogostick is given first, so the first hit equips it and the second hit equips the
        // rollerskate.
        Parts.Give((int)PartHolder.Leg.Pogostick);
        Parts.Give((int)PartHolder.Leg.Rollerskate);
        Hit();
        Assert.Equal("Pogostick", Sprite("Legs"));
        Hit();
        Assert.Equal("Rollerskate", Sprite("Legs"));
    }

    [Fact]
    public void TheLawnmowerMovesOnOneAxisOnly() {
        Load(1);
        // With up and right held together, only y changes and x stays 0. With left and right held
        // together, the player stays where they are.
        Run(0.5f, KeyCode.UpArrow, KeyCode.RightArrow);
        Assert.Equal(0, PlayerObject.transform.position.x);
        Assert.True(PlayerObject.transform.position.y > -3);
        Run(0.05f, KeyCode.LeftArrow, KeyCode.RightArrow);
        Vector3 at = PlayerObject.transform.position;
        Run(0.5f, KeyCode.LeftArrow, KeyCode.RightArrow);
        Assert.Equal(at, PlayerObject.transform.position);
    }

    [Fact]
    public void RollerSkatesSpeedUpToTheirCapAndCoast() {
        Load(1);
        Parts.SetLeg(PartHolder.Leg.Rollerskate);
        var body = PlayerObject.GetComponent<Rigidbody2D>();
        // Six frames of left give a velocity of -1.8, or 0.3 per frame. The velocity reaches its
        // cap of -6 and holds at -6 after the key is released.
        Run(0.1f, KeyCode.LeftArrow);
        Assert.Equal(-1.8f, body.velocity.x, 2);
        Run(1, KeyCode.LeftArrow);
        Assert.Equal(-6, body.velocity.x, 2);
        Run(0.2f);
        Assert.Equal(-6, body.velocity.x, 2);
    }

    [Fact]
    public void ThePogoStickHopsOncePerCooldownAndLandsInside() {
        Load(1);
        Parts.SetLeg(PartHolder.Leg.Pogostick);
        // Hops move 1.5 each: x is 1.5 after 21 frames and 3 after 45. Further hops stop at the
        // edge, 4.3.
        Run(0.35f, KeyCode.RightArrow);
        Assert.Equal(1.5f, PlayerObject.transform.position.x, 2);
        Run(0.4f, KeyCode.RightArrow);
        Assert.Equal(3, PlayerObject.transform.position.x, 2);
        Run(1, KeyCode.RightArrow);
        Assert.Equal(4.3f, PlayerObject.transform.position.x, 2);
    }

    [Fact]
    public void ShotsBounceFanAndSweep() {
        Load(1);
        GameObject diver = Find("Diver");
        // The diver is placed 2 units above the player's start, in the ball's path. After 0.3 s
        // the ball's rotation is no longer zero.
        diver.transform.position = new Vector3(0, -2);
        Run(0.05f, KeyCode.Z);
        GameObject ball = Find("TennisBall");
        Run(0.3f);
        Assert.NotEqual(0, ball.transform.eulerAngles.z);
        // The ball survives the first two direct Bounce calls and is destroyed after the third.
        for (int bounce = 2; bounce <= 4; bounce++) {
            Assert.True(ball != null);
            ball.GetComponent<BulletBounce>().Bounce();
            Run(0.02f);
        }
        Assert.True(ball == null);

        Parts.SetArm(PartHolder.Arm.Leafblower);
        Run(0.15f, KeyCode.Z);
        // The leafblower fires five leaves at -30 to 30 degrees in steps of 15. Sorted by angle,
        // each leaf lies to the left of the one before it.
        GameObject[] leaves = All("Leaf").Concat(All("Leaf2")).OrderBy(g => g.transform.eulerAngles.z).ToArray();
        Assert.Equal(new[] { -30f, -15, 0, 15, 30 }, leaves.Select(g => 15 * MathF.Round(g.transform.eulerAngles.z / 15)));
        Assert.All(leaves.Zip(leaves.Skip(1)), pair => Assert.True(pair.First.transform.position.x > pair.Second.transform.position.x));

        Parts.SetArm(PartHolder.Arm.Sprinkler);
        Run(0.02f, KeyCode.Z);
        // The sprinkler's first drip leans at -40 degrees. The sweep then passes 30 degrees and
        // turns back, so the last drip is below the peak.
        Assert.Equal(-40, Find("Drip").transform.eulerAngles.z, 1);
        Run(1.2f, KeyCode.Z);
        float[] sweep = All("Drip").Select(g => g.transform.eulerAngles.z).ToArray();
        Assert.True(sweep.Max() > 30 && sweep.Last() < sweep.Max());
    }

    [Fact]
    public void BombsHurtOncePerTickAndEachHeadFiresItsOwn() {
        Load(1);
        Shield();
        Run(5);
        GameObject diver = Find("Diver");
        diver.transform.position = PlayerObject.transform.position + 3 * Vector3.up;
        Run(0.05f, KeyCode.X);
        // The diver placed 3 units above the player survives the first 0.25 s of the bomb but is
        // gone by 0.75 s. So the bomb hurts over several ticks, not all at once.
        Run(0.2f);
        Assert.True(diver != null);
        Run(0.5f);
        Assert.True(diver == null);

        Parts.SetHead(PartHolder.Head.Chainsaw);
        Run(5);
        Run(0.02f, KeyCode.X);
        // Each head needs its own 5 s charge. The chainsaw blade is scaled 5 wide and parented to
        // the player. The peanut brittle spawns seven snakes and empties the meter.
        Assert.Equal(5, Find("ChainsawBlade").transform.localScale.x);
        Assert.Equal(PlayerObject.transform, Find("ChainsawBlade").transform.parent);

        Parts.SetHead(PartHolder.Head.PeanutBrittle);
        Run(5);
        Run(0.02f, KeyCode.X);
        Assert.Equal(7, All("PeanutBrittleSnake").Length);
        Assert.InRange(Find("BombMeter").transform.localScale.y, 0, 0.05f);
    }

    [Fact]
    public void EnemiesLeaveOnlyOffScreenAfterTheirGraceTime() {
        Load(1);
        Shield();
        Assert.True(RunUntil(() => Find("Flyer") != null, 2));
        GameObject flyer = Find("Flyer");
        // A flyer held at y 8 is still present 1.5 s later and gone 0.6 s after that. A diver at y
        // 8 stays, but moved to y -8 it goes within 3 frames.
        flyer.transform.position = new Vector3(0, 8);
        Run(1.5f);
        Assert.True(flyer != null);
        Run(0.6f);
        Assert.True(flyer == null);

        Run(10);
        GameObject diver = Find("Diver");
        diver.transform.position = new Vector3(0, 8);
        Run(0.5f);
        Assert.True(diver != null);
        diver.transform.position = new Vector3(0, -8);
        Run(0.05f);
        Assert.True(diver == null);
    }

    [Fact]
    public void KillsDropAPartOnceTheirWorthReachesTheThreshold() {
        Load(1);
        var kills = Find("Singleton").GetComponent<KillCounter>();
        var away = new Vector3(4, 0);
        // Nine kills worth 1 each, far from the player, drop nothing. Further kills are added one
        // at a time, up to 29 in all, until a drop appears. A kill worth -1 then yields a second
        // drop.
        for (int i = 0; i < 9; i++) kills.OnKill(away, 1);
        Run(0.02f);
        Assert.Empty(All("Drop"));
        int count = 9;
        while (All("Drop").Length == 0 && count < 29) {
            kills.OnKill(away, 1);
            count++;
            Run(0.02f);
        }
        Assert.Single(All("Drop"));
        kills.OnKill(away, -1);
        Run(0.02f);
        Assert.Equal(2, All("Drop").Length);
    }

    [Fact]
    public void SpawnersRemoveThemselvesOnceTheirEnemiesAreGone() {
        Load(1);
        Shield();
        Run(3);
        // The Spawner objects keep their name, but their MultiSpawner component is removed once
        // their enemies are gone, by 20 s.
        Assert.All(All("Spawner"), s => Assert.NotNull(s.GetComponent<MultiSpawner>()));
        Run(17);
        Assert.All(All("Spawner"), s => Assert.Null(s.GetComponent<MultiSpawner>()));
    }

    [Fact]
    public void DelayedScriptsComeOnAfterTheirDelay() {
        Load(1);
        Shield();
        GameObject diver = Find("Diver");
        // The diver's ComeDown is still off at 7.8 s, and the diver stays at y 9. By 8.1 s it is
        // on and the diver has started to descend.
        Run(7.8f);
        Assert.False(diver.GetComponent<ComeDown>().enabled);
        Assert.Equal(9, diver.transform.position.y);
        Run(0.3f);
        Assert.True(diver.GetComponent<ComeDown>().enabled);
        Assert.True(diver.transform.position.y < 9);
    }

    [Fact]
    public void TheTitleFinishesItsSlideAloneAndFadesOnlyOnAKey() {
        Load(0);
        // Left alone for 3 s, the title finishes its slide at y 2 without a fade. One more Z then
        // loads level one within 1.1 s.
        Run(0.05f, KeyCode.Z);
        Run(3);
        Assert.Equal(2, Find("Title").transform.position.y, 3);
        Assert.Equal(0, Find("Fade").GetComponent<SpriteRenderer>().color.a);
        Run(0.05f, KeyCode.Z);
        Run(1.1f);
        Assert.Equal(1, Scene);
    }

    [Fact]
    public void TheTentacleHangsAsAChainAndSwipesAcross() {
        Load(2);
        Shield();
        GameObject tentacle = Find("Tentacle");
        // The tentacle is a chain of 9 pieces, with the tip hanging 7 below the root. Moving the
        // tip 1 to the right tilts it to 45 degrees.
        Assert.Equal(9, All("TentacleTop").Length + All("Segment").Length + All("TentacleTip").Length);
        GameObject tip = Find("TentacleTip");
        Assert.Equal(tentacle.transform.position.y - 7, tip.transform.position.y, 3);
        tip.transform.position += Vector3.right;
        Run(0.02f);
        Assert.Equal(45, tip.transform.eulerAngles.z, 1);
        // The root moves to x -3 at 3.4 s, then to x 3 by 6.6 s, both at y 5. It returns to x -3
        // while rising to between y 6 and 10, and is gone within 5 s more.
        Run(3.4f);
        Assert.Equal(new Vector3(-3, 5).x, tentacle.transform.position.x, 2);
        Assert.Equal(5, tentacle.transform.position.y, 2);
        Run(3.2f);
        Assert.Equal(3, tentacle.transform.position.x, 1);
        Assert.Equal(5, tentacle.transform.position.y, 2);
        Run(7);
        Assert.Equal(-3, tentacle.transform.position.x, 2);
        Assert.InRange(tentacle.transform.position.y, 6, 10);
        Assert.True(RunUntil(() => tentacle == null, 5));
    }
}
