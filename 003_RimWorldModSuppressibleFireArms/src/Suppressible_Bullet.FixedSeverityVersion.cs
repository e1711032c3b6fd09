/*
 * Makes a bullet suppress pawns along its flight path. The first tick with ticks remaining records
 * the remaining tick count; after that, every CHKTICKS ticks and once more on impact,
 * DoSuppression walks from the position matching that record to the current position. It collects
 * the map cells within a square radius of the path and raises the Suppression hediff on each pawn
 * found there, except the launcher. A per-bullet list keeps any pawn from being affected twice by
 * this bullet.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using RimWorld;
using Verse;
using UnityEngine;


namespace RimWorldModSuppressibleFireArms
{
    public partial class Suppressible_Bullet : Bullet
    {
      	public Suppressible_Bullet()
        {
            // -1 marks that no tick count has been recorded yet.
            this.ticksToImpactWhenSupChecked = -1;
            this.alreadyEffectedPawns = new List<Pawn>();
        }

        public override void Tick()
        {
            base.Tick();

            if(0 < this.ticksToImpact)
            {
                // Only the first in-flight tick records; that value is never changed afterwards,
                // so every sweep starts from the same point.
                if(this.ticksToImpactWhenSupChecked == -1)
                {
                    this.ticksToImpactWhenSupChecked = this.ticksToImpact;
                }
                else
                {
                    if(this.ticksToImpact % CHKTICKS == 0)
                    {
                        this.DoSuppression();
                    }
                }
            }
        }

        private Vector3 LastPosition
        {
            get
            {
                // Fraction travelled is 1 - recorded/starting ticks; for example 29 of 30 ticks
                // left gives 1/30 of the way from origin to destination.
                var vecNextToOrigin = (this.destination - this.origin) * (1.0f - (float)this.ticksToImpactWhenSupChecked / this.StartingTicksToImpact);
                return this.origin + vecNextToOrigin + Vector3.up * this.def.Altitude;                         
            }
        }

        protected override void Impact(Thing hitThing)
        {
            base.Impact(hitThing);
            // Final sweep reaches the exact impact point, so pawns near the end are still caught.
            this.DoSuppression();
        }

        private void DoSuppression()
        {
            // Radius 3 gives a 7x7 square of cells around each new cell on the path.
            var suppressionArea = this.getSuppressionArea(this.LastPosition, this.ExactPosition, 3);
            
            foreach(var pos in suppressionArea)
            {
                foreach(var thing in pos.GetThingList()) 
                {
                    //バーストでも一回しか処理しない
                    if(thing is Pawn && !this.alreadyEffectedPawns.Contains(thing as Pawn) && (thing as Pawn) != this.launcher)
                    {
                        // The pawn is recorded right after, so later sweeps skip it.
                        HealthUtility.AdjustSeverity(thing as Pawn, HediffDef.Named("Suppression"), 0.99f);
                        this.alreadyEffectedPawns.Add(thing as Pawn);
                    }
                }
            }
        }

        private List<IntVec3> getSuppressionArea(Vector3 lastPosition, Vector3 curPosition, int radius)
        {
            var ret = new List<IntVec3>();

            // IntVec単位を弾道計算で利用できるUnity単位にする変換比
            var coef = new IntVec3(1, 0, 0).ToVector3().x - new IntVec3(0, 0, 0).ToVector3().x;
            // The step is 1/30 of a cell width, small enough that the walk enters every cell the
            // line crosses.
            var coef2 = coef/30;
            // 弾道間隔
            var intervalVec = (curPosition - lastPosition).normalized * coef2; 

            Vector3 curVec;
            curVec = new Vector3();
            curVec.Set(lastPosition.x, lastPosition.y, lastPosition.z);
            // 始点から終点までの距離
            var distance = (curPosition - lastPosition).magnitude;


            var tempIntVec = IntVec3.FromVector3(lastPosition);

            ret.Add(tempIntVec);
            // With a zero-length segment curVec would never move, so the loop is skipped.
            if (intervalVec.magnitude != 0)
            {
                while ((curVec - lastPosition).magnitude <= distance) //始点から指定距離
                {
                    // float →整数化する
                    var curPos = IntVec3.FromVector3(curVec);
                    if (tempIntVec != curPos)//変化があるとき
                    {
                        // 指定半径で取得
                        this.addAdjustmentCell(ret, curPos, radius);
                        tempIntVec = curPos;
                    }
                    curVec += intervalVec; // 次の弾道間隔分進めてる
                }
            }

            return ret;
        }
        private void addAdjustmentCell(List<IntVec3> list, IntVec3 pos, int radius)
        {
            for (int x = pos.x - radius; x <= pos.x + radius; ++x)
            {
                for (int z = pos.z - radius; z <= pos.z + radius; ++z)
                {
                    IntVec3 added = new IntVec3(x, pos.y, z);
                    // Cells off the map are dropped, and the Contains check keeps the list free of
                    // duplicates.
                    if (GenGrid.InBounds(added) && list.Contains(added) == false)
                    {
                        list.Add(added);
                    }
                }
            }
        }
    }
}
