/*
 * Bullet that adds a suppression hediff to pawns near its flight path. On its first tick in flight
 * it records the ticks left, then every fifth tick and on impact it walks from the point reached
 * at that tick to its current position, gathering cells within three of each cell crossed. Each
 * pawn there other than the launcher gains severity scaled by base damage, and a shared list keeps
 * any pawn from being raised twice by one bullet.
 */
using RimWorld;
using System.Collections.Generic;
using UnityEngine;
using Verse;

namespace RimWorldModSuppressibleFireArms
{
    public partial class Suppressible_Bullet : Bullet
    {
        // Ticks between sweeps.
        private const int CHKTICKS = 5;
        // Severity per point of damage.
        private const float SUPFACTOR = 0.05f;
        /// <summary>
        /// Stays -1 until the first in-flight tick stores ticksToImpact, and is not updated after
        /// that.
        /// </summary>
        private int ticksToImpactWhenSupChecked;
        private List<Pawn> alreadyEffectedPawns;

        private Vector3 LastPosition
        {
            get
            {
                // Fraction of the flight done at the recorded tick, e.g. 30 starting ticks with 29
                // recorded gives one thirtieth of the way from origin.
                Vector3 travelled = (destination - origin) * (1f - (float)ticksToImpactWhenSupChecked / base.StartingTicksToImpact);
                return origin + travelled + Vector3.up * def.Altitude;
            }
        }

        public Suppressible_Bullet() : base ()
        {
            ticksToImpactWhenSupChecked = -1;
            alreadyEffectedPawns = new List<Pawn>();
        }

        public override void Tick()
        {
            base.Tick();
            Log.Message("tickticktick!!!!!!");
            if (0 < this.ticksToImpact)
            {
                if (ticksToImpactWhenSupChecked == -1)
                {
                    ticksToImpactWhenSupChecked = this.ticksToImpact;
                }
                else if (this.ticksToImpact % CHKTICKS == 0)
                {
                    DoSuppression();
                }
            }
        }

        protected override void Impact(Thing hitThing)
        {
            base.Impact(hitThing);
            DoSuppression();
        }

        private void DoSuppression()
        {
            List<IntVec3> suppressionArea = getSuppressionArea(LastPosition, this.ExactPosition, 3);

            foreach (var cell in suppressionArea)
            {
                var things = GridsUtility.GetThingList(cell);
                foreach (var thing in things)
                {
                    if (thing is Pawn && (!alreadyEffectedPawns.Contains(thing as Pawn)) && thing != this.launcher)
                    {
                        // A base damage of 10 adds 0.05 × 10 = 0.5 severity.
                        HealthUtility.AdjustSeverity(thing as Pawn, HediffDef.Named("Suppression"), SUPFACTOR * this.def.projectile.damageAmountBase);
                        alreadyEffectedPawns.Add(thing as Pawn);
                    }
                }
            }
        }

        private List<IntVec3> getSuppressionArea(Vector3 lastPosition, Vector3 curPosition, int radius)
        {
            List<IntVec3> affectedCells = new List<IntVec3>();

            float cellWidth = new IntVec3(1, 0, 0).ToVector3().x - new IntVec3(0, 0, 0).ToVector3().x;
            // The walk moves in steps one thirtieth of a cell wide, from the last position toward
            // the current one.
            float precision = cellWidth / 30;
            Vector3 intervalVec = (curPosition - lastPosition).normalized * precision;

            Vector3 curVec = new Vector3();
            curVec.Set(lastPosition.x, lastPosition.y, lastPosition.z);

            float distance = (curPosition - lastPosition).magnitude;

            IntVec3 oldc = IntVec3.FromVector3(lastPosition);
            // The start cell goes in alone; only cells entered later bring their surrounding
            // square.
            affectedCells.Add(oldc);
            // The distance check keeps a zero-length path, whose zero step vector would never
            // advance, from looping forever.
            while (distance > 0f && (curVec - lastPosition).magnitude <= distance)
            {
                IntVec3 newc = IntVec3.FromVector3(curVec);
                if (oldc != newc)
                {
                    addAdjustmentCell(affectedCells, newc, radius);
                    oldc = newc;
                }

                curVec += intervalVec;
            }

            return affectedCells;
        }

        private void addAdjustmentCell(List<IntVec3> list, IntVec3 pos, int radius)
        {
            // Upper bounds are inclusive, so radius 3 covers the 7x7 square around the cell.
            for (int i = pos.x - radius; i <= pos.x + radius; i++)
            {
                for (int j = pos.z - radius; j <= pos.z + radius; j++)
                {
                    IntVec3 c = new IntVec3(i, pos.y, j);
                    // Off-map cells and cells already listed are skipped, so each cell appears
                    // once.
                    if (c.InBounds() && (!list.Contains(c)))
                    {
                        list.Add(c);
                    }
                }
            }
        }
    }
}
