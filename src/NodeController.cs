/*
 * Draws the board path in the Scene view as green lines joining each child node to the one before
 * it.
 */
using System.Collections.Generic;
using UnityEngine;

[ExecuteInEditMode]
public class NodeController : MonoBehaviour
{
    public List<Transform> childNodeList = new List<Transform>();

    private Transform[] childObjects;
    private void OnDrawGizmos() {
        Gizmos.color = Color.green;

        FillNode();
        for (int i = 0; i < childNodeList.Count; i++)
        {
            Vector3 NodePosition = childNodeList[i].position;
            if (i > 0)
            {
                Gizmos.DrawLine(childNodeList[i - 1].position, NodePosition);
            }
        }
    }

    void FillNode()
    {
        childNodeList.Clear();
        // The result includes this transform and all deeper descendants in hierarchy order, so the
        // list order is the path order that movement code indexes into.
        childObjects = GetComponentsInChildren<Transform>();

        foreach(Transform child in childObjects)
        {
            if(child != this.transform)
            {
                childNodeList.Add(child);
            }
        }
    }
}
