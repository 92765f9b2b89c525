/*
 * Runs the plugin's hooks through the stub host. The static constructor enables one shared plugin,
 * so all tests stack onto the same hooks and share its flowers collection. PressByFlower builds a
 * player with pickup pressed near a two-flower patch, lets a block change one condition, then runs
 * a single Update.
 */
using System;
using Watcher;
using WacherFastWarp;
using Xunit;
public class PluginTests
{
    static readonly Plugin plugin = new();
    static PluginTests() => plugin.OnEnable();
    static Player PressByFlower(Action<Player> block)
    {
        var player = new Player { room = new Room(), DangerPos = new(10, 0) };
        player.room.updateList.Add(new KarmaFlowerPatch { flowers = new BodyChunk[2] });
        player.input[0].pckp = true;
        block(player);
        player.Update(false);
        return player;
    }
    [Fact]
    public void PickedFlowerIsHeldNotConsumedAndDroppedOnceDeleted()
    {
        var player = PressByFlower(_ => { });
        var flower = Assert.IsType<KarmaFlower>(player.grasps[0]);
        Assert.Equal(player.DangerPos, flower.firstChunk.pos);
        flower.Consume();
        Assert.False(flower.slatedForDeletetion);
        flower.slatedForDeletetion = true;
        // Any player's Update runs the hook, so a fresh player is enough to make the plugin drop
        // the deleted flower.
        new Player().Update(false);
        Assert.Empty(plugin.flowers);
    }
    [Fact]
    public void FlowerNotPickedIsConsumed()
    {
        var flower = new KarmaFlower();
        flower.Consume();
        Assert.True(flower.slatedForDeletetion);
    }
    public static TheoryData<Action<Player>> Blocks = new()
    {
        player => player.DangerPos.X = 21,
        player => ((KarmaFlowerPatch)player.room.updateList[0]).shrinkFactor = 1,
        player => player.input[1].pckp = true,
        player => player.grasps = [new KarmaFlower(), new KarmaFlower()],
    };
    [Theory, MemberData(nameof(Blocks))]
    public void NothingIsPicked(Action<Player> block) => Assert.Single(PressByFlower(block).room.updateList);
}
