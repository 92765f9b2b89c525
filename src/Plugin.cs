/*
 * Lets a conscious player with a free hand pluck a new karma flower from a nearby flower patch and
 * hold it. After the original Player.Update runs, the hook drops deleted flowers from the shared
 * list and scans the room's patches. On a fresh pickup press it spawns a flower, tracks it and
 * grabs it. The Consume hook skips the original for any tracked flower.
 */
using System.Collections.Generic;
using BepInEx;
using UnityEngine;

namespace WacherFastWarp;
[BepInPlugin(MOD_ID, "RealKarmaFlowerField", "0.1.0")]
class Plugin : BaseUnityPlugin
{
    public const string MOD_ID = "BelmeTix.RealKarmaFlowerField";
    /// <summary>
    /// Shared by both hooks; an entry leaves only after its flower is slated for deletion.
    /// </summary>
    public List<KarmaFlower> flowers = new List<KarmaFlower>();
    public void OnEnable()
    {
        On.Player.Update += Player_Update;
        On.KarmaFlower.Consume += KarmaFlower_Consume;
    }

    void KarmaFlower_Consume(On.KarmaFlower.orig_Consume orig, KarmaFlower self)
    {
        // Tracked flowers return without calling orig, so their original consume logic does not
        // run.
        if (flowers.Contains(self)) return;
        orig(self);
    }

    void Player_Update(On.Player.orig_Update orig, Player self, bool eu)
    {
        orig(self, eu);
        
        // Iterates backward so RemoveAt does not shift entries not yet visited.
        for (int i = flowers.Count - 1; i > -1; i--)
        {
            if (flowers[i].slatedForDeletetion)
                flowers.RemoveAt(i);
        }
        if (self.room != null && self.Consious && !(self.FreeHand() == -1))
        {
            for (int i = 0; i < self.room.updateList.Count; i++)
            {
                if (self.room.updateList[i] is Watcher.KarmaFlowerPatch)
                {
                    Watcher.KarmaFlowerPatch patch = (self.room.updateList[i] as Watcher.KarmaFlowerPatch);
                    if (patch.shrinkFactor == 1)
                        continue;
                    for (int p = 0; p < patch.flowers.Length; p++)
                    {
                        // Compares squared distance with 20 * 20 = 400, so a flower counts as near
                        // within 20 units of DangerPos, without a square root.
                        if (RWCustom.Custom.DistNoSqrt(self.DangerPos, patch.flowers[p].pos) <= 20 * 20)
                        {
                            // Fires only on the frame pickup is newly pressed (pressed this frame,
                            // not the last; index 1 is the previous input) with no vertical input
                            // and nothing else to grab.
                            if (self.input[0].pckp == true && self.input[1].pckp == false && self.input[0].y == 0 && self.pickUpCandidate == null)
                            {
                                Debug.Log("Pick a Flower");
                                AbstractPhysicalObject flower = new AbstractPhysicalObject(self.room.world, AbstractPhysicalObject.AbstractObjectType.KarmaFlower, null, new WorldCoordinate(self.room.abstractRoom.index, -1, -1, 0), self.room.game.GetNewID());
                                self.room.abstractRoom.AddEntity(flower);
                                flower.Realize();
                                // The flower is listed here, before anything can consume it, so
                                // the Consume hook recognises it.
                                flowers.Add(flower.realizedObject as KarmaFlower);
                                self.room.AddObject(flower.realizedObject);
                                flower.realizedObject.firstChunk.pos = self.DangerPos;
                                self.SlugcatGrab(flower.realizedObject, self.FreeHand());
                                // Returning ends every loop, so one press spawns at most one
                                // flower.
                                return;
                            }
                        }
                    }
                }
            }
        }
    }
}
