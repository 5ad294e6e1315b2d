/*
 * Maps world positions to grid tiles and back, with one linear scale per axis, and derives a
 * jump's initial vertical speed.
 */
using UnityEngine;
using System;


namespace WELRINOR
{
    public static class BattleHelp
    {
        public static BattleTile TransformToTile(Vector3 pos)
        {
            // Rounds to the nearest tile: pos (0.4, y, 1.3) gives x = 4, z = round(2.6) = 3; y is
            // ignored.
            int x = (int)Math.Round(pos.x * 5f + 2f);
            int z = (int)Math.Round(pos.z * 2f);
            return new BattleTile
            {
                _x = x,
                _z = z
            };
        }
        public static Vector3 TileToTransform(BattleTile tile)
        {
            // Inverts the scaling with y left 0: tile (4, 3) returns (0.4, 0, 1.5).
            float x = (tile._x - 2f) / 5f;
            float z = tile._z / 2f;

            return new Vector3
            {
                x = x,
                z = z
            };
        }

        /// <summary>
        /// 平抛运动计算，输入距离以及Z轴速度，输出当前平抛远距离的初速度Y；
        /// </summary>
        /// <param name="range">距离</param>
        /// <param name="speed_z">Z轴速度</param>
        /// <returns></returns>
        public static float Jump(float range, float speed_z)
        {
            float G = 5f; //上抛重力
            float H = 0.5f; //高度修正
            float s = range / speed_z; //1. 运行时间 = 距离 / 速度
            // Range 4 at speed 2 gives s = 2, returning 4.5.
            return G * s / 2f - H;
        }
    }
}
