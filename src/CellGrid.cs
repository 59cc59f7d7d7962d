/*
 * Lays out the active children of this object in centred rows when Execute is called, including
 * from the inspector context menu. The first ten children fill five rows of two, and any further
 * children are added one per row starting from the top, and from the top again after the last
 * row. Each row is centred horizontally, with a spacing that depends on how many items it holds.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class CellGrid : MonoBehaviour
{

    private List<Transform> listChild = new List<Transform>();

    [HideInInspector]
    public float cellWidth = 100;
    int Vcount = 2;
    public float cellWidth2V = 150;
    public float cellWidth3V = 134;
    public float cellHeight = 100;


    void Start()
    {

    }

    [ContextMenu("Execute")]
    public void Execute()
    {
        GetChild();

        List<List<Transform>> listGrid = new List<List<Transform>>();
        int index = 0;
        // For example, 13 children give rows of 3, 3, 3, 2 and 2, while 3 children give the rows
        // [a, b] and [c].
        for (int i = 0; i < listChild.Count;)
        {
            if (i < Vcount * 5)
            {
                List<Transform> listTemp = new List<Transform>();
                for (int j = 0; j < Vcount; j++)
                {
                    if (i >= listChild.Count)
                    {
                        break;
                    }
                    listTemp.Add(listChild[i]);
                    i++;
                }
                listGrid.Add(listTemp);
            }
            else
            {
                if (i >= listChild.Count)
                {
                    break;
                }
                listGrid[index].Add(listChild[i]);
                i++;
                index = (index + 1) % listGrid.Count;
            }
        }

        float Height = (listGrid.Count - 1) * cellHeight;
        // Rows run downwards from half the total height so the block is centred vertically: five
        // rows with a cellHeight of 100 sit at y 200, 100, 0, -100 and -200.
        float py = Height / 2;
        for (int i = 0; i < listGrid.Count; i++)
        {
            int curCount = 0;  //当前这层的数量
            for (int j = 0; j < listGrid[i].Count; j++)
            {
                if (listGrid[i][j] != null)
                {
                    curCount++;
                }
            }
            // Rows of three or more use cellWidth3V and shorter rows use cellWidth2V; with the
            // defaults, a row of three sits at x -134, 0 and 134, and a pair at -75 and 75.
            if (curCount > 2)
            {
                cellWidth = cellWidth3V;
            }
            else
            {
                cellWidth = cellWidth2V;
            }
            float Width = (curCount - 1) * cellWidth;

            float px = -(Width / 2);
            for (int j = 0; j < listGrid[i].Count; j++)
            {
                if (listGrid[i][j] != null)
                {
                    listGrid[i][j].localPosition = new Vector3(px, py, 0);
                    px += cellWidth;
                }
            }
            py -= cellHeight;
        }
    }

    private void GetChild()
    {
        listChild.Clear();
        for (int i = 0; i < transform.childCount; i++)
        {
            // Inactive children are skipped and keep their current positions.
            if (transform.GetChild(i).gameObject.activeSelf)
            {
                listChild.Add(transform.GetChild(i));
            }
        }
    }

    void Update()
    {

    }
}
