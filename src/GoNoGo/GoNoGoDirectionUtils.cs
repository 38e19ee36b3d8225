/*
 * Maps the four direction values to unit vectors and to their opposites, and finds which allowed
 * direction an arbitrary 2D vector points most nearly along. GetClosestDirection first narrows the
 * candidates by the button layout. It then scores each remaining direction by the dot product of
 * its unit vector with the normalized input, which is the cosine of the angle between them. It
 * returns the best candidate together with that cosine.
 */
using UnityEngine;

namespace GoNoGo
{
    public static class GoNoGoDirectionUtils
    {
        
        public static Vector2 ToVector2(GoNoGoDirection direction)
        {
            // Any value outside the four named directions maps to the zero vector, so its dot
            // product with any input is 0.
            return direction switch
            {
                GoNoGoDirection.Up => Vector2.up,
                GoNoGoDirection.Right => Vector2.right,
                GoNoGoDirection.Down => Vector2.down,
                GoNoGoDirection.Left => Vector2.left,
                _ => Vector2.zero,
            };
        }

        
        public static GoNoGoDirection GetOpposite(this GoNoGoDirection direction)
        {
            // Values outside the four named directions fall back to Up rather than throwing.
            return direction switch
            {
                GoNoGoDirection.Up => GoNoGoDirection.Down,
                GoNoGoDirection.Right => GoNoGoDirection.Left,
                GoNoGoDirection.Down => GoNoGoDirection.Up,
                GoNoGoDirection.Left => GoNoGoDirection.Right,
                _ => GoNoGoDirection.Up,
            };
        }


        public static (GoNoGoDirection direction, float dot) GetClosestDirection(Vector2 dirVector, NavButtonLayout layout)
        {

            // A layout other than these three enables neither axis; the loop then skips every
            // candidate and the method returns Up with a dot of -1.
            var canOverlapLeftRight = layout == NavButtonLayout.LeftRight || layout == NavButtonLayout.UpDownLeftRight;
            var canOverlapUpDown = layout == NavButtonLayout.UpDown || layout == NavButtonLayout.UpDownLeftRight;

            GoNoGoDirection bestDirection = GoNoGoDirection.Up;
            // -1 is the lowest cosine two unit vectors can have, so the first allowed direction
            // always replaces this start value. A zero input normalizes to the zero vector in
            // Unity, so every dot is 0 and the first allowed direction wins.
            float bestDot = -1;

            for (int i = 0; i < 4; i++)
            {
                GoNoGoDirection currentDirection = (GoNoGoDirection)i;

                if (!canOverlapLeftRight && (currentDirection == GoNoGoDirection.Left || currentDirection == GoNoGoDirection.Right))
                {
                    continue;
                }

                if (!canOverlapUpDown && (currentDirection == GoNoGoDirection.Up || currentDirection == GoNoGoDirection.Down))
                {
                    continue;
                }

                var dot = Vector2.Dot(dirVector.normalized, GoNoGoDirectionUtils.ToVector2(currentDirection));

                // Strict comparison keeps the earlier enum value on a tie. For example, (1,1) with
                // all four directions allowed scores 0.707 for both Up and Right, and whichever
                // has the lower value is kept. With only Up and Down allowed, (1,0.2) picks Up at
                // about 0.196.
                if (dot > bestDot)
                {
                    bestDirection = currentDirection;
                    bestDot = dot;
                }
            }

            return (direction: bestDirection, dot: bestDot);
        }
    }
}
