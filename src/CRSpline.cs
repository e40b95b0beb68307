/*
 * Evaluates a uniform Catmull-Rom spline through the points in pts. The first and last points only
 * shape the end tangents, so Interp(0) returns pts[1] and Interp(1) returns pts[length-2].
 * Velocity gives the matching derivative.
 */
using System;
using UnityEngine;

[Serializable]
public class CRSpline
{
		public Vector3[] pts;
        public int length;

        public CRSpline(ref Vector3[] pts)
		{
			// This constructor copies the points into a new array of the same size.
			this.pts = new Vector3[pts.Length];
			Array.Copy(pts, this.pts, pts.Length);
            this.length = pts.Length;
		}
		 
		/// <summary>
		/// Keeps the caller's array instead of copying it, so later changes to that array reshape
		/// the curve. length may be smaller than the array, which limits the curve to a prefix of
		/// it.
		/// </summary>
		public CRSpline(ref Vector3[] pts,int length)
		{
			this.pts = pts;
            this.length = length;
		}

		public Vector3 Interp(float t) 
		{

			int numSections = length - 3;
			// t is split into length-3 equal sections. For example, length 6 gives 3 sections and
			// t=0.5 picks currPt 1 with u=0.5. t=1 is clamped to the last section (currPt 2, u=1),
			// which keeps pts[currPt+3] in range. length must be at least 4 and t must not be
			// negative.
			int currPt = Mathf.Min(Mathf.FloorToInt(t * numSections), numSections - 1);
			float u = t * numSections - currPt;
			
			Vector3 a = pts[currPt];
			Vector3 b = pts[currPt + 1];
			Vector3 c = pts[currPt + 2];
			Vector3 d = pts[currPt + 3];
			return 0.5f * ((-a + 3f * b - 3f * c + d) * (u * u * u) + (2f * a - 5f * b + 4f * c - d) * (u * u) + (-a + c) * u + 2f * b);
		}
		
		public Vector3 Velocity(float t)
		{
			int numSections = length - 3;
			int currPt = Mathf.Min(Mathf.FloorToInt(t * numSections), numSections - 1);
			float u = t * numSections - currPt;
			
			Vector3 a = pts[currPt];
			Vector3 b = pts[currPt + 1];
			Vector3 c = pts[currPt + 2];
			Vector3 d = pts[currPt + 3];
			// This is the derivative with respect to the local u, not t. Multiply it by length-3
			// to get the rate per unit t.
			return 1.5f * (-a + 3f * b - 3f * c + d) * (u * u) + (2f * a - 5f * b + 4f * c - d) * u + .5f * c - .5f * a;
		}
}
