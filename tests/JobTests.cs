/*
 * Plays the opening scenes frame by frame through the Play helpers and checks what the player
 * sees. Each test calls Load first, which seeds the random draws with 7, so spawn times and
 * positions repeat from run to run. Run holds the given keys for round(seconds × 60) frames, so
 * Run(0.5f) is 30 frames. RunUntil waits for an event whose exact frame is not fixed.
 */
using System.Linq;
using UnityEngine;
using Xunit;
using static Play;

/// <summary>One test a job of ../shared/JOBS.md, through the scenes of the start.</summary>
public class JobTests {
    [Fact]
    public void TitleSlidesInSnapsFadesAndLoadsLevelOne() {
        // The first Z comes while the title is still sliding in. The prompt's sprite must change,
        // and the title must still be between y 2.5 and 9.5.
        Load(0);
        string prompt = Sprite("Prompt");
        Run(0.1f, KeyCode.Z);
        Run(0.5f);
        Assert.NotEqual(prompt, Sprite("Prompt"));
        float y = Find("Title").transform.position.y;
        Assert.InRange(y, 2.5f, 9.5f);

        // A second Z snaps the title to its resting height of 2, and the fade overlay stays clear.
        Run(0.05f, KeyCode.Z);
        Assert.Equal(2, Find("Title").transform.position.y);
        Run(0.5f);
        Assert.Equal(0, Find("Fade").GetComponent<SpriteRenderer>().color.a);

        // Only a third Z starts the fade. Half a second in, alpha is partway up, and about 1.1 s
        // after the key, level one is loaded.
        Run(0.05f, KeyCode.Z);
        Run(0.5f);
        Assert.InRange(Find("Fade").GetComponent<SpriteRenderer>().color.a, 0.3f, 0.9f);
        Assert.Equal(0, Scene);
        Run(0.6f);
        Assert.Equal(1, Scene);
    }

    [Fact]
    public void ArrowsMoveThePlayerInsideThePlayArea() {
        Load(1);
        // Starting from x 0, half a second of holding right lands between 1.5 and 2.1, and y stays
        // at the ground line of -4. A longer hold stops at the right edge, 4.3.
        Run(0.5f, KeyCode.RightArrow);
        Assert.InRange(PlayerObject.transform.position.x, 1.5f, 2.1f);
        Assert.Equal(-4, PlayerObject.transform.position.y);
        Run(1, KeyCode.RightArrow);
        Assert.Equal(4.3f, PlayerObject.transform.position.x, 3);
    }

    [Fact]
    public void HoldingZKillsTheEnemyInFront() {
        Load(1);
        Assert.True(RunUntil(() => Find("Flyer") != null, 2));
        GameObject flyer = Find("Flyer");
        // The player is put on the ground line, 2 units to the right of the flyer. Two seconds of
        // fire must still destroy it, and between 1 and 8 tennis balls must still be in flight.
        PlayerObject.transform.position = new Vector3(flyer.transform.position.x + 2, -4);
        Run(2, KeyCode.Z);
        Assert.True(flyer == null);
        Assert.InRange(All("TennisBall").Length, 1, 8);
    }

    [Fact]
    public void HoldingXFiresTheBombOncePerCooldown() {
        Load(1);
        // Run(5) fills the bomb meter. The laser is parented to the player so that it moves with
        // them, and firing it empties the meter.
        Shield();
        Run(5);
        Run(0.05f, KeyCode.X);
        GameObject laser = Find("Laser");
        Assert.Equal(PlayerObject.transform, laser.transform.parent);
        Assert.InRange(Find("BombMeter").transform.localScale.y, 0, 0.05f);

        // The laser is gone after 1.6 s, and a second X at that point fires nothing. By then the
        // meter has refilled only to 0.3–0.4.
        Run(1.6f);
        Assert.True(laser == null);
        Run(0.05f, KeyCode.X);
        Assert.Null(Find("Laser"));
        Assert.InRange(Find("BombMeter").transform.localScale.y, 0.3f, 0.4f);
    }

    [Fact]
    public void WavesComeInMoveFireAndLeave() {
        Load(1);
        Shield();
        Assert.True(RunUntil(() => Find("AimedBullet") != null, 10));
        GameObject bullet = Find("AimedBullet");
        // Over 30 frames the gap to the aimed bullet shrinks by about 1.25, which is 2.5 units per
        // second toward the player. The check is to one decimal place.
        float before = (PlayerObject.transform.position - bullet.transform.position).magnitude;
        Run(0.5f);
        Assert.Equal(before - 1.25f, (PlayerObject.transform.position - bullet.transform.position).magnitude, 1);

        // The diver starts at y 9 and has come down to 3 by about 9 s after load.
        Assert.Equal(9, Find("Diver").transform.position.y);
        Run(9 - 0.5f);
        Assert.Equal(3, Find("Diver").transform.position.y, 2);
        Vector3 rain = Find("LineBullet").transform.position;
        Run(0.1f);
        Assert.NotEqual(rain, Find("LineBullet").transform.position);
        // The beast must not be present yet, and it must appear only after the diver leaves.
        Assert.True(RunUntil(() => Find("Diver") == null, 10));
        Assert.Null(Find("Beast"));
        Assert.True(RunUntil(() => Find("Beast") != null, 10));
    }

    [Fact]
    public void KillsDropAPartThatThePlayerPicksUp() {
        Load(1);
        var kills = Find("Singleton").GetComponent<KillCounter>();
        // A kill worth 29, one unit above the player, yields a drop at once. Within 1.5 s the drop
        // is collected and its sprite shows as the spare-part icon.
        kills.OnKill(PlayerObject.transform.position + Vector3.up, 29);
        Run(0.05f);
        string part = Sprite("Drop");
        Run(1.5f);
        Assert.Null(Find("Drop"));
        Assert.Equal(part, Sprite("PartIcon"));
    }

    [Fact]
    public void AHitEquipsTheOldestSpareAndWithoutOneThePlayerDies() {
        Load(1);
        // Spares are given in order: leg, then arm. A bullet placed on the player equips the older
        // one, the rollerskate. This swaps the movement behaviours and leaves the sprinkler as the
        // icon.
        Parts.Give((int)PartHolder.Leg.Rollerskate);
        Parts.Give((int)PartHolder.Arm.Sprinkler);
        Object.Instantiate(Scenes.AimedBullet()).transform.position = PlayerObject.transform.position;
        Run(0.05f);
        Assert.Equal("Rollerskate", Sprite("Legs"));
        Assert.True(PlayerObject.GetComponent<Movement_RollerSkates>().enabled);
        Assert.False(PlayerObject.GetComponent<Movement_LawnMower>().enabled);
        Assert.Equal("Sprinkler", Sprite("PartIcon"));
        Assert.Equal(new Vector2(-4.2f, -5.6f).x, Find("PartIcon").transform.position.x);

        Assert.True(RunUntil(() => Find("Flyer") != null, 1));
        // Contact with a flyer counts as a hit too. It uses up the last spare, so the icon is
        // removed.
        Find("Flyer").transform.position = PlayerObject.transform.position;
        Run(0.05f);
        Assert.Equal("Sprinkler", Sprite("Arms"));
        Assert.Null(Find("PartIcon"));

        // With no spare left, the next hit destroys the player. The RebuildHim object then rises
        // to y 1, and the player returns with the default lawnmower legs on the same level.
        Object.Instantiate(Scenes.AimedBullet()).transform.position = PlayerObject.transform.position + Vector3.right * 3;
        PlayerObject.transform.position += Vector3.right * 3;
        Run(0.05f);
        Assert.Null(PlayerObject);
        Run(1);
        Assert.Equal(1, Find("RebuildHim").transform.position.y, 2);
        Run(2.1f);
        Assert.Equal("Lawnmower", Sprite("Legs"));
        Assert.Equal(1, Scene);
    }

    [Theory]
    [InlineData(1, "Beast", 25)]
    [InlineData(2, "OceanMan", 18)]
    [InlineData(3, "BossMove", 15)]
    public void KillingTheBossLoadsTheNextScene(int level, string boss, float arrives) {
        Load(level);
        Shield();
        // The boss must not appear before arrives − 0.1 s and must appear within 0.5 s after that.
        Run(arrives - 0.1f);
        Assert.Null(Find(boss));
        Assert.True(RunUntil(() => Find(boss) != null, 0.5f));
        // Bullets already in flight are excluded, so only the boss's own shots from the next 2 s
        // are checked. Each of them must move within the following 6 frames.
        var before = All("LineBullet").Concat(All("AimedBullet")).ToHashSet();
        Run(2);
        GameObject[] fired = All("LineBullet").Concat(All("AimedBullet")).Where(b => !before.Contains(b)).ToArray();
        Vector3[] at = fired.Select(b => b.transform.position).ToArray();
        Run(0.1f);
        Assert.NotEmpty(fired);
        Assert.All(fired.Zip(at), shot => Assert.NotEqual(shot.Second, shot.First.transform.position));

        // On each frame the player is placed under the boss on the ground line while Z is held,
        // for at most 60 s, until the scene changes.
        Assert.True(RunUntil(() => {
            if (Find(boss) != null) PlayerObject.transform.position = new Vector3(Find(boss).transform.position.x, -4);
            return Scene != level;
        }, 60, KeyCode.Z));
        // Level 3 wraps to (3 + 1) % 4 = 0, the title.
        Assert.Equal((level + 1) % 4, Scene);
    }

    [Fact]
    public void EscapeGoesBackToTheTitle() {
        Load(2);
        Run(0.05f, KeyCode.Escape);
        Assert.Equal(0, Scene);
    }

    [Fact]
    public void TheBackgroundScrollsAndWraps() {
        Load(1);
        Shield();
        // After 60 s of scrolling, the first backdrop copy is at y 8 and the second at -2. These
        // positions show that each copy wraps back above once it leaves.
        GameObject[] copies = All("Backdrop");
        Run(60);
        Assert.Equal(8, copies[0].transform.position.y, 1);
        Assert.Equal(-2, copies[1].transform.position.y, 1);
    }
}
