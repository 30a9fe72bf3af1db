/*
 * Turns ordered node transforms into a dense list of points on a Catmull-Rom curve through every
 * node. The node either side of each segment serves as its control points.
 */
using System.Collections.Generic;
using UnityEngine;

public  class SplineCalculation  {
   public SplineCalculation () {
   }

   // http://forum.unity3d.com/threads/76283-Calculating-the-tangent-normal-and-binormals-for-points-of-a-BSpline-curve
   public static List<Vector3> NewCatmullRom(List <Transform> nodes, int slices, bool loop) {
      //Hold the cached Points
      List<Vector3> array = new List<Vector3>();
		

      // Fewer than two nodes give an empty list; otherwise each segment adds slices+1 points after
      // the first node, e.g. 3 nodes and 4 slices give 11 open or 16 looped.
      if(nodes.Count >= 2) {
         array.Add(GetPosition(nodes[0]));
         for (int nodeIndex =  nodes.Count-1, i = 0; ((!loop && i < nodeIndex) || (loop && i <= nodeIndex)); i++) {
            // An open curve reuses the segment's own endpoint for a missing neighbour; a loop
            // wraps around.
            int previousIndex = (i == 0 ? (loop ? nodeIndex : i) : i - 1);
            int startIndex = i;
            int endIndex = (i == nodeIndex ? (loop ? 0 : i) : i + 1);
            int nextIndex = (endIndex == nodeIndex ? (loop ? 0 : endIndex) : endIndex + 1);

            for (int sliceIndex = slices + 1, j = 1; j <= sliceIndex; j++) {
               array.Add(CatmullRom(GetPosition(nodes[previousIndex]), GetPosition(nodes[startIndex]), GetPosition(nodes[endIndex]), GetPosition(nodes[nextIndex]), j, sliceIndex));
            }
         }
      }
      return array;
   }

   // Return a interpolated position on curve between start and end, calculated by catmull-rom
   // spline calculation using previous and next points as controle points
   private static Vector3 CatmullRom(Vector3 previous, Vector3 start, Vector3 end, Vector3 next, float elapsedTime, float duration) {
      // Catmull-Rom Spline
      float t = elapsedTime / duration;
      float tt = t * t;
      float ttt = tt * t;
      // At t=1 the weights are 0, 0, 1, 0, so each segment ends exactly on its end node.
      Vector3 position = 
         (-0.5f * ttt + tt - 0.5f * t) * previous +
         (1.5f * ttt + -2.5f * tt + 1.0f) * start +
         (-1.5f * ttt + 2.0f * tt + 0.5f * t) * end +
         (0.5f * ttt - 0.5f * tt ) * next;
      
      return position;
   }
		
   // Return the position of a node
   private static Vector3 GetPosition(Transform t) {
      return t.position;
   }
}
