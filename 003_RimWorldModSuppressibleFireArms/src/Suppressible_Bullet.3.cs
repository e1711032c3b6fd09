using Verse;
using RimWorld;
using UnityEngine;

namespace RimWorldModSuppressibleFireArms
{
    /// <summary>
    /// No members are overridden, so this bullet behaves exactly as the base Bullet.
    /// </summary>
    public class Suppressible_Bullet : Bullet
    {
    }
}
