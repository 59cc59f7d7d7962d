using UnityEngine;

public class Trailing : MonoBehaviour
{
    public Transform target;

    public void SetRendererColor(string color)
    {
        TrailRenderer trr = transform.GetComponent<TrailRenderer>();
        Color c = ViewTools.HexToColor(color);
        trr.materials[0].SetColor("_TintColor", c);
    }

    void Update()
    {
        if (target != null)
        {
            transform.position = new Vector3(target.position.x, target.position.y, -1);
        }
    }
}
