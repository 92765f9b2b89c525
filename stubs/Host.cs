// Stand-in for the game, BepInEx, Unity and the game's On.* hooks.
using System;
using System.Collections.Generic;
using System.Numerics;
public class Player
{
    public Room room;
    public bool Consious = true;
    public Vector2 DangerPos;
    public InputPackage[] input = new InputPackage[2];
    public PhysicalObject pickUpCandidate;
    public PhysicalObject[] grasps = new PhysicalObject[2];
    public int FreeHand() => Array.IndexOf(grasps, null);
    public void SlugcatGrab(PhysicalObject obj, int hand) => grasps[hand] = obj;
    /// <summary>
    /// Only the hooks run here; the innermost original does nothing, unlike the game's
    /// Player.Update, which updates the slugcat itself.
    /// </summary>
    public void Update(bool eu) => On.Player.run(this, eu);
    public record struct InputPackage(bool pckp, int y);
}
public record struct BodyChunk(Vector2 pos);
public class PhysicalObject
{
    public BodyChunk firstChunk;
    public bool slatedForDeletetion;
}
public class KarmaFlower : PhysicalObject
{
    public void Consume() => On.KarmaFlower.run(this);
}
public class Room
{
    public List<object> updateList = [];
    public object world;
    public AbstractRoom abstractRoom = new();
    public Game game = new();
    public void AddObject(object obj) => updateList.Add(obj);
}
public class AbstractRoom
{
    public int index;
    /// <summary>
    /// Empty here, so nothing is recorded, unlike the game, which adds the entity to the room.
    /// </summary>
    public void AddEntity(AbstractPhysicalObject obj) { }
}
public class Game
{
    int ids;
    public int GetNewID() => ++ids;
}
public record struct WorldCoordinate(int room, int x, int y, int abstractNode);
public record AbstractPhysicalObject(object world, AbstractPhysicalObject.AbstractObjectType type, PhysicalObject realizedObject, WorldCoordinate pos, int ID)
{
    public enum AbstractObjectType { KarmaFlower }
    public PhysicalObject realizedObject = realizedObject;
    public void Realize() => realizedObject ??= new KarmaFlower();
}
namespace Watcher
{
    public class KarmaFlowerPatch
    {
        public float shrinkFactor;
        public BodyChunk[] flowers;
    }
}
namespace RWCustom
{
    public static class Custom
    {
        public static float DistNoSqrt(Vector2 a, Vector2 b) => Vector2.DistanceSquared(a, b);
    }
}
namespace UnityEngine
{
    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }
}
namespace BepInEx
{
    public class BepInPlugin : Attribute
    {
        public BepInPlugin(string GUID, string Name, string Version) { }
    }
    public class BaseUnityPlugin { }
}
namespace On
{
    public static class Player
    {
        public delegate void orig_Update(global::Player self, bool eu);
        internal static orig_Update run = delegate { };
        /// <summary>
        /// Removing a hook does nothing in this stub, unlike MonoMod hooks, which detach it.
        /// </summary>
        public static event Action<orig_Update, global::Player, bool> Update { add { var orig = run; run = (self, eu) => value(orig, self, eu); } remove { } }
    }
    public static class KarmaFlower
    {
        public delegate void orig_Consume(global::KarmaFlower self);
        internal static orig_Consume run = self => self.slatedForDeletetion = true;
        public static event Action<orig_Consume, global::KarmaFlower> Consume { add { var orig = run; run = self => value(orig, self); } remove { } }
    }
}
