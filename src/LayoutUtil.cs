/*
 * Converts cell coordinates on a 12-by-12 grid laid over a rect's size into a Rect.
 */
using UnityEngine;

public class LayoutUtil : MonoBehaviour
{
    public static Rect getRect(Rect position, float x, float y, float nbCol, float nbRow)
    {
        float nbTotalCol = 12;
        float cellWidth = position.width / nbTotalCol;
        float cellheight = position.height / nbTotalCol;
        // For example, width 600 gives 50-wide cells, so x 2 and nbCol 3 start at 100 and span
        // 150.
        return new Rect(x * cellWidth, y * cellheight, nbCol * cellWidth, nbRow * cellheight);
    }

}
