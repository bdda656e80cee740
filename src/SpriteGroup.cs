/*
 * Each frame copies _alpha onto the colour alpha of every direct child's SpriteRenderer, so a
 * whole group fades from one value.
 */
using UnityEngine;

public class SpriteGroup:MonoBehaviour
{
    public float _alpha=1f;

    private void Update()
    {
        foreach(Transform child in transform)
        {
            SpriteRenderer _spriteRenderer = child.GetComponent<SpriteRenderer>();

            if (_spriteRenderer != null)
            {
                Color color = _spriteRenderer.color;
                color.a = _alpha;
                _spriteRenderer.color = color;
            }
        }
    }
}
