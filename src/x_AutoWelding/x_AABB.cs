/*
 * Pairs a weld with an axis-aligned bounding box and a separate Z value, so that weld boxes can be
 * tested for overlap.
 */
using System;
using System.Linq;
using Tekla.Structures.Geometry3d;
using Tekla.Structures.Model;

namespace x_AutoWelding
{
    class x_AABB
    {
        public double Z;
        public AABB Box;
        public x_Weld Weld;

        /// <summary>
        /// Corners may arrive in any order because each axis takes the smaller value as min, so
        /// (5,0,2) and (1,3,4) give min (1,0,2) and max (5,3,4).
        /// </summary>
        public x_AABB(Point min, Point max, double cZ, x_Weld w)
        {
            Point minp = new Point();
            Point maxp = new Point();
            minp.X = Math.Min(min.X, max.X);
            minp.Y = Math.Min(min.Y, max.Y);
            minp.Z = Math.Min(min.Z, max.Z);
            maxp.X = Math.Max(min.X, max.X);
            maxp.Y = Math.Max(min.Y, max.Y);
            maxp.Z = Math.Max(min.Z, max.Z);
            Box = new AABB(minp, maxp);
            Z = cZ;
            Weld = w;
        }

        public bool IsCollide(x_AABB aabb)
        {
            return Box.Collide(aabb.Box);
        }

        public void Copy(x_AABB aabb)
        {
            Z = aabb.Z;
            Box.MaxPoint = aabb.Box.MaxPoint;
            Box.MinPoint = aabb.Box.MinPoint;
            Weld = aabb.Weld;
        }

    }
}
