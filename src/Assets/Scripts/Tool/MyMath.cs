/*
 * Produces Gaussian random numbers by the Box–Muller transform, seeding each uniform draw from a
 * fresh Guid's hash code.
 */
using UnityEngine;
using System;

namespace MyTool
{
    /// <summary>
    /// 各种数学方法
    /// </summary>
    public class MyMath
    {
        private static int GetRandomSeedbyGuid()
        {

            var guid = System.Guid.NewGuid();
            return guid.GetHashCode();


        }
        /// <summary>
        /// 高斯分布随机数
        /// </summary>
        /// <param name="u">均值</param>
        /// <param name="d">标准差</param>
        public static double Rand(double u, double d)
        {
            if (d <= 0)
            {

                return u;
            }
            double x1 = new System.Random(GetRandomSeedbyGuid()).NextDouble();
            double x2 = new System.Random(GetRandomSeedbyGuid()).NextDouble();
            // Example: mean 50, deviation 10 and mid 1.2 give 62. A deviation of zero or less
            // returns the mean unchanged.
            double mid = Math.Sqrt(-2 * Math.Log(x1)) * Math.Sin(2 * Math.PI * x2);
            return u + d * mid;
        }

    }
}
