/*
 * Each frame, moves a trail object to its target's x and y at a fixed z of -1. It can also tint
 * the trail's first material from a hex color string.
 */
using UnityEngine;

public class Trailing : MonoBehaviour
{
    public Transform target;

    public void SetRendererColor(string color)
    {
        TrailRenderer trailRenderer = transform.GetComponent<TrailRenderer>();
        trailRenderer.materials[0].SetColor("_TintColor", ViewTools.HexToColor(color));
    }

    void Update()
    {
        if (target != null)
        {
            transform.position = new Vector3(target.position.x, target.position.y, -1);
        }
    }
}
