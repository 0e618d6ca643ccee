/*
 * Plays a scream sound once per creature when it drops below the bottom of its room. Init hooks
 * Creature.Update so that, after the game's own update each frame, the first body chunk's height
 * is compared with a threshold taken from that chunk's room range. Rooms with water, flyers that
 * are neither stunned nor dead, and non-player creatures in arena challenges with out-of-bounds
 * protection are left out. A weak table keyed by creature remembers who has already screamed. Init
 * also hooks DaddyGraphics.InitiateSprites, which calls the original first.
 */
using RWCustom;
using System;
using static System.Random;
using UnityEngine;
using MoreSlugcats;
using System.Linq;
using System.Runtime.CompilerServices;

namespace DeathPitScream
{
    public static class DeathPitScream
    {
        /// <summary>
        /// The weak keys let a removed creature be collected without clearing this table, and
        /// WrappedBool holds the flag because the table needs a reference-type value.
        /// </summary>
        private static readonly ConditionalWeakTable<Creature, WrappedBool> alreadyScreamed = new();
        public class WrappedBool{
            public bool value;
            public WrappedBool(bool value){
                this.value = value;
            }
        }
        
        /// <summary>
        /// Plugin calls this after RegisterValues, so PitScreamEnums.PitScream exists before any
        /// update can play it; each call attaches both hooks again.
        /// </summary>
        public static void Init()
        {
            On.Creature.Update += Creature_Update;            
            On.DaddyGraphics.InitiateSprites  += DaddyGraphics_InitiateSprites;
        }

        private static void DaddyGraphics_InitiateSprites(On.DaddyGraphics.orig_InitiateSprites orig, DaddyGraphics self, RoomCamera.SpriteLeaser sLeaser, RoomCamera rCam)
        {
            orig(self, sLeaser, rCam);
            Color[] baseSpriteColours = new Color[sLeaser.sprites.Length];
            for (int i = 0; i < sLeaser.sprites.Length; i++)
            {
                baseSpriteColours[i] = sLeaser.sprites[i].color;
            }   
        }

        private static void Creature_Update(On.Creature.orig_Update orig, Creature self, bool eu)
        {
            orig(self, eu);

            // For example, a restrictInRoomRange of 100 gives -99, while a player at a default
            // range of 1000 gets -999, which the Max below raises to -500, or to -250 while wall
            // climbing.
            float pitLine = -self.bodyChunks[0].restrictInRoomRange + 1f;
            if (self is Player && self.bodyChunks[0].restrictInRoomRange == self.bodyChunks[0].defaultRestrictInRoomRange)
            {
                if ((self as Player).bodyMode == Player.BodyModeIndex.WallClimb)
                {
                    pitLine = Mathf.Max(pitLine, -250f);
                }
                else
                {
                    pitLine = Mathf.Max(pitLine, -500f);
                }
            }
            bool shouldScream = self.bodyChunks[0].pos.y < pitLine;
            if (shouldScream && self.room.water && !self.room.waterInverted)
            {
                if (self.room.defaultWaterLevel >= -10 && self.room.water)
                {
                    shouldScream = false;
                }
            }
            // A flyer only counts once it is stunned or dead.
            if (shouldScream && self.Template.canFly && !self.Stunned && !self.dead)
            {
                shouldScream = false;
            }
            if (shouldScream && !(self is Player) && self.room.game.IsArenaSession && self.room.game.GetArenaGameSession.chMeta != null && self.room.game.GetArenaGameSession.chMeta.oobProtect)
            {
                shouldScream = false;
            }

            if (shouldScream)
            {
                WrappedBool value;
                // A scream plays when no flag is stored or the stored flag is false, and the pitch
                // is spread between 0.8 and 1.2.
                if (!alreadyScreamed.TryGetValue(self, out value) || !value.value)
                {
                    self.room.PlaySound(PitScreamEnums.PitScream, self.firstChunk.pos, 1f, 0.8f + UnityEngine.Random.value * 0.4f);
                    alreadyScreamed.Add(self, new WrappedBool(true));
                }
            }
        }
    }
}
