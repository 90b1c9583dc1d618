/*
 * Grows the local scale along scaleDirection until it is maxScale away from its initial scale,
 * then shrinks it back and repeats. The two coroutines hand off to each other through SwitchFase.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class Scaler : MonoBehaviour
{
    public float maxScale;
    public Vector3 scaleDirection;
    public float scaleSpeed;
    public Vector3 startScale;

    public virtual void Start()
    {
        // This is the baseline for both phases' stop conditions.
        startScale = transform.localScale;
        StartCoroutine(ScaleUp());
    }

    public virtual System.Collections.IEnumerator ScaleUp()
    {
        var i = transform.localScale;

        // maxScale is a distance, not a factor: with startScale (1,1,1), scaleSpeed 1,
        // scaleDirection (1,0,0) and maxScale 2, growth stops once x reaches about 3.
        while(Vector3.Distance(startScale, transform.localScale) < maxScale)
        {
            // The applied scale is i times scaleSpeed, while i itself only grows by
            // scaleDirection.
            transform.localScale = i * scaleSpeed;
            yield return null;
            i += scaleDirection * Time.deltaTime;
        }

        SwitchFase(false);
    }

    public virtual System.Collections.IEnumerator ScaleDown()
    {
        var i = transform.localScale;

        // Shrinks back along scaleDirection until the scale has returned to startScale.
        while(Vector3.Dot(transform.localScale - startScale, scaleDirection) > 0)
        {
            i -= scaleDirection * Time.deltaTime;
            transform.localScale = i;
            yield return null;
        }

        // The last step can pass below startScale, so the scale is snapped back before growing
        // again.
        transform.localScale = startScale;
        SwitchFase(true);
    }

    public virtual void SwitchFase(bool scaleUp)
    {
        if(scaleUp)
            StartCoroutine(ScaleUp());
        else
            StartCoroutine(ScaleDown());
    }

    public virtual void Main()
    {
        
    }
}
